// Stand-in for CefSharp (the Chromium browser library, version 124): the interfaces, enums, event
// arguments and script response that the code names. Nothing here renders or runs scripts; the
// plain control in ChromiumWebBrowser.cs fetches pages over HTTP and serves them through IFrame.
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace CefSharp
{
	public interface IWebBrowser
	{
	}

	public interface IBrowser
	{
	}

	public interface IFrame
	{
		Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl, int startLine);

		Task<string> GetSourceAsync();

		Task<string> GetTextAsync();
	}

	public interface IRequest
	{
		string Url { get; }
	}

	public interface IResponse
	{
	}

	public interface ISslInfo
	{
	}

	public interface IAuthCallback : IDisposable
	{
		void Continue(string username, string password);
	}

	public interface IRequestCallback : IDisposable
	{
	}

	public interface ISelectClientCertificateCallback : IDisposable
	{
	}

	public class Cookie
	{
	}

	public enum CefReturnValue
	{
		Cancel = 0,
		Continue = 1
	}

	public enum CefErrorCode
	{
	}

	public enum CefTerminationStatus
	{
	}

	public enum WindowOpenDisposition
	{
	}

	public interface IRequestHandler
	{
		IResourceRequestHandler GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling);

		bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect);

		void OnDocumentAvailableInMainFrame(IWebBrowser chromiumWebBrowser, IBrowser browser);

		bool OnOpenUrlFromTab(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string targetUrl, WindowOpenDisposition targetDisposition, bool userGesture);

		bool GetAuthCredentials(IWebBrowser chromiumWebBrowser, IBrowser browser, string originUrl, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback);

		bool OnCertificateError(IWebBrowser chromiumWebBrowser, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback);

		bool OnSelectClientCertificate(IWebBrowser chromiumWebBrowser, IBrowser browser, bool isProxy, string host, int port, X509Certificate2Collection certificates, ISelectClientCertificateCallback callback);

		void OnRenderViewReady(IWebBrowser chromiumWebBrowser, IBrowser browser);

		void OnRenderProcessTerminated(IWebBrowser chromiumWebBrowser, IBrowser browser, CefTerminationStatus status, int errorCode, string errorMessage);
	}

	/// <summary>
	/// Handles the loading of one request; the browser asks it before the page is fetched, and
	/// Cancel stops that load.
	/// </summary>
	public interface IResourceRequestHandler
	{
		CefReturnValue OnBeforeResourceLoad(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback);
	}

	public class JavascriptResponse
	{
		public bool Success { get; set; }

		public string Message { get; set; }

		public object Result { get; set; }
	}

	public class LoadingStateChangedEventArgs : EventArgs
	{
		public LoadingStateChangedEventArgs(bool isLoading)
		{
			IsLoading = isLoading;
			CanReload = !isLoading;
		}

		public bool CanReload { get; private set; }

		public bool IsLoading { get; private set; }
	}

	public class AddressChangedEventArgs : EventArgs
	{
		public AddressChangedEventArgs(string address)
		{
			Address = address;
		}

		public string Address { get; private set; }
	}

	public class TitleChangedEventArgs : EventArgs
	{
		public TitleChangedEventArgs(string title)
		{
			Title = title;
		}

		public string Title { get; private set; }
	}

	public class StatusMessageEventArgs : EventArgs
	{
		public StatusMessageEventArgs(string value)
		{
			Value = value;
		}

		public string Value { get; private set; }
	}
}
