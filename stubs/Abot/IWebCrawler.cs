// Replaces the IWebCrawler interface of the Abot crawler fork (Abot.Crawler): the members the forms
// call on their crawler field. PoliteWebCrawler implements it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Abot.Poco;

namespace Abot.Crawler
{
	public interface IWebCrawler : IDisposable
	{
		event EventHandler<PageCrawlStartingArgs> PageCrawlStartingAsync;

		event EventHandler<PageCrawlCompletedArgs> PageCrawlCompletedAsync;

		event EventHandler<PageCrawlDisallowedArgs> PageCrawlDisallowedAsync;

		event EventHandler<PageLinksCrawlDisallowedArgs> PageLinksCrawlDisallowedAsync;

		event EventHandler<SearchEngineLinkArgs> SearchEnginePageLink;

		event EventHandler<SearchComplete> ESearchComplete;

		event EventHandler<PagesCrawlHistoryArgs> ELinksHisotry;

		event EventHandler<MyBackupLinksOnStopArg> MyBackupLinksOnStop;

		void Crawl(Uri uri, CancellationTokenSource cancellationTokenSource = null);

		void StopCrawler();

		void HardStop();

		void PauseCrawler(bool IsPaused);

		long UrlInQueque(bool fromDatabase = false);

		void AddLinksToCrawl(List<string> urls);

		void AddWebsitesList(List<Uri> links, CrawledPage parentPage);

		void AddParentDomain(string host);

		void ParentSearchDomains(List<string> hosts);

		void ParentSitesLinks(List<string> urls);

		void TopLevelDomainsToCrawl(string topLevelDomains);

		void SameSiteDomainList(List<string> hosts);

		void IsSameDomain(int crawlMode);

		bool DonotCrawlDomain(string domain);

		void FilterURLList(List<string> filters);

		void FilterPageURLMustHaveList(List<string> terms);

		void FilterPageURLMustNotHaveList(List<string> terms);

		void PageHasKeywords(List<string> keywords, bool inPageText, bool allKeywords);

		void SetKeywordsList(List<string> keywords);

		void ScanOnlySearchEngine(bool scanOnly);

		void SetSearchEngineEmailCrawling(bool isSearchEngineEmailCrawling);

		void PassSearchEnginePage(string html, string url, long dbRowId);

		bool IsSearchEngineURLQEmpty(bool set = false, bool value = false);

		void SearchEngineURLThread();

		void SetCaptchaAppreared(bool appeared);

		void SetUserAgentString(string userAgent);

		void PreviousCrawledPagesHistory(ConcurrentQueue<PageToCrawl> pagesToCrawl, ConcurrentDictionary<string, object> crawledPages);

		void CloseDBConnection();
	}
}
