/*
 * Crawled pages arrive through the Abot callback OnPageCrawlCompleted. It turns PDF, Word, Excel
 * or HTML responses into text and pushes each text and its URL onto two parallel lists under
 * pageQueueLock via TransferItem. RunProcessingLoop takes those items off one at a time and hands
 * each to HandleDocument, which applies keyword gates, rewrites the text and calls the extractors;
 * ExtractContacts shows the phone-number filtering path that ends in AddResult. TransferItem
 * pauses the crawler when more than 50 items wait and resumes it below 50, which keeps producer
 * and consumer in step. Search-engine links go to embedded browsers through LoadPageInBrowser,
 * while CheckRegistration, ValidateActivation and LoadStopWords handle activation and the
 * stop-word set.
 */
using Abot.Crawler;
using Abot.Poco;
using LorbeRen;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

public partial class CrawlerForm : Form
{
	/// <summary>
	/// Scans the content with each pattern in LogEntries, cleans and filters each phone-like match,
	/// and records the ones that survive with AddResult kind 3. A match with more digits than
	/// maxDigitCount is split into sub-groups by NumberGroupPattern. A sub-group still out of range
	/// is split once more on a single separator.
	/// </summary>
	private void ExtractContacts(string rawContent, string crawlerUrl, string pageUrl)
	{
		try
		{
			// With buffering on, a domain that IsDomainExhausted reports is skipped before any
			// regex work.
			if (options.StopDomainAfterResults && IsDomainExhausted(pageUrl, 0, true))
			{
				return;
			}
			
			string cleanedContent = CleanHtml(rawContent);
			bool prefixMatched;
			if (replacementKeys.Count > 0)
			{
				for (int i = 0; i < replacementKeys.Count; i++)
				{
					// replacementKeys and ReplacementValues are parallel lists, so entry i of one
					// pairs with entry i of the other. Here the patterns are regexes;
					// HandleDocument applies the same pairs as literal strings.
					cleanedContent = Regex.Replace(cleanedContent, replacementKeys[i], ReplacementValues[i]);
				}
			}
			if (RemovedTerms.Count > 0)
			{
				// Each header line is removed from the result of the previous removal.
				cleanedContent = RemovedTerms.Aggregate(cleanedContent, (string current, string header) => current.Replace(header, ""));
			}
			prefixMatched = false;
			// The Select is lazy, so each pattern's Matches runs only when the loop reaches it,
			// against the fully cleaned text the lambda captures.
			IEnumerator<MatchCollection> enumerator = LogEntries.Select((string pattern) => Regex.Matches(cleanedContent, pattern)).GetEnumerator();
			try
			{
				
				while (enumerator.MoveNext())
				{
					
					MatchCollection matches = enumerator.Current;
					// prefixMatched is reset for every match, so a validation result from
					// IsValidCandidate never carries over to the next candidate.
					prefixMatched = false;
					for (int index = 0; index < matches.Count; index++)
					{
						prefixMatched = false;
						string numberText = Regex.Replace(matches[index].Groups[0].Value.ToLower().Trim(), UiStrings.NonPhoneAsciiCharPattern, "");
						// A candidate passes only when the counts of the three configured patterns
						// and of commas stay within their option limits. For example, with
						// MaxCommasIndex 1, "555,123,4567" has two commas and is dropped.
						if (Regex.Matches(numberText, UiStrings.HyphenPattern).Count <= options.MaxHyphensIndex && Regex.Matches(numberText, UiStrings.DotPattern).Count <= options.MaxDotsIndex && Regex.Matches(numberText, UiStrings.Space).Count <= options.MaxSpacesIndex && Regex.Matches(numberText, ",").Count <= options.MaxCommasIndex)
						{
							// Digits are counted on the cleaned text. Below minDigitCount the
							// match is dropped; above maxDigitCount it is treated as several
							// numbers run together.
							var digitCount = numberText.Count(char.IsDigit);
							if (digitCount >= minDigitCount)
							{
								if (digitCount > maxDigitCount)
								{
									// Sub-groups are taken from the original match text, not from
									// the cleaned numberText.
									MatchCollection subMatches = Regex.Matches(matches[index].Groups[0].Value.ToLower().Trim(), UiStrings.NumberGroupPattern);
									for (int subIndex = 0; subIndex < subMatches.Count; subIndex++)
									{
										prefixMatched = false;
										numberText = Regex.Replace(subMatches[subIndex].Groups[0].Value.ToLower().Trim(), UiStrings.NonPhoneAsciiCharPattern, "");
										digitCount = numberText.Count(char.IsDigit);
										// An out-of-range sub-group is split on a separator that
										// occurs exactly once, giving two pieces. For example,
										// "0123-456789" becomes "0123" and "456789". Text with no
										// such separator and not exactly one whitespace match is
										// skipped.
										if (digitCount < minDigitCount || digitCount > maxDigitCount)
										{
											char separator;
											if (Regex.Matches(numberText, "-").Count == 1)
											{
												separator = '-';
											}
											else if (Regex.Matches(numberText, ",").Count == 1)
											{
												separator = ',';
											}
											else if (Regex.Matches(numberText, "\\.").Count == 1)
											{
												separator = '.';
											}
											else
											{
												if (Regex.Matches(numberText, UiStrings.Space).Count != 1)
												{
													continue;
												}
												separator = ' ';
											}
											// Each piece must contain no excluded word and must
											// match MinDigitsPattern before the further checks.
											using (IEnumerator<string> enumerator2 = (from splitPhone in numberText.Split(separator)
																					 where ExcludedWords == null || !ExcludedWords.Any((string word) => splitPhone.Contains(word))
																					 where Regex.Match(splitPhone, MinDigitsPattern).Success
																					 select splitPhone).GetEnumerator())
											{
												while (enumerator2.MoveNext())
												{
													string candidate = enumerator2.Current;
													// When TickedDatePatterns has entries, pieces that
													// IsDateLike accepts are dropped.
													if (!options.TickedDatePatterns.Any() || !IsDateLike(candidate))
													{
														// With RequiredNumberTerms set, a piece survives only if it
														// matches the prefix pattern or contains one of the
														// RequiredNumberTerms entries.
														if (RequiredNumberTerms.Count > 0 && !Regex.Match(candidate, UiStrings.LeadingPlusPattern).Success && !RequiredNumberTerms.Any((string blocked) => candidate.Contains(blocked)))
														{
															continue;
														}
														// A piece is recorded only when it has at most
														// maxDigitCount digits.
														if (candidate.Count(char.IsDigit) <= maxDigitCount)
														{
															string strippedValue = Regex.Replace(candidate.Trim(), UiStrings.NonAsciiDialCharPattern, "");
															// IsValidCandidate runs only when at least one of
															// the three word lists has entries. It receives the
															// cleaned text and prefixMatched by reference and may
															// change both.
															if ((MobilePrefixes.Count <= 0 && LandlinePrefixes.Count <= 0 && NumberPrefixes.Count <= 0) || IsValidCandidate(candidate, ref strippedValue, ref prefixMatched))
															{
																// With RequireFilterWord on, only candidates whose
																// prefixMatched IsValidCandidate set are added; with
																// it off, every surviving candidate is added.
																if (!options.RequireFilterWord || (options.RequireFilterWord & prefixMatched))
																{
																	AddResult(3, Regex.Replace(candidate.Trim(), UiStrings.EdgePunctuationPattern, ""), strippedValue, crawlerUrl, pageUrl, false);
																}
															}
														}
													}
												}
											}
										}
										else
										{
											// An in-range sub-group gets the same checks as split
											// pieces. The word and date tests use the sub-match
											// text, while the prefix, digit and validation steps
											// use numberText.
											if (ExcludedWords != null && ExcludedWords.Any((string word) => subMatches[subIndex].Groups[0].Value.Contains(word)))
											{
												continue;
											}
											if (Regex.Match(subMatches[subIndex].Groups[0].Value, MinDigitsPattern).Success)
											{
												if (!options.TickedDatePatterns.Any() || !IsDateLike(subMatches[subIndex].Groups[0].Value))
												{
													if (RequiredNumberTerms.Count > 0 && !Regex.Match(numberText, UiStrings.LeadingPlusPattern).Success && !RequiredNumberTerms.Any((string blocked) => numberText.Contains(blocked)))
													{
														continue;
													}
													if (numberText.Count(char.IsDigit) <= maxDigitCount)
													{
														string strippedValue = Regex.Replace(numberText.Trim(), UiStrings.NonAsciiDialCharPattern, "");
														if ((MobilePrefixes.Count <= 0 && LandlinePrefixes.Count <= 0 && NumberPrefixes.Count <= 0) || IsValidCandidate(numberText, ref strippedValue, ref prefixMatched))
														{
															if (!options.RequireFilterWord || (options.RequireFilterWord & prefixMatched))
															{
																AddResult(3, Regex.Replace(numberText.Trim(), UiStrings.EdgePunctuationPattern, ""), strippedValue, crawlerUrl, pageUrl, false);
															}
														}
													}
												}
											}
										}
									}
								}
								else
								{
									// A match already within digit range goes through the same
									// checks, folded into one condition.
									if (ExcludedWords != null && ExcludedWords.Any((string word) => matches[index].Groups[0].Value.Contains(word)))
									{
										continue;
									}
									if (Regex.Match(matches[index].Groups[0].Value, MinDigitsPattern).Success && (!options.TickedDatePatterns.Any() || !IsDateLike(matches[index].Groups[0].Value)) && (RequiredNumberTerms.Count <= 0 || Regex.Match(numberText, UiStrings.LeadingPlusPattern).Success || RequiredNumberTerms.Any((string blocked) => numberText.Contains(blocked))) && numberText.Count(char.IsDigit) <= maxDigitCount)
									{
										string strippedValue = Regex.Replace(numberText.Trim(), UiStrings.NonAsciiDialCharPattern, "");
										if ((MobilePrefixes.Count <= 0 && LandlinePrefixes.Count <= 0 && NumberPrefixes.Count <= 0) || IsValidCandidate(numberText, ref strippedValue, ref prefixMatched))
										{
											if (!options.RequireFilterWord || (options.RequireFilterWord & prefixMatched))
											{
												AddResult(3, Regex.Replace(numberText.Trim(), UiStrings.EdgePunctuationPattern, ""), strippedValue, crawlerUrl, pageUrl, false);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			finally
			{
				// Disposing ends the lazy pattern sequence even when an exception leaves the loop.
				enumerator?.Dispose();
			}
		}
		catch (Exception ex)
		{
		}
	}

	/// <summary>
	/// Handles one queued document: it counts the page, stops early when the run has ended or
	/// isDirty is set, then applies exclusion and inclusion keyword gates to the title or body.
	/// Only after that does it rewrite the text and call the extractors. Every early return means
	/// the page yields nothing, and any exception abandons the page without a message.
	/// </summary>
	private void HandleDocument(string rawContent, string crawlerUrl)
	{
		string content = rawContent;
		try
		{
			IncrementPageCount();
			// GetOrSetRunning(0) is consulted only once isRunning is false.
			if (!isRunning && GetOrSetRunning(0))
			{
				return;
			}
			if (isDirty)
			{
				return;
			}
			// The title is read before any replacement, so the keyword gates see it unchanged.
			string title = Regex.Match(content, UiStrings.TitlePattern, RegexOptions.IgnoreCase).Groups[UiStrings.TitleGroup].Value;
			// excludedPageTerms is an exclusion list. RejectWordsInTitle chooses title or body, and RejectWordsAll
			// chooses whether all terms or any one term must appear for the page to be rejected.
			// Terms are lowercased but the page text is not.
			if (excludedPageTerms != null && excludedPageTerms.Count > 0)
			{
				if (options.RejectWordsInTitle)
				{
					if (options.RejectWordsAll)
					{
						if (excludedPageTerms.All((string term) => title.Contains(term.ToLower())))
						{
							return;
						}
					}
					else if (excludedPageTerms.Any((string term) => title.Contains(term.ToLower())))
					{
						return;
					}
				}
				else if (options.RejectWordsAll)
				{
					if (excludedPageTerms.All((string term) => content.Contains(term.ToLower())))
					{
						return;
					}
				}
				else if (excludedPageTerms.Any((string term) => content.Contains(term.ToLower())))
				{
					return;
				}
			}
			if (PatternFilterTerms != null && PatternFilterTerms.Count > 0)
			{
				// With PatternFilterTerms set, a page needs at least one of its terms and, when
				// KeywordColumnTerms is also set, at least one KeywordColumnTerms term. Failing
				// either check drops the page.
				if (!PatternFilterTerms.Any((string term) => content.Contains(term.ToLower())) || (KeywordColumnTerms != null && KeywordColumnTerms.Count > 0 && !KeywordColumnTerms.Any((string term) => content.Contains(term.ToLower()))))
				{
					return;
				}
			}
			else if (KeywordColumnTerms != null && KeywordColumnTerms.Count > 0 && !KeywordColumnTerms.Any((string term) => content.Contains(term.ToLower())))
			{
				return;
			}
			// RequiredPageTerms is an inclusion list that mirrors the exclusion block:
			// MustContainInTitle picks title or body, and MustContainAll picks all terms or any term.
			if (RequiredPageTerms != null && RequiredPageTerms.Count > 0)
			{
				if (options.MustContainInTitle)
				{
					if (options.MustContainAll)
					{
						if (!RequiredPageTerms.All((string term) => title.Contains(term.ToLower())))
						{
							return;
						}
					}
					else if (!RequiredPageTerms.Any((string term) => title.Contains(term.ToLower())))
					{
						return;
					}
				}
				else if (options.MustContainAll)
				{
					if (!RequiredPageTerms.All((string term) => content.Contains(term.ToLower())))
					{
						return;
					}
				}
				else if (!RequiredPageTerms.Any((string term) => content.Contains(term.ToLower())))
				{
					return;
				}
			}
			string pageUrl = crawlerUrl;
			// For redirect URLs, the first embedded absolute URL becomes the recorded source.
			// Candidates with neither the HTTP prefix nor a dot are skipped, and ones Uri cannot
			// parse are ignored by the catch.
			if (crawlerUrl.Contains(UiStrings.RedirectMarker))
			{
				Regex regex = new Regex(UiStrings.EmbeddedUrlPattern, RegexOptions.IgnoreCase);
				MatchCollection embeddedUrls = regex.Matches(crawlerUrl);
				for (int i = 0; i < embeddedUrls.Count; i++)
				{
					try
					{
						if (embeddedUrls[i].Groups[0].Value == string.Empty || (!embeddedUrls[i].Groups[0].Value.Contains(UiStrings.HttpPrefix) && !embeddedUrls[i].Groups[0].Value.Contains(".")))
						{
							continue;
						}
						Uri uri = new Uri(embeddedUrls[i].Groups[0].Value);
						if (uri.IsAbsoluteUri)
						{
							pageUrl = embeddedUrls[i].Groups[0].Value.ToLower();
							break;
						}
					}
					catch (Exception ex)
					{
					}
				}
			}
			if (content != null)
			{
				if (DotTerms != null && DotTerms.Any())
				{
					try
					{
						IEnumerator<string> enumerator = DotTerms.Where((string term) => content.Contains(term)).GetEnumerator();
						try
						{
							while (enumerator.MoveNext())
							{
								string term = enumerator.Current;
								// Every DotTerms entry found becomes ".", and every
								// AtTerms entry below becomes "@", so the extractors see
								// those characters in their place.
								content = content.Replace(term, ".");
							}
						}
						finally
						{
							enumerator?.Dispose();
						}
					}
					catch (Exception ex)
					{
					}
				}
				if (AtTerms != null && AtTerms.Any())
				{
					try
					{
						IEnumerator<string> enumerator = AtTerms.Where((string term) => content.Contains(term)).GetEnumerator();
						try
						{
							while (enumerator.MoveNext())
							{
								string term = enumerator.Current;
								content = content.Replace(term, "@");
							}
						}
						finally
						{
							enumerator?.Dispose();
						}
					}
					catch (Exception ex)
					{
					}
				}
				if (replacementKeys.Count > 0)
				{
					try
					{
						for (int j = 0; j < replacementKeys.Count; j++)
						{
							// Here the pairs are literal replacements, unlike the regex
							// replacements in ExtractContacts.
							content = content.Replace(replacementKeys[j], ReplacementValues[j]);
						}
					}
					catch (Exception ex)
					{
					}
				}
				if (RemovedTerms.Count > 0)
				{
					try
					{
						content = RemovedTerms.Aggregate(content, (string term, string header) => term.Replace(header, ""));
					}
					catch (Exception ex)
					{
					}
				}
			}
			// Phone extraction runs in simple mode or when ExtractPhoneNumbers is set. Link extraction
			// runs only outside simple mode and with ExtractEmailsAndLinks set.
			if (options.ExtractPhoneNumbers || IsSimpleMode)
			{
				ExtractPhoneNumbers(content, title, pageUrl, false);
			}
			if (!IsSimpleMode && options.ExtractEmailsAndLinks)
			{
				ExtractMailAddresses(content, title, pageUrl, false);
			}
			// The counters are changed inside Invoke so each increment and label write happens on
			// the UI thread. IncrementPageCount at the start of this method also raises
			// PageCounter.
			pagesCountLabel.Invoke(new MethodInvoker(delegate
			{
				PageCounter++;
				pagesCountLabel.Text = PageCounter.ToString();
			}));
			domainsCountLabel.Invoke(new MethodInvoker(delegate
			{
				processedCount++;
				domainsCountLabel.Text = processedCount.ToString();
			}));
		}
		catch (Exception ex)
		{
		}
	}

	/// <summary>
	/// Consumer loop that keeps pulling while crawling continues or the last pull returned an item,
	/// so the queue is drained after the crawler stops. An empty pull sleeps 1 ms before retrying,
	/// and a document that throws is skipped.
	/// </summary>
	private void RunProcessingLoop()
	{
		bool fetched = true;
		try
		{
			while (CheckRunning(false) || fetched)
			{
				string rawContent = "";
				string url = "";
				// In fetch mode, TransferItem pops the oldest item into rawContent and url.
				fetched = TransferItem("", "", ref rawContent, ref url, false);
				if (fetched && !string.IsNullOrEmpty(rawContent))
				{
					try
					{
						HandleDocument(rawContent, url);
						continue;
					}
					catch
					{
						continue;
					}
				}
				Thread.Sleep(1);
			}
		}
		catch (Exception ex)
		{
		}
	}

	/// <summary>
	/// Adds a document and its URL to the queue through TransferItem in insert mode, where the
	/// fetch parameters are not filled.
	/// </summary>
	public void EnqueueContent(string rawContent, string url, ref string rawContentFetch, ref string urlFetch, bool insertPage = true)
	{
		try
		{
			TransferItem(rawContent, url, ref rawContentFetch, ref rawContentFetch, insertPage: true);
		}
		catch
		{
		}
	}

	/// <summary>
	/// The one lock-guarded gate for the queue. Insert mode appends the content to pendingPageTexts
	/// and its URL to pendingPageUrls; fetch mode removes index 0 from both. The lists are parallel
	/// and must always change together under pageQueueLock. Returns true only when an item was
	/// fetched.
	/// </summary>
	private bool TransferItem(string rawContent, string url, ref string rawContentFetch, ref string urlFetch, bool insertPage = true)
	{
		bool result = false;
		try
		{
			lock (pageQueueLock)
			{
				if (insertPage)
				{
					pendingPageTexts.Add(rawContent);
					pendingPageUrls.Add(url);
				}
				else if (pendingPageTexts.Any())
				{
					rawContentFetch = pendingPageTexts[0];
					pendingPageTexts.RemoveAt(0);
					urlFetch = pendingPageUrls[0];
					pendingPageUrls.RemoveAt(0);
					result = true;
				}
				else
				{
					// An empty queue sets both out values to null.
					rawContentFetch = null;
					urlFetch = null;
				}
				// Above 50 waiting items the crawler is paused, and below 50 it is resumed.
				// crawlerResumed records which call was made last, so each call fires once per
				// crossing; exactly 50 changes nothing.
				if (pendingPageTexts.Count > 50 && crawlerResumed)
				{
					crawlerResumed = false;
					crawler.PauseCrawler(IsPaused: true);
				}
				else if (pendingPageTexts.Count < 50 && !crawlerResumed)
				{
					crawlerResumed = true;
					crawler.PauseCrawler(IsPaused: false);
				}
			}
			// The count label is set through Invoke because callers run on crawler and worker
			// threads. The count is read outside the lock.
			Invoke(new MethodInvoker(delegate
			{
				queuedCountLabel.Text = pendingPageTexts.Count.ToString();
			}));
		}
		catch (Exception ex)
		{
		}
		return result;
	}

	/// <summary>
	/// Raises PageCounter and shows it in crawledCountLabel on the UI thread; failures are ignored.
	/// </summary>
	private void IncrementPageCount()
	{
		try
		{
			Invoke(new MethodInvoker(delegate
			{
				PageCounter++;
				crawledCountLabel.Text = PageCounter.ToString();
			}));
		}
		catch
		{
		}
	}

	/// <summary>
	/// Static Abot callback that reaches the form through instance. A response with status OK is
	/// turned into text according to its content type and queued with TransferItem. Every other
	/// outcome counts the page and writes a log line.
	/// </summary>
	public static void OnPageCrawlCompleted(object sender, PageCrawlCompletedArgs e)
	{
		try
		{
			try
			{
				try
				{
					// With SkipDomainAfterFailures on, a page that fails CheckDomainLimit is counted and
					// dropped.
					if (instance.options.SkipDomainAfterFailures && !string.IsNullOrEmpty(e.CrawledPage.Uri.ToString()) && !instance.CheckDomainLimit(e.CrawledPage.Uri.ToString()))
					{
						instance.IncrementPageCount();
						return;
					}
				}
				catch
				{
				}
				if (e.CrawledPage != null && e.CrawledPage.HttpWebResponse != null && e.CrawledPage.HttpWebResponse.StatusCode == HttpStatusCode.OK)
				{
					string unusedFetch = "";
					// With NumbersInLinks on, parsed links containing either marker are joined with
					// spaces and passed to ExtractNumbers with the page title. This runs apart
					// from the content handling below.
					if (instance.options.NumbersInLinks && e.CrawledPage.ParsedLinks != null)
					{
						try
						{
							string markedLinks = "";
							foreach (Uri parsedLink in e.CrawledPage.ParsedLinks)
							{
								try
								{
									if (parsedLink.AbsoluteUri.Contains(UiStrings.TelLinkScheme) || parsedLink.AbsoluteUri.Contains(UiStrings.CalltoLinkScheme))
									{
										markedLinks = markedLinks + parsedLink.AbsoluteUri + " ";
									}
								}
								catch
								{
								}
							}
							if (!string.IsNullOrEmpty(markedLinks))
							{
								string title = Regex.Match(e.CrawledPage.Content.Text, UiStrings.TitlePattern, RegexOptions.IgnoreCase).Groups[UiStrings.TitleGroup].Value;
								instance.ExtractNumbers(markedLinks, title, e.CrawledPage.Uri.ToString());
							}
						}
						catch
						{
						}
					}
					instance.ShowLogMessage(e.CrawledPage.HttpWebResponse.StatusCode.ToString(), e.CrawledPage.Uri.ToString(), MessageKind.NORMALMESSAGE);
					if (e.CrawledPage.HttpWebResponse.ContentType == UiStrings.PdfContentType)
					{
						List<Uri> pdfLinks = new List<Uri>();
						// ReadPDF also collects URIs found in the PDF into list, and those are
						// handed back to the crawler to visit.
						string rawContent = UtilFunctions.ReadPDF(e.CrawledPage.Content.Bytes, ref pdfLinks);

						if (string.IsNullOrEmpty(rawContent))
						{
							instance.IncrementPageCount();
							return;
						}
						if (pdfLinks.Count > 0)
						{
							instance.crawler.AddWebsitesList(pdfLinks, e.CrawledPage);
						}
						instance.TransferItem(rawContent, e.CrawledPage.Uri.ToString(), ref unusedFetch, ref unusedFetch);
					}
					else if (instance.options.IncludeOfficeFiles && e.CrawledPage.HttpWebResponse.ContentType == UiStrings.WordContentType)
					{
						string rawContent = UtilFunctions.ReadWordProcessing(e.CrawledPage.Content.Bytes);

						if (string.IsNullOrEmpty(rawContent))
						{
							instance.IncrementPageCount();
							return;
						}
						instance.TransferItem(rawContent, e.CrawledPage.Uri.ToString(), ref unusedFetch, ref unusedFetch);
					}
					else if (instance.options.IncludeOfficeFiles && e.CrawledPage.HttpWebResponse.ContentType == UiStrings.ExcelContentType)
					{
						// Excel files are read only below 3,145,728 bytes (3 MB). excelLock lets
						// only one workbook be parsed at a time.
						if (e.CrawledPage.Content.Bytes != null && e.CrawledPage.Content.Bytes.Length < 3145728)
						{
							lock (instance.excelLock)
							{
								string rawContent = UtilFunctions.ReadExcelFileSAX(e.CrawledPage.Content.Bytes, e.CrawledPage.Uri.ToString(), instance);

								if (string.IsNullOrEmpty(rawContent))
								{
									instance.IncrementPageCount();
									return;
								}
								instance.TransferItem(rawContent, e.CrawledPage.Uri.ToString(), ref unusedFetch, ref unusedFetch);
							}
						}
					}
					else
					{
						// Any other content type is queued as its decoded text.
						if (string.IsNullOrEmpty(e.CrawledPage.Content.Text))
						{
							instance.IncrementPageCount();
							return;
						}
						instance.TransferItem(e.CrawledPage.Content.Text, e.CrawledPage.Uri.ToString(), ref unusedFetch, ref unusedFetch);
					}
				}
				else if (e.CrawledPage == null)
				{
					instance.IncrementPageCount();
					instance.ShowLogMessage(UiStrings.EmptyCrawledPageMessage, "", MessageKind.WARNING);
				}
				else
				{
					// Responses other than OK log their status code, or NoResponseText when no
					// response exists.
					instance.IncrementPageCount();
					instance.ShowLogMessage((e.CrawledPage.HttpWebResponse == null) ? UiStrings.NoResponseText : e.CrawledPage.HttpWebResponse.StatusCode.ToString(), e.CrawledPage.Uri.ToString(), MessageKind.ERRORMESSAGE);
				}
			}
			catch
			{
				instance.IncrementPageCount();
				instance.ShowLogMessage(UiStrings.ReadingError, e.CrawledPage.Uri.ToString(), MessageKind.WARNING);
			}
		}
		catch
		{
		}
	}

	private static void OnLinksDisallowed(object sender, PageLinksCrawlDisallowedArgs e)
	{
	}

	/// <summary>
	/// Passes a search-engine result link, its page object and its database row id to
	/// LoadPageInBrowser.
	/// </summary>
	private static void OnSearchEngineLink(object sender, SearchEngineLinkArgs e)
	{
		try
		{
			if (e != null)
			{
				instance.LoadPageInBrowser(e.PageToCrawl.Uri.AbsoluteUri, e.crawledPage, (int)e.dbRowId);
			}
			else
			{
				instance.ReportError(UiStrings.EmptySearchLinkMessage);
			}
		}
		catch (Exception ex)
		{
		}
	}

	/// <summary>
	/// Waits until one of the first options.Limit browser jobs reports usable, then starts the load
	/// there; a stop ends the wait. browserLock makes callers take turns, and each pass over the
	/// jobs ends with a 100 ms sleep.
	/// </summary>
	private void LoadPageInBrowser(string url, CrawledPage crawledPage, int dbRowId)
	{
		bool pageStarted = false;
		if (StopRequested || stopStarted)
		{
			// When a stop is requested or has started, the page is marked loaded without opening a browser.
			crawledPage.pageLoadCompleted = true;
			return;
		}
		lock (instance.browserLock)
		{
			while (!pageStarted)
			{
				for (int i = 0; i < options.Limit; i++)
				{
					// A stop while waiting marks the page loaded, as a stop before the wait does.
					if (IsStopped())
					{
						crawledPage.pageLoadCompleted = true;
						pageStarted = true;
						break;
					}
					if (CrawlJobs[i].CheckUsable(false, false))
					{
						// The job at CaptchaIndex is passed over.
						if (CaptchaIndex != -1 && i == CaptchaIndex)
						{
							continue;
						}
						ReportCrawling(url);
						statusTextBox.Invoke(new MethodInvoker(delegate
						{
							statusTextBox.Text = url;
						}));
						crawledPage.bBrowserPageLoadingStarted = true;
						// Because browserLock is held, no other caller of this method can run
						// between the usability check, CheckUsable(true, false) and LoadUrl for
						// the same job.
						CrawlJobs[i].CheckUsable(true, false);
						CrawlJobs[i].LoadUrl(url, crawledPage);
						pageStarted = true;
						break;
					}
				}
				Thread.Sleep(100);
			}
		}
	}

	private static void OnCrawlHistory(object sender, PagesCrawlHistoryArgs e)
	{
	}

	private static void OnBackupLinksOnStop(object sender, MyBackupLinksOnStopArg e)
	{
	}

	private static void OnPageCrawlDisallowed(object sender, PageCrawlDisallowedArgs e)
	{
	}

	/// <summary>
	/// Opens the 64-bit or 32-bit registry path under HKLM with write access. It shows the licence
	/// dialog (AppInfo) when the key is missing or its value is not "1". An exception while opening
	/// or reading ends the method without a dialog.
	/// </summary>
	private void CheckRegistration()
	{
		try
		{
			RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(Environment.Is64BitOperatingSystem ? UiStrings.RegistryPath64 : UiStrings.RegistryPath32, writable: true);
			if (registryKey == null)
			{
				new AppInfo(loginMode, preLicFormClose: true).ShowDialog();
				return;
			}
			string text = Convert.ToString(registryKey.GetValue(UiStrings.RegistryValueName));
			if (text != "1")
			{
				AppInfo activationDialog = new AppInfo(loginMode, preLicFormClose: true);
				activationDialog.ShowDialog();
			}
		}
		catch (Exception ex)
		{
		}
	}

	/// <summary>
	/// Returns true at once when licensed. In loginMode 1, the dialog appears only after more than
	/// one login, and otherwise an empty key fails; in other modes the dialog always appears.
	/// Cancelling clears LicenseKey and fails, and OK with an empty key fails. All other outcomes,
	/// and any exception, reach the final return true.
	/// </summary>
	private bool ValidateActivation()
	{
		try
		{
			if (AppInfo.IsLicensed)
			{
				return true;
			}
			if (loginMode == 1)
			{
				if (AppInfo.GetLoginCount() > 1)
				{
					AppInfo appInfo = new AppInfo(loginMode, preLicFormClose: true);
					if (appInfo.ShowDialog() == DialogResult.OK)
					{
						if (AppInfo.LicenseKey == "")
						{
							MessageBox.Show(UiStrings.ActivationRequired);
							return false;
						}
					}
					else
					{
						AppInfo.LicenseKey = "";
						MessageBox.Show(UiStrings.ActivationCancelled);
						return false;
					}
				}
				else if (AppInfo.LicenseKey == "")
				{
					MessageBox.Show(UiStrings.LicenseMissing);
					return false;
				}
			}
			else
			{
				AppInfo appInfo2 = new AppInfo(loginMode, preLicFormClose: true);
				if (appInfo2.ShowDialog() == DialogResult.OK)
				{
					if (AppInfo.LicenseKey == "")
					{
						MessageBox.Show(UiStrings.ActivationFailed);
						return false;
					}
				}
				else
				{
					AppInfo.LicenseKey = "";
					MessageBox.Show(UiStrings.ActivationAborted);
					return false;
				}
			}
		}
		catch
		{
		}
		return true;
	}

	/// <summary>
	/// Reads the shared stop-words file and adds each non-empty word, trimmed and lowercased, as a
	/// key of resolvedMailDomains. TryAdd ignores duplicates, and a missing file leaves the set
	/// unchanged.
	/// </summary>
	private void LoadStopWords()
	{
		try
		{
			string stopWordsPath = GetSharedPath(UiStrings.StopWordsFile);
			if (File.Exists(stopWordsPath))
			{
				IEnumerator<string> enumerator = File.ReadAllLines(stopWordsPath).Where(delegate (string line)
				{
					// The trimmed copy only decides whether the line is kept; the loop splits the
					// untouched line.
					line = line.TrimStart().Replace(UiStrings.Comma, " ")
						.Trim();
					return line.Length > 0;
				}).GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						foreach (string word in Regex.Replace(enumerator.Current, UiStrings.Comma, " ").Split(' '))
						{
							if (word.Trim().Length > 0)
							{
								resolvedMailDomains.TryAdd(word.Trim().ToLower(), value: true);
							}
						}
					}
				}
				finally
				{
					enumerator?.Dispose();
				}
			}
		}
		catch
		{
		}
	}
}
