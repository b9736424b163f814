/*
 * Shows every fan the catalog rejected as a list with one row each, giving geometry, speed, power
 * and the reason. The caller passes the AncillaryCatalog to SetReport, and the form's Load event
 * then fills the list from that catalog's GetListOfFailedReasons array, so SetReport has to run
 * before the form is shown. Each row keeps any extra text about its rejection in its Tag, and
 * activating the row shows that text in a message box when it is not empty.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

	#pragma warning disable 1591
	public class FailedFansForm : Form {
		#pragma warning restore 1591

		#pragma warning disable 1591
		private ResultsListView vwerFansFailed;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private ColumnHeader chdrRange;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private ColumnHeader chdrDiam;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private ColumnHeader chdrHub;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private ColumnHeader chdrBlades;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private ColumnHeader chdrPitch;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private ColumnHeader chdrSpeed;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private ColumnHeader chdrPower;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private ColumnHeader chdrReason;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private IContainer components;
		#pragma warning restore 1591

		/// <summary>
		/// Catalog whose rejection list is shown; it stays null until SetReport assigns it, and
		/// DisplayFailedReasons reads it without checking.
		/// </summary>
		private AncillaryCatalog server;

		#pragma warning disable 1591
		public FailedFansForm ()
		#pragma warning restore 1591
		{
			InitializeComponent();
		}



		#pragma warning disable 1591
		protected override void Dispose (bool disposing)
		#pragma warning restore 1591
		{
			if (disposing)
			{
			  if (components != null)
			  {
				components.Dispose();
			  }
			}
			base.Dispose( disposing );
		}

		#pragma warning disable 1591
		private void InitializeComponent ()
		#pragma warning restore 1591
		{
			this.components = new System.ComponentModel.Container();
			this.vwerFansFailed = new ResultsListView(this.components);
			this.chdrRange = new System.Windows.Forms.ColumnHeader();
			this.chdrDiam = new System.Windows.Forms.ColumnHeader();
			this.chdrHub = new System.Windows.Forms.ColumnHeader();
			this.chdrBlades = new System.Windows.Forms.ColumnHeader();
			this.chdrPitch = new System.Windows.Forms.ColumnHeader();
			this.chdrSpeed = new System.Windows.Forms.ColumnHeader();
			this.chdrPower = new System.Windows.Forms.ColumnHeader();
			this.chdrReason = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// vwerFansFailed
			// 
			this.vwerFansFailed.Activation = System.Windows.Forms.ItemActivation.TwoClick;
			// This column order fixes the order in which DisplayFailedReasons must add sub-items:
			// Range is the item text, then diameter, hub, blades, pitch, speed, power and reason.
			this.vwerFansFailed.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chdrRange,
            this.chdrDiam,
            this.chdrHub,
            this.chdrBlades,
            this.chdrPitch,
            this.chdrSpeed,
            this.chdrPower,
            this.chdrReason});
			this.vwerFansFailed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vwerFansFailed.FullRowSelect = true;
			this.vwerFansFailed.Location = new System.Drawing.Point(0, 0);
			this.vwerFansFailed.Name = "lvwResults";
			this.vwerFansFailed.Size = new System.Drawing.Size(646, 269);
			this.vwerFansFailed.TabIndex = 1;
			this.vwerFansFailed.UseCompatibleStateImageBehavior = false;
			this.vwerFansFailed.View = System.Windows.Forms.View.Details;
			// Activating a row, which Activation above sets to two clicks, runs the handler that
			// shows the row's Tag text.
			this.vwerFansFailed.ItemActivate += new System.EventHandler(this.Listview1_DoubleClick);
			// 
			// chdrRange
			// 
			this.chdrRange.Text = "Range";
			this.chdrRange.Width = 115;
			// 
			// chdrDiam
			// 
			this.chdrDiam.Tag = "Diameter";
			this.chdrDiam.Text = "Dia.";
			this.chdrDiam.Width = 40;
			// 
			// chdrHub
			// 
			this.chdrHub.Tag = "Hub";
			this.chdrHub.Text = "Hub";
			this.chdrHub.Width = 40;
			// 
			// chdrBlades
			// 
			this.chdrBlades.Tag = "Blades";
			this.chdrBlades.Text = "Blades";
			this.chdrBlades.Width = 42;
			// 
			// chdrPitch
			// 
			this.chdrPitch.Tag = "Pitch";
			this.chdrPitch.Text = "Pitch";
			this.chdrPitch.Width = 40;
			// 
			// chdrSpeed
			// 
			this.chdrSpeed.Tag = "Speed";
			this.chdrSpeed.Text = "Speed";
			this.chdrSpeed.Width = 52;
			// 
			// chdrPower
			// 
			this.chdrPower.Tag = "Power";
			this.chdrPower.Text = "Power";
			this.chdrPower.Width = 64;
			// 
			// chdrReason
			// 
			this.chdrReason.Tag = "Reason";
			this.chdrReason.Text = "Reason";
			this.chdrReason.Width = 208;
			// 
			// FanFailed
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(646, 269);
			this.Controls.Add(this.vwerFansFailed);
			this.Name = "FanFailed";
			this.Text = "List of Failed Fans";
			this.Load += new System.EventHandler(this.FanFailed_Load);
			this.ResumeLayout(false);

		}

		#pragma warning disable 1591
		/// <summary>
		/// Stores the catalog to report on. Call it before the form loads, because the Load handler
		/// reads the catalog straight away.
		/// </summary>
		public void SetReport (AncillaryCatalog server)
		#pragma warning restore 1591
		{
			this.server = server;
		}

		/// <summary>
		/// Rebuilds the list from scratch. It clears the list, then adds one row for each entry in
		/// the catalog's failure array, in array order. An empty array leaves an empty list.
		/// </summary>
		private void DisplayFailedReasons ()
		{
			ListViewItem item;
			int i;
			FailedFanEntry[] _mRejReasons;
			CentrifugalFan sRT=null;
			ProductModel soD =null;

			item = null;

			this.vwerFansFailed.Items.Clear();

			_mRejReasons = this.server.GetListOfFailedReasons();

			i = 0;

			while (i < _mRejReasons.Length)
			{
			  item = new ListViewItem();

			  // An entry that carries a CentrifugalFan fills every column. Any other originalData
			  // goes to the else branch, which has only a code with speed, a diameter and a power
			  // to show.
			  sRT = _mRejReasons[i].originalData as CentrifugalFan;

			  if (sRT != null)
			  {
				  item.Text = sRT.Range.Description;
				  item.SubItems.Add(sRT.Diameter.ToString());
				  item.SubItems.Add(sRT.HubSize.ToString());
				  item.SubItems.Add(sRT.Blades.ToString());
				  
				  // Entries whose reason kind is Unspecified show no pitch, so their Pitch column
				  // reads "-".
				  if (_mRejReasons[i].reasonType == FailedFanEntry.ResultKind.Unspecified)
					  item.SubItems.Add("-");
				  else
					  item.SubItems.Add(sRT.Pitch.ToString());
				  
				  item.SubItems.Add(sRT.FanSpeed.ToString());
				  item.SubItems.Add(sRT.PeakShaftPower.ToString());
				  item.SubItems.Add(_mRejReasons[i].ToString());
			  }
			  else
			  {
				// Hub, blades, pitch and speed have no source here. Four dashes keep power and
				// reason under their own headers.
				soD = _mRejReasons[i].originalData;
				item.Text = soD.ProductCodeAndSpeed;
				item.SubItems.Add(soD.Diameter.ToString());
				item.SubItems.Add("-");
				item.SubItems.Add("-");
				item.SubItems.Add("-");
				item.SubItems.Add("-");
				item.SubItems.Add(soD.PeakShaftPower.ToString());
				item.SubItems.Add(_mRejReasons[i].ToString());
			  }

			  // Only Direct and Pending entries carry extra text. The empty string stored for
			  // every other kind is what the activation handler treats as nothing to show.
			  if (_mRejReasons[i].reasonType == FailedFanEntry.ResultKind.Direct ||
				  _mRejReasons[i].reasonType == FailedFanEntry.ResultKind.Pending)
			  {
				item.Tag = _mRejReasons[i].addiInfo;
			  }
			  else
			  {
				  item.Tag = "";
			  }
			  vwerFansFailed.Items.Add(item);
			  ++i;
			}
		}

		/// <summary>
		/// Filling the list on Load rather than in the constructor leaves the caller time to call
		/// SetReport first.
		/// </summary>
		private void FanFailed_Load (object sender, EventArgs e) 
		{
		  DisplayFailedReasons();
		}

		/// <summary>
		/// Shows the extra text of the first selected row and does nothing for rows whose Tag is
		/// the empty string.
		/// </summary>
		private void Listview1_DoubleClick (object sender, EventArgs e) 
		{
			if (vwerFansFailed.SelectedItems[0].Tag.ToString().Length > 0)
				MessageBox.Show(vwerFansFailed.SelectedItems[0].Tag.ToString());
		}
	}
