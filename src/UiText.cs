// String table of the BrowserForm program (BrowserForm*.cs, AboutForm.cs, FrameExtensions.cs, MainForm.cs).
// Paths use "/" as separator; addresses the program calls point at 127.0.0.1; the link database is
// stubs/Abot's links.db (table links).
public static class UiText
{
	// BrowserForm.cs: constructor: placeholder, edition captions, firewall INI flag, column headers
	public const string ᝨᙘ = "Paste your search terms here, one per line";
	public const string ᝪᙘ = "|";
	public const string ᝬᙘ = @"(\D*\d){7,}";
	public const string ᝮᙘ = @"\+?\(?\d[\d \-\.\(\)/]{5,}\d";
	public const string ᝰᙘ = "Results";
	public const string bnh = "Error Code: 1001  ";
	public const string គᙘ = "  Inner Error: ";
	public const string ងᙘ = "Crawler.dll";
	public const string ឆᙘ = "Phone Number Search";
	public const string ឈᙘ = "Phone numbers found";
	public const string ដᙘ = "Phone numbers";
	public const string មᙘ = "Too many copies of this program are running. This copy will now close.";
	public const string bni = "  Inner Error: ";
	public const string ណᙘ = "Error Code: 1002  ";
	public const string ធᙘ = "Error Code: 1003  ";
	public const string បᙘ = "  Inner Error: ";
	public const string កᙘ = "SetupRule";
	public const string ពᙘ = "Firewall";
	public const string យᙘ = "Data/Settings.ini";
	public const string រᙘ = "1";
	public const string ឞᙘ = ".exe";
	public const string ហᙘ = "1";
	public const string អᙘ = "Firewall";
	public const string ឤᙘ = "SetupRule";
	public const string ឦᙘ = "0";
	public const string ឨᙘ = "Data/Settings.ini";
	public const string ឪᙘ = "Error Code: 1004  ";
	public const string ឬᙘ = "  Inner Error: ";
	public const string ឮᙘ = "Error Code: 1005  ";
	public const string ឰᙘ = "  Inner Error: ";
	public const string ឲᙘ = "• ";
	public const string bnl = "• ";
	public const string bnn = "• ";
	public const string bnp = "• ";
	public const string bnr = "• ";
	public const string bnt = "• ";
	public const string bnv = "• ";
	public const string bnx = "• ";
	public const string bnz = "• ";
	public const string bob = "Error Code: 1006  ";
	public const string bod = "  Inner Error: ";
	public const string boe = "Error Code: 1007  ";
	public const string bog = "  Inner Error: ";
	public const string boi = "Error Code: 1008  ";
	public const string bok = "  Inner Error: ";
	public const string bom = "Error Code: 1009  ";
	public const string boo = "  Inner Error: ";
	public const string boq = "5";
	public const string bos = "Error Code: 1010  ";
	public const string bou = "  Inner Error: ";
	public const string bow = ";";
	public const string boy = "|";
	public const string bpa = "Keyword";
	public const string bpc = "Search Term";
	public const string bpe = "Category";
	public const string bpf = "Location";
	public const string bph = "Source";
	public const string bpj = "Description";
	public const string bpl = "Url Template";
	public const string bpn = "Error Code: 1011  ";
	public const string bpp = "  Inner Error: ";
	public const string bpr = "Export";
	public const string bpt = "FilterIndex";
	public const string ᠾᙘ = "Data/Settings.ini";
	public const string bpw = "Excluded URLs";
	public const string bpy = "Column1";
	public const string bqa = "Contact";
	public const string bqb = "Kind";
	public const string bqd = "Page title";
	public const string bqf = "Page";
	public const string bqh = "Error Code: 1012  ";
	public const string ᠠᙘ = "  Inner Error: ";
	public const string ᠢᙘ = "Error Code: 1013  ";
	public const string ᠤᙘ = "  Inner Error: ";
	public const string ᠦᙘ = "Headers";
	public const string ᠨᙘ = "Error Code: 1014  ";
	public const string ᠪᙘ = "  Inner Error: ";
	public const string ᠬᙘ = "Error Code: 1015  ";
	public const string ᝦᙘ = "Paste your search terms here";

	// BrowserForm.2.cs: start-up helpers, firewall, COM registration, excluded-URL list, pasted lines
	public const string DefaultCategoryItem = "No Category";
	public const string CategoriesFileName = "Data/Categories.ini";
	public const string CategoryExcludeMarkerFirst = "#";
	public const string CategoryExcludeMarkerSecond = ";";
	public const string LoadCategoriesErrorSource = "  Inner Error: ";
	public const string LoadCategoriesErrorText = "Error Code: 1016  ";
	public const string VersionQuery = "SELECT * FROM Win32_OperatingSystem";
	public const string VersionPropertyName = "Version";
	public const string VersionCheckErrorSource = "  Inner Error: ";
	public const string VersionCheckErrorText = "Error Code: 1017  ";
	public const string ToolTipTitle = "Help";
	public const string AddButtonToolTip = "Add the pasted lines to the search list";
	public const string BrowseButtonToolTip = "Load lines from a text file";
	public const string CheckBoxToolTip = "Tick to use this option";
	public const string HintLabelToolTip = "One search term per line";
	public const string SourceComboToolTip = "Number of pages to take from each source";
	public const string ToolTipsErrorSource = "  Inner Error: ";
	public const string ToolTipsErrorText = "Error Code: 1018  ";
	public const string FirewallRuleProgId = "HNetCfg.FWRule";
	public const string FirewallInterfaceTypes = "All";
	public const string FirewallPolicyProgId = "HNetCfg.FwPolicy2";
	public const string HelpFileName = "http://127.0.0.1:8080/help";
	public const string HelpErrorSource = "  Inner Error: ";
	public const string HelpErrorText = "Error Code: 1019  ";
	public const string ConfigFileName = "Data/Sources.ini";
	public const string IconKeywordFive = "Search";
	public const string IconKeywordNine = "Maps";
	public const string IconKeywordThree = "Directory";
	public const string IconKeywordTen = "Social";
	public const string IconKeywordZero = "News";
	public const string IconKeywordTwo = "Jobs";
	public const string IconKeywordSix = "Forum";
	public const string IconKeywordSeven = "Shop";
	public const string ConfigKeyFirst = "Description";
	public const string ConfigKeySecond = "Url";
	public const string EnabledDefault = "True";
	public const string EnabledKey = "Visible";
	public const string SettingsFileName = "Data/Settings.ini";
	public const string EnabledValue = "True";
	public const string ConfigListErrorSource = "  Inner Error: ";
	public const string ConfigListErrorText = "Error Code: 1020  ";
	public const string AdminCheckErrorSource = "  Inner Error: ";
	public const string AdminCheckErrorText = "Error Code: 1021  ";
	public const string ElevationCaptionPrefix = "Administrator rights needed: [";
	public const string ElevationPrompt = "This program needs administrator rights for this step.";
	public const string ElevationQuestion = "Click 'Yes' to restart the program as administrator or 'No' to skip.";
	public const string RunAsVerb = "runas";
	public const string ElevationErrorSource = "  Inner Error: ";
	public const string ElevationErrorText = "Error Code: 1022  ";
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
	public const string NewLinksErrorSource = "  Inner Error: ";
	public const string NewLinksErrorText = "Error Code: 1023  ";
	public const string SeparatorPattern = @"\s+";
	public const string DefaultScheme = "http://";
	public const string HttpPrefix = "http://";
	public const string HttpsPrefix = "https://";
	public const string UrlPattern = @"https?://(?!.*https?://)[\w\-.~%/:@!$'()*+,;=?#|]+";
	public const string InvalidOrDuplicateMessage = "Duplicate or invalid URLs found.\r\nThese URLs are ignored.";
	public const string AddExcludedErrorSource = "  Inner Error: ";
	public const string AddExcludedErrorText = "Error Code: 1024  ";
	public const string TextFileFilter = "Text File (*.txt)|*.txt|All files (*.*)|*.*";
	public const string ImportSeparatorPattern = @"\s+";
	public const string LoadingText = "Loading URLs, please wait";
	public const string ImportDefaultScheme = "http://";
	public const string ImportHttpPrefix = "http://";
	public const string ImportHttpsPrefix = "https://";
	public const string ImportUrlPattern = @"^http(s)?://[\w+&@#/%?=~_|!:,.;-]*[\w+@#/%=~_|-]$";
	public const string ImportedCountSuffix = " URLs loaded from the file, please wait";
	public const string NothingToExportMessage = "The URL list is empty.";
	public const string StartButtonText = "Start";
	public const string ExportFileFilter = "Text File (*.txt)|*.txt|All files (*.*)|*.*";
	public const string ExportErrorSource = "  Inner Error: ";
	public const string ExportErrorText = "Error Code: 1025  ";
	public const string RemoveErrorSource = "  Inner Error: ";
	public const string RemoveErrorText = "Error Code: 1026  ";
	public const string ClearCaption = "Delete these URLs?";
	public const string ClearCaptionChecked = "Clear the list?";
	public const string ClearConfirmMessage = "Click 'Yes' to clear the URL list";
	public const string ClearErrorSource = "  Inner Error: ";
	public const string ClearErrorText = "Error Code: 1027  ";
	public const string PastePlaceholderMarker = "Paste your search terms here";
	public const string NoCategoryItem = "No Category";
	public const string PasteErrorSource = "  Inner Error: ";
	public const string PasteErrorText = "Error Code: 1028  ";
	public const string MonitorErrorSource = "  Inner Error: ";
	public const string MonitorErrorText = "Error Code: 1029  ";
	public const string ProxyTestUserAgent = "Mozilla/5.0 (Windows NT 10.0; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";
	public const string ProxyTestAccept = "text/html, application/xhtml+xml, */*";
	public const string ProxyTestErrorSource = "  Inner Error: ";
	public const string ProxyTestErrorText = "Error Code: 1030  ";
	public const string KeyCleanupPattern = "^(.*?)@";
	public const string GridDefaultScheme = "http://";
	public const string GridHttpPrefix = "http://";
	public const string GridHttpsPrefix = "https://";
	public const string InitCachesErrorSource = "  Inner Error: ";
	public const string InitCachesErrorText = "Error Code: 1031  ";

	// BrowserForm.3.cs: crawler set-up, menus, stop/pause/resume (the captions agree so the toggle works)
	public const string DefaultContentTypes = "text/html, text/plain, application/pdf, application/vnd.openxmlformats-officedocument.wordprocessingml.document, application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
	public const string ExtraContentTypeOne = ", application/pdf";
	public const string ExtraContentTypeTwo = ", application/vnd.openxmlformats-officedocument.wordprocessingml.document, application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
	public const string RobotsUserAgent = "Crawler";
	public const string AddingProxyStatus = "Adding proxy servers...";
	public const string ConfigExtensionKeyOne = "Client";
	public const string ConfigExtensionValueOne = "BrowserForm";
	public const string ConfigExtensionKeyTwo = "Version";
	public const string ConfigExtensionValueTwo = "1.0";
	public const string CreateCrawlerError = "Error Code: 1032  ";
	public const string CreateCrawlerErrorSource = "  Inner Error: ";
	public const string InvalidUrlPrefix = "The address \"";
	public const string InvalidUrlSuffix = "\" is not a valid URL: ";
	public const string UrlFilterPattern = @"\r?\n";
	public const string UrlFilterReplacement = "\r";
	public const string KeywordPattern = @"\r?\n";
	public const string KeywordReplacement = "\r";
	public const string ExcludedPattern = @"\r?\n";
	public const string ExcludedReplacement = "\r";
	public const string MustHavePattern = @"\r?\n";
	public const string MustHaveReplacement = "\r";
	public const string MustNotHavePattern = @"\r?\n";
	public const string MustNotHaveReplacement = "\r";
	public const string OptionsError = "Error Code: 1033  ";
	public const string OptionsErrorSource = "  Inner Error: ";
	public const string HelpUrl = "http://127.0.0.1:8080/help";
	public const string HelpError = "Error Code: 1034  ";
	public const string ExitError = "Error Code: 1035  ";
	public const string ExitErrorSource = "  Inner Error: ";
	public const string AboutFormTitle = "1.0";
	public const string AboutError = "Error Code: 1036  ";
	public const string AboutErrorSource = "  Inner Error: ";
	public const string EmailModeName = "e-mail search";
	public const string PhoneModeName = "phone search";
	public const string StopCaptionEmail = "Stop e-mail search";
	public const string StopCaptionPhone = "Stop phone search";
	public const string StopConfirmPrefix = "Do you want to stop the ";
	public const string StopConfirmSuffix = "?";
	public const string ResumeKeyword = "Resume";
	public const string PauseCaptionText = "Pause";
	public const string StoppingMessage = "Stopping, please wait...";
	public const string StopError = "Error Code: 1037  ";
	public const string StopErrorSource = "  Inner Error: ";
	public const string ResumeButtonText = "Resume";
	public const string PauseError = "Error Code: 1038  ";
	public const string PauseErrorSource = "  Inner Error: ";
	public const string PauseButtonText = "Pause";
	public const string ResumeError = "Error Code: 1039  ";
	public const string ResumeErrorSource = "  Inner Error: ";
	public const string MenuStateError = "Error Code: 1040  ";
	public const string MenuStateErrorSource = "  Inner Error: ";
	public const string ResumeCaption = "Resume";
	public const string PauseCaption = "Pause";
	public const string PauseClickError = "Error Code: 1041  ";
	public const string PauseClickErrorSource = "  Inner Error: ";
	public const string DefaultCrawlerError = "Error Code: 1042  ";
	public const string DefaultCrawlerErrorSource = "  Inner Error: ";
	public const string EmptyUrlMessage = "The URL is empty.";
	public const string NoUrlCaption = "No URL";
	public const string NoUrlMessage = "Please enter a URL.";
	public const string UriError = "Error Code: 1043  ";
	public const string UriErrorSource = "  Inner Error: ";
	public const string StatusTextError = "Error Code: 1044  ";
	public const string StatusTextErrorSource = "  Inner Error: ";

	// BrowserForm.4.cs: HTML cleaning, duplicate keys, date and phone checks
	public const string ᝢᙍ = "Error Code: 1045  ";
	public const string ᝤᙍ = "  Inner Error: ";
	public const string ᝦᙍ = "<style.*?</style>|<script.*?</script>";
	public const string ᝨᙍ = "<script.*?</script>";
	public const string ᝪᙍ = "<style.*?</style>";
	public const string ᝬᙍ = "<!--.*?-->";
	public const string ᝮᙍ = "//a";
	public const string ᝰᙍ = "href";
	public const string btc = " ";
	public const string គᙍ = "<[^>]*>";
	public const string ងᙍ = " ";
	public const string ឆᙍ = " ";
	public const string ឈᙍ = "<[^>]*>";
	public const string ដᙍ = "(?s)<!--.*?-->";
	public const string មᙍ = @"[^\d+]";
	public const string ណᙍ = @"[\s\-\.\(\)/]";
	public const string btd = @"\D";
	public const string ធᙍ = @"\D";
	public const string បᙍ = @"\D";
	public const string ពᙍ = "00";
	public const string កᙍ = "(+";
	public const string រᙍ = "(00";
	public const string យᙍ = "tel:";
	public const string ឞᙍ = "tel.";
	public const string ហᙍ = "phone:";
	public const string អᙍ = "ph:";
	public const string ឤᙍ = "fax:";
	public const string ឦᙍ = "mobile:";
	public const string ឨᙍ = "-";
	public const string ឪᙍ = @"\.";
	public const string ឬᙍ = " ";

	// BrowserForm.5.cs: phone and e-mail extractors, per-domain limits
	public const string PhoneAmpCode = "&#38;";
	public const string PhoneAmpEntity = "&amp;";
	public const string PhoneAposEntity = "&#39;";
	public const string PhoneDecodeFind = "%20";
	public const string PhoneDecodeReplace = " ";
	public const string PhoneGtCode = "&#62;";
	public const string PhoneGtEntity = "&gt;";
	public const string PhoneLtCode = "&#60;";
	public const string PhoneLtEntity = "&lt;";
	public const string PhoneQuoteEntity = "&quot;";
	public const string PhoneQuoteText = "\"";
	public const string PhoneSlashEntity = "&#47;";
	public const string PhoneSpaceEntity = "&nbsp;";
	public const string PhoneCleanPattern = @"[^\d\+\-\.\(\) ]";
	public const string PhoneSplitPattern = @"\+?\(?\d{1,4}\)?[\-\. ]?\d{2,4}[\-\. ]?\d{2,4}[\-\. ]?\d{0,4}";
	public const string PhonePartCleanPattern = @"[^\d\+\-\.\(\) ]";
	public const string PhonePrefixPattern = @"^\+";
	public const string PhoneDigitsPattern = @"[^\d\+]";
	public const string PhoneValuePattern = @"[^\d\+\-\.\(\) ]";
	public const string PhoneSinglePrefixPattern = @"^\+";
	public const string PhoneSingleDigitsPattern = @"[^\d\+]";
	public const string PhoneSingleValuePattern = @"[^\d\+\-\.\(\) ]";
	public const string AltDecodeRemove = "\u200b";
	public const string AltCleanPattern = @"[^\d\+\-\.\(\) ]";
	public const string AltSplitPattern = @"\+?\(?\d{1,4}\)?[\-\. ]?\d{2,4}[\-\. ]?\d{2,4}[\-\. ]?\d{0,4}";
	public const string AltPartCleanPattern = @"[^\d\+\-\.\(\) ]";
	public const string AltSpacePattern = " ";
	public const string AltPartPrefixPattern = @"^\+";
	public const string AltPartDigitsPattern = @"[^\d\+]";
	public const string AltPartValuePattern = @"[^\d\+\-\.\(\) ]";
	public const string AltPrefixPattern = @"^\+";
	public const string AltDigitsPattern = @"[^\d\+]";
	public const string AltValuePattern = @"[^\d\+\-\.\(\) ]";
	public const string AltSinglePrefixPattern = @"^\+";
	public const string AltSingleDigitsPattern = @"[^\d\+]";
	public const string AltSingleValuePattern = @"[^\d\+\-\.\(\) ]";
	public const string UrlSchemeMarker = "://";
	public const string UrlSchemePrefix = "http://";
	public const string EmailAmpCode = "&#38;";
	public const string EmailAmpEntity = "&amp;";
	public const string EmailAposEntity = "&#39;";
	public const string EmailDecodeFind = "[at]";
	public const string EmailDecodeReplace = "@";
	public const string EmailGtCode = "&#62;";
	public const string EmailGtEntity = "&gt;";
	public const string EmailLtCode = "&#60;";
	public const string EmailLtEntity = "&lt;";
	public const string EmailQuoteEntity = "&quot;";
	public const string EmailQuoteText = "\"";
	public const string EmailSlashEntity = "&#47;";
	public const string EmailSpaceEntity = "&nbsp;";
	public const string EmailPattern = @"[a-zA-Z0-9._%+\-]+@[a-zA-Z0-9.\-]+\.[a-zA-Z]{2,}";
	public const string DomainResultLimitPrefix = "Result limit of ";
	public const string DomainResultLimitSuffix = " reached: this domain is no longer crawled";
	public const string DomainResultLimitPrefix2 = "Result limit of ";
	public const string DomainResultLimitSuffix2 = " reached: this domain is no longer crawled";
	public const string DomainPageLimitPrefix = "Page limit of ";
	public const string DomainPageLimitSuffix = " reached: this domain is no longer crawled";
	public const string DomainPageLimitPrefix2 = "Page limit of ";
	public const string DomainPageLimitSuffix2 = " reached: this domain is no longer crawled";

	// BrowserForm.6.cs: page pipeline, document types, search-engine pages
	public const string PhoneNoisePattern = @"[^\d\+\-\.\(\) ]";
	public const string PhoneLimitPatternA = "-";
	public const string PhoneLimitPatternB = @"\.";
	public const string PhoneLimitPatternC = " ";
	public const string PhonePartNoisePattern = @"[^\d\+\-\.\(\) ]";
	public const string SpaceSeparatorPattern = " ";
	public const string KeywordBypassPatternA = @"^\+";
	public const string PhoneDigitsPatternA = @"[^\d\+]";
	public const string PhoneDisplayPatternA = @"[^\d\+\-\.\(\) ]";
	public const string KeywordBypassPatternB = @"^\+";
	public const string PhoneDigitsPatternB = @"[^\d\+]";
	public const string PhoneDisplayPatternB = @"[^\d\+\-\.\(\) ]";
	public const string KeywordBypassPatternC = @"^\+";
	public const string PhoneDigitsPatternC = @"[^\d\+]";
	public const string PhoneDisplayPatternC = @"[^\d\+\-\.\(\) ]";
	public const string DomainPattern = @"@(?<domain>[a-z0-9\-]+(\.[a-z0-9\-]+)*\.[a-z]{2,})";
	public const string DomainGroup = "domain";
	public const string UrlMarker = "=http";
	public const string HiddenLinkMarkerA = "tel:";
	public const string HiddenLinkMarkerB = "callto:";
	public const string ContentDomainPattern = @"@(?<domain>[a-z0-9\-]+(\.[a-z0-9\-]+)*\.[a-z]{2,})";
	public const string ContentDomainGroup = "domain";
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
	public const string SearchResultsTag = "body";
	public const string SearchKeywordPrefix = "http://127.0.0.1";
	public const string ResultBlockA = "search";
	public const string ResultBlockB = "results";
	public const string SourceCaptured = "Search page source captured";
	public const string SourceMissing = "Search page source not available, the raw page is used";

	// BrowserForm.7.cs: layout, log list, elapsed time, connection state
	public const string TabDrawErrorPrefix = "Error Code: 1046  ";
	public const string TabDrawErrorSource = "  Inner Error: ";
	public const string ResizeErrorPrefix = "Error Code: 1701  ";
	public const string LogTimeColumn = "Time";
	public const string LogMessageColumn = "Message";
	public const string LogFileName = "Log.txt";
	public const string SizeChangedErrorPrefix = "Error Code: 1702  ";
	public const string SizeChangedErrorSource = "  Inner Error: ";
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
	public const string LineBreakPattern = @"\r?\n";
	public const string LineBreakReplacement = "\r";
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
	public const string InnerError = "  Inner Error: ";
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
	public const string SettingsIniPath = "Data/Settings.ini";
	public const string ExportFilterIndexKey = "FilterIndex";
	public const string ExportSection = "Export";
	public const string XlsxExtension = ".xlsx";
	public const string SavingExcelStatus = "Saving the Excel file, please wait...";
	public const string RowNumberHeader = "No.";
	public const string PleaseWait = "Please wait...";
	public const string ErrorStatus = "Error";
	public const string Space = " ";
	public const string TextFileSavedText = "The text file has been saved.";
	public const string ContactColumnHeader = "Contact";
	public const string KindColumnHeader = "Kind";
	public const string PageTitleColumnHeader = "Page title";
	public const string FileSavedText = "The file has been saved.";
	public const string ExportErrorCaption = "Export error";
	public const string ErrorCode1048 = "Error Code: 1048  ";
	public const string ClearResultsQuestion = "Do you want to clear all results?";
	public const string ClearResultsCaption = "Clear results";
	public const string HelpPageUrl = "http://127.0.0.1:8080/help";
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
	public const string ProgramVersion = "1.0";
	public const string DeleteSettingsCaption = "Delete settings";
	public const string DeleteSettingsText = "This deletes the saved settings of the program.";
	public const string ContinueQuestion = "Do you want to continue?";
	public const string WriteUtf8Key = "WriteUTF8";
	public const string Zero = "0";
	public const string SettingsResetText = "The settings have been reset.";
	public const string CloseProgramQuestion = "Do you want to close the program now?";
	public const string CloseProgramCaption = "Close the program";
	public const string QuitCaption = "Quit";
	public const string FalseText = "False";
	public const string TrueText = "True";
	public const string VisibleKey = "Visible";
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
	public const string NonDigitOrPlusPattern = @"[^\d+]";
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
	public const string SpaceReplacement = "%20";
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
	public const string One = "1";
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
