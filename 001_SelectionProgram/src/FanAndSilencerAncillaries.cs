/*
 * Describes rules that attach an ancillary to fans or silencers, each read from a split text row.
 * AncillaryItem parses the four shared columns: ancillary code, product code (also tried as a
 * range GUID), default count and force-select flag. FanAncillary adds three name/min/max criteria,
 * tested against a ProductModel. SilencerAncillary adds four, tested against a SilencerProduct.
 * AncillarySelection keeps lists of these rules and uses their product code, range, DefaultNum and
 * match methods to choose a quantity.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Runtime.InteropServices;

// This defines a Ancilliary that can be associated with a Fan and/or Silencer
[Serializable, VersionAttribute(1)]
public abstract class AncillaryItem
{
	private string ancillaryCode;
	private string productCode;
	/// <summary>
	/// Holds a boxed Guid when the second column parses as one. Otherwise it stays null, and range
	/// matching then relies on the product code.
	/// </summary>
	protected ValueType rangeId;
	protected int defaultNum;
	protected bool forceSelect;

	/// <summary>
	/// The second column fills both ProductCode and the range attempt; a parse failure there is
	/// ignored. A short row stops at the first missing column and keeps earlier values. For
	/// example, {"A1", guidText, "0", "Y"} gives defaultNum 0 and forceSelect true. Only "1" or "Y"
	/// in the fourth column sets forceSelect.
	/// </summary>
	public AncillaryItem(string[] fields)
	{
		AncillaryCode = "";
		ProductCode = "";
		try
		{
			AncillaryCode = fields[0];
			ProductCode = fields[1];
			try
			{
				Guid range = NumberUtilities.ToGuid(fields[1]);
				rangeId = range;
			}
			catch (System.Exception)
			{
			}
			defaultNum = NumberUtilities.ParseRoundedInt(fields[2]);
			if (fields[3] == "1" || fields[3] == "Y")
			{
				forceSelect = true;
			}
		}
		catch (System.IndexOutOfRangeException)
		{
		}
	}

	/// <summary>
	/// A value of 0 tells the Find methods in AncillarySelection to use the selection's own
	/// Quantity.
	/// </summary>
	public int DefaultNum
	{
		get
		{
			int result = defaultNum;
			return result;
		}
	}

	public bool ForceSelect
	{
		[return:MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = forceSelect;
			return result;
		}
	}

	public string AncillaryCode
	{
		get
		{
			string result = ancillaryCode;
			return result;
		}
		set
		{
			ancillaryCode = value;
		}
	}

	public string ProductCode
	{
		get
		{
			string result = productCode;
			return result;
		}
		set
		{
			productCode = value;
		}
	}

}

// This defines Ancilliarys that can be associated with a Fan
[Serializable, VersionAttribute(2)]
public class FanAncillary : AncillaryItem
{
	/// <summary>
	/// These are parallel arrays: entry i of each holds one criterion's name, maximum and minimum.
	/// </summary>
	public string[] CriteriaNames;
	public double[] MaxValues;
	public double[] MinValues;

	/// <summary>
	/// Criteria start at column 4 as triples of name, minimum, maximum, in that order. Entry 0 uses
	/// columns 4–6, entry 1 uses 7–9 and entry 2 uses 10–12. A short row leaves later names null
	/// and bounds 0.
	/// </summary>
	public FanAncillary(string[] fields) : base (fields)
	{
		try
		{
			AllocateArrays();
			int column = 4;
			int index = 0;
			while (index < 3)
			{
				this.CriteriaNames[index] = fields[column];
				column++;
				string maxText;
				string minText = fields[column];
				column++;
				this.MinValues[index] = NumberUtilities.ParseDouble(minText);
				maxText = fields[column];
				column++;
				this.MaxValues[index] = NumberUtilities.ParseDouble(maxText);
				index++;
			}
		}
		catch (System.IndexOutOfRangeException)
		{
		}
	}

	/// <summary>
	/// All criteria must pass, and bounds are inclusive. Once a test fails, matches stays false.
	/// Names other than Diameter, Weight, Amps and MotorSize, including null, are ignored. For
	/// example, Diameter 400–630 passes a model of diameter 500 and fails one of 710.
	/// </summary>
	[return:MarshalAs(UnmanagedType.U1)]
	public bool MatchesSelection(ProductModel model)
	{
		int index;
		bool matches = true;
		index = 0;
		while (index < 3)
		{
			if (this.CriteriaNames[index] == "Diameter")
			{
				if (matches && (double)model.Diameter >= this.MinValues[index] && (double)model.Diameter <= this.MaxValues[index])
				{
					matches = true;
				}
				else
				{
					matches = false;
				}
			}
			else
			{
				if (this.CriteriaNames[index] == "Weight")
				{
					// A model weight of exactly 0 fails any Weight criterion, even one whose range
					// includes 0.
					if (model.Weight == 0.0)
					{
						matches = false;
					}
					else
					{
						if (matches && model.Weight >= this.MinValues[index] && model.Weight <= this.MaxValues[index])
						{
							matches = true;
						}
						else
						{
							matches = false;
						}
					}
				}
				else
				{
					if (this.CriteriaNames[index] == "Amps")
					{
						double current = model.CurrentMotor.FullLoadCurrent;
						if (matches && current >= this.MinValues[index] && current <= this.MaxValues[index])
						{
							matches = true;
						}
						else
						{
							matches = false;
						}
					}
					else
					{
						if (this.CriteriaNames[index] == "MotorSize")
						{
							double motorSize = model.CurrentMotor.Size;
							if (matches && motorSize >= this.MinValues[index] && motorSize <= (double)this.MaxValues[index])
							{
								matches = true;
							}
							else
							{
								matches = false;
							}
						}
					}
				}
			}
			index++;
		}
		bool result = matches;
		return result;
	}

	/// <summary>
	/// Calling this again discards loaded criteria. The names become null and are then ignored, so
	/// every model matches.
	/// </summary>
	public void AllocateArrays()
	{
		this.CriteriaNames = new string[3];
		this.MaxValues = new double[3];
		this.MinValues = new double[3];
	}

	/// <summary>
	/// Null when the second column was not a GUID.
	/// </summary>
	public ValueType FanRange
	{
		get
		{
			ValueType result = this.rangeId;
			return result;
		}
	}

}

// This defines Ancilliarys that can be associated with a Silencer
[Serializable, VersionAttribute(2)]
public class SilencerAncillary : AncillaryItem
{
	public string[] CriteriaNames;
	public double[] MaxValues;
	public double[] MinValues;

	/// <summary>
	/// Same layout as FanAncillary, but with four triples in columns 4–15.
	/// </summary>
	public SilencerAncillary(string[] fields) : base (fields)
	{
		try
		{
			AllocateArrays();
			int column = 4;
			int index = 0;
			while (index < 4)
			{
				CriteriaNames[index] = fields[column];
				column++;
				string maxText;
				string minText = fields[column];
				column++;
				this.MinValues[index] = NumberUtilities.ParseDouble(minText);
				maxText = fields[column];
				column++;
				this.MaxValues[index] = NumberUtilities.ParseDouble(maxText);
				index++;
			}
		}
		catch (System.IndexOutOfRangeException)
		{
		}
	}

	/// <summary>
	/// All criteria must pass with inclusive bounds. The recognised names are Size, Height, Length
	/// and Weight; others are ignored. Weight is compared against the product's WeightValue field.
	/// </summary>
	[return:MarshalAs(UnmanagedType.U1)]
	public bool MatchesProduct(SilencerProduct product)
	{
		int index;
		bool matches = true;
		index = 0;
		while (index < 4)
		{
			if (CriteriaNames[index] == "Size")
			{
				if (matches && (double)product.Size >= this.MinValues[index] && (double)product.Size <= this.MaxValues[index])
				{
					matches = true;
				}
				else
				{
					matches = false;
				}
			}
			else
			{
				if (CriteriaNames[index] == "Height")
				{
					if (matches && (double)product.Height >= this.MinValues[index] && (double)product.Height <= this.MaxValues[index])
					{
						matches = true;
					}
					else
					{
						matches = false;
					}
				}
				else
				{
					if (CriteriaNames[index] == "Length")
					{
						if (matches && (double)product.Length >= this.MinValues[index] && (double)product.Length <= this.MaxValues[index])
						{
							matches = true;
						}
						else
						{
							matches = false;
						}
					}
					else
					{
						if (CriteriaNames[index] == "Weight")
						{
							if (matches && product.WeightValue >= this.MinValues[index] && product.WeightValue <= this.MaxValues[index])
							{
								matches = true;
							}
							else
							{
								matches = false;
							}
						}
					}
				}
			}
			index++;
		}
		bool result = matches;
		return result;
	}

	public void AllocateArrays()
	{
		CriteriaNames = new string[4];
		this.MaxValues = new double[4];
		this.MinValues = new double[4];
	}

	public ValueType SilencerRange
	{
		get
		{
			ValueType result = this.rangeId;
			return result;
		}
	}

}
