/*
 * Starts the desktop program, but runs the main form's message loop only when its Login call
 * returns true; otherwise Main simply returns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("SelectionProgram.Tests")]

internal static class Program
{
	[STAThread]
	private static void Main()
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		MainForm mainForm = new MainForm();
		if (mainForm.Login())
		{
			Application.Run(mainForm);
		}
	}
}
