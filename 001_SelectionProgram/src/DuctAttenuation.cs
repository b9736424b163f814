/*
 * Computes eight octave-band duct attenuations as non-positive whole numbers. Without insulation
 * thickness, a per-metre factor row chosen by width is multiplied by length; with a thickness on a
 * type 1 duct, an empirical formula in feet combines the duct's perimeter-to-area ratio, the band
 * frequency and the thickness. Any other combination returns all zeros.
 */
using System;


using System.Windows.Forms;

public class DuctAttenuation

{

	public int DuctTypeValue = 0;

	public double DuctWidthValue = 0;

	public double DuctHeightValue = 0;

	public double DuctLengthValue = 0;

	public int InsulationThicknessValue = 0;


	public static double[] OctaveBandFrequencies = new double[] {
		63,
		125,
		250,
		500,
		1000,
		2000,
		4000,
		8000
	};


	public static double[] RectangularCoefficients = new double[] {
		0.0133,
		0.0574,
		0.271,
		1.0147,
		1.77,
		1.392,
		1.518,
		1.581
	};


	public static double[] FlowExponents = new double[] {
		1.959,
		1.41,
		0.824,
		0.5,
		0.695,
		0.802,
		0.451,
		0.219
	};


	public static double[] DensityExponents = new double[] {
		0.917,
		0.941,
		1.079,
		1.087,
		0,
		0,
		0,
		0
	};


	/// <summary>
	/// Four rows of eight bands, one row per width class; rows start at 0, 8, 16 and 24.
	/// </summary>
	public static double[] LinedAttenuationFactors = new double[] {
		0,
		0.12,
		0.19,
		0.23,
		0.25,
		0.25,
		0.25,
		0.25,
		0,
		0.07,
		0.12,
		0.14,
		0.15,
		0.15,
		0.15,
		0.15,
		0,
		0.02,
		0.03,
		0.05,
		0.05,
		0.05,
		0.05,
		0.05,
		0,
		0,
		0,
		0,
		0,
		0,
		0,
		0
	};


	public static double[] UnlinedAttenuationFactors = new double[] {
		0.61,
		0.58,
		0.43,
		0.28,
		0.25,
		0.25,
		0.25,
		0.25,
		0.5,
		0.47,
		0.3,
		0.17,
		0.15,
		0.15,
		0.15,
		0.15,
		0.41,
		0.33,
		0.15,
		0.06,
		0.05,
		0.05,
		0.05,
		0.05,
		0,
		0,
		0,
		0,
		0,
		0,
		0,
		0
	};


	public double DuctWidth

	{

		get

		{

			return DuctWidthValue;

		}

		set

		{

			DuctWidthValue = value;

		}

	}


	public double DuctLength

	{

		get

		{

			return DuctLengthValue;

		}

		set

		{

			DuctLengthValue = value;

		}

	}


	public double DuctHeight

	{

		get

		{

			return DuctHeightValue;

		}

		set

		{

			DuctHeightValue = value;

		}

	}


	public int DuctInsulationThickness

	{

		get

		{

			return InsulationThicknessValue;

		}

		set

		{

			InsulationThicknessValue = value;

		}

	}


	public int DuctType

	{

		get

		{

			return DuctTypeValue;

		}

		set

		{

			DuctTypeValue = value;

		}

	}


	public int[] CalculateAttenuation()

	{

		double tempDouble = 0;

		int i = 0;

		int[] returnIntArray = null;

		double P = 0;

		double S = 0;

		double L = 0;

		int j = 0;

		int i0 = 0;

		short UlStartIndex = 0;

		double L0 = 0;

		double P0 = 0;

		double[] insulatedToolInsertionLossArray = null;


		returnIntArray = new int[8];


		if (DuctLengthValue > 0 && DuctWidthValue > 0 && InsulationThicknessValue == 0)

		{

			//'Non-lined duct

			if (DuctWidthValue < 425)

			{

				UlStartIndex = 0;

			}

			else if (DuctWidthValue < 825)

			{

				UlStartIndex = 8;

			}

			else if (DuctWidthValue <= 1000)

			{

				UlStartIndex = 16;

			}

			else

			{

				UlStartIndex = 24;

			}


			// Type 0 reads LinedAttenuationFactors and type 1 reads UnlinedAttenuationFactors; any
			// other type leaves zeros.
			if (DuctTypeValue == 0)

			{

				//'Galvanized Steel Duct

				for (i = 0; i < 8; i++)

				{

					//Per meter Insertion Loss *Length of the duct

					tempDouble = LinedAttenuationFactors[UlStartIndex + i] * DuctLengthValue + 0.5;

					// Adding 0.5 and truncating the negated value rounds the magnitude half up;
					// e.g. width 300, length 10, band 2: 0.19 * 10 + 0.5 = 2.4, giving -2.
					returnIntArray[i] = (int)-tempDouble;

				}

				//No Insulation effect

			}

			else if (DuctTypeValue == 1)

			{

				//'Lined Duct

				for (j = 0; j < 8; j++)

				{

					//Per meter Insertion Loss *Length of the duct

					tempDouble = UnlinedAttenuationFactors[UlStartIndex + j] * DuctLengthValue + 0.5;

					returnIntArray[j] = (int)-tempDouble;

				}

				//No Insulation effect

			}

		}

		else if (DuctTypeValue == 1 && DuctLengthValue > 0 && DuctWidthValue > 0 && InsulationThicknessValue > 0 && DuctHeightValue > 0)

		{

			//'Lined Steel

			//'Convert to feet from mm

			L = DuctWidth / 1000.0 * 3.28084;

			S = DuctHeight / 1000.0 * 3.28084;

			P0 = DuctLength * 3.28084;

			// The thickness value is scaled by 25, then passed to UnitConverter before use as the
			// exponent base in the per-band term below.
			L0 = InsulationThicknessValue * 25;

			L0 = UnitConverter.ConvertShortLength(L0, 0, 1);


			// Any zero input would divide by zero in P or zero the result, so all zeros are
			// returned instead.
			if (L == 0 || S == 0 || P0 == 0 || L0 == 0)

			{

				return returnIntArray;

			}


			double perimeter = 2 * L + 2 * S;

			double area;

			area = L * S;

			// Example: 600 by 300 mm is about 1.97 by 0.98 ft, so P ≈ 5.91 / 1.94 ≈ 3.05; that
			// meets the P >= 3 test, so the first low-band formula applies.
			P = perimeter / area;


			insulatedToolInsertionLossArray = new double[8];

			for (i0 = 0; i0 < 8; i0++)

			{

				// Only the three lowest bands depend on frequency; above that the base term
				// depends on P and length alone.
				if (i0 < 3)

				{

					if (P >= 3)

					{


						tempDouble = 17 * System.Math.Pow(P, -(0.25)) * System.Math.Pow(OctaveBandFrequencies[i0], -(0.85)) * P0;

					}

					else

					{

						tempDouble = 1.64 * System.Math.Pow(P, 0.73) * System.Math.Pow(OctaveBandFrequencies[i0], -0.58) * P0;

					}

				}

				else

				{

					tempDouble = 0.02 * System.Math.Pow(P, 0.8) * P0;

				}


				// Bands 4 to 7 have a density exponent of 0, so the thickness term there reduces
				// to 1 and thickness has no effect.
				insulatedToolInsertionLossArray[i0] = RectangularCoefficients[i0] * System.Math.Pow(P, FlowExponents[i0]) * System.Math.Pow(L0, DensityExponents[i0]) * P0;

				tempDouble = tempDouble + insulatedToolInsertionLossArray[i0];

				tempDouble = tempDouble + 0.5;

				// The cap is applied after rounding, so the lowest possible value is -40.
				if (tempDouble > 40)

				{

					tempDouble = 40;

				}

				returnIntArray[i0] = (int)-tempDouble;

			}

		}


		return returnIntArray;

	}

}
