// Replaces PageToCrawl, CrawledPage and the page content and response objects of the Abot crawler
// fork (Abot.Poco), with the members the forms read: Uri, Content.Text/Bytes, RawContent,
// HttpWebResponse.StatusCode/ContentType, ParsedLinks and the browser-load flags.
using System;
using System.Collections.Generic;
using System.Net;

namespace Abot.Poco
{
	public class PageToCrawl
	{
		public PageToCrawl(Uri uri)
		{
			Uri = uri;
		}

		public Uri Uri { get; set; }

		// Crawl bookkeeping: depth from the start pages, whether the page is on a start site, how
		// far into an external site it lies, whether it is a search-engine result link, and its row
		// in the link database.
		internal string ParentUrl = "";

		internal int CrawlDepth;

		internal bool IsInternal = true;

		internal int ExternalDepth;

		internal bool IsSearchEngineResult;

		internal long RowId = -1L;

		internal void CopyPlace(PageToCrawl from)
		{
			ParentUrl = from.ParentUrl;
			CrawlDepth = from.CrawlDepth;
			IsInternal = from.IsInternal;
			ExternalDepth = from.ExternalDepth;
			IsSearchEngineResult = from.IsSearchEngineResult;
			RowId = from.RowId;
		}
	}

	public class CrawledPage : PageToCrawl
	{
		public CrawledPage(Uri uri) : base(uri)
		{
		}

		public PageContent Content { get; set; } = new PageContent();

		public string RawContent { get; set; } = "";

		// Null when no response came back (connection failure, timeout).
		public HttpWebResponseWrapper HttpWebResponse { get; set; }

		public IEnumerable<Uri> ParsedLinks { get; set; }

		// Set by the browser side for a search-engine link handed to it through
		// SearchEnginePageLink: loading started, and loading done (or given up).
		public volatile bool pageLoadCompleted;

		public volatile bool bBrowserPageLoadingStarted;

		internal bool NoFollow;
	}

	public class PageContent
	{
		public string Text { get; set; } = "";

		public byte[] Bytes { get; set; } = new byte[0];
	}

	public class HttpWebResponseWrapper
	{
		public HttpStatusCode StatusCode { get; set; }

		// The Content-Type header as sent, e.g. "application/pdf".
		public string ContentType { get; set; } = "";
	}
}
