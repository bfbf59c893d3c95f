/*
 * Reacts to crawler page events by showing the current URL and queue size, turns raw HTML into
 * plain text, and runs the checks that decide whether a piece of text is a usable phone number.
 * Results go through AddPageIfNew, which drops values already in the shared cache and adds a row
 * to resultGrid on the UI thread. TryParsePhone relies on IsValidDigitCount and PassesTermFilter,
 * and all three read the shared nameTokens, contextKeywords, excludeTerms, termMatchMode and
 * options. LooksLikeDate uses RemoveSpacesKeepDigits, IsPhoneNumber uses OnlyPhoneChars, and
 * CleanHtml uses RemoveCssAndJs. Most methods catch their own exceptions and return a fallback
 * value.
 */
using Abot.Core;
using Abot.Crawler;
using Abot.Poco;
using CefSharp;
using HtmlAgilityPack;
using Microsoft.VisualBasic;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public partial class BrowserForm : Form, CefSharp.IRequestHandler
{

	/// <summary>
	/// Shows the URL being crawled and refreshes the queue-count label. It does nothing when
	/// IsCrawling(false) reports no crawl, and it swallows any error.
	/// </summary>
	private void EnqueuePage(string url)
	{
		try
		{
			if (!IsCrawling(false))
			{
				return;
			}
			SetStatusText(url);
			// Invoke runs the lambda on the label's UI thread and waits for it to finish. A -1
			// from UrlInQueque leaves both the label and lastQueuedLinks at the previous count.
			queueCountLabel.Invoke(new MethodInvoker(() => {
				queuedLinks = crawler.UrlInQueque(false);
				if (queuedLinks != -1L)
				{
					lastQueuedLinks = queuedLinks;
					queueCountLabel.Text = queuedLinks.ToString();
				}
				return;
			}));
		}
		catch
		{
		}
	}

	/// <summary>
	/// Runs only when one of the two per-domain options is set. Every domain whose hit count
	/// (Item1) has reached MaxResultsPerDomain goes to DonotCrawlDomain. For example, with a limit
	/// of 10, a domain at 10 hits is blocked and one at 9 is not.
	/// </summary>
	private void RemoveOverLimitDomains()
	{
		if (!options.LimitPerDomain && !options.StopCrawlingDomain)
		{
			return;
		}
		try
		{
			foreach (KeyValuePair<string, Tuple<int, int>> kVP in 
				from k in domainHits
				where k.Value.Item1 >= options.MaxResultsPerDomain
				select k)
			{
				crawler.DonotCrawlDomain(kVP.Key);
				// DoEvents keeps the form responsive between calls. Any exception ends the loop
				// silently, so domains not yet reached stay crawlable.
				Application.DoEvents();
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Static crawler callback that forwards to the instance held in activeForm. A failure is shown
	/// in a message box with the stack trace and exception source.
	/// </summary>
	private static void OnPageCrawlStarting(object sender, PageCrawlStartingArgs e)
	{
		try
		{
			activeForm.EnqueuePage(e.PageToCrawl.Uri.AbsoluteUri);
		}
		catch (Exception exception)
		{
			MessageBox.Show(UiText.ErrorCode1045 + exception.StackTrace + UiText.InnerError + exception.Source);
		}
	}

	/// <summary>
	/// XORs every character with (char)enc, working from the last index to the first. Applying it
	/// twice with the same enc restores the input; for example, 'A' (65) with enc 1 becomes '@'
	/// (64) and back again. If anything throws, such as a null str, it returns an empty string.
	/// </summary>
	public string XorWithKey(string str, int enc)
	{
		string str1;
		try
		{
			int length = str.Length;
			char[] charArray = str.ToCharArray();
			while (true)
			{
				int num = length - 1;
				length = num;
				if (num < 0)
				{
					break;
				}
				charArray[length] = (char)(charArray[length] ^ (char)enc);
			}
			str1 = new string(charArray);
		}
		catch
		{
			str1 = "";
		}
		return str1;
	}

	/// <summary>
	/// Picks one UiText pattern from the two flags, with the combined pattern winning when both are
	/// set. It then removes all matches, ignoring case and letting '.' span newlines so that
	/// multi-line blocks are removed whole. On a regex error it returns the HTML unchanged.
	/// </summary>
	public string RemoveCssAndJs(string HTML, bool bRemoveCSS, bool bRemoveJS)
	{
		try
		{
			string pattern = "";
			if (bRemoveCSS & bRemoveJS)
			{
				pattern = UiText.StyleAndScriptBlockPattern;
			}
			else if (bRemoveJS)
			{
				pattern = UiText.ScriptBlockPattern;
			}
			else if (bRemoveCSS)
			{
				pattern = UiText.StyleBlockPattern;
			}
			HTML = (Regex.Replace(HTML, pattern, "", RegexOptions.IgnoreCase | RegexOptions.Singleline));
		}
		catch (Exception)
		{
		}
		return HTML;
	}

	/// <summary>
	/// Works in this order: removes comments, parses the result, and optionally collects anchor
	/// hrefs. It then removes style and script per options, replaces tags with spaces, and appends
	/// the collected hrefs after the text.
	/// </summary>
	public string CleanHtml(string htmlString)
	{
		string cleaned;
		try
		{
			try
			{
				htmlString = (new Regex(UiText.HtmlCommentPattern, RegexOptions.Compiled | RegexOptions.Singleline)).Replace(htmlString, "");
			}
			catch
			{
			}
			string hiddenValues = "";
			HtmlAgilityPack.HtmlDocument htmlDocument = new HtmlAgilityPack.HtmlDocument();
			htmlDocument.LoadHtml(htmlString);
			if (options.ReadHiddenValues)
			{
				try
				{
					// When no anchor matches, SelectNodes gives null and the Where call throws
					// into the empty catch, so hiddenValues stays empty and cleaning goes on.
					IEnumerable<HtmlNode> htmlNodes = htmlDocument.DocumentNode.SelectNodes(UiText.AnchorXPath).Where<HtmlNode>((HtmlNode id) => id.Attributes[UiText.HrefAttribute] != null);
					if (htmlNodes != null)
					{
						foreach (HtmlNode htmlNode in htmlNodes)
						{
							hiddenValues = string.Concat(hiddenValues, htmlNode.Attributes[UiText.HrefAttribute].Value, UiText.Space);
						}
					}
				}
				catch
				{
				}
			}
			string stripped = RemoveCssAndJs(htmlString, options.RemoveCss, options.RemoveScripts);
			// Tags become a space rather than nothing so that text from neighbouring elements does
			// not merge. For example, "<td>012</td><td>345</td>" yields separate "012" and "345"
			// rather than "012345". The hrefs appended at the end can then be scanned like page
			// text.
			cleaned = string.Concat(Regex.Replace(stripped, UiText.HtmlTagPattern, UiText.Space), UiText.Space, hiddenValues);
		}
		catch
		{
			// If parsing or stripping fails, the input comes back, possibly already without
			// comments.
			cleaned = htmlString;
		}
		return cleaned;
	}

	/// <summary>
	/// Unlike CleanHtml, replaces each tag match with nothing, so text on either side of a tag
	/// joins up. On error it returns the input.
	/// </summary>
	private string StripTags(string text)
	{
		string stripped;
		try
		{
			stripped = Regex.Replace(text, UiText.HtmlTagPattern, "");
		}
		catch
		{
			stripped = text;
		}
		return stripped;
	}

	/// <summary>
	/// Removes comment matches with '.' spanning newlines; on error it returns the input unchanged.
	/// </summary>
	private string StripComments(string text)
	{
		string stripped;
		try
		{
			stripped = Regex.Replace(text, UiText.HtmlCommentPatternSingleline, "");
		}
		catch
		{
			stripped = text;
		}
		return stripped;
	}

	/// <summary>
	/// Skips the value when its domain is over the per-domain limit. It then deduplicates the value
	/// through cache and, if the value is new, appends a five-column row to resultGrid. Categories
	/// 1 and 3 are keyed after removing NonDigitOrPlusPattern matches, so spellings that differ
	/// only in those characters count as one entry. Other categories are keyed by their lowercase
	/// form.
	/// </summary>
	private short AddPageIfNew(int category, string value, string url, string title, string domain, bool force = false)
	{
		short result;
		short status = 1;
		// A value that reaches here has passed its extractor's checks, so its row takes the valid
		// colouring.
		bool isValid = true;
		try
		{
			// A local-mode run or force=true bypasses the domain limit. Otherwise, a true from
			// ShouldSkipDomain ends the call without adding a row.
			if (!localMode && options.LimitPerDomain && !force && ShouldSkipDomain(domain, 0, true))
			{
				result = 1;
			}
			else
			{
				if (category == 1 || category == 3)
				{
					// TryAdd fails when the key already exists, so only the first occurrence of a
					// value ever gets a row.
					if (!cache.TryAdd(Regex.Replace(value, UiText.NonDigitOrPlusPattern, ""), null))
					{
						result = 1;
					}
					else
					{
						// Invoke blocks until the UI thread has added the row, so result is only set
						// after the row exists.
						resultGrid.Invoke(new MethodInvoker(() => {
							// The new row's index doubles as its visible sequence number in
							// Column1.
							int rowIndex = resultGrid.Rows.Add();
							resultGrid.Rows[rowIndex].Cells["Column1"].Value = rowIndex;
							resultGrid.Rows[rowIndex].Cells["Column2"].Value = value;
							resultGrid.Rows[rowIndex].Cells["Column3"].Value = category;
							resultGrid.Rows[rowIndex].Cells["Column4"].Value = title;
							resultGrid.Rows[rowIndex].Cells["Column5"].Value = domain;
							if (!isValid)
							{
								resultGrid.Rows[rowIndex].Cells["Column2"].Style.BackColor = Color.PaleVioletRed;
								resultGrid.Rows[rowIndex].Cells["Column5"].Style.BackColor = Color.Red;
							}
							else
							{
								resultGrid.Rows[rowIndex].Cells["Column2"].Style.BackColor = Color.White;
								resultGrid.Rows[rowIndex].Cells["Column5"].Style.BackColor = Color.White;
							}
							// Every cell gets a red selection background and black text, except
							// Column1, whose text is white.
							resultGrid.Rows[rowIndex].Cells["Column1"].Style.SelectionBackColor = Color.Red;
							resultGrid.Rows[rowIndex].Cells["Column2"].Style.SelectionBackColor = Color.Red;
							resultGrid.Rows[rowIndex].Cells["Column3"].Style.SelectionBackColor = Color.Red;
							resultGrid.Rows[rowIndex].Cells["Column4"].Style.SelectionBackColor = Color.Red;
							resultGrid.Rows[rowIndex].Cells["Column5"].Style.SelectionBackColor = Color.Red;
							resultGrid.Rows[rowIndex].Cells["Column1"].Style.ForeColor = Color.White;
							resultGrid.Rows[rowIndex].Cells["Column2"].Style.ForeColor = Color.Black;
							resultGrid.Rows[rowIndex].Cells["Column3"].Style.ForeColor = Color.Black;
							resultGrid.Rows[rowIndex].Cells["Column4"].Style.ForeColor = Color.Black;
							resultGrid.Rows[rowIndex].Cells["Column5"].Style.ForeColor = Color.Black;
							if (!isValid & options.HideUnverified)
							{
								resultGrid.Rows[rowIndex].Visible = false;
							}
							try
							{
								DataGridViewRow item = resultGrid.Rows[rowIndex];
								if (category == 1 || category == 3)
								{
									// SetValues fills cells from the first column onward.
									// Categories 1 and 3 pass only three values, so Column4 and
									// Column5 keep the title and domain set above.
									item.SetValues(new object[] { rowIndex, value, category });
								}
								else if (isValid)
								{
									item.SetValues(new object[] { rowIndex, value, category, title, domain });
								}
								else
								{
									item.SetValues(new object[] { rowIndex, value, category, title, domain });
									if (options.HideUnverified)
									{
										item.Visible = false;
									}
								}
								// Clears selection on the first cell of the new row.
								item.Cells[0].Selected = false;
							}
							catch (Exception)
							{
							}
						}
						));
						result = status;
					}
				}
				else if (!cache.TryAdd(value.ToLower(), null))
				{
					result = 1;
				}
				else
				{
					// Builds the row exactly as in the branch above, also through a blocking
					// Invoke on the UI thread.
					resultGrid.Invoke(new MethodInvoker(() => {
						int rowIndex = resultGrid.Rows.Add();
						resultGrid.Rows[rowIndex].Cells["Column1"].Value = rowIndex;
						resultGrid.Rows[rowIndex].Cells["Column2"].Value = value;
						resultGrid.Rows[rowIndex].Cells["Column3"].Value = category;
						resultGrid.Rows[rowIndex].Cells["Column4"].Value = title;
						resultGrid.Rows[rowIndex].Cells["Column5"].Value = domain;
						if (!isValid)
						{
							resultGrid.Rows[rowIndex].Cells["Column2"].Style.BackColor = Color.PaleVioletRed;
							resultGrid.Rows[rowIndex].Cells["Column5"].Style.BackColor = Color.Red;
						}
						else
						{
							resultGrid.Rows[rowIndex].Cells["Column2"].Style.BackColor = Color.White;
							resultGrid.Rows[rowIndex].Cells["Column5"].Style.BackColor = Color.White;
						}
						resultGrid.Rows[rowIndex].Cells["Column1"].Style.SelectionBackColor = Color.Red;
						resultGrid.Rows[rowIndex].Cells["Column2"].Style.SelectionBackColor = Color.Red;
						resultGrid.Rows[rowIndex].Cells["Column3"].Style.SelectionBackColor = Color.Red;
						resultGrid.Rows[rowIndex].Cells["Column4"].Style.SelectionBackColor = Color.Red;
						resultGrid.Rows[rowIndex].Cells["Column5"].Style.SelectionBackColor = Color.Red;
						resultGrid.Rows[rowIndex].Cells["Column1"].Style.ForeColor = Color.White;
						resultGrid.Rows[rowIndex].Cells["Column2"].Style.ForeColor = Color.Black;
						resultGrid.Rows[rowIndex].Cells["Column3"].Style.ForeColor = Color.Black;
						resultGrid.Rows[rowIndex].Cells["Column4"].Style.ForeColor = Color.Black;
						resultGrid.Rows[rowIndex].Cells["Column5"].Style.ForeColor = Color.Black;
						if (!isValid & options.HideUnverified)
						{
							resultGrid.Rows[rowIndex].Visible = false;
						}
						try
						{
							DataGridViewRow item = resultGrid.Rows[rowIndex];
							if (category == 1 || category == 3)
							{
								item.SetValues(new object[] { rowIndex, value, category });
							}
							else if (isValid)
							{
								item.SetValues(new object[] { rowIndex, value, category, title, domain });
							}
							else
							{
								item.SetValues(new object[] { rowIndex, value, category, title, domain });
								if (options.HideUnverified)
								{
									item.Visible = false;
								}
							}
							item.Cells[0].Selected = false;
						}
						catch (Exception)
						{
						}
					}));
					result = status;
				}
			}
		}
		catch (Exception)
		{
			// On an exception the method still returns status, whether or not a row was added.
			return status;
		}
		return result;
	}

	/// <summary>
	/// Cuts leading characters up to the first letter, digit, '+' or '(' and trailing characters
	/// after the last letter or digit. For example, "--(012) 345--" gives start 2 and end 10, and
	/// the result is "(012) 345". When no such characters are found, start stays 0 and end stays at
	/// the last index, so the whole text is returned.
	/// </summary>
	private string TrimToPhoneCore(string text)
	{
		string trimmed;
		try
		{
			int start = 0;
			int end = 0;
			char[] charArray = text.ToCharArray();
			// The scan stops before the last character, so a qualifying character found only at
			// the final position leaves start at 0.
			for (int i = 0; i < text.Length - 1; i++)
			{
				if (char.IsLetterOrDigit(charArray[i]) || charArray[i] == '+' || charArray[i] == '(')
				{
					start = i;
					break;
				}
			}
			end = text.Length - 1;
			for (int j = text.Length - 1; j >= 0; j--)
			{
				if (char.IsLetterOrDigit(charArray[j]))
				{
					end = j;
					break;
				}
			}
			trimmed = text.Substring(start, end - start + 1);
		}
		catch
		{
			trimmed = text;
		}
		return trimmed;
	}

	/// <summary>
	/// Counts the digits and checks them against one of two ranges. The general range, DigitSlack
	/// to BatchSize, applies only when CombineFilters is on and contextMatch is false. The local
	/// range, LocalDigitSlack to LocalBatchSize, applies only when UseLocalFilter is on and
	/// contextMatch is true.
	/// </summary>
	private bool IsValidDigitCount(string number, bool contextMatch, bool prefixStripped = false)
	{
		bool valid;
		try
		{
			// With RequireLeadingZero, a number not starting with "0" is rejected before any
			// counting, unless a prefix was stripped.
			if (!prefixStripped && options.RequireLeadingZero && !number.StartsWith("0"))
			{
				valid = false;
			}
			else
			{
				int digitCount = number.Count(char.IsDigit);
				if (!prefixStripped && number.StartsWith("0"))
				{
					// An unstripped number with a leading 0 needs one more digit than the minimum,
					// and AllowExtraDigit adds one to the maximum. For example, with DigitSlack 9,
					// BatchSize 10 and the extra digit allowed, "0123456789" has 10 digits and
					// passes because 10 lies in 10..11.
					if ((!options.CombineFilters || contextMatch ? false : digitCount >= options.DigitSlack + 1 && digitCount <= options.BatchSize + (options.AllowExtraDigit ? 1 : 0)))
					{
						return true;
					}
					if (!options.UseLocalFilter || !contextMatch)
					{
						return false;
					}
					return (digitCount < options.LocalDigitSlack + 1 ? false : digitCount <= options.LocalBatchSize + (options.AllowExtraDigit ? 1 : 0));
				}
				if (!prefixStripped && !number.StartsWith("0"))
				{
					// Without a leading 0 the plain bounds apply; for example, "123456789" has 9
					// digits and passes with DigitSlack 9 and BatchSize 10.
					if ((!options.CombineFilters || contextMatch ? false : digitCount >= options.DigitSlack && digitCount <= options.BatchSize))
					{
						return true;
					}
					return (!options.UseLocalFilter || !contextMatch || digitCount < options.LocalDigitSlack ? false : digitCount <= options.LocalBatchSize);
				}
				if (prefixStripped && !number.StartsWith("0"))
				{
					if ((!options.CombineFilters || contextMatch ? false : digitCount >= options.DigitSlack && digitCount <= options.BatchSize))
					{
						return true;
					}
					return (!options.UseLocalFilter || !contextMatch || digitCount < options.LocalDigitSlack ? false : digitCount <= options.LocalBatchSize);
				}
				if (prefixStripped && number.StartsWith("0"))
				{
					// A stripped number that starts with 0 keeps the usual minimum, but
					// AllowExtraDigit still raises the maximum by one.
					if ((!options.CombineFilters || contextMatch ? false : digitCount >= options.DigitSlack && digitCount <= options.BatchSize + (options.AllowExtraDigit ? 1 : 0)))
					{
						return true;
					}
					return (!options.UseLocalFilter || !contextMatch || digitCount < options.LocalDigitSlack ? false : digitCount <= options.LocalBatchSize + (options.AllowExtraDigit ? 1 : 0));
				}
				return false;
			}
		}
		catch
		{
			return false;
		}
		return valid;
	}

	/// <summary>
	/// Returns false only when an exclude term matches; otherwise true, whether or not a keyword
	/// matched. termMatchMode chooses the match mode: 0 prefix, 1 suffix, 2 substring; any other
	/// value matches nothing.
	/// </summary>
	private bool PassesTermFilter(string text)
	{
		try
		{
			// Exclude terms are checked before keywords, so text matching both lists still returns
			// false.
			if (excludeTerms.Count > 0)
			{
				switch (termMatchMode)
				{
					case 0:
					{
						if (excludeTerms.Any(text.StartsWith))
						{
							return false;
						}
						break;
					}
					case 1:
					{
						if (excludeTerms.Any(text.EndsWith))
						{
							return false;
						}
						break;
					}
					case 2:
					{
						if (excludeTerms.Any(text.Contains))
						{
							return false;
						}
						break;
					}
				}
			}
			if (contextKeywords.Count > 0)
			{
				switch (termMatchMode)
				{
					case 0:
					{
						if (contextKeywords.Any(text.StartsWith))
						{
							return true;
						}
						break;
					}
					case 1:
					{
						if (contextKeywords.Any(text.EndsWith))
						{
							return true;
						}
						break;
					}
					case 2:
					{
						if (contextKeywords.Any(text.Contains))
						{
							return true;
						}
						break;
					}
				}
			}
		}
		catch
		{
		}
		return true;
	}

	/// <summary>
	/// Tries to accept input as a phone number. Separators are removed first, and name tokens,
	/// exclude terms and context keywords are then applied according to the UseLocalFilter and
	/// CombineFilters options. stripped receives the number with a name token removed, and only
	/// when a token is actually removed. prefixMatched reports whether any token matched.
	/// </summary>
	private bool TryParsePhone(string input, ref string stripped, ref bool prefixMatched)
	{
		try
		{
			string number = (Regex.Replace(input.Trim(), UiText.PhoneSeparatorCharsPattern, ""));
			// Rejects numbers built from fewer than three distinct characters; for example,
			// "1111111" has one distinct character and is rejected.
			if (number.Distinct<char>().Count<char>() < 3)
			{
				return false;
			}
			// A '+' is allowed only as the first character, so "12+34" is rejected.
			if ((!number.Contains<char>('+') ? false : !number.StartsWith("+")))
			{
				return false;
			}
			bool matched = true;
			int digitCount = input.Count(char.IsDigit);
			if (options.OnlyVerifiedPhones)
			{
				// Needs at least the shortest name token's length plus minDigits digits. Min
				// throws on an empty token list, which the outer catch turns into false.
				if (digitCount < nameTokens.Min<string>((string token) => token.Length) + minDigits)
				{
					return false;
				}
			}
			if (nameTokens.Count > 0)
			{
				// Input with a leading '+' must begin with one of the tokens and may contain at
				// most one punctuation character.
				if (input.StartsWith("+"))
				{
					if (!nameTokens.Any(input.StartsWith))
					{
						return false;
					}
					if (input.Count(char.IsPunctuation) > 1)
					{
						return false;
					}
				}
				// A termMatchMode outside 0 to 2 leaves matched true.
				switch (termMatchMode)
				{
					case 0:
					{
						matched = nameTokens.Any(number.StartsWith);
						break;
					}
					case 1:
					{
						matched = nameTokens.Any(number.EndsWith);
						break;
					}
					case 2:
					{
						matched = nameTokens.Any(number.Contains);
						break;
					}
				}
				prefixMatched = matched;
				if (matched)
				{
					// With both filter options on and a token matched, only the first matching
					// token is removed, and that branch gives the final answer. For example, in
					// mode 0 with token "0044", "00441234567" becomes "1234567" and is checked as
					// prefix-stripped. contextMatch comes from PassesTermFilter on the stripped
					// text.
					if ((!options.UseLocalFilter ? false : options.CombineFilters))
					{
						bool tokenStripped = false;
						if (matched)
						{
							try
							{
								foreach (string token in nameTokens)
								{
									switch (termMatchMode)
									{
										case 0:
										{
											if (number.StartsWith(token))
											{
												stripped = number.Remove(0, token.Length).Trim();
												number = stripped;
												tokenStripped = true;
											}
											break;
										}
										case 1:
										{
											if (number.EndsWith(token))
											{
												stripped = number.Remove(number.Length - token.Length, token.Length).Trim();
												number = stripped;
												tokenStripped = true;
											}
											break;
										}
										case 2:
										{
											if (number.Contains(token))
											{
												stripped = number.Replace(token, "").Trim();
												number = stripped;
												tokenStripped = true;
											}
											break;
										}
									}
									if (tokenStripped)
									{
										break;
									}
								}
							}
							catch (Exception)
							{
								return false;
							}
						}
						return IsValidDigitCount(number, PassesTermFilter(stripped), tokenStripped);
					}
				}
			}
			// This second strip also runs when no tokens are configured; the loop is then empty
			// and number is unchanged.
			if (matched)
			{
				try
				{
					bool tokenStripped = false;
					foreach (string token in nameTokens)
					{
						switch (termMatchMode)
						{
							case 0:
							{
								if (number.StartsWith(token))
								{
									stripped = number.Remove(0, token.Length).Trim();
									number = stripped;
									tokenStripped = true;
								}
								break;
							}
							case 1:
							{
								if (number.EndsWith(token))
								{
									stripped = number.Remove(number.Length - token.Length, token.Length).Trim();
									number = stripped;
									tokenStripped = true;
								}
								break;
							}
							case 2:
							{
								if (number.Contains(token))
								{
									stripped = number.Replace(token, "").Trim();
									number = stripped;
									tokenStripped = true;
								}
								break;
							}
						}
						if (tokenStripped)
						{
							break;
						}
					}
				}
				catch (Exception)
				{
					return false;
				}
			}
			// This block runs only with both filter options on. A number matching an exclude term
			// is checked against the general range. Otherwise, a number matching a keyword is
			// checked against the local range, and a number matching neither falls through to the
			// checks below.
			if ((contextKeywords.Count > 0 ? true : excludeTerms.Count > 0))
			{
				if ((!options.UseLocalFilter ? false : options.CombineFilters))
				{
					matched = true;
					if (excludeTerms.Count > 0)
					{
						switch (termMatchMode)
						{
							case 0:
							{
								matched = excludeTerms.Any(number.StartsWith);
								break;
							}
							case 1:
							{
								matched = excludeTerms.Any(number.EndsWith);
								break;
							}
							case 2:
							{
								matched = excludeTerms.Any(number.Contains);
								break;
							}
						}
						if (matched)
						{
							return IsValidDigitCount(number, false, false);
						}
					}
					matched = true;
					if (contextKeywords.Count > 0)
					{
						switch (termMatchMode)
						{
							case 0:
							{
								matched = contextKeywords.Any(number.StartsWith);
								break;
							}
							case 1:
							{
								matched = contextKeywords.Any(number.EndsWith);
								break;
							}
							case 2:
							{
								matched = contextKeywords.Any(number.Contains);
								break;
							}
						}
						if (matched)
						{
							return IsValidDigitCount(number, true, false);
						}
					}
				}
			}
			// With CombineFilters on but UseLocalFilter off, a number must match one of the
			// exclude terms to go on. It is then checked against the general range, and any other
			// number is rejected.
			if ((options.UseLocalFilter ? false : options.CombineFilters))
			{
				if (excludeTerms.Count > 0)
				{
					switch (termMatchMode)
					{
						case 0:
						{
							matched = excludeTerms.Any(number.StartsWith);
							if (matched)
							{
								break;
							}
							return false;
						}
						case 1:
						{
							matched = excludeTerms.Any(number.EndsWith);
							if (matched)
							{
								break;
							}
							return false;
						}
						case 2:
						{
							matched = excludeTerms.Any(number.Contains);
							if (!matched)
							{
								return false;
							}
							break;
						}
					}
					return IsValidDigitCount(number, false, false);
				}
			}
			// With UseLocalFilter on but CombineFilters off, a number must match a context keyword
			// and is then checked against the local range.
			if ((!options.UseLocalFilter ? false : !options.CombineFilters))
			{
				if (contextKeywords.Count > 0)
				{
					switch (termMatchMode)
					{
						case 0:
						{
							matched = contextKeywords.Any(number.StartsWith);
							if (matched)
							{
								break;
							}
							return false;
						}
						case 1:
						{
							matched = contextKeywords.Any(number.EndsWith);
							if (matched)
							{
								break;
							}
							return false;
						}
						case 2:
						{
							matched = contextKeywords.Any(number.Contains);
							if (!matched)
							{
								return false;
							}
							break;
						}
					}
					return IsValidDigitCount(number, true, false);
				}
			}
		}
		catch (Exception)
		{
			return false;
		}
		// Anything not decided above is rejected. With empty excludeTerms and contextKeywords,
		// only the name-token branch can accept a number.
		return false;
	}

	/// <summary>
	/// Trims the text and deletes spaces only until the eighth ASCII digit is seen, then returns
	/// the rest untouched. For example, "12 05 2020 10 30" becomes "12052020 10 30". Tabs and other
	/// whitespace are kept.
	/// </summary>
	private string RemoveSpacesKeepDigits(string text)
	{
		try
		{
			text = (text.Trim());
			int digitCount = 0;
			int index = 0;
			while (index < text.Length)
			{
				if (text[index] == ' ')
				{
					text = (text.Remove(index, 1));
					// Stepping back after a removal makes the index++ below revisit the character
					// that moved into this slot.
					index--;
				}
				else
				{
					if ((text[index] > '/' ? text[index] <= '9' : false))
					{
						digitCount++;
					}
					if (digitCount >= 8)
					{
						return text;
					}
				}
				index++;
			}
		}
		catch
		{
		}
		return text;
	}

	/// <summary>
	/// Treats text containing '-' or '.' as a possible date. It runs the compacted text through
	/// each DateFormats pattern and splits the first match of a matching pattern on '-' only.
	/// </summary>
	private bool LooksLikeDate(string text)
	{
		try
		{
			if ((text.Contains("-") ? false : !text.Contains(".")))
			{
				return false;
			}
			string compact = (RemoveSpacesKeepDigits(text));
			if (options.DateFormats.Any<string>((string pattern) => Regex.IsMatch(compact, pattern)))
			{
				foreach (string pattern in options.DateFormats)
				{
					MatchCollection matches = Regex.Matches(compact, pattern);
					if (matches.Count > 0)
					{
						string[] parts = matches[0].Groups[0].Value.ToLower().Trim().Split(new char[] { '-' });
						bool hasYear = false;
						int dayPart = 0;
						// Three parts count as a date when a two-digit end part is 1 to 31 and an
						// end part is a four-digit year from 1971 to 2027. For example,
						// "12-05-2020" gives middle 05 as valid, 12 as a day and 2020 as the year,
						// so the result is true. A two-digit middle outside 1 to 31 gives false at
						// once.
						if (parts.Length == 3)
						{
							parts[0] = (Regex.Replace(parts[0], UiText.NonDigitPattern, ""));
							parts[1] = (Regex.Replace(parts[1], UiText.NonDigitPattern, ""));
							parts[2] = (Regex.Replace(parts[2], UiText.NonDigitPattern, ""));
							if (parts[1].Length == 2)
							{
								if (IsNumeric(parts[1]) && Convert.ToInt32(parts[1]) > 0 && Convert.ToInt32(parts[1]) < 32)
								{
									dayPart = 1;
								}
								else
								{
									return false;
								}
							}
							int firstLength = parts[0].Length;
							if (firstLength != 2)
							{
								if (firstLength == 4 && IsNumeric(parts[0]) && Convert.ToInt32(parts[0]) > 1970 && Convert.ToInt32(parts[0]) < 2028)
								{
									hasYear = true;
								}
							}
							else if (IsNumeric(parts[0]) && Convert.ToInt32(parts[0]) > 0 && Convert.ToInt32(parts[0]) < 32)
							{
								dayPart = 2;
							}
							int lastLength = parts[2].Length;
							if (lastLength != 2)
							{
								if (lastLength == 4 && IsNumeric(parts[2]) && Convert.ToInt32(parts[2]) > 1970 && Convert.ToInt32(parts[2]) < 2028)
								{
									hasYear = true;
								}
							}
							else if (IsNumeric(parts[2]) && Convert.ToInt32(parts[2]) > 0 && Convert.ToInt32(parts[2]) < 32)
							{
								dayPart = 2;
							}
							return (dayPart != 2 ? false : hasYear);
						}
						// Two parts are read as a year range that must lie strictly between 1870
						// and 2060 on both sides, as in "1999-2005". Out-of-range years stop the
						// loop and give false, while non-numeric parts throw into the catch. A
						// match that splits into any other number of parts moves on to the next
						// pattern.
						if (parts.Length == 2)
						{
							int firstYear = Convert.ToInt32(parts[0]);
							int secondYear = Convert.ToInt32(parts[1]);
							if (firstYear <= 1870 || firstYear >= 2060 || secondYear <= 1870 || secondYear >= 2060)
							{
								break;
							}
							return true;
						}
					}
				}
			}
		}
		catch (Exception)
		{
			return false;
		}
		return false;
	}

	/// <summary>
	/// Accepts only ASCII digits, spaces and the characters ( ) + , - . in text. For example,
	/// "(012) 345-6" passes and "012x" fails.
	/// </summary>
	private bool OnlyPhoneChars(string text)
	{
		try
		{
			for (int i = 0; i < text.Length; i++)
			{
				char chr = text[i];
				if (((chr < '0' ? false : chr <= '9') ? false : chr != ' '))
				{
					switch (chr)
					{
						case '(':
						case ')':
						case '+':
						case ',':
						case '-':
						case '.':
						{
							continue;
						}
						default:
						{
							return false;
						}
					}
				}
			}
			return true;
		}
		catch
		{
		}
		return true;
	}

	/// <summary>
	/// Accepts text at once when it starts with a plus, a double-zero prefix or one of the tel,
	/// phone, fax or mobile label prefixes. These checks run before OnlyPhoneChars, so labelled
	/// text containing letters is not rejected by it.
	/// </summary>
	private bool IsPhoneNumber(string text)
	{
		try
		{
			if ((text.StartsWith("+") ? true : text.StartsWith(UiText.DoubleZeroPrefix)))
			{
				return true;
			}
			if ((text.StartsWith(UiText.BracketedPlusPrefix) ? true : text.StartsWith(UiText.BracketedDoubleZeroPrefix)))
			{
				return true;
			}
			if ((text.StartsWith(UiText.TelPrefix) ? true : text.StartsWith(UiText.TelDotPrefix)))
			{
				return true;
			}
			if ((text.StartsWith(UiText.PhoneLabelPrefix) ? true : text.StartsWith(UiText.PhLabelPrefix)))
			{
				return true;
			}
			if ((text.StartsWith(UiText.FaxLabelPrefix) ? true : text.StartsWith(UiText.MobileLabelPrefix)))
			{
				return true;
			}
			if (!OnlyPhoneChars(text))
			{
				return false;
			}
			// Rejects text that has more hyphen, dot, space or literal comma separators than the
			// configured maximums allow. If an exception occurs, the text is still treated as a
			// phone number.
			if ((Regex.Matches(text, UiText.HyphenSeparatorPattern).Count > options.MaxPatternACount ? true : Regex.Matches(text, UiText.DotSeparatorPattern).Count > options.MaxPatternBCount))
			{
				return false;
			}
			if ((Regex.Matches(text, UiText.SpaceSeparatorPattern).Count > options.MaxPatternCCount ? true : Regex.Matches(text, ",").Count > options.MaxCommaCount))
			{
				return false;
			}
		}
		catch
		{
		}
		return true;
	}
}
