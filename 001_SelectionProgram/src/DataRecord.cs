/*
 * Builds a record from one DataRow by column position, with a clone that duplicates the
 * eight-element Values array and a deserialization hook that makes sure that array exists.
 */
using System;



[Serializable()]
[VersionAttribute( 1 )]
public class DataRecord
{
	public string Name;
	public string Category;
	public int Size;
	public char Grade;
	public int[] Values;


	
	public DataRecord( System.Data.DataRow oRow )
	{
		// Values must exist before the loop below writes into it by index.
		init();

		int iLoop = 0;

		this.Name = "";
		this.Category = "";

		try
		{
			//Strings
			this.Name = oRow[iLoop++].ToString();
			this.Category = oRow[iLoop++].ToString();

			//Ints
			this.Size = NumberUtilities.ParseRoundedInt( oRow[iLoop++].ToString() );

			// Columns run 0 Name, 1 Category, 2 Size, 3 Grade and 4 to 11 Values; an empty Grade
			// cell leaves Grade as '\0'.
			if ( oRow[iLoop].ToString().Length > 0 )
			{
				this.Grade = oRow[iLoop].ToString().ToCharArray()[0];
			}

			iLoop++;

			//Ints
			for ( int iCount = 0; iCount < 8; iCount++, iLoop++ )
			{
				this.Values[iCount] = NumberUtilities.ParseRoundedInt( oRow[iLoop].ToString() );
			}
		}

		catch ( IndexOutOfRangeException )
		{

		}
	}

	public DataRecord Clone()
	{
		DataRecord oClone = null;

		oClone = (DataRecord) this.MemberwiseClone();
		oClone.Name = (string) this.Name.Clone();
		oClone.Category = (string) this.Category.Clone();
		// Copying the array gives the clone its own Values, so edits to one record's values do not
		// show in the other.
		oClone.Values = (int[]) this.Values.Clone();
		return oClone;
	}

	[System.Runtime.Serialization.OnDeserializing()]
	void init( System.Runtime.Serialization.StreamingContext sc1 )
	{
		init();
	}

	private void init()
	{
		if ( Values == null )
		{
			Values = new int[8];
		}
	}
}
