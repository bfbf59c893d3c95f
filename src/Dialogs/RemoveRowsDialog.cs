using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Remove rows whose chosen columns match a line of the first box, then strip the lines of the
/// second box from the contact column. BrowserForm and CrawlerForm read it alike.
/// </summary>
public class RemoveRowsDialog : Form
{
	private TextBox searchBox;
	private TextBox replaceBox;
	private CheckBox websiteCheck;
	private CheckBox emailCheck;
	private CheckBox phoneCheck;
	private ComboBox searchModeCombo;
	private ComboBox replaceModeCombo;

	public RemoveRowsDialog()
	{
		InitializeComponent();
	}

	public bool isSearchWebsite => websiteCheck.Checked;

	public bool isSearchEmail => emailCheck.Checked;

	public bool isSearchPhone => phoneCheck.Checked;

	public int replaceOption => searchModeCombo.SelectedIndex;

	public int replacementColumn => replaceModeCombo.SelectedIndex;

	/// <summary>
	/// The non-blank lines of the box, trimmed; null when there are none.
	/// </summary>
	private static List<string> GetLines(TextBox box)
	{
		List<string> lines = box.Text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(line => line.Trim()).Where(line => line.Length > 0).ToList();
		return lines.Count > 0 ? lines : null;
	}

	public List<string> SearchStr()
	{
		return GetLines(searchBox);
	}

	public List<string> ReplaceStr()
	{
		return GetLines(replaceBox);
	}

	private void InitializeComponent()
	{
		string[] modes = { "Starts with", "Ends with", "Contains" };
		Label searchLabel = new Label { Text = "Remove rows whose value matches a line:", Location = new Point(10, 10), AutoSize = true };
		searchBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Location = new Point(10, 30), Size = new Size(400, 110) };
		websiteCheck = new CheckBox { Text = "Contact", Checked = true, Location = new Point(10, 148), AutoSize = true };
		emailCheck = new CheckBox { Text = "Kind or source", Location = new Point(85, 148), AutoSize = true };
		phoneCheck = new CheckBox { Text = "Title or page", Location = new Point(195, 148), AutoSize = true };
		searchModeCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(300, 146), Size = new Size(110, 24) };
		searchModeCombo.Items.AddRange(modes);
		searchModeCombo.SelectedIndex = 2;
		Label replaceLabel = new Label { Text = "Remove these texts from the contact column:", Location = new Point(10, 182), AutoSize = true };
		replaceBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Location = new Point(10, 202), Size = new Size(400, 110) };
		Label replaceModeLabel = new Label { Text = "Only where the contact", Location = new Point(10, 323), AutoSize = true };
		replaceModeCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(150, 320), Size = new Size(130, 24) };
		replaceModeCombo.Items.AddRange(modes);
		replaceModeCombo.SelectedIndex = 2;
		Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, 356), Size = new Size(75, 28) };
		Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(335, 356), Size = new Size(75, 28) };
		Controls.AddRange(new Control[] { searchLabel, searchBox, websiteCheck, emailCheck, phoneCheck, searchModeCombo, replaceLabel, replaceBox, replaceModeLabel, replaceModeCombo, okButton, cancelButton });
		CancelButton = cancelButton;
		ClientSize = new Size(420, 394);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "Remove rows";
	}
}
