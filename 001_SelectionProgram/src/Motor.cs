using System.Data;

/// <summary>
/// A motor type offered in a catalogue list (a MotorDefinition) with the letter that the
/// product codes use for its length.
/// </summary>
public class Motor : MotorDefinition
{
	public char LengthCode;

	/// <summary>The MotorDefinition row followed by the LengthCode column.</summary>
	public Motor(DataRow row) : base(row)
	{
		string code = row.Table.Columns.Count > 8 ? row[8].ToString() : "";
		LengthCode = code.Length > 0 ? code[0] : '\0';
	}
}
