using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A results list. A right click on a column header raises _Deleted with that column, so the
/// form can offer the column's options (units, what the column shows).
/// </summary>
public class ResultsListView : ListView
{
	private const int WM_CONTEXTMENU = 0x7B;

	public delegate void DeletedHandler(object sender, ColumnClickEventArgs e);

	public event DeletedHandler _Deleted;

	public ResultsListView(IContainer container)
	{
		container.Add(this);
	}

	protected override void WndProc(ref Message m)
	{
		// The header sends its context menu message on to the list; the point is in screen
		// coordinates (-1 when the menu key was used).
		if (m.Msg == WM_CONTEXTMENU && this._Deleted != null && this.TopItem != null && m.LParam.ToInt32() != -1)
		{
			int position = m.LParam.ToInt32();
			Point point = this.PointToClient(new Point((short)(position & 0xFFFF), (short)(position >> 16)));
			if (point.Y < this.TopItem.Bounds.Top)
			{
				int right = 0;
				for (int i = 0; i < this.Columns.Count; i++)
				{
					right += this.Columns[i].Width;
					if (point.X < right)
					{
						this._Deleted(this, new ColumnClickEventArgs(i));
						return;
					}
				}
			}
		}
		base.WndProc(ref m);
	}
}
