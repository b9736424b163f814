/*
 * Holds one motor option for a fan: type code, fan and motor code letters, description, two-speed
 * and explosion-proof flags, an AOM setting and a special mode. It is built from a database row in
 * fixed column order, from the Hashtable that ToHashtable writes (with defaults for the optional
 * keys), or from a type and description alone. A static filter, shared by every instance, lets
 * MatchesFilter select motors of one type.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Runtime.InteropServices;

// This defines a motor for an associated Fan model
[Serializable, VersionAttribute(6)]
public class MotorDefinition
{
	public string MotorType;
	public string FanCodeLetter;
	public string MotorCodeLetter;
	public string DescriptionText;
	public bool TwoSpeed;
	public bool ExplosionProof;
	public int AomSetting;
	public string SpecialMode;
	/// <summary>
	/// Static and shared by all instances. It is set by SetFilter and compared in MatchesFilter.
	/// </summary>
	[NonSerialized]
	private static string filter;

	/// <summary>
	/// Columns 0–7 are read in order. TwoSpeed is set only by "1" and ExplosionProof only by "Y". A
	/// short row stops at the first missing column, leaving later fields at their defaults;
	/// MotorCodeLetter and SpecialMode can stay null.
	/// </summary>
	public MotorDefinition(DataRow row)
	{
		int column = 0;
		this.MotorType = "";
		this.FanCodeLetter = "";
		this.DescriptionText = "";
		try
		{
			this.MotorType = row[column++].ToString();
			this.FanCodeLetter = row[column++].ToString();
			this.MotorCodeLetter = row[column++].ToString();
			this.DescriptionText = row[column++].ToString();
			if (row[column++].ToString() == "1")
			{
				this.TwoSpeed = true;
			}
			if (row[column++].ToString() == "Y")
			{
				this.ExplosionProof = true;
			}
			this.AomSetting = NumberUtilities.ParseRoundedInt(row[column++].ToString());
			this.SpecialMode = row[column++].ToString();
		}
		catch (System.IndexOutOfRangeException)
		{
		}
	}

	/// <summary>
	/// MotorType, FanCodeLetter, Description, TwoSpeed and SpecialMode are required; a missing
	/// TwoSpeed fails the cast. The default for ExplosionProof is computed eagerly from
	/// Description, so Description must be non-null. For example, "Ex d 4kW" gives true when the
	/// key is absent.
	/// </summary>
	public MotorDefinition(Hashtable table)
	{
		this.MotorType = (string)table["MotorType"];
		this.FanCodeLetter = (string)table["FanCodeLetter"];
		this.MotorCodeLetter = (string)NumberUtilities.GetValueOrDefault(table, "MotorCodeLetter", (object)this.FanCodeLetter);
		this.DescriptionText = (string)table["Description"];
		this.TwoSpeed = (bool)table["TwoSpeed"];
		this.ExplosionProof = (bool)NumberUtilities.GetValueOrDefault(table, "ExplosionProof", (object)this.DescriptionText.StartsWith("Ex"));
		this.AomSetting = (int)NumberUtilities.GetValueOrDefault(table, "AOMSetting", 0);
		this.SpecialMode = (string)table["SpecialMode"];
	}

	/// <summary>
	/// Every other field keeps its default: null strings, false flags and an AOM setting of 0.
	/// </summary>
	public MotorDefinition(string motorType, string description)
	{
		this.MotorType = motorType;
		this.DescriptionText = description;
	}

	public override string ToString()
	{
		string result = this.DescriptionText;
		return result;
	}

	public Hashtable ToHashtable()
	{
		Hashtable table = null;
		table = new Hashtable();
		table.Add("MotorType", this.MotorType);
		table.Add("FanCodeLetter", this.FanCodeLetter);
		table.Add("MotorCodeLetter", this.MotorCodeLetter);
		table.Add("Description", this.DescriptionText);
		table.Add("TwoSpeed", this.TwoSpeed);
		table.Add("ExplosionProof", this.ExplosionProof);
		table.Add("AOMSetting", this.AomSetting);
		table.Add("SpecialMode", this.SpecialMode);
		Hashtable result = table;
		return result;
	}

	/// <summary>
	/// A shallow copy is enough here, because every field is a string or a value type.
	/// </summary>
	public MotorDefinition CloneMotor()
	{
		MotorDefinition result = MemberwiseClone() as MotorDefinition;
		return result;
	}

	public string Description
	{
		get
		{
			string result = this.DescriptionText;
			return result;
		}
		set
		{
			this.DescriptionText = value;
		}
	}

	/// <summary>
	/// Motor types whose code starts with "1" are single phase; every other type is three phase.
	/// </summary>
	public bool IsThreePhase
	{
		[return:MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = !this.MotorType.StartsWith("1");
			return result;
		}
	}

	public static void SetFilter(string motorType)
	{
		filter = motorType;
	}

	/// <summary>
	/// This is a plain string equality test, so a null filter matches motors whose MotorType is
	/// also null.
	/// </summary>
	[return:MarshalAs(UnmanagedType.U1)]
	public static bool MatchesFilter(MotorDefinition motor)
	{
		bool result;
		if (motor.MotorType == filter)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}
}
