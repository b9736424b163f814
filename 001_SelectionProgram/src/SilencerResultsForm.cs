/*
 * An MDI child form that lists silencer data sheets from the parent's project catalog in a
 * sortable detail list. On load it takes the catalog from the parent, restores saved column widths
 * and fills the list. Clicking a header sorts by that column, and activating a row highlights it
 * and asks the parent to show that sheet's details. Resizing scales every child control and each
 * column by the change in form size, and closing stores the column widths back in the parent's
 * settings. Each handler casts MdiParent to MainForm, so the form only works as a child of that
 * window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class SilencerResultsForm : System.Windows.Forms.Form {
  private ResultsListView lvwResults;
  private System.Windows.Forms.ColumnHeader colProduct;
  private System.Windows.Forms.ColumnHeader colType;
  private System.Windows.Forms.ColumnHeader colLength;
  private System.Windows.Forms.ColumnHeader colVelocity;
  private System.Windows.Forms.ColumnHeader colLoss;
  private System.Windows.Forms.ColumnHeader colCost;
  private System.Windows.Forms.ColumnHeader colSize;
  private System.Windows.Forms.ToolTip toolTip;

  private System.ComponentModel.IContainer components;

  AncillaryCatalog projectData;
  /// <summary>
  /// Row index of the highlighted item, or -1 when none; PopulateResults resets it.
  /// </summary>
  int selectedIndex;
  /// <summary>
  /// Form bounds captured at ResizeBegin, from which ResizeEnd works out the scale ratios.
  /// </summary>
  int formLeft;
  int formTop;
  int formWidth;
  int formHeight;
  float widthRatio;
  float heightRatio;

  public SilencerResultsForm() {
    InitializeComponent();
  }

  void InitializeComponent() {
    this.components = new System.ComponentModel.Container();
    this.toolTip = new System.Windows.Forms.ToolTip(this.components);
    this.lvwResults = new ResultsListView(this.components);
    this.colProduct = new System.Windows.Forms.ColumnHeader();
    this.colType = new System.Windows.Forms.ColumnHeader();
    this.colSize= new System.Windows.Forms.ColumnHeader();
    this.colLength = new System.Windows.Forms.ColumnHeader();
    this.colVelocity = new System.Windows.Forms.ColumnHeader();
    this.colLoss = new System.Windows.Forms.ColumnHeader();
    this.colCost = new System.Windows.Forms.ColumnHeader();
    this.SuspendLayout();
    //
    // lvwResults
    //
    this.lvwResults.Activation = System.Windows.Forms.ItemActivation.OneClick;
    this.lvwResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                        this.colProduct,
                                                                        this.colType,
                                                                        this.colSize,
                                                                        this.colLength,
                                                                        this.colVelocity,
                                                                        this.colLoss,
                                                                        this.colCost});
    this.lvwResults.Dock = System.Windows.Forms.DockStyle.Fill;
    this.lvwResults.FullRowSelect = true;
    this.lvwResults.Location = new System.Drawing.Point(0, 0);
    this.lvwResults.Name = "lvwResults";
    this.lvwResults.Size = new System.Drawing.Size(532, 193);
    this.lvwResults.TabIndex = 0;
    this.lvwResults.UseCompatibleStateImageBehavior = false;
    this.lvwResults.View = System.Windows.Forms.View.Details;
    this.lvwResults.ItemActivate += new System.EventHandler(this.lvwResults_ItemActivate);
    this.lvwResults.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwResults_ColumnClick);
    //
    // Product
    //
    this.colProduct.Tag = "";
    this.colProduct.Text = "Product";
    this.colProduct.Width = 89;
    //
    // Type
    //
    this.colType.Tag = "";
    this.colType.Text = "Type";
    this.colType.Width = 90;
    //
    // Size
    //
    this.colSize.Tag = "Size";
    this.colSize.Text = "Size";
    this.colSize.Width = 71;
    //
    // Length
    //
    this.colLength.Tag = "Length";
    this.colLength.Text = "Length";
    this.colLength.Width = 48;
    //
    // Velocity
    //
    this.colVelocity.Tag = "Velocity";
    this.colVelocity.Text = "Vel.";
    this.colVelocity.Width = 40;
    //
    // Pressure Loss
    //
    this.colLoss.Tag = "Pressure Loss";
    this.colLoss.Text = "Loss";
    this.colLoss.Width = 40;
    //
    // Cost
    //
    this.colCost.Tag = "Cost";
    this.colCost.Text = "Cost";
    this.colCost.Width = 40;
    //
    // SilencerResults
    //
    this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(532, 193);
    this.Controls.Add(this.lvwResults);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
    this.Name = "SilencerResults";
    this.Text = "Silencers Found";
    this.Load += new System.EventHandler(this.SilencerResults_Load);
    this.ResizeBegin += new System.EventHandler(this.SilencerResults_ResizeBegin);
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SilencerResults_FormClosing);
    this.ResizeEnd += new System.EventHandler(this.SilencerResults_ResizeEnd);
    this.ResumeLayout(false);
  }

  public void PopulateResults()
  {
    System.Windows.Forms.ListViewItem oItem = null;
    SilencerDataSheet[] Silencers = null;

    selectedIndex = -1;
    lvwResults.Items.Clear();
    Silencers = projectData.af();
    // The Cost column shows each price as a percentage of the first positive unit price in the
    // list. If no price is positive, the base stays 1 and the raw price is multiplied by 100.
    // Example: a first positive price of 200 and a row price of 150 give "75".
    Double BaseUnitCost = 1.0;
    for (int i = 0; i < Silencers.Length; i++) {
      if (Silencers[i].UnitPrice > 0) {
        BaseUnitCost = Silencers[i].UnitPrice;
        break;
      }
    }
    for (int Index = 0; Index < Silencers.Length; Index++)
    {
      SilencerProduct Silencer = Silencers[Index].Product;
    oItem = new System.Windows.Forms.ListViewItem();
    oItem.Text = Silencer.ProductCode;
    oItem.SubItems.Add(Silencer.Range.Description);
    // A height of zero means a single Size value is shown; otherwise the column shows width x
    // height.
    if (Silencer.Height == 0) {
      oItem.SubItems.Add(Silencer.Size.ToString());
    } else
      oItem.SubItems.Add(Silencer.ExtWidth.ToString() + " x " + Silencer.Height.ToString());
    oItem.SubItems.Add(Silencer.Length.ToString());
    oItem.SubItems.Add((Silencers[Index].AirVelocity).ToString("0.00"));
    oItem.SubItems.Add((Silencers[Index].PressureLoss).ToString("0.0"));
        oItem.SubItems.Add((Silencers[Index].UnitPrice/BaseUnitCost*100).ToString("0"));
        lvwResults.Items.Add(oItem);
    // The data sheet kept in Tag is what ItemActivate hands to ShowDetailList.
    oItem.Tag = Silencers[Index];
    }
    Text = Silencers.Length + " Silencers Found";
  }

  public void SortByColumn(int _Index)
  {
    // Clicking the column already sorted on reverses its order, and any other column gets a new
    // ascending sorter.
    if (lvwResults.ListViewItemSorter == null)
      lvwResults.ListViewItemSorter = new ColumnSorter2(_Index);
    else if (((ColumnSorter2)lvwResults.ListViewItemSorter).IsColumn(_Index))
      ((ColumnSorter2)lvwResults.ListViewItemSorter).ToggleSortOrder();
    else
      lvwResults.ListViewItemSorter = new ColumnSorter2(_Index);
    lvwResults.Sort();
  }

  public void ScaleControls(Control _Control, float _SX, float _SY)
  {
    Control oControl = null;

    SuspendLayout();
    foreach (Control _oControl in _Control.Controls) {
      oControl = _oControl;
      // Nested controls are scaled before their parent, and each result is truncated to an int.
      if (oControl.Controls.Count > 0)
        ScaleControls(oControl, _SX, _SY);
      oControl.Left = (int)(oControl.Left * _SX);
      oControl.Top = (int)(oControl.Top * _SY);
      oControl.Width = (int)(oControl.Width * _SX);
      oControl.Height = (int)(oControl.Height * _SY);
    }
    ResumeLayout();
  }

      private void SilencerResults_Load(object sender, EventArgs e) {
    MainForm Parent = (MainForm)MdiParent;

    projectData = ((MainForm)MdiParent).GetProjectData();
    for (int i=0; i<lvwResults.Columns.Count; i++) {
      int iWidth = Parent.GetIntSetting("SilencerResults.Width" + i);
      // A stored value of -1 means no width was saved, so the designer width is kept.
      if (iWidth != -1) lvwResults.Columns[i].Width = iWidth;
    }
    colCost.Text = colCost.Text.Replace("$", Parent.outputCurrencySymbol);
    colCost.Tag = colCost.Text.Replace("$", Parent.outputCurrencySymbol);
    PopulateResults();
      }

  private void lvwResults_ItemActivate(object sender, EventArgs e) {
    // The previous highlight is cleared only if its index is still inside the current item range.
    if ((selectedIndex > -1) && (selectedIndex < lvwResults.Items.Count))
      lvwResults.Items[selectedIndex].BackColor = Color.Empty;

    if (lvwResults.SelectedItems.Count > 0) {
      selectedIndex = lvwResults.SelectedIndices[0];
      ((MainForm)MdiParent).ShowDetailList(lvwResults.SelectedItems[0].Tag);
      // After the parent shows the details, focus comes back here and the row is reselected and
      // painted light gray; that mark stays until the next activation clears it.
      Focus();

      lvwResults.Items[selectedIndex].Selected = true;
      Color Color1 = Color.LightGray;
      lvwResults.Items[selectedIndex].BackColor = Color1;
    }

  }

  private void lvwResults_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
    SortByColumn(e.Column);
  }

      private void SilencerResults_ResizeBegin(object sender, System.EventArgs e) {
          formLeft = this.Left;
          formTop = this.Top;
          formHeight = this.Height;
          formWidth = this.Width;
      }

      private void SilencerResults_ResizeEnd(object sender, System.EventArgs e) {
          // Example: a width going from 532 to 798 gives a ratio of 1.5, which is applied to the
          // controls and then to each column width, rounded.
          widthRatio = (float)this.Width / (float)formWidth;
          heightRatio = (float)this.Height / (float)formHeight;
    ScaleControls(this, widthRatio, heightRatio);
    for (int i = 0; i < this.lvwResults.Columns.Count; i++)
      lvwResults.Columns[i].Width = Convert.ToInt32(widthRatio * lvwResults.Columns[i].Width);
    Refresh();
  }

  private void SilencerResults_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
  {
    MainForm Parent = (MainForm)MdiParent;

    // Widths are saved under keys "SilencerResults.Width0", "SilencerResults.Width1" and so on,
    // the same keys that Load reads back.
    for (int i=0; i<lvwResults.Columns.Count; i++)
      Parent.SetIntSetting("SilencerResults.Width" + i, lvwResults.Columns[i].Width);
  }

  protected override void Dispose(bool disposing)
  {
    try
    {
      if (disposing)
      {
        // The container holds the tooltip and the results list, so disposing it releases both.
        if (components != null)
          components.Dispose();
      }
    }
    finally
    {
      base.Dispose(disposing);
    }
  }
}
