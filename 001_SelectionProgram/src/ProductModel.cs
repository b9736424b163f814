using System;
using System.Collections;
using System.Data;

/// <summary>
/// One fan model of a range at one speed, with its performance curve. The curve is a list of
/// points in rising flow order (flow m³/s, static pressure Pa, impeller power kW, static
/// efficiency %), read from the catalogue's FanCurves file; values between points are
/// interpolated linearly. Sound is the inlet sound power spectrum (dB re 1 pW, 63 Hz to 8 kHz).
/// </summary>
public class ProductModel
{
	public FanRange Range;
	public string ProductCodeOnly { get; set; } = "";
	public int Diameter { get; set; }
	public int HubSize;
	public double FanSpeed { get; set; }
	public double FanFrequency = 50.0;
	public double AirDensity = 1.204;
	public MotorModel CurrentMotor;
	public string MotorTypeCode = "";
	public double Weight { get; set; }
	public double MinimumPrice;
	public int SoundLevelAt3m;
	public char Impeller;
	public bool NonStandard;
	public string SpeedLabel = "";
	public string DriveCode = "";
	public AncillarySelection DriveCodeItem;
	public SilencerProduct SilencerInlet;
	public SilencerProduct SilencerOutlet;
	public double RunningPressure;
	public double RunningPower;
	/// <summary>The flow span drawn for the curve; set from the curve points and may be narrowed.</summary>
	public double CurveEndX1;
	public double CurveEndX2;
	protected double[] flows = new double[0];
	protected double[] pressures = new double[0];
	protected double[] powers = new double[0];
	protected double[] efficiencies = new double[0];
	protected int[] soundPower = new int[8];
	protected int[] outletSoundPower = new int[8];

	/// <summary>Catalogue row: RangeID, ProductCode, Diameter, HubSize, Blades, Pitch, Speed,
	/// MotorType, Weight, MinimumPrice, SoundLevelAt3m, then 8 sound power bands.</summary>
	public ProductModel(DataRow row)
	{
		int column = 2;
		ProductCodeOnly = row[1].ToString();
		Diameter = NumberUtilities.ParseRoundedInt(row[column++].ToString());
		HubSize = NumberUtilities.ParseRoundedInt(row[column++].ToString());
		column += 2;
		FanSpeed = NumberUtilities.ParseDouble(row[column++].ToString());
		MotorTypeCode = row[column++].ToString();
		Weight = NumberUtilities.ParseDouble(row[column++].ToString());
		MinimumPrice = NumberUtilities.ParseDouble(row[column++].ToString());
		SoundLevelAt3m = NumberUtilities.ParseRoundedInt(row[column++].ToString());
		for (int band = 0; band < 8; band++)
		{
			soundPower[band] = NumberUtilities.ParseRoundedInt(row[column++].ToString());
		}
		outletSoundPower = (int[])soundPower.Clone();
	}

	/// <summary>
	/// A model known only by its range code, from an old quote line: rangeCode names the range,
	/// and the line sets the product code and the range description afterwards.
	/// </summary>
	public ProductModel(string rangeCode, int version)
	{
		Range = new FanRange(rangeCode, '\0', '\0', '\0');
	}

	/// <summary>An old quote line that kept only code, type description and unit type.</summary>
	public ProductModel(string code, string typeDescription, string unitType)
	{
		ProductCodeOnly = code;
		Range = new FanRange(typeDescription, '\0', '\0', '\0');
		SpeedLabel = unitType;
	}

	/// <summary>Restores what NewGetState writes.</summary>
	public ProductModel(Hashtable state)
	{
		Range = new FanRange((Hashtable)state["Range"]);
		ProductCodeOnly = (string)state["ProductCode"];
		Diameter = (int)state["Diameter"];
		HubSize = (int)state["HubSize"];
		FanSpeed = (double)state["FanSpeed"];
		FanFrequency = (double)state["FanFrequency"];
		AirDensity = (double)state["AirDensity"];
		if (state.Contains("Motor"))
		{
			CurrentMotor = new MotorModel((Hashtable)state["Motor"]);
		}
		MotorTypeCode = (string)state["MotorTypeCode"];
		Weight = (double)state["Weight"];
		MinimumPrice = (double)state["MinimumPrice"];
		SoundLevelAt3m = (int)state["SoundLevelAt3m"];
		Impeller = (char)state["Impeller"];
		NonStandard = (bool)state["NonStandard"];
		flows = (double[])state["Flows"];
		pressures = (double[])state["Pressures"];
		powers = (double[])state["Powers"];
		efficiencies = (double[])state["Efficiencies"];
		soundPower = (int[])state["SoundPower"];
		outletSoundPower = (int[])state["OutletSoundPower"];
		CurveEndX1 = (double)state["CurveEndX1"];
		CurveEndX2 = (double)state["CurveEndX2"];
	}

	public virtual Hashtable NewGetState()
	{
		Hashtable state = new Hashtable();
		state.Add("Range", Range.ToHashtable());
		state.Add("ProductCode", ProductCodeOnly);
		state.Add("Diameter", Diameter);
		state.Add("HubSize", HubSize);
		state.Add("FanSpeed", FanSpeed);
		state.Add("FanFrequency", FanFrequency);
		state.Add("AirDensity", AirDensity);
		if (CurrentMotor != null)
		{
			state.Add("Motor", CurrentMotor.ToHashtable());
		}
		state.Add("MotorTypeCode", MotorTypeCode);
		state.Add("Weight", Weight);
		state.Add("MinimumPrice", MinimumPrice);
		state.Add("SoundLevelAt3m", SoundLevelAt3m);
		state.Add("Impeller", Impeller);
		state.Add("NonStandard", NonStandard);
		state.Add("Flows", flows);
		state.Add("Pressures", pressures);
		state.Add("Powers", powers);
		state.Add("Efficiencies", efficiencies);
		state.Add("SoundPower", soundPower);
		state.Add("OutletSoundPower", outletSoundPower);
		state.Add("CurveEndX1", CurveEndX1);
		state.Add("CurveEndX2", CurveEndX2);
		return state;
	}

	/// <summary>Adds one curve point; points must come in rising flow order.</summary>
	public void AddCurvePoint(double flow, double pressure, double power, double efficiency)
	{
		flows = Append(flows, flow);
		pressures = Append(pressures, pressure);
		powers = Append(powers, power);
		efficiencies = Append(efficiencies, efficiency);
		CurveEndX1 = flows[0];
		CurveEndX2 = flow;
	}

	private static double[] Append(double[] values, double value)
	{
		double[] result = new double[values.Length + 1];
		values.CopyTo(result, 0);
		result[values.Length] = value;
		return result;
	}

	/// <summary>A copy that can take its own motor and sound figures; the curve arrays are
	/// shared.</summary>
	public ProductModel Clone()
	{
		ProductModel copy = (ProductModel)MemberwiseClone();
		copy.soundPower = (int[])soundPower.Clone();
		copy.outletSoundPower = (int[])outletSoundPower.Clone();
		return copy;
	}

	/// <summary>Linear interpolation of values over the flow points; 0 outside the curve.</summary>
	private double Interpolate(double[] values, double flow)
	{
		if (flows.Length == 0 || flow < flows[0] || flow > flows[flows.Length - 1])
		{
			return 0.0;
		}
		for (int i = 1; i < flows.Length; i++)
		{
			if (flow <= flows[i])
			{
				double fraction = (flow - flows[i - 1]) / (flows[i] - flows[i - 1]);
				return values[i - 1] + fraction * (values[i] - values[i - 1]);
			}
		}
		return values[values.Length - 1];
	}

	private double FlowAtBest(double[] values)
	{
		double best = 0.0;
		double flow = 0.0;
		for (int i = 0; i < flows.Length; i++)
		{
			if (values[i] > best)
			{
				best = values[i];
				flow = flows[i];
			}
		}
		return flow;
	}


	/// <summary>Outlet area in m² from the nominal diameter.</summary>
	public double OutletArea
	{
		get { return Math.PI * Diameter * Diameter / 4000000.0; }
	}

	/// <summary>Velocity pressure in Pa at a flow, from the outlet area.</summary>
	public double VelocityPressure(double flow)
	{
		if (Diameter == 0)
		{
			return 0.0;
		}
		double velocity = flow / OutletArea;
		return 0.5 * AirDensity * velocity * velocity;
	}

	/// <summary>Static pressure at a flow.</summary>
	public double ad(double flow)
	{
		return Interpolate(pressures, flow);
	}

	/// <summary>Impeller (shaft) power in kW at a flow.</summary>
	public double s(double flow)
	{
		return Interpolate(powers, flow);
	}

	/// <summary>Input power in kW at a flow: the impeller power over the motor efficiency.</summary>
	public double x(double flow)
	{
		double power = s(flow);
		double motorEfficiency = 0.0;
		if (CurrentMotor != null && CurrentMotor.Power > 0)
		{
			motorEfficiency = CurrentMotor.EfficiencyAt(power / CurrentMotor.Power * 100.0);
		}
		if (motorEfficiency <= 0)
		{
			return power;
		}
		return power / (motorEfficiency / 100.0);
	}

	/// <summary>Static efficiency in % at a flow.</summary>
	public double m(double flow)
	{
		return Interpolate(efficiencies, flow);
	}

	/// <summary>Total efficiency in % at a flow: the static efficiency raised by the velocity
	/// pressure share.</summary>
	public double n(double flow)
	{
		double pressure = ad(flow);
		if (pressure <= 0)
		{
			return m(flow);
		}
		return m(flow) * (pressure + VelocityPressure(flow)) / pressure;
	}

	/// <summary>Flow at the best total efficiency.</summary>
	public double c()
	{
		double[] totals = new double[flows.Length];
		for (int i = 0; i < flows.Length; i++)
		{
			totals[i] = n(flows[i]);
		}
		return FlowAtBest(totals);
	}

	/// <summary>Flow at the best static efficiency.</summary>
	public double d()
	{
		return FlowAtBest(efficiencies);
	}

	/// <summary>Best static efficiency as a fraction.</summary>
	public double MaxEfficiency
	{
		get { return m(d()) / 100.0; }
	}

	/// <summary>The range's description, for the data sheet's "Type" box.</summary>
	public string RangeDescription
	{
		get { return Range.Description; }
	}

	/// <summary>The construction class, which a data sheet may set for a non-standard fan.</summary>
	public string ContructionClass { get; set; } = "";

	public double PeakShaftPower
	{
		get
		{
			double peak = 0.0;
			for (int i = 0; i < powers.Length; i++)
			{
				if (powers[i] > peak)
				{
					peak = powers[i];
				}
			}
			return peak;
		}
	}

	public double PeakInputPower
	{
		get
		{
			double peak = 0.0;
			for (int i = 0; i < flows.Length; i++)
			{
				if (x(flows[i]) > peak)
				{
					peak = x(flows[i]);
				}
			}
			return peak;
		}
	}

	/// <summary>
	/// The operating point of this fan for a duty: where the system curve through the duty
	/// (pressure rising with the square of the flow) crosses the fan curve. Null when the curve
	/// does not reach it, or when the flow there is outside minimumPercent to maximumPercent of
	/// the duty flow. A duty of no flow gives the best efficiency point.
	/// </summary>
	public ValueType f(double airflow, double pressure, int minimumPercent, int maximumPercent)
	{
		FanSelection.OperatingPoint point = new FanSelection.OperatingPoint();
		if (flows.Length < 2)
		{
			return null;
		}
		if (airflow <= 0)
		{
			point.Flow = d();
		}
		else
		{
			double k = pressure / (airflow * airflow);
			double low = flows[0];
			double high = flows[flows.Length - 1];
			if (ad(low) - k * low * low < 0 || ad(high) - k * high * high > 0)
			{
				return null;
			}
			for (int i = 0; i < 60; i++)
			{
				double middle = (low + high) / 2;
				if (ad(middle) - k * middle * middle > 0)
				{
					low = middle;
				}
				else
				{
					high = middle;
				}
			}
			point.Flow = (low + high) / 2;
			double percent = point.Flow / airflow * 100.0;
			if (percent < minimumPercent || percent > maximumPercent)
			{
				return null;
			}
		}
		point.Pressure = ad(point.Flow);
		point.Power = s(point.Flow);
		return point;
	}

	/// <summary>Works out the impeller power where the curve gives the pressure.</summary>
	public void RunPower(double pressure)
	{
		RunningPressure = pressure;
		RunningPower = 0.0;
		for (int i = 1; i < flows.Length; i++)
		{
			if (pressures[i - 1] >= pressure && pressures[i] <= pressure && pressures[i - 1] != pressures[i])
			{
				double flow = flows[i - 1] + (pressures[i - 1] - pressure) / (pressures[i - 1] - pressures[i]) * (flows[i] - flows[i - 1]);
				RunningPower = s(flow);
				break;
			}
		}
	}

	/// <summary>Text for the running point set by RunPower.</summary>
	public string eval_i()
	{
		return "Impeller power " + RunningPower.ToString("0.00") + " kW at " + RunningPressure.ToString("0") + " Pa";
	}

	public bool bo()
	{
		return NonStandard;
	}

	/// <summary>Restricted ranges are priced from the database only.</summary>
	public bool eval_g()
	{
		return Range.IsRestricted();
	}

	public bool bb()
	{
		return !string.IsNullOrEmpty(SpeedLabel);
	}

	/// <summary>Passes when the best static efficiency reaches the range's efficiency category
	/// (in %).</summary>
	public bool bn()
	{
		return MaxEfficiency * 100.0 >= Range.EfficiencyCategoryID;
	}

	/// <summary>Inlet sound power in one octave band (0 = 63 Hz ... 7 = 8 kHz).</summary>
	public int GetSoundPowerLevel(int band)
	{
		return soundPower[band];
	}

	public void SetSoundPowerLevel(int band, int level)
	{
		soundPower[band] = level;
	}

	/// <summary>Outlet sound power in one band; the catalogue gives one spectrum for both ends,
	/// which a data sheet may change.</summary>
	public int aa(int band)
	{
		return outletSoundPower[band];
	}

	public void SetOutletSoundPowerLevel(int band, int level)
	{
		outletSoundPower[band] = level;
	}

	/// <summary>Inlet and outlet sound power together in one band.</summary>
	public int this[int band]
	{
		get
		{
			if (soundPower[band] == 0 && outletSoundPower[band] == 0)
			{
				return 0;
			}
			return (int)Math.Round(10.0 * Math.Log10(Math.Pow(10.0, soundPower[band] / 10.0) + Math.Pow(10.0, outletSoundPower[band] / 10.0)));
		}
	}

	/// <summary>
	/// Overall level: the sound power (dB) at distance 0, otherwise the A-weighted sound pressure
	/// at the distance in m.
	/// </summary>
	public int GetOTWithDistance(double distance)
	{
		return NumberUtilities.ComputeCombinedLevel(soundPower, distance);
	}

	/// <summary>Outlet level: sound power at distance 0, A-weighted sound pressure at a distance.</summary>
	public int GetDecibelsWithDistance(double distance)
	{
		return NumberUtilities.ComputeCombinedLevel(outletSoundPower, distance);
	}

	/// <summary>Breakout level (the inlet and outlet bands together): sound power at distance 0,
	/// A-weighted sound pressure at a distance.</summary>
	public int GetDBAWithDistance(double distance)
	{
		int[] breakout = new int[8];
		for (int band = 0; band < 8; band++)
		{
			breakout[band] = this[band];
		}
		return NumberUtilities.ComputeCombinedLevel(breakout, distance);
	}

	public string ProductCodeAndSpeed
	{
		get { return ProductCodeOnly + " @ " + FanSpeed.ToString("0") + " r/min"; }
	}

	public string DrawingFile
	{
		get { return Range.DrawingFile_2D; }
	}

	public string WebLink
	{
		get { return Range.WebLink; }
	}

	public object RangeID
	{
		get { return Range.ID; }
	}

	public PowerType PowerType
	{
		get { return Range.ImpellerType == 'A' ? PowerType.AXIAL : PowerType.CENTRIFUGAL; }
	}

	public override string ToString()
	{
		return ProductCodeOnly;
	}
}
