using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using SelectionCore.Fan;

/// <summary>
/// One fan found for a duty: the model (with its chosen motor), the criteria it was chosen for,
/// its operating point, price and options.
/// </summary>
public class FanSelection
{
	/// <summary>An operating point on a fan curve, and the sound distance it is quoted at.</summary>
	[Serializable]
	public struct OperatingPoint
	{
		public double Flow;
		public double Pressure;
		public double Power;
		public int SoundDistance;
	}

	/// <summary>The bands below which a measure passes for compliance levels 0 to 4: the
	/// efficiency (fraction) for levels 0 to 2, the specific fan power (W per L/s) for 3 and 4.</summary>
	private static readonly double[] ComplianceLimits = new double[] { 0.5, 0.55, 0.6, 1.0, 0.8 };

	public ProductModel Model;
	public FanCriteria Criteria;
	public OperatingPoint Duty;
	public double ActualAirflow;
	public double ActualPressure;
	public double ActualPower { get; set; }
	public double SelectionPressure;
	public bool IsNominal;
	public double UnitPrice;
	public double PriceWithSilencers;
	public Guid UniqueID;
	public Guid SilencerID;
	public object Result;
	public int AirflowUnitsOutput;
	public int PressureUnitsOutput;
	public double CostPerKW = 0.25;
	public double HoursPerDay = 12.0;
	public double DaysPerYear = 250.0;
	public double FEmmisionFactor = 0.9;
	/// <summary>The fan's four price components: code, base price and price.</summary>
	public string[] mbSupSpeed = new string[4];
	public double[] mbSupTemp = new double[4];
	public double[] mnSupSpeed = new double[4];
	public ArrayList Ancillaries = new ArrayList();
	/// <summary>The other curves of the fan's family, drawn with it on the charts.</summary>
	public ArrayList b;
	public SilencerDataSheet SelectedInletSilencer;
	public SilencerDataSheet SelectedOutletSilencer;
	/// <summary>Where and what the fan is, with the conversion corrections of its data sheet.</summary>
	public QuoteItem QuoteItem;
	private string location;
	private string designation;

	public FanSelection(ProductModel model, FanCriteria criteria)
	{
		Model = model;
		Criteria = criteria;
		location = criteria.Location;
		designation = criteria.Designation;
		Duty.Flow = criteria.Airflow;
		Duty.Pressure = criteria.Pressure;
		Duty.SoundDistance = criteria.MaxSoundDistance;
		QuoteItem = new QuoteItem(null, criteria.Location, criteria.Designation);
	}

	/// <summary>Takes the operating point that ProductModel.f found.</summary>
	public void d(ValueType point)
	{
		if (point == null)
		{
			return;
		}
		OperatingPoint operating = (OperatingPoint)point;
		ActualAirflow = operating.Flow;
		ActualPressure = operating.Pressure;
		ActualPower = operating.Power;
		SelectionPressure = Criteria.Pressure;
		Duty.Flow = Criteria.Airflow;
		Duty.Pressure = Criteria.Pressure;
		Duty.Power = operating.Power;
	}

	public FanSelection Clone()
	{
		FanSelection copy = (FanSelection)MemberwiseClone();
		copy.Criteria = Criteria.Clone();
		copy.Ancillaries = (ArrayList)Ancillaries.Clone();
		copy.mbSupSpeed = (string[])mbSupSpeed.Clone();
		copy.mbSupTemp = (double[])mbSupTemp.Clone();
		copy.mnSupSpeed = (double[])mnSupSpeed.Clone();
		return copy;
	}

	public FanSelection GetSelectedFan()
	{
		return this;
	}

	/// <summary>The model at its rated conditions.</summary>
	public ProductModel aj()
	{
		return Model;
	}

	public string Location
	{
		get { return location; }
		set { location = value; }
	}

	public string Designation
	{
		get { return designation; }
		set { designation = value; }
	}

	public bool HasAncillaries
	{
		get { return Ancillaries != null && Ancillaries.Count > 0; }
	}

	/// <summary>The model's peak impeller power, for the data sheet.</summary>
	public double PeakShaftPower
	{
		get { return Model.PeakShaftPower; }
	}

	public double OutletVelocity
	{
		get { return Model.Diameter == 0 ? 0.0 : ActualAirflow / Model.OutletArea; }
	}

	/// <summary>Velocity pressure at the operating point; 0 when the fan has no outlet size.</summary>
	public double u()
	{
		return Model.VelocityPressure(ActualAirflow);
	}

	/// <summary>Total pressure at the operating point.</summary>
	public double acv()
	{
		return ActualPressure + u();
	}

	/// <summary>Static efficiency at the operating point, as a fraction.</summary>
	public double ab()
	{
		return Model.m(ActualAirflow) / 100.0;
	}

	/// <summary>Total efficiency at the operating point, as a fraction.</summary>
	public double z()
	{
		return Model.n(ActualAirflow) / 100.0;
	}

	/// <summary>Motor efficiency in % at the load the fan puts on it.</summary>
	public double ac()
	{
		if (Model.CurrentMotor == null || Model.CurrentMotor.Power <= 0)
		{
			return 0.0;
		}
		return Model.CurrentMotor.EfficiencyAt(ActualPower / Model.CurrentMotor.Power * 100.0);
	}

	/// <summary>Operating pressure as a fraction of the highest pressure on the curve.</summary>
	public double o()
	{
		double peak = Model.ad(Model.CurveEndX1);
		return peak <= 0 ? 0.0 : ActualPressure / peak;
	}

	/// <summary>Pressure the fan gives at the duty flow (or at the flow raised by the additional
	/// air).</summary>
	public double f(bool increased)
	{
		return Model.ad(increased ? Criteria.IncreasedAir : Criteria.Airflow);
	}

	/// <summary>Specific fan power in W per L/s: input power over flow.</summary>
	public double t()
	{
		if (ActualAirflow <= 0)
		{
			return 0.0;
		}
		return Model.x(ActualAirflow) / ActualAirflow;
	}

	/// <summary>Whether the specific fan power is within the limit (the lower one when strict).</summary>
	public bool t(bool strict)
	{
		double value = t();
		return value > 0 && value <= ComplianceLimits[strict ? 4 : 3];
	}

	/// <summary>The operating efficiency (fraction) on total or static pressure.</summary>
	public double e(bool total)
	{
		return total ? z() : ab();
	}

	/// <summary>Whether the static efficiency reaches the level 0 limit.</summary>
	public bool m()
	{
		return e(false) >= ComplianceLimits[0];
	}

	/// <summary>Whether the total efficiency reaches the level 1 limit (level 2 when strict).</summary>
	public bool acv(bool strict)
	{
		return e(true) >= ComplianceLimits[strict ? 2 : 1];
	}

	/// <summary>The range's note line: its special mode, or a single space.</summary>
	public string l()
	{
		string mode = Model.Range.SpecialMode;
		return mode.Length > 0 ? mode : " ";
	}

	/// <summary>The first of a category's ancillaries that the range offers.</summary>
	public AncillarySelection GetRangePrimaryAncillaries(AncillaryCategory category)
	{
		AncillaryItem item = null;
		if (category == null)
		{
			return null;
		}
		AncillarySelection[] items = category.GetItems();
		for (int i = 0; i < items.Length; i++)
		{
			if (items[i].FindFanAncillary(Model, ref item) > 0)
			{
				return items[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Writes the fan's data sheet onto the document: the duty and operating point, then the
	/// sections asked for: the performance charts, the sound data, the motor, the price, the
	/// compliance figures and the notes.
	/// </summary>
	public void aa(PdfDocument document, FanCurveChart chart, bool performance, bool sound, bool motor, bool price, bool compliance, bool notes)
	{
		float y = 800f;
		document.DrawText("Technical Data for Fan Model - " + Model.ProductCodeOnly, 30f, y, 12f, true);
		y -= 12f;
		document.DrawLine(30f, y, 560f, y, 1f);
		y -= 18f;
		y = Line(document, y, "Location:", location, "Designation:", designation);
		y = Line(document, y, "Type:", Model.Range.Description, "Diameter: (mm)", Model.Diameter.ToString());
		y = Line(document, y, "Airflow: (" + UnitConverter.FlowUnits[AirflowUnitsOutput] + ")", UnitConverter.ConvertFlowRate(Criteria.Airflow, 0, AirflowUnitsOutput).ToString("0.000"),
			"Pressure: (" + UnitConverter.PressureUnits[PressureUnitsOutput] + ")", UnitConverter.ConvertPressure(Criteria.Pressure, 0, PressureUnitsOutput).ToString("0"));
		y = Line(document, y, "Operating airflow:", UnitConverter.ConvertFlowRate(ActualAirflow, 0, AirflowUnitsOutput).ToString("0.000"),
			"Static pressure:", UnitConverter.ConvertPressure(ActualPressure, 0, PressureUnitsOutput).ToString("0"));
		y = Line(document, y, "Total pressure:", UnitConverter.ConvertPressure(acv(), 0, PressureUnitsOutput).ToString("0"), "Outlet velocity: (m/s)", OutletVelocity.ToString("0.00"));
		y = Line(document, y, "Speed: (r/min)", Model.FanSpeed.ToString("0"), "Impeller power: (kW)", ActualPower.ToString("0.00"));
		y = Line(document, y, "Static efficiency:", ab().ToString("0.0%"), "Total efficiency:", z().ToString("0.0%"));
		if (performance && chart != null)
		{
			y -= 10f;
			document.DrawImage((Bitmap)chart.GetPressureImage(), 30f, y - 200f, 260f, 200f, true);
			document.DrawImage((Bitmap)chart.GetPowerImage(), 300f, y - 200f, 260f, 200f, true);
			y -= 215f;
		}
		if (sound)
		{
			string[] bands = new string[] { "63", "125", "250", "500", "1K", "2K", "4K", "8K" };
			document.DrawText("Sound power (dB)", 30f, y, 9f, true);
			for (int band = 0; band < 8; band++)
			{
				document.DrawText(bands[band], 150f + band * 40f, y, 9f, true);
				document.DrawText(Model.GetSoundPowerLevel(band).ToString(), 150f + band * 40f, y - 12f, 9f, false);
				document.DrawText(Model.aa(band).ToString(), 150f + band * 40f, y - 24f, 9f, false);
			}
			document.DrawText("Inlet", 100f, y - 12f, 9f, false);
			document.DrawText("Outlet", 100f, y - 24f, 9f, false);
			y -= 36f;
			int distance = QuoteItem.SelDistance == 0 ? 3 : QuoteItem.SelDistance;
			y = Line(document, y, "dB(A) @ " + distance + "m:", Model.GetOTWithDistance(distance).ToString(), "dB(W):", Model.GetOTWithDistance(0).ToString());
		}
		if (motor && Model.CurrentMotor != null)
		{
			y = Line(document, y, "Motor:", Model.CurrentMotor.Type.Description + " " + Model.CurrentMotor.Frame, "Power: (" + Model.CurrentMotor.FrameTypeUnit + ")", Model.CurrentMotor.PowerDisplay.ToString("0.00"));
			y = Line(document, y, "Supply:", Model.CurrentMotor.ElectricSupply, "Full load current: (A)", Model.CurrentMotor.FullLoadCurrent.ToString("0.0"));
		}
		if (price)
		{
			y = Line(document, y, "Unit price:", UnitPrice.ToString("0.00"), "Weight: (kg)", Model.Weight.ToString("0"));
		}
		if (compliance)
		{
			y = Line(document, y, "Specific fan power: (W/(L/s))", t().ToString("0.00"), "Best efficiency:", Model.MaxEfficiency.ToString("0.0%"));
		}
		if (notes && Model.Range.SpecialMode.Length > 0)
		{
			y = Line(document, y, "Note:", Model.Range.SpecialMode, "", "");
		}
	}

	private static float Line(PdfDocument document, float y, string label1, string value1, string label2, string value2)
	{
		document.DrawText(label1, 30f, y, 9f, true);
		document.DrawText(value1 ?? "", 150f, y, 9f, false);
		document.DrawText(label2, 300f, y, 9f, true);
		document.DrawText(value2 ?? "", 430f, y, 9f, false);
		return y - 15f;
	}

	/// <summary>The data sheet with the fan's own charts.</summary>
	public void AddDataSheet(PdfDocument document, bool performance, bool sound, bool motor, bool price, bool compliance, bool notes)
	{
		FanCurveChart chart = new FanCurveChart(520, 400, 400, 400, FanCurveChart.AxisScale.Linear, FanCurveChart.PowerSource.ImpellerPower, FanCurveChart.PressureMode.Static);
		chart.AddOperatingPoint(this);
		aa(document, chart, performance, sound, motor, price, compliance, notes);
	}

	/// <summary>
	/// Puts the fan's drawing on the document: the bitmap (.fjp) from the drawings folder (which
	/// ends with a separator), else the DXF drawing (.fdx); nothing when there is neither.
	/// </summary>
	public void AddDrawing(PdfDocument document, string folder)
	{
		string path = folder + Model.DrawingFile;
		Image image = null;
		if (File.Exists(path + ".fjp"))
		{
			image = Image.FromFile(path + ".fjp");
		}
		else if (File.Exists(path + ".fdx"))
		{
			DxfReader reader = new DxfReader(Model.ProductCodeOnly, path + ".fdx");
			reader.ReadFile();
			image = reader.RenderImage(1000, 700, 96, true, false);
		}
		if (image == null)
		{
			return;
		}
		document.DrawText("Drawing for Fan Model - " + Model.ProductCodeOnly, 30f, 800f, 12f, true);
		document.DrawImage(new Bitmap(image), 30f, 780f - 375f, 530f, 375f, true);
	}

	/// <summary>
	/// Fills the row's fan columns (F... names, see AncillaryCatalog.FanExportFields) with this
	/// fan's figures, flows in the given unit; a new row when none is given. The row is added to
	/// the table.
	/// </summary>
	public void FillDataRow(DataTable table, int quantity, int flowUnit, DataRow row, string manufacturer)
	{
		if (row == null)
		{
			row = table.NewRow();
		}
		foreach (DataColumn column in table.Columns)
		{
			string name = column.ColumnName;
			object value = null;
			switch (name)
			{
			case "FLocation": value = string.IsNullOrEmpty(location) ? "-" : location; break;
			case "FDesignation": value = string.IsNullOrEmpty(designation) ? "-" : designation; break;
			case "FCatalogue": value = Model.ProductCodeOnly; break;
			case "FDescription": value = Model.Range.Description; break;
			case "FManufacturer": value = manufacturer; break;
			case "FQuantity": value = quantity; break;
			case "FAirVolume": value = UnitConverter.ConvertFlowRate(Criteria.Airflow, 0, flowUnit).ToString("0.000"); break;
			case "FStaticPressure": value = Criteria.Pressure.ToString("0"); break;
			case "FTotalPressure": value = acv().ToString("0"); break;
			case "FActualAir": value = UnitConverter.ConvertFlowRate(ActualAirflow, 0, flowUnit).ToString("0.000"); break;
			case "FActualStatic": value = ActualPressure.ToString("0"); break;
			case "FanSpeed": value = Model.FanSpeed.ToString("0"); break;
			case "OutlVelocity": value = OutletVelocity.ToString("0.00"); break;
			case "FAbsorbedPower": value = ActualPower.ToString("0.00"); break;
			case "FMotorPower": value = Model.CurrentMotor == null ? "-" : Model.CurrentMotor.PowerDisplay.ToString("0.00"); break;
			case "FSupply": value = Model.CurrentMotor == null ? "-" : Model.CurrentMotor.ElectricSupply; break;
			case "FLCurrent": value = Model.CurrentMotor == null ? "-" : Model.CurrentMotor.FullLoadCurrent.ToString("0.0"); break;
			case "StartCurrent": value = Model.CurrentMotor == null ? "-" : Model.CurrentMotor.StartCurrentDOL.ToString("0.0"); break;
			case "FDiameter": value = Model.Diameter; break;
			case "HubDiameter": value = Model.HubSize; break;
			case "FanWeight": value = Model.Weight.ToString("0"); break;
			case "FSoundLevel": value = Model.GetOTWithDistance(Duty.SoundDistance == 0 ? 3 : Duty.SoundDistance); break;
			case "FListPrice": value = UnitPrice.ToString("0.00"); break;
			}
			if (value != null)
			{
				row[name] = value;
			}
		}
		table.Rows.Add(row);
	}
}
