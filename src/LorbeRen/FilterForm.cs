using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LorbeRen
{
    /// <summary>
    /// The contacts filter (the field an): rows whose contact matches a line of the first box are
    /// removed, and the lines of the second box are cut out of the contacts that match them. Each
    /// box has its match: 0 contains, 1 equals, 2 starts with.
    /// </summary>
    public class FilterForm : Form
    {
        private TextBox filtersBox;
        private TextBox charFiltersBox;
        private ComboBox filtersMatch;
        private ComboBox charFiltersMatch;

        public FilterForm()
        {
            InitializeComponent();
        }

        public int DontShowMatch => filtersMatch.SelectedIndex;

        public int RemoveCharMatch => charFiltersMatch.SelectedIndex;

        /// <summary>
        /// The non-blank lines of the first box; null when there are none.
        /// </summary>
        public List<string> RunTimeFilters()
        {
            return GetLines(filtersBox);
        }

        public List<string> RunTimeCharFilters()
        {
            return GetLines(charFiltersBox);
        }

        private static List<string> GetLines(TextBox box)
        {
            List<string> lines = box.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Where(line => line.Trim().Length > 0).ToList();
            return lines.Count > 0 ? lines : null;
        }

        private void InitializeComponent()
        {
            string[] matches = { "Contains", "Equals", "Starts with" };
            Label filtersLabel = new Label { Text = "Remove contacts matching a line:", Location = new Point(10, 10), AutoSize = true };
            filtersBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Location = new Point(10, 30), Size = new Size(400, 110) };
            filtersMatch = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(280, 146), Size = new Size(130, 24) };
            filtersMatch.Items.AddRange(matches);
            filtersMatch.SelectedIndex = 0;
            Label charFiltersLabel = new Label { Text = "Cut these texts out of the contacts:", Location = new Point(10, 180), AutoSize = true };
            charFiltersBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Location = new Point(10, 200), Size = new Size(400, 110) };
            charFiltersMatch = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(280, 316), Size = new Size(130, 24) };
            charFiltersMatch.Items.AddRange(matches);
            charFiltersMatch.SelectedIndex = 0;
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, 352), Size = new Size(75, 28) };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(335, 352), Size = new Size(75, 28) };
            Controls.AddRange(new Control[] { filtersLabel, filtersBox, filtersMatch, charFiltersLabel, charFiltersBox, charFiltersMatch, okButton, cancelButton });
            CancelButton = cancelButton;
            ClientSize = new Size(420, 390);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Filter contacts";
        }
    }
}
