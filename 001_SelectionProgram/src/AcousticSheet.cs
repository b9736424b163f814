/*
 * Builds a one- or two-page acoustic selection sheet for a fan. It holds the fan's per-band sound
 * power, the duct, bend, extra and outlet items along the system, and the room and listener
 * settings, and turns them into sound pressure at the listener and the ratings achieved. DrawSheet
 * drives everything: it writes the heading and effect rows, sums all items with SumSoundPowers,
 * adds the direct and reverberant corrections from the Get...Correction methods and combines both
 * paths by energy. It then compares the total with the per-band requirement, subtracts the
 * silencer loss and passes the result to CalculateCriteria. Every per-band array has eight
 * entries, for the 63 Hz to 8 kHz bands, and some correction getters clamp and write back the
 * field they read.
 */
using System;
using System.Collections;

public class AcousticSheet
{
    /// <summary>
    /// Hold DuctAttenuation, BendAttenuation, AdditionalEffect and OutletEndEffect items
    /// respectively; DrawSheet and SumSoundPowers cast each element with as, so each list must
    /// contain only its own type.
    /// </summary>
    public ArrayList Ducts;
    public ArrayList Bends;
    public ArrayList AdditionalEffects;
    public ArrayList OutletAreas;
    private double nrValue;
    private double dbLevel;
    private double dbaLevel;
    private double pncValue;
    private DateTime date;
    public static double[] octaveCentreFrequencies = { 75, 112.5, 150, 225, 300, 450, 600, 900, 1200 };
    public static double[,] directivityIndexTable =
    { {0,0,0,0,0,0,0,0},
    {0.8,2.3,3.7,5.3,6.0,5.3,4.0,3.2},
    {3,3,3,3,3,3,3,3}};
    public static double[,] absorptionCoefficients =
    { {0,0.12,0.19,0.23,0.25,0.25,0.25,0.25},
    {0,0.07,0.12,0.14,0.15,0.15,0.15,0.15},
    {0,0.02,0.03,0.05,0.05,0.05,0.05,0.05},
    {0,0,0,0,0,0,0,0}};
    public static double[,] wallAbsorptionTable =
    { {0.61,0.58,0.43,0.28,0.25,0.25,0.25,0.25},
    {0.5,0.47,0.30,0.17,0.15,0.15,0.15,0.15},
    {0.41,0.33,0.15,0.06,0.05,0.05,0.05,0.05},
    {0.00,0.00,0.00,0.00,0.00,0.00,0.00,0.00}};
    public static double[,] grilleCorrectionTable =
    { {0,0,0,0,0,0,0,0},
    {4.3,4.9,5.3,5.8,6.0,6.0,6.0,6.0},
    {4.0,4.5,5.1,5.6,6.0,6.0,6.0,6.0},
    {2.0,2.8,3.7,4.3,4.8,5.3,5.5,5.5}};
    /// <summary>
    /// Used by GetAttenuationRequiredValues for NR: band limit = (NR + offset) / scale factor.
    /// </summary>
    public static double[] nrOffsets = { 44.94, 25.29, 12.9, 4.93, 0, -3.46, -5.94, -7.77 };
    public static double[] nrScaleFactors = { 1.266, 1.149, 1.075, 1.027, 1, 0.985, 0.976, 0.971 };
    /// <summary>
    /// PNC slopes and offsets serve both directions: GetAttenuationRequiredValues maps a rating to
    /// band limits, and CalculateCriteria maps band levels back to a rating.
    /// </summary>
    public static double[] pncSlopes = { 3.3818, 3.8091, 4.2182, 4.6364, 4.9182, 5.1364, 5, 5 };
    public static double[] pncOffsets = { 38.982, 31.236, 24.055, 16.818, 10.309, 4.6364, 3, 3 };
    /// <summary>
    /// dBA band offsets subtracted in GetAttenuationRequiredValues; dbaWeightings below holds the
    /// same values for the energy sum in CalculateCriteria.
    /// </summary>
    public static int[] dbaOffsets = { -26, -16, -9, -3, 0, 1, 1, -1 };
    /// <summary>
    /// Read by CalculateCriteria as NR = level × slope + intercept. The slopes equal nrScaleFactors
    /// and the intercepts negate nrOffsets, so this reverses the limit formula.
    /// </summary>
    public static double[] nrSlopes = { 1.266, 1.149, 1.075, 1.027, 1, 0.985, 0.976, 0.971 };
    public static double[] nrIntercepts = { -44.94, -25.29, -12.9, -4.93, 0, 3.46, 5.94, 7.77 };
    public static double[] dbaWeightings = { -26, -16, -9, -3, 0, 1, 1, -1 };

    /// <summary>
    /// Display texts indexed by directivity, grillePosition, absorption and roomVolume in
    /// DrawSheet; an index outside a table's length throws there.
    /// </summary>
    private static string[] directivityTexts = { "<= 0.01", "> 0.01 and <= 0.1", "> 0.1 and <= 1.0", "> 1.0" };
    private static string[] grillePositionTexts = { "Corner (3 surfaces)", "Edge (2 surfaces)", "Centre of Wall (1 surface)", "Centre of Room (0 surfaces)" };
    private static string[] absorptionTexts = { "Dead Room", "Medium Dead Room", "Avg. Room(Office Environment)", "Medium Live Room", "Live Room" };
    private static string[] roomVolumeTexts = { "Small(20 -99 m³)", "Small - Medium (100-499 m³)", "Medium (500-999 m³)", "Large (1000 - 4999 m³)", "Very Large(5000- 9999 m³)", "Extra Large (> 10000 m³)" };
    /// <summary>
    /// Grille corrections in dB, with rows by Directivity (0..3) and columns by band (0..7);
    /// GetGrilleCorrection picks one of the four tables from the grille position.
    /// </summary>
    private static int[,] cornerCorrections = {{9, 9, 9, 9, 9, 9, 9, 9,},
        { 9, 9, 9, 9, 9, 9, 9, 9,},
        { 9, 9, 9, 9, 9, 9, 9, 9,},
        { 9, 9, 9, 9, 9, 9, 9, 9 }};
    private static int[,] roomCentreCorrections = {{0, 0, 0, 0, 1, 3, 5, 7,},
        { 0, 0, 0, 2, 4, 6, 8, 9,},
        { 0, 1, 4, 6, 8, 9, 9, 9,},
        { 3, 6, 8, 9, 9, 9, 9, 9 }};
    private static int[,] wallCentreCorrections = {{3, 4, 4, 5, 6, 8, 9, 9,}, { 4, 5, 6, 7, 8, 9, 9, 9,}, { 6, 7, 8, 9, 9, 9, 9, 9,}, { 9, 9, 9, 9, 9, 9, 9, 9 }};
    private static int[,] edgeCorrections = {{5, 6, 7, 7, 8, 8, 9, 9,}, { 6, 7, 8, 8, 9, 9, 9, 9,}, { 8, 9, 9, 9, 9, 9, 9, 9,}, { 9, 9, 9, 9, 9, 9, 9, 9 }};
    /// <summary>
    /// Room corrections in dB, with rows by roomVolume (0..5) and columns by band;
    /// GetAbsorptionCorrection reads one table per absorption setting.
    /// </summary>
    private static double[,] deadRoomCorrections = {{-0.9, -4.2, -9.4, -13.2, -15.1, -16.1, -16, -16,},
        { -5.9, -9.1, -14.4, -18.1, -20, -21, -20.9, -20.9,},
        { -11.3, -14.4, -19.7, -23.6, -25.4, -26.3, -26.2, -26.3,},
        { -13.2, -16.3, -21.6, -25.5, -27.3, -28.3, -28.3, -28.6,},
        { -18.7, -21.6, -27, -30.9, -32.7, -33.7, -34, -34.4,},
        { -20.8, -23.8, -29.1, -33, -34.9, -35.9, -36.3, -37.1 }};
    private static double[,] mediumDeadRoomCorrections = {{-0.1, -1.4, -2.5, -4.9, -5.7, -6.2, -5.9, -5.9,},
        { -4.4, -6.5, -8.4, -11.5, -12.6, -13.1, -12.7, -12.7,},
        { -9.4, -12.1, -14.7, -18.3, -19.6, -20.3, -19.7, -19.8,},
        { -11.3, -14, -16.5, -20.1, -21.3, -22, -21.6, -21.7,},
        { -16.4, -19.5, -22.4, -26.3, -27.7, -28.6, -28.1, -28.4,},
        { -18.5, -21.7, -24.6, -28.5, -30.9, -30.9, -30.6, -31 }};
    private static double[,] averageRoomCorrections = {{-1.4, -1.4, -0.5, -1.2, -2.2, -3.3, -4, -4,},
        { -6.5, -6.5, -5.9, -7.2, -8.5, -9.7, -10.4, -10.5,},
        { -12.1, -12.1, -11.7, -13.4, -15, -16.4, -17.1, -17.2,},
        { -14, -14, -13.5, -15.2, -16.8, -18.2, -19.1, -19.2,},
        { -19.5, -19.5, -19.2, -21.1, -22.9, -24.4, -25.4, -25.7,},
        { -21.7, -21.7, -21.4, -23.3, -25.1, -26.7, -27.8, -28.3 }};
    private static double[,] mediumLiveRoomCorrections = {{-0.2, -0.2, 1.3, 2.7, 3.3, 3.1, 1.8, 1.2,},
        { -4.8, -4.8, -3.5, -2.2, -1.7, -2.1, -3.5, -4.5,},
        { -9.8, -9.8, -8.6, -7.4, -7.2, -7.8, -9.3, -10.6,},
        { -11.8, -11.8, -10.6, -9.3, -9.2, -9.9, -11.7, -13.2,},
        { -16.9, -16.9, -15.8, -14.7, -14.8, -15.8, -17.9, -19.6,},
        { -19.1, -19.1, -18, -16.8, -17.1, -18.3, -20.6, -22.5 }};
    private static double[,] liveRoomCorrections = {{9.5, 9.5, 9.5, 6.4, 6, 5.6, 3.2, 2.3,},
        { 4.5, 4.5, 4.5, 1.4, 0.9, 0.1, -2.4, -3.6,},
        { -0.9, -0.9, -0.9, -4, -4.8, -5.8, -8.6, -10,},
        { -2.8, -2.8, -2.8, -5.9, -6.9, -8.1, -11, -12.6,},
        { -8.2, -8.2, -8.2, -11.3, -12.7, -14.2, -17.4, -19.3,},
        { -10.4, -10.4, -10.4, -13.4, -15.1, -16.8, -20.1, -22.2 }};

    /// <summary>
    /// Header texts for the eight bands, in the same order as every band array.
    /// </summary>
    private static readonly string[] bandLabels = { "63", "125", "250", "500", "1K", "2K", "4K", "8K" };
    /// <summary>
    /// Nine x positions bounding the eight band columns that DrawBandColumns draws.
    /// </summary>
    private static readonly float[] columnEdges = { 300f, 333f, 366f, 399f, 432f, 465f, 498f, 531f, 560f };

    public AcousticSheet()
    {
        // Must run first: every band accessor and DrawSheet index the eight-element arrays it
        // creates.
        this.InitializeArrays();
        this.Ducts = new ArrayList();
        this.Bends = new ArrayList();
        this.AdditionalEffects = new ArrayList();
        this.OutletAreas = new ArrayList();
        // With these defaults GetDistanceCorrection gives about -20.5 and GetDirectSoundCorrection
        // gives 0 until the settings change.
        distanceToListener = 3d;//Default distance
        directSoundPercentage = 100;
        this.directivity = 0;
        this.absorption = 0;
        this.roomVolume = 0;
        // A zero reverberant share is floored to 0.001 % by GetReverberantSoundCorrection, which
        // gives -50 dB on that path.
        this.reverberantSoundPercentage = 0;
        grillePosition = 0;
    }

    /// <summary>
    /// NR, dB, dBA and PNC hold the last results of CalculateCriteria, and DrawSheet overwrites
    /// them on each run.
    /// </summary>
    public double NRValue
    {
        get
        {
            double result = this.nrValue;
            return result;
        }
        set
        {
            this.nrValue = value;
        }
    }
    public double dbValue
    {
        get
        {
            double result = this.dbLevel;
            return result;
        }
        set
        {
            this.dbLevel = value;
        }
    }
    public double dbaValue
    {
        get
        {
            double result = this.dbaLevel;
            return result;
        }
        set
        {
            this.dbaLevel = value;
        }
    }

    public double PNCValue
    {
        get
        {
            double result = this.pncValue;
            return result;
        }
        set
        {
            this.pncValue = value;
        }
    }
    public double ReverberantSoundPercentage
    {
        get
        {
            double result = this.reverberantSoundPercentage;
            return result;
        }
        set
        {
            this.reverberantSoundPercentage = value;
        }
    }

    public int Absorption
    {
        get
        {
            int result = this.absorption;
            return result;
        }
        set
        {
            this.absorption = value;
        }
    }

    public int RoomVolume
    {
        get
        {
            int result = this.roomVolume;
            return result;
        }
        set
        {
            this.roomVolume = value;
        }
    }
    /// <summary>
    /// Target rating in the units chosen by SelectedAttenuationType; GetAttenuationRequiredValues
    /// stores 0 here when it is negative.
    /// </summary>
    public int RequiredAttenuationValue
    {
        get
        {
            int result = this.requiredAttenuationValue;
            return result;
        }
        set
        {
            this.requiredAttenuationValue = value;
        }
    }
    public double DirectSoundPercentage
    {
        get
        {
            double result = this.directSoundPercentage;
            return result;
        }
        set
        {
            this.directSoundPercentage = value;
        }
    }
    /// <summary>
    /// Row index 0..3 into the grille correction tables and directivityTexts.
    /// </summary>
    public int Directivity
    {
        get
        {
            int result = this.directivity;
            return result;
        }
        set
        {
            this.directivity = value;
        }
    }
    /// <summary>
    /// Metres; GetDistanceCorrection may rewrite it to 0 or 0.1.
    /// </summary>
    public double DistanceToListener
    {
        get
        {
            double result = this.distanceToListener;
            return result;
        }
        set
        {
            this.distanceToListener = value;
        }
    }
    /// <summary>
    /// Uses the current culture's default number text, so 3 shows as 3m and 2.5 as 2.5m or 2,5m
    /// depending on culture.
    /// </summary>
    public string DistanceToListenerText
    {
        get
        {
            string result = Convert.ToString(this.distanceToListener) + "m";
            return result;
        }
    }
    /// <summary>
    /// Index 0..3 for corner, edge, wall centre and room centre, used by GetGrilleCorrection and
    /// grillePositionTexts.
    /// </summary>
    public int PositionOfGrille
    {
        get
        {
            int result = this.grillePosition;
            return result;
        }
        set
        {
            this.grillePosition = value;
        }
    }

    /// <summary>
    /// 0 selects dBA, 1 NR and 2 PNC in the requirement and attenuation calculations.
    /// </summary>
    public int SelectedAttenuationType
    {
        get
        {
            int result = this.selectedAttenuationType;
            return result;
        }
        set
        {
            this.selectedAttenuationType = value;
        }
    }

    /// <summary>
    /// A band index outside 0..7 reads as 0 rather than throwing, and the matching setter ignores
    /// it. The outlet power and both spectra accessors follow the same pattern.
    /// </summary>
    public int GetInletSoundPower(int index)
    {
        int level;
        if (index >= 0 && index < 8)
        {
            level = this.inletSoundPower[index];
        }
        else
        {
            level = 0;
        }
        return level;
    }

    public void SetInletSoundPower(int index, int level)
    {
        if (index >= 0 && index < 8)
        {
            this.inletSoundPower[index] = level;
        }
    }

    public int GetOutletSoundPower(int index)
    {
        int level;
        if (index >= 0 && index < 8)
        {
            level = this.outletSoundPower[index];
        }
        else
        {
            level = 0;
        }
        return level;
    }

    public void SetOutletSoundPower(int index, int level)
    {
        if (index >= 0 && index < 8)
        {
            this.outletSoundPower[index] = level;
        }
    }

    public int GetInletSpectrum(int index)
    {
        int level;
        if (index >= 0 && index < 8)
        {
            level = this.inletSpectrum[index];
        }
        else
        {
            level = 0;
        }
        return level;
    }

    public void SetInletSpectrum(int index, int level)
    {
        if (index >= 0 && index < 8)
        {
            this.inletSpectrum[index] = level;
        }
    }

    public int GetOutletSpectrum(int index)
    {
        int level;
        if (index >= 0 && index < 8)
        {
            level = this.outletSpectrum[index];
        }
        else
        {
            level = 0;
        }
        return level;
    }

    public void SetOutletSpectrum(int index, int level)
    {
        if (index >= 0 && index < 8)
        {
            this.outletSpectrum[index] = level;
        }
    }

    /// <summary>
    /// IndexerName exposes this indexer to other .NET languages as ReverberantSoundPressure instead
    /// of the default Item; it uses the same 0..7 guard as the band accessors.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("ReverberantSoundPressure")]
    public int this[int index]
    {
        get
        {
            int level;
            if (index >= 0 && index < 8)
            {
                level = this.reverberantSoundPressure[index];
            }
            else
            {
                level = 0;
            }
            return level;
        }
        set
        {
            if (index >= 0 && index < 8)
            {
                this.reverberantSoundPressure[index] = value;
            }
        }
    }

    /// <summary>
    /// The getter returns the stored array itself, so writes into the result change this sheet. The
    /// setter copies the first eight values and throws if the array it is given is shorter.
    /// </summary>
    public int[] SilencerInsertionLoss
    {
        get
        {
            int[] result = this.silencerInsertionLoss;
            return result;
        }
        set
        {
            int index = 0;
            while (index < 8)
            {
                this.silencerInsertionLoss[index] = value[index];
                index = index + 1;
            }
        }
    }
    /// <summary>
    /// ComputeAttenuationRequired fills and returns this same array.
    /// </summary>
    public int[] AttenuationRequired
    {
        get
        {
            int[] result = this.attenuationRequired;
            return result;
        }
        set
        {
            int index = 0;
            while (index < 8)
            {
                this.attenuationRequired[index] = value[index];
                index = index + 1;
            }
        }
    }
    public string Duty
    {
        get
        {
            string result = this.duty;
            return result;
        }
        set
        {
            this.duty = value;
        }
    }

    public string ProductCode
    {
        get
        {
            string result = this.productCode;
            return result;
        }
        set
        {
            this.productCode = value;
        }
    }

    public string ProjectName
    {
        get
        {
            string result = this.projectName;
            return result;
        }
        set
        {
            this.projectName = value;
        }
    }

    public string SilencerProductCode
    {
        get
        {
            string result = this.silencerProductCode;
            return result;
        }
        set
        {
            this.silencerProductCode = value;
        }
    }

    public string Location
    {
        get
        {
            string result = this.location;
            return result;
        }
        set
        {
            this.location = value;
        }
    }

    public string Designation
    {
        get
        {
            string result = this.designation;
            return result;
        }
        set
        {
            this.designation = value;
        }
    }

    public System.DateTime Date
    {
        get
        {
            System.DateTime result = this.date;
            return result;
        }
        set
        {
            this.date = value;
        }
    }

    /// <summary>
    /// In DrawSheet's leaving row, 0 uses inlet power and 1 uses outlet power; any other value
    /// leaves that row at zero and undrawn, while DrawSoundPowerRow still shows outlet values.
    /// </summary>
    public int SoundPowerType
    {
        get
        {
            int result = this.soundPowerType;
            return result;
        }
        set
        {
            this.soundPowerType = value;
        }
    }

    /// <summary>
    /// Lays the sheet out top-down from y = 690, lowering y by 10 to 20 points per row; each box's
    /// top is saved before its rows and closed once their bottom is known. Returns true on every
    /// path, but bad setting indexes or wrong list element types throw.
    /// </summary>
    public bool DrawSheet(PdfDocument pdf, AncillaryCatalog catalog)
    {
        int pageCount;
        // Counts items across all four lists: more than 19 gives 2 pages, otherwise 1. For
        // example, 12 ducts and 8 bends give 20 and so 2.
        if (this.Ducts.Count + this.Bends.Count + this.AdditionalEffects.Count + this.OutletAreas.Count > 19)
        {
            pageCount = 2;
        }
        else
        {
            pageCount = 1;
        }
        pdf.b = pageCount;
        bool hasEffects = false;
        if (catalog != null)
        {
            catalog.DrawPortraitHeader(pdf);
        }
        float y = 690f;
        bool headingDrawn = false;
        pdf.DrawText("Fan:", 35f, y, 10f, false);
        pdf.DrawText(ProductCode, 100f, y, 10f, false, PdfDocument.TextAlignment.Left2);
        pdf.DrawText("Duty:", 250f, y, 10f, false);
        pdf.DrawText(Duty, 300f, y, 10f, false, PdfDocument.TextAlignment.Left2);
        pdf.DrawText("Date:", 420f, y, 10f, false);
        pdf.DrawText(Date.ToShortDateString(), 480f, y, 10f, false, PdfDocument.TextAlignment.Left2);
        y = y - 15f;
        pdf.DrawText("Project:", 35f, y, 10f, false);
        pdf.DrawText(ProjectName, 100f, y, 10f, false, PdfDocument.TextAlignment.Left2);
        y = y - 15f;
        pdf.DrawText("Location:", 35f, y, 10f, false);
        pdf.DrawText(Location, 100f, y, 10f, false, PdfDocument.TextAlignment.Left2);
        pdf.DrawText("Designation:", 300f, y, 10f, false);
        pdf.DrawText(Designation, 370f, y, 10f, false, PdfDocument.TextAlignment.Left2);
        // bandTop keeps the header's position so the band column lines can later run from it down
        // to the table bottom.
        y = y - 60f;
        DrawFrequencyHeader(pdf, y);
        float bandTop = y;
        y = y - 13f;
        DrawSoundPowerRow(pdf, y);
        float effectsTop = y;

        // Unlined ducts are listed only with non-zero length and width and zero insulation.
        // headingDrawn makes a section title appear once, above its first matching item, and is
        // reset before each later section.
        for (int index = 0; index < this.Ducts.Count; index++)
        {
            DuctAttenuation duct = this.Ducts[index] as DuctAttenuation;
            if (duct.DuctLength != 0d && duct.DuctWidth != 0d && duct.DuctInsulationThickness == 0)
            {
                if (!headingDrawn)
                {
                    y = y - 13f;
                    pdf.DrawText("Duct System Effects", 40f, y, 9.5f, true);
                    y = y - 10f;
                    pdf.DrawText("Unlined Ducts", 45f, y, 9f, false);
                    pdf.DrawText("Length (m)", 170f, y, 9f, false);
                    pdf.DrawText("Min Width (mm)", 230f, y, 9f, false);
                    headingDrawn = true;
                }
                y = y - 10f;
                string ductText;
                if (duct.DuctType == 0)
                {
                    ductText = "Circular duct";
                }
                else
                {
                    ductText = "Rectangular duct";
                }
                pdf.DrawText(ductText, 50f, y, 9f, false);
                pdf.DrawText(duct.DuctLength.ToString(), 180f, y, 9f, false);
                pdf.DrawText(duct.DuctWidth.ToString(), 240f, y, 9f, false);
                DrawBandValues(pdf, duct.CalculateAttenuation(), y);
                hasEffects = true;
            }
        }

        headingDrawn = false;
        // Plain bends: type 1 with a non-zero count and diameter; CalculateBendAttenuation values
        // are shown rounded with the "0" format.
        for (int index = 0; index < this.Bends.Count; index++)
        {
            BendAttenuation bend = this.Bends[index] as BendAttenuation;
            if (bend.BendQuantity != 0 && bend.BendDiameter != 0d && bend.BendType == 1)
            {
                if (!headingDrawn)
                {
                    y = y - 20f;
                    pdf.DrawText("Bends", 45f, y, 9f, false);
                    y = y - 10f;
                    pdf.DrawText("Width(mm)", 160f, y, 9f, false);
                    pdf.DrawText("d(mm)", 215f, y, 9f, false);
                    pdf.DrawText("No. Off", 250f, y, 9f, false);
                    headingDrawn = true;
                }
                y = y - 10f;
                if (bend.BendType == 1)
                {
                    pdf.DrawText("Without Turning Vanes", 50f, y, 9f, false);
                }
                pdf.DrawText(bend.BendWidth.ToString(), 170f, y, 9f, false);
                pdf.DrawText(bend.BendDiameter.ToString(), 225f, y, 9f, false);
                pdf.DrawText(bend.BendQuantity.ToString(), 260f, y, 9f, false);
                DrawBandValues(pdf, bend.CalculateBendAttenuation(), y, "0");
                hasEffects = true;
            }
        }

        headingDrawn = false;
        // A second pass over Ducts lists lined ducts, those with positive insulation, so unlined
        // and lined ducts get separate sections even when stored together.
        for (int index = 0; index < this.Ducts.Count; index++)
        {
            DuctAttenuation duct = this.Ducts[index] as DuctAttenuation;
            if (duct.DuctInsulationThickness > 0)
            {
                if (!headingDrawn)
                {
                    y = y - 20f;
                    pdf.DrawText("Lined Ducts", 45f, y, 9f, false);
                    y = y - 10f;
                    pdf.DrawText("Width(mm)", 50f, y, 9f, false);
                    pdf.DrawText("Height(mm)", 110f, y, 9f, false);
                    pdf.DrawText("Length(m)", 170f, y, 9f, false);
                    pdf.DrawText("Thickness(mm)", 230f, y, 9f, false);
                    headingDrawn = true;
                }
                y = y - 10f;
                pdf.DrawText(duct.DuctWidth.ToString(), 55f, y, 9f, false);
                pdf.DrawText(duct.DuctHeight.ToString(), 120f, y, 9f, false);
                pdf.DrawText(duct.DuctLength.ToString(), 180f, y, 9f, false);
                // Insulation is stored as a count multiplied by 25 for the millimetre column, so 2
                // shows as 50.
                int thickness = duct.DuctInsulationThickness * 25;
                pdf.DrawText(thickness.ToString(), 240f, y, 9f, false);
                DrawBandValues(pdf, duct.CalculateAttenuation(), y);
                hasEffects = true;
            }
        }

        headingDrawn = false;
        // Lined bends are type 0 with a positive width and count; TurningVaneType 0 prints With
        // Turning Vanes and any other value prints Without.
        for (int index = 0; index < this.Bends.Count; index++)
        {
            BendAttenuation bend = this.Bends[index] as BendAttenuation;
            if (bend.BendType == 0 && bend.BendWidth > 0d && bend.BendQuantity > 0)
            {
                if (!headingDrawn)
                {
                    y = y - 20f;
                    pdf.DrawText("Lined Bends", 45f, y, 9f, false);
                    y = y - 10f;
                    pdf.DrawText("Type", 50f, y, 9f, false);
                    pdf.DrawText("Width(mm)", 160f, y, 9f, false);
                    pdf.DrawText("d(mm)", 215f, y, 9f, false);
                    pdf.DrawText("No. Off", 250f, y, 9f, false);
                    headingDrawn = true;
                }
                y = y - 10f;
                string vaneText;
                if (bend.TurningVaneType == 0)
                {
                    vaneText = "With Turning Vanes";
                }
                else
                {
                    vaneText = "Without Turning Vanes";
                }
                pdf.DrawText(vaneText, 55f, y, 9f, false);
                pdf.DrawText(bend.BendWidth.ToString(), 170f, y, 9f, false);
                pdf.DrawText(bend.BendDiameter.ToString(), 225f, y, 9f, false);
                pdf.DrawText(bend.BendQuantity.ToString(), 260f, y, 9f, false);
                DrawBandValues(pdf, bend.CalculateBendAttenuation(), y, "0");
                hasEffects = true;
            }
        }

        headingDrawn = false;
        // Extra effects with null or empty text are not listed; their eight values are copied
        // through the item's indexer into a double array for the shared row drawer.
        for (int index = 0; index < this.AdditionalEffects.Count; index++)
        {
            AdditionalEffect effect = this.AdditionalEffects[index] as AdditionalEffect;
            if (!string.IsNullOrEmpty(effect.AdditionalEffectText))
            {
                if (!headingDrawn)
                {
                    y = y - 20f;
                    pdf.DrawText("Additional Effects", 45f, y, 9f, false);
                    headingDrawn = true;
                }
                y = y - 10f;
                pdf.DrawText(effect.AdditionalEffectText, 50f, y, 9f, false);
                double[] adjustments = new double[8];
                for (int band = 0; band < 8; band++)
                {
                    adjustments[band] = effect[band];
                }
                DrawBandValues(pdf, adjustments, y, "0");
                hasEffects = true;
            }
        }

        headingDrawn = false;
        // Outlet end corrections: the first listed outlet adds a 10-point gap instead of a title,
        // and each row prints the area in m² next to its ComputeEndCorrections values.
        for (int index = 0; index < this.OutletAreas.Count; index++)
        {
            OutletEndEffect outlet = this.OutletAreas[index] as OutletEndEffect;
            if (outlet.OutletArea != 0d)
            {
                if (!headingDrawn)
                {
                    y = y - 10f;
                    headingDrawn = true;
                }
                y = y - 10f;
                double[] corrections = outlet.ComputeEndCorrections();
                pdf.DrawText("Outlet Area Correction", 45f, y, 9f, false);
                pdf.DrawText(outlet.OutletArea.ToString() + " m²", 290f, y, 9f, false, PdfDocument.TextAlignment.Centre);
                DrawBandValues(pdf, corrections, y, "0");
                hasEffects = true;
            }
        }

        float effectsBottom;
        // When at least one effect row was drawn, the boxes end 2 points below it; with none, they
        // close at the sound power row.
        if (hasEffects)
        {
            effectsBottom = y - 2f;
            y = y - 2f;
        }
        else
        {
            effectsBottom = y;
        }
        pdf.d(35f, effectsTop, 300f, effectsBottom, 1f);
        pdf.d(300f, effectsTop, 560f, effectsBottom, 1f);
        float secondPageTop = 0f;
        // A new page starts when fewer than 280 points remain above y = 30: the first page's
        // column lines are closed, then the header, band header and sound power row are redrawn
        // from y = 660. For example, effects ending at y = 300 force a break, while y = 320 does
        // not.
        if (y - 280f < 30f)
        {
            DrawBandColumns(pdf, bandTop, effectsBottom);
            pdf.NewPage();
            if (catalog != null)
            {
                catalog.DrawPortraitHeader(pdf);
            }
            y = 660f;
            DrawFrequencyHeader(pdf, y);
            secondPageTop = y;
            y = y - 13f;
            DrawSoundPowerRow(pdf, y);
            y = y + 2f;
        }

        y = y - 13f;
        pdf.c(35f, y, 300f, y + 13f, 1f, "Sound Power Leaving System", 9f, true);
        pdf.c(300f, y, 560f, y + 13f, 1f, string.Empty, 9f, true);
        double[] leaving = new double[8];
        // Leaving power per band is the chosen fan power plus the summed system items. For
        // example, 80 dB inlet power with -6 of total effects gives 74.
        double[] systemEffects = this.SumSoundPowers();
        if (SoundPowerType == 0)
        {
            for (int band = 0; band < 8; band++)
            {
                leaving[band] = this.inletSoundPower[band] + systemEffects[band];
            }
        }
        else if (SoundPowerType == 1)
        {
            for (int band = 0; band < 8; band++)
            {
                leaving[band] = this.outletSoundPower[band] + systemEffects[band];
            }
        }
        if (SoundPowerType == 0 || SoundPowerType == 1)
        {
            DrawBandValues(pdf, leaving, y + 3f, "0");
        }

        float directTop = y;
        y = y - 15f;
        pdf.DrawText("Direct Sound Corrections", 42f, y, 9f, true);
        y = y - 10f;
        pdf.DrawText("Direct Sound to Terminal", 45f, y, 9f, false);
        pdf.DrawText(this.directSoundPercentage + " %", 290f, y, 9f, false, PdfDocument.TextAlignment.Centre);
        // Direct share and distance give one value each, repeated across all bands; only the
        // grille term varies by band.
        double directCorrection = this.GetDirectSoundCorrection();
        DrawBandValues(pdf, FillBands(directCorrection), y, "0");
        y = y - 10f;
        pdf.DrawText("Distance Listener to Terminal", 45f, y, 9f, false);
        pdf.DrawText(this.distanceToListener + " m", 290f, y, 9f, false, PdfDocument.TextAlignment.Centre);
        double distanceCorrection = this.GetDistanceCorrection();
        DrawBandValues(pdf, FillBands(distanceCorrection), y, "0");
        y = y - 10f;
        pdf.DrawText("Directivity(Terminal Area)", 45f, y, 9f, false);
        pdf.DrawText(directivityTexts[this.directivity] + " m", 290f, y, 9f, false, PdfDocument.TextAlignment.Centre);
        double[] grilleCorrections = new double[8];
        for (int band = 0; band < 8; band++)
        {
            grilleCorrections[band] = this.GetGrilleCorrection(band);
        }
        DrawBandValues(pdf, grilleCorrections, y, "0");
        y = y - 10f;
        pdf.DrawText("Grille Position:", 45f, y, 9f, false);
        pdf.DrawText(grillePositionTexts[this.grillePosition], 290f, y, 9f, false, PdfDocument.TextAlignment.Centre);
        // Direct pressure per band = leaving power + direct share + distance + grille. For
        // example, 74 + 0 - 20.54 + 4 = 57.46, shown as 57.
        double[] direct = new double[8];
        for (int band = 0; band < 8; band++)
        {
            double correction = directCorrection + distanceCorrection + grilleCorrections[band];
            direct[band] = leaving[band] + correction;
        }
        float directBottom = y - 2f;
        pdf.d(35f, directTop, 300f, directBottom, 1f);
        pdf.d(300f, directTop, 560f, directBottom, 1f);
        y = y - 15f;
        pdf.d(35f, y, 300f, y + 13f, 1f);
        pdf.c(300f, y, 560f, y + 13f, 1f, string.Empty, 9f, false);
        pdf.DrawText("Direct Sound Pressure at " + this.distanceToListener + "m", 42f, y + 3f, 9f, true);
        DrawBandValues(pdf, direct, y + 3f, "0");

        float reverberantTop = y;
        y = y - 13f;
        pdf.DrawText("Reverberant Sound Corrections ", 42f, y, 9f, true);
        y = y - 10f;
        pdf.DrawText("Reverberant Sound to Area ", 45f, y, 9f, false);
        pdf.DrawText(this.reverberantSoundPercentage + " %", 290f, y, 9f, false, PdfDocument.TextAlignment.Centre);
        double reverberantCorrection = this.GetReverberantSoundCorrection();
        DrawBandValues(pdf, FillBands(reverberantCorrection), y, "0");
        y = y - 10f;
        pdf.DrawText("Absorption ", 45f, y, 9f, false);
        pdf.DrawText(absorptionTexts[this.absorption], 290f, y, 9f, false, PdfDocument.TextAlignment.Centre);
        double[] absorptionCorrections = new double[8];
        for (int band = 0; band < 8; band++)
        {
            absorptionCorrections[band] = this.GetAbsorptionCorrection(band);
        }
        DrawBandValues(pdf, absorptionCorrections, y, "0");
        y = y - 10f;
        pdf.DrawText("Room Volume ", 45f, y, 9f, false);
        pdf.DrawText(roomVolumeTexts[this.roomVolume], 290f, y, 9f, false, PdfDocument.TextAlignment.Centre);
        float reverberantBottom = y - 2f;
        pdf.d(35f, reverberantTop, 300f, reverberantBottom, 1f);
        pdf.d(300f, reverberantTop, 560f, reverberantBottom, 1f);
        // The reverberant term is converted to text without a format and the absorption term with
        // "0"; both go through ParseRoundedInt into an int before being added to leaving power.
        // For example, an absorption term of -12.1 formats as -12.
        double[] reverberant = new double[8];
        for (int band = 0; band < 8; band++)
        {
            int correction = NumberUtilities.ParseRoundedInt(reverberantCorrection.ToString()) + NumberUtilities.ParseRoundedInt(absorptionCorrections[band].ToString("0"));
            reverberant[band] = leaving[band] + correction;
        }
        y = y - 15f;
        pdf.d(35f, y, 300f, y + 13f, 1f);
        pdf.c(300f, y, 560f, y + 13f, 1f, string.Empty, 9f, true);
        pdf.DrawText("Reverberant Sound Pressure in Area", 42f, y + 3f, 9f, true);
        DrawBandValues(pdf, reverberant, y + 3f, "0");

        y = y - 13f;
        // Both levels are first rounded to whole dB, turned into squared pressures relative to
        // 2e-05 Pa, added, and converted back. Two equal 60 dB levels give about 63.0 dB, and a
        // level 10 dB below the other adds about 0.4 dB.
        double[] total = new double[8];
        for (int band = 0; band < 8; band++)
        {
            double directLevel = NumberUtilities.ParseDouble(direct[band].ToString("0"));
            double reverberantLevel = NumberUtilities.ParseDouble(reverberant[band].ToString("0"));
            double directPressure = Math.Pow(2e-05 * Math.Pow(10d, directLevel / 20d), 2d);
            double reverberantPressure = Math.Pow(2e-05 * Math.Pow(10d, reverberantLevel / 20d), 2d);
            double totalPressure = Math.Sqrt(directPressure + reverberantPressure);
            total[band] = 20d * Math.Log10(totalPressure / 2e-05);
        }
        pdf.d(35f, y, 300f, y + 13f, 1f);
        pdf.c(300f, y, 560f, y + 13f, 1f, string.Empty, 9f, true);
        pdf.DrawText("Total Sound Pressure at  " + this.distanceToListener + "m", 42f, y + 3f, 9f, true);
        DrawBandValues(pdf, total, y + 3f, "0");

        float criteriaTop = y;
        y = y - 13f;
        // 1 labels NR, 0 dBA and 2 PNC; any other type leaves the label null, which the
        // concatenation prints as nothing.
        string criterion = null;
        if (this.selectedAttenuationType == 1)
        {
            criterion = "NR";
        }
        else if (this.selectedAttenuationType == 0)
        {
            criterion = "dBA";
        }
        else if (this.selectedAttenuationType == 2)
        {
            criterion = "PNC";
        }
        pdf.DrawText("Required " + criterion, 45f, y, 9f, false);
        pdf.DrawText(this.requiredAttenuationValue + " dBA", 290f, y, 9f, false, PdfDocument.TextAlignment.Centre);
        DrawBandValues(pdf, this.GetAttenuationRequiredValues(), y, "0");
        y = y - 10f;
        pdf.DrawText("Attenuation Required", 45f, y, 9f, false);
        // This also writes the attenuationRequired field, so the sheet keeps the values last
        // drawn.
        DrawBandValues(pdf, this.ComputeAttenuationRequired(total), y);
        y = y - 10f;
        pdf.DrawText("Silencer Selection", 45f, y, 9f, false);
        string silencerText;
        if (string.IsNullOrEmpty(SilencerProductCode))
        {
            silencerText = string.Empty;
        }
        else
        {
            silencerText = SilencerProductCode;
        }
        pdf.DrawText(silencerText, 290f, y, 9f, false, PdfDocument.TextAlignment.Centre);
        DrawBandValues(pdf, SilencerInsertionLoss, y);
        float criteriaBottom = y - 2f;
        pdf.d(35f, criteriaTop, 300f, criteriaBottom, 1f);
        pdf.d(300f, criteriaTop, 560f, criteriaBottom, 1f);

        y = y - 15f;
        pdf.d(35f, y, 300f, y + 13f, 1f);
        pdf.c(35f, y, 300f, y + 13f, 1f, "Resultant Sound Pressure at " + this.distanceToListener + "m", 9f, true);
        pdf.c(300f, y, 560f, y + 13f, 1f, string.Empty, 9f, true);
        float tableBottom = y;
        // Resultant = total minus silencer insertion loss, already rounded to whole numbers, so
        // the null format still prints integers.
        double[] resultant = this.ApplyInsertionLoss(total);
        DrawBandValues(pdf, resultant, y + 3f, null);
        // The band column lines start at bandTop when pdf.si is 1 and at the second page's header
        // when it is 2; any other value draws none.
        if (pdf.si == 1)
        {
            DrawBandColumns(pdf, bandTop, tableBottom);
        }
        else if (pdf.si == 2)
        {
            DrawBandColumns(pdf, secondPageTop, tableBottom);
        }

        y = y - 40f;
        pdf.c(35f, y, 300f, y + 15f, 1f, "Criteria Achieved", 9f, true);
        pdf.c(300f, y, 560f, y + 15f, 1f, string.Empty, 9f, true);
        // Must run before the next three lines, which read the NR, dBA and PNC properties it sets.
        this.CalculateCriteria(resultant);
        pdf.c(300f, y, 387f, y + 15f, 1f, "NR      " + NRValue.ToString("0"), 9f, true);
        pdf.c(387f, y, 474f, y + 15f, 1f, "dBA     " + dbaValue.ToString("0"), 9f, true);
        pdf.c(474f, y, 560f, y + 15f, 1f, "PNC     " + PNCValue.ToString("0"), 9f, true);
        return true;
    }

    /// <summary>
    /// Band labels are centred at x = 332 + 32 × band, the same positions DrawBandValues uses, so
    /// labels and values line up.
    /// </summary>
    private static void DrawFrequencyHeader(PdfDocument pdf, float y)
    {
        pdf.d(35f, y, 300f, y + 25f, 1f);
        pdf.d(300f, y, 560f, y + 25f, 1f);
        pdf.DrawText("Octave band centre frequency,HZ", 330f, y + 15f, 9f, false);
        for (int band = 0; band < 8; band++)
        {
            pdf.DrawText(bandLabels[band], 332f + 32f * band, y + 5f, 9f, false, PdfDocument.TextAlignment.Centre);
        }
    }

    /// <summary>
    /// Any SoundPowerType other than 0 is treated as outlet here.
    /// </summary>
    private void DrawSoundPowerRow(PdfDocument pdf, float y)
    {
        string side;
        if (SoundPowerType == 0)
        {
            side = "(Inlet)";
        }
        else
        {
            side = "(Outlet)";
        }
        pdf.c(35f, y, 300f, y + 13f, 1f, "Sound Power Level" + side, 9f, true);
        pdf.c(300f, y, 560f, y + 13f, 1f, string.Empty, 9f, true);
        if (SoundPowerType == 0)
        {
            DrawBandValues(pdf, this.inletSoundPower, y + 3f);
        }
        else
        {
            DrawBandValues(pdf, this.outletSoundPower, y + 3f);
        }
    }

    /// <summary>
    /// Draws one box between each pair of neighbouring columnEdges entries, which is why that table
    /// holds nine values for eight bands.
    /// </summary>
    private static void DrawBandColumns(PdfDocument pdf, float top, float bottom)
    {
        for (int band = 0; band < 8; band++)
        {
            pdf.d(columnEdges[band], top, columnEdges[band + 1], bottom, 1f);
        }
    }

    /// <summary>
    /// A null format gives the default double text and is used only for the resultant row;
    /// otherwise the format, such as "0", rounds the display without changing the values.
    /// </summary>
    private static void DrawBandValues(PdfDocument pdf, double[] values, float y, string format)
    {
        for (int band = 0; band < 8; band++)
        {
            string text;
            if (format == null)
            {
                text = values[band].ToString();
            }
            else
            {
                text = values[band].ToString(format);
            }
            pdf.DrawText(text, 332f + 32f * band, y, 9f, false, PdfDocument.TextAlignment.Centre);
        }
    }

    /// <summary>
    /// Integer bands, such as fan power and silencer loss, share the same centred positions.
    /// </summary>
    private static void DrawBandValues(PdfDocument pdf, int[] values, float y)
    {
        for (int band = 0; band < 8; band++)
        {
            pdf.DrawText(values[band].ToString("0"), 332f + 32f * band, y, 9f, false, PdfDocument.TextAlignment.Centre);
        }
    }

    /// <summary>
    /// Repeats one correction across all eight bands so single-value corrections can use
    /// DrawBandValues.
    /// </summary>
    private static double[] FillBands(double value)
    {
        double[] values = new double[8];
        for (int band = 0; band < 8; band++)
        {
            values[band] = value;
        }
        return values;
    }

    public void DrawHeader(PdfDocument pdf, AncillaryCatalog catalog)
    {
        pdf.DrawText("Represented by:", 140f, 805f, 8f, false);
        pdf.DrawText(catalog.SelectedOffice.Name, 8f, true);
        pdf.DrawText(catalog.SelectedOffice.Line2, 8f, false);
        pdf.DrawText(catalog.SelectedOffice.Line3, 8f, false);
        pdf.DrawText(catalog.SelectedOffice.Line4, 8f, false);
        pdf.DrawText(catalog.SelectedOffice.Line5, 8f, false);
        pdf.DrawText(catalog.SelectedOffice.Line6, 8f, false);
        pdf.DrawText(catalog.SelectedOffice.Line7, 8f, false);
        pdf.CurrentY = pdf.CurrentY - 5f;
        pdf.DrawText("Copyright © 2010-12 Ixnonia Group", 8f, false);
        // A rule at y = 710 separates the header from the body, which DrawSheet starts at y = 690.
        pdf.DrawLine(30f, 710f, 560f, 710f, 1f);
        // The page label built from pdf.si is drawn only when that value is above zero.
        if (pdf.si > 0)
        {
            pdf.DrawText("Page " + pdf.si, 560f, 15f, 8f, false, PdfDocument.TextAlignment.Centre);
        }
    }

    /// <summary>
    /// A share of 0 or less is reset to 100 and stored back, giving 0 dB. Otherwise the result is
    /// 10 × log10(share / 100): 50 % gives -3.0, 25 % about -6.0 and 200 % +3.0.
    /// </summary>
    public double GetDirectSoundCorrection()
    {
        if (this.directSoundPercentage <= 0d)
        {
            this.directSoundPercentage = 100d;
        }
        double correction = 10d * Math.Log10(this.directSoundPercentage / 100d);
        return correction;
    }

    /// <summary>
    /// A distance of 0 or less is stored as 0 and gives no correction, while one below 0.1 m is
    /// stored as 0.1. Otherwise the result is -(20 × log10(d) + 11): 3 m gives -20.54, 1 m gives
    /// -11 and 0.1 m gives +9.
    /// </summary>
    public double GetDistanceCorrection()
    {
        double correction = 0d;
        if (this.distanceToListener <= 0d)
        {
            this.distanceToListener = 0d;
        }
        else
        {
            if (this.distanceToListener < 0.1)
            {
                this.distanceToListener = 0.1;
            }
            correction = (20d * Math.Log10(this.distanceToListener) + 11d) * -1d;
        }
        return correction;
    }

    /// <summary>
    /// Directivity picks the row and band the column of the table chosen by grille position. For
    /// example, position 2, directivity 1 and band 0 give 4. Other positions give 0, and a
    /// directivity outside 0..3 throws.
    /// </summary>
    public double GetGrilleCorrection(int band)
    {
        double correction = 0d;
        switch (this.grillePosition)
        {
            case 0:
                correction = cornerCorrections[Directivity, band];
                break;
            case 1:
                correction = edgeCorrections[Directivity, band];
                break;
            case 2:
                correction = wallCentreCorrections[Directivity, band];
                break;
            case 3:
                correction = roomCentreCorrections[Directivity, band];
                break;
        }
        return correction;
    }

    /// <summary>
    /// Works on a local copy, so unlike the direct correction it never changes the field. Clamping
    /// the share to 0.001..10000 % keeps the result between -50 and +20 dB; 100 % gives 0 and 10 %
    /// gives -10.
    /// </summary>
    public double GetReverberantSoundCorrection()
    {
        double percentage = this.reverberantSoundPercentage;
        if (percentage <= 0d)
        {
            percentage = 0.001;
        }
        if (percentage > 10000d)
        {
            percentage = 10000d;
        }
        double correction = 10d * Math.Log10(percentage / 100d);
        return correction;
    }

    /// <summary>
    /// Absorption 0..4 selects the table from dead to live room, roomVolume 0..5 the row and band
    /// the column. Positive entries get 0.5 added before DrawSheet rounds them, so 9.5 becomes 10;
    /// negative entries stay as they are. Any other absorption value gives 0.
    /// </summary>
    public double GetAbsorptionCorrection(int band)
    {
        double[,] table = null;
        switch (this.absorption)
        {
            case 0:
                table = deadRoomCorrections;
                break;
            case 1:
                table = mediumDeadRoomCorrections;
                break;
            case 2:
                table = averageRoomCorrections;
                break;
            case 3:
                table = mediumLiveRoomCorrections;
                break;
            case 4:
                table = liveRoomCorrections;
                break;
        }
        double correction = 0d;
        if (table != null)
        {
            correction = table[this.roomVolume, band];
            if (correction > 0d)
            {
                correction = correction + 0.5;
            }
        }
        return correction;
    }

    /// <summary>
    /// Adds every duct, bend, extra effect and outlet correction band by band with no filtering, so
    /// items DrawSheet leaves out of the listing still count here. An element of another type makes
    /// as return null, and the next member access throws.
    /// </summary>
    public double[] SumSoundPowers()
    {
        double[] totals = new double[8];
        for (int index = 0; index < this.Ducts.Count; index++)
        {
            DuctAttenuation duct = this.Ducts[index] as DuctAttenuation;
            int[] attenuation = duct.CalculateAttenuation();
            for (int band = 0; band < 8; band++)
            {
                totals[band] = totals[band] + attenuation[band];
            }
        }
        for (int index = 0; index < this.Bends.Count; index++)
        {
            BendAttenuation bend = this.Bends[index] as BendAttenuation;
            double[] attenuation = bend.CalculateBendAttenuation();
            for (int band = 0; band < 8; band++)
            {
                totals[band] = totals[band] + attenuation[band];
            }
        }
        for (int index = 0; index < this.AdditionalEffects.Count; index++)
        {
            AdditionalEffect effect = this.AdditionalEffects[index] as AdditionalEffect;
            for (int band = 0; band < 8; band++)
            {
                totals[band] = totals[band] + effect[band];
            }
        }
        for (int index = 0; index < this.OutletAreas.Count; index++)
        {
            OutletEndEffect outlet = this.OutletAreas[index] as OutletEndEffect;
            double[] corrections = outlet.ComputeEndCorrections();
            for (int band = 0; band < 8; band++)
            {
                totals[band] = totals[band] + corrections[band];
            }
        }
        return totals;
    }

    /// <summary>
    /// Turns the single required rating R into per-band limits, after storing 0 if R is negative.
    /// NR uses (R + nrOffsets) / nrScaleFactors: 35 at 63 Hz gives 79.94 / 1.266 = 63.1, rounded to
    /// 63. dBA uses R - 9 - dbaOffsets: 35 gives 52. PNC uses (R / 5 - 2) × pncSlopes + pncOffsets:
    /// 35 gives 55.9, rounded to 56. Other types return zeros.
    /// </summary>
    public double[] GetAttenuationRequiredValues()
    {
        double[] values = new double[8];
        if (this.requiredAttenuationValue <= 0)
        {
            this.requiredAttenuationValue = 0;
        }
        if (this.selectedAttenuationType == 1)
        {
            for (int band = 0; band < 8; band++)
            {
                double level = (this.requiredAttenuationValue + nrOffsets[band]) / nrScaleFactors[band];
                values[band] = NumberUtilities.ParseRoundedInt(level.ToString("0"));
            }
        }
        else if (this.selectedAttenuationType == 0)
        {
            for (int band = 0; band < 8; band++)
            {
                int level = this.requiredAttenuationValue - 9 - dbaOffsets[band];
                values[band] = NumberUtilities.ParseRoundedInt(level.ToString("0"));
            }
        }
        else if (this.selectedAttenuationType == 2)
        {
            for (int band = 0; band < 8; band++)
            {
                double level = (this.requiredAttenuationValue / 5d - 2d) * pncSlopes[band] + pncOffsets[band];
                values[band] = NumberUtilities.ParseRoundedInt(level.ToString("0"));
            }
        }
        return values;
    }

    /// <summary>
    /// Subtracts each band's silencer insertion loss and keeps a whole-number result; for example,
    /// 57.4 - 10 = 47.4 gives 47.
    /// </summary>
    public double[] ApplyInsertionLoss(double[] levels)
    {
        double[] result = new double[8];
        for (int band = 0; band < 8; band++)
        {
            double level = levels[band] + -this.silencerInsertionLoss[band];
            result[band] = NumberUtilities.ParseRoundedInt(level.ToString("0"));
        }
        return result;
    }

    /// <summary>
    /// NR and PNC reverse the limit formulas of GetAttenuationRequiredValues for each band's
    /// rounded level and keep the highest band result. A band lying exactly on the NR 35 limit of
    /// 63 gives 63 × 1.266 - 44.94 = 34.8, rounded to 35.
    /// </summary>
    public void CalculateCriteria(double[] levels)
    {
        double value;
        // The maximum starts from band 0, and revisiting band 0 in the loop leaves it unchanged.
        double nr = NumberUtilities.ParseRoundedInt(levels[0].ToString("0")) * nrSlopes[0] + nrIntercepts[0];
        NRValue = (double)NumberUtilities.ParseRoundedInt(nr.ToString("0"));
        for (int band = 0; band < 8; band++)
        {
            nr = NumberUtilities.ParseRoundedInt(levels[band].ToString("0")) * nrSlopes[band] + nrIntercepts[band];
            value = NumberUtilities.ParseRoundedInt(nr.ToString("0"));
            if (value > NRValue)
            {
                NRValue = value;
            }
        }
        // PNC per band is ((L - pncOffsets) / pncSlopes + 2) × 5; for example, 56 at 63 Hz gives
        // (17.018 / 3.3818 + 2) × 5 ≈ 35.2, rounded to 35.
        double pnc = ((NumberUtilities.ParseRoundedInt(levels[0].ToString("0")) - pncOffsets[0]) / pncSlopes[0] + 2d) * 5d;
        PNCValue = (double)NumberUtilities.ParseRoundedInt(pnc.ToString("0"));
        for (int band = 0; band < 8; band++)
        {
            pnc = ((NumberUtilities.ParseRoundedInt(levels[band].ToString("0")) - pncOffsets[band]) / pncSlopes[band] + 2d) * 5d;
            value = NumberUtilities.ParseRoundedInt(pnc.ToString("0"));
            if (value > PNCValue)
            {
                PNCValue = value;
            }
        }
        // Overall dB is the energy sum 10 × log10(Σ 10^(L/10)); eight bands at 50 dB give 50 + 10
        // × log10(8) ≈ 59.0.
        value = 0d;
        for (int band = 0; band < 8; band++)
        {
            value = value + Math.Pow(10d, NumberUtilities.ParseRoundedInt(levels[band].ToString("0")) / 10d);
        }
        double db = 10d * Math.Log10(value);
        dbValue = (double)NumberUtilities.ParseRoundedInt(db.ToString("0"));
        // dBA adds dbaWeightings to each band before the same energy sum and, unlike the other
        // results, is stored unrounded; DrawSheet rounds it only for display.
        value = 0d;
        for (int band = 0; band < 8; band++)
        {
            value = value + Math.Pow(10d, (NumberUtilities.ParseRoundedInt(levels[band].ToString("0")) + dbaWeightings[band]) / 10d);
        }
        dbaValue = 10d * Math.Log10(value);
    }

    /// <summary>
    /// Stores each band's predicted level minus its limit in the attenuationRequired field and
    /// returns that same array. NR and PNC round level - limit, while dBA rounds limit - level and
    /// negates it. A level of 60 against a limit of 52 gives 8. For other types the array keeps its
    /// previous contents.
    /// </summary>
    public int[] ComputeAttenuationRequired(double[] levels)
    {
        double[] required = this.GetAttenuationRequiredValues();
        if (this.selectedAttenuationType == 1)
        {
            for (int band = 0; band < 8; band++)
            {
                double difference = levels[band] - required[band];
                this.attenuationRequired[band] = NumberUtilities.ParseRoundedInt(difference.ToString("0"));
            }
        }
        else if (this.selectedAttenuationType == 0)
        {
            for (int band = 0; band < 8; band++)
            {
                double difference = required[band] - levels[band];
                int value = NumberUtilities.ParseRoundedInt(difference.ToString("0"));
                this.attenuationRequired[band] = -value;
            }
        }
        else if (this.selectedAttenuationType == 2)
        {
            for (int band = 0; band < 8; band++)
            {
                double difference = levels[band] - required[band];
                this.attenuationRequired[band] = NumberUtilities.ParseRoundedInt(difference.ToString("0"));
            }
        }
        return this.attenuationRequired;
    }

    private int soundPowerType;
    /// <summary>
    /// These indexes select rows and texts: grillePosition and directivity 0..3, absorption 0..4
    /// and roomVolume 0..5. DrawSheet throws if one is out of range.
    /// </summary>
    private int grillePosition;
    /// <summary>
    /// Distance is in metres, and both sound shares are percentages converted to dB by the
    /// correction getters.
    /// </summary>
    private double distanceToListener;
    private double directSoundPercentage;
    private int directivity;
    private int absorption;
    private int roomVolume;
    private double reverberantSoundPercentage;

    private int selectedAttenuationType;
    private int requiredAttenuationValue;
    private String duty;
    private String productCode;
    private String projectName;
    private string silencerProductCode;
    private String location;

    private String designation;

    /// <summary>
    /// Eight-band arrays whose index 0 is 63 Hz and index 7 is 8 kHz, matching bandLabels.
    /// </summary>
    private int[] inletSoundPower;
    private int[] outletSoundPower;
    private int[] inletSpectrum;
    private int[] outletSpectrum;
    private int[] reverberantSoundPressure;
    private int[] silencerInsertionLoss;

    private int[] attenuationRequired;

    /// <summary>
    /// Creates fresh zero-filled eight-element arrays, discarding any previous values; the
    /// constructor calls it before anything else.
    /// </summary>
    protected void InitializeArrays()
    {
        this.inletSoundPower = new int[8];
        this.outletSoundPower = new int[8];
        this.inletSpectrum = new int[8];
        this.outletSpectrum = new int[8];
        this.reverberantSoundPressure = new int[8];
        this.silencerInsertionLoss = new int[8];
        this.attenuationRequired = new int[8];
    }
}
