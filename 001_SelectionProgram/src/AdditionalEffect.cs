/*
 * Holds an effect text and eight numeric adjustments; the constructor zeroes the adjustments and
 * the indexer reads or writes them by position.
 */
using System.Windows.Forms;

public class AdditionalEffect

{

	public string EffectText;

	public double[] AdjustmentValues;


	public AdditionalEffect()

	{

		ResetAdjustments();

	}


	public string AdditionalEffectText

	{

		get

		{

			return EffectText;

		}

		set

		{

			EffectText = value;

		}

	}


	[System.Runtime.CompilerServices.IndexerName("AdditionalEffectAdjustment")]

	public double this[int index]

	{

		get

		{

			double returnResult = 0;


			// Indexes outside 0 to 7 read as 0 instead of throwing, and the setter silently drops
			// them.
			if (index >= 0 && index < 8)

			{

				returnResult = AdjustmentValues[index];

			}


			return returnResult;

		}

		set

		{

			if (index >= 0 && index < 8)

			{

				AdjustmentValues[index] = value;

			}

		}

	}


	public void ResetAdjustments()

	{

		// Replaces the array with a fresh zeroed one rather than clearing it in place.
		AdjustmentValues = new double[8];

	}

}
