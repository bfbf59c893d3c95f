using System.Drawing;
using System.Windows.Forms;

namespace LorbeRen
{
    /// <summary>
    /// How to fill the three tabs before Start.
    /// </summary>
    public class SearchHelp : Form
    {
        public SearchHelp()
        {
            TextBox helpBox = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
            helpBox.Text = "Search engines: type keywords, one per line, press Add, tick one or more search engines and press Start. The result pages of each engine are crawled for contacts.\r\n\r\n"
                + "Websites: type or import addresses, press Add and choose whether links are followed inside the sites, outside them too, or not at all.\r\n\r\n"
                + "Local files: add text, HTML, PDF, Word or Excel files; their contacts are read without a connection.\r\n\r\n"
                + "The Settings window chooses the kinds of contact and the phone filters.";
            Controls.Add(helpBox);
            ClientSize = new Size(460, 260);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "How to search";
        }
    }
}
