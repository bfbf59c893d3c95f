/*
 * Sets up the main window of a web crawler that collects contacts such as emails and phone numbers
 * into a result grid. The window can also read search terms, source lists and local files. The
 * constructor fills in the UI in a fixed order of separate try/catch blocks, each reporting its
 * own error code, so a failing step shows a message box and the remaining steps still run. Values
 * are read from crawler2 and the shared settings file early, and some of them are handed back to
 * crawler2 later. The paste box shows a grey placeholder, which the two focus handlers clear and
 * restore.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Principal;
using System.Threading;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.SQLite;

using System.Web;
using CefSharp;
using CefSharp.WinForms;
using Abot.Crawler;
using DocumentFormat.OpenXml.Packaging;

using HtmlAgilityPack;
using LinkProcessorLeadLib;
using NetFwTypeLib;

public partial class BrowserForm : System.Windows.Forms.Form, CefSharp.IRequestHandler
{
	private const string CefSharpVersion = "3.1.70";
	private int retryCount;
	private const string ChromiumVersion = "3.1.70";
	private ChromiumWebBrowser browser;
	private bool browserReady = false;
	/// <summary>
	/// Static, so it refers to whichever BrowserForm was constructed last, not to a particular
	/// instance.
	/// </summary>
	private static BrowserForm activeForm;
	private IWebCrawler crawler;
	/// <summary>
	/// Static, so the count is shared by every BrowserForm instance rather than kept per window.
	/// </summary>
	private static int crawledPages = default;
	private Thread crawlThread = default;
	private Thread workerThread;
	private readonly object lockObject = new object();
	private string allDoneMessage = "";
	private string errorMessage = "";
	private int linkCount = default;
	private int parentWindowHandle;
	private object syncLock = new object();
	/// <summary>
	/// Concurrent collections below let crawl threads and the UI thread read and write them without
	/// taking one of the lock objects.
	/// </summary>
	private System.Collections.Concurrent.ConcurrentDictionary<string, object> cache = new System.Collections.Concurrent.ConcurrentDictionary<string, object>();
	/// <summary>
	/// Keyed by domain, each holding a pair of integers; a Tuple is immutable, so updating an entry
	/// means storing a new pair.
	/// </summary>
	private System.Collections.Concurrent.ConcurrentDictionary<string, System.Tuple<int, int>> domainHits = new System.Collections.Concurrent.ConcurrentDictionary<string, System.Tuple<int, int>>();
	private System.Collections.Concurrent.ConcurrentQueue<CrawlTask> deferredEmails = new System.Collections.Concurrent.ConcurrentQueue<CrawlTask>();
	private System.Collections.Concurrent.ConcurrentDictionary<string, long> sizeCache = new System.Collections.Concurrent.ConcurrentDictionary<string, long>();
	private object bufferLock = new object();
	/// <summary>
	/// With maxDigits this gives a default range of 8 to 12.
	/// </summary>
	private int minDigits = 8;
	private List<string> excludedTerms;
	private List<string> blockedWords;
	private Stopwatch crawlTimer;

	private int maxDigits = 12;
	private List<string> phoneMustContain = new List<string>();
	private List<string> phonePatterns = new List<string>();
	private readonly List<string> backlogContents = new List<string>();
	private readonly List<string> backlogUrls = new List<string>();
	private bool crawling = false;
	private bool isPaused = false;
	private bool isStopping = false;
	private int lastCrawlMode = 0;
	private int searchLinkCount = 0;
	private List<string> replacementKeys = new List<string>();
	private List<string> replacementValues = new List<string>();
	private LinkProcessorLeadLib.Crawler crawler2;
	private ExportDialog exportDialog;
	private long lastQueuedLinks = 0;
	private object backlogLock = new object();
	private object linkLock = new object();
	private bool digitFilterOff;
	private bool digitFilterLocked = default;
	private int termMatchMode = 0;
	private bool isFiltering;
	private string lastUrl;
	private List<string> requiredTerms;
	private List<string> excludedPageTerms;
	private List<string> allowedWords;
	private List<string> keywordList;
	private string outputPath;
	private readonly SolidBrush highlightBrush;
	private StreamWriter logWriter;
	private StreamWriter appendWriter;
	private object logLock = new object();
	private List<string> warningList = new List<string>();
	private List<string> removedTerms = new List<string>();
	private List<string> nameTokens = new List<string>();
	private List<string> excludeTerms = new List<string>();
	private int exportFilterIndex = 1;
	private int selectedIndex = -1;
	private object gridLock = new object();
	private object writeLock = new object();
	private List<string> contextKeywords = new List<string>();
	private bool crawlerRunning = true;
	private int gridPropertyIndex;
	private string[] importInfo = new string[3];
	private bool importEnabled = true;
	private bool flushing = false;
	private int flushedRowCount = 0;
	private int delayMs;
	private int minDepth = 1;
	private int maxDepth = 2;
	private int connectionId = 0;
	private int connectionCount = default;
	private int port = default;
	private List<string> dotTerms;
	private List<string> atTerms;
	private bool resultsFlushed;
	private bool stopLocalMode;
	private bool localMode;
	private long queuedLinks;
	private bool stopOnError = false;
	/// <summary>
	/// Placeholder text shown in pasteBox: two line breaks followed by the placeholder wording.
	/// OnPlaceholderLostFocus restores exactly this string.
	/// </summary>
	private string lastPasteText = Environment.NewLine + Environment.NewLine + UiText.SearchTermsPlaceholder;
	private string selectedCategory = "";
	private object statusLock = new object();
	private string lastMessage = "";
	private object messageLock = new object();
	private long lastId = -1L;
	private readonly object pageLock = new object();
	private bool registrationEnhanced;
	private int pageSize = 1;
	private int depthLimit;
	private bool exportRunning;
	private List<string> extraDomains;
	private short threadPriority;
	private short firstPriority = 1;
	private short secondPriority = 2;
	private int startLevel = 1;
	private int workerCount = 8;
	private int startIndex = -1;
	private int endIndex = -1;
	private int exportRowNumber = 0;
	private string[] defaultDomains = new string[]{UiText.ᝪᙘ};
	private int defaultRow = -1;
	private System.Collections.Concurrent.ConcurrentDictionary<string, bool> knownDomains = new System.Collections.Concurrent.ConcurrentDictionary<string, bool>();
	private System.Collections.Concurrent.ConcurrentDictionary<string, bool> blockedDomains = new System.Collections.Concurrent.ConcurrentDictionary<string, bool>();
	private string defaultSearch = UiText.DefaultMinDigitsPattern;
	private string defaultFilter = UiText.PhoneCandidatePattern;
	private string defaultOutput = UiText.DefaultOutputName;
	/// <summary>
	/// Starts at 500.
	/// </summary>
	private int maxQueueLength = 500;
	private bool stopVerifying;
	private int registrationLevel;
	private bool showLog;
	private bool sortResults = false;
	private bool exportOnFinish = false;
	private static bool isLicensed = default;
	private IContainer components;
	private DataGridView resultGrid;
	private int rowCount;
	private Panel progressPanel;
	private PictureBox logoBox;
	private Label statusLabel;
	private Button stopButton;
	private Button pauseButton;
	private Panel statusBar;
	private Label elapsedLabel;
	private Label queueCountLabel;
	private Label crawledCountLabel;
	private Label resultCountLabel;
	private TextBox urlTextBox;
	private Label offlineLabel;
	private int activeSessionId;
	private Label currentPageCaption;
	private Label domainCountLabel;
	private const string EmailPattern = @"([a-zA-Z0-9_\-\.]{1,50})@([a-zA-Z0-9_\-\.]{1,100})\.([a-zA-Z]{2,5})";
	private MenuStrip menuStrip;
	private ToolStripMenuItem fileMenu;
	private ToolStripMenuItem editMenu;
	private ToolStripMenuItem viewMenu;
	private ToolStripMenuItem toolsMenu;
	private ToolStripMenuItem helpMenu;
	private ToolStripMenuItem dataFolderMenu;
	private ToolStripMenuItem loadSessionMenu;
	private ToolStripMenuItem startMenuItem;
	private ToolStripMenuItem stopMenuItem;
	private ToolStripSeparator separatorOne;
	private ToolStripSeparator separatorTwo;
	private ToolStripSeparator separatorThree;
	private System.ComponentModel.BackgroundWorker crawlWorker;
	private ImageList iconList;
	private Label waitingCountLabel;
	private Panel statisticsPanel;
	private Label waitingCaption;
	private Label domainsCaption;
	private Label resultsCaption;
	private Label crawledCaption;
	private Label queueCaption;
	private Panel statisticsBar;
	private Label statisticsTitle;
	private Panel tipsBar;
	private Label tipsTitle;
	private TabPage searchTermsTab;
	private TextBox addTextBox;
	private Label searchLabel;
	private RadioButton radioAll;
	private RadioButton radioExternal;
	private RadioButton radioLinks;
	private ListView excludedListView;
	private Button browseButton;
	private Button clearButton;
	private Button saveButton;
	private Button loadButton;
	private Button closeButton;
	private TabControl mainTabs;
	private TabPage websitesTab;
	private Button addButton;
	private ComboBox crawlDepthCombo;
	private Label crawlDepthLabel;
	private ComboBox threadsCombo;
	private Button resetButton;
	private ListView configListView;
	private Button removeButton;
	private RichTextBox pasteBox;
	private Label startTipLabel;
	private Label depthTipLabel;
	private Label sourcesTipLabel;
	private Label foundTipLabel;
	private Label pasteTipLabel;
	private Label addTipLabel;
	private ToolStrip mainToolStrip;
	private ToolStripButton loadSessionButton;
	private ToolStripSeparator toolSeparatorOne;
	private ToolStripButton saveToolButton;
	private ToolStripSeparator toolSeparatorTwo;
	private ToolStripButton aboutButton;
	private ToolStripButton dataFolderButton;
	private ToolStripSeparator toolSeparatorThree;
	private ToolStripButton exportToolButton;
	private ToolStripSeparator toolSeparatorFour;
	private ToolStripButton importButton;
	private ToolStripButton removeRowsButton;
	private ToolStripSeparator toolSeparatorFive;
	private ToolStripButton pasteButton;
	private ToolStripButton clearResultsButton;
	private ToolStripSeparator toolSeparatorSix;
	private ToolStripSeparator toolSeparator;
	private Panel toolPanel;
	private ToolStripSeparator toolSeparatorEight;
	private ToolStripButton helpButton;
	private ToolStripSeparator toolSeparatorNine;
	private Label threadsLabel;
	private Label captionTwo;
	private ImageList toolIcons;
	private ToolStripMenuItem optionsMenu;
	private ToolStripSeparator optionsSeparator;
	private ToolStripMenuItem aboutMenu;
	private ToolStripSeparator menuSeparatorOne;
	private ToolStripSeparator menuSeparatorTwo;
	private Panel resultPanel;
	private Label busyLabel;
	private Button cancelButton;
	private ToolStripMenuItem reportMenu;
	private ToolStripSeparator reportSeparatorOne;
	private ToolStripSeparator reportSeparatorTwo;
	private ToolStripMenuItem stopSearchMenuItem;
	private ToolStripButton verifyDomainsButton;
	private ToolStripSeparator hideSeparator;
	private BackgroundWorker exportWorker;
	private ToolStripMenuItem languageMenu;
	private CheckBox linksOnlyCheck;
	/// <summary>
	/// Readonly, so it can only be assigned in the constructor, which happens inside the second try
	/// block.
	/// </summary>
	private readonly MainForm options;
	private CheckBox wholeWebsiteCheck;
	private ListView logList;
	private Button addTermsButton;
	private CheckBox logCheck;
	private Button statusBarButton;
	private ToolStripContainer browserContainer;
	private Label browserStatusLabel;
	private Label localFileLabel;
	private ToolStrip browserToolStrip;
	private ToolStripButton backButton;
	private ToolStripButton forwardButton;
	private ToolStripTextBox addressBox;
	private ToolStripButton goButton;
	private Panel pastePanel;
	private Panel browserPanel;
	private TextBox locationTextBox;
	private Label locationLabel;
	private ComboBox categoryComboBox;
	private CheckBox includeCheck;
	private Button applyButton;
	private Button statisticsBarButton;
	private Button statisticsEdgeButton;
	private Label optionsTipLabel;
	private Label exportTipLabel;
	private ImageList thumbIcons;
	private ToolStripMenuItem resetSettingsMenu;
	private TableLayoutPanel topLayout;
	private TableLayoutPanel searchTermsLayout;
	private Panel footerPanel;
	private ToolStripSeparator footerSeparator;
	private ToolStripMenuItem exportDatabaseMenu;
	private ToolStripMenuItem onlineHelpMenu;
	private ToolStripSeparator previewSeparator;
	private TableLayoutPanel websitesLayout;
	private ListView outputListView;
	private ComboBox externalDepthCombo;
	private Label externalDepthLabel;
	private Label categoryLabel;
	private Label resultsTipLabel;
	private ToolStripSeparator summarySeparatorOne;
	private ToolStripSeparator summarySeparatorTwo;
	private ToolStripMenuItem helpTopicsMenu;
	private Button importTermsButton;
	private CheckBox searchResultsOnlyCheck;
	private ToolStripMenuItem exitMenuItem;
	private Panel crawlSettingsPanel;
	private Panel categoryPanel;
	private Panel splitPanel;
	private Panel websitesPanel;
	private TabPage localFilesTab;
	private TableLayoutPanel settingsLayout;
	private ListView localFilesList;
	private Panel localFilesPanel;
	private RadioButton localEmailsRadio;
	private RadioButton localLinksRadio;
	private Button okButton;
	private Button applyAllButton;
	private Button addLocalFilesButton;
	private Button closeAllButton;

	/// <summary>
	/// Each try block below is independent. If InitializeComponent throws, later blocks that touch
	/// controls fail in turn and report their own codes, and the outer catch handles anything
	/// thrown from a catch block itself.
	/// </summary>
	public BrowserForm()
	{
		try
		{
			try
			{
				this.InitializeComponent();
			}
			catch (Exception ex)
			{
				MessageBox.Show(UiText.ErrorCode1001 + ex.StackTrace + UiText.InnerError + ex.Source);
			}

			try
			{
				// Published before CreateCrawler runs, so activeForm already points at this form
				// during the rest of construction.
				activeForm = this;
				// Later blocks read crawler2, so this call has to come before them.
				this.CreateCrawler(UiText.ងᙘ);
				// When the flag is set, the window uses the phone-edition title, captions and
				// toolbar backgrounds, and hides the domain-verification button with its
				// separator.
				if (environmentChecked)
				{
					this.Text = UiText.PhoneEditionTitle;
					foundTipLabel.Text = UiText.PhoneEditionFoundTip;
					localEmailsRadio.Text = UiText.PhoneEditionLocalRadioText;
					// gridPropertyIndex is taken from crawler2 here and handed back to
					// crawler2.GridProptery further down. If this branch is skipped, it keeps its
					// default of 0.
					gridPropertyIndex = crawler2.GridPropertyB;
					verifyDomainsButton.Visible = false;
					toolSeparatorTwo.Visible = false;
					statisticsBar.BackgroundImage = LorbeRen.Properties.Resources.Toolbar;
					statisticsBar.BackColor = Color.Transparent;
					addTermsButton.BackColor = Color.Transparent;
					tipsBar.BackgroundImage = LorbeRen.Properties.Resources.Toolbar;
					tipsBar.BackColor = Color.Transparent;
					crawlSettingsPanel.BackColor = Color.MintCream;
				}

				// The form passes itself to MainForm. If an earlier line in this block throws,
				// options stays null, and the options calls in the later progress-panel block fail
				// into that block's catch.
				options = new MainForm(this);
				exportDialog = new ExportDialog();
				// The count includes this process, since it matches every process with the current
				// process name.
				runningProcessCount = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length;
				// With 51 or more same-named processes running, the message is shown and the
				// current process terminates itself before the rest of the UI is built.
				if (runningProcessCount > 50)
				{
					MessageBox.Show(UiText.មᙘ);
					Process.GetCurrentProcess().Kill();
				}

				// Focus handlers are attached before the placeholder is drawn, so the first time
				// the user focuses the box the placeholder is cleared.
				pasteBox.GotFocus += new EventHandler(this.OnPlaceholderGotFocus);
				pasteBox.LostFocus += new EventHandler(this.OnPlaceholderLostFocus);
				pasteBox.Text = lastPasteText;
				// The whole text is selected first so that the centring and italic styling apply
				// to every paragraph, including the two leading blank lines.
				pasteBox.SelectAll();
				pasteBox.SelectionAlignment = HorizontalAlignment.Center;
				pasteBox.ForeColor = Color.Gray;
				pasteBox.Font = new Font(pasteBox.Font.Name, 13, FontStyle.Italic);
			}
			catch (Exception ex)
			{
				MessageBox.Show(UiText.ErrorCode1002 + ex.StackTrace + UiText.InnerError + ex.Source);
			}

			try
			{
				// Points crawler2 at the path GetSharedFilePath returns for an empty argument; the
				// same helper resolves the settings file used below.
				crawler2.verdpth = GetSharedFilePath("");
				AppInfo.ᙨ();
			}
			catch (Exception ex)
			{
				MessageBox.Show(UiText.ErrorCode1003 + ex.StackTrace + UiText.InnerError + ex.Source);
			}

			try
			{
				// The rule is written only while the stored value contains the marker. The WriteConfig call
				// then overwrites that value, so the firewall setup normally runs once per config
				// file rather than on every start.
				string value = crawler2.ReadConfig(UiText.FirewallIniSection, UiText.FirewallSetupRuleKey, UiText.One, 1000, GetSharedFilePath(UiText.SettingsIniPath));
				string rule = Process.GetCurrentProcess().ProcessName + UiText.ExeExtension;
				if (value.Contains(UiText.One))
				{
					// Removes the rule suffix from the executable path, and appname + rule appends it
					// again. The rule name therefore always ends with that suffix, whether or not
					// the path already contained it.
					string appname = Process.GetCurrentProcess().MainModule.FileName.Replace(rule, "");
					// The outbound rule is attempted only when ConfigureFirewallRule for the
					// inbound rule returns false. A true result from the inbound call ends the
					// firewall setup there.
					if (File.Exists(Process.GetCurrentProcess().MainModule.FileName) && !this.ConfigureFirewallRule(appname + rule, NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN, NET_FW_ACTION_.NET_FW_ACTION_ALLOW, "1", true))
					{
						this.ConfigureFirewallRule(appname + rule, NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT, NET_FW_ACTION_.NET_FW_ACTION_ALLOW, "1", false);
					}

					// Written whatever the firewall calls returned, so a failed rule setup is not
					// retried on the next start. If an exception is thrown earlier in the block,
					// this line is skipped and the setup runs again next time.
					crawler2.WriteConfig(UiText.FirewallIniSection, UiText.FirewallSetupRuleKey, UiText.Zero, GetSharedFilePath(UiText.SettingsIniPath));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(UiText.ErrorCode1004 + ex.StackTrace + UiText.InnerError + ex.Source);
			}

			try
			{
				LoadCategories();
				// If LoadCategories adds no items, selecting index 0 throws, the error 1005 box is
				// shown, and pasteBox does not receive focus.
				categoryComboBox.SelectedIndex = 0;
				pasteBox.Focus();
			}
			catch (Exception ex)
			{
				MessageBox.Show(UiText.ErrorCode1005 + ex.StackTrace + UiText.InnerError + ex.Source);
			}

			try
			{
				// The bullet is prepended to the text set by InitializeComponent, and the
				// phone-edition text of foundTipLabel, if set above, receives it too.
				pasteTipLabel.Text = UiText.Bullet + pasteTipLabel.Text;
				optionsTipLabel.Text = UiText.Bullet + optionsTipLabel.Text;
				addTipLabel.Text = UiText.Bullet + addTipLabel.Text;
				foundTipLabel.Text = UiText.Bullet + foundTipLabel.Text;
				sourcesTipLabel.Text = UiText.Bullet + sourcesTipLabel.Text;
				depthTipLabel.Text = UiText.Bullet + depthTipLabel.Text;
				startTipLabel.Text = UiText.Bullet + startTipLabel.Text;
				resultsTipLabel.Text = UiText.Bullet + resultsTipLabel.Text;
				exportTipLabel.Text = UiText.Bullet + exportTipLabel.Text;
			}
			catch (Exception ex)
			{
				MessageBox.Show(UiText.ErrorCode1006 + ex.StackTrace + UiText.InnerError + ex.Source);
			}

			try
			{
				AdjustLayout();
			}
			catch (Exception ex)
			{
				MessageBox.Show(UiText.ErrorCode1007 + ex.StackTrace + UiText.InnerError + ex.Source);
			}

			try
			{
				// All four panels fill the same client area, so which one is visible and in front
				// decides what the user sees.
				browserPanel.Dock = DockStyle.Fill;
				resultGrid.Dock = DockStyle.Fill;
				pastePanel.Dock = DockStyle.Fill;
				browserContainer.Dock = DockStyle.Fill;
			}
			catch (Exception ex)
			{
				MessageBox.Show(UiText.ErrorCode1008 + ex.StackTrace + UiText.InnerError + ex.Source);
			}

			try
			{
				this.InitLogList();
				logList.Visible = false;
				// Repaints the whole form on resize instead of only the newly exposed area.
				ResizeRedraw = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(UiText.ErrorCode1009 + ex.StackTrace + UiText.InnerError + ex.Source);
			}

			try
			{
				// Reading Handle makes WinForms create the window handle if it does not exist yet.
				parentWindowHandle = (int)Handle;
				// The loop runs for 0 to 100. threadsCombo skips 0 and holds 1 to 100, while
				// crawlDepthCombo and externalDepthCombo hold 0 to 100. For those two lists the item index
				// equals the number: "3" sits at index 3.
				for (int i = 0; i < 101; i++)
				{
					if (i > 0)
					{
						threadsCombo.Items.Add(i.ToString());
					}

					crawlDepthCombo.Items.Add(i.ToString());
					externalDepthCombo.Items.Add(i.ToString());
				}

				// threadsCombo starts at 1, so a value sits one index below its number ("8" would
				// be at index 7). If UiText.DefaultThreadCount is not among the items, IndexOf
				// returns -1 and the combo has no selection.
				threadsCombo.SelectedIndex = threadsCombo.Items.IndexOf(UiText.DefaultThreadCount);
				// The crawl depth defaults to 3 and the external depth to 2.
				crawlDepthCombo.SelectedIndex = crawlDepthCombo.Items.IndexOf("3");
				externalDepthCombo.SelectedIndex = externalDepthCombo.Items.IndexOf("2");
			}
			catch (Exception ex)
			{
				MessageBox.Show(UiText.ErrorCode1010 + ex.StackTrace + UiText.InnerError + ex.Source);
			}

			try
			{
				// Passes back the value read from crawler2.GridPropertyB in the edition branch, or
				// 0 if that branch did not run.
				crawler2.GridProptery = gridPropertyIndex;
				// GetImportInfo is a '|'-separated string, and its pieces go into the importInfo
				// slots.
				importInfo = crawler2.GetImportInfo.Split('|');
				importEnabled = IsVersion10OrLater();
				if (!importEnabled)
				{
					// On systems where IsVersion10OrLater is false, UiText.bow is replaced by
					// UiText.boy before the same split, so the pieces can differ from the first
					// split.
					importInfo = crawler2.GetImportInfo.Replace(UiText.bow, UiText.boy).Split('|');
				}

				// These four values are copied from crawler2 into fields once, at construction.
				port = crawler2.nxyz232;
				connectionId = crawler2.GetConnVal;
				connectionCount = crawler2.GetnConnVal;
				activeSessionId = crawler2.GridPrinting;
				ColumnHeader columnHeader = new ColumnHeader
				{
					Text = UiText.KeywordColumnHeader,
					Width = 50
				};
				ColumnHeader termHeader = new ColumnHeader
				{
					Text = UiText.SearchTermColumnHeader,
					Width = 50
				};
				ColumnHeader categoryHeader = new ColumnHeader
				{
					Text = UiText.CategoryColumnHeader,
					Width = 50
				};
				ColumnHeader locationHeader = new ColumnHeader
				{
					Text = UiText.LocationColumnHeader,
					Width = 50
				};
				// The headers are added in a different order from their creation: the search-term
				// column comes first, then keyword, category and location, each 50 pixels wide.
				outputListView.Columns.AddRange(new ColumnHeader[4] { termHeader, columnHeader, categoryHeader, locationHeader });
				outputListView.View = View.Details;
				outputListView.GridLines = true;
				outputListView.FullRowSelect = true;
				stopSearchMenuItem.Enabled = false;
				// The columnHeader variable is reused for configListView's three columns. With a
				// list 400 pixels wide, Source is 180 and Description is 190.
				columnHeader = new ColumnHeader
				{
					Text = UiText.SourceColumnHeader,
					Width = configListView.Width / 2 - 20
				};
				configListView.Columns.AddRange(new ColumnHeader[1] { columnHeader });
				columnHeader = new ColumnHeader
				{
					Text = UiText.DescriptionColumnHeader,
					Width = configListView.Width / 2 - 10
				};
				configListView.Columns.AddRange(new ColumnHeader[1] { columnHeader });
				// A width of 0 hides this column, while each item's third subitem still carries
				// its URL template.
				columnHeader = new ColumnHeader
				{
					Text = UiText.UrlTemplateColumnHeader,
					Width = 0
				};
				configListView.Columns.AddRange(new ColumnHeader[1] { columnHeader });
				configListView.View = View.Details;
				configListView.CheckBoxes = true;
				configListView.FullRowSelect = true;
				configListView.GridLines = true;
				configListView.SmallImageList = toolIcons;
			}
			catch (Exception ex)
			{
				MessageBox.Show(UiText.ErrorCode1011 + ex.StackTrace + UiText.InnerError + ex.Source);
			}

			try
			{
				LoadConfigList();
				string text = crawler2.ReadConfig(UiText.ExportIniSection, UiText.ExportFilterIndexKey, "1", 1000, GetSharedFilePath(UiText.SettingsIniPath));
				// Text that IsNumeric rejects falls back to filter index 1, the same as the
				// default passed to ReadConfig.
				exportFilterIndex = (IsNumeric(text) ? Convert.ToInt32(text) : 1);
				excludedListView.Columns.AddRange(new ColumnHeader[1]
				{
					new ColumnHeader
					{
						// The single column spans the list width less 30 pixels.
						Text = UiText.ExcludedUrlsColumnHeader,
						Width = excludedListView.Width - 30
					}
				});
				excludedListView.View = View.Details;
				excludedListView.GridLines = true;
				excludedListView.FullRowSelect = true;
				// The row-number column is added first, so it has index 0 (AddPageIfNew writes the
				// row index there, so it holds text, not an image). The four text columns that
				// follow take indexes 1 to 4; the columns carry the names AddPageIfNew addresses.
				DataGridViewColumn rowNumberColumn = new DataGridViewTextBoxColumn();
				resultGrid.Columns.Add(rowNumberColumn);
				rowNumberColumn.HeaderText = "";
				rowNumberColumn.Name = UiText.RowNumberColumnName;
				// Superseded further down, where Columns[0].Width is set to 100, so the row-number
				// column ends up 100 pixels wide.
				resultGrid.Columns[0].Width = 20;
				// The text columns are named Column2 to Column5, which match their grid indexes 1
				// to 4 plus one.
				DataGridViewTextBoxColumn contactColumn = new DataGridViewTextBoxColumn
				{
					HeaderText = UiText.ContactColumnHeader,
					Name = "Column2"
				};
				resultGrid.Columns.Add(contactColumn);
				DataGridViewTextBoxColumn kindColumn = new DataGridViewTextBoxColumn
				{
					HeaderText = UiText.KindColumnHeader,
					Name = "Column3"
				};
				resultGrid.Columns.Add(kindColumn);
				DataGridViewTextBoxColumn titleColumn = new DataGridViewTextBoxColumn
				{
					HeaderText = UiText.PageTitleColumnHeader,
					Name = "Column4"
				};
				resultGrid.Columns.Add(titleColumn);
				resultGrid.Columns[0].Width = 100;
				DataGridViewTextBoxColumn pageColumn = new DataGridViewTextBoxColumn
				{
					HeaderText = UiText.PageColumnHeader,
					Name = "Column5"
				};
				resultGrid.Columns.Add(pageColumn);
				resultGrid.RowHeadersWidth = 70;
				crawler2.SDYVer = GetDefaultName();
				// Index 4 is the last text column added, the one captioned UiText.PageColumnHeader. It is
				// hidden from view but still holds its values.
				resultGrid.Columns[4].Visible = false;
				// Results cannot be edited in the grid.
				resultGrid.ReadOnly = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(UiText.ErrorCode1012 + ex.StackTrace + UiText.InnerError + ex.Source);
			}

			try
			{
				// progressPanel is hidden while the options and help handler are set up, then shown
				// and brought to the front once that work is done.
				progressPanel.Hide();
				options.ReloadProxies();
				options.LoadSavedOptions();
				SetBusyState(true);
				HelpRequested += new HelpEventHandler(this.OnHelpRequested);
				// The brush starts with the row-header text colour, but the initializer then sets
				// Color, so it always draws in SteelBlue.
				highlightBrush = new SolidBrush(resultGrid.RowHeadersDefaultCellStyle.ForeColor)
				{
					Color = Color.SteelBlue
				};
				busyLabel.Visible = false;
				progressPanel.Visible = true;
				progressPanel.BringToFront();
				this.SetupToolTips();
			}
			catch (Exception ex)
			{
				MessageBox.Show(UiText.ErrorCode1013 + ex.StackTrace + UiText.InnerError + ex.Source);
			}

			try
			{
				// The single column spans the list width less 25 pixels.
				ColumnHeader column = new ColumnHeader
				{
					Text = UiText.LocalFilesColumnHeader,
					Width = localFilesList.Width - 25
				};
				localFilesList.Columns.AddRange(new ColumnHeader[1] { column });
				localFilesList.View = View.Details;
				localFilesList.GridLines = true;
				localFilesList.FullRowSelect = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(UiText.ErrorCode1014 + ex.StackTrace + UiText.InnerError + ex.Source);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1015 + ex.StackTrace);
		}
	}

	/// <summary>
	/// Clears the box when its text contains UiText.SearchTermsPlaceholderMarker, switching to
	/// normal 10-point text. The check looks at content, so any text with the marker is cleared,
	/// not only the placeholder this form set.
	/// </summary>
	public void OnPlaceholderGotFocus(object sender, EventArgs e)
	{
		if (sender.Equals(pasteBox) && pasteBox.Text.Contains(UiText.SearchTermsPlaceholderMarker))
		{
			pasteBox.Text = "";
			pasteBox.ForeColor = SystemColors.WindowText;
			pasteBox.Font = new Font(pasteBox.Font.Name, 10, FontStyle.Regular);
		}
	}

	/// <summary>
	/// Restores the grey, centred, 13-point italic placeholder only when the box is left completely
	/// empty. Whitespace or any other text stays as typed.
	/// </summary>
	public void OnPlaceholderLostFocus(object sender, EventArgs e)
	{
		if (sender.Equals(pasteBox) && pasteBox.Text == "")
		{
			pasteBox.Text = lastPasteText;
			pasteBox.SelectAll();
			pasteBox.SelectionAlignment = HorizontalAlignment.Center;
			pasteBox.ForeColor = Color.Gray;
			pasteBox.Font = new Font(pasteBox.Font.Name, 13, FontStyle.Italic);
		}
	}
}
