using CefSharp;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public partial class BrowserForm : Form, IRequestHandler
{
	private void ProcessRequest(string text, string source, bool flag = false)
	{
		ContainsFilter filter = new ContainsFilter();
		filter.Text = text;
		filter.Owner = this;
		try
		{
			if (filter.Text != null)
			{
				if (this.dotTerms != null && this.dotTerms.Any<string>())
				{
					foreach (string term in this.dotTerms.Where(filter.ContainsSymbol))
					{
						filter.Text = filter.Text.Replace(term, ".");
					}
				}
				if (this.atTerms != null && this.atTerms.Any<string>())
				{
					foreach (string term in this.atTerms.Where(filter.ContainsSymbolAlt))
					{
						filter.Text = filter.Text.Replace(term, "@");
					}
				}
				if (this.replacementKeys.Count > 0)
				{
					for (int i = 0; i < this.replacementKeys.Count; i++)
					{
						filter.Text = filter.Text.Replace(this.replacementKeys[i], this.replacementValues[i]);
					}
				}
				if (this.removedTerms.Count > 0)
				{
					filter.Text = this.removedTerms.Aggregate(filter.Text, (string current, string term) => current.Replace(term, ""));
				}
			}
			if (this.options.ExtractPhones || BrowserForm.environmentChecked)
			{
				this.ExtractPhoneNumbers(filter.Text, "", source, true);
			}
			if (!BrowserForm.environmentChecked && this.options.ExtractEmails)
			{
				this.ExtractEmailAddresses(filter.Text, "", source, true);
			}
			if (this.resultCountLabel.InvokeRequired)
			{
				this.resultCountLabel.Invoke(new MethodInvoker(filter.ShowRowCount));
			}
			if (this.domainCountLabel.InvokeRequired)
			{
				this.domainCountLabel.Invoke(new MethodInvoker(filter.ShowDomainCount));
			}
		}
		catch (Exception)
		{
		}
	}

	public static bool IsVerbose()
	{
		return BrowserForm.environmentChecked;
	}

	public static string GetDefaultName()
	{
		if (!BrowserForm.environmentChecked)
		{
			return UiText.DefaultName;
		}
		return UiText.AlternateName;
	}

	public void OnDocumentAvailableInMainFrame(IWebBrowser chromiumWebBrowser, IBrowser browser)
	{
	}

	public IResourceRequestHandler GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling)
	{
		// No crawl job supplies per-request settings here, so every request keeps default handling.
		return null;
	}

	public bool OnBeforeBrowse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool userGesture, bool isRedirect)
	{
		return false;
	}

	public bool OnOpenUrlFromTab(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string targetUrl, WindowOpenDisposition targetDisposition, bool userGesture)
	{
		return false;
	}

	public bool GetAuthCredentials(IWebBrowser chromiumWebBrowser, IBrowser browser, string originUrl, bool isProxy, string host, int port, string realm, string scheme, IAuthCallback callback)
	{
		// No stored credentials here, so every login challenge is cancelled.
		return false;
	}

	public bool OnCertificateError(IWebBrowser chromiumWebBrowser, IBrowser browser, CefErrorCode errorCode, string requestUrl, ISslInfo sslInfo, IRequestCallback callback)
	{
		try
		{
			callback.Dispose();
		}
		catch
		{
		}
		return false;
	}

	public bool OnSelectClientCertificate(IWebBrowser chromiumWebBrowser, IBrowser browser, bool isProxy, string host, int port, System.Security.Cryptography.X509Certificates.X509Certificate2Collection certificates, ISelectClientCertificateCallback callback)
	{
		try
		{
			callback.Dispose();
		}
		catch
		{
		}
		return false;
	}

	public void OnRenderViewReady(IWebBrowser chromiumWebBrowser, IBrowser browser)
	{
	}

	public void OnRenderProcessTerminated(IWebBrowser chromiumWebBrowser, IBrowser browser, CefTerminationStatus status, int errorCode, string errorMessage)
	{
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
}
