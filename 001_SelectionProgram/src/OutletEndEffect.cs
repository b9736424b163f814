/*
 * Estimates outlet end-reflection corrections for eight octave bands from the outlet area. Each of
 * the five lowest bands applies its correction only below its own area threshold; the top three
 * bands are always 0.
 */
using System;


using System.Windows.Forms;

public class OutletEndEffect

{

	public double OutletArea = 0;

	public double OutletAreaValue

	{

		get

		{

			return OutletArea;

		}

		set

		{

			OutletArea = value;

		}

	}


	public double[] ComputeEndCorrections()

	{

		double[] tempDoubleArray = null;

		tempDoubleArray = new double[8];

		double logArea = 0.0;

		double testValue = OutletArea;


		if (OutletArea <= 0)

		{

			// A non-positive area is treated as 100, above every threshold, so all bands become 0
			// and the logarithm is never taken.
			testValue = 100;

		}

		else

		{

			logArea = System.Math.Log10(testValue);

		}


		// Thresholds fall with frequency: 10, 3, 0.8, 0.19, 0.04; above a band's threshold no
		// correction applies.
		if (testValue > 10)

		{

			tempDoubleArray[0] = 0;

		}

		else

		{

			// Negated quadratic in log10 of the area; e.g. area 1 gives log 0, so band 0 is
			// -4.9104 and band 1 is -1.7254, while band 2 is 0 because 1 > 0.8.
			tempDoubleArray[0] = -(1.4937 * logArea * logArea - 6.1102 * logArea + 4.9104);

		}


		if (testValue > 3)

		{

			tempDoubleArray[1] = 0;

		}

		else

		{

			tempDoubleArray[1] = -(1.7682 * logArea * logArea - 4.3286 * logArea + 1.7254);

		}


		if (testValue > 0.8)

		{

			tempDoubleArray[2] = 0;

		}

		else

		{

			tempDoubleArray[2] = -(1.8845 * logArea * logArea - 2.2153 * logArea - 0.0507);

		}


		if (testValue > 0.19)

		{

			tempDoubleArray[3] = 0;

		}

		else

		{

			tempDoubleArray[3] = -(1.1941 * logArea * logArea - 1.7822 * logArea - 1.921);

		}


		if (testValue > 0.04)

		{

			tempDoubleArray[4] = 0;

		}

		else

		{

			// Band 4 uses a linear rather than quadratic fit in the logarithm.
			tempDoubleArray[4] = -(-3.8567 * logArea - 5.4233);

		}


		tempDoubleArray[5] = 0;

		tempDoubleArray[6] = 0;

		tempDoubleArray[7] = 0;


		return tempDoubleArray;

	}

}
