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
					foreach (string item in this.dotTerms.Where(filter.ContainsSymbol))
					{
						filter.Text = filter.Text.Replace(item, ".");
					}
				}
				if (this.atTerms != null && this.atTerms.Any<string>())
				{
					foreach (string item2 in this.atTerms.Where(filter.ContainsSymbolAlt))
					{
						filter.Text = filter.Text.Replace(item2, "@");
					}
				}
				if (this.pendingEmails.Count > 0)
				{
					for (int i = 0; i < this.pendingEmails.Count; i++)
					{
						filter.Text = Regex.Replace(filter.Text, this.pendingEmails[i], this.pendingLinks[i]);
					}
				}
				if (this.errorList.Count > 0)
				{
					filter.Text = this.errorList.Aggregate(filter.Text, (string current, string term) => current.Replace(term, ""));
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
			if (this.rowsLabel.InvokeRequired)
			{
				MethodInvoker method = new MethodInvoker(filter.ShowRowCount);
				this.rowsLabel.Invoke(method);
			}
			if (this.keywordLabel.InvokeRequired)
			{
				MethodInvoker method2 = new MethodInvoker(filter.ShowItemCount);
				this.keywordLabel.Invoke(method2);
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

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
}
