using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The crawler window's constructor: it creates the controls, the licence object, the option and
/// location dialogs and the export options, and fills the lists and combos the code reads before
/// any handler runs.
/// </summary>
public partial class CrawlerForm : Form
{
	public CrawlerForm()
	{
		try
		{
			InitializeComponent();
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
		}
		try
		{
			instance = this;
			InitializeCrawler("Stubs.dll");
			CountRunningInstances();
			options = new SettingsForm(this);
			reportBuilder = new SelectionForm(this);
			exportOptions = new ExportDialog();
			highlightBrush = new SolidBrush(Color.SteelBlue);
			for (int i = 0; i <= 50; i++)
			{
				if (i > 0)
				{
					depthCombo.Items.Add(i.ToString());
					PageLimitBox.Items.Add(i.ToString());
					ThreadCountBox.Items.Add(i.ToString());
				}
				externalDepthCombo.Items.Add(i.ToString());
			}
			depthCombo.SelectedIndex = depthCombo.Items.IndexOf("2");
			externalDepthCombo.SelectedIndex = externalDepthCombo.Items.IndexOf("1");
			PageLimitBox.SelectedIndex = PageLimitBox.Items.IndexOf("10");
			ThreadCountBox.SelectedIndex = ThreadCountBox.Items.IndexOf("4");
			// Column 0 holds the row image; cells 1 to 3 the contact, its source and its page;
			// cell 4 the hidden type code that the export and the results file read.
			resultGrid.Columns.Add(new DataGridViewImageColumn { HeaderText = "", Width = 20 });
			resultGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Contact" });
			resultGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Source" });
			resultGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Page" });
			resultGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Type", Visible = false });
			resultGrid.RowHeadersWidth = 60;
			SetupResultList();
			LoadProfiles();
			LoadStopWords();
			elapsedTick.Start();
			ResizeLayout();
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace);
		}
	}

	private sealed class PendingLink
	{
		public string Address;

		public string Source;

		public string PageUrl;
	}
}
