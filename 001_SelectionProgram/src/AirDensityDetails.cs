/*
 * Shows a selection's atmospheric temperature, altitude and humidity in three read-only text boxes
 * of a small tool window. The constructor copies the values from the selection's criteria once, at
 * creation.
 */
using System.ComponentModel;


using System.Drawing;

using System.Windows.Forms;

public class AirDensityDetails : System.Windows.Forms.Form

{

	public AirDensityDetails(FanSelection fanSelection)

	{

		// If building the controls or reading the criteria throws, the flag stays false and the
		// finally block disposes the half-built form before the exception propagates.
		bool initialized = false;

		try

		{

			this.InitializeComponent();

			double diTemp;

			double diAlt;

			double diRh;

			diTemp = fanSelection.Criteria.Temperature;

			this.txtTemperature.Text = diTemp.ToString();

			diAlt = fanSelection.Criteria.Altitude;

			this.txtAltitude.Text = diAlt.ToString();

			diRh = fanSelection.Criteria.Humidity;

			// Humidity keeps one decimal, e.g. 45 shows as "45.0"; the other two use default
			// formatting.
			this.txtHumidity.Text = diRh.ToString("0.0");

			initialized = true;

		}

		finally

		{

			if (!initialized) { base.Dispose(true); }

		}

	}


	protected override void Dispose(bool disposing)

	{

		if (disposing)

		{

			try

			{

				this.DisposeComponents();

			}

			finally

			{

				base.Dispose(disposing);

			}

		}

		else

		{

			base.Dispose(disposing);

		}

	}


	private System.Windows.Forms.TextBox txtHumidity;

	private System.Windows.Forms.TextBox txtAltitude;

	private System.Windows.Forms.Label label5;

	private System.Windows.Forms.Label label4;

	private System.Windows.Forms.Label label3;

	private System.Windows.Forms.TextBox txtTemperature;

	private System.ComponentModel.IContainer components;

	private void InitializeComponent()

	{

		this.txtHumidity = new System.Windows.Forms.TextBox();

		this.txtAltitude = new System.Windows.Forms.TextBox();

		this.label5 = new System.Windows.Forms.Label();

		this.label4 = new System.Windows.Forms.Label();

		this.label3 = new System.Windows.Forms.Label();

		this.txtTemperature = new System.Windows.Forms.TextBox();

		this.SuspendLayout();

		//

		//txtHumidity

		//

		this.txtHumidity.Location = new System.Drawing.Point(144, 52);

		this.txtHumidity.Name = "txtHumidity";

		this.txtHumidity.ReadOnly = true;

		this.txtHumidity.Size = new System.Drawing.Size(55, 20);

		this.txtHumidity.TabIndex = 3;

		this.txtHumidity.Text = "0";

		//

		//txtAltitude

		//

		this.txtAltitude.Location = new System.Drawing.Point(144, 29);

		this.txtAltitude.Name = "txtAltitude";

		this.txtAltitude.ReadOnly = true;

		this.txtAltitude.Size = new System.Drawing.Size(55, 20);

		this.txtAltitude.TabIndex = 2;

		this.txtAltitude.Text = "0";

		//

		//label5

		//

		this.label5.AutoSize = true;

		this.label5.Location = new System.Drawing.Point(12, 55);

		this.label5.Name = "label5";

		this.label5.Size = new System.Drawing.Size(67, 13);

		this.label5.TabIndex = 14;

		this.label5.Text = "Humidity: (%)";

		//

		//label4

		//

		this.label4.AutoSize = true;

		this.label4.Location = new System.Drawing.Point(12, 32);

		this.label4.Name = "label4";

		this.label4.Size = new System.Drawing.Size(62, 13);

		this.label4.TabIndex = 13;

		this.label4.Text = "Altitude: (m)";

		//

		//label3

		//

		this.label3.AutoSize = true;

		this.label3.Location = new System.Drawing.Point(12, 9);

		this.label3.Name = "label3";

		this.label3.Size = new System.Drawing.Size(121, 13);

		this.label3.TabIndex = 12;

		this.label3.Text = "Atmospheric Temp.: (°C)";

		//

		//txtTemperature

		//

		this.txtTemperature.Location = new System.Drawing.Point(144, 6);

		this.txtTemperature.Name = "txtTemperature";

		this.txtTemperature.ReadOnly = true;

		this.txtTemperature.Size = new System.Drawing.Size(55, 20);

		this.txtTemperature.TabIndex = 1;

		this.txtTemperature.Text = "0";

		//

		//AirDensityCalculationDetails

		//

		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);

		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

		this.ClientSize = new System.Drawing.Size(223, 88);

		this.Controls.Add(this.txtTemperature);

		this.Controls.Add(this.txtHumidity);

		this.Controls.Add(this.txtAltitude);

		this.Controls.Add(this.label5);

		this.Controls.Add(this.label4);

		this.Controls.Add(this.label3);

		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;

		this.Name = "AirDensityCalculationDetails";

		this.Text = "Air Density Details";

		this.ResumeLayout(false);

		this.PerformLayout();


	}


	private void DisposeComponents()

	{

		if (this.components != null) {
			this.components.Dispose();
		}

	}

}
