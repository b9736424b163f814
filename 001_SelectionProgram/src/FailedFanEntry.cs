/// <summary>
/// Why one catalogue fan was not offered for a duty (shown by FailedFansForm). ToString gives
/// the reason.
/// </summary>
public class FailedFanEntry
{
	public enum ResultKind
	{
		/// <summary>Rejected before an operating point was looked for (no pitch to show).</summary>
		Unspecified = 0,
		/// <summary>Rejected at the operating point; addiInfo holds the figures.</summary>
		Direct = 1,
		/// <summary>Rejected after the operating point, on the motor or options.</summary>
		Pending = 2
	}

	public ProductModel originalData;
	public ResultKind reasonType;
	public object addiInfo;
	private string reason;

	public FailedFanEntry(ProductModel model, ResultKind kind, string reason, object info)
	{
		originalData = model;
		reasonType = kind;
		this.reason = reason;
		addiInfo = info;
	}

	public override string ToString()
	{
		return reason;
	}
}
