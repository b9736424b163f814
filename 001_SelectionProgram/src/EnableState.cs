/// <summary>
/// How far a catalogue entry (range, motor, impeller) is offered. The catalogue rows hold the
/// number: 0 Disabled (obsolete), 1 Spot (fully enabled), 2 Isocalc (restricted), 3 Both.
/// </summary>
public enum EnableState
{
	Disabled = 0,
	Spot = 1,
	Isocalc = 2,
	Both = 3
}
