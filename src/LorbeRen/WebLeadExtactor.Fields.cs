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
    /// The fields the three naming schemes use and nothing declares, and the names under which the
    /// obfuscated part (.4-.6) and the older part (.2) reach the fields, controls and methods that
    /// the readable part declares: one object or body under each set of names.
    /// </summary>
    public partial class WebLeadExtactor
    {
        #region Fields

        private AutoSettingsForm am = new AutoSettingsForm(GetTempFilePath("AutoSettings.dat"));
        private FilterForm an = new FilterForm();
        private Thread aq;
        private Thread ar;
        private static int ap;
        private List<string> av = new List<string>();
        private List<string> aw = new List<string>();
        private bool ba;
        private bool bb;
        private bool bt;
        private bool ca;
        private bool cl = true;
        private bool cm;
        private bool ch;
        private bool CDAA1;
        private static bool ck;
        private int bs;
        private int bc;
        private int cd;
        private int ci;
        private int cj;
        private int ThreadCount;
        private string cc = "";
        private List<string> bf = new List<string>();
        private List<string> BFAAA = new List<string>();
        private List<string> CFAA1 = new List<string>();
        private List<string> br = new List<string>();
        private List<string> bx = new List<string>();
        private List<string> bw;
        private List<string> BHAAA;
        private List<string> CHAA1;
        private List<string> CEAA1 = new List<string>();
        private List<string> bj = new List<string>();
        private List<string> bh = new List<string>();
        private List<string> BEAAA = new List<string>();
        private List<string> skipUrlList = new List<string>();
        private List<string> bk = new List<string>();
        private List<string> bl = new List<string>();
        private readonly object bm = new object();
        private readonly object cb = new object();
        private readonly object cn = new object();
        private readonly object bv = new object();
        private StreamWriter cf;
        private StreamWriter cg;

        #endregion

        #region One object under several names

        private AutoSettingsForm oAutoSettingsForm => am;
        private SaveOptions bp => options;
        private Crawler bo => objLeadProcessor;
        private Crawler oCrawler => objLeadProcessor;
        private IWebCrawler ao { get => objCrawler; set => objCrawler = value; }
        private IWebCrawler crawler => objCrawler;
        private RegexUtilities bz => regexUtilities;
        private static WebLeadExtactor CCAA1 => s_app;
        private static WebLeadExtactor oWebExtactor => s_app;
        private string B00AA => defaultRegexEmails;
        private string df => defaultRegexPhone;
        private string co { get => REGEX_PHONE; set => REGEX_PHONE = value; }
        private string C00A1 => urlLimitExceeded;
        private string bu => strProc;
        private int dg => max_urls_allow;
        private int bd { get => minDigits; set => minDigits = value; }
        private int be { get => maxDigits; set => maxDigits = value; }
        private int cr { get => workerMode; set => workerMode = value; }
        private int dc => pm;
        private int gridValsId => pm;
        private int crId { get => bc; set => bc = value; }
        private int at { get => nRows; set => nRows = value; }
        private int nRows;
        private int autoSaveNumRecords => ci;
        private bool az => pause;
        private bool thaw { get => pause; set => pause = value; }
        private bool isStarted { get => started; set => started = value; }
        private bool enabled { get => cm; set => cm = value; }
        private static bool searchCompleted { get => ck; set => ck = value; }
        private Thread addFilesThread => aq;
        private List<string> bq => skipUrlList;
        private object bn => resultLock;
        private object lockObj => resultLock;
        private SolidBrush ce => sb;
        private Stopwatch BDAAA => counter;
        private Stopwatch stopwatch { get => counter; set => counter = value; }
        private StreamWriter swtlog { get => swNetwork; set => swNetwork = value; }
        private IContainer cp => components;
        private ConcurrentDictionary<string, object> ax { get => cdExtractedResult; set => cdExtractedResult = value; }
        private ConcurrentDictionary<string, object> whitelistedContacts => cdExtractedResult;
        private ConcurrentDictionary<string, object> ay { get => cdExtractedPages; set => cdExtractedPages = value; }
        private ConcurrentDictionary<string, object> domainList => cdExtractedPages;
        private static ConcurrentQueue<PageToCrawl> BGAAA { get => cqJustToLogOccassionalCrawleState; set => cqJustToLogOccassionalCrawleState = value; }
        private static ConcurrentDictionary<string, object> CGAA1 { get => visitedUrls; set => visitedUrls = value; }

        private DataGridView cq => dataGridView;
        private DataGridView dataGridView_Mails => dataGridView;
        private ListView ey => lvKeywords;
        private ListView keyWordsListView => lvKeywords;
        private ListView B30AA => lvWebSites;
        private ListView searchResultListView => lvWebSites;
        private ListView C40A1 => listView1;
        private ListView searchEngineListView => listView1;
        private RichTextBox keyRichText => rtbKeywords;
        private CheckBox selectallcheck => chkSelectAllEngines;
        private CheckBox fy => downHighlighter;
        private BackgroundWorker dt => bgwDirector;
        private ImageList du => ilContacts;
        private ImageList uriImageCollection => ilContacts;
        private TabControl eq => tabSources;
        private TabControl seacrhConfigsSplitPanel => tabSources;
        private Panel bootomPanel => eh;
        private ComboBox ev => cb_TaskThreads;
        private ComboBox threadCombo => cb_gThreads;
        private RadioButton cbtn_internal => ei;
        private RadioButton cbtn_external => ek;
        private PictureBox cs => pbBusy;
        private PictureBox gifpictureBox => pbBusy;
        private Label gl => lblGoWorking;
        private Label crawlerRunningGIF => lblGoWorking;
        private Label cw => lblElapsedValue;
        private Label cy => lblPagesCrawledValue;
        private Label de => lblUrlsFoundValue;
        private Label countLbl => cx;
        private Label currentUrl => lblStatusLeft;
        private Panel CA0A1 => pnlFooter;
        private Panel statusStrip => pnlFooter;
        private Panel guage_panel => pnlResults;
        private Panel searchResult_panel => pnlGrid;
        private Panel stopresusme_Panel => pnlProgress;
        private ToolStrip fh => mainToolStrip;
        private ToolStripButton fk => startSearch;
        private ToolStripButton fi => saveResults;
        private ToolStripButton ft => clearResults;
        private ToolStripButton fm => filterResults;
        private ToolStripButton fs => stopSearch;
        private ToolStripButton toolStrip => stopSearch;
        private ToolStripSeparator fv => searchSettings;
        private ToolStripSeparator toolStripGridSeparator => searchSettings;
        private ToolStripButton fq => optionsButton;
        private ToolStripButton PauseAndResumeBtn => pauseSearch;
        private ToolStripMenuItem C60A1 => exportMenuItem;
        private ToolStripMenuItem C70A1 => registerMenuItem;
        private ToolStripMenuItem dj => optionsMenuItem;
        private ToolStripMenuItem dk => filtersMenuItem;

        #endregion

        #region One body under several names

        private void jh(string html, string url, string source) => ExtractPhones(html, url, source);
        private void ji(string html, string url, string source) => ExtractEmails(html, url, source);
        private void jj(string html, string url, string source) => ExtractIds(html, url, source);
        private void jk(string html, string url, string source) => ExtractCustomPhones(html, url, source);
        private void jf(int image, string contact, string pageTitle, string pageUrl) => AddEmailAddress(image, contact, pageTitle, pageUrl);
        private void C3AA1(bool visibleAnyHowness) => processlabel(visibleAnyHowness);
        private IWebCrawler iq(bool skipCrawling) => StartMethod(skipCrawling);
        private void ip() => stopwatchAndGridUpdaterWorker();
        private void ix() => stopNowBtn_Click();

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
        private void it()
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
            CompleteMethod();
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
