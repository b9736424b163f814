using System;
using System.Collections;

/// <summary>
/// What a silencer must do: the airflow (m³/s) it carries, the highest pressure drop (Pa) it may
/// cause, the insertion loss it must give in each octave band (63 Hz to 8 kHz) less a tolerance
/// in dB, and the most regenerated noise it may make per band.
/// </summary>
[Serializable]
public class SearchCriteria
{
	public double Airflow;
	public double PressureDrop;
	public int LossTolerance;
	public int RegenTolerance;
	public int[] RequiredLoss = new int[8];
	public int[] RequiredRegenNoise = new int[8];
	public string Location = "";
	public string Designation = "";

	public SearchCriteria(double airflow, double pressureDrop, int lossTolerance)
	{
		Airflow = airflow;
		PressureDrop = pressureDrop;
		LossTolerance = lossTolerance;
	}

	/// <summary>Restores what x() writes.</summary>
	public SearchCriteria(Hashtable table)
	{
		Airflow = (double)table["Airflow"];
		PressureDrop = (double)table["PressureDrop"];
		LossTolerance = (int)table["LossTolerance"];
		RegenTolerance = (int)table["RegenTolerance"];
		RequiredLoss = (int[])table["RequiredLoss"];
		RequiredRegenNoise = (int[])table["RequiredRegenNoise"];
		Location = (string)table["Location"];
		Designation = (string)table["Designation"];
	}

	public Hashtable x()
	{
		Hashtable table = new Hashtable();
		table.Add("Airflow", Airflow);
		table.Add("PressureDrop", PressureDrop);
		table.Add("LossTolerance", LossTolerance);
		table.Add("RegenTolerance", RegenTolerance);
		table.Add("RequiredLoss", RequiredLoss);
		table.Add("RequiredRegenNoise", RequiredRegenNoise);
		table.Add("Location", Location);
		table.Add("Designation", Designation);
		return table;
	}

	/// <summary>Sets the required insertion loss per band and its tolerance.</summary>
	public void b(int[] levels, int tolerance)
	{
		RequiredLoss = (int[])levels.Clone();
		LossTolerance = tolerance;
	}

	/// <summary>Sets the most regenerated noise allowed per band and its tolerance.</summary>
	public void a(int[] levels, int tolerance)
	{
		RequiredRegenNoise = (int[])levels.Clone();
		RegenTolerance = tolerance;
	}

	public SearchCriteria Clone()
	{
		SearchCriteria copy = (SearchCriteria)MemberwiseClone();
		copy.RequiredLoss = (int[])RequiredLoss.Clone();
		copy.RequiredRegenNoise = (int[])RequiredRegenNoise.Clone();
		return copy;
	}
}
