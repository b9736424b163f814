using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The fan's performance zoomed to a window: the pressure chart over the power chart, drawn
/// again at the window's size whenever it changes.
/// </summary>
public class FanDetailsForm : Form
{
	private PictureBox picPressure;
	private PictureBox picPower;
	private FanCurveChart chart;

	public FanDetailsForm(FanCurveChart chart)
	{
		this.InitializeComponent();
		this.chart = chart;
		this.Text = "Performance - " + chart.ActiveFanCode;
		this.RenderCharts();
		this.picPressure.Resize += new EventHandler(this.picPressure_Resize);
	}

	private void InitializeComponent()
	{
		this.picPressure = new PictureBox();
		this.picPower = new PictureBox();
		((ISupportInitialize)this.picPressure).BeginInit();
		((ISupportInitialize)this.picPower).BeginInit();
		base.SuspendLayout();
		this.picPressure.BackColor = Color.White;
		this.picPressure.Dock = DockStyle.Fill;
		this.picPressure.Name = "picPressure";
		this.picPower.BackColor = Color.White;
		this.picPower.Dock = DockStyle.Bottom;
		this.picPower.Height = 240;
		this.picPower.Name = "picPower";
		base.ClientSize = new Size(800, 640);
		base.Controls.Add(this.picPressure);
		base.Controls.Add(this.picPower);
		base.Name = "FanDetailsForm";
		base.StartPosition = FormStartPosition.CenterParent;
		((ISupportInitialize)this.picPressure).EndInit();
		((ISupportInitialize)this.picPower).EndInit();
		base.ResumeLayout(false);
	}

	private void picPressure_Resize(object sender, EventArgs e)
	{
		this.RenderCharts();
	}

	/// <summary>A copy of the sheet's chart at this window's size; the sheet's own images stay as they are.</summary>
	private void RenderCharts()
	{
		this.picPower.Height = this.ClientSize.Height * 3 / 8;
		FanCurveChart zoomed = this.chart.CloneWithSize(this.ClientSize.Width, this.picPressure.Height, this.picPower.Height, this.picPower.Height);
		Image oldPressure = this.picPressure.Image;
		Image oldPower = this.picPower.Image;
		// Copied to 32 bit bitmaps: Mono's PictureBox leaves large 24 bit bitmaps unpainted.
		this.picPressure.Image = new Bitmap(zoomed.GetPressureImage());
		this.picPower.Image = new Bitmap(zoomed.GetPowerImage());
		if (oldPressure != null)
		{
			oldPressure.Dispose();
		}
		if (oldPower != null)
		{
			oldPower.Dispose();
		}
	}
}
