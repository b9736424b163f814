using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// A combo box of measurement units. While a SelectedIndexChanged handler runs,
/// PreviousSelectedIndex is the unit chosen before (-1 before the first choice), so the handler
/// can convert a value from the old unit to the new one. IsUpdating is the owning form's guard
/// against converting twice when two unit combos mirror each other.
/// </summary>
public class UnitComboBox : ComboBox
{
	private int previousSelectedIndex = -1;

	public UnitComboBox(IContainer container)
	{
		container.Add(this);
	}

	public bool IsUpdating { get; set; }

	public int PreviousSelectedIndex
	{
		get { return this.previousSelectedIndex; }
	}

	/// <summary>
	/// True while Shift is held: the unit change converts the value shown ("Hold Shift to
	/// convert").
	/// </summary>
	public bool c()
	{
		return (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
	}

	protected override void OnSelectedIndexChanged(EventArgs e)
	{
		base.OnSelectedIndexChanged(e);
		this.previousSelectedIndex = this.SelectedIndex;
	}
}
