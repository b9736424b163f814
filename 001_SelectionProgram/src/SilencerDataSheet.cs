/*
 * Holds one chosen silencer product together with the search criteria it was picked against, plus
 * its achieved velocity, pressure loss, regenerated noise, price and ancillary choices.
 * DrawDataSheet lays these values out as a technical data page on a PdfDocument, and FillDataRow
 * writes them into a DataTable row, matching each value to a column by name. The ancillaries list
 * is shared state. It stays null until SetAncillaries fills it or the Ancillaries getter creates
 * it empty; Copy deep-copies it, and FillDataRow reads from it. Sound values are kept as
 * eight-entry arrays, one entry per octave band from 63 Hz to 8 kHz, and every method that reads
 * them uses the same indexes.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

public class SilencerDataSheet
{
	public SilencerProduct Product;
	public SearchCriteria Requirements;
	private double unitPrice;
	/// <summary>
	/// The constructor sets this to NumberUtilities.ToGuid("0"); nothing in this class changes it
	/// afterwards.
	/// </summary>
	public Guid Identifier;
	/// <summary>The fan line this silencer was chosen with (FanSelection.SilencerID).</summary>
	public Guid LinkedFanId;
	/// <summary>
	/// Null means no ancillaries have been set yet. HasAncillaries tells this apart from an empty
	/// list, which the Ancillaries getter creates.
	/// </summary>
	private ArrayList ancillaries;
	private double airVelocity;
	private int pressureLoss;
	private string location;
	private string designation;
	private bool isNominal;
	private string priceCode;
	/// <summary>
	/// Created lazily by RegenNoise as eight zeros. Index 0 is 63 Hz and index 7 is 8 kHz, matching
	/// the ActualRegenNoise columns in FillDataRow.
	/// </summary>
	private int[] regenNoise;
	private QuoteItem item;

	/// <summary>
	/// Location and designation are copied out of the criteria into their own fields, so setting
	/// Location or Designation later changes only this sheet.
	/// </summary>
	public SilencerDataSheet(SilencerProduct product, SearchCriteria requirements)
	{
		Product = product;
		Requirements = requirements;
		location = requirements.Location;
		designation = requirements.Designation;
		Guid identifier = NumberUtilities.ToGuid("0");
		Identifier = identifier;
	}

	/// <summary>
	/// MemberwiseClone copies every field by reference. The code then gives the copy its own
	/// Product, Requirements and ancillary list, but the regenNoise array and the cached quote item
	/// stay shared with the original. Each ancillary entry must be an AncillarySelection, since
	/// CloneItem is called on the result of the cast.
	/// </summary>
	public SilencerDataSheet Copy()
	{
		SilencerDataSheet copy = default(SilencerDataSheet);
		AncillarySelection ancillary = default(AncillarySelection);
		copy = (SilencerDataSheet)MemberwiseClone();
		copy.Product = Product.Clone();
		copy.Requirements = Requirements.Clone();
		if ((ancillaries != null)) {
			copy.ancillaries = new ArrayList();
			int index;
			index = 0;
			for (; (index < ancillaries.Count); index = (index + 1)) {
				ancillary = ancillaries[index] as AncillarySelection;
				copy.ancillaries.Add(ancillary.CloneItem());
			}
		}
		return copy;
	}

	/// <summary>
	/// Positions are page coordinates, and Y falls as the page goes down, from the title at 690 to
	/// the sound table near 390. Text drawn without coordinates depends on the document's
	/// CurrentX/CurrentY, which this method adjusts between calls.
	/// </summary>
	public void DrawDataSheet(PdfDocument document, String imagePath, [MarshalAs(UnmanagedType.U1)] bool showImage)
	{
		String[] spectrum = null;

		Bitmap image;
		image = null;
		document.DrawText((("Technical Data for Silencer Model " + Product.ProductCode) + ""), 30, 690, 12, true);
		document.DrawLine(30, 680, 560, 680, 1);
		document.DrawText("Location:", 30, 660, 9, true);
		document.DrawText(location, 100, 660, 9, false);
		// The cursor is lowered 5 and returned to the left margin, so the uncoordinated
		// "Designation:" label sits under "Location:".
		document.CurrentY = document.CurrentY - 5;
		document.CurrentX = 30;
		document.DrawText("Designation:", 9, true);
		document.DrawText(designation, 100, 645, 9, false);
		document.DrawText("Performance - Required", 30, 620, 10.5f, true);
		document.DrawText("Air Flow:", 30, 605, 9, false);
		// Each label drawn without coordinates follows the cursor below the previous one. The
		// value column is filled the same way later, so the labels and values pair up row by row.
		document.DrawText("Pressure Drop:", 9, false);
		double airflow = Requirements.Airflow;
		document.DrawText((airflow.ToString("0.00") + " m³/s"), 120, 605, 9, false);
		document.DrawText((Requirements.PressureDrop + " Pa"), 9, false);
		document.DrawText("Actual", 170, 620, 10.5f, true);
		document.DrawText("Velocity :", 170, 605, 9, false);
		document.DrawText("Pressure Drop:", 9, false);
		double velocity = AirVelocity;
		document.DrawText((velocity.ToString("0.0") + " m/s"), 240, 605, 9, false);
		document.DrawText((PressureLoss + " Pa"), 9, false);
		document.DrawText("Silencer Data", 30, 535, 10.5f, true);
		document.DrawText("Catalogue Code:", 30, 520, 9, false);
		document.DrawText("Description:", 9, false);
		document.DrawText(Product.ProductCode, 120, 520, 9, false);
		// The range description is drawn into a 150 by 20 box, so long text wraps there instead of
		// running into the value column.
		document.DrawText(Product.Range.Description, 120, 510, 150, 20, 8.5f, false, PdfDocument.TextAlignment.Left2);
		// Model type 'C' gets a diameter layout; every other type gets width and height. The empty
		// DrawText calls in this label block are matched by empty calls in the value block below,
		// so that label row n lines up with value row n.
		if ((Product.Range.ModelType == 'C')) {
			document.DrawText("Diameter:", 30, 490, 9, false);
			if ((Product.ExtDiameter > 0)) {
				document.DrawText("Ext. Diameter:", 9, false);
				document.DrawText("", 9, false);
			}
			document.DrawText("", 9, false);
			document.DrawText("Length:", 9, false);
		}
		else {
			document.DrawText("Width:", 30, 490, 9, false);
			document.DrawText("Height", 9, false);
			document.DrawText("Length:", 9, false);
		}
		document.DrawText("Weight:", 9, false);
		// The value rows must keep the same order and the same count as the labels above. A zero
		// or negative dimension prints "-".
		if ((Product.Range.ModelType == 'C')) {
			// For type 'C' the diameter shown is Product.Size.
			if ((Product.Size > 0)) {
				int size;
				size = Product.Size;
				document.DrawText(size.ToString() + " mm", 120, 490, 9, false);
			}
			else {
				document.DrawText("-", 120, 490, 9, false);
			}
			if ((Product.ExtDiameter > 0)) {
				if ((Product.ExtDiameter > 0)) {
					int extDiameter;
					extDiameter = Product.ExtDiameter;
					document.DrawText(extDiameter.ToString() + "mm", 9, false);
				}
				else {
					document.DrawText("-", 9, false);
				}
				document.DrawText("", 9, false);
			}
			document.DrawText("", 9, false);
			if ((Product.Length > 0)) {
				int length;
				length = Product.Length;
				document.DrawText(length.ToString() + " mm", 9, false);
			}
			else {
				document.DrawText("-", 9, false);
			}
		}
		else {
			// For the rectangular layout the width shown is ExtWidth, not Size.
			if ((Product.ExtWidth > 0)) {
				int width;
				width = Product.ExtWidth;
				document.DrawText(width.ToString() + " mm", 120, 490, 9, false);
			}
			else {
				document.DrawText("-", 120, 490, 9, false);
			}
			if ((Product.Height > 0)) {
				int height;
				height = Product.Height;
				document.DrawText(height.ToString() + " mm", 9, false);
			}
			else {
				document.DrawText("-", 9, false);
			}
			if ((Product.Length > 0)) {
				int length;
				length = Product.Length;
				document.DrawText(length.ToString() + " mm", 9, false);
			}
			else {
				document.DrawText("-", 9, false);
			}
		}
		if ((Product.Weight > 0)) {
			double weight;
			weight = Product.Weight;
			document.DrawText(weight.ToString("0.0") + " kg", 9, false);
		}
		else {
			document.DrawText("-", 9, false);
		}
		document.DrawText("Sound Data", 30, 410, 10.5f, true);
		document.DrawText("Spectrum (Hz)         :", 30, 390, 9, false);
		// Each sound row label gets a thin rule 5 above the cursor, and the cursor then drops 7
		// for the next row.
		document.DrawLine(30, (document.CurrentY + 5), 450, (document.CurrentY + 5), 0.5f);
		document.CurrentY = document.CurrentY - 7;
		document.DrawText("Insertion Loss (dB)   :", 9, false);
		document.DrawLine(30, (document.CurrentY + 5), 450, (document.CurrentY + 5), 0.5f);
		document.CurrentY = document.CurrentY - 7;
		// Only non-'C' models have a regenerated noise row. The values loop after the band loop
		// uses the same condition.
		if ((Product.Range.ModelType != 'C')) {
			document.DrawText("Regen Noise Level (dB):", 9, false);
			document.DrawLine(30, (document.CurrentY + 5), 450, (document.CurrentY + 5), 0.5f);
			document.CurrentY = document.CurrentY - 7;
		}
		string[] bands = new string[8];
		bands[0] = "63";
		bands[1] = "125";
		bands[2] = "250";
		bands[3] = "500";
		bands[4] = "1K";
		bands[5] = "2K";
		bands[6] = "4K";
		bands[7] = "8K";
		spectrum = bands;
		bool outsideRequirements;
		float x;
		// x starts at 120 and gains 30 before each band, so the eight columns sit at 150, 180, up
		// to 360.
		x = 120;
		outsideRequirements = false;
		int band;
		band = 0;
		for (; (band < 8); band = (band + 1)) {
			x = (x + 30);
			document.DrawText(spectrum[band], x, 390, 9, false);
			document.CurrentY = document.CurrentY - 7;
			// A band whose catalogue loss is below the required loss gets a leading "*" and sets
			// the footnote flag. For example, required 20 against product 18 prints "*18". The
			// else-if is the exact complement, so every band prints a value.
			if ((Requirements.RequiredLoss[band] > Product.SoundLevels[band])) {
				int loss;
				loss = Product.SoundLevels[band];
				document.DrawText(("*" + loss.ToString("0")), 9, false);
				outsideRequirements = true;
			}
			else if ((Requirements.RequiredLoss[band] <= Product.SoundLevels[band])) {
				int loss;
				loss = Product.SoundLevels[band];
				document.DrawText(loss.ToString("0"), 9, false);
			}
		}
		document.CurrentY = document.CurrentY - 7;
		float rowY;
		// The Y position is captured once, so all eight regen values are drawn on one row with
		// explicit coordinates.
		rowY = document.CurrentY;
		if ((Product.Range.ModelType != 'C')) {
			x = 120;
			int regenBand;
			regenBand = 0;
			for (; (regenBand < 8); regenBand = (regenBand + 1)) {
				x = (x + 30);
				// A band is flagged when the required figure is above the actual one. An actual
				// value of zero or less prints "-" but can still set the flag. For example,
				// required 30 against actual 0 prints "-" and marks the sheet.
				if ((Requirements.RequiredRegenNoise[regenBand] > RegenNoise[regenBand])) {
					if ((RegenNoise[regenBand] > 0)) {
						int noise;
						noise = RegenNoise[regenBand];
						document.DrawText(("*" + noise.ToString("0")), x, rowY, 9, false);
					}
					else {
						document.DrawText("-", x, rowY, 9, false);
					}
					outsideRequirements = true;
				}
				else {
					if ((RegenNoise[regenBand] > 0)) {
						int noise;
						noise = RegenNoise[regenBand];
						document.DrawText(noise.ToString("0"), x, rowY, 9, false);
					}
					else {
						document.DrawText("-", x, rowY, 9, false);
					}
				}
			}
			document.CurrentY = document.CurrentY - 7;
		}
		// The footnote about "*" is written only if at least one loss or regen band was marked.
		if (outsideRequirements) {
			document.CurrentY = document.CurrentY - 8;
			document.DrawText("Values marked with * are outside requirements but within tolerance.", 30, document.CurrentY, 9, false);
		}
		// The image is drawn only if the file exists and showImage is set. Its pixel size is
		// turned into points with 72 divided by its DPI. For example, an image 300 px wide at 96
		// DPI is 225 points wide, so x is 550 − 225 = 325; y comes from 560 in the same way.
		if ((File.Exists(imagePath) && showImage)) {
			image = new Bitmap(imagePath);
			document.DrawImage(image, (float)(550 - (image.Width * (72.0 / image.HorizontalResolution))), (float)(560 - (image.Height * (72.0 / image.VerticalResolution))));
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool HasAncillaries() {
		// This is true for an empty list too. Reading Ancillaries creates the list, so after that
		// read this returns true.
		bool hasAncillaries = (ancillaries != null);
		return hasAncillaries;
	}

	/// <summary>
	/// Replaces any earlier list. In each category, the first item for which FindSilencerAncillary
	/// returns a positive quantity for this product is added, and the break stops the search there,
	/// so each category adds at most one item. The item objects come from the category and are
	/// updated directly, not copied.
	/// </summary>
	public void SetAncillaries(ArrayList categories) {
		ancillaries = new ArrayList();
		AncillarySelection item = default(AncillarySelection);
		int categoryIndex;
		categoryIndex = 0;
		for (; (categoryIndex < categories.Count); categoryIndex = (categoryIndex + 1)) {
			AncillarySelection[] items = (categories[categoryIndex] as AncillaryCategory).GetItems();
			int itemIndex;
			itemIndex = 0;
			for (; (itemIndex < items.Length); itemIndex = (itemIndex + 1)) {
				item = items[itemIndex];
				int quantity;
				AncillaryItem range = null;
				quantity = item.FindSilencerAncillary(Product, ref range);
				if ((quantity > 0)) {
					ancillaries.Add(item);
					byte selected;
					// An item is marked selected if its category is selected or its matched range
					// has ForceSelect. Otherwise it is cleared, overwriting any earlier Selected
					// value.
					if ((((categories[categoryIndex] as AncillaryCategory)).Selected || range.ForceSelect)) {
						selected = 1;
					}
					else {
						selected = 0;
					}
					item.Selected = (selected != 0);
					item.Quantity = quantity;
					break;
				}
			}
		}
	}

	/// <summary>The quote line of this silencer, made on first use.</summary>
	public QuoteItem Item {
		get {
			// Built on first read from the location and designation current at that moment; later
			// reads return the same object.
			if ((item == null)) {
				item = new QuoteItem(this, location, designation);
			}
			return item;
		}
	}

	public ArrayList Ancillaries {
		get {
			// Creating the list here means callers always get a non-null list they can add to.
			if ((ancillaries == null)) {
				ancillaries = new ArrayList();
			}
			return ancillaries;
		}
	}

	public String Location {
		get {
			return location;
		}
		set {
			location = value;
		}
	}
	public String Designation {
		get {
			return designation;
		}
		set {
			designation = value;
		}
	}
	public double AirVelocity {
		get {
			return airVelocity;
		}
		set {
			airVelocity = value;
		}
	}
	public int PressureLoss {
		get {
			return pressureLoss;
		}
		set {
			pressureLoss = value;
		}
	}
	public bool IsNominal {
		[return: MarshalAs(UnmanagedType.U1)]
		get {
			return isNominal;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{ 
			isNominal = value;
		}
	}
	public string PriceCode
	{
		get {
			return priceCode;
		}
		set
		{
			priceCode = value;
		}
	}
	public int[] RegenNoise
	{
		get {
			// There is no setter, so callers fill the regen values by writing into the array this
			// returns.
			if ((regenNoise == null)) {
				regenNoise = new int[8];
			}
			return regenNoise;
		}
	}
	public double UnitPrice
	{
		get {
			return unitPrice;
		}
		set
		{
			unitPrice = value;
		}
	}

	/// <summary>
	/// If no row is passed, a new one is made from the table. Only columns whose names are
	/// recognised below are written; any other column is left as it was. The row is added to the
	/// table at the end, so a row passed in must not already belong to the table.
	/// </summary>
	public void FillDataRow(DataTable table, int quantity, int flowUnit, DataRow row, string manufacturer)
	{
		String columnName = null;
		AncillarySelection ancillary = null;
		if ((row == null)) {
			row = table.NewRow();
		}
		IEnumerator columns = null;
		DataColumn column = null;
		columns = table.Columns.GetEnumerator();
		try {
			for (; columns.MoveNext(); ) {
				column = (DataColumn)columns.Current;
				columnName = column.ColumnName;
				if ((columnName == "SDesignation")) {
					String value = null;
					if (string.IsNullOrEmpty(designation)) {
						value = "-";
					}
					else {
						value = designation;
					}
					row[columnName] = value;
				}
				else if ((columnName == "SLocation")) {
					String value = null;
					if (string.IsNullOrEmpty(location)) {
						value = "-";
					}
					else {
						value = location;
					}
					row[columnName] = value;
				}
				else if ((columnName == "SAirVolume")) {
					// The stored airflow is converted from flow unit 0 to the unit the caller
					// asked for, then formatted to one decimal place.
					double airVolume = UnitConverter.ConvertFlowRate(Requirements.Airflow, 0, flowUnit);
					row[columnName] = airVolume.ToString("0.0");
				}
				else if ((columnName == "SPressure")) {
					row[columnName] = Requirements.PressureDrop;
				}
				else if ((columnName == "SVelocity")) {
					row[columnName] = AirVelocity;
				}
				else if ((columnName == "APressureLoss")) {
					row[columnName] = PressureLoss;
				}
				else if ((columnName == "SManufacturer")) {
					row[columnName] = manufacturer;
				}
				else if ((columnName == "SCatalogue")) {
					String value = null;
					if (string.IsNullOrEmpty(Product.ProductCode)) {
						value = "-";
					}
					else {
						value = Product.ProductCode;
					}
					row[columnName] = value;
				}
				else if ((columnName == "SManufcode")) {
					String value = null;
					if (string.IsNullOrEmpty(Product.ProductCode)) {
						value = "-";
					}
					else {
						value = Product.ProductCode;
					}
					row[columnName] = value;
				}
				else if ((columnName == "SDescription")) {
					String value = null;
					if (string.IsNullOrEmpty(Product.Range.Description)) {
						value = "-";
					}
					else {
						value = Product.Range.Description;
					}
					row[columnName] = value;
				}
				else if ((columnName == "SilencerType")) {
					// Stores the range's model type character, the same one DrawDataSheet uses to
					// choose between the 'C' and rectangular layouts.
					row[columnName] = Product.Range.ModelType;
				}
				else if ((columnName == "SHeight")) {
					row[columnName] = Product.Height.ToString();
				}
				else if ((columnName == "SWidth")) {
					row[columnName] = Product.Size.ToString();
				}
				else if ((columnName == "SWeight")) {
					row[columnName] = Product.Weight.ToString();
				}
				else if ((columnName == "SExtDiameter")) {
					row[columnName] = Product.ExtDiameter.ToString();
				}
				else if ((columnName == "SLength")) {
					row[columnName] = Product.Length.ToString();
				}
				else if ((columnName == "SQuantity")) {
					row[columnName] = quantity;
				}
				else if ((columnName == "LossActual63Hz")) {
					row[columnName] = Product.SoundLevels[0].ToString("0");
				}
				else if ((columnName == "LossActual125Hz")) {
					row[columnName] = Product.SoundLevels[1].ToString("0");
				}
				else if ((columnName == "LossActual250Hz")) {
					row[columnName] = Product.SoundLevels[2].ToString("0");
				}
				else if ((columnName == "LossActual500Hz")) {
					row[columnName] = Product.SoundLevels[3].ToString("0");
				}
				else if ((columnName == "LossActual1000Hz")) {
					row[columnName] = Product.SoundLevels[4].ToString("0");
				}
				else if ((columnName == "LossActual2000Hz")) {
					row[columnName] = Product.SoundLevels[5].ToString("0");
				}
				else if ((columnName == "LossActual4000Hz")) {
					row[columnName] = Product.SoundLevels[6].ToString("0");
				}
				else if ((columnName == "LossActual8000Hz")) {
					row[columnName] = Product.SoundLevels[7].ToString("0");
				}
				else if ((columnName == "SListPrice")) {
					row[columnName] = UnitPrice.ToString();
				}
				else if ((columnName == "RequiredRegenNoise63Hz")) {
					row[columnName] = Requirements.RequiredRegenNoise[0].ToString("0");
				}
				else if ((columnName == "RequiredRegenNoise125Hz")) {
					row[columnName] = Requirements.RequiredRegenNoise[1].ToString("0");
				}
				else if ((columnName == "RequiredRegenNoise250Hz")) {
					row[columnName] = Requirements.RequiredRegenNoise[2].ToString("0");
				}
				else if ((columnName == "RequiredRegenNoise500Hz")) {
					row[columnName] = Requirements.RequiredRegenNoise[3].ToString("0");
				}
				else if ((columnName == "RequiredRegenNoise1000Hz")) {
					row[columnName] = Requirements.RequiredRegenNoise[4].ToString("0");
				}
				else if ((columnName == "RequiredRegenNoise2000Hz")) {
					row[columnName] = Requirements.RequiredRegenNoise[5].ToString("0");
				}
				else if ((columnName == "RequiredRegenNoise4000Hz")) {
					row[columnName] = Requirements.RequiredRegenNoise[6].ToString("0");
				}
				else if ((columnName == "RequiredRegenNoise8000Hz")) {
					row[columnName] = Requirements.RequiredRegenNoise[7].ToString("0");
				}
				else if ((columnName == "ActualRegenNoise63Hz")) {
					row[columnName] = RegenNoise[0].ToString("0");
				}
				else if ((columnName == "ActualRegenNoise125Hz")) {
					row[columnName] = RegenNoise[1].ToString("0");
				}
				else if ((columnName == "ActualRegenNoise250Hz")) {
					row[columnName] = RegenNoise[2].ToString("0");
				}
				else if ((columnName == "ActualRegenNoise500Hz")) {
					row[columnName] = RegenNoise[3].ToString("0");
				}
				else if ((columnName == "ActualRegenNoise1000Hz")) {
					row[columnName] = RegenNoise[4].ToString("0");
				}
				else if ((columnName == "ActualRegenNoise2000Hz")) {
					row[columnName] = RegenNoise[5].ToString("0");
				}
				else if ((columnName == "ActualRegenNoise4000Hz")) {
					row[columnName] = RegenNoise[6].ToString("0");
				}
				else if ((columnName == "ActualRegenNoise8000Hz")) {
					row[columnName] = RegenNoise[7].ToString("0");
				}
				else if ((columnName == "RequiredLoss63Hz")) {
					row[columnName] = Requirements.RequiredLoss[0].ToString("0");
				}
				else if ((columnName == "RequiredLoss125Hz")) {
					row[columnName] = Requirements.RequiredLoss[1].ToString("0");
				}
				else if ((columnName == "RequiredLoss250Hz")) {
					row[columnName] = Requirements.RequiredLoss[2].ToString("0");
				}
				else if ((columnName == "RequiredLoss500Hz")) {
					row[columnName] = Requirements.RequiredLoss[3].ToString("0");
				}
				else if ((columnName == "RequiredLoss1000Hz")) {
					row[columnName] = Requirements.RequiredLoss[4].ToString("0");
				}
				else if ((columnName == "RequiredLoss2000Hz")) {
					row[columnName] = Requirements.RequiredLoss[5].ToString("0");
				}
				else if ((columnName == "RequiredLoss4000Hz")) {
					row[columnName] = Requirements.RequiredLoss[6].ToString("0");
				}
				else if ((columnName == "RequiredLoss8000Hz")) {
					row[columnName] = Requirements.RequiredLoss[7].ToString("0");
				}
				else if (columnName.Contains("Ancil")) {
					if ((columnName.Contains("LPrice") && (ancillaries != null))) {
						int index;
						index = 0;
						for (; (index < ancillaries.Count); index = (index + 1)) {
							ancillary = ancillaries[index] as AncillarySelection;
							String category = null;
							// The category is the name with its first 5 and last 6 characters
							// removed. For example, "AncilFilterLPrice" becomes "FilterLPrice" and
							// then "Filter". The cell gets that ancillary's price times its
							// quantity; with no match the cell is left unset.
							category = columnName.Substring(5, (columnName.Length - 5));
							if ((ancillary.ParentRange.AncilCategory == category.Substring(0, (category.Length - 6)))) {
								row[columnName] = (ancillary.Price * ancillary.Quantity);
								break;
							}
						}
					}
					else if (!(columnName.Contains("Price"))
								&& !(columnName.Contains("DespatchDate"))
								&& !(columnName.Contains("InvoiceNumber"))
								&& (ancillaries != null)) {
						int index;
						index = 0;
						for (; (index < ancillaries.Count); index = (index + 1)) {
							ancillary = ancillaries[index] as AncillarySelection;
							if ((ancillary.ParentRange.AncilCategory == columnName.Substring(5, (columnName.Length - 5)))) {
								row[columnName] = ancillary.AncillaryCode;
								break;
							}
						}
					}
				}
			}
		}
		finally {
			// The enumerator is disposed here if it supports disposal, in the same way a foreach
			// loop would dispose it.
			IDisposable disposable = columns as IDisposable;
			if (disposable != null) {
				disposable.Dispose();
			}
		}
		// A row passed in that already belongs to this table makes Rows.Add throw.
		table.Rows.Add(row);
	}
}
