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

	private void EnqueuePage(string url)
	{
		try
		{
			if (!IsCrawling(false))
			{
				return;
			}
			SetStatusText(url);
			domainLabel.Invoke(new MethodInvoker(() => {
				maxBytes = crawler.UrlInQueque(false);
				if (maxBytes != -1L)
				{
					Label str = domainLabel;
					long num = maxBytes;
					long num1 = num;
					lastCount = num;
					str.Text = num1.ToString() ?? "";
				}
				return;
			}));
		}
		catch
		{
		}
	}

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
				Application.DoEvents();
			}
		}
		catch (Exception)
		{
		}
	}

	private static void OnPageCrawlStarting(object sender, PageCrawlStartingArgs e)
	{
		try
		{
			activeForm.EnqueuePage(e.PageToCrawl.Uri.AbsoluteUri);
		}
		catch (Exception exception)
		{
			MessageBox.Show(UiText.ᝢᙍ + exception.StackTrace + UiText.ᝤᙍ + exception.Source);
		}
	}

	/// <summary>
	/// XORs every character with the low 16 bits of enc; applying it twice with the same enc
	/// returns the input. A null str falls into the catch and yields an empty string.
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
				// Walks from the last index down to 0, so an empty string leaves the array
				// untouched and returns empty.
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

	public string RemoveCssAndJs(string HTML, bool bRemoveCSS, bool bRemoveJS)
	{
		try
		{
			string str = "";
			// Non-short-circuit & is used, but both operands are plain bools so the result equals
			// &&. When neither flag is set the pattern stays empty and the replace leaves HTML
			// unchanged.
			if (bRemoveCSS & bRemoveJS)
			{
				str = UiText.ᝦᙍ;
			}
			else if (bRemoveJS)
			{
				str = UiText.ᝨᙍ;
			}
			else if (bRemoveCSS)
			{
				str = UiText.ᝪᙍ;
			}
			HTML = (Regex.Replace(HTML, str, "", RegexOptions.IgnoreCase | RegexOptions.Singleline));
		}
		catch (Exception)
		{
		}
		return HTML;
	}

	public string CleanHtml(string htmlString)
	{
		string str;
		try
		{
			// A failure of the first pattern is swallowed so the document is still parsed from the
			// unmodified text.
			try
			{
				htmlString = (new Regex(UiText.ᝬᙍ, RegexOptions.Compiled | RegexOptions.Singleline)).Replace(htmlString, "");
			}
			catch
			{
			}
			string str1 = "";
			HtmlAgilityPack.HtmlDocument htmlDocument = new HtmlAgilityPack.HtmlDocument();
			htmlDocument.LoadHtml(htmlString);
			if (options.ReadHiddenValues)
			{
				try
				{
					// SelectNodes returns null when nothing matches; the Where call on null then
					// throws and is caught here, so the null check below is never what stops the
					// loop.
					IEnumerable<HtmlNode> htmlNodes = htmlDocument.DocumentNode.SelectNodes(UiText.ᝮᙍ).Where<HtmlNode>((HtmlNode id) => id.Attributes[UiText.ᝰᙍ] != null);
					if (htmlNodes != null)
					{
						foreach (HtmlNode htmlNode in htmlNodes)
						{
							str1 = string.Concat(str1, htmlNode.Attributes[UiText.ᝰᙍ].Value, UiText.btc);
						}
					}
				}
				catch
				{
				}
			}
			// Stripping runs on the regex-cleaned text, not on the parsed document, so the
			// collected attribute values are appended after the stripped body rather than replaced
			// by it.
			string stripped = RemoveCssAndJs(htmlString, options.RemoveCss, options.RemoveScripts);
			str = string.Concat(Regex.Replace(stripped, UiText.គᙍ, UiText.ងᙍ), UiText.ឆᙍ, str1);
		}
		catch
		{
			// Any failure returns the input as given, so callers always receive text, never null.
			str = htmlString;
		}
		return str;
	}

	private string StripPatternOne(string text)
	{
		string empty;
		try
		{
			empty = Regex.Replace(text, UiText.ឈᙍ, "");
		}
		catch
		{
			empty = text;
		}
		return empty;
	}

	private string StripPatternTwo(string text)
	{
		string empty;
		try
		{
			empty = Regex.Replace(text, UiText.ដᙍ, "");
		}
		catch
		{
			empty = text;
		}
		return empty;
	}

	/// <summary>
	/// Returns 1 both for skipped or duplicate values and for added rows, because status is never
	/// changed from 1; callers cannot tell these outcomes apart from the return value.
	/// </summary>
	private short AddPageIfNew(int category, string value, string url, string title, string domain, bool force = false)
	{
		short num1;
		short status = 1;
		// A value that reaches here has passed its extractor's checks, so its row takes the valid
		// colouring.
		bool isValid = true;
		try
		{
			// Domain skipping applies only when redirects are not followed and force is false;
			// force bypasses the domain limit but not the duplicate check.
			if (!followRedirects && options.LimitPerDomain && !force && ShouldSkipDomain(domain, 0, true))
			{
				num1 = 1;
			}
			else
			{
				int num = category;
				// Categories 1 and 3 are deduplicated after a regex replace of the value; every
				// other category is deduplicated on the lower-cased value. The cache is the single
				// gate, so a value is shown at most once.
				if (num == 1 || num == 3)
				{
					if (!cache.TryAdd(Regex.Replace(value, UiText.មᙍ, ""), null))
					{
						num1 = 1;
					}
					else
					{
						// Invoke blocks until the UI thread has added the row, so num1 is only set
						// after the row exists.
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
								// Categories 1 and 3 overwrite only the first three cells; title
								// and domain set above stay in place.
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
						}
						));
						num1 = status;
					}
				}
				else if (!cache.TryAdd((value).ToLower(), null))
				{
					num1 = 1;
				}
				else
				{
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
					num1 = status;
				}
			}
		}
		catch (Exception)
		{
			return status;
		}
		return num1;
	}

	/// <summary>
	/// Trims leading characters up to the first letter, digit, '+' or '('; trailing characters are
	/// trimmed back to the last letter or digit. Example: " (012) 345; " becomes "(012) 345".
	/// </summary>
	private string TrimToPhoneCore(string text)
	{
		string str;
		try
		{
			int num = 0;
			int length = 0;
			char[] charArray = text.ToCharArray();
			// The start scan stops before the last character, so a string whose only kept
			// character is the last one keeps its leading junk. An empty string throws on
			// Substring and is returned unchanged.
			for (int i = 0; i < text.Length - 1; i++)
			{
				if (char.IsLetterOrDigit(charArray[i]) || charArray[i] == '+' || charArray[i] == '(')
				{
					num = i;
					break;
				}
			}
			length = text.Length - 1;
			for (int j = text.Length - 1; j >= 0; j--)
			{
				if (char.IsLetterOrDigit(charArray[j]))
				{
					length = j;
					break;
				}
			}
			str = text.Substring(num, length - num + 1);
		}
		catch
		{
			str = text;
		}
		return str;
	}

	/// <summary>
	/// Counts digits and checks them against one of two ranges: the plain range when contextMatch
	/// is false, the context range when it is true. A leading "0" adds one to the bounds, and the
	/// upper bound gains one more when that option is on.
	/// </summary>
	private bool IsValidDigitCount(string number, bool contextMatch, bool prefixStripped = false)
	{
		bool v;
		try
		{
			// With the leading-zero option on, an unstripped number not starting with "0" is
			// rejected before any counting.
			if (!prefixStripped && options.RequireLeadingZero && !number.StartsWith("0"))
			{
				v = false;
			}
			else
			{
				int num = number.Count<char>(new Func<char, bool>(char.IsDigit));
				if (!prefixStripped && number.StartsWith("0"))
				{
					// Example: with a plain range of 9 to 11 and the extra-digit option on, a
					// number starting with "0" passes with 10 to 12 digits.
					if ((!options.CombineFilters || contextMatch ? false : num >= options.DigitSlack + 1 && num <= options.BatchSize + (options.AllowExtraDigit ? 1 : 0)))
					{
						return true;
					}
					if (!options.UseLocalFilter || !contextMatch)
					{
						return false;
					}
					return (num < options.LocalDigitSlack + 1 ? false : num <= options.LocalBatchSize + (options.AllowExtraDigit ? 1 : 0));
				}
				if (!prefixStripped && !number.StartsWith("0"))
				{
					if ((!options.CombineFilters || contextMatch ? false : num >= options.DigitSlack && num <= options.BatchSize))
					{
						return true;
					}
					return (!options.UseLocalFilter || !contextMatch || num < options.LocalDigitSlack ? false : num <= options.LocalBatchSize);
				}
				if (prefixStripped && !number.StartsWith("0"))
				{
					if ((!options.CombineFilters || contextMatch ? false : num >= options.DigitSlack && num <= options.BatchSize))
					{
						return true;
					}
					return (!options.UseLocalFilter || !contextMatch || num < options.LocalDigitSlack ? false : num <= options.LocalBatchSize);
				}
				if (prefixStripped && number.StartsWith("0"))
				{
					if ((!options.CombineFilters || contextMatch ? false : num >= options.DigitSlack && num <= options.BatchSize + (options.AllowExtraDigit ? 1 : 0)))
					{
						return true;
					}
					return (!options.UseLocalFilter || !contextMatch || num < options.LocalDigitSlack ? false : num <= options.LocalBatchSize + (options.AllowExtraDigit ? 1 : 0));
				}
				return false;
			}
		}
		catch
		{
			return false;
		}
		return v;
	}

	/// <summary>
	/// Returns false only when an exclude term matches; otherwise true, whether or not a keyword
	/// matched. exportCount chooses the match mode: 0 prefix, 1 suffix, 2 substring; any other
	/// value matches nothing.
	/// </summary>
	private bool PassesTermFilter(string text)
	{
		try
		{
			if (excludeTerms.Count > 0)
			{
				switch (exportCount)
				{
					case 0:
					{
						bool flag = excludeTerms.Any<string>(new Func<string, bool>(text.StartsWith));
						if (flag)
						{
							return false;
						}
						break;
					}
					case 1:
					{
						bool flag3 = excludeTerms.Any<string>(new Func<string, bool>(text.EndsWith));
						if (flag3)
						{
							return false;
						}
						break;
					}
					case 2:
					{
						bool flag2 = excludeTerms.Any<string>(new Func<string, bool>(text.Contains));
						if (flag2)
						{
							return false;
						}
						break;
					}
				}
			}
			if (contextKeywords.Count > 0)
			{
				switch (exportCount)
				{
					case 0:
					{
						bool flag4 = contextKeywords.Any<string>(new Func<string, bool>(text.StartsWith));
						if (flag4)
						{
							return true;
						}
						break;
					}
					case 1:
					{
						bool flag6 = contextKeywords.Any<string>(new Func<string, bool>(text.EndsWith));
						if (flag6)
						{
							return true;
						}
						break;
					}
					case 2:
					{
						bool flag5 = contextKeywords.Any<string>(new Func<string, bool>(text.Contains));
						if (flag5)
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
	/// stripped and prefixMatched are written only on some paths, so callers must initialise them.
	/// Returns true only through IsValidDigitCount.
	/// </summary>
	private bool TryParsePhone(string input, ref string stripped, ref bool prefixMatched)
	{
		try
		{
			string str = (Regex.Replace(input.Trim(), UiText.ណᙍ, ""));
			// Rejects strings with fewer than 3 distinct characters, such as "0000000" or "1-1-1".
			if (str.Distinct<char>().Count<char>() < 3)
			{
				return false;
			}
			// A '+' is allowed only as the first character.
			if ((!str.Contains<char>('+') ? false : !str.StartsWith("+")))
			{
				return false;
			}
			bool flag1 = true;
			int num = input.Count<char>(new Func<char, bool>(char.IsDigit));
			if (options.OnlyVerifiedPhones)
			{
				// Needs at least the shortest name token's length plus digitSlack digits. Min
				// throws on an empty token list, which the outer catch turns into false.
				if (num < nameTokens.Min<string>((string token) => token.Length) + digitSlack)
				{
					return false;
				}
			}
			if (nameTokens.Count > 0)
			{
				if (input.StartsWith("+"))
				{
					if (!nameTokens.Any<string>(new Func<string, bool>(input.StartsWith)))
					{
						return false;
					}
					// An international number may hold at most one punctuation character; a second
					// '-' or '.' rejects it.
					if (input.Count<char>(new Func<char, bool>(char.IsPunctuation)) > 1)
					{
						return false;
					}
				}
				switch (exportCount)
				{
					case 0:
					{
						bool flag4 = nameTokens.Any<string>(new Func<string, bool>(str.StartsWith));
						flag1 = flag4;
						if (!flag4)
						{
							flag1 = false;
						}
						break;
					}
					case 1:
					{
						bool flag5 = nameTokens.Any<string>(new Func<string, bool>(str.EndsWith));
						flag1 = flag5;
						if (!flag5)
						{
							flag1 = false;
						}
						break;
					}
					case 2:
					{
						bool flag6 = nameTokens.Any<string>(new Func<string, bool>(str.Contains));
						flag1 = flag6;
						if (!flag6)
						{
							flag1 = false;
						}
						break;
					}
				}
				bool flag7 = flag1;
				prefixMatched = flag7;
				if (flag7)
				{
					if ((!options.UseLocalFilter ? false : options.CombineFilters))
					{
						bool flag8 = false;
						if (flag1)
						{
							try
							{
								// Only the first matching token is removed; the loop breaks as
								// soon as one has stripped the string.
								foreach (string str1 in nameTokens)
								{
									switch (exportCount)
									{
										case 0:
										{
											if (str.StartsWith(str1))
											{
												string str2 = (str.Remove(0, str1.Length).Trim());
												stripped = str2;
												str = str2;
												flag8 = true;
											}
											break;
										}
										case 1:
										{
											if (str.EndsWith(str1))
											{
												string str3 = (str.Remove(str.Length - str1.Length, str1.Length).Trim());
												stripped = str3;
												str = str3;
												flag8 = true;
											}
											break;
										}
										case 2:
										{
											if (str.Contains(str1))
											{
												string str4 = (str.Replace(str1, "").Trim());
												stripped = str4;
												str = str4;
												flag8 = true;
											}
											break;
										}
									}
									if (flag8)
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
						// The context flag passed on comes from the term filter run on the
						// stripped remainder.
						return IsValidDigitCount(str, PassesTermFilter(stripped), flag8);
					}
				}
			}
			// This second strip also runs when no tokens are configured; the loop is then empty
			// and str is unchanged.
			if (flag1)
			{
				try
				{
					bool flag11 = false;
					foreach (string str5 in nameTokens)
					{
						switch (exportCount)
						{
							case 0:
							{
								if (str.StartsWith(str5))
								{
									string str6 = (str.Remove(0, str5.Length).Trim());
									stripped = str6;
									str = str6;
									flag11 = true;
								}
								break;
							}
							case 1:
							{
								if (str.EndsWith(str5))
								{
									string str7 = (str.Remove(str.Length - str5.Length, str5.Length).Trim());
									stripped = str7;
									str = str7;
									flag11 = true;
								}
								break;
							}
							case 2:
							{
								if (str.Contains(str5))
								{
									string str8 = (str.Replace(str5, "").Trim());
									stripped = str8;
									str = str8;
									flag11 = true;
								}
								break;
							}
						}
						if (flag11)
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
			// With both filter modes on, an exclude-term match uses the plain digit range and a
			// keyword match the context range; exclude terms are checked first.
			if ((contextKeywords.Count > 0 ? true : excludeTerms.Count > 0))
			{
				if ((!options.UseLocalFilter ? false : options.CombineFilters))
				{
					flag1 = true;
					if (excludeTerms.Count > 0)
					{
						switch (exportCount)
						{
							case 0:
							{
								bool flag9 = excludeTerms.Any<string>(new Func<string, bool>(str.StartsWith));
								flag1 = flag9;
								if (!flag9)
								{
									flag1 = false;
								}
								break;
							}
							case 1:
							{
								bool flag12 = excludeTerms.Any<string>(new Func<string, bool>(str.EndsWith));
								flag1 = flag12;
								if (!flag12)
								{
									flag1 = false;
								}
								break;
							}
							case 2:
							{
								bool flag13 = excludeTerms.Any<string>(new Func<string, bool>(str.Contains));
								flag1 = flag13;
								if (!flag13)
								{
									flag1 = false;
								}
								break;
							}
						}
						if (flag1)
						{
							return IsValidDigitCount(str, false, false);
						}
					}
					flag1 = true;
					if (contextKeywords.Count > 0)
					{
						switch (exportCount)
						{
							case 0:
							{
								bool flag10 = contextKeywords.Any<string>(new Func<string, bool>(str.StartsWith));
								flag1 = flag10;
								if (!flag10)
								{
									flag1 = false;
								}
								break;
							}
							case 1:
							{
								bool flag15 = contextKeywords.Any<string>(new Func<string, bool>(str.EndsWith));
								flag1 = flag15;
								if (!flag15)
								{
									flag1 = false;
								}
								break;
							}
							case 2:
							{
								bool flag16 = contextKeywords.Any<string>(new Func<string, bool>(str.Contains));
								flag1 = flag16;
								if (!flag16)
								{
									flag1 = false;
								}
								break;
							}
						}
						if (flag1)
						{
							return IsValidDigitCount(str, true, false);
						}
					}
				}
			}
			if ((options.UseLocalFilter ? false : options.CombineFilters))
			{
				if (excludeTerms.Count > 0)
				{
					switch (exportCount)
					{
						case 0:
						{
							bool flag14 = excludeTerms.Any<string>(new Func<string, bool>(str.StartsWith));
							flag1 = flag14;
							if (flag14)
							{
								break;
							}
							return false;
						}
						case 1:
						{
							bool flag17 = excludeTerms.Any<string>(new Func<string, bool>(str.EndsWith));
							flag1 = flag17;
							if (flag17)
							{
								break;
							}
							return false;
						}
						case 2:
						{
							bool flag18 = excludeTerms.Any<string>(new Func<string, bool>(str.Contains));
							flag1 = flag18;
							if (!flag18)
							{
								return false;
							}
							break;
						}
					}
					return IsValidDigitCount(str, false, false);
				}
			}
			if ((!options.UseLocalFilter ? false : !options.CombineFilters))
			{
				if (contextKeywords.Count > 0)
				{
					switch (exportCount)
					{
						case 0:
						{
							bool flag19 = contextKeywords.Any<string>(new Func<string, bool>(str.StartsWith));
							flag1 = flag19;
							if (flag19)
							{
								break;
							}
							return false;
						}
						case 1:
						{
							bool flag20 = contextKeywords.Any<string>(new Func<string, bool>(str.EndsWith));
							flag1 = flag20;
							if (flag20)
							{
								break;
							}
							return false;
						}
						case 2:
						{
							bool flag21 = contextKeywords.Any<string>(new Func<string, bool>(str.Contains));
							flag1 = flag21;
							if (!flag21)
							{
								return false;
							}
							break;
						}
					}
					return IsValidDigitCount(str, true, false);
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
	/// Removes spaces until 8 digits have been seen, then returns the rest untouched. Example: "12
	/// 34 56 78 9 0" becomes "12345678 9 0".
	/// </summary>
	private string RemoveSpacesKeepDigits(string text)
	{
		try
		{
			text = (text.Trim());
			int num = 0;
			int num1 = 0;
			while (num1 < text.Length)
			{
				if (text[num1] == ' ')
				{
					text = (text.Remove(num1, 1));
					num1--;
				}
				else
				{
					if ((text[num1] > '/' ? text[num1] <= '9' : false))
					{
						num++;
					}
					if (num >= 8)
					{
						return text;
					}
				}
				num1++;
			}
		}
		catch
		{
		}
		return text;
	}

	/// <summary>
	/// Text without '-' or '.' is never a date. Only the first match of the first pattern that
	/// matches decides; a two-part match outside the year range breaks out and returns false.
	/// </summary>
	private bool LooksLikeDate(string text)
	{
		try
		{
			if ((text.Contains("-") ? false : !text.Contains(".")))
			{
				return false;
			}
			string str = (RemoveSpacesKeepDigits(text));
			if (options.DateFormats.Any<string>((string pattern) => Regex.IsMatch(str, pattern)))
			{
				foreach (string str1 in options.DateFormats)
				{
					MatchCollection matches = Regex.Matches(str, str1);
					if (matches.Count > 0)
					{
						string[] strArray = matches[0].Groups[0].Value.ToLower().Trim().Split(new char[] { '-' });
						bool flag2 = false;
						int num4 = 0;
						if (strArray.Length == 3)
						{
							strArray[0] = (Regex.Replace(strArray[0], UiText.btd, ""));
							strArray[1] = (Regex.Replace(strArray[1], UiText.ធᙍ, ""));
							strArray[2] = (Regex.Replace(strArray[2], UiText.បᙍ, ""));
							// A two-character middle part must be a day from 1 to 31, otherwise
							// the whole text is not a date.
							if (strArray[1].Length == 2)
							{
								if (IsNumeric(strArray[1]) && Convert.ToInt32(strArray[1]) > 0 && Convert.ToInt32(strArray[1]) < 32)
								{
									num4 = 1;
								}
								else
								{
									return false;
								}
							}
							int length = strArray[0].Length;
							if (length != 2)
							{
								if (length == 4 && IsNumeric(strArray[0]) && Convert.ToInt32(strArray[0]) > 1970 && Convert.ToInt32(strArray[0]) < 2028)
								{
									flag2 = true;
								}
							}
							else if (IsNumeric(strArray[0]) && Convert.ToInt32(strArray[0]) > 0 && Convert.ToInt32(strArray[0]) < 32)
							{
								num4 = 2;
							}
							int length1 = strArray[2].Length;
							if (length1 != 2)
							{
								if (length1 == 4 && IsNumeric(strArray[2]) && Convert.ToInt32(strArray[2]) > 1970 && Convert.ToInt32(strArray[2]) < 2028)
								{
									flag2 = true;
								}
							}
							else if (IsNumeric(strArray[2]) && Convert.ToInt32(strArray[2]) > 0 && Convert.ToInt32(strArray[2]) < 32)
							{
								num4 = 2;
							}
							// True only when an outer part reads as a day or month from 1 to 31
							// and an outer part reads as a four-digit year from 1971 to 2027.
							return (num4 != 2 ? false : flag2);
						}
						if (strArray.Length == 2)
						{
							int num5 = Convert.ToInt32(strArray[0]);
							int num6 = Convert.ToInt32(strArray[1]);
							if (num5 <= 1870 || num5 >= 2060 || num6 <= 1870 || num6 >= 2060)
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

	private bool OnlyPhoneChars(string text)
	{
		try
		{
			string str = text;
			for (int i = 0; i < str.Length; i++)
			{
				char chr = str[i];
				// Digits and spaces pass; of other characters only ( ) + , - . are allowed.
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
		// An exception is treated as all characters valid.
		return true;
	}

	private bool IsPhoneNumber(string text)
	{
		try
		{
			if ((text.StartsWith("+") ? true : text.StartsWith(UiText.ពᙍ)))
			{
				return true;
			}
			if ((text.StartsWith(UiText.កᙍ) ? true : text.StartsWith(UiText.រᙍ)))
			{
				return true;
			}
			if ((text.StartsWith(UiText.យᙍ) ? true : text.StartsWith(UiText.ឞᙍ)))
			{
				return true;
			}
			if ((text.StartsWith(UiText.ហᙍ) ? true : text.StartsWith(UiText.អᙍ)))
			{
				return true;
			}
			if ((text.StartsWith(UiText.ឤᙍ) ? true : text.StartsWith(UiText.ឦᙍ)))
			{
				return true;
			}
			// Text with a recognised prefix returns true before this character check and the
			// separator limits below.
			if (!OnlyPhoneChars(text))
			{
				return false;
			}
			// Each separator class has its own configured maximum count; exceeding any one rejects
			// the text.
			if ((Regex.Matches(text, UiText.ឨᙍ).Count > options.MaxPatternACount ? true : Regex.Matches(text, UiText.ឪᙍ).Count > options.MaxPatternBCount))
			{
				return false;
			}
			if ((Regex.Matches(text, UiText.ឬᙍ).Count > options.MaxPatternCCount ? true : Regex.Matches(text, ",").Count > options.MaxCommaCount))
			{
				return false;
			}
		}
		catch
		{
		}
		// Exceptions fall through to true, so a failing check accepts the text.
		return true;
	}
}
