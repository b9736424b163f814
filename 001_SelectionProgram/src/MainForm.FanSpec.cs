using System;
using System.Windows.Forms;

/// <summary>
/// MainForm's fan data sheet window, and the services the data sheets use: data bindings and the
/// hooks around each sheet drawn into a PDF.
/// </summary>
public partial class MainForm
{
	private FanSpecForm fanSpecForm = null;

	/// <summary>
	/// Shows the data sheet of a fan just found (a FanSelection) or of a fan line of the schedule
	/// (a FanSelectionLine); a sheet already open is reused.
	/// </summary>
	public void ShowScheduleForm(object tag)
	{
		if (this.fanSpecForm == null || this.fanSpecForm.IsDisposed)
		{
			this.fanSpecForm = new FanSpecForm();
			this.fanSpecForm.MdiParent = this;
		}
		this.fanSpecForm.Tag = tag;
		// Shown first, so the sheet is laid out at its real size before the charts are sized to it.
		this.fanSpecForm.Show();
		this.fanSpecForm.LoadFanSpec();
		this.fanSpecForm.Activate();
	}

	/// <summary>Binds a control's property to a member; numbers show with up to two decimals.</summary>
	public void AddBinding(Control control, string propertyName, object dataSource, string dataMember)
	{
		Binding binding = new Binding(propertyName, dataSource, dataMember, true);
		// Through the Format event: Mono's bindings ignore FormatString.
		binding.Format += new ConvertEventHandler(FormatNumber);
		control.DataBindings.Add(binding);
	}

	private static void FormatNumber(object sender, ConvertEventArgs e)
	{
		if (e.Value is double)
		{
			e.Value = ((double)e.Value).ToString("0.##");
		}
	}

	/// <summary>Removes the bindings of a control and of everything in it.</summary>
	public void ClearDataBindings(Control control)
	{
		// Mono keeps a removed binding writing the control's value back into its old source (a
		// sheet opened for another fan would rename the first one); one set never to update its
		// source can't.
		foreach (Binding binding in control.DataBindings)
		{
			binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
		}
		control.DataBindings.Clear();
		foreach (Control child in control.Controls)
		{
			this.ClearDataBindings(child);
		}
	}

	/// <summary>Shows again what the bound members of a control and of everything in it hold now.</summary>
	public void ReadBindings(Control control)
	{
		foreach (Binding binding in control.DataBindings)
		{
			binding.ReadValue();
		}
		foreach (Control child in control.Controls)
		{
			this.ReadBindings(child);
		}
	}

	/// <summary>
	/// Called before an item (a data sheet, a drawing) is drawn into a PDF: it starts at the top
	/// left of the current page in black, or in dark blue when it is the selected item.
	/// </summary>
	public void SetItemSelected(PdfDocument document, bool selected)
	{
		if (selected)
		{
			document.SetColor(0f, 0f, 0.5f);
		}
		else
		{
			document.SetColor(0f, 0f, 0f);
		}
		document.CurrentX = 0f;
		document.CurrentY = 0f;
	}

	/// <summary>Called after an item is drawn into a PDF: its page count is what the "page of" texts read.</summary>
	public void AddItem(PdfDocument document)
	{
		document.b = document.si;
	}
}
