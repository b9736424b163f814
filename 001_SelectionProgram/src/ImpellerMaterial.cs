/*
 * Holds one material option for an impeller, optionally linked to its parent Impeller. It converts
 * to and from a Hashtable that nests the parent's own table under ImpellerType, and a second
 * constructor parses a positional string array. A static material code shared by all instances
 * acts as a filter: SetFilterMaterialCode stores it and MatchesFilterMaterialCode tests an
 * instance against it, so the setter must run first.
 */
using System;
using System.Collections;



[Serializable()]
[VersionAttribute(2)]
public class ImpellerMaterial
{
	private Impeller _oImpellerType;
	/// <summary>
	/// Shared across every instance; until it is set it holds '\0' and matches only materials with
	/// no code.
	/// </summary>
	[NonSerialized()]
	static private char _cDefaultImpellerMaterial;
	private int _iImpellerID;
	private char _cMaterialCode;
	private string _sDescription;
	private bool _bApplyStressCalc;
	private char _cHandingLetter;



	public ImpellerMaterial()
	{
		_iImpellerID = -1;
		_sDescription = "-";
	}

	public ImpellerMaterial( Hashtable hTable )
	{
		_iImpellerID = (int)hTable["ImpellerID"];
		_cMaterialCode = (char)hTable["MaterialCode"];
		_sDescription = (string)hTable[ "Description" ];
		_bApplyStressCalc = (bool)hTable[ "ApplyStressCalc" ];
		_cHandingLetter = (char) NumberUtilities.GetValueOrDefault( hTable, "HandingLetter", '#' );

		if (hTable.Contains("ImpellerType"))
		{
			// The rebuilt parent is a separate object with an empty material list; it does not
			// list this material.
			_oImpellerType = new Impeller((Hashtable)hTable["ImpellerType"]);
		}
	}

	public ImpellerMaterial( string[] sParseStringArray )
	{
		int iStringArrayIndex = 0;
		string sFieldData = null;

		try
		{
			string sHandingLetter;
			_iImpellerID = int.Parse( sParseStringArray[iStringArrayIndex++] );
			sFieldData = sParseStringArray[iStringArrayIndex++];

			if ( sFieldData.Length > 0 )
			{
				_cMaterialCode = sFieldData.ToCharArray()[0];
			}

			_sDescription = sParseStringArray[iStringArrayIndex++];
			string sApplyStressCalc = sParseStringArray[iStringArrayIndex++];

			// Only the exact text "1" sets the flag; "true" or "0" leave it false.
			if ( sApplyStressCalc == "1" )
			{
				_bApplyStressCalc = true;
			}

			sHandingLetter = sParseStringArray[iStringArrayIndex++];
			// An empty handing field throws here and the exception is swallowed, leaving
			// HandingLetter as '\0'.
			_cHandingLetter = sHandingLetter.ToCharArray()[0];
		}

		catch ( IndexOutOfRangeException )
		{
		}
	}

	public Hashtable ToHashtable()
	{
		Hashtable hTable = null;

		hTable = new Hashtable();
		hTable.Add( "ImpellerID", _iImpellerID );
		hTable.Add( "MaterialCode", _cMaterialCode );
		hTable.Add( "Description", _sDescription );
		hTable.Add( "ApplyStressCalc", _bApplyStressCalc );
		hTable.Add( "HandingLetter", _cHandingLetter );

		if (_oImpellerType != null)
		{
			hTable.Add("ImpellerType", _oImpellerType.ToHashtable());
		}

		return hTable;
	}

	public override string ToString()
	{
		return _sDescription;
	}

	public ImpellerMaterial Clone()
	{
		// This is a shallow copy, so the clone shares the same parent Impeller object.
		ImpellerMaterial clone = (ImpellerMaterial) this.MemberwiseClone();
		return clone;
	}

	public int ImpellerID
	{
		get
		{
			return _iImpellerID;
		}
	}

	public char MaterialCode
	{
		get
		{
			return _cMaterialCode;
		}

		set
		{
			_cMaterialCode = value;
		}
	}

	public string MaterialDescription
	{
		get
		{
			return _sDescription;
		}

		set
		{
			_sDescription = value;
		}
	}

	public char HandingLetter
	{
		get
		{
			return _cHandingLetter;
		}

		set
		{
			_cHandingLetter = value;
		}
	}

	public Impeller Type
	{
		get
		{
			// The placeholder is not stored, so each call returns a new Impeller with ID -1 and
			// description "-", and edits made to it are lost.
			if ( _oImpellerType == null )
			{
				return new Impeller();
			}
			else
			{
				return _oImpellerType;
			}
		}

		set
		{
			_oImpellerType = value;
		}
	}

	public static void SetFilterMaterialCode( char cDefaultImpeller )
	{
		_cDefaultImpellerMaterial = cDefaultImpeller;
	}

	public static bool MatchesFilterMaterialCode( ImpellerMaterial o )
	{
		if ( o.MaterialCode == _cDefaultImpellerMaterial )
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public override bool Equals( object obj )
	{
		ImpellerMaterial oType = null;

		if ( obj.GetType() == typeof( ImpellerMaterial ) )
		{
			oType = obj as ImpellerMaterial;

			// ApplyStressCalc and HandingLetter are not compared; object.Equals treats two null
			// parents as equal and otherwise defers to Impeller.Equals.
			if (	this._cMaterialCode == oType._cMaterialCode &&
					this._iImpellerID == oType._iImpellerID &&
					object.Equals( this._oImpellerType, oType._oImpellerType ) &&
					this._sDescription == oType._sDescription )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}
}
