using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The fan's drawing zoomed to a window: the bitmap drawing (.fjp) stretched to fit, or the DXF
/// drawing (.fdx) rendered again at the window's size whenever it changes.
/// </summary>
public class DrawingViewerForm : Form
{
	private PictureBox picDrawing;
	private DxfReader drawing;

	public DrawingViewerForm(string productCode, Image image)
	{
		this.InitializeComponent();
		this.Text = "Drawing - " + productCode;
		this.picDrawing.SizeMode = PictureBoxSizeMode.Zoom;
		this.picDrawing.Image = image;
	}

	public DrawingViewerForm(DxfReader reader)
	{
		this.InitializeComponent();
		this.drawing = reader;
		this.Text = "Drawing - " + reader.FanCode;
		this.RenderDrawing();
		this.picDrawing.Resize += new EventHandler(this.picDrawing_Resize);
	}

	private void InitializeComponent()
	{
		this.picDrawing = new PictureBox();
		((ISupportInitialize)this.picDrawing).BeginInit();
		base.SuspendLayout();
		this.picDrawing.BackColor = Color.Black;
		this.picDrawing.Dock = DockStyle.Fill;
		this.picDrawing.Name = "picDrawing";
		base.ClientSize = new Size(800, 600);
		base.Controls.Add(this.picDrawing);
		base.Name = "DrawingViewerForm";
		base.StartPosition = FormStartPosition.CenterParent;
		((ISupportInitialize)this.picDrawing).EndInit();
		base.ResumeLayout(false);
	}

	private void picDrawing_Resize(object sender, EventArgs e)
	{
		this.RenderDrawing();
	}

	private void RenderDrawing()
	{
		Image old = this.picDrawing.Image;
		// Copied to a 32 bit bitmap: Mono's PictureBox leaves large 24 bit bitmaps unpainted.
		using (Image rendered = this.drawing.RenderImage(this.picDrawing.Width, this.picDrawing.Height, 96, true, false))
		{
			this.picDrawing.Image = new Bitmap(rendered);
		}
		if (old != null)
		{
			old.Dispose();
		}
	}
}
