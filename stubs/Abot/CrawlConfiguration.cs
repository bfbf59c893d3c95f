// Replaces CrawlConfiguration of the Abot crawler fork (Abot.Poco): the settings that the forms'
// CreateCrawler (BrowserForm, CrawlerForm) and StartMethod (WebLeadExtactor) set, written from
// those callers. PoliteWebCrawler reads them; the flags the crawler has no part in (e-mail and
// phone limits, browser scrolling, memory, robots) are kept as given for the forms.
using System.Collections.Generic;
using System.Net;

namespace Abot.Poco
{
	public class CrawlConfiguration
	{
		public int CrawlTimeoutSeconds { get; set; }

		// Comma-separated content types whose bodies are downloaded, e.g. "text/html, text/plain".
		public string DownloadableContentTypes { get; set; } = "text/html, text/plain";

		public bool IsExternalPageCrawlingEnabled { get; set; }

		public bool IsExternalPageLinksCrawlingEnabled { get; set; }

		public int MaxRetryCount { get; set; }

		public bool IsMaxEmailsPerDomainEnabled { get; set; }

		public bool IsStopCrawlingDomainWithNoResults { get; set; }

		public int MaxCrawlDepth { get; set; } = 100;

		// How far to go into a site reached by an external link: 0 = only the linked page.
		public int ExternalWebsiteCrawlDepth { get; set; }

		public int crawlType { get; set; }

		public bool IsOnlyParseURLHaving { get; set; }

		public int MaxConcurrentThreads { get; set; } = 10;

		public bool IsBrowserCrawlingEnabledForAllWebsites { get; set; }

		public bool bScrollAllPage { get; set; }

		public bool bScrollEnginePage { get; set; }

		public bool bAutoAdjustSearchEngineDelayTiming { get; set; }

		public bool IsExtractLinksFromText { get; set; }

		public bool IsRespectRobotsDotTextEnabled { get; set; }

		public bool IsUriRecrawlingEnabled { get; set; }

		public int MaxPagesToCrawl { get; set; } = 1000;

		public int MaxPagesToCrawlPerSearchEngine { get; set; }

		public int MaxPagesToCrawlPerDomain { get; set; }

		public int MinCrawlDelayPerDomainMilliSeconds { get; set; }

		public int MinSearchEningeMinCrawlDelayPerDomainMilliSeconds { get; set; }

		public int MinSearchEningeMaxCrawlDelayPerDomainMilliSeconds { get; set; }

		public string UserAgentString { get; set; } = "Mozilla/5.0 (compatible; crawler)";

		public bool IsSaveLinksEnabled { get; set; }

		public string RobotsDotTextUserAgentString { get; set; }

		public bool IsSendingCookiesEnabled { get; set; }

		public bool IsHttpRequestAutomaticDecompressionEnabled { get; set; }

		public bool IsSslCertificateValidationEnabled { get; set; } = true;

		public bool IsRespectMetaRobotsNoFollowEnabled { get; set; }

		public bool IsRespectHttpXRobotsTagHeaderNoFollowEnabled { get; set; }

		public bool IsRespectAnchorRelNoFollowEnabled { get; set; }

		public bool IsIgnoreRobotsDotTextIfRootDisallowedEnabled { get; set; }

		public bool IsAlwaysLogin { get; set; }

		public int HttpServicePointConnectionLimit { get; set; } = 2;

		public int MaxLinksPerPage { get; set; }

		public int MaxMemoryUsageInMb { get; set; }

		public int HttpRequestTimeoutInSeconds { get; set; } = 15;

		public string LoginUser { get; set; }

		public string LoginPassword { get; set; }

		public bool IsCrawlDomainFoundOnSearchEngineOnly { get; set; }

		// Folder of the link database links.db; empty means the current directory.
		public string autoSaveDirectory { get; set; } = "";

		public bool bPhoneExtractorOnly { get; set; }

		public bool bUseBrowserforSearchEngine { get; set; }

		// The callers both Add WebProxy entries to the list that is here from the start and assign
		// a single IWebProxy (or null), so the member is dynamic: it holds a List<IWebProxy>, one
		// IWebProxy, or null. Requests take the list's proxies in turn.
		public dynamic ProxyServer { get; set; } = new List<IWebProxy>();

		public Dictionary<string, string> ConfigurationExtensions { get; set; } = new Dictionary<string, string>();

		/// <summary>
		/// Sets the user agent when set is true; returns the user agent in use.
		/// </summary>
		public string GetSetUserAgentString(string userAgent, bool set)
		{
			if (set)
			{
				UserAgentString = userAgent;
			}
			return UserAgentString;
		}
	}
}
