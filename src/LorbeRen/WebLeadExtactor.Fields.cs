using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using Abot.Crawler;
using Abot.Poco;
using LeadProcessorLib;

namespace LorbeRen
{
    /// <summary>
    /// The fields the other files use and nothing else declares, the second names under which the
    /// registration code reaches the lead processor, its results and the controls it hides, and
    /// the local-files mode.
    /// </summary>
    public partial class WebLeadExtactor
    {
        #region Fields

        private AutoSettingsForm autoSettings = new AutoSettingsForm(GetTempFilePath("AutoSettings.dat"));
        private FilterForm filterForm = new FilterForm();
        private Thread crawlThread;
        private Thread statusThread;
        private static int pagesProcessed;
        private List<string> omitPhoneWords = new List<string>();
        private List<string> omitEmailWords = new List<string>();
        private bool localFilesMode;
        private bool bb;
        private bool bt;
        private bool ca;
        private bool crawlerUnpaused = true;
        private bool dataSaved;
        private bool gridSaveRunning;
        private bool crawlRunning;
        private static bool searchCompleted;
        private int phoneFilterMatchSide;
        private int crawlScope;
        private int lastTabIndex;
        private int autoSavedRowCount;
        private int linkWriteCount;
        private int workerThreadCount;
        private string lastKeywords = "";
        private List<string> requiredPhoneStarts = new List<string>();
        private List<string> countryCodes = new List<string>();
        private List<string> mobileCodes = new List<string>();
        private List<string> landlineCodes = new List<string>();
        private List<string> requiredEmailEndings = new List<string>();
        private List<string> pageMustContain;
        private List<string> dotWords;
        private List<string> atWords;
        private List<string> skypePatterns = new List<string>();
        private List<string> faxPatterns = new List<string>();
        private List<string> aimPatterns = new List<string>();
        private List<string> icqPatterns = new List<string>();
        private List<string> skipUrlList = new List<string>();
        private List<string> queuedContents = new List<string>();
        private List<string> queuedAddresses = new List<string>();
        private readonly object queueLock = new object();
        private readonly object cb = new object();
        private readonly object runningLock = new object();
        private readonly object bv = new object();
        private StreamWriter linksWriter;
        private StreamWriter gridWriter;

        #endregion

        #region One object under several names

        private Crawler bo => objLeadProcessor;
        private Crawler oCrawler => objLeadProcessor;
        private string C00A1 => urlLimitExceeded;
        private string bu => strProc;
        private int dg => max_urls_allow;
        private int cr { get => workerMode; set => workerMode = value; }
        private int dc => pm;
        private int gridValsId => pm;
        private int newRowIndex;

        private BackgroundWorker dt => bgwDirector;
        private ToolStripButton fs => stopSearch;
        private ToolStripButton toolStrip => stopSearch;
        private ToolStripSeparator fv => searchSettings;
        private ToolStripSeparator toolStripGridSeparator => searchSettings;

        #endregion

        /// <summary>
        /// The folder the lead processor is initialised with: the program's own.
        /// </summary>
        private string GetWorkingPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Local mode (tab 2): each listed file's text goes through the same extraction as a crawled
        /// page, with the file's path as its address; then the run ends as a finished crawl does.
        /// </summary>
        private void ProcessLocalFiles()
        {
            List<string> files = new List<string>();
            lvLocalFiles.Invoke(new MethodInvoker(() => files.AddRange(lvLocalFiles.Items.Cast<ListViewItem>().Select(item => item.Text))));
            foreach (string file in files)
            {
                if (!IsRunning())
                {
                    break;
                }
                try
                {
                    string extension = Path.GetExtension(file).ToLower();
                    string content = extension == ".pdf" ? UtilFunctions.ReadPDF(file) : extension == ".docx" ? UtilFunctions.ReadWordProcessing(file) : extension == ".xlsx" ? UtilFunctions.ReadExcelFileSAX(file) : File.ReadAllText(file);
                    ProcessPage(content, file);
                }
                catch (Exception)
                {
                }
            }
            IsRunning(true);
            CompleteCrawl();
        }

        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "Documents|*.txt;*.htm;*.html;*.csv;*.pdf;*.docx;*.xlsx|All files|*.*",
                Multiselect = true
            };
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            foreach (string file in openFileDialog.FileNames.Where(f => lvLocalFiles.FindItemWithText(f) == null))
                lvLocalFiles.Items.Add(new ListViewItem(file));
        }
    }
}
