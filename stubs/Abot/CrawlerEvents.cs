// Replaces the event argument classes of the Abot crawler fork (Abot.Crawler) that the forms'
// handlers take: page starting/completed/disallowed, links disallowed, search-engine link,
// search complete, crawl history and links backed up on stop.
using System;
using System.Collections.Concurrent;
using Abot.Poco;

namespace Abot.Crawler
{
	public class PageCrawlStartingArgs : EventArgs
	{
		public PageCrawlStartingArgs(PageToCrawl pageToCrawl)
		{
			PageToCrawl = pageToCrawl;
		}

		public PageToCrawl PageToCrawl { get; private set; }
	}

	public class PageCrawlCompletedArgs : EventArgs
	{
		public PageCrawlCompletedArgs(CrawledPage crawledPage)
		{
			CrawledPage = crawledPage;
		}

		public CrawledPage CrawledPage { get; private set; }
	}

	public class PageCrawlDisallowedArgs : EventArgs
	{
	}

	public class PageLinksCrawlDisallowedArgs : EventArgs
	{
	}

	/// <summary>
	/// A result link found on a search-engine page: the page to load, the object the browser side
	/// marks when loading starts and ends, and the link's row id in links.db.
	/// </summary>
	public class SearchEngineLinkArgs : EventArgs
	{
		public PageToCrawl PageToCrawl;

		public CrawledPage crawledPage;

		public long dbRowId;
	}

	public class SearchComplete : EventArgs
	{
	}

	/// <summary>
	/// The crawler's live queue of pages still to crawl, handed out when a crawl starts.
	/// </summary>
	public class PagesCrawlHistoryArgs : EventArgs
	{
		public ConcurrentQueue<PageToCrawl> _pagesToCrawl;
	}

	/// <summary>
	/// A page that was being crawled when the crawl was stopped.
	/// </summary>
	public class MyBackupLinksOnStopArg : EventArgs
	{
		public PageToCrawl page;
	}
}
