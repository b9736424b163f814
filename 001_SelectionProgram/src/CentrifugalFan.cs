using System;
using System.Collections;
using System.Data;

/// <summary>
/// An adjustable pitch fan model: one blade setting (Pitch, degrees) of a hub and diameter, each
/// setting with its own curve. The ranges whose pitch type is 'A' hold these.
/// </summary>
public class CentrifugalFan : ProductModel
{
	public int Blades;
	public int Pitch;
	public int ID;
	public char SelectedForm;

	/// <summary>The catalogue row of ProductModel; Blades and Pitch are its columns 4 and 5.</summary>
	public CentrifugalFan(DataRow row) : base(row)
	{
		Blades = NumberUtilities.ParseRoundedInt(row[4].ToString());
		Pitch = NumberUtilities.ParseRoundedInt(row[5].ToString());
	}

	public CentrifugalFan(string rangeCode, int version) : base(rangeCode, version)
	{
		Range = new FanRange(rangeCode, 'A', '\0', 'A');
	}

	public CentrifugalFan(Hashtable state) : base(state)
	{
		Blades = (int)state["Blades"];
		Pitch = (int)state["Pitch"];
		ID = (int)NumberUtilities.GetValueOrDefault(state, "ID", 0);
		SelectedForm = (char)NumberUtilities.GetValueOrDefault(state, "SelectedForm", '\0');
	}

	public override Hashtable NewGetState()
	{
		Hashtable state = base.NewGetState();
		state.Add("Blades", Blades);
		state.Add("Pitch", Pitch);
		state.Add("ID", ID);
		state.Add("SelectedForm", SelectedForm);
		return state;
	}

	/// <summary>
	/// The manufacturing code of the range with the fan's figures put in: %D diameter, %H hub,
	/// %B blades, %P pitch, %F form of running.
	/// </summary>
	public string ManufacturingCode
	{
		get
		{
			string code = Range.ManufacturingCode;
			if (string.IsNullOrEmpty(code))
			{
				return ProductCodeOnly;
			}
			return code.Replace("%D", Diameter.ToString()).Replace("%H", HubSize.ToString()).Replace("%B", Blades.ToString()).Replace("%P", Pitch.ToString()).Replace("%F", SelectedForm >= 'A' ? SelectedForm.ToString() : "");
		}
	}

	/// <summary>Recalculates the running point at the pressure (hub groups are not used by the
	/// shipped ranges).</summary>
	public void f(SelectionProgram.ItemGroup[] hubGroups, double pressure)
	{
		RunPower(pressure);
	}
}
