using System;

/// <summary>
/// The Datum text of a fan line saved by old versions (235 and later): tab-separated fields in
/// this order: location, designation, airflow, airflow unit, pressure, additional air, minimum
/// and maximum speed (r/s), minimum and maximum diameter, frequency, product type (0 adjustable
/// pitch), range code, four component prices, then ten ancillary designations.
/// </summary>
public class FanData
{
	public string c = "";
	public string d = "";
	public double f;
	public int g;
	public double h;
	public int j;
	public int o;
	public int p;
	public int q;
	public int r;
	public int w;
	public string aq = "";
	public double[] aj = new double[4];
	public string[] ah = new string[10];
	private int productType;

	public FanData(string datum, int version)
	{
		string[] fields = datum.Split('\t');
		int index = 0;
		try
		{
			c = fields[index++];
			d = fields[index++];
			f = NumberUtilities.ParseDouble(fields[index++]);
			g = NumberUtilities.ParseRoundedInt(fields[index++]);
			h = NumberUtilities.ParseDouble(fields[index++]);
			j = NumberUtilities.ParseRoundedInt(fields[index++]);
			o = NumberUtilities.ParseRoundedInt(fields[index++]);
			p = NumberUtilities.ParseRoundedInt(fields[index++]);
			q = NumberUtilities.ParseRoundedInt(fields[index++]);
			r = NumberUtilities.ParseRoundedInt(fields[index++]);
			w = NumberUtilities.ParseRoundedInt(fields[index++]);
			productType = NumberUtilities.ParseRoundedInt(fields[index++]);
			aq = fields[index++];
			for (int i = 0; i < 4; i++)
			{
				aj[i] = NumberUtilities.ParseDouble(fields[index++]);
			}
			for (int i = 0; i < 10; i++)
			{
				ah[i] = fields[index++];
			}
		}
		catch (IndexOutOfRangeException)
		{
		}
	}

	/// <summary>The product type: 0 for an adjustable pitch fan, otherwise a fixed model.</summary>
	public int at()
	{
		return productType;
	}
}
