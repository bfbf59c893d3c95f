// Stand-in for CefSharp.WinForms.ChromiumWebBrowser (the Chromium browser control): a plain
// control that draws nothing and runs no scripts. Loading an address fetches it over HTTP, asks
// the RequestHandler as a browser does, raises the loading-state, status, address and title events
// (on the UI thread once the control has a handle) and serves the fetched HTML as the frame's
// source and that HTML's text as the frame's text.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using HtmlAgilityPack;

namespace CefSharp.WinForms
{
	public class ChromiumWebBrowser : Control, IWebBrowser
	{
		private readonly PageFrame frame = new PageFrame();

		private readonly BrowserHost host = new BrowserHost();

		private string startAddress;

		public ChromiumWebBrowser()
		{
		}

		/// <summary>
		/// The address is loaded once the control's handle is created, as the real control does.
		/// </summary>
		public ChromiumWebBrowser(string address)
		{
			startAddress = address;
		}

		public string Address { get; private set; }

		public IRequestHandler RequestHandler { get; set; }

		public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

		public event EventHandler<AddressChangedEventArgs> AddressChanged;

		public event EventHandler<TitleChangedEventArgs> TitleChanged;

		public event EventHandler<StatusMessageEventArgs> StatusMessage;

		public IFrame GetMainFrame()
		{
			return frame;
		}

		public IFrame GetFocusedFrame()
		{
			return frame;
		}

		/// <summary>
		/// Starts loading the address and returns at once; the events follow from another thread.
		/// </summary>
		public void Load(string url)
		{
			Task.Run(() => Navigate(url));
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (!string.IsNullOrEmpty(startAddress))
			{
				Load(startAddress);
				startAddress = null;
			}
		}

		private void Navigate(string url)
		{
			PageRequest request = new PageRequest(url);
			IRequestHandler handler = RequestHandler;
			if (handler != null && handler.OnBeforeBrowse(this, host, frame, request, false, false))
			{
				return;
			}
			Raise(() => LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(true)));
			Raise(() => StatusMessage?.Invoke(this, new StatusMessageEventArgs(url)));
			bool disableDefaultHandling = false;
			IResourceRequestHandler resourceHandler = handler?.GetResourceRequestHandler(this, host, frame, request, true, false, "", ref disableDefaultHandling);
			if (resourceHandler != null && resourceHandler.OnBeforeResourceLoad(this, host, frame, request, new RequestCallback()) == CefReturnValue.Cancel)
			{
				Raise(() => StatusMessage?.Invoke(this, new StatusMessageEventArgs("")));
				Raise(() => LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(false)));
				return;
			}
			string address = url;
			string html = Fetch(ref address);
			HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
			document.LoadHtml(html);
			HtmlNode titleNode = document.DocumentNode.SelectSingleNode("//title");
			string title = titleNode == null ? "" : HtmlEntity.DeEntitize(titleNode.InnerText).Trim();
			HtmlNodeCollection hidden = document.DocumentNode.SelectNodes("//script|//style|//noscript");
			if (hidden != null)
			{
				foreach (HtmlNode node in hidden)
				{
					node.Remove();
				}
			}
			frame.Source = html;
			frame.Text = HtmlEntity.DeEntitize((document.DocumentNode.SelectSingleNode("//body") ?? document.DocumentNode).InnerText);
			Address = address;
			Raise(() => AddressChanged?.Invoke(this, new AddressChangedEventArgs(address)));
			Raise(() => TitleChanged?.Invoke(this, new TitleChangedEventArgs(title != "" ? title : address)));
			handler?.OnDocumentAvailableInMainFrame(this, host);
			Raise(() => StatusMessage?.Invoke(this, new StatusMessageEventArgs("")));
			Raise(() => LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(false)));
		}

		/// <summary>
		/// Returns the page's HTML and sets the address it ended at after redirects. An error page
		/// the server sends is shown as a browser shows it; a failed connection gives an empty page.
		/// </summary>
		private static string Fetch(ref string address)
		{
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
				request.UserAgent = "Mozilla/5.0";
				request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				{
					address = response.ResponseUri.AbsoluteUri;
					return ReadBody(response);
				}
			}
			catch (WebException ex)
			{
				if (ex.Response is HttpWebResponse response)
				{
					using (response)
					{
						return ReadBody(response);
					}
				}
			}
			catch (Exception)
			{
			}
			return "";
		}

		private static string ReadBody(HttpWebResponse response)
		{
			Encoding encoding = Encoding.UTF8;
			try
			{
				if (!string.IsNullOrEmpty(response.CharacterSet))
				{
					encoding = Encoding.GetEncoding(response.CharacterSet.Trim('"'));
				}
			}
			catch (ArgumentException)
			{
			}
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding, true))
			{
				return reader.ReadToEnd();
			}
		}

		private void Raise(Action action)
		{
			try
			{
				if (IsHandleCreated)
				{
					Invoke(action);
				}
				else
				{
					action();
				}
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private sealed class PageFrame : IFrame
		{
			public volatile string Source = "";

			public volatile string Text = "";

			public Task<string> GetSourceAsync()
			{
				return Task.FromResult(Source);
			}

			public Task<string> GetTextAsync()
			{
				return Task.FromResult(Text);
			}

			/// <summary>
			/// No script runs: the answer comes at once, successful, with an empty result, so that
			/// callers that turn the result into text go on with an empty string.
			/// </summary>
			public Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl, int startLine)
			{
				return Task.FromResult(new JavascriptResponse { Success = true, Result = "" });
			}
		}

		private sealed class BrowserHost : IBrowser
		{
		}

		private sealed class PageRequest : IRequest
		{
			public PageRequest(string url)
			{
				Url = url;
			}

			public string Url { get; private set; }
		}

		private sealed class RequestCallback : IRequestCallback
		{
			public void Dispose()
			{
			}
		}
	}
}
