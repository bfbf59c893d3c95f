using System;
using System.Drawing;
using System.Windows.Forms;

public partial class BrowserForm
{
	/// <summary>
	/// Gives every control in the tree, children first, the font family and size, keeping each
	/// control's own style. A failing control stops the walk and is reported.
	/// </summary>
	public static void ApplyFont(Control.ControlCollection controls, string fontName, float fontSize)
	{
		try
		{
			foreach (Control control in controls)
			{
				ApplyFont(control.Controls, fontName, fontSize);
				control.Font = new Font(fontName, fontSize, control.Font.Style);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.StackTrace + "\n" + ex.Source);
		}
	}
}
