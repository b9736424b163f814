using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;

/// <summary>
/// A silencer range (the program calls it FanModel): its model name, type letter (C circular,
/// P pod, R rectangular, X cross-talk, L lined bend), codes and pictures.
/// </summary>
[Serializable]
public class FanModel
{
	private Guid id;
	public string Model;
	public string Description = "";
	public char ModelType;
	public string CatalogueCode = "";
	public string UnitCostCode = "";
	public string Image = "";
	public string DrawingFile = "";
	public string WebLink = "";
	/// <summary>Number of catalogue products in the range.</summary>
	private int productCount;

	public FanModel(string model, char modelType)
	{
		Model = model;
		ModelType = modelType;
		Description = model;
	}

	/// <summary>Catalogue row: RangeID, Model, Description, ModelType, CatalogueCode,
	/// UnitCostCode, Image, DrawingFile, WebLink.</summary>
	public FanModel(DataRow row)
	{
		id = NumberUtilities.ToGuid(row[0].ToString());
		Model = row[1].ToString();
		Description = row[2].ToString();
		ModelType = row[3].ToString().Length > 0 ? row[3].ToString()[0] : '\0';
		CatalogueCode = row[4].ToString();
		UnitCostCode = row[5].ToString();
		Image = row[6].ToString();
		DrawingFile = row[7].ToString();
		WebLink = row[8].ToString();
	}

	/// <summary>Restores what a() writes.</summary>
	public FanModel(Hashtable table)
	{
		id = (Guid)table["RangeID"];
		Model = (string)table["Model"];
		Description = (string)table["Description"];
		ModelType = (char)table["ModelType"];
		CatalogueCode = (string)table["CatalogueCode"];
		UnitCostCode = (string)table["UnitCostCode"];
		Image = (string)table["Image"];
		DrawingFile = (string)table["DrawingFile"];
		WebLink = (string)table["WebLink"];
	}

	public Hashtable a()
	{
		Hashtable table = new Hashtable();
		table.Add("RangeID", id);
		table.Add("Model", Model);
		table.Add("Description", Description);
		table.Add("ModelType", ModelType);
		table.Add("CatalogueCode", CatalogueCode);
		table.Add("UnitCostCode", UnitCostCode);
		table.Add("Image", Image);
		table.Add("DrawingFile", DrawingFile);
		table.Add("WebLink", WebLink);
		return table;
	}

	public FanModel o()
	{
		return (FanModel)MemberwiseClone();
	}

	public bool MatchesId(ValueType value)
	{
		return value != null && id.Equals(value);
	}

	public ValueType ID
	{
		get { return id; }
	}

	public void CountProduct()
	{
		productCount++;
	}

	public int p()
	{
		return productCount;
	}

	public string FullDescription
	{
		get { return Description; }
	}

	/// <summary>The range picture from the folder (which ends with a separator); null when
	/// there is none.</summary>
	public Image a(string folder)
	{
		return LoadImage(folder, Image);
	}

	/// <summary>The range drawing from the folder; null when there is none.</summary>
	public Image c(string folder)
	{
		return LoadImage(folder, DrawingFile);
	}

	private static Image LoadImage(string folder, string file)
	{
		if (string.IsNullOrEmpty(file) || !File.Exists(folder + file))
		{
			return null;
		}
		return System.Drawing.Image.FromFile(folder + file);
	}

	public override string ToString()
	{
		return Model;
	}
}
