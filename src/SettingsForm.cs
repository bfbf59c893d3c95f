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

	public bool ReplaceExisting;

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

	public int Timeout;

	public bool IsEnabled;

	public int Priority;

	public bool AutoStart;

	public bool ShowHidden;

	public bool ShowDetails;

	public bool UseCache;

	public bool Verbose;

	public bool AllowUpload;

	public bool EnableLogging2;

	public bool ConfirmExit;

	public bool EnableLogging;

	public bool CompressData;

	/// <summary>
	/// Separate from AppendCheck: neither IsAppendEnabled nor UpdateLimit reads or writes this
	/// field. It takes AppendOutputCheck's state when the dialog is accepted.
	/// </summary>
	public bool AppendOutput;

	public bool IncludeHidden;

	private string label;

	private string tag;

	private string source;

	public string ExcludePattern;

	public bool UseBuffer;

	public bool IncludeSubfolders;

	public bool OverwriteExisting;

	public int BufferSize2;

	public int BufferSize;

	public string Encoding;

	/// <summary>
	/// MinSize, EndOffset, MinAge and MaxAge are long, so values above int.MaxValue (2,147,483,647)
	/// fit. Casting them to int is unchecked by default and keeps only the low 32 bits.
	/// </summary>
	public long MinSize;

	public long EndOffset;

	public long MinAge;

	public long MaxAge;

	public bool IsReadOnly;

	public string NameList;

	public string Password;

	public string Host;

	public string DateList;

	public string Domain;

	public bool ShowPreview2;

	public string Format;

	public string FooterText;

	public string Prefix;

	public bool ShowPreview;

	public bool ConfirmDelete;

	public bool EnableNotifications;

	public bool MinimizeToTray;

	public bool StartMinimized;

	public int RetryTimeout;

	public bool LogToFile;

	public bool IsDirty;

	public long LowerLimit;

	public long ProcessedBytes;

	public bool CaseSensitive2;

	public bool IsCancelled;

	public bool IsPaused;

	public bool HasErrors;

	public string Mode;

	public bool ConfirmBeforeDelete;

	public bool AllowMultiple2;

	public bool ShowErrors;

	public bool ShowStatistics;

	public bool CaseSensitive;

	public bool EncryptOutput;

	public bool UseRegex;

	public bool Notify;

	public bool Compact;

	public int MarginTop;

	/// <summary>
	/// Declaring an int field named Height hides the Height that Form inherits from Control.
	/// Through a SettingsForm reference, Height reads and writes this field and leaves the window
	/// size unchanged. Through a Form or Control reference, it reaches the real window height.
	/// </summary>
	public int Height;

	public int MarginRight;

	public int MarginBottom2;

	public string Caption;

	public string Hint;

	private string path;

	public bool IsActive;

	public bool IsVisible;

	public bool AllowMultiple;

	public string Message;

	public string Target;

	public bool IsSelected;

	public bool IsExpanded;

	public bool IsValid;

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

	private TabPage tabGeneral;

	private TabPage tabAdvanced;

	private GroupBox groupGeneral;

	private GroupBox groupNetwork;

	private GroupBox groupLogging;

	private GroupBox groupSecurity;

	private Button buttonApply;

	private Button buttonReset;

	private RichTextBox TitleBox;

	private RichTextBox ExpressionBox;

	private RichTextBox SourceBox;

	private RichTextBox TargetBox;

	private TabPage tabOutput;

	/// <summary>
	/// Written with its full namespace because inside this class the bare name Label resolves to
	/// the string property of that name declared below, not to the Windows Forms control type.
	/// Every label field follows the same rule.
	/// </summary>
	private System.Windows.Forms.Label labelOutput;

	private RichTextBox LogBox;

	private Button buttonBrowse;

	private ComboBox comboFormat;

	private ComboBox comboEncoding;

	private ComboBox comboMode;

	private System.Windows.Forms.Label labelMode;

	private Button buttonRun;

	private GroupBox groupOptions;

	private ComboBox LevelCombo;

	private System.Windows.Forms.Label labelPriority;

	private ComboBox QualityCombo;

	private System.Windows.Forms.Label labelLevel;

	private ComboBox PriorityCombo;

	private System.Windows.Forms.Label labelTarget;

	private GroupBox groupFilter;

	private ComboBox ImageHeightCombo;

	private System.Windows.Forms.Label labelFilter;

	private ComboBox ImageWidthCombo;

	private System.Windows.Forms.Label labelSort;

	private TabPage tabFilters;

	private GroupBox groupInclude;

	private RichTextBox NotesBox;

	private GroupBox groupExclude;

	private RichTextBox SuffixBox;

	private TabPage tabOptions;

	private CheckBox checkOptionOne;

	private CheckBox checkOptionTwo;

	private CheckBox checkOptionThree;

	private CheckBox checkOptionFour;

	private CheckBox checkOptionFive;

	private CheckBox checkOptionSix;

	private CheckBox checkOptionSeven;

	private GroupBox groupOptionsExtra;

	private CheckBox checkOptionEight;

	private GroupBox groupMisc;

	private TextBox textFieldOne;

	private TextBox textFieldTwo;

	private System.Windows.Forms.Label labelFieldTwo;

	private TextBox textFieldThree;

	private System.Windows.Forms.Label labelFieldThree;

	private System.Windows.Forms.Label labelFieldFour;

	private System.Windows.Forms.Label labelFieldFive;

	private TextBox ExcludeBox;

	private System.Windows.Forms.Label labelFieldSix;

	private System.Windows.Forms.Label labelFieldSeven;

	private TextBox textFieldFive;

	private TextBox textFieldSix;

	private System.Windows.Forms.Label labelFieldEight;

	private TextBox textFieldSeven;

	private ComboBox ModeCombo;

	private System.Windows.Forms.Label labelFieldNine;

	private TabPage tabDetails;

	private GroupBox groupDetails;

	private System.Windows.Forms.Label labelDetailOne;

	private RichTextBox PrefixBox;

	private System.Windows.Forms.Label labelDetailTwo;

	private GroupBox groupDetailsExtra;

	private RichTextBox FooterBox;

	private RichTextBox HeaderBox;

	private GroupBox groupDetailsThree;

	private RichTextBox DescriptionBox;

	private GroupBox groupDetailsFour;

	private GroupBox groupDetailsFive;

	private RichTextBox SubjectBox;

	private CheckBox RecursiveCheck;

	private CheckBox CaseSensitiveCheck;

	private System.Windows.Forms.Label labelDetailThree;

	private System.Windows.Forms.Label labelDetailFour;

	private System.Windows.Forms.Label labelDetailFive;

	private GroupBox groupDetailsSix;

	private CheckBox checkDetailThree;

	private CheckBox checkDetailFour;

	private CheckBox checkDetailFive;

	private CheckBox checkDetailSix;

	private TabPage tabList;

	private System.Windows.Forms.Label labelList;

	private ListView ExtensionList;

	private GroupBox groupListActions;

	private Button buttonListAdd;

	private TextBox textListOne;

	private System.Windows.Forms.Label labelListTwo;

	private TextBox textListTwo;

	private System.Windows.Forms.Label labelListThree;

	private GroupBox groupListEdit;

	private TextBox textListThree;

	private Button buttonListRemove;

	private GroupBox groupListNotes;

	private RichTextBox ProfileBox;

	private GroupBox groupListOther;

	private System.Windows.Forms.Label labelListFour;

	private System.Windows.Forms.Label labelListFive;

	private System.Windows.Forms.Label labelListSix;

	private System.Windows.Forms.Label labelListSeven;

	private RichTextBox OutputBox;

	private GroupBox groupListOptions;

	private GroupBox groupListExtra;

	private System.Windows.Forms.Label labelListEight;

	private TextBox MarginLeftBox;

	private TextBox MarginTopBox;

	private System.Windows.Forms.Label labelListNine;

	private System.Windows.Forms.Label labelListTen;

	private System.Windows.Forms.Label labelListEleven;

	private TextBox MarginBottomBox;

	private TextBox MarginRightBox;

	private System.Windows.Forms.Label labelListTwelve;

	private System.Windows.Forms.Label labelSettingOne;

	private GroupBox groupSettingOne;

	private CheckBox ValidateLinksCheck;

	private TextBox ReplacementBox;

	private System.Windows.Forms.Label labelSettingTwo;

	private TextBox PatternBox;

	private System.Windows.Forms.Label labelSettingThree;

	private GroupBox groupSettingTwo;

	private CheckBox ShowErrorsCheck;

	private CheckBox NotifyCheck;

	private CheckBox ConfirmDeleteCheck;

	private CheckBox VerboseCheck;

	private CheckBox ShowProgressCheck;

	private CheckBox ShowPreviewCheck;

	private CheckBox EncryptCheck;

	private CheckBox CompressCheck;

	private System.Windows.Forms.Label labelSettingFour;

	private System.Windows.Forms.Label labelSettingFive;

	private TextBox UpperLimitBox;

	private System.Windows.Forms.Label labelSettingSix;

	private TextBox LowerLimitBox;

	private System.Windows.Forms.Label labelSettingSeven;

	private System.Windows.Forms.Label labelSettingEight;

	private TextBox BufferSizeBox;

	private CheckBox UseBufferCheck;

	private TextBox MaxSizeBox;

	private System.Windows.Forms.Label labelSettingNine;

	private CheckBox RotateCheckBox;

	private System.Windows.Forms.Label labelSettingTen;

	private ComboBox AgentCombo;

	private TextBox MaxAgeBox;

	private System.Windows.Forms.Label labelSettingEleven;

	private System.Windows.Forms.Label labelSettingTwelve;

	private TextBox MinSizeBox;

	private TextBox MinAgeBox;

	private System.Windows.Forms.Label labelSettingThirteen;

	private System.Windows.Forms.Label labelSettingFourteen;

	private TabPage tabSettings;

	private Button buttonSettingOne;

	private Button buttonSettingTwo;

	private Button buttonSettingThree;

	private ListView FilterList;

	private GroupBox groupSettingsList;

	private CheckBox checkSettingTwelve;

	private TextBox CountInput;

	private System.Windows.Forms.Label labelSettingFifteen;

	private TextBox AgentInput;

	private System.Windows.Forms.Label labelSettingSixteen;

	private TextBox HostInput;

	private TextBox PathInput;

	private System.Windows.Forms.Label labelSettingSeventeen;

	private System.Windows.Forms.Label labelSettingEighteen;

	private CheckBox RemoveDuplicatesCheck;

	private GroupBox groupSettingsExtra;

	private System.Windows.Forms.Label labelSettingNineteen;

	private ComboBox comboSettingTwo;

	private System.Windows.Forms.Label labelSettingTwenty;

	private RichTextBox ExcerptBox;

	private TextBox ColumnsBox;

	private System.Windows.Forms.Label labelSettingTwentyOne;

	private CheckBox AllowMultipleCheck;

	private Button buttonSettingFour;

	private TextBox textSettingSixteen;

	private System.Windows.Forms.Label labelSettingTwentyTwo;

	private System.Windows.Forms.Label labelSettingTwentyThree;

	private System.Windows.Forms.Label labelSettingTwentyFour;

	private System.Windows.Forms.Label labelSettingTwentyFive;

	private Button buttonSettingFive;

	private System.Windows.Forms.Label labelSettingTwentySix;

	private GroupBox groupSettingsMore;

	private CheckBox SyncCheck;

	private RichTextBox SignatureBox;

	private CheckBox KeepOnTopCheck;

	private GroupBox groupSettingsOther;

	private System.Windows.Forms.Label labelSettingTwentySeven;

	private RichTextBox MainTextBox;

	private ComboBox SourceCombo;

	private System.Windows.Forms.Label labelSettingTwentyEight;

	private ComboBox ScaleCombo;

	private System.Windows.Forms.Label labelSettingTwentyNine;

	private GroupBox groupSettingsLast;

	private System.Windows.Forms.Label labelSettingThirty;

	private CheckBox ShowHeaderCheck;

	private CheckBox ShowFooterCheck;

	private CheckBox ShowTitleCheck;

	private System.Windows.Forms.Label labelSettingThirtyOne;

	private TextBox RetryTimeoutBox;

	private CheckBox UseTimeoutCheck;

	private CheckBox UseHeaderCheck;

	private CheckBox LimitCheckBox;

	private CheckBox ShowDetailsCheck;

	private CheckBox checkSettingTwentyFour;

	private CheckBox checkSettingTwentyFive;

	private CheckBox TrimCheck;

	/// <summary>
	/// Read by UpdateLimit only when AppendCheck is cleared. With append on, this box has no effect
	/// on Limit.
	/// </summary>
	private CheckBox SkipHeaderCheck;

	private TabPage tabExtras;

	private GroupBox groupExtras;

	private TextBox textExtras;

	private ComboBox ThumbHeightCombo;

	private ComboBox ThumbWidthCombo;

	private System.Windows.Forms.Label labelExtrasOne;

	private System.Windows.Forms.Label labelExtrasTwo;

	private GroupBox groupExtrasTwo;

	private CheckBox checkExtrasOne;

	private System.Windows.Forms.Label labelExtrasThree;

	private CheckBox checkExtrasTwo;

	private CheckBox checkExtrasThree;

	private ComboBox comboExtrasThree;

	private GroupBox groupExtrasThree;

	private RichTextBox ReportBox;

	private CheckBox StartPausedCheck;

	private System.Windows.Forms.Label labelExtrasFour;

	private System.Windows.Forms.Label labelExtrasFive;

	private GroupBox groupExtrasFour;

	private TextBox textExtrasTwo;

	private ListView listExtras;

	private Button buttonExtrasOne;

	private Button buttonExtrasTwo;

	private Button buttonExtrasThree;

	private System.Windows.Forms.Label labelExtrasSix;

	private CheckBox checkExtrasFive;

	private CheckBox LinkCheck;

	private TableLayoutPanel layoutExtras;

	private CheckBox checkExtrasSeven;

	private System.Windows.Forms.Label labelExtrasSeven;

	private TextBox RetryBox;

	private CheckBox KeepBackupCheck;

	private CheckBox LoggingCheck;

	private Button buttonExtrasFour;

	private CheckBox ReplaceCheck;

	private Button buttonExtrasFive;

	private System.Windows.Forms.Label labelExtrasEight;

	private Button buttonExtrasSix;

	private CheckBox MinimizedCheck;

	private TextBox RowsBox;

	private System.Windows.Forms.Label labelExtrasNine;

	private CheckBox ShowStatsCheck;

	private System.Windows.Forms.Label labelExtrasTen;

	private CheckBox OverwriteCheck;

	private CheckBox checkExtrasFourteen;

	private System.Windows.Forms.Label labelExtrasEleven;

	private CheckBox checkExtrasFifteen;

	private CheckBox checkExtrasSixteen;

	private CheckBox checkExtrasSeventeen;

	private CheckBox PreserveTimeCheck;

	private CheckBox StripCommentsCheck;

	private ComboBox ProxyCombo;

	private System.Windows.Forms.Label labelExtrasTwelve;

	private Button buttonExtrasSeven;

	private Button buttonExtrasEight;

	private System.Windows.Forms.Label labelExtrasThirteen;

	private System.Windows.Forms.Label labelExtrasFourteen;

	private System.Windows.Forms.Label labelExtrasFifteen;

	/// <summary>
	/// Its zero-based SelectedIndex becomes the one-based starting row in UpdateLimit. With no item
	/// selected, SelectedIndex is -1, which yields 0.
	/// </summary>
	private ComboBox StartIndexCombo;

	/// <summary>
	/// The box that both IsAppendEnabled and UpdateLimit read. AppendOutputCheck below is a
	/// different control and does not drive either method.
	/// </summary>
	private CheckBox AppendCheck;

	/// <summary>
	/// Not read by any method shown here. Only AppendCheck decides the append result and the
	/// starting row.
	/// </summary>
	private CheckBox AppendOutputCheck;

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

	private ListView ConfigList;

	private Button buttonLimitOne;

	private Button buttonLimitTwo;

	private Button buttonLimitThree;

	private System.Windows.Forms.Label labelLimitFive;

	private TextBox textLimitFour;

	private System.Windows.Forms.Label labelLimitSix;

	private System.Windows.Forms.Label labelLimitSeven;

	private CheckBox IncludeHiddenCheck;

	private GroupBox groupRadios;

	private RadioButton radioOne;

	private RadioButton radioTwo;

	private RadioButton radioThree;

	private CheckBox DryRunCheck;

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
	/// matches the box at the moment of the call. It returns the same value as AppendCheck.Checked.
	/// </summary>
	public bool IsAppendEnabled()
	{
		if (AppendCheck.Checked)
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
		if (AppendCheck.Checked)
		{
			// Converts the zero-based combo position to a one-based row. For example, selecting
			// the third entry gives SelectedIndex 2, so Limit is 3. With no selection, -1 + 1
			// gives 0, the same as the no-option case.
			Limit = StartIndexCombo.SelectedIndex + 1;
		}
		else if (SkipHeaderCheck.Checked)
		{
			// Reached only when append is off. A fixed 1 here means one leading row is skipped and
			// StartIndexCombo is ignored.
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
