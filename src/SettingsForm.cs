/*
 * Holds the extraction settings as public fields and string properties that other code reads and
 * writes directly, next to the controls of the tabbed settings window. The string properties pass
 * values straight through to private fields with no checks, so null or empty strings are stored
 * exactly as given. The options are copied from their controls when the dialog is accepted
 * (SettingsForm.Members.cs); IsAppendEnabled reports the state of the append box, and UpdateLimit
 * turns the append, starting-row and skip-header choices into Limit.
 * Several members reuse names that Form already has, so which member a caller reaches depends on
 * the declared type of its reference. PagesByHost is the only collection, and it is built when the
 * form is constructed.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Windows.Forms;

public partial class SettingsForm : Form
{
	/// <summary>
	/// Private fields behind the string properties further down. They start as null, so reading a
	/// property before anything sets it returns null, not an empty string.
	/// </summary>
	private string title;

	private string subtitle;

	private string author;

	public bool OnlyUrlsWithWord;

	private string description;

	private string version;

	private string category;

	private string keywords;

	private string notes;

	private string owner;

	private string location;

	private string reference;

	private string comment;

	/// <summary>
	/// The public fields from here on are plain storage that other code reads and assigns directly.
	/// Nothing in this class range-checks them, so the ints start at zero and the bools at false
	/// until something sets them.
	/// </summary>
	public int MaxRetries;

	public int MatchMode;

	public bool PhoneRemoveEntities;

	public int Priority;

	public bool PhoneRemoveCss;

	public bool ReadHiddenValues;

	public bool EmailRemoveCss;

	public bool EmailRemoveScripts;

	public bool PhoneRemoveScripts;

	public bool NumbersInLinks;

	public bool BrowserForSearchEngines;

	public bool BrowserScrollSearchPages;

	public bool AdjustSearchEngineDelay;

	public bool BrowserForEverySite;

	/// <summary>
	/// Separate from browserPageLimitCheck: neither IsAppendEnabled nor UpdateLimit reads or writes this
	/// field. It takes browserScrollPagesCheck's state when the dialog is accepted.
	/// </summary>
	public bool BrowserScrollPages;

	public bool IncludeHidden;

	private string label;

	private string tag;

	private string source;

	public string ProjectName;

	public bool StopDomainAfterResults;

	public bool SkipDomainAfterFailures;

	public bool MustContainInTitle;

	public int StopDomainResultCount;

	public int SkipDomainFailureCount;

	public string UserAgent;

	/// <summary>
	/// MaxPagesToCrawl, MaxPagesPerSearchEngine, MaxPagesPerDomain and MinCrawlDelay are long, so
	/// values above int.MaxValue (2,147,483,647) fit. Casting them to int is unchecked by default and
	/// keeps only the low 32 bits.
	/// </summary>
	public long MaxPagesToCrawl;

	public long MaxPagesPerSearchEngine;

	public long MaxPagesPerDomain;

	public long MinCrawlDelay;

	public bool UseProxies;

	public string ProxyHosts;

	public string ProxyPorts;

	public string ProxyUsers;

	public string ProxyPasswords;

	public string ProxyTypes;

	public bool ClearSharedFile;

	public string RequiredTermsText;

	public string OptionalTermsText;

	public string PageMustContainText;

	public bool MustContainAll;

	public bool ConfirmDelete;

	public bool SaveLinks;

	public bool MinimizeToTray;

	public bool StartMinimized;

	public int AutoSaveRows;

	public bool AutoSave;

	public bool KeepResultsOnDisk;

	public long SearchEngineMinDelay;

	public long SearchEngineMaxDelay;

	public bool ExtractPhones;

	public bool ExtractMobiles;

	public bool AllowExtraDigit;

	public bool RequireLeadingZero;

	public string ExtraKeywords;

	public bool SendCookies;

	public bool ValidateSslCertificates;

	public bool RespectRobotsTxt;

	public bool AskToResume;

	public bool RespectMetaNoFollow;

	public bool RespectXRobotsNoFollow;

	public bool RespectAnchorNoFollow;

	public bool IgnoreRobotsIfRootDisallowed;

	public bool AlwaysLogin;

	public int ConnectionLimit;

	public int MaxLinksPerPage;

	public int MaxMemoryMb;

	public int RequestTimeoutSeconds;

	public string LoginUser;

	public string LoginPassword;

	private string path;

	public bool PageKeywordsAll;

	public bool PageKeywordsInText;

	public bool SameDomainEmailsOnly;

	public string ContentTypes;

	public string RejectWordsText;

	public bool RejectWordsAll;

	public bool RejectWordsInTitle;

	public bool AcceptCompressed;

	private CrawlerForm crawlerForm;

	/// <summary>
	/// Created together with the form, so it starts empty and is never null at construction.
	/// ConcurrentDictionary lets several threads add and read entries without extra locking. Keys
	/// use the default string comparer, which is ordinal and case-sensitive, so host keys differing
	/// only in letter case are separate entries.
	/// </summary>
	private ConcurrentDictionary<string, object> PagesByHost = new ConcurrentDictionary<string, object>();

	private IContainer Components;

	private TabControl MainTabs;

	private TabPage crawlTab;

	private TabPage requestsTab;

	private GroupBox filterWordsGroup;

	private GroupBox excludedTermsGroup;

	private GroupBox blockedWordsGroup;

	private GroupBox excludedWordsGroup;

	private Button okButton;

	private Button cancelButton;

	private RichTextBox skipUrlsBox;

	private RichTextBox requiredTermsBox;

	private RichTextBox replacementsBox;

	private RichTextBox rejectWordsBox;

	private TabPage textRulesTab;

	/// <summary>
	/// Written with its full namespace because inside this class the bare name Label resolves to
	/// the string property of that name declared below, not to the Windows Forms control type.
	/// Every label field follows the same rule.
	/// </summary>
	private System.Windows.Forms.Label maxPagesLabel;

	private RichTextBox emailKeywordsBox;

	private Button buttonBrowse;

	private ComboBox comboFormat;

	private ComboBox comboEncoding;

	private ComboBox filterWordsMatchCombo;

	private System.Windows.Forms.Label maxPagesPerDomainLabel;

	private Button buttonRun;

	private GroupBox blockedUrlsGroup;

	private ComboBox maxDotsCombo;

	private System.Windows.Forms.Label searchEnginePagesLabel;

	private ComboBox maxHyphensCombo;

	private System.Windows.Forms.Label crawlDelayLabel;

	private ComboBox maxSpacesCombo;

	private System.Windows.Forms.Label maxLinksPerPageLabel;

	private GroupBox excludedEmailDomainsGroup;

	private ComboBox maxPhoneDigitsCombo;

	private System.Windows.Forms.Label connectionsPerHostLabel;

	private ComboBox minPhoneDigitsCombo;

	private System.Windows.Forms.Label maxMemoryLabel;

	private TabPage filtersTab;

	private GroupBox emailKeywordsGroup;

	private RichTextBox blockedWordsBox;

	private GroupBox requiredEmailWordsGroup;

	private RichTextBox excludedTermsBox;

	private TabPage extractionTab;

	private CheckBox extractPhonesCheck;

	private CheckBox checkOptionTwo;

	private CheckBox landlineCheck;

	private CheckBox mobileCheck;

	private CheckBox allowExtraDigitCheck;

	private CheckBox leadingZeroCheck;

	private CheckBox requireFilterWordCheck;

	private GroupBox skipUrlsGroup;

	private CheckBox checkOptionEight;

	private GroupBox pageKeywordsGroup;

	private TextBox extraKeywordsBox;

	private TextBox projectNameBox;

	private System.Windows.Forms.Label requestTimeoutLabel;

	private TextBox contentTypesBox;

	private System.Windows.Forms.Label autoSaveRowsLabel;

	private System.Windows.Forms.Label contentTypesLabel;

	private System.Windows.Forms.Label userAgentLabel;

	private TextBox ExcludeBox;

	private System.Windows.Forms.Label extraKeywordsLabel;

	private System.Windows.Forms.Label projectNameLabel;

	private TextBox loginUserBox;

	private TextBox loginPasswordBox;

	private System.Windows.Forms.Label loginUserLabel;

	private TextBox textFieldSeven;

	private ComboBox excludedDomainsMatchCombo;

	private System.Windows.Forms.Label loginPasswordLabel;

	private TabPage pagesTab;

	private GroupBox rejectWordsGroup;

	private System.Windows.Forms.Label filterWordsMatchLabel;

	private RichTextBox pageMustContainBox;

	private System.Windows.Forms.Label emailKeywordsMatchLabel;

	private GroupBox urlMustHaveGroup;

	private RichTextBox optionalTermsBox;

	private RichTextBox headerLinesBox;

	private GroupBox urlMustNotHaveGroup;

	private RichTextBox urlMustNotHaveBox;

	private GroupBox pageMustContainGroup;

	private GroupBox replacementsGroup;

	private RichTextBox urlMustHaveBox;

	private CheckBox onlyUrlsWithWordCheck;

	private CheckBox metaNoFollowCheck;

	private System.Windows.Forms.Label excludedDomainsMatchLabel;

	private System.Windows.Forms.Label phoneDigitsFromLabel;

	private System.Windows.Forms.Label phoneDigitsToLabel;

	private GroupBox headerLinesGroup;

	private CheckBox pageKeywordsInTextCheck;

	private CheckBox pageKeywordsAllCheck;

	private CheckBox rejectWordsInTitleCheck;

	private CheckBox rejectWordsAllCheck;

	private TabPage listsTab;

	private System.Windows.Forms.Label mobileDigitsFromLabel;

	private ListView ExtensionList;

	private GroupBox requiredTermsGroup;

	private Button buttonListAdd;

	private TextBox textListOne;

	private System.Windows.Forms.Label mobileDigitsToLabel;

	private TextBox textListTwo;

	private System.Windows.Forms.Label maxHyphensLabel;

	private GroupBox optionalTermsGroup;

	private TextBox textListThree;

	private Button buttonListRemove;

	private GroupBox datePatternsGroup;

	private RichTextBox filterWordsBox;

	private GroupBox entriesGroup;

	private System.Windows.Forms.Label maxDotsLabel;

	private System.Windows.Forms.Label maxSpacesLabel;

	private System.Windows.Forms.Label maxCommasLabel;

	private System.Windows.Forms.Label maxEmailUserLengthLabel;

	private RichTextBox excludedEmailDomainsBox;

	private GroupBox groupListOptions;

	private GroupBox groupListExtra;

	private System.Windows.Forms.Label maxEmailDomainLengthLabel;

	private TextBox maxLinksPerPageBox;

	private TextBox connectionsPerHostBox;

	private System.Windows.Forms.Label proxyTestUrlLabel;

	private System.Windows.Forms.Label proxyHostLabel;

	private System.Windows.Forms.Label proxyPortLabel;

	private TextBox requestTimeoutBox;

	private TextBox maxMemoryBox;

	private System.Windows.Forms.Label proxyUserLabel;

	private System.Windows.Forms.Label proxyPasswordLabel;

	private GroupBox groupSettingOne;

	private CheckBox checkSslCheck;

	private TextBox ReplacementBox;

	private System.Windows.Forms.Label entryNameLabel;

	private TextBox PatternBox;

	private System.Windows.Forms.Label labelSettingThree;

	private GroupBox groupSettingTwo;

	private CheckBox respectRobotsCheck;

	private CheckBox ignoreRobotsIfRootDisallowedCheck;

	private CheckBox sendCookiesCheck;

	private CheckBox phoneRemoveScriptsCheck;

	private CheckBox browserForSearchEnginesCheck;

	private CheckBox ShowPreviewCheck;

	private CheckBox xRobotsNoFollowCheck;

	private CheckBox compressedResponsesCheck;

	private System.Windows.Forms.Label labelSettingFour;

	private System.Windows.Forms.Label searchDelayFromLabel;

	private TextBox searchDelayToBox;

	private System.Windows.Forms.Label searchDelayToLabel;

	private TextBox searchDelayFromBox;

	private System.Windows.Forms.Label searchDelayNoteLabel;

	private System.Windows.Forms.Label labelSettingEight;

	private TextBox stopDomainResultsBox;

	private CheckBox stopDomainCheck;

	private TextBox searchEnginePagesBox;

	private System.Windows.Forms.Label labelSettingNine;

	private CheckBox rotateUserAgentCheck;

	private System.Windows.Forms.Label labelSettingTen;

	private ComboBox userAgentCombo;

	private TextBox crawlDelayBox;

	private System.Windows.Forms.Label labelSettingEleven;

	private System.Windows.Forms.Label labelSettingTwelve;

	private TextBox maxPagesBox;

	private TextBox maxPagesPerDomainBox;

	private System.Windows.Forms.Label labelSettingThirteen;

	private System.Windows.Forms.Label labelSettingFourteen;

	private TabPage proxiesTab;

	private Button buttonSettingOne;

	private Button buttonSettingTwo;

	private Button clearProxyInputsButton;

	private ListView proxyList;

	private GroupBox groupSettingsList;

	private CheckBox useProxiesCheck;

	private TextBox proxyPortBox;

	private System.Windows.Forms.Label labelSettingFifteen;

	private TextBox proxyPasswordBox;

	private System.Windows.Forms.Label labelSettingSixteen;

	private TextBox proxyHostBox;

	private TextBox proxyUserBox;

	private System.Windows.Forms.Label labelSettingSeventeen;

	private System.Windows.Forms.Label labelSettingEighteen;

	private CheckBox RemoveDuplicatesCheck;

	private GroupBox groupSettingsExtra;

	private System.Windows.Forms.Label labelSettingNineteen;

	private ComboBox maxCommasCombo;

	private System.Windows.Forms.Label labelSettingTwenty;

	private RichTextBox excludedWordsBox;

	private TextBox maxEmailUserLengthBox;

	private System.Windows.Forms.Label labelSettingTwentyOne;

	private CheckBox sameDomainEmailsCheck;

	private Button importProxiesButton;

	private TextBox proxyTestUrlBox;

	private System.Windows.Forms.Label labelSettingTwentyTwo;

	private System.Windows.Forms.Label labelSettingTwentyThree;

	private System.Windows.Forms.Label labelSettingTwentyFour;

	private System.Windows.Forms.Label labelSettingTwentyFive;

	private Button testProxiesButton;

	private System.Windows.Forms.Label proxyTestStatusLabel;

	private GroupBox groupSettingsMore;

	private CheckBox autoSaveCheck;

	private RichTextBox blockedUrlsBox;

	private CheckBox saveLinksCheck;

	private GroupBox groupSettingsOther;

	private System.Windows.Forms.Label labelSettingTwentySeven;

	private RichTextBox pageKeywordsBox;

	private ComboBox emailKeywordsMatchCombo;

	private System.Windows.Forms.Label labelSettingTwentyEight;

	private ComboBox ScaleCombo;

	private System.Windows.Forms.Label labelSettingTwentyNine;

	private GroupBox groupSettingsLast;

	private System.Windows.Forms.Label labelSettingThirty;

	private CheckBox hiddenValuesCheck;

	private CheckBox phoneRemoveCssCheck;

	private CheckBox extractEmailsCheck;

	private System.Windows.Forms.Label labelSettingThirtyOne;

	private TextBox autoSaveRowsBox;

	private CheckBox UseTimeoutCheck;

	private CheckBox browserForEverySiteCheck;

	private CheckBox LimitCheckBox;

	private CheckBox emailRemoveCssCheck;

	private CheckBox emailRemoveScriptsCheck;

	private CheckBox alwaysLoginCheck;

	private CheckBox phoneRemoveEntitiesCheck;

	/// <summary>
	/// Read by UpdateLimit only when browserPageLimitCheck is cleared. With append on, this box has no effect
	/// on Limit.
	/// </summary>
	private CheckBox firstBrowserJobCheck;

	private TabPage browserTab;

	private GroupBox groupExtras;

	private TextBox entryValuesBox;

	private ComboBox maxMobileDigitsCombo;

	private ComboBox minMobileDigitsCombo;

	private System.Windows.Forms.Label labelExtrasOne;

	private System.Windows.Forms.Label labelExtrasTwo;

	private GroupBox groupExtrasTwo;

	private CheckBox anchorNoFollowCheck;

	private System.Windows.Forms.Label labelExtrasThree;

	private CheckBox officeFilesCheck;

	private CheckBox checkExtrasThree;

	private ComboBox comboExtrasThree;

	private GroupBox groupExtrasThree;

	private RichTextBox requiredEmailWordsBox;

	private CheckBox StartPausedCheck;

	private System.Windows.Forms.Label labelExtrasFour;

	private System.Windows.Forms.Label labelExtrasFive;

	private GroupBox groupExtrasFour;

	private TextBox datePatternBox;

	private ListView datePatternList;

	private Button addDatePatternsButton;

	private Button editDatePatternsButton;

	private Button deleteDatePatternsButton;

	private System.Windows.Forms.Label labelExtrasSix;

	private CheckBox clearPreviewFileCheck;

	private CheckBox numbersInLinksCheck;

	private TableLayoutPanel layoutExtras;

	private CheckBox keepResultsOnDiskCheck;

	private System.Windows.Forms.Label labelExtrasSeven;

	private TextBox skipDomainFailuresBox;

	private CheckBox skipDomainCheck;

	private CheckBox adjustSearchDelayCheck;

	private Button restoreDefaultsButton;

	private CheckBox browserScrollSearchPagesCheck;

	private Button saveListsButton;

	private System.Windows.Forms.Label labelExtrasEight;

	private Button fontButton;

	private CheckBox verifyEmailDomainsCheck;

	private TextBox maxEmailDomainLengthBox;

	private System.Windows.Forms.Label labelExtrasNine;

	private CheckBox retryFailedPagesCheck;

	private System.Windows.Forms.Label labelExtrasTen;

	private CheckBox mustContainInTitleCheck;

	private CheckBox checkExtrasFourteen;

	private System.Windows.Forms.Label labelExtrasEleven;

	private CheckBox checkExtrasFifteen;

	private CheckBox checkExtrasSixteen;

	private CheckBox checkExtrasSeventeen;

	private CheckBox mustContainAllCheck;

	private CheckBox StripCommentsCheck;

	private ComboBox ProxyCombo;

	private System.Windows.Forms.Label labelExtrasTwelve;

	private Button buttonExtrasSeven;

	private Button buttonExtrasEight;

	private System.Windows.Forms.Label labelExtrasThirteen;

	private System.Windows.Forms.Label labelExtrasFourteen;

	private System.Windows.Forms.Label browserPageLimitLabel;

	/// <summary>
	/// Its zero-based SelectedIndex becomes the one-based starting row in UpdateLimit. With no item
	/// selected, SelectedIndex is -1, which yields 0.
	/// </summary>
	private ComboBox browserPageLimitCombo;

	/// <summary>
	/// The box that both IsAppendEnabled and UpdateLimit read. browserScrollPagesCheck below is a
	/// different control and does not drive either method.
	/// </summary>
	private CheckBox browserPageLimitCheck;

	/// <summary>
	/// Not read by any method shown here. Only browserPageLimitCheck decides the append result and the
	/// starting row.
	/// </summary>
	private CheckBox browserScrollPagesCheck;

	private GroupBox groupLimits;

	private GroupBox groupLimitsTwo;

	private GroupBox groupLimitsThree;

	private System.Windows.Forms.Label labelLimitOne;

	private System.Windows.Forms.Label labelLimitTwo;

	private TextBox TimeoutBox;

	private TextBox ThreadsBox;

	private System.Windows.Forms.Label labelLimitThree;

	private TextBox DelayBox;

	private ComboBox SortCombo;

	private System.Windows.Forms.Label labelLimitFour;

	private ListView entryList;

	private Button saveEntryButton;

	private Button deleteEntriesButton;

	private Button buttonLimitThree;

	private System.Windows.Forms.Label labelLimitFive;

	private TextBox entryNameBox;

	private System.Windows.Forms.Label labelLimitSix;

	private System.Windows.Forms.Label labelLimitSeven;

	private CheckBox IncludeHiddenCheck;

	private GroupBox groupRadios;

	private RadioButton radioOne;

	private RadioButton radioTwo;

	private RadioButton radioThree;

	private CheckBox textLinksCheck;

	/// <summary>
	/// Like every string property here, it only stores its value. Setting Title does not change the
	/// window caption (Form.Text), and reading it does not consult any control.
	/// </summary>
	public string Title
	{
		get
		{
			return title;
		}
		set
		{
			title = value;
		}
	}

	public string Subtitle
	{
		get
		{
			return subtitle;
		}
		set
		{
			subtitle = value;
		}
	}

	public string Author
	{
		get
		{
			return author;
		}
		set
		{
			author = value;
		}
	}

	public string Description
	{
		get
		{
			return description;
		}
		set
		{
			description = value;
		}
	}

	public string Version
	{
		get
		{
			return version;
		}
		set
		{
			version = value;
		}
	}

	public string Category
	{
		get
		{
			return category;
		}
		set
		{
			category = value;
		}
	}

	public string Keywords
	{
		get
		{
			return keywords;
		}
		set
		{
			keywords = value;
		}
	}

	public string Notes
	{
		get
		{
			return notes;
		}
		set
		{
			notes = value;
		}
	}

	/// <summary>
	/// Declaring a string Owner hides Form.Owner, the property that holds the owning Form. Through
	/// a SettingsForm reference, assignments land in the private string and do not change which
	/// window owns this one.
	/// </summary>
	public string Owner
	{
		get
		{
			return owner;
		}
		set
		{
			owner = value;
		}
	}

	/// <summary>
	/// Hides Control.Location, which is a Point. Assigning a string through a SettingsForm
	/// reference stores text only and does not move the window. Code typed as Form still reaches
	/// the real position.
	/// </summary>
	public string Location
	{
		get
		{
			return location;
		}
		set
		{
			location = value;
		}
	}

	public string Reference
	{
		get
		{
			return reference;
		}
		set
		{
			reference = value;
		}
	}

	/// <summary>
	/// Reads the checkbox each time it is called instead of caching it, so the answer always
	/// matches the box at the moment of the call. It returns the same value as browserPageLimitCheck.Checked.
	/// </summary>
	public bool IsAppendEnabled()
	{
		if (browserPageLimitCheck.Checked)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Picks one of three starting values in priority order: append first, then skip-header, then
	/// zero. Limit changes only when this method runs, so callers need to call it after the boxes
	/// change and before they use Limit.
	/// </summary>
	public void UpdateLimit()
	{
		if (browserPageLimitCheck.Checked)
		{
			// Converts the zero-based combo position to a one-based row. For example, selecting
			// the third entry gives SelectedIndex 2, so Limit is 3. With no selection, -1 + 1
			// gives 0, the same as the no-option case.
			Limit = browserPageLimitCombo.SelectedIndex + 1;
		}
		else if (firstBrowserJobCheck.Checked)
		{
			// Reached only when append is off. A fixed 1 here means one leading row is skipped and
			// browserPageLimitCombo is ignored.
			Limit = 1;
		}
		else
		{
			// Default when neither box is checked: start from the first row.
			Limit = 0;
		}
	}

	public string Comment
	{
		get
		{
			return comment;
		}
		set
		{
			comment = value;
		}
	}

	/// <summary>
	/// Because this property is named Label, the control fields above must spell out
	/// System.Windows.Forms.Label. Renaming or removing the property would not break those fields,
	/// but adding more bare Label declarations would.
	/// </summary>
	public string Label
	{
		get
		{
			return label;
		}
		set
		{
			label = value;
		}
	}

	/// <summary>
	/// Hides Control.Tag, which is typed object. Through a SettingsForm reference, only strings can
	/// be stored. Code that reaches the form as a Control reads and writes a different slot, so the
	/// two never see each other's value.
	/// </summary>
	public string Tag
	{
		get
		{
			return tag;
		}
		set
		{
			tag = value;
		}
	}

	public string Source
	{
		get
		{
			return source;
		}
		set
		{
			source = value;
		}
	}

	/// <summary>
	/// Stores the text as given, with no normalization or existence check. A null, empty or
	/// relative value is passed through to whatever code reads it.
	/// </summary>
	public string Path
	{
		get
		{
			return path;
		}
		set
		{
			path = value;
		}
	}
}
