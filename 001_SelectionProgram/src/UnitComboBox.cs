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
	/// True when the user changes this box's unit with Shift held: the change converts the value
	/// shown ("Hold Shift to convert"). A unit box that the form sets to mirror another one (it
	/// has not the focus) gives false, so the value is converted once.
	/// </summary>
	public bool c()
	{
		return this.Focused && (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
	}

	protected override void OnSelectedIndexChanged(EventArgs e)
	{
		base.OnSelectedIndexChanged(e);
		this.previousSelectedIndex = this.SelectedIndex;
	}
}
