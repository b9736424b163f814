/// <summary>
/// One product-category line of a quote's summary: name, quantity, base and alternative price
/// and the tax rate.
/// </summary>
public class ProductLine
{
	public string ProductName;
	public int ProductQuantity;
	public double ProductBaseprice;
	public double ProductAlternativePrice;
	public double GSTPercentage;
}
