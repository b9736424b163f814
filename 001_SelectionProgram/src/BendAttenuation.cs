/*
 * Turns a bend description into eight per-octave-band insertion losses, returned as non-positive
 * values. Type 1 (elbow) interpolates a shared loss table by diameter; type 0 (mitre) picks a step
 * value from width times frequency. Other types, or inputs failing a branch's checks, give all
 * zeros.
 */
using System.Windows.Forms;

public class BendAttenuation

{

	public int BendTypeCode = 0;

	public int TurningVaneTypeCode = 0;

	public double BendWidthValue = 0;

	public int BendQuantityValue = 0;

	public double BendDiameterValue = 0;


	public static int LastDiameterIndex = 8;

	/// <summary>
	/// Diameters at which elbow losses are tabulated, in ascending order; the interpolation search
	/// relies on that order.
	/// </summary>
	public static double[] DiameterBreakpoints = new double[] {
		75,
		112.5,
		150,
		225,
		300,
		450,
		600,
		900,
		1200
	};

	/// <summary>
	/// The loss for breakpoint b in band i is read at b + 2*i, so the bands share overlapping
	/// windows; the largest read, 8 + 2*7 = 22, is the last entry.
	/// </summary>
	public static double[] ElbowInsertionLosses = new double[] {
		0,
		0,
		0,
		0,
		0,
		0,
		0,
		0.8,
		2.3,
		3.7,
		5.3,
		6,
		5.3,
		4,
		3.2,
		3,
		3,
		3,
		3,
		3,
		3,
		3,
		3
	};

	public static double[,] InsulatedBendFactors = new double[,] {
		{ 0, 0.12, 0.19, 0.23, 0.25, 0.25, 0.25, 0.25 },
		{ 0, 0.07, 0.12, 0.14, 0.15, 0.15, 0.15, 0.15 },
		{ 0, 0.02, 0.03, 0.05, 0.05, 0.05, 0.05, 0.05 },
		{ 0, 0, 0, 0, 0, 0, 0, 0 }
	};

	public static double[,] BareBendFactors = new double[,] {
		{ 0.61, 0.58, 0.43, 0.28, 0.25, 0.25, 0.25, 0.25 },
		{ 0.5, 0.47, 0.3, 0.17, 0.15, 0.15, 0.15, 0.15 },
		{ 0.41, 0.33, 0.15, 0.06, 0.05, 0.05, 0.05, 0.05 },
		{ 0, 0, 0, 0, 0, 0, 0, 0 }
	};

	public static double[] BendFrequencies =

		new double[] {
		63,
		125,
		250,
		500,
		1000,
		2000,
		4000,
		8000
	};


	public int BendType

	{

		get

		{

			return BendTypeCode;

		}

		set

		{

			BendTypeCode = value;

		}

	}


	public int TurningVaneType

	{

		get

		{

			return TurningVaneTypeCode;

		}

		set

		{

			TurningVaneTypeCode = value;

		}

	}


	public double BendWidth

	{

		get

		{

			return BendWidthValue;

		}

		set

		{

			BendWidthValue = value;

		}

	}


	public int BendQuantity

	{

		get

		{

			return BendQuantityValue;

		}

		set

		{

			BendQuantityValue = value;

		}

	}


	public double BendDiameter

	{

		get

		{

			return BendDiameterValue;

		}

		set

		{

			BendDiameterValue = value;

		}

	}


	public double[] CalculateBendAttenuation()

	{

		int i = 0;

		int InsertionLossCombinationID = 0;

		double P = 0;

		int i0 = 0;

		int lossIndex = 0;

		double LastPer = 0;

		double[] returnDoubleArray = null;

		double[] ResultInsertionLossArray = null;


		returnDoubleArray = new double[8];

		ResultInsertionLossArray = new double[8];


		if (BendQuantity >= 0 && BendDiameter > 0 && BendType == 1)

		{

			//90 degree elbow

			if (BendDiameter <= DiameterBreakpoints[0])

			{

				//Too small bend

				for (i0 = 0; i0 < 8; i0++)

				{

					// At or below the smallest breakpoint, breakpoint 0 is used for every band
					// without interpolation.
					returnDoubleArray[i0] = ElbowInsertionLosses[i0 * 2];

				}

			}

			else if (BendDiameter >= DiameterBreakpoints[LastDiameterIndex])

			{

				//Too Big Bend

				for (i = 0; i < 8; i++)

				{

					returnDoubleArray[i] = ElbowInsertionLosses[LastDiameterIndex + i * 2];

				}

			}

			else

			{

				InsertionLossCombinationID = 0;

				// Stops at the first breakpoint above the diameter; since the diameter already
				// exceeds breakpoint 0, the result is at least 1, so index - 1 below is valid.
				for (i = 0; i <= LastDiameterIndex && InsertionLossCombinationID == 0; i++)

				{

					if (BendDiameter < DiameterBreakpoints[i])

					{

						InsertionLossCombinationID = i;

					}

				}


				double diameterSpan = DiameterBreakpoints[InsertionLossCombinationID] -

					DiameterBreakpoints[InsertionLossCombinationID - 1];

				// Example: diameter 200 gives index 3 (225), span 75 and P = (200 - 150) / 75 ≈
				// 0.667; band 2 then reads entries 6 and 7, giving 0 + 0.8 * 0.667 ≈ 0.53.
				P = (BendDiameter - DiameterBreakpoints[InsertionLossCombinationID - 1]) / diameterSpan;

				for (i = 0; i < 8; i++)

				{

					lossIndex = InsertionLossCombinationID + i * 2;

					returnDoubleArray[i] = ElbowInsertionLosses[lossIndex - 1] + (ElbowInsertionLosses[lossIndex] - ElbowInsertionLosses[lossIndex - 1]) * P;

				}

			}


			for (i = 0; i < 8; i++)

			{

				// Elbow losses scale with the number of bends and have no cap; a quantity of 0
				// yields zeros.
				ResultInsertionLossArray[i] = -returnDoubleArray[i] * BendQuantity;

			}

		}

		else if (BendWidth > 0 && BendQuantity > 0 && BendType == 0)

		{

			for (i0 = 0; i0 < 8; i0++)

			{

				// Width in mm over 1000 times band frequency; e.g. 300 mm at 1000 Hz gives 300,
				// which lands in the 190 to 380 step (11 with vanes, 7 without).
				LastPer = BendWidth / 1000.0 * BendFrequencies[i0];

				if (LastPer < 48)

				{

					ResultInsertionLossArray[i0] = 0;

				}

				else if (LastPer < 96)

				{

					ResultInsertionLossArray[i0] = 1;

				}

				else if (LastPer < 190)

				{

					// A turning-vane code other than 0 or 1 leaves this band at 0.
					if (TurningVaneType == 1 && BendType == 0)

					{

						ResultInsertionLossArray[i0] = 6;

					}

					else if (TurningVaneType == 0 && BendType == 0)

					{

						ResultInsertionLossArray[i0] = 4;

					}

				}

				else if (LastPer < 380)

				{

					if (TurningVaneType == 1 && BendType == 0)

					{

						ResultInsertionLossArray[i0] = 11;

					}

					else if (TurningVaneType == 0 && BendType == 0)

					{

						ResultInsertionLossArray[i0] = 7;

					}

				}

				else

				{

					if (TurningVaneType == 1 && BendType == 0)

					{

						ResultInsertionLossArray[i0] = 10;

					}

					else if (TurningVaneType == 0 && BendType == 0)

					{

						ResultInsertionLossArray[i0] = 7;

					}

				}


				ResultInsertionLossArray[i0] = ResultInsertionLossArray[i0] * BendQuantity;

				// The total across all bends is capped at 40 before the sign is flipped, so a
				// mitre result never goes below -40.
				if (ResultInsertionLossArray[i0] > 40)

				{

					ResultInsertionLossArray[i0] = 40;

				}

				ResultInsertionLossArray[i0] = -ResultInsertionLossArray[i0];

			}

		}


		return ResultInsertionLossArray;

	}

}
