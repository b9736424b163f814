/// <summary>
/// ElectricSupply.ToString layouts: Detailed (0) gives "400V 3 phase 50Hz", Compact (1) the
/// voltage only.
/// </summary>
public enum SupplyFormat
{
	Detailed = 0,
	Compact = 1
}
