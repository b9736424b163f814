using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// A text box with a default value. Setting DefaultText shows it. When the user has typed in the
/// box and leaves it or presses Enter, an empty box falls back to DefaultText, and _Deleted is
/// raised so the form can take up the value.
/// </summary>
public class DefaultTextBox : TextBox
{
	private string defaultText;

	public event EventHandler _Deleted;

	public DefaultTextBox(IContainer container)
	{
		container.Add(this);
	}

	public string DefaultText
	{
		get { return this.defaultText; }
		set
		{
			this.defaultText = value;
			this.Text = value;
		}
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		base.OnKeyDown(e);
		if (e.KeyCode == Keys.Enter)
		{
			this.CommitText();
		}
	}

	protected override void OnLeave(EventArgs e)
	{
		base.OnLeave(e);
		this.CommitText();
	}

	private void CommitText()
	{
		// Modified is set by typing only, so each edit is reported once.
		if (!this.Modified)
		{
			return;
		}
		this.Modified = false;
		if (this.Text.Length == 0 && this.defaultText != null)
		{
			this.Text = this.defaultText;
		}
		if (this._Deleted != null)
		{
			this._Deleted(this, EventArgs.Empty);
		}
	}
}
