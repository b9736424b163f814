/*
 * Holds one impeller's ID, mode, type, description and fan code letter. An impeller can be built
 * empty, from a Hashtable, or from a positional string array, and ToHashtable writes it back using
 * the same keys. It also keeps an unserialized list of ImpellerMaterial objects: AddMaterial
 * appends to it and points each material back at this impeller, and GetMaterials hands out a copy.
 * The list is recreated before deserialization, so a deserialized impeller starts with no
 * materials.
 */
using System;
using System.Collections;



[Serializable()]
[VersionAttribute( 1 )]
public class Impeller
{
	[NonSerialized()]
	private ArrayList _aImpellerList;
	private int _iImpellerID;
	private string _sMode;
	private string _sImpellerType;
	private string _sDescription;
	private char _cFanCodeLetter;



	public Impeller()
	{
		init();
		_iImpellerID = -1;
		_sMode = "";
		_sDescription = "-";
		_sImpellerType = "";
	}

	public Impeller( Hashtable hTable )
	{
		init();
		_sMode = "";
		_sImpellerType = "";
		_sDescription = "";

		// Each key must hold the boxed type that ToHashtable writes (int, string, char); a missing
		// int or char key makes the unboxing cast throw.
		_iImpellerID = (int)hTable[ "ImpellerID" ];
		_sMode = (string)hTable[ "Mode" ];
		_sImpellerType = (string)hTable[ "ImpellerType" ];
		_sDescription = (string)hTable[ "Description" ];
		_cFanCodeLetter = (char)hTable[ "FanCodeLetter" ];
	}

	public Impeller( string[] sParseStringArray )
	{
		init();

		int iStringArrayIndex = 0;

		try
		{
			string sFanCodeLetter;
			// Expected order is ID, Mode, ImpellerType, Description, FanCodeLetter; a short array
			// or an empty letter field ends parsing through the caught exception, leaving later
			// fields at their defaults.
			_iImpellerID = int.Parse( sParseStringArray[iStringArrayIndex++] );
			_sMode = sParseStringArray[iStringArrayIndex++];
			_sImpellerType = sParseStringArray[iStringArrayIndex++];
			_sDescription = sParseStringArray[iStringArrayIndex++];
			sFanCodeLetter = sParseStringArray[iStringArrayIndex++];
			_cFanCodeLetter = sFanCodeLetter.ToCharArray()[0];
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
		hTable.Add( "Mode", _sMode );
		hTable.Add( "ImpellerType", _sImpellerType );
		hTable.Add( "Description", _sDescription );
		hTable.Add( "FanCodeLetter", _cFanCodeLetter );

		return  hTable;
	}

	public void AddMaterial( object oMaterial )
	{
		// This is an exact type match, so objects of any other type, including subclasses, are
		// ignored without error.
		if ( oMaterial.GetType() == typeof( ImpellerMaterial ) )
		{
			_aImpellerList.Add( oMaterial );
			( oMaterial as ImpellerMaterial ).Type = this;
		}
	}

	public bool MatchesId( int iImpellerID )
	{
		if ( iImpellerID == _iImpellerID )
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public override string ToString()
	{
		return _sDescription;
	}

	public ImpellerMaterial[] GetMaterials()
	{
		ImpellerMaterial[] iMaterials = null;

		iMaterials = new ImpellerMaterial[_aImpellerList.Count];
		_aImpellerList.CopyTo( iMaterials );

		return iMaterials;
	}

	public int ImpellerID
	{
		get
		{
			return _iImpellerID;
		}
	}

	public string ImpellerRefType
	{
		get
		{
			return _sImpellerType;
		}
	}

	public string ImpellerDescription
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

	public string Mode
	{
		get
		{
			return _sMode;
		}
	}

	public char FanCodeLetter
	{
		get
		{
			return _cFanCodeLetter;
		}
	}

	[System.Runtime.Serialization.OnDeserializing()]
	void init( System.Runtime.Serialization.StreamingContext sc1 )
	{
		init();
	}

	private void init()
	{
		_aImpellerList = new ArrayList();
	}

	public override bool Equals( object obj )
	{
		Impeller oTypeRef = null;

		if ( obj.GetType() == typeof( Impeller ) )
		{
			oTypeRef = obj as Impeller;

			// Materials are not compared, so impellers with the same five fields are equal
			// whatever their lists hold.
			if (	this._cFanCodeLetter == oTypeRef._cFanCodeLetter &&
					this._iImpellerID == oTypeRef._iImpellerID &&
					this._sDescription == oTypeRef._sDescription &&
					this._sImpellerType == oTypeRef._sImpellerType &&
					this._sMode == oTypeRef._sMode )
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
