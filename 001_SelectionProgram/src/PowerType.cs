/// <summary>
/// How a fan range's power figures are given: impeller (shaft) power for centrifugal ranges,
/// input power for axial ranges.
/// </summary>
public enum PowerType
{
	CENTRIFUGAL = 0,
	AXIAL = 1
}
