/// <summary>
/// A polynomial fitted by EfficiencyCurveBuilder: coefficient i multiplies x to the power i.
/// </summary>
public class EfficiencyCurve
{
	private double[] coefficients;

	public EfficiencyCurve(double[] coefficients)
	{
		this.coefficients = coefficients;
	}

	/// <summary>0 beyond the fitted degree.</summary>
	public double GetCoefficient(int index)
	{
		return index < coefficients.Length ? coefficients[index] : 0.0;
	}
}
