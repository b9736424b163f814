/*
 * Parses fan catalogue data from text arrays and data rows (labeled ranges, electric supplies,
 * motor speeds, min/max entries) and draws a fan selection's pressure, power and efficiency charts
 * as bitmaps. FanCurveChart keeps a list of ProductModel curves and one FanSelection. Adding
 * curves, or changing the axis type, power source or pressure mode, calls RecalculateScales to
 * rebuild the axis limits from all curves. Each Get*Image call then runs PrepareCanvas, which
 * turns those limits into pixel scales for that image, before curves and operating points are
 * drawn through the ToX and To*Y conversions. Mouse input goes the other way: FromX and
 * FromPressureY turn pixels into flow and pressure, MoveOperatingPoint moves the duty and may
 * switch the selected fan, and the _Deleted event reports the change.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;

/// <summary>
/// Label with an optional numeric range; ToString shows the range only when its end is above zero.
/// </summary>
[Serializable]
[VersionAttribute(1)]
public class LabeledRange : IDisposable
{
    private String label;
    private Double rangeStart;
    private Double rangeEnd;

    /// <summary>
    /// Reads label, start and end from entries 0, 1 and 2. Any exception, such as a short array or
    /// text that makes NumberUtilities.ParseDouble throw, is swallowed. Fields read before the
    /// failure keep their values and the rest stay null or 0. Example: {"A", "10", "20"} gives
    /// label A with range 10 to 20; {"A"} gives label A with range 0 to 0.
    /// </summary>
    public LabeledRange(string[] Fan)
    {
        try
        {
            label = Fan[0];
            rangeStart = NumberUtilities.ParseDouble(Fan[1]);
            rangeEnd = NumberUtilities.ParseDouble(Fan[2]);
        }
        catch (Exception exc)
        {
        }
    }

    /// <summary>
    /// Stores Airflow as the range start and Pressure as the range end; both ints widen to double.
    /// </summary>
    public LabeledRange(String FanCode, int Airflow, int Pressure)
    {
        label = FanCode;
        rangeStart = Airflow;
        rangeEnd = Pressure;
    }

    private void Cleanup()
    {
    }

    /// <summary>
    /// Example: label A, start 10, end 20 gives "A (10-20)". An end of 0 or below gives just "A",
    /// whatever the start. Numbers use the default double formatting of the current culture.
    /// </summary>
    public override String ToString()
    {
        String sRet = null;
        sRet = label;

        if (rangeEnd > 0)
        {
            sRet = sRet + " (" + rangeStart + "-" + rangeEnd + ")";
        }

        return sRet;
    }

    public double GetRangeEnd()
    {
        return rangeEnd;
    }

    #region " IDisposable Support "
    /// <summary>
    /// Dispose calls this with true, and only then does Cleanup run; subclasses can override it to
    /// release their own resources.
    /// </summary>
    protected virtual void Dispose2(bool disposing)
    {
        if (disposing)
        {
            Cleanup();
        }
    }
    #endregion // IDisposable Support
    /// <summary>
    /// Runs the disposing path, then tells the garbage collector not to finalize this instance.
    /// </summary>
    public void Dispose()
    {
        Dispose2(true);
        System.GC.SuppressFinalize(this);
    }
}

/// <summary>
/// One supply option: phases, frequency and voltage, plus active and preferred flags. Phases 0
/// means a supply open to single or three phase, and ToString and IsAnySupply treat it specially.
/// </summary>
[Serializable]
[VersionAttribute(1)]
public class ElectricSupply
{
    public int Phases;
    public int Frequency;
    public int Voltage;
    public bool IsActive;
    public bool IsPreferred;
    /// <summary>
    /// Picks the ToString layout and is left out of serialization, so a deserialized object reads 0
    /// here, which is the full layout.
    /// </summary>
    [NonSerialized]
    private int format;

    /// <summary>
    /// Defaults to the open 50 Hz supply. Phases and Voltage are 0, which IsAnySupply reports as
    /// any supply, and IsPreferred stays false.
    /// </summary>
    public ElectricSupply()
    {
        Phases = 0;
        Frequency = 50;
        Voltage = 0;
        IsActive = true;
    }


    /// <summary>
    /// Reads columns 0 to 4 in order: phases, frequency, voltage, active flag, preferred flag.
    /// num_read++ advances after each read, so statement order is column order. A row with fewer
    /// columns throws IndexOutOfRangeException at the first missing one. That exception is caught,
    /// and the remaining fields keep their type defaults (0 or false), so this path has no 50 Hz
    /// default. The flags are true only for the exact text "1".
    /// </summary>
    public ElectricSupply(System.Data.DataRow FanElectric)
    {
        int num_read = 0;
        try
        {
            Phases = (int)NumberUtilities.ParseRoundedInt(FanElectric[(num_read++)].ToString());
            Frequency = (int)NumberUtilities.ParseRoundedInt(FanElectric[(num_read++)].ToString());
            Voltage = (int)NumberUtilities.ParseRoundedInt(FanElectric[(num_read++)].ToString());
            IsActive = FanElectric[(num_read++)].ToString().Equals("1");
            IsPreferred = FanElectric[(num_read++)].ToString().Equals("1");


        }
        catch (IndexOutOfRangeException ex)
        {
        }
    }

    /// <summary>
    /// For Phases 0 the text depends on Frequency: 50 gives the 50 Hz text and any other value the
    /// 60 Hz text, while a non-zero format gives "Any". Otherwise format 0 joins all three parts,
    /// 1, 2 or 3 gives only voltage, phases or frequency, and any other format gives "". Example: 3
    /// phases, 400 V, 50 Hz with format 0 gives "400V 3 phase 50Hz"; format 2 gives "3 phase " with
    /// its trailing space.
    /// </summary>
    public override String ToString()
    {
        String s = null;
        s = "";

        if (this.Phases == 0)
        {
            if (this.Frequency == 50)
            {
                if (this.format == 0)
                    s = "Single or three phase, 50 Hz";
                else
                    s = "Any";
            }
            else if (this.format == 0)
            {
                s = "Single or three phase, 60 Hz";
            }
            else
            {
                s = "Any";
            }
        }
        else
        {
            if (this.format == 0 || this.format == 1)
                s = s + FormatVoltage() + " ";
            if (this.format == 0 || this.format == 2)
                s = s + FormatPhases() + " ";
            if (this.format == 0 || this.format == 3)
                s = s + FormatFrequency();
        }
        return s;
    }

    /// <summary>
    /// MemberwiseClone copies every field, format included; all are value types, so the copy
    /// changes independently of the original.
    /// </summary>
    public ElectricSupply Clone()
    {
        ElectricSupply er = (ElectricSupply)MemberwiseClone();

        return er;
    }

    /// <summary>
    /// Copies of one supply are equal, so a copy selects the catalogue's entry in a list.
    /// </summary>
    public override bool Equals(object obj)
    {
        ElectricSupply other = obj as ElectricSupply;
        return other != null && other.Phases == Phases && other.Frequency == Frequency && other.Voltage == Voltage;
    }

    /// <summary>
    /// Mixes the same three fields Equals compares, so equal supplies hash alike. Example: 3
    /// phases, 50 Hz, 400 V gives 3 ^ 800 ^ 1638400 = 1639203.
    /// </summary>
    public override int GetHashCode()
    {
        return Phases ^ (Frequency << 4) ^ (Voltage << 12);
    }

    /// <summary>
    /// Casts between SupplyFormat and the int ToString switches on, so the enum's numeric values
    /// decide which layout each member selects.
    /// </summary>
    public SupplyFormat ToStringFormat
    {
        get
        {
            return (SupplyFormat)this.format;
        }
        set
        {
            this.format = (int)value;
        }
    }

    public string FormatFrequency()
    {
        string er = Frequency + "Hz";
        return er;
    }

    public string FormatPhases()
    {
        string er = Phases + " phase";
        return er;
    }

    public string FormatVoltage()
    {
        string er = Voltage + "V";
        return er;
    }

    /// <summary>
    /// Reads IsActive only; a null argument throws NullReferenceException.
    /// </summary>
    public static bool IsEnabled(ElectricSupply er)
    {
        bool result = er.IsActive;
        return result;
    }

    /// <summary>
    /// Frequency is not checked: 0 phases and 0 V count as any supply at either frequency.
    /// </summary>
    public static bool IsAnySupply(ElectricSupply er)
    {
        bool result = er.Phases == 0 && er.Voltage == 0;
        return result;
    }

    /// <summary>
    /// Both helpers only set the field ToString reads on its next call.
    /// </summary>
    public static void ApplyCompactFormat(ElectricSupply er)
    {
        er.ToStringFormat = SupplyFormat.Compact;
    }

    public static void ApplyDetailedFormat(ElectricSupply er)
    {
        er.ToStringFormat = SupplyFormat.Detailed;
    }

    /// <summary>
    /// Fixed short form that ignores format and frequency. Example: 3 phases at 400 V gives "3ph
    /// 400V".
    /// </summary>
    public string ElectricSupplyString
    {
        get
        {
            string er = Phases + "ph " + Voltage + "V";
            return er;
        }
    }
}

public partial class FanCurveChart
{
    /// <summary>
    /// When true, MoveOperatingPoint may switch the selected fan to the curve nearest the dragged
    /// point.
    /// </summary>
    private bool allowSelectedChange;
    /// <summary>
    /// Draws onto whichever image PrepareCanvas last received; PrepareCanvas creates a new Graphics
    /// only when that image changes.
    /// </summary>
    private System.Drawing.Graphics graphics;
    private System.Drawing.Image currentImage;
    private System.Drawing.Color backgroundColor;
    private System.Drawing.Image pressureImage;
    private System.Drawing.Image powerImage;
    private System.Drawing.Image efficiencyImage;
    /// <summary>
    /// These three modes decide the limits RecalculateScales computes and the series GetPowerAt and
    /// GetEfficiencyAt read; each of their setters ends with RecalculateScales.
    /// </summary>
    private AxisScale axisScale;
    private PowerSource powerSource;
    private PressureMode pressureMode;

    private string pressureLabel;
    private string powerLabel;
    private string efficiencyLabel;
    /// <summary>
    /// Plot area inside the margins, recomputed by PrepareCanvas. The three images share a width
    /// but not a height, so plotHeight always belongs to the last prepared image.
    /// </summary>
    private int plotWidth;
    private int plotHeight;
    /// <summary>
    /// Every curve drawn on all three charts, held as ProductModel objects; the same list sets the
    /// axis limits.
    /// </summary>
    private System.Collections.ArrayList curves;
    /// <summary>
    /// Current duty and chosen fan. Drawing, hit testing and dragging all dereference it, so it
    /// must be set, for example by AddOperatingPoint, before any of them run.
    /// </summary>
    private FanSelection selection;
    /// <summary>
    /// Extra highlighted curve, drawn light blue; it is also held in curves.
    /// </summary>
    private ProductModel selectedCurve;
    /// <summary>
    /// Axis limits in data units, set by RecalculateScales. Linear axes start at 0. Log axes start
    /// at a positive minimum, because the To* conversions divide by it inside Log10.
    /// </summary>
    private double xMin;
    private double xMax;
    /// <summary>
    /// Pixels per data unit on linear axes, or per decade on log axes, set by PrepareCanvas from
    /// the limits and the plot size.
    /// </summary>
    private double xScale;
    private double pressureMin;
    private double pressureMax;
    private double pressureScale;
    private double powerMin;
    private double powerMax;
    private double powerScale;
    private double efficiencyMin;
    private double efficiencyMax;
    private double efficiencyScale;

    /// <summary>
    /// Margins in pixels. The drawing methods also use the literals 15, 30 and 40 for the top,
    /// bottom and left edges, so any margin change must be made there as well.
    /// </summary>
    private static int TopMargin = 15;
    private static int LeftMargin = 40;
    private static int RightMargin = 15;
    private static int BottomMargin = 30;

    /// <summary>
    /// SetPressureMode builds the total efficiency label by replacing "Static" in
    /// StaticEfficiencyLabel, so that word must stay in it.
    /// </summary>
    private static string FlowAxisLabel = "Volume Flow, m³/s";
    private static string StaticPressureLabel = "Static Pressure, Pa";
    private static string ImpellerPowerLabel = "Impeller Power, kW";
    private static string StaticEfficiencyLabel = "Fan Static Efficiency (Input), %";

    /// <summary>
    /// Raised through OnDeleted by b(double, double) once the duty has moved.
    /// </summary>
    public event DeletedEventHandler _Deleted;

    /// <summary>
    /// Each Get*Image method passes its own value of this enum to b(ChartKind).
    /// </summary>
    private enum ChartKind
    {
        Efficiency = 2,
        Power = 1,
        Pressure = 0
    }

    public enum AxisScale
    {
        Logarithmic = 1,
        Linear = 0
    }

    public delegate void DeletedEventHandler(object sender, EventArgs e);

    public enum PowerSource
    {
        InputPower = 1,
        ImpellerPower = 0
    }

    public enum PressureMode
    {
        Total = 1,
        Static = 0
    }

    /// <summary>
    /// Copies the event to a local first, so a handler removed between the null check and the call
    /// cannot leave a null delegate to invoke.
    /// </summary>
    protected void OnDeleted(object sender, EventArgs e)
    {
        DeletedEventHandler handler = null;
        handler = this._Deleted;
        if ((handler != null))
        {
            handler(sender, e);
        }
    }

    /// <summary>
    /// Sets labels and modes, then InitializeImages builds the three bitmaps. At that point the
    /// curve list is still empty, so the first limits are the seed values in RecalculateScales. The
    /// pressure label is always the static one.
    /// </summary>
    public FanCurveChart(int Images_Width, int FanCurve_Height, int PowerCurve_Height, int EfficiencyCurve_Height, AxisScale XAxisType, PowerSource FanDataToPlot, PressureMode PressureToPlot)
    {
        pressureLabel = StaticPressureLabel;
        powerSource = FanDataToPlot;
        pressureMode = PressureToPlot;
        if (powerSource == PowerSource.ImpellerPower)
        {
            this.powerLabel = ImpellerPowerLabel;
        }
        else
        {
            this.powerLabel = "Input Power, kW";
        }
        this.efficiencyLabel = StaticEfficiencyLabel;
        this.backgroundColor = System.Drawing.Color.White;
        axisScale = XAxisType;
        this.curves = new System.Collections.ArrayList();
        InitializeImages(Images_Width, FanCurve_Height, PowerCurve_Height, EfficiencyCurve_Height);
    }

    /// <summary>
    /// Copies the chart at a new size, then sets the axis type and recalculates, since linear and
    /// log axes use different limits.
    /// </summary>
    public FanCurveChart CreateWithScale(int Images_Width, int FanCurve_Height, int PowerCurve_Height, int EfficiencyCurve_Height, AxisScale XAxisType)
    {
        FanCurveChart chart = null;
        chart = this.CloneWithSize(Images_Width, FanCurve_Height, PowerCurve_Height, EfficiencyCurve_Height);
        chart.axisScale = XAxisType;
        chart.RecalculateScales();
        return chart;
    }

    /// <summary>
    /// MemberwiseClone copies references, so the copy shares curves, selection and _Deleted's
    /// subscribers with this chart; a curve added to one shows on both. InitializeImages then gives
    /// the copy new bitmaps and, through PrepareCanvas, its own Graphics. If the width, pressure
    /// height or power height is 0 or less, the copy keeps drawing onto this chart's bitmaps.
    /// </summary>
    public FanCurveChart CloneWithSize(int Images_Width, int FanCurve_Height, int PowerCurve_Height, int EfficiencyCurve_Height)
    {
        FanCurveChart chart = null;
        chart = (FanCurveChart)MemberwiseClone();
        chart.InitializeImages(Images_Width, FanCurve_Height, PowerCurve_Height, EfficiencyCurve_Height);
        return chart;
    }

    /// <summary>
    /// PrepareCanvas must run first: it selects this image and sets the scales the draw calls use.
    /// The system curve and duty marks are drawn after the fan curves, so they paint on top.
    /// Running this last also leaves plotHeight and pressureScale set for IsNearOperatingPoint and
    /// MoveOperatingPoint.
    /// </summary>
    public System.Drawing.Image GetPressureImage()
    {
        PrepareCanvas(null, pressureImage);
        b(ChartKind.Pressure);
        DrawPressureCurves();
        DrawSystemCurve();
        return pressureImage;
    }

    /// <summary>
    /// currentImage is the power image here, because PrepareCanvas has just selected it.
    /// </summary>
    public System.Drawing.Image GetPowerImage()
    {
        PrepareCanvas(null, powerImage);
        b(ChartKind.Power);
        DrawPowerCurves();
        return currentImage;
    }

    /// <summary>
    /// currentImage is the efficiency image here, because PrepareCanvas has just selected it.
    /// </summary>
    public System.Drawing.Image GetEfficiencyImage()
    {
        PrepareCanvas(null, efficiencyImage);
        b(ChartKind.Efficiency);
        DrawEfficiencyCurves();
        return currentImage;
    }

    /// <summary>
    /// ii.Model goes in first, then every entry of ii.b. Curves from an earlier selection stay in the
    /// list.
    /// </summary>
    public void AddOperatingPoint(FanSelection ii)
    {
        // Each entry of ii.b is cast to ProductModel, so any other type throws
        // InvalidCastException. Nothing checks for duplicates, so a model that is already listed
        // is added and drawn again.
        curves.Add(ii.Model);
        selection = ii;
        if ((ii.b != null))
        {
            int i = 0;
            while (i < ii.b.Count)
            {
                curves.Add((ProductModel)ii.b[i]);
                i = i + 1;
            }
        }
        RecalculateScales();
    }

    /// <summary>
    /// A null curve is ignored and leaves the limits as they were.
    /// </summary>
    public void AddCurve(ProductModel junk)
    {
        if ((junk == null))
            return;
        curves.Add(junk);
        RecalculateScales();
    }

    /// <summary>
    /// Removes one occurrence of the previous extra curve before adding the new one, so this method
    /// keeps at most one such curve in the list.
    /// </summary>
    public void SetSelectedCurve(ProductModel newFanCurve)
    {
        if ((selectedCurve != null))
        {
            curves.Remove(selectedCurve);
        }
        selectedCurve = newFanCurve;
        AddCurve(newFanCurve);
    }

    /// <summary>
    /// Hit test on the requested duty (Criteria), not the actual point. It returns true when the
    /// pixel lies strictly within 10 px on both axes. Example: with the duty at (200, 165), (209,
    /// 160) hits but (210, 165) does not. The conversion uses plotHeight and pressureScale from the
    /// last PrepareCanvas call, so it matches the pressure chart only when that image was prepared
    /// last.
    /// </summary>
    public bool IsNearOperatingPoint(int X_Pos, int Y_Pos)
    {
        bool found;
        int pointY;
        int pointX;
        pointX = ToX(this.selection.Criteria.Airflow);
        pointY = ToPressureY(this.selection.Criteria.Pressure);
        if ((X_Pos > pointX - 10 && X_Pos < pointX + 10 && Y_Pos > pointY - 10 && Y_Pos < pointY + 10))
        {
            found = true;
        }
        else
        {
            found = false;
        }
        return found;
    }

    /// <summary>
    /// Moves the duty to a flow and pressure (unit 0): the fan's operating point is found again
    /// on its curve, and _Deleted tells the form.
    /// </summary>
    public void b(double flow, double pressure)
    {
        this.selection.Criteria.Airflow = flow;
        this.selection.Criteria.Pressure = pressure;
        this.selection.d(this.selection.Model.f(flow, pressure, 95, int.MaxValue));
        // Raised only after the criteria and the selection are updated, so handlers read the new
        // duty.
        OnDeleted(this, EventArgs.Empty);
    }

    /// <summary>
    /// Drags the duty to a point of the pressure chart. With AllowSelectedChange (Shift held at the
    /// press) the fan whose curve passes nearest the point becomes the selected one.
    /// </summary>
    public void MoveOperatingPoint(int X_Pos, int Y_Pos)
    {
        // Pixels become data values with the current scales. On linear axes, a point at or left of
        // the left edge, or at or below the bottom edge, gives 0 or less, and the drag is ignored.
        double flow = FromX(X_Pos);
        double pressure = FromPressureY(Y_Pos);
        if (flow <= 0 || pressure <= 0)
        {
            return;
        }
        if (allowSelectedChange)
        {
            // The search starts from the current model, which stays when no curve is closer. A
            // curve qualifies only if its range CurveEndX1 to CurveEndX2 holds the flow, and wins
            // only when its gap |ad(flow) - pressure| is strictly smaller, so ties keep the
            // earlier choice. Example: at 500, a current value of 520 (gap 20) loses to a curve
            // giving 495 (gap 5).
            ProductModel nearest = this.selection.Model;
            for (int i = 0; i < curves.Count; i++)
            {
                ProductModel item = (ProductModel)curves[i];
                if (flow >= item.CurveEndX1 && flow <= item.CurveEndX2 && System.Math.Abs(item.ad(flow) - pressure) < System.Math.Abs(nearest.ad(flow) - pressure))
                {
                    nearest = item;
                }
            }
            this.selection.Model = nearest;
        }
        b(flow, pressure);
    }

    /// <summary>
    /// Limits are recomputed because linear axes start at 0 and log axes at a positive floor.
    /// </summary>
    public void SetAxisScale(AxisScale New_AxisScale)
    {
        axisScale = New_AxisScale;
        RecalculateScales();
    }

    /// <summary>
    /// Flips between the two AxisScale values and recomputes the limits for the new type.
    /// </summary>
    public void ToggleAxisScale()
    {
        if (axisScale == AxisScale.Linear)
        {
            axisScale = AxisScale.Logarithmic;
        }
        else
        {
            axisScale = AxisScale.Linear;
        }
        RecalculateScales();
    }

    /// <summary>
    /// The label and the series GetPowerAt reads both follow the new source, so the power limits
    /// are rebuilt.
    /// </summary>
    public void SetPowerSource(PowerSource New_FanDataToPlot)
    {
        powerSource = New_FanDataToPlot;
        if (powerSource == PowerSource.ImpellerPower)
        {
            this.powerLabel = ImpellerPowerLabel;
        }
        else
        {
            this.powerLabel = "Input Power, kW";
        }
        RecalculateScales();
    }

    /// <summary>
    /// The label is reset to the static text before the replace, so switching back from Total
    /// restores it; Total gives "Fan Total Efficiency (Input), %". Recalculation is needed because
    /// GetEfficiencyAt and the extra efficiency sample in RecalculateScales both depend on the
    /// mode.
    /// </summary>
    public void SetPressureMode(PressureMode New_PressureMode)
    {
        pressureMode = New_PressureMode;
        this.efficiencyLabel = StaticEfficiencyLabel;
        if (New_PressureMode == PressureMode.Total)
        {
            this.efficiencyLabel = this.efficiencyLabel.Replace("Static", "Total");
        }
        RecalculateScales();
    }

    /// <summary>
    /// Throws NullReferenceException while no selection is set.
    /// </summary>
    public string ActiveFanCode
    {
        get
        {
            string result = this.selection.Model.ProductCodeOnly;
            return result;
        }
    }

    public bool AllowSelectedChange
    {
        get
        {
            bool result = allowSelectedChange;
            return result;
        }
        set
        {
            this.allowSelectedChange = value;
        }
    }

    /// <summary>
    /// Reads the width from the pressure image. Setting it rebuilds all three bitmaps at their
    /// current heights; InitializeImages ignores a value of 0 or less.
    /// </summary>
    public int Width
    {
        get
        {
            int result = pressureImage.Width;
            return result;
        }
        set
        {
            InitializeImages(value, pressureImage.Height, powerImage.Height, efficiencyImage.Height);
        }
    }

    /// <summary>
    /// Scans every curve for flow, pressure, power and efficiency extremes, then sets the axis
    /// limits. Minima start at 40000 and maxima at small values (10 for pressure), so the first
    /// curve replaces them; with no curves the seeds become the limits. Values are sampled only at
    /// the two flow ends, plus the peak powers and one extra efficiency point. A curve that bulges
    /// between its ends can therefore pass outside the limits, where the drawing methods skip its
    /// segments.
    /// </summary>
    public void RecalculateScales()
    {
        ProductModel item = null;
        double minFlow = 40000;
        double maxFlow = 0.001;
        double minPressure = 40000;
        double maxPressure = 10;
        double minPower = 40000;
        double maxPower = 0.001;
        double minEfficiency = 40000;
        double maxEfficiency = 0.001;
        double min_check, max_check, peakPower;
        int num_read = 0;

        while (num_read < curves.Count)
        {
            item = (ProductModel)curves[num_read];
            if (item.CurveEndX1 < minFlow)
            {
                minFlow = item.CurveEndX1;
            }
            if (item.CurveEndX2 > maxFlow)
            {
                maxFlow = item.CurveEndX2;
            }

            // Min max for the pressure curve
            min_check = item.ad(item.CurveEndX1);
            max_check = item.ad(item.CurveEndX2);
            if (max_check < min_check)
            {
                // Swap values if needed
                min_check = max_check;
                max_check = item.ad(item.CurveEndX1);
            }
            if (min_check < minPressure)
            {
                minPressure = min_check;
            }
            if (max_check > maxPressure)
            {
                maxPressure = max_check;
            }

            // Min max for the power curve
            min_check = GetPowerAt(item, item.CurveEndX1);
            max_check = GetPowerAt(item, item.CurveEndX2);
            if (max_check < min_check)
            {
                // Swap values if needed
                min_check = max_check;
                max_check = GetPowerAt(item, item.CurveEndX1);
            }
            if (min_check < minPower)
            {
                minPower = min_check;
            }
            if (max_check > maxPower)
            {
                maxPower = max_check;
            }

            // Do Peak Power as well
            peakPower = item.PeakShaftPower;
            if (item.PeakInputPower > peakPower)
            {
                peakPower = item.PeakInputPower;
            }
            if (peakPower > 0)
            {
                if (peakPower < minPower)
                {
                    minPower = peakPower;
                }
                if (peakPower > maxPower)
                {
                    maxPower = peakPower;
                }
            }

            // Min max for Total or Static Efficiency
            min_check = GetEfficiencyAt(item, item.CurveEndX1);
            max_check = GetEfficiencyAt(item, item.CurveEndX2);
            if (max_check < min_check)
            {
                // Swap values if needed
                min_check = max_check;
                max_check = GetEfficiencyAt(item, item.CurveEndX1);
            }
            if (min_check < minEfficiency)
            {
                minEfficiency = min_check;
            }
            if (max_check > maxEfficiency)
            {
                maxEfficiency = max_check;
            }

            // Adds one more efficiency sample at the flow item.d() returns in static mode or
            // item.c() in total mode, matching the series GetEfficiencyAt reads. This single value
            // can raise either limit.
            double f_BestPoint = 0;
            if (pressureMode == PressureMode.Static)
            {
                f_BestPoint = item.d();
            }
            else
            {
                f_BestPoint = item.c();
            }
            min_check = GetEfficiencyAt(item, f_BestPoint);
            if (min_check < minEfficiency)
            {
                minEfficiency = min_check;
            }
            if (min_check > maxEfficiency)
            {
                maxEfficiency = min_check;
            }
            num_read = num_read + 1;
        }

        // On linear axes only the maxima are rounded; every minimum is 0, so all axes start at the
        // origin.
        if (axisScale == AxisScale.Linear)
        {
            this.xMax = NumberUtilities.RoundSignificant(maxFlow, true, false, 2);
            this.pressureMax = NumberUtilities.RoundSignificant(maxPressure, true, false, 2);
            this.powerMax = NumberUtilities.RoundSignificant(maxPower, true, false, 2);
            this.efficiencyMax = NumberUtilities.RoundSignificant(maxEfficiency, true, false, 2);
            this.xMin = 0;
            this.pressureMin = 0;
            this.powerMin = 0;
            this.efficiencyMin = 0;
        }
        else
        {
            this.xMax = NumberUtilities.RoundSignificant(maxFlow, true, false);
            this.pressureMax = NumberUtilities.RoundSignificant(maxPressure, true, false);
            this.powerMax = NumberUtilities.RoundSignificant(maxPower, true, false);
            this.efficiencyMax = NumberUtilities.RoundSignificant(maxEfficiency, true, false);
            // Log axes need positive minima, because the To* methods compute Log10(value /
            // minimum) and PrepareCanvas Log10(max / min). The floors are 0.01 for flow, power and
            // efficiency and 10 for pressure. Example: a smallest flow of 0.004 gives xMin 0.01,
            // and curve parts below it map left of the left margin.
            if (minFlow < 0.01)
            {
                this.xMin = 0.01;
            }
            else
            {
                this.xMin = NumberUtilities.RoundSignificant(minFlow, false, false);
            }
            if (minPressure < 10)
            {
                this.pressureMin = 10;
            }
            else
            {
                this.pressureMin = NumberUtilities.RoundSignificant(minPressure, false, false);
            }
            if (minPower < 0.01)
            {
                this.powerMin = 0.01;
            }
            else
            {
                this.powerMin = NumberUtilities.RoundSignificant(minPower, false, false);
            }
            if (minEfficiency < 0.01)
            {
                this.efficiencyMin = 0.01;
            }
            else
            {
                this.efficiencyMin = NumberUtilities.RoundSignificant(minEfficiency, false, false);
            }
        }
    }

    /// <summary>
    /// Draws on the pressure image after GetPressureImage has prepared it. Nothing is drawn while
    /// both actual flow and pressure are 0, and any exception inside is swallowed, leaving the
    /// chart partly drawn.
    /// </summary>
    private void DrawSystemCurve()
    {
        int pen_y, pen_x;
        double f_x;
        System.Drawing.Pen CurvePen = null;
        int next_x, next_y;
        double systemConstant, speedRatio;
        System.Drawing.Pen PenGrey;
        System.Drawing.Pen PenBlue = null;
        PenGrey = null;

        CurvePen = new System.Drawing.Pen(System.Drawing.Color.Red, 2);
        PenBlue = new System.Drawing.Pen(System.Drawing.Color.Blue, 2);
        PenGrey = new System.Drawing.Pen(System.Drawing.Color.Black, 1);

        if (this.selection.ActualAirflow != 0 || this.selection.ActualPressure != 0)
        {
            try
            {
                // The red crosshair through the requested duty spans the plot area; the circle
                // drawn after it marks the actual point.
                pen_x = ToX(selection.Criteria.Airflow);
                pen_y = ToPressureY(selection.Criteria.Pressure);
                // Vertical Line
                graphics.DrawLine(CurvePen, pen_x, 15, pen_x, currentImage.Height - 30);
                // Horizontal Line
                graphics.DrawLine(CurvePen, 40, pen_y, currentImage.Width - 15, pen_y);
                // Then place the fan operating point
                pen_x = ToX(selection.ActualAirflow);
                pen_y = ToPressureY(selection.ActualPressure);
                graphics.DrawEllipse(CurvePen, pen_x - 5, pen_y - 5, 10, 10);

                // Add operating point at reference speed
                if (selection.Model.CurrentMotor.IsMultiPole())
                {
                    // Scales the actual point by the motor's speed ratio r using the fan laws:
                    // flow times r, pressure times r squared. Example: r = 0.5 moves 2 m³/s at 400
                    // Pa to 1 m³/s at 100 Pa.
                    speedRatio = this.selection.Model.CurrentMotor.GetSpeedRatio();
                    pen_x = ToX(this.selection.ActualAirflow * speedRatio);
                    pen_y = ToPressureY(this.selection.ActualPressure * (speedRatio * speedRatio));
                    graphics.DrawEllipse(CurvePen, pen_x - 5, pen_y - 5, 10, 10);
                }

                if (selection.Criteria.AdditionalAir > 0)
                {
                    // Add a blue circle to indicate inlet vanes move the point
                    pen_x = ToX(selection.Criteria.IncreasedAir);
                    pen_y = ToPressureY(selection.Criteria.IncreasedPressure);
                    graphics.DrawEllipse(PenBlue, pen_x - 5, pen_y - 5, 10, 10);
                }

                if (!this.selection.Model.Range.IsSelectByThrust())
                {
                    // Pressure that matches a k * Q ^ 2 function through the operating point
                    systemConstant = selection.ActualPressure / System.Math.Pow(selection.ActualAirflow, 2);
                    // Takes sixty equal flow steps from xMin. Drawing stops at the first point
                    // above the top edge, and points below the bottom edge are not joined.
                    // Example: 400 Pa at 2 m³/s gives k = 100, so the curve passes 100 Pa at 1
                    // m³/s.
                    double LargeX_Increment = (xMax - xMin) / 60;
                    f_x = this.xMin;
                    pen_x = this.ToX(f_x);
                    pen_y = this.ToPressureY(systemConstant * System.Math.Pow(f_x, 2));
                    for (int i = 0; i < 60; i++)
                    {
                        f_x = this.xMin + LargeX_Increment * i;
                        next_x = this.ToX(f_x);
                        next_y = this.ToPressureY(systemConstant * System.Math.Pow(f_x, 2));

                        if (next_y < 15)
                        {
                            break;
                        }
                        if (next_y < currentImage.Height - 30)
                        {
                            graphics.DrawLine(PenGrey, pen_x, pen_y, next_x, next_y);
                        }
                        pen_x = next_x;
                        pen_y = next_y;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
    }

    /// <summary>
    /// Draws each listed curve as 60 segments from CurveEndX1 to CurveEndX2. The pen comes from the
    /// first rule that matches: selected model blue, extra curve light blue, then the motor checks,
    /// then pitch. ReferenceEquals is used, so an equal but separate ProductModel is not
    /// highlighted.
    /// </summary>
    private void DrawPressureCurves()
    {
        ProductModel item = null;
        CentrifugalFan fan_test = null;
        double f_x;
        System.Drawing.Pen p = null;
        int y2;
        float curve_width;
        int x2, plot_type, Top_Pen_Y, convert_x1;
        System.Drawing.Font SingleFont = null;
        plot_type = 0;

        while (plot_type < curves.Count)
        {
            item = (ProductModel)curves[plot_type];
            fan_test = item as CentrifugalFan;
            // Centrifugal fans whose pitch is not a multiple of 5, or is below 10, get a 1 px
            // line. Example: pitch 25 stays 2 px; pitch 12 or 5 is 1 px.
            curve_width = 2f;
            if (fan_test != null)
            {
                if (fan_test.Pitch % 5 > 0 || fan_test.Pitch < 10)
                {
                    curve_width = 1f;
                }
            }
            if (object.ReferenceEquals(item, this.selection.Model))
            {
                p = new System.Drawing.Pen(System.Drawing.Color.Blue, 2);
            }
            else if (object.ReferenceEquals(item, this.selectedCurve))
            {
                p = new System.Drawing.Pen(System.Drawing.Color.LightBlue, 2);
            }
            else if (item.CurrentMotor.Power == 0 || item.CurrentMotor.GetPowerAt(this.selection.OutletVelocity) < item.PeakShaftPower)
            {
                // Light grey when the motor has no power rating, or when its GetPowerAt at the
                // selection's outlet velocity is below the fan's peak shaft power. Steel blue when
                // that check passes but the rated Power is below the peak.
                p = new System.Drawing.Pen(System.Drawing.Color.LightGray, curve_width);
            }
            else if (item.CurrentMotor.Power < item.PeakShaftPower)
            {
                p = new System.Drawing.Pen(System.Drawing.Color.SteelBlue, curve_width);
            }
            else if (fan_test != null && fan_test.Pitch % 5 > 0)
            {
                // Remaining curves are dark slate grey for pitches that are not multiples of 5 and
                // slate grey otherwise.
                p = new System.Drawing.Pen(System.Drawing.Color.DarkSlateGray, curve_width);
            }
            else
            {
                p = new System.Drawing.Pen(System.Drawing.Color.SlateGray, curve_width);
            }

            double Large_XIncrement = (item.CurveEndX2 - item.CurveEndX1) / 60;
            f_x = item.CurveEndX1;
            if (f_x == 0)
            {
                // avoid a bad log event
                f_x = 0.000001;
            }
            convert_x1 = this.ToX(f_x);
            Top_Pen_Y = this.ToPressureY(item.ad(f_x));

            // Pitches that are multiples of 5 from 10 up get a 7.5 pt angle label, placed 20 px
            // left of and above the curve's first point. Example: pitch 25 prints "25°".
            if (fan_test != null && fan_test.Pitch % 5 == 0 && fan_test.Pitch >= 10)
            {
                SingleFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 7.5f, System.Drawing.FontStyle.Regular);
                x2 = this.ToX(item.CurveEndX1) - 20;
                y2 = this.ToPressureY(item.ad(f_x)) - 20;
                int angle = fan_test.Pitch;
                graphics.DrawString(angle.ToString() + "°", SingleFont, System.Drawing.Brushes.SlateGray, x2, y2);
            }

            // i runs 1 to 60, so the last point is exactly CurveEndX2. A segment is drawn only
            // when its end point lies between the top edge (15) and the bottom edge (height - 30).
            // The previous point advances either way, so the curve resumes once it re-enters the
            // plot.
            for (int i = 1; i <= 60; i++)
            {
                f_x = item.CurveEndX1 + Large_XIncrement * i;
                x2 = this.ToX(f_x);
                y2 = this.ToPressureY(item.ad(f_x));

                if ((y2 <= pressureImage.Height - 30 && y2 >= 15))
                {
                    // Draw the line segment
                    graphics.DrawLine(p, convert_x1, Top_Pen_Y, x2, y2);
                }
                convert_x1 = x2;
                Top_Pen_Y = y2;
            }
            plot_type = plot_type + 1;
        }
    }

    /// <summary>
    /// Uses the same pen rules as the pressure chart, except the thin line applies only to pitches
    /// that are not multiples of 5. Curves whose power at CurveEndX1 is 0 or less are skipped
    /// entirely.
    /// </summary>
    private void DrawPowerCurves()
    {
        ProductModel item = null;
        double f_x;
        System.Drawing.Pen p;
        int Top_Pen_Y, convert_x1;
        float curve_width;
        CentrifugalFan fan_test = null;
        p = null;
        double ls_SpeedRatio;
        int y2, plot_type;
        System.Drawing.Pen p2 = null;
        plot_type = 0;

        while (plot_type < curves.Count)
        {
            item = (ProductModel)curves[plot_type];
            fan_test = item as CentrifugalFan;

            if (this.GetPowerAt(item, item.CurveEndX1) > 0)
            {
                // Only draw if it is bigger then zero
                curve_width = 2f;
                if (fan_test != null && fan_test.Pitch % 5 > 0)
                {
                    curve_width = 1f;
                }
                // Set the actual color
                if (object.ReferenceEquals(item, this.selection.Model))
                {
                    p = new System.Drawing.Pen(System.Drawing.Color.Blue, 2);
                }
                else if (object.ReferenceEquals(item, this.selectedCurve))
                {
                    p = new System.Drawing.Pen(System.Drawing.Color.LightBlue, 2);
                }
                else if (item.CurrentMotor.Power == 0 || item.CurrentMotor.GetPowerAt(this.selection.OutletVelocity) < item.PeakShaftPower)
                {
                    p = new System.Drawing.Pen(System.Drawing.Color.LightGray, curve_width);
                }
                else if (item.CurrentMotor.Power < item.PeakShaftPower)
                {
                    p = new System.Drawing.Pen(System.Drawing.Color.SteelBlue, curve_width);
                }
                else if (fan_test != null && fan_test.Pitch % 5 > 0)
                {
                    p = new System.Drawing.Pen(System.Drawing.Color.DarkSlateGray, curve_width);
                }
                else
                {
                    p = new System.Drawing.Pen(System.Drawing.Color.SlateGray, curve_width);
                }

                int x2;
                double Large_XIncrement = (item.CurveEndX2 - item.CurveEndX1) / 60;
                f_x = item.CurveEndX1;
                if (f_x == 0)
                {
                    // avoid a bad log event
                    f_x = 0.000001;
                }
                convert_x1 = this.ToX(f_x);
                Top_Pen_Y = this.ToPowerY(this.GetPowerAt(item, f_x));

                for (int i = 1; i < 60; i++)
                {
                    f_x = item.CurveEndX1 + Large_XIncrement * i;
                    x2 = this.ToX(f_x);
                    y2 = this.ToPowerY(this.GetPowerAt(item, f_x));

                    if ((y2 <= currentImage.Height - 30 && y2 >= 15))
                    {
                        // Draw the line segment
                        graphics.DrawLine(p, convert_x1, Top_Pen_Y, x2, y2);
                    }
                    convert_x1 = x2;
                    Top_Pen_Y = y2;
                }
            }
            plot_type = plot_type + 1;
        }

        // now add operating points
        p2 = new System.Drawing.Pen(System.Drawing.Color.Red, 2);
        // Marks the operating point with a red circle at the actual flow on the selected model's
        // power curve, only when that power is above 0. The multi-pole point scales flow by r and
        // ActualPower by r cubed; example: r = 0.5 turns 8 kW into 1 kW.
        if (this.selection.ActualAirflow != 0 || this.selection.ActualPressure != 0)
        {
            double curve_y = this.GetPowerAt(this.selection.Model, this.selection.ActualAirflow);
            convert_x1 = this.ToX(this.selection.ActualAirflow);
            Top_Pen_Y = this.ToPowerY(curve_y);
            if (curve_y > 0)
            {
                graphics.DrawEllipse(p2, convert_x1 - 5, Top_Pen_Y - 5, 10, 10);
            }

            if (this.selection.Model.CurrentMotor.IsMultiPole())
            {
                ls_SpeedRatio = this.selection.Model.CurrentMotor.GetSpeedRatio();
                if (ls_SpeedRatio > 0)
                {
                    convert_x1 = this.ToX(this.selection.ActualAirflow * ls_SpeedRatio);
                    Top_Pen_Y = this.ToPowerY(this.selection.ActualPower * (ls_SpeedRatio * ls_SpeedRatio * ls_SpeedRatio));
                    graphics.DrawEllipse(p2, convert_x1 - 5, Top_Pen_Y - 5, 10, 10);
                }
            }
        }
    }

    /// <summary>
    /// Uses the same pen rules as the power chart on the series GetEfficiencyAt picks; curves
    /// starting at 0 or below are skipped.
    /// </summary>
    private void DrawEfficiencyCurves()
    {
        ProductModel item = null;
        System.Drawing.Pen p;
        double f_x;
        int y2, Top_Pen_Y, convert_x1;
        float curve_width;
        CentrifugalFan fan_test = null;
        p = null;
        int x2, plot_type;
        System.Drawing.Pen p2 = null;
        plot_type = 0;

        while (plot_type < curves.Count)
        {
            item = (ProductModel)curves[plot_type];
            fan_test = item as CentrifugalFan;

            if (this.GetEfficiencyAt(item, item.CurveEndX1) > 0)
            {
                // Only draw if it is bigger then zero
                curve_width = 2f;
                if (fan_test != null && fan_test.Pitch % 5 > 0)
                {
                    curve_width = 1f;
                }
                // Set the actual color
                if (object.ReferenceEquals(item, this.selection.Model))
                {
                    p = new System.Drawing.Pen(System.Drawing.Color.Blue, 2);
                }
                else if (object.ReferenceEquals(item, this.selectedCurve))
                {
                    p = new System.Drawing.Pen(System.Drawing.Color.LightBlue, 2);
                }
                else if (item.CurrentMotor.Power == 0 || item.CurrentMotor.GetPowerAt(this.selection.OutletVelocity) < item.PeakShaftPower)
                {
                    p = new System.Drawing.Pen(System.Drawing.Color.LightGray, curve_width);
                }
                else if (item.CurrentMotor.Power < item.PeakShaftPower)
                {
                    p = new System.Drawing.Pen(System.Drawing.Color.SteelBlue, curve_width);
                }
                else if (fan_test != null && fan_test.Pitch % 5 > 0)
                {
                    p = new System.Drawing.Pen(System.Drawing.Color.DarkSlateGray, curve_width);
                }
                else
                {
                    p = new System.Drawing.Pen(System.Drawing.Color.SlateGray, curve_width);
                }

                double Large_XIncrement = (item.CurveEndX2 - item.CurveEndX1) / 60;
                f_x = item.CurveEndX1;
                if (f_x == 0)
                {
                    // avoid a bad log event
                    f_x = 0.000001;
                }
                convert_x1 = this.ToX(f_x);
                Top_Pen_Y = this.ToEfficiencyY(this.GetEfficiencyAt(item, f_x));

                for (int i = 1; i < 60; i++)
                {
                    f_x = item.CurveEndX1 + Large_XIncrement * i;
                    x2 = this.ToX(f_x);
                    y2 = this.ToEfficiencyY(this.GetEfficiencyAt(item, f_x));

                    if ((y2 <= currentImage.Height - 30 && y2 >= 15))
                    {
                        // Draw the line segment
                        graphics.DrawLine(p, convert_x1, Top_Pen_Y, x2, y2);
                    }
                    convert_x1 = x2;
                    Top_Pen_Y = y2;
                }
                // Cap it off
                x2 = this.ToX(item.CurveEndX2);
                y2 = this.ToEfficiencyY(this.GetEfficiencyAt(item, item.CurveEndX2));
                graphics.DrawLine(p, convert_x1, Top_Pen_Y, x2, y2);
            }
            plot_type = plot_type + 1;
        }

        // now add operating points
        p2 = new System.Drawing.Pen(System.Drawing.Color.Red, 2);
        // Marked whenever the actual flow is non-zero, on the selected model's efficiency curve at
        // that flow; no multi-pole point is added on this chart.
        if (this.selection.ActualAirflow != 0)
        {
            convert_x1 = this.ToX(this.selection.ActualAirflow);
            Top_Pen_Y = this.ToEfficiencyY(this.GetEfficiencyAt(this.selection.Model, this.selection.ActualAirflow));
            graphics.DrawEllipse(p2, convert_x1 - 5, Top_Pen_Y - 5, 10, 10);
        }
    }

    /// <summary>
    /// Selects the target image, clears it to white and sets the pixel scales from limits
    /// RecalculateScales must already have set. Linear scales are pixels per unit, log scales
    /// pixels per decade. Example: a 455 px wide image gives plotWidth 400. With xMax 10 on a
    /// linear axis that is 40 px per m³/s. With xMin 0.1 and xMax 10 on a log axis it is 400 / 2 =
    /// 200 px per decade.
    /// </summary>
    private void PrepareCanvas(System.Drawing.Graphics g, System.Drawing.Image ImageToReplace)
    {
        if (!object.ReferenceEquals(currentImage, ImageToReplace))
        {
            currentImage = ImageToReplace;
            graphics = System.Drawing.Graphics.FromImage(ImageToReplace);
        }

        // Clear the background
        System.Drawing.Color c = System.Drawing.Color.White;
        graphics.Clear(c);

        this.plotWidth = currentImage.Width - LeftMargin - RightMargin;
        this.plotHeight = currentImage.Height - TopMargin - BottomMargin;
        if (axisScale == AxisScale.Linear)
        {
            xScale = plotWidth / xMax;
            pressureScale = plotHeight / pressureMax;
            powerScale = plotHeight / powerMax;
            efficiencyScale = plotHeight / efficiencyMax;
        }
        else
        {
            xScale = plotWidth / System.Math.Log10(xMax / xMin);
            pressureScale = plotHeight / System.Math.Log10(pressureMax / pressureMin);
            powerScale = plotHeight / System.Math.Log10(powerMax / powerMin);
            efficiencyScale = plotHeight / System.Math.Log10(efficiencyMax / efficiencyMin);
        }
    }

    /// <summary>
    /// Replaces all three bitmaps together, and only when the width and the pressure and power
    /// heights are positive; otherwise the old images stay. It then prepares the pressure image and
    /// recomputes the limits.
    /// </summary>
    private void InitializeImages(int Images_Width, int FanCurve_Height, int PowerCurve_Height, int EfficiencyCurve_Height)
    {
        // Only do the whole event if it is above zero
        if ((Images_Width > 0 && FanCurve_Height > 0 && PowerCurve_Height > 0))
        {
            pressureImage = new System.Drawing.Bitmap(Images_Width, FanCurve_Height);
            powerImage = new System.Drawing.Bitmap(Images_Width, PowerCurve_Height);
            // Mono gives the panels of a hidden SplitContainer no height (the data sheet hides its
            // efficiency chart for the standard brand); a 1 px high image stands in then.
            efficiencyImage = new System.Drawing.Bitmap(Images_Width, System.Math.Max(EfficiencyCurve_Height, 1));
            PrepareCanvas(null, pressureImage);
            RecalculateScales();
        }
    }

    /// <summary>
    /// Step between axis ticks. Linear: take the power of ten at or below max, then use a fifth of
    /// it when max is at most twice that power, a half when at most five times, else the whole.
    /// Examples: 150 gives 20, 400 gives 50, 800 gives 100, and 100 gives 10. Log: the distance
    /// from min up to what RoundSignificant(min, true, true) returns; max is not used.
    /// </summary>
    private float GetAxisIncrement(float min, float max)
    {
        // Takes the range and calculates the increment that the axis should take
        float small, test;
        if (axisScale == AxisScale.Linear)
        {
            // The int cast truncates toward zero, so below 1 the result is one too high, and the
            // next step corrects it. Example: 0.3 has log -0.52, which casts to 0 and then becomes
            // -1, so small is 0.1 and the step is 0.05.
            int power = (int)System.Math.Log10(max);
            if (max < 1)
            {
                power = power - 1;
            }
            small = (float)System.Math.Pow(10, power);

            if (max == small)
            {
                test = (float)(max / 10d);
            }
            else if (max / (double)small <= 2)
            {
                test = (float)(small / 5d);
            }
            else if (max / (double)small <= 5)
            {
                test = (float)(small / 2d);
            }
            else
            {
                test = small;
            }
        }
        else
        {
            test = (float)NumberUtilities.RoundSignificant(min, true, true) - min;
        }
        return test;
    }

    /// <summary>
    /// Turns a flow into a pixel column. Linear: plotWidth / xMax pixels per unit plus the left
    /// margin. Log: xScale times Log10(x / xMin), so xMin lands on the left margin. Example with
    /// the PrepareCanvas numbers: 4 on the linear axis gives 160 + 40 = 200, and 1 on the log axis
    /// gives 200 + 40 = 240. A flow of 0 has no logarithm, which is why the drawing methods move a
    /// 0 start to 0.000001.
    /// </summary>
    private int ToX(double x)
    {
        // Find the x axis position on the graph
        int position;
        if (axisScale == AxisScale.Linear)
        {
            position = NumberUtilities.RoundToInt(plotWidth / xMax * x) + LeftMargin;
        }
        else
        {
            position = NumberUtilities.RoundToInt(xScale * System.Math.Log10(x / xMin)) + LeftMargin;
        }
        return position;
    }

    /// <summary>
    /// Rows grow downward, so the scaled value is subtracted from the bottom edge plotHeight +
    /// TopMargin. Example: a 345 px high image gives plotHeight 300. With pressureMax 1000 on a
    /// linear axis, 500 Pa maps to 315 - 150 = 165 and 0 Pa to 315.
    /// </summary>
    private int ToPressureY(double y)
    {
        int position;
        if (axisScale == AxisScale.Linear)
        {
            position = this.plotHeight + TopMargin - NumberUtilities.RoundToInt(pressureScale * y);
        }
        else
        {
            position = this.plotHeight + TopMargin - NumberUtilities.RoundToInt(pressureScale * System.Math.Log10(y / pressureMin));
        }
        return position;
    }

    /// <summary>
    /// Same mapping as ToPressureY with the power limits and scale; on a log axis a power of 0 or
    /// less has no finite logarithm.
    /// </summary>
    private int ToPowerY(double y)
    {
        int position;
        if (axisScale == AxisScale.Linear)
        {
            position = this.plotHeight + TopMargin - NumberUtilities.RoundToInt(powerScale * y);
        }
        else
        {
            position = this.plotHeight + TopMargin - NumberUtilities.RoundToInt(powerScale * System.Math.Log10(y / powerMin));
        }
        return position;
    }

    /// <summary>
    /// Same mapping with the efficiency limits. plotHeight comes from the last prepared image, so
    /// the result fits the efficiency chart only while that image is prepared.
    /// </summary>
    private int ToEfficiencyY(double y)
    {
        int position;
        if (axisScale == AxisScale.Linear)
        {
            position = this.plotHeight + TopMargin - NumberUtilities.RoundToInt(efficiencyScale * y);
        }
        else
        {
            position = this.plotHeight + TopMargin - NumberUtilities.RoundToInt(efficiencyScale * System.Math.Log10(y / efficiencyMin));
        }
        return position;
    }

    /// <summary>
    /// Inverse of ToX up to its rounding. Example with the numbers above: column 200 gives (200 -
    /// 40) / 40 = 4 on a linear axis, and column 240 gives 0.1 × 10^(200 / 200) = 1 on a log axis.
    /// </summary>
    private double FromX(int x)
    {
        double value;
        if (axisScale == AxisScale.Linear)
        {
            value = (x - LeftMargin) / (plotWidth / xMax);
        }
        else
        {
            value = xMin * System.Math.Pow(10, (x - LeftMargin) / xScale);
        }
        return value;
    }

    /// <summary>
    /// Inverse of ToPressureY. Example: row 165 gives (315 - 165) / 0.3 = 500 Pa on the linear
    /// axis. Rows at or below the bottom edge give 0 or less on linear axes, which
    /// MoveOperatingPoint rejects.
    /// </summary>
    private double FromPressureY(int y)
    {
        double value;
        if (axisScale == AxisScale.Linear)
        {
            value = (this.plotHeight + TopMargin - y) / (this.plotHeight / pressureMax);
        }
        else
        {
            value = System.Math.Pow(10, (this.plotHeight + TopMargin - y) / pressureScale) * pressureMin;
        }
        return value;
    }

    /// <summary>
    /// The one place powerSource picks the series: item.s for impeller power, item.x for input
    /// power. Curves, limits and the power operating circle all read through it.
    /// </summary>
    private double GetPowerAt(ProductModel item, double flow)
    {
        double power;
        if (powerSource == PowerSource.ImpellerPower)
        {
            power = item.s(flow);
        }
        else
        {
            power = item.x(flow);
        }
        return power;
    }

    /// <summary>
    /// Picks item.m in static mode and item.n in total mode; RecalculateScales and
    /// DrawEfficiencyCurves both read through it.
    /// </summary>
    private double GetEfficiencyAt(ProductModel item, double flow)
    {
        double efficiency;
        if (pressureMode == PressureMode.Static)
        {
            efficiency = item.m(flow);
        }
        else
        {
            efficiency = item.n(flow);
        }
        return efficiency;
    }
}

/// <summary>
/// Holds a motor's speed data read from one data row: nominal speed, poles, frequency, and lower
/// and upper speed limits.
/// </summary>
[Serializable]
[VersionAttribute(1)]
public class MotorSpec
{
    private int m_SpeedNominal;
    private int m_SpeedPoles;
    private int m_SpeedFrequency;
    private int m_SpeedMinLimit;
    private int m_SpeedMaxLimit;

    /// <summary>
    /// Reads columns 0 to 4 in order, as ElectricSupply does; a row that ends early stops at the
    /// missing column and leaves the rest 0. Only IndexOutOfRangeException is caught, so other
    /// exceptions from the row or from ParseRoundedInt reach the caller.
    /// </summary>
    public MotorSpec(System.Data.DataRow FanSpeed)
    {
        try
        {
            int num_read = 0;
            this.m_SpeedNominal = (int)NumberUtilities.ParseRoundedInt(FanSpeed[(num_read++)].ToString());
            this.m_SpeedPoles = (int)NumberUtilities.ParseRoundedInt(FanSpeed[(num_read++)].ToString());
            this.m_SpeedFrequency = (int)NumberUtilities.ParseRoundedInt(FanSpeed[(num_read++)].ToString());
            this.m_SpeedMinLimit = (int)NumberUtilities.ParseRoundedInt(FanSpeed[(num_read++)].ToString());
            this.m_SpeedMaxLimit = (int)NumberUtilities.ParseRoundedInt(FanSpeed[(num_read++)].ToString());

        }
        catch (IndexOutOfRangeException ex)
        {
        }
    }

    public int NominalSpeed
    {
        get
        {
            return this.m_SpeedNominal;
        }
        set
        {
            this.m_SpeedNominal = value;
        }
    }
    public int Poles
    {
        get
        {
            return this.m_SpeedPoles;
        }
        set
        {
            this.m_SpeedPoles = value;
        }
    }
    public int Frequency
    {
        get
        {
            return this.m_SpeedFrequency;
        }
        set
        {
            this.m_SpeedFrequency = value;
        }
    }
    public int MinSpeedLimit
    {
        get
        {
            return this.m_SpeedMinLimit;
        }
        set
        {
            this.m_SpeedMinLimit = value;
        }
    }
    public int MaxSpeedLimit
    {
        get
        {
            return this.m_SpeedMaxLimit;
        }
        set
        {
            this.m_SpeedMaxLimit = value;
        }
    }
}

/// <summary>
/// Holds a label with an optional minimum and maximum, parsed from a split text line.
/// </summary>
[Serializable]
[VersionAttribute(2)]
internal class ParsedEntry
{
    public string label;
    public double minimum;
    public double maximum;

    /// <summary>
    /// Entry 0 is required; an empty array throws IndexOutOfRangeException. A missing or empty
    /// second or third entry gives 0. Otherwise double.Parse reads it with the current culture and
    /// throws FormatException on bad text. Example: {"A", "1.5"} gives minimum 1.5 and maximum 0.
    /// </summary>
    public ParsedEntry(string[] iarray)
    {
        this.label = iarray[0];
        if (iarray.Length < 2 || iarray[1].Length == 0)
        {
            this.minimum = 0;
        }
        else
        {
            this.minimum = double.Parse(iarray[1]);
        }
        if (iarray.Length < 3 || iarray[2].Length == 0)
        {
            this.maximum = 0;
        }
        else
        {
            this.maximum = double.Parse(iarray[2]);
        }

    }

    public ParsedEntry(string fanproductcode, double inline_height)
    {
    }
}
