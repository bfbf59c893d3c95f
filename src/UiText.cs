// String table of the BrowserForm program (BrowserForm*.cs, AboutForm.cs, FrameExtensions.cs, MainForm.cs).
// Paths use "/" as separator; addresses the program calls point at 127.0.0.1; the link database is
// stubs/Abot's links.db (table links).
public static class UiText
{
	// BrowserForm.cs: constructor: placeholder, edition captions, firewall INI flag, column headers
	public const string SearchTermsPlaceholder = "Paste your search terms here, one per line";
	public const string ᝪᙘ = "|";
	public const string DefaultMinDigitsPattern = @"(\D*\d){7,}";
	public const string PhoneCandidatePattern = @"\+?\(?\d[\d \-\.\(\)/]{5,}\d";
	public const string DefaultOutputName = "Results";
	public const string ErrorCode1001 = "Error Code: 1001  ";
	public const string InnerError = "  Inner Error: ";
	public const string ងᙘ = "Crawler.dll";
	public const string PhoneEditionTitle = "Phone Number Search";
	public const string PhoneEditionFoundTip = "Phone numbers found";
	public const string PhoneEditionLocalRadioText = "Phone numbers";
	public const string មᙘ = "Too many copies of this program are running. This copy will now close.";
	public const string ErrorCode1002 = "Error Code: 1002  ";
	public const string ErrorCode1003 = "Error Code: 1003  ";
	public const string FirewallSetupRuleKey = "SetupRule";
	public const string FirewallIniSection = "Firewall";
	public const string SettingsIniPath = "Data/Settings.ini";
	public const string One = "1";
	public const string ExeExtension = ".exe";
	public const string Zero = "0";
	public const string ErrorCode1004 = "Error Code: 1004  ";
	public const string ErrorCode1005 = "Error Code: 1005  ";
	public const string Bullet = "• ";
	public const string ErrorCode1006 = "Error Code: 1006  ";
	public const string ErrorCode1007 = "Error Code: 1007  ";
	public const string ErrorCode1008 = "Error Code: 1008  ";
	public const string ErrorCode1009 = "Error Code: 1009  ";
	public const string DefaultThreadCount = "5";
	public const string ErrorCode1010 = "Error Code: 1010  ";
	public const string bow = ";";
	public const string boy = "|";
	public const string KeywordColumnHeader = "Keyword";
	public const string SearchTermColumnHeader = "Search Term";
	public const string CategoryColumnHeader = "Category";
	public const string LocationColumnHeader = "Location";
	public const string SourceColumnHeader = "Source";
	public const string DescriptionColumnHeader = "Description";
	public const string UrlTemplateColumnHeader = "Url Template";
	public const string ErrorCode1011 = "Error Code: 1011  ";
	public const string ExportIniSection = "Export";
	public const string ExportFilterIndexKey = "FilterIndex";
	public const string ExcludedUrlsColumnHeader = "Excluded URLs";
	public const string RowNumberColumnName = "Column1";
	public const string ContactColumnHeader = "Contact";
	public const string KindColumnHeader = "Kind";
	public const string PageTitleColumnHeader = "Page title";
	public const string PageColumnHeader = "Page";
	public const string ErrorCode1012 = "Error Code: 1012  ";
	public const string ErrorCode1013 = "Error Code: 1013  ";
	public const string LocalFilesColumnHeader = "Headers";
	public const string ErrorCode1014 = "Error Code: 1014  ";
	public const string ErrorCode1015 = "Error Code: 1015  ";
	public const string SearchTermsPlaceholderMarker = "Paste your search terms here";

	// BrowserForm.Setup.cs: start-up helpers, firewall, COM registration, excluded-URL list, pasted lines
	public const string NoCategoryItem = "No Category";
	public const string CategoriesIniPath = "Data/Categories.ini";
	public const string HashSign = "#";
	public const string Semicolon = ";";
	public const string ErrorCode1016 = "Error Code: 1016  ";
	public const string VersionQuery = "SELECT * FROM Win32_OperatingSystem";
	public const string VersionPropertyName = "Version";
	public const string ErrorCode1017 = "Error Code: 1017  ";
	public const string ToolTipTitle = "Help";
	public const string AddTermsToolTip = "Add the pasted lines to the search list";
	public const string ImportTermsToolTip = "Load lines from a text file";
	public const string WholeWebsiteToolTip = "Tick to use this option";
	public const string CrawlDepthLabelToolTip = "One search term per line";
	public const string CrawlDepthToolTip = "Number of pages to take from each source";
	public const string ErrorCode1018 = "Error Code: 1018  ";
	public const string FirewallRuleProgId = "HNetCfg.FWRule";
	public const string FirewallInterfaceTypes = "All";
	public const string FirewallPolicyProgId = "HNetCfg.FwPolicy2";
	public const string HelpUrl = "http://127.0.0.1:8080/help";
	public const string ErrorCode1019 = "Error Code: 1019  ";
	public const string SourcesIniPath = "Data/Sources.ini";
	public const string SearchSourceKeyword = "Search";
	public const string MapsSourceKeyword = "Maps";
	public const string DirectorySourceKeyword = "Directory";
	public const string SocialSourceKeyword = "Social";
	public const string NewsSourceKeyword = "News";
	public const string JobsSourceKeyword = "Jobs";
	public const string ForumSourceKeyword = "Forum";
	public const string ShopSourceKeyword = "Shop";
	public const string SourceDescriptionKey = "Description";
	public const string SourceUrlKey = "Url";
	public const string TrueText = "True";
	public const string SourceVisibleKey = "Visible";
	public const string ErrorCode1020 = "Error Code: 1020  ";
	public const string ErrorCode1021 = "Error Code: 1021  ";
	public const string ElevationCaptionPrefix = "Administrator rights needed: [";
	public const string ElevationPrompt = "This program needs administrator rights for this step.";
	public const string ElevationQuestion = "Click 'Yes' to restart the program as administrator or 'No' to skip.";
	public const string RunAsVerb = "runas";
	public const string ErrorCode1022 = "Error Code: 1022  ";
	public const string CrawlerClassId = "805C0A85-8E34-4A02-8967-76C3310F1EBD";
	public const string RegisterScriptFileName = "/LL_register.ur";
	public const string RegisterCommandPrefix = @"C:\Windows\Microsoft.NET\Framework\v4.0.30319\RegAsm.exe ";
	public const string RegisterCommandSuffix = " /codebase";
	public const string RegisterScriptRunName = "/RunScript.cmd";
	public const string RegisterScriptCheckName = "/LL_register.ur";
	public const string RegisterScriptDeleteName = "/LL_register.ur";
	public const string CrawlerClassIdRetry = "99385EC4-FFD6-477E-B2BB-2E3E121400C6";
	public const string RegisterFailedMessage = " could not be loaded as a COM component.";
	public const string RegisterManualHint = "Run this command as administrator to register it:";
	public const string LinkPattern = @"(?<=<a\s*?href=(?:'|""))[^'""]*?(?=(?:'|""))";
	public const string ErrorCode1023 = "Error Code: 1023  ";
	public const string WhitespacePattern = @"\s+";
	public const string HttpPrefix = "http://";
	public const string HttpsPrefix = "https://";
	public const string UrlPattern = @"https?://(?!.*https?://)[\w\-.~%/:@!$'()*+,;=?#|]+";
	public const string InvalidOrDuplicateMessage = "Duplicate or invalid URLs found.\r\nThese URLs are ignored.";
	public const string ErrorCode1024 = "Error Code: 1024  ";
	public const string TextFileFilter = "Text File (*.txt)|*.txt|All files (*.*)|*.*";
	public const string LoadingText = "Loading URLs, please wait";
	public const string ImportUrlPattern = @"^http(s)?://[\w+&@#/%?=~_|!:,.;-]*[\w+@#/%=~_|-]$";
	public const string ImportedCountSuffix = " URLs loaded from the file, please wait";
	public const string NothingToExportMessage = "The URL list is empty.";
	public const string StartButtonText = "Start";
	public const string ExportErrorSource = "  Inner Error: ";
	public const string ExportErrorText = "Error Code: 1025  ";
	public const string ErrorCode1026 = "Error Code: 1026  ";
	public const string ClearCaption = "Delete these URLs?";
	public const string PhoneEditionClearCaption = "Clear the list?";
	public const string ClearConfirmMessage = "Click 'Yes' to clear the URL list";
	public const string ErrorCode1027 = "Error Code: 1027  ";
	public const string ErrorCode1028 = "Error Code: 1028  ";
	public const string ErrorCode1029 = "Error Code: 1029  ";
	public const string ProxyTestUserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";
	public const string ProxyTestAccept = "text/html, application/xhtml+xml, */*";
	public const string ErrorCode1030 = "Error Code: 1030  ";
	public const string EmailLocalPartPattern = "^(.*?)@";
	public const string ErrorCode1031 = "Error Code: 1031  ";

	// BrowserForm.CrawlRun.cs: crawler set-up, menus, stop/pause/resume (the captions agree so the toggle works)
	public const string DefaultContentTypes = "text/html, text/plain, application/pdf, application/vnd.openxmlformats-officedocument.wordprocessingml.document, application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
	public const string PdfContentTypeEntry = ", application/pdf";
	public const string OfficeContentTypeEntries = ", application/vnd.openxmlformats-officedocument.wordprocessingml.document, application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
	public const string RobotsUserAgent = "Crawler";
	public const string AddingProxyStatus = "Adding proxy servers...";
	public const string ClientExtensionKey = "Client";
	public const string ClientExtensionValue = "BrowserForm";
	public const string VersionExtensionKey = "Version";
	public const string ProgramVersion = "1.0";
	public const string ErrorCode1032 = "Error Code: 1032  ";
	public const string InvalidUrlPrefix = "The address \"";
	public const string InvalidUrlSuffix = "\" is not a valid URL: ";
	public const string LineBreakPattern = @"\r?\n";
	public const string CarriageReturn = "\r";
	public const string ErrorCode1033 = "Error Code: 1033  ";
	public const string ErrorCode1034 = "Error Code: 1034  ";
	public const string ErrorCode1035 = "Error Code: 1035  ";
	public const string ErrorCode1036 = "Error Code: 1036  ";
	public const string EmailModeName = "e-mail search";
	public const string PhoneModeName = "phone search";
	public const string StopCaptionEmail = "Stop e-mail search";
	public const string StopCaptionPhone = "Stop phone search";
	public const string StopConfirmPrefix = "Do you want to stop the ";
	public const string StopConfirmSuffix = "?";
	public const string ResumeCaption = "Resume";
	public const string PauseCaption = "Pause";
	public const string StoppingMessage = "Stopping, please wait...";
	public const string ErrorCode1037 = "Error Code: 1037  ";
	public const string ErrorCode1038 = "Error Code: 1038  ";
	public const string ErrorCode1039 = "Error Code: 1039  ";
	public const string ErrorCode1040 = "Error Code: 1040  ";
	public const string ErrorCode1041 = "Error Code: 1041  ";
	public const string ErrorCode1042 = "Error Code: 1042  ";
	public const string EmptyUrlMessage = "The URL is empty.";
	public const string NoUrlCaption = "No URL";
	public const string NoUrlMessage = "Please enter a URL.";
	public const string ErrorCode1043 = "Error Code: 1043  ";
	public const string ErrorCode1044 = "Error Code: 1044  ";

	// BrowserForm.HtmlAndPhoneChecks.cs: HTML cleaning, duplicate keys, date and phone checks
	public const string ErrorCode1045 = "Error Code: 1045  ";
	public const string StyleAndScriptBlockPattern = "<style.*?</style>|<script.*?</script>";
	public const string ScriptBlockPattern = "<script.*?</script>";
	public const string StyleBlockPattern = "<style.*?</style>";
	public const string HtmlCommentPattern = "<!--.*?-->";
	public const string AnchorXPath = "//a";
	public const string HrefAttribute = "href";
	public const string Space = " ";
	public const string HtmlTagPattern = "<[^>]*>";
	public const string HtmlCommentPatternSingleline = "(?s)<!--.*?-->";
	public const string NonDigitOrPlusPattern = @"[^\d+]";
	public const string PhoneSeparatorCharsPattern = @"[\s\-\.\(\)/]";
	public const string NonDigitPattern = @"\D";
	public const string DoubleZeroPrefix = "00";
	public const string BracketedPlusPrefix = "(+";
	public const string BracketedDoubleZeroPrefix = "(00";
	public const string TelPrefix = "tel:";
	public const string TelDotPrefix = "tel.";
	public const string PhoneLabelPrefix = "phone:";
	public const string PhLabelPrefix = "ph:";
	public const string FaxLabelPrefix = "fax:";
	public const string MobileLabelPrefix = "mobile:";
	public const string HyphenSeparatorPattern = "-";
	public const string DotSeparatorPattern = @"\.";
	public const string SpaceSeparatorPattern = " ";

	// BrowserForm.Extractors.cs: phone and e-mail extractors, per-domain limits
	public const string AmpCharRef = "&#38;";
	public const string AmpEntity = "&amp;";
	public const string AposCharRef = "&#39;";
	public const string EncodedSpace = "%20";
	public const string GtCharRef = "&#62;";
	public const string GtEntity = "&gt;";
	public const string LtCharRef = "&#60;";
	public const string LtEntity = "&lt;";
	public const string QuoteEntity = "&quot;";
	public const string DoubleQuote = "\"";
	public const string SlashCharRef = "&#47;";
	public const string NbspEntity = "&nbsp;";
	public const string NonPhoneCharPattern = @"[^\d\+\-\.\(\) ]";
	public const string PhoneSplitPattern = @"\+?\(?\d{1,4}\)?[\-\. ]?\d{2,4}[\-\. ]?\d{2,4}[\-\. ]?\d{0,4}";
	public const string LeadingPlusPattern = @"^\+";
	public const string NonDigitOrPlusPatternEscaped = @"[^\d\+]";
	public const string ZeroWidthSpace = "\u200b";
	public const string UrlSchemeMarker = "://";
	public const string AtPlaceholder = "[at]";
	public const string AtSign = "@";
	public const string EmailPattern = @"[a-zA-Z0-9._%+\-]+@[a-zA-Z0-9.\-]+\.[a-zA-Z]{2,}";
	public const string DomainResultLimitPrefix = "Result limit of ";
	public const string DomainLimitSuffix = " reached: this domain is no longer crawled";
	public const string DomainPageLimitPrefix = "Page limit of ";

	// BrowserForm.PagePipeline.cs: page pipeline, document types, search-engine pages
	public const string EmailDomainPattern = @"@(?<domain>[a-z0-9\-]+(\.[a-z0-9\-]+)*\.[a-z]{2,})";
	public const string DomainGroup = "domain";
	public const string EmbeddedUrlMarker = "=http";
	public const string CalltoPrefix = "callto:";
	public const string PdfContentType = "application/pdf";
	public const string PdfReadFailed = "Could not read text from the PDF file";
	public const string WordContentType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
	public const string WordReadFailed = "Could not read text from the Word document";
	public const string ExcelContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
	public const string ExcelReadFailed = "Could not read text from the Excel workbook";
	public const string EmptyContent = "The page has no content";
	public const string NoCrawledPage = "No page was crawled";
	public const string NoResponse = "No response";
	public const string PageProcessingFailed = "The page could not be processed";
	public const string SearchEngineLinkQueued = "Search engine link queued";
	public const string BlockedSearchPage = "The search engine blocked this request";
	public const string BodyTagName = "body";
	public const string SearchKeywordPrefix = "http://127.0.0.1";
	public const string SearchBlockId = "search";
	public const string ResultsBlockId = "results";
	public const string SourceCaptured = "Search page source captured";
	public const string SourceMissing = "Search page source not available, the raw page is used";

	// BrowserForm.Layout.cs: layout, log list, elapsed time, connection state
	public const string ErrorCode1046 = "Error Code: 1046  ";
	public const string ErrorCode1701 = "Error Code: 1701  ";
	public const string LogTimeColumn = "Time";
	public const string LogMessageColumn = "Message";
	public const string LogFileName = "Log.txt";
	public const string ErrorCode1702 = "Error Code: 1702  ";
	public const string ElapsedTimeFormat = "{0:00}:{1:00}:{2:00}";
	public const string ConnectionLostText = "Internet connection lost, the crawl is paused";
	public const string ConnectedText = "Connected";
	public const string HashMarker = "#";
	public const string HashErrorPrefix = "Error Code: 1703  ";
	public const string HashErrorSource = "  Inner Error: ";
	public const string HexErrorPrefix = "Error Code: 1704  ";
	public const string HexErrorSource = "  Inner Error: ";
	public const string WmiErrorValue = "Unknown";

	// BrowserForm.StartSearch.cs: start of a search: gates, sources, filter lists, keep-results prompts
	public const string StopButtonText = "Stop";
	public const string LicenseErrorCaption = "Licence";
	public const string TrialExpiredCaption = "Trial expired";
	public const string TrialExpiredHint = "Please register to continue searching.";
	public const string TrialExpiredText = "The trial period of this program has ended.";
	public const string NoInternetText = "No internet connection was found. Please check your connection and try again.";
	public const string NoInternetCaption = "No internet connection";
	public const string NoInputRowsText = "Please add at least one search term.";
	public const string NoSourceSelectedText = "Please tick at least one source.";
	public const string SourceBasic = "Basic";
	public const string SkippedRowMarker = "[skip]";
	public const string SourceDetailed = "Detailed";
	public const string SourceAltDetailed = "Extended";
	public const string SourceShort = "Short";
	public const string SourceRegion = "Region";
	public const string SourceLocale = "Locale";
	public const string SourceSpaced = "Spaced";
	public const string SourcePaged = "Paged";
	public const string KeywordCleanupPattern = @"[^\w\s]";
	public const string KeywordMarker = "+";
	public const string LocationRequiredCaption = "Location required";
	public const string LocationRequiredText = "Please enter at least one state, city or zip code.";
	public const string LocationMissingCaption = "Location missing";
	public const string LocationMissingText = "No state, city or zip code was entered, so the search cannot start.";
	public const string NoSearchItemsText = "There is nothing to search for.";
	public const string MinDigitsPatternPrefix = @"(\D*\d){";
	public const string MinDigitsPatternSuffix = ",}";
	public const string ExcludedTermsSeparator = @"[\r\n,;]+";
	public const string PhonePatternPrefix = "(?:";
	public const string PhonePatternSuffix = @")?\+?\(?\d[\d \-\.\(\)/]{5,}\d";
	public const string SharedFileName = "Data/Shared.txt";
	public const string EscapedEquals = @"\=";
	public const string SearchingStatus = "Searching...";
	public const string KeepResultsCaption = "Keep previous results";
	public const string KeepResultsSuffix = " results of the last search?";
	public const string KeywordsChangedText = "The search terms have changed. Keep the ";
	public const string KeepResultsText = "Keep the ";
	public const string SameKeywordsText = "The search terms are the same as last time. Keep the ";
	public const string TabChangedText = "Another tab is selected. Keep the ";
	public const string ResultLogFileName = "Results.txt";
	public const string StartErrorText = "The search could not be started: ";

	// BrowserForm.Toolbar.cs: backup of the result log, export, registration and online check, settings reset
	public const string BackupFolderName = "Backup";
	public const string BackupFilePrefix = "Backup/Results_";
	public const string TxtExtension = ".txt";
	public const string TxtFilePattern = "*.txt";
	public const string DeleteBackupsErrorFormat = "Could not delete old backups: {0}";
	public const string ErrorCode1047 = "Error Code: 1047  ";
	public const string ControlCharsPattern = @"[\x00-\x08\x0B\x0C\x0E-\x1F]";
	public const string RowLabel = "Row: ";
	public const string WritingFileStatus = "Writing the file...";
	public const string cErrorCaption = "Licence";
	public const string cRegisterCaption = "Trial expired";
	public const string cRegisterMsg = "The trial period of this program has ended.";
	public const string cRegisterMsg2 = "Please register to export the results.";
	public const string NoResultsToExportText = "There are no results to export.";
	public const string ExportRunningText = "An export is already running, please wait until it ends.";
	public const string ExportRunningCaption = "Export running";
	public const string cInvalidSession = "Export is not available in this session.";
	public const string cInvalidSessionCaption = "Export";
	public const string ExportFormatsFilter = "Excel Workbook (*.xlsx)|*.xlsx|Text File (*.txt)|*.txt|CSV File (*.csv)|*.csv";
	public const string XlsxExtension = ".xlsx";
	public const string SavingExcelStatus = "Saving the Excel file, please wait...";
	public const string RowNumberHeader = "No.";
	public const string PleaseWait = "Please wait...";
	public const string ErrorStatus = "Error";
	public const string TextFileSavedText = "The text file has been saved.";
	public const string FileSavedText = "The file has been saved.";
	public const string ExportErrorCaption = "Export error";
	public const string ErrorCode1048 = "Error Code: 1048  ";
	public const string ClearResultsQuestion = "Do you want to clear all results?";
	public const string ClearResultsCaption = "Clear results";
	public const string CautionCaption = "Caution";
	public const string HelpNotOpenedText = "The help could not be opened.";
	public const string CSETTING = "Upgrade";
	public const string CMSDAPP = "Register Phone Number Search";
	public const string cREGUSER = "Register";
	public const string cROW = ". Enter a new key to upgrade.";
	public const string cSuccess = "Registered at level ";
	public const string cInner = "  Inner Error: ";
	public const string cRegError = "Error Code: 1049  ";
	public const string cACCEPT = "Accept";
	public const string vACCEPT = "text/plain";
	public const string DOCONN = "http://127.0.0.1:8080/check?email=";
	public const string DataConn = "http://127.0.0.1:8081/check?email=";
	public const string DataTRIAL = "http://127.0.0.1:8081/check?trial=1&email=";
	public const string DoTRIAL = "http://127.0.0.1:8080/check?trial=1&email=";
	public const string REDIRECTDOWNLOADLINK = "&edition=email";
	public const string eMaillink = "&edition=phone";
	public const string fullTCONN = "&worker=";
	public const string cURL = "|";
	public const string eLINE = "\n";
	public const string cBLOCKED = "BLOCKED";
	public const string cCSASTOP = "CSASTOP";
	public const string cSTOP = "STOP";
	public const string cTRIALACTION = "TRIALACTION";
	public const string cTRIALEXPIRED = "TRIALEXPIRED";
	public const string cURLSET = "URLSET";
	public const string cValDel = "The online check failed: ";
	public const string DeleteSettingsCaption = "Delete settings";
	public const string DeleteSettingsText = "This deletes the saved settings of the program.";
	public const string ContinueQuestion = "Do you want to continue?";
	public const string WriteUtf8Key = "WriteUTF8";
	public const string SettingsResetText = "The settings have been reset.";
	public const string CloseProgramQuestion = "Do you want to close the program now?";
	public const string CloseProgramCaption = "Close the program";
	public const string QuitCaption = "Quit";
	public const string FalseText = "False";
	public const string ErrorCode1050 = "Error Code: 1050  ";
	public const string ErrorCode1051 = "Error Code: 1051  ";

	// BrowserForm.Files.cs: link database (links.db of stubs/Abot), result log, list file, data folders
	public const string chv = "Export of the link database is not available in this session.";
	public const string ᢈᙏ = "Export";
	public const string LinkDatabaseFileName = "links.db";
	public const string SqliteDataSourcePrefix = "Data Source=";
	public const string SqliteVersionSuffix = ";Version=3;";
	public const string LinksTableName = "links";
	public const string SelectUrlFromSql = "SELECT url FROM ";
	public const string ᢖᙏ = "Licence";
	public const string ᢀᙏ = "The trial period of this program has ended.";
	public const string ᢙᙏ = "Trial expired";
	public const string ᢚᙏ = "Please register to export the links.";
	public const string LinksExportFileName = "Links.txt";
	public const string ExportingLinksStatus = "Exporting links, please wait...";
	public const string UrlColumnName = "url";
	public const string NewLine = "\r\n";
	public const string ExportFinishedStatus = "Export finished";
	public const string NotepadExe = "notepad.exe";
	public const string FileNotFoundText = "File not found: ";
	public const string ErrorCode1052 = "Error Code: 1052  ";
	public const string StatsFileName = "Stats.txt";
	public const string LoadingResultsStatus = "Loading saved results, please wait...";
	public const string ResultsLoadedStatus = "Saved results loaded";
	public const string ResultsLoadFailedStatus = "The saved results could not be loaded";
	public const string CountLinksSql = "SELECT COUNT(*) FROM links";
	public const string CountCrawledLinksSql = "SELECT COUNT(*) FROM links WHERE crawled=1";
	public const string PhoneEditionFolderName = "PhoneSearch";
	public const string PathSeparator = "/";
	public const string ListsFileName = "Lists.txt";
	public const string SearchListHeader = "[Search List]";
	public const string ListFieldSeparator = "ᙵ";
	public const string ListRecordSeparator = "\u001e";
	public const string ExcludedUrlsHeader = "[Excluded URLs]";
	public const string HelpPageErrorText = "The help page could not be opened: ";
	public const string ᤒᙏ = "More than 50 search terms are being imported. Do you want to import the rest?";
	public const string ᤔᙏ = "Import";
	public const string ErrorCode1053 = "Error Code: 1053  ";
	public const string NetworkCheckHost = "localhost";
	public const string VerifyDomainsText = "The e-mail domains of the results will now be checked. This can take a while.";
	public const string VerifyDomainsCaption = "Verify e-mail domains";
	public const string VerifyingDomainsStatus = "Verifying e-mail domains, please wait...";
	public const string HostNamePattern = @"^[a-z0-9_-]+(\.[a-z0-9_-]+)*$";
	public const string SansSerifFontName = "Microsoft Sans Serif";

	// BrowserForm.RequestHandler.cs: names handed to the licence object
	public const string DefaultName = "EmailSearch";
	public const string AlternateName = "PhoneSearch";

	// BrowserForm.Nested.cs: search URL templates, busy state, domain verification, update notice
	public const string RetryErrorMessage = "The search source refused the connection several times. Please try again later.";
	public const string ConnectionErrorMessage = "Could not connect to the search source. Please try again later.";
	public const string ExtraToken = "{extra}";
	public const string PageToken = "{page}";
	public const string QueryToken = "{query}";
	public const string OptionToken = "{option}";
	public const string OptionAllValue = "all";
	public const string SearchButtonText = "Search";
	public const string VerifyingEmailLabel = "Checking e-mail: ";
	public const string CheckedCountLabel = "Checked: ";
	public const string InvalidDomainsLabel = "Invalid domains: ";
	public const string RecheckingEmailLabel = "Rechecking e-mail: ";
	public const string RecheckedCountLabel = "Rechecked: ";
	public const string RemovingEmailLabel = "Removing e-mail: ";
	public const string RemovedCountLabel = "Removed: ";
	public const string VerifyDomainsButtonText = "Verify Domains";
	public const string RemovedOfText = " rows removed of ";
	public const string VerificationDoneCaption = "Verification finished";
	public const string NewLineFormat = "{0}";
	public const string NewLineToken = @"\n";
	public const string AboutCaption = "About";
	public const string UpdatePromptPrefix = "A new version of this ";
	public const string EditionNoun = "edition";
	public const string ProgramNoun = "program";
	public const string UpdateVersionPrefix = " is available (version ";
	public const string UpdateVersionSuffix = "). Do you want to install it now?";
	public const string UpdateCaption = "Update";
	public const string UpdaterIniFile = "Updater.ini";
	public const string UpdateUrlKey = "Url";
	public const string UpdateSection = "Update";
	public const string UpdatePendingKey = "Pending";
	public const string UpdaterExeSource = "Updater/Updater.exe";
	public const string UpdaterFolderPath = "/UpdaterTemp";
	public const string UpdaterFolderName = "UpdaterTemp";
	public const string UpdaterExeTarget = "UpdaterTemp/Updater.exe";
	public const string UpdaterLibrarySource = "Updater/Updater.dll";
	public const string UpdaterLibraryTarget = "UpdaterTemp/Updater.dll";
	public const string UpdaterConfigSource = "Updater/Updater.exe.config";
	public const string UpdaterConfigTarget = "UpdaterTemp/Updater.exe.config";
	public const string UpdaterExePath = "/UpdaterTemp/Updater.exe";
	public const string UpdateErrorCaption = "Update error";
	public const string Empty = "";

	// AboutForm.cs: about box: font settings (same INI as MainForm), captions, control names
	public const string FontNameKey = "FontName";
	public const string FontSettingsSection = "Advanced";
	public const string FontSizeKey = "FontSize";
	public const string PhoneExtractorAboutTitle = "About Phone Number Search";
	public const string PhoneExtractorProductName = "Phone Number Search";
	public const string WebsiteUrl = "http://127.0.0.1:8080/";
	public const string CloseButtonName = "closeButton";
	public const string CloseButtonText = "Close";
	public const string AboutPanelName = "aboutPanel";
	public const string VersionCaptionLabelName = "versionCaptionLabel";
	public const string VersionCaptionText = "Version:";
	public const string ProductCaptionLabelName = "productCaptionLabel";
	public const string ProductCaptionText = "Product:";
	public const string WebsiteCaptionLabelName = "websiteCaptionLabel";
	public const string WebsiteCaptionText = "Website:";
	public const string EmailCaptionLabelName = "emailCaptionLabel";
	public const string EmailCaptionText = "E-mail:";
	public const string WebsiteLabelName = "websiteLabel";
	public const string EmailLabelName = "emailLabel";
	public const string EmailText = "support@localhost";
	public const string NoteLabelName = "noteLabel";
	public const string NoteTextResourceKey = "noteLabel.Text";
	public const string NoteTitleLabelName = "noteTitleLabel";
	public const string NoteTitleText = "Note";
	public const string ProductNameLabelName = "productNameLabel";
	public const string ProductNameText = "E-mail and Phone Search";
	public const string CopyrightLabelName = "copyrightLabel";
	public const string CopyrightText = "All rights reserved.";
	public const string VersionLabelName = "versionLabel";
	public const string AboutFormName = "AboutForm";

	// FrameExtensions.cs: script templates run in the browser frame: every method shares the null-frame message, the
	// parameter name, the script URL and the placeholders below, and gets its script (placeholders filled by Regex.Replace)
	public const string NullFrameMessage = "The frame must not be null.";
	public const string FrameParameterName = "frame";
	public const string FrameScriptUrl = "about:blank";
	public const string IdPlaceholder = "__ID__";
	public const string ClassPlaceholder = "__CLASS__";
	public const string TagPlaceholder = "__TAG__";
	public const string ValuePlaceholder = "__VALUE__";
	public const string XPathPlaceholder = "__XPATH__";
	// ElementExistsById
	public const string ElementExistsByIdScript = "document.getElementById('__ID__') !== null;";
	// ClassExists and HasClassElement
	public const string ClassExistsScript = "document.getElementsByClassName('__CLASS__').length > 0;";
	// ClassHasAttribute
	public const string ClassHasAttributeScript = "(function () { var e = document.getElementsByClassName('__CLASS__'); return e.length > 0 && e[0].hasAttribute('__ATTRIBUTE__'); })();";
	public const string AttributePlaceholder = "__ATTRIBUTE__";
	// SetInputValue
	public const string SetInputValueScript = "(function () { var e = document.getElementsByName('__INPUT__')[0] || document.getElementById('__INPUT__'); if (!e) { return false; } e.value = '__VALUE__'; return true; })();";
	public const string InputPlaceholder = "__INPUT__";
	// HasBody
	public const string HasBodyScript = "document.body !== null;";
	// ClickElementById
	public const string ClickElementByIdScript = "(function () { var e = document.getElementById('__ID__'); if (!e) { return false; } e.click(); return true; })();";
	// ClickLink
	public const string ClickLinkScript = "(function () { var a = document.getElementsByTagName('a'); for (var i = 0; i < a.length; i++) { if (a[i].href === '__LINK__' || a[i].textContent.trim() === '__LINK__') { a[i].click(); return true; } } return false; })();";
	public const string LinkPlaceholder = "__LINK__";
	// TagHasClass
	public const string TagHasClassScript = "(function () { var e = document.getElementsByTagName('__TAG__'); for (var i = 0; i < e.length; i++) { if (e[i].classList.contains('__CLASS__')) { return true; } } return false; })();";
	// TagClassExists
	public const string TagClassExistsScript = "document.querySelector('__TAG__.__CLASS__') !== null;";
	// HasNestedTagWithClass
	public const string NestedTagWithClassScript = "document.querySelector('__TAG__.__CLASS__ __INNERTAG__') !== null;";
	public const string InnerTagPlaceholder = "__INNERTAG__";
	// GetDocumentContent
	public const string DocumentOuterHtmlScript = "document.documentElement.outerHTML;";
	// GetElementTextById
	public const string ElementTextByIdScript = "(function () { var e = document.getElementById('__ID__'); return e ? e.innerText : ''; })();";
	// GetTextByTag
	public const string TextByTagScript = @"(function () { var e = document.getElementsByTagName('__TAG__'); var t = []; for (var i = 0; i < e.length; i++) { t.push(e[i].innerText); } return t.join('\n'); })();";
	// GetValueById
	public const string ValueByIdScript = "(function () { var e = document.getElementById('__ID__'); if (!e) { return ''; } return e.value !== undefined ? String(e.value) : e.innerText; })();";
	// ScrollBy
	public const string ScrollByScript = "(function () { window.scrollBy(__SCROLL__); return true; })();";
	public const string ScrollPlaceholder = "__SCROLL__";
	public const string ScrollXArgument = "0, ";
	// ClassIsVisible
	public const string ClassIsVisibleScript = "(function () { var e = document.querySelector(__SELECTOR__); return e !== null && e.offsetParent !== null; })();";
	public const string SelectorPlaceholder = "__SELECTOR__";
	public const string ClassSelectorStart = "'.";
	public const string ClassSelectorEnd = "'";
	// GetDocumentTitle
	public const string DocumentTitleScript = "document.title;";
	// GetPageUrl
	public const string PageUrlScript = "window.location.href;";
	// GetTextByClassAndTag
	public const string TextByClassAndTagScript = "(function () { var e = document.querySelector('__TAG__.__CLASS__'); return e ? e.innerText : ''; })();";
	// GetFirstClassValue
	public const string FirstClassValueScript = "(function () { var e = document.getElementsByClassName('__CLASS__'); if (e.length === 0) { return ''; } return e[0].value !== undefined ? String(e[0].value) : e[0].innerText; })();";
	// GetClassInnerHtml
	public const string ClassInnerHtmlScript = "(function () { var e = document.getElementsByClassName('__CLASS__'); return e.length > 0 ? e[0].innerHTML : ''; })();";
	// GetClassOuterHtml
	public const string ClassOuterHtmlScript = "(function () { var e = document.getElementsByClassName('__CLASS__'); return e.length > 0 ? e[0].outerHTML : ''; })();";
	// GetElementClassById
	public const string ElementClassByIdScript = "(function () { var e = document.getElementById('__ID__'); return e ? e.className : ''; })();";
	// IsClassChecked
	public const string ClassCheckedScript = "(function () { var e = document.getElementsByClassName('__CLASS__'); return e.length > 0 && e[0].checked === true; })();";
	// IsClassDisabled
	public const string ClassDisabledScript = "(function () { var e = document.getElementsByClassName('__CLASS__'); return e.length > 0 && e[0].disabled === true; })();";
	// GetSelectedText
	public const string SelectedTextScript = "window.getSelection().toString();";
	// GetCookies
	public const string CookiesScript = "document.cookie;";
	// GetLocalStorage
	public const string LocalStorageScript = "JSON.stringify(window.localStorage);";
	// GetSessionStorage
	public const string SessionStorageScript = "JSON.stringify(window.sessionStorage);";
	// HasFocus
	public const string HasFocusScript = "document.hasFocus();";
	// GetActiveElementId
	public const string ActiveElementIdScript = "document.activeElement ? document.activeElement.id : '';";
	// GetWindowName
	public const string WindowNameScript = "window.name;";
	// GetUserAgent
	public const string UserAgentScript = "navigator.userAgent;";
	// GetLanguage
	public const string LanguageScript = "navigator.language;";
	// GetDocumentCharset
	public const string DocumentCharsetScript = "document.characterSet;";
	// GetReferrer
	public const string ReferrerScript = "document.referrer;";
	// GetAttributeByIdAndClass
	public const string HrefByIdAndClassScript = "(function () { var e = document.getElementById('__ID__'); if (!e) { return null; } var c = e.getElementsByClassName('__CLASS__'); return c.length > 0 ? c[0].getAttribute('href') : null; })();";
	// IsPageLoaded
	public const string PageLoadedScript = "document.readyState === 'complete';";
	// CountElements
	public const string CountElementsScript = "document.getElementsByTagName('*').length;";
	// CountLinks
	public const string CountLinksScript = "document.links.length;";
	// GetTextByAttribute
	public const string TextByAttributeScript = "(function () { var e = document.querySelector('[__NAME__=\"__VALUE__\"]'); return e ? e.innerText : null; })();";
	public const string AttributeNamePlaceholder = "__NAME__";
	// GetTextByXPath
	public const string TextByXPathScript = "(function () { var n = document.evaluate(\"__XPATH__\", document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue; return n ? n.textContent : null; })();";
	// GetBodyText
	public const string BodyTextScript = "document.body ? document.body.innerText : '';";
	// GetHeadHtml
	public const string HeadHtmlScript = "document.head ? document.head.innerHTML : '';";
	// GetBodyHtml
	public const string BodyHtmlScript = "document.body ? document.body.innerHTML : '';";
	// XPathExists
	public const string XPathExistsScript = "document.evaluate(\"__XPATH__\", document, null, XPathResult.FIRST_ORDERED_NODE_TYPE, null).singleNodeValue !== null;";
	// BrowserForm.Members.cs: the Local Files tab's button
	public const string AddFolderQuestion = "Add a whole folder, with its subfolders? (No picks files.)";
	public const string AddLocalFilesTitle = "Local files";
	public const string LocalFilesFilter = "Documents (*.txt;*.htm;*.html;*.csv;*.pdf;*.docx;*.xlsx)|*.txt;*.htm;*.html;*.csv;*.pdf;*.docx;*.xlsx|All files (*.*)|*.*";
}
