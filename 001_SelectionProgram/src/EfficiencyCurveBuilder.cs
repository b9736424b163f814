using System.Collections;

/// <summary>
/// Fits a least-squares polynomial through points (load %, efficiency %): of degree one less
/// than the number of points, at most 3, so up to four points give an exact curve.
/// </summary>
public class EfficiencyCurveBuilder
{
	private ArrayList xs = new ArrayList();
	private ArrayList ys = new ArrayList();

	public void AddPoint(int x, double y)
	{
		xs.Add((double)x);
		ys.Add(y);
	}

	public EfficiencyCurve Analyse()
	{
		int count = xs.Count;
		int terms = count > 4 ? 4 : count;
		double[] result = new double[terms];
		if (terms == 0)
		{
			return new EfficiencyCurve(result);
		}
		// Normal equations A c = b, solved by Gaussian elimination.
		double[,] a = new double[terms, terms + 1];
		for (int p = 0; p < count; p++)
		{
			double x = (double)xs[p];
			double y = (double)ys[p];
			for (int row = 0; row < terms; row++)
			{
				for (int col = 0; col < terms; col++)
				{
					a[row, col] += System.Math.Pow(x, row + col);
				}
				a[row, terms] += y * System.Math.Pow(x, row);
			}
		}
		for (int pivot = 0; pivot < terms; pivot++)
		{
			for (int row = pivot + 1; row < terms; row++)
			{
				double factor = a[row, pivot] / a[pivot, pivot];
				for (int col = pivot; col <= terms; col++)
				{
					a[row, col] -= factor * a[pivot, col];
				}
			}
		}
		for (int row = terms - 1; row >= 0; row--)
		{
			double sum = a[row, terms];
			for (int col = row + 1; col < terms; col++)
			{
				sum -= a[row, col] * result[col];
			}
			result[row] = sum / a[row, row];
		}
		return new EfficiencyCurve(result);
	}
}
