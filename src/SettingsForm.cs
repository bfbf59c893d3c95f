/*
 * Holds the extraction settings as public fields and string properties that other code reads and
 * writes directly, next to the controls of the tabbed settings window. The string properties pass
 * values straight through to private fields with no checks, so null or empty strings are stored
 * exactly as given. The options are copied from their controls when the dialog is accepted
 * (SettingsForm.Members.cs); IsPageLimitChecked reports the state of the page-limit box, and
 * UpdateLimit turns the page-limit box, its chosen limit and the first-job box into Limit.
 * PagesByHost is the only collection, and it is built when the form is constructed.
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
	private string skipUrlsText;

	private string proxyTestUrl;

	private string urlMustHaveText;

	public bool OnlyUrlsWithWord;

	private string description;

	private string excludedWordsText;

	private string filterWordsText;

	private string excludedTermsText;

	private string blockedWordsText;

	private string excludedEmailDomainsText;

	private string emailKeywordsText;

	private string requiredEmailWordsText;

	private string blockedUrlsText;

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
	/// Separate from browserPageLimitCheck: neither IsPageLimitChecked nor UpdateLimit reads or writes this
	/// field. It takes browserScrollPagesCheck's state when the dialog is accepted.
	/// </summary>
	public bool BrowserScrollPages;

	public bool IncludeHidden;

	private string urlMustNotHaveText;

	private string headerLinesText;

	private string replacementsText;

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

	public bool ExtractLandlines;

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

	private string pageKeywordsText;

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

	private Label maxPagesLabel;

	private RichTextBox emailKeywordsBox;

	private Button buttonBrowse;

	private ComboBox comboFormat;

	private ComboBox comboEncoding;

	private ComboBox filterWordsMatchCombo;

	private Label maxPagesPerDomainLabel;

	private Button buttonRun;

	private GroupBox blockedUrlsGroup;

	private ComboBox maxDotsCombo;

	private Label searchEnginePagesLabel;

	private ComboBox maxHyphensCombo;

	private Label crawlDelayLabel;

	private ComboBox maxSpacesCombo;

	private Label maxLinksPerPageLabel;

	private GroupBox excludedEmailDomainsGroup;

	private ComboBox maxLandlineDigitsCombo;

	private Label connectionsPerHostLabel;

	private ComboBox minLandlineDigitsCombo;

	private Label maxMemoryLabel;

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

	private Label requestTimeoutLabel;

	private TextBox contentTypesBox;

	private Label autoSaveRowsLabel;

	private Label contentTypesLabel;

	private Label userAgentLabel;

	private TextBox ExcludeBox;

	private Label extraKeywordsLabel;

	private Label projectNameLabel;

	private TextBox loginUserBox;

	private TextBox loginPasswordBox;

	private Label loginUserLabel;

	private TextBox textFieldSeven;

	private ComboBox excludedDomainsMatchCombo;

	private Label loginPasswordLabel;

	private TabPage pagesTab;

	private GroupBox rejectWordsGroup;

	private Label filterWordsMatchLabel;

	private RichTextBox pageMustContainBox;

	private Label emailKeywordsMatchLabel;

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

	private Label excludedDomainsMatchLabel;

	private Label landlineDigitsFromLabel;

	private Label landlineDigitsToLabel;

	private GroupBox headerLinesGroup;

	private CheckBox pageKeywordsInTextCheck;

	private CheckBox pageKeywordsAllCheck;

	private CheckBox rejectWordsInTitleCheck;

	private CheckBox rejectWordsAllCheck;

	private TabPage listsTab;

	private Label mobileDigitsFromLabel;

	private ListView ExtensionList;

	private GroupBox requiredTermsGroup;

	private Button buttonListAdd;

	private TextBox textListOne;

	private Label mobileDigitsToLabel;

	private TextBox textListTwo;

	private Label maxHyphensLabel;

	private GroupBox optionalTermsGroup;

	private TextBox textListThree;

	private Button buttonListRemove;

	private GroupBox datePatternsGroup;

	private RichTextBox filterWordsBox;

	private GroupBox entriesGroup;

	private Label maxDotsLabel;

	private Label maxSpacesLabel;

	private Label maxCommasLabel;

	private Label maxEmailUserLengthLabel;

	private RichTextBox excludedEmailDomainsBox;

	private GroupBox groupListOptions;

	private GroupBox groupListExtra;

	private Label maxEmailDomainLengthLabel;

	private TextBox maxLinksPerPageBox;

	private TextBox connectionsPerHostBox;

	private Label proxyTestUrlLabel;

	private Label proxyHostLabel;

	private Label proxyPortLabel;

	private TextBox requestTimeoutBox;

	private TextBox maxMemoryBox;

	private Label proxyUserLabel;

	private Label proxyPasswordLabel;

	private GroupBox groupSettingOne;

	private CheckBox checkSslCheck;

	private TextBox ReplacementBox;

	private Label entryNameLabel;

	private TextBox PatternBox;

	private Label labelSettingThree;

	private GroupBox groupSettingTwo;

	private CheckBox respectRobotsCheck;

	private CheckBox ignoreRobotsIfRootDisallowedCheck;

	private CheckBox sendCookiesCheck;

	private CheckBox phoneRemoveScriptsCheck;

	private CheckBox browserForSearchEnginesCheck;

	private CheckBox ShowPreviewCheck;

	private CheckBox xRobotsNoFollowCheck;

	private CheckBox compressedResponsesCheck;

	private Label labelSettingFour;

	private Label searchDelayFromLabel;

	private TextBox searchDelayToBox;

	private Label searchDelayToLabel;

	private TextBox searchDelayFromBox;

	private Label searchDelayNoteLabel;

	private Label labelSettingEight;

	private TextBox stopDomainResultsBox;

	private CheckBox stopDomainCheck;

	private TextBox searchEnginePagesBox;

	private Label labelSettingNine;

	private CheckBox rotateUserAgentCheck;

	private Label labelSettingTen;

	private ComboBox userAgentCombo;

	private TextBox crawlDelayBox;

	private Label labelSettingEleven;

	private Label labelSettingTwelve;

	private TextBox maxPagesBox;

	private TextBox maxPagesPerDomainBox;

	private Label labelSettingThirteen;

	private Label labelSettingFourteen;

	private TabPage proxiesTab;

	private Button buttonSettingOne;

	private Button buttonSettingTwo;

	private Button clearProxyInputsButton;

	private ListView proxyList;

	private GroupBox groupSettingsList;

	private CheckBox useProxiesCheck;

	private TextBox proxyPortBox;

	private Label labelSettingFifteen;

	private TextBox proxyPasswordBox;

	private Label labelSettingSixteen;

	private TextBox proxyHostBox;

	private TextBox proxyUserBox;

	private Label labelSettingSeventeen;

	private Label labelSettingEighteen;

	private CheckBox RemoveDuplicatesCheck;

	private GroupBox groupSettingsExtra;

	private Label labelSettingNineteen;

	private ComboBox maxCommasCombo;

	private Label labelSettingTwenty;

	private RichTextBox excludedWordsBox;

	private TextBox maxEmailUserLengthBox;

	private Label labelSettingTwentyOne;

	private CheckBox sameDomainEmailsCheck;

	private Button importProxiesButton;

	private TextBox proxyTestUrlBox;

	private Label labelSettingTwentyTwo;

	private Label labelSettingTwentyThree;

	private Label labelSettingTwentyFour;

	private Label labelSettingTwentyFive;

	private Button testProxiesButton;

	private Label proxyTestStatusLabel;

	private GroupBox groupSettingsMore;

	private CheckBox autoSaveCheck;

	private RichTextBox blockedUrlsBox;

	private CheckBox saveLinksCheck;

	private GroupBox groupSettingsOther;

	private Label labelSettingTwentySeven;

	private RichTextBox pageKeywordsBox;

	private ComboBox emailKeywordsMatchCombo;

	private Label labelSettingTwentyEight;

	private ComboBox ScaleCombo;

	private Label labelSettingTwentyNine;

	private GroupBox groupSettingsLast;

	private Label labelSettingThirty;

	private CheckBox hiddenValuesCheck;

	private CheckBox phoneRemoveCssCheck;

	private CheckBox extractEmailsCheck;

	private Label labelSettingThirtyOne;

	private TextBox autoSaveRowsBox;

	private CheckBox UseTimeoutCheck;

	private CheckBox browserForEverySiteCheck;

	private CheckBox LimitCheckBox;

	private CheckBox emailRemoveCssCheck;

	private CheckBox emailRemoveScriptsCheck;

	private CheckBox alwaysLoginCheck;

	private CheckBox phoneRemoveEntitiesCheck;

	/// <summary>
	/// Read by UpdateLimit only when browserPageLimitCheck is cleared. With the page limit on, this
	/// box has no effect on Limit.
	/// </summary>
	private CheckBox firstBrowserJobCheck;

	private TabPage browserTab;

	private GroupBox groupExtras;

	private TextBox entryValuesBox;

	private ComboBox maxMobileDigitsCombo;

	private ComboBox minMobileDigitsCombo;

	private Label labelExtrasOne;

	private Label labelExtrasTwo;

	private GroupBox groupExtrasTwo;

	private CheckBox anchorNoFollowCheck;

	private Label labelExtrasThree;

	private CheckBox officeFilesCheck;

	private CheckBox checkExtrasThree;

	private ComboBox comboExtrasThree;

	private GroupBox groupExtrasThree;

	private RichTextBox requiredEmailWordsBox;

	private CheckBox StartPausedCheck;

	private Label labelExtrasFour;

	private Label labelExtrasFive;

	private GroupBox groupExtrasFour;

	private TextBox datePatternBox;

	private ListView datePatternList;

	private Button addDatePatternsButton;

	private Button editDatePatternsButton;

	private Button deleteDatePatternsButton;

	private Label labelExtrasSix;

	private CheckBox clearPreviewFileCheck;

	private CheckBox numbersInLinksCheck;

	private TableLayoutPanel layoutExtras;

	private CheckBox keepResultsOnDiskCheck;

	private Label labelExtrasSeven;

	private TextBox skipDomainFailuresBox;

	private CheckBox skipDomainCheck;

	private CheckBox adjustSearchDelayCheck;

	private Button restoreDefaultsButton;

	private CheckBox browserScrollSearchPagesCheck;

	private Button saveListsButton;

	private Label labelExtrasEight;

	private Button fontButton;

	private CheckBox verifyEmailDomainsCheck;

	private TextBox maxEmailDomainLengthBox;

	private Label labelExtrasNine;

	private CheckBox retryFailedPagesCheck;

	private Label labelExtrasTen;

	private CheckBox mustContainInTitleCheck;

	private CheckBox checkExtrasFourteen;

	private Label labelExtrasEleven;

	private CheckBox checkExtrasFifteen;

	private CheckBox checkExtrasSixteen;

	private CheckBox checkExtrasSeventeen;

	private CheckBox mustContainAllCheck;

	private CheckBox StripCommentsCheck;

	private ComboBox ProxyCombo;

	private Label labelExtrasTwelve;

	private Button buttonExtrasSeven;

	private Button buttonExtrasEight;

	private Label labelExtrasThirteen;

	private Label labelExtrasFourteen;

	private Label browserPageLimitLabel;

	/// <summary>
	/// Its zero-based SelectedIndex becomes the one-based Limit in UpdateLimit. With no item
	/// selected, SelectedIndex is -1, which yields 0.
	/// </summary>
	private ComboBox browserPageLimitCombo;

	/// <summary>
	/// The box that both IsPageLimitChecked and UpdateLimit read. browserScrollPagesCheck below is a
	/// different control and does not drive either method.
	/// </summary>
	private CheckBox browserPageLimitCheck;

	/// <summary>
	/// Not read by any method shown here. Only browserPageLimitCheck decides the page-limit result
	/// and Limit.
	/// </summary>
	private CheckBox browserScrollPagesCheck;

	private GroupBox groupLimits;

	private GroupBox groupLimitsTwo;

	private GroupBox groupLimitsThree;

	private Label labelLimitOne;

	private Label labelLimitTwo;

	private TextBox TimeoutBox;

	private TextBox ThreadsBox;

	private Label labelLimitThree;

	private TextBox DelayBox;

	private ComboBox SortCombo;

	private Label labelLimitFour;

	private ListView entryList;

	private Button saveEntryButton;

	private Button deleteEntriesButton;

	private Button buttonLimitThree;

	private Label labelLimitFive;

	private TextBox entryNameBox;

	private Label labelLimitSix;

	private Label labelLimitSeven;

	private CheckBox IncludeHiddenCheck;

	private GroupBox groupRadios;

	private RadioButton radioOne;

	private RadioButton radioTwo;

	private RadioButton radioThree;

	private CheckBox textLinksCheck;

	/// <summary>
	/// Like every string property here, it only stores its value; reading it does not consult any
	/// control.
	/// </summary>
	public string SkipUrlsText
	{
		get
		{
			return skipUrlsText;
		}
		set
		{
			skipUrlsText = value;
		}
	}

	public string ProxyTestUrl
	{
		get
		{
			return proxyTestUrl;
		}
		set
		{
			proxyTestUrl = value;
		}
	}

	public string UrlMustHaveText
	{
		get
		{
			return urlMustHaveText;
		}
		set
		{
			urlMustHaveText = value;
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

	public string ExcludedWordsText
	{
		get
		{
			return excludedWordsText;
		}
		set
		{
			excludedWordsText = value;
		}
	}

	public string FilterWordsText
	{
		get
		{
			return filterWordsText;
		}
		set
		{
			filterWordsText = value;
		}
	}

	public string ExcludedTermsText
	{
		get
		{
			return excludedTermsText;
		}
		set
		{
			excludedTermsText = value;
		}
	}

	public string BlockedWordsText
	{
		get
		{
			return blockedWordsText;
		}
		set
		{
			blockedWordsText = value;
		}
	}

	public string ExcludedEmailDomainsText
	{
		get
		{
			return excludedEmailDomainsText;
		}
		set
		{
			excludedEmailDomainsText = value;
		}
	}

	public string EmailKeywordsText
	{
		get
		{
			return emailKeywordsText;
		}
		set
		{
			emailKeywordsText = value;
		}
	}

	public string RequiredEmailWordsText
	{
		get
		{
			return requiredEmailWordsText;
		}
		set
		{
			requiredEmailWordsText = value;
		}
	}

	/// <summary>
	/// Reads the checkbox each time it is called instead of caching it, so the answer always
	/// matches the box at the moment of the call. It returns the same value as browserPageLimitCheck.Checked.
	/// </summary>
	public bool IsPageLimitChecked()
	{
		if (browserPageLimitCheck.Checked)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Picks one of three values in priority order: the page limit first, then the first browser
	/// job, then zero. Limit changes only when this method runs, so callers need to call it after the boxes
	/// change and before they use Limit.
	/// </summary>
	public void UpdateLimit()
	{
		if (browserPageLimitCheck.Checked)
		{
			// Converts the zero-based combo position to a one-based limit. For example, selecting
			// the third entry gives SelectedIndex 2, so Limit is 3. With no selection, -1 + 1
			// gives 0, the same as the no-option case.
			Limit = browserPageLimitCombo.SelectedIndex + 1;
		}
		else if (firstBrowserJobCheck.Checked)
		{
			// Reached only when the page limit is off. Limit is a fixed 1 here and
			// browserPageLimitCombo is ignored.
			Limit = 1;
		}
		else
		{
			// Default when neither box is checked.
			Limit = 0;
		}
	}

	public string BlockedUrlsText
	{
		get
		{
			return blockedUrlsText;
		}
		set
		{
			blockedUrlsText = value;
		}
	}

	public string UrlMustNotHaveText
	{
		get
		{
			return urlMustNotHaveText;
		}
		set
		{
			urlMustNotHaveText = value;
		}
	}

	public string HeaderLinesText
	{
		get
		{
			return headerLinesText;
		}
		set
		{
			headerLinesText = value;
		}
	}

	public string ReplacePatternsText
	{
		get
		{
			return replacementsText;
		}
		set
		{
			replacementsText = value;
		}
	}

	/// <summary>
	/// Stores the text as given, with no normalization or existence check. A null, empty or
	/// relative value is passed through to whatever code reads it.
	/// </summary>
	public string PageKeywordsText
	{
		get
		{
			return pageKeywordsText;
		}
		set
		{
			pageKeywordsText = value;
		}
	}
}
