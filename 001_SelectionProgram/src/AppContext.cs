/// <summary>
/// The quote the program is working on, for the price code that has no other way to reach it.
/// MainForm sets Current whenever it creates or opens a quote.
/// </summary>
public static class AppContext
{
	public static QuoteProject Current;

	/// <summary>Discount per plan (%) of the current quote's fans.</summary>
	public static double[] ProjectDiscount
	{
		get { return Current.Fans.PlanCosts; }
	}

	/// <summary>Discount per plan (%) of the current quote's silencers.</summary>
	public static double[] c
	{
		get { return Current.Silencers.PlanCosts; }
	}
}
