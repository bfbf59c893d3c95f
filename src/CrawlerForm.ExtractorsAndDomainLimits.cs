/*
 * Scans crawled page content for phone-number and mail-address candidates, runs each through
 * digit-count, pattern, keyword, URL and domain filters, and passes survivors to AddResult, tagged
 * 9 for numbers and 0 for addresses. Both extractors first ask IsDomainExhausted whether the
 * page's host has already reached its result limit, and return early if it has. Per-host counts
 * live in domainStats as a tuple of results found and failures. IsDomainExhausted adds to the
 * first item and CheckDomainLimit to the second, and each asks the crawler to drop a domain once
 * its limit is met. Every method swallows exceptions, so a failure yields fewer results for that
 * page rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

public partial class CrawlerForm : Form
{
	/// <summary>
	/// Candidates come from NumberRegex run over the decoded, optionally section-filtered and
	/// cleaned content; matches with fewer than minDigitCount digits are dropped before any other
	/// check.
	/// </summary>
	private void ExtractNumbers(string content, string source, string pageUrl)
	{
		try
		{
			NumberScan scan = new NumberScan();
			// A count of 0 only registers the host or reads its running total without adding to
			// it.
			if (options.StopDomainAfterResults && IsDomainExhausted(pageUrl, 0))
			{
				return;
			}
			string cleanedText = StripHtmlComments(content);
			Match[] matches;
			bool matched;
			if (replacementKeys.Count > 0)
			{
				// Each pattern is paired by index with ReplacementValues and applied in order, so
				// later patterns see earlier replacements.
				for (int i = 0; i < replacementKeys.Count; i++)
				{
					string pattern = replacementKeys[i];
					string replacement = ReplacementValues[i];
					cleanedText = Regex.Replace(cleanedText, pattern, replacement);
				}
			}
			if (RemovedTerms.Count > 0)
			{
				cleanedText = RemovedTerms.Aggregate(cleanedText, DelegateCache.FilterPredicates.RemoveTerm);
			}
			content = HttpUtility.HtmlDecode(cleanedText).Replace(UiStrings.ZeroWidthSpace, "");
			// RemoveStylesAndScripts runs only when PhoneRemoveCss or PhoneRemoveScripts is set, and
			// both flags are passed so it can decide which sections to keep.
			string input = (!options.PhoneRemoveCss && !options.PhoneRemoveScripts) ? content : RemoveStylesAndScripts(content, options.PhoneRemoveCss, options.PhoneRemoveScripts);
			input = (options.PhoneRemoveEntities ? StripHtmlComments(input) : StripHtmlTags(input));
			// The matches are copied into an array so LINQ can filter them; the regex runs twice
			// here.
			matches = new Match[NumberRegex.Matches(input).Count];
			NumberRegex.Matches(input).CopyTo(matches, 0);
			// For example, with minDigitCount 7, a match holding only five digits never reaches
			// the loop.
			scan.Matches = (from o in matches
			where o.ToString().Trim().Count(char.IsDigit) >= minDigitCount
			select o).ToList();
			scan.Index = 0;
			while (scan.Index < scan.Matches.Count)
			{
				ScanCandidate candidate = new ScanCandidate();
				matched = false;
				if (IsPhoneNumber(scan.Matches[scan.Index].Groups[0].Value.ToLower().Trim()))
				{
					candidate.Text = Regex.Replace(scan.Matches[scan.Index].Groups[0].Value.ToLower().Trim(), UiStrings.NonPhoneCharPattern, "");
					// Digits are recounted after the cleanup pattern, since the cleanup may remove
					// characters.
					int digitCount = (from o in new string(candidate.Text.ToCharArray())
					where char.IsDigit(o)
					select o).Count();
					if (digitCount >= minDigitCount)
					{
						// More than 15 digits is handled by splitting the match with
						// PhoneNumberPattern and checking each piece on its own.
						if (digitCount > 15)
						{
							MatchCollection pieces = Regex.Matches(scan.Matches[scan.Index].Groups[0].Value.ToLower().Trim(), UiStrings.PhoneNumberPattern);
							for (int j = 0; j < pieces.Count; j++)
							{
								matched = false;
								candidate.Text = Regex.Replace(pieces[j].Groups[0].Value.ToLower().Trim(), UiStrings.NonPhoneCharPattern, "");
								digitCount = (from o in new string(candidate.Text.ToCharArray())
								where char.IsDigit(o)
								select o).Count();
								// A piece outside minDigitCount to maxDigitCount is split on the
								// first separator that occurs exactly once, trying '-', ',', '.'
								// and then the space pattern. If none occurs exactly once, the
								// piece is skipped, so a piece with two hyphens is never split.
								if (digitCount < minDigitCount || digitCount > maxDigitCount)
								{
									char separator;
									if (Regex.Matches(candidate.Text, "-").Count == 1)
									{
										separator = '-';
									}
									else if (Regex.Matches(candidate.Text, ",").Count == 1)
									{
										separator = ',';
									}
									else if (Regex.Matches(candidate.Text, "\\.").Count == 1)
									{
										separator = '.';
									}
									else
									{
										if (Regex.Matches(candidate.Text, UiStrings.Space).Count != 1)
										{
											continue;
										}
										separator = ' ';
									}
									// Halves are kept only if they contain no ExcludedWords entry
									// and match MinDigitsPattern.
									using (IEnumerator<string> enumerator = (from splitPhone in (from splitPhone in candidate.Text.Split(separator)
									where ExcludedWords == null || !ExcludedWords.Any(new WordMatcher
									{
										Text = splitPhone
									}.ContainsWord)
									select splitPhone)
									where Regex.Match(splitPhone, MinDigitsPattern).Success
									select splitPhone).GetEnumerator())
										while (enumerator.MoveNext())
										{
											SplitPart part = new SplitPart();
											part.Text = enumerator.Current;
											// When TickedDatePatterns has entries, halves that
											// IsDateLike accepts are dropped.
											if (!options.TickedDatePatterns.Any() || !IsDateLike(part.Text))
											{
												// With RequiredNumberTerms set, a half must match
												// LeadingPlusPattern or satisfy ContainsRequiredTerm against
												// some entry.
												if (RequiredNumberTerms.Count > 0 && !Regex.Match(part.Text, UiStrings.LeadingPlusPattern).Success && !RequiredNumberTerms.Any(part.ContainsRequiredTerm))
												{
													continue;
												}
												// Split halves are rechecked only against
												// maxDigitCount.
												if (new string(part.Text.ToCharArray()).Count((char ch) => char.IsDigit(ch)) <= maxDigitCount)
												{
													string strippedValue = Regex.Replace(part.Text.Trim(), UiStrings.NonDialCharPattern, "");
													// IsValidCandidate runs only when at least one of
													// the three word lists is non-empty. It can rewrite
													// the strippedValue and set matched through its ref parameters.
													if (!(MobilePrefixes.Count <= 0 && LandlinePrefixes.Count <= 0 && NumberPrefixes.Count <= 0) && !IsValidCandidate(candidate.Text, ref strippedValue, ref matched))
													{
														continue;
													}
													// Flag starts false and only IsValidCandidate sets
													// it. With RequireFilterWord on and all word lists empty,
													// nothing is added.
													if (!options.RequireFilterWord || (options.RequireFilterWord && matched))
													{
														AddResult(9, Regex.Replace(part.Text.Trim(), UiStrings.NonPhoneCharPattern, ""), strippedValue, source, pageUrl, false);
													}
												}
											}
										}
								}
								else if (Regex.Match(pieces[j].Groups[0].Value, MinDigitsPattern).Success && (!options.TickedDatePatterns.Any() || !IsDateLike(pieces[j].Groups[0].Value)))
								{
									// In-range pieces pass the same term, word-list and shadow
									// checks, then are added whole.
									if (RequiredNumberTerms.Count > 0 && !Regex.Match(candidate.Text, UiStrings.LeadingPlusPattern).Success && !RequiredNumberTerms.Any(candidate.ContainsRequiredTermWhole))
									{
										continue;
									}
									string strippedValue = Regex.Replace(candidate.Text.Trim(), UiStrings.NonDialCharPattern, "");
									if ((!(MobilePrefixes.Count <= 0 && LandlinePrefixes.Count <= 0 && NumberPrefixes.Count <= 0) && !IsValidCandidate(candidate.Text, ref strippedValue, ref matched)) || (options.RequireFilterWord && !matched))
									{
										continue;
									}
									AddResult(9, Regex.Replace(candidate.Text.Trim(), UiStrings.NonDialCharPattern, ""), strippedValue, source, pageUrl, false);
								}
							}
						}
						else if (ExcludedWords == null || !ExcludedWords.Any(scan.ContainsMatch))
						{
							// Numbers of up to 15 digits need no ExcludedWords hit, a
							// MinDigitsPattern match, no IsDateLike veto while TickedDatePatterns
							// is non-empty, and a term check when RequiredNumberTerms is set.
							if (Regex.Match(scan.Matches[scan.Index].Groups[0].Value, MinDigitsPattern).Success
								&& (!options.TickedDatePatterns.Any() || !IsDateLike(scan.Matches[scan.Index].Groups[0].Value))
								&& (RequiredNumberTerms.Count <= 0 || Regex.Match(candidate.Text, UiStrings.LeadingPlusPattern).Success || RequiredNumberTerms.Any(candidate.ContainsRequiredTerm)))
							{
								string strippedValue = Regex.Replace(candidate.Text.Trim(), UiStrings.NonDialCharPattern, "");
								if ((MobilePrefixes.Count <= 0 && LandlinePrefixes.Count <= 0 && NumberPrefixes.Count <= 0 || IsValidCandidate(candidate.Text, ref strippedValue, ref matched)) && (!options.RequireFilterWord || matched))
								{
									AddResult(9, Regex.Replace(candidate.Text.Trim(), UiStrings.NonPhoneCharPattern, ""), strippedValue, source, pageUrl, false);
								}
							}
						}
					}
				}
				scan.Index++;
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Lower-cases the URL and prepends HttpScheme when neither scheme marker appears, so a
	/// bare host still parses. It returns an empty string when parsing fails, and callers treat
	/// that as "no host".
	/// </summary>
	private string GetHost(string url)
	{
		try
		{
			string lowerUrl = url.ToLower();
			return new Uri((lowerUrl.Contains(UiStrings.SchemeSeparator) || lowerUrl.Contains(UiStrings.HttpsScheme)) ? lowerUrl : (UiStrings.HttpScheme + lowerUrl)).Host;
		}
		catch (Exception)
		{
		}
		return "";
	}

	/// <summary>
	/// Addresses are matched with mailAddressRegex on decoded content, lower-cased, then filtered.
	/// Survivors are added with type 0, or queued for later when VerifyEmailDomains is set. isDirect is only
	/// forwarded to AddResult.
	/// </summary>
	private void ExtractMailAddresses(string content, string source, string pageUrl, bool isDirect = false)
	{
		try
		{
			LinkScan scan = new LinkScan();
			if (options.StopDomainAfterResults && IsDomainExhausted(pageUrl, 0))
			{
				return;
			}
			try
			{
				content = WebUtility.HtmlDecode(content);
				// Explicit entity and escape replacements follow the general decode, so escaped
				// forms it leaves in place still become plain characters.
				content = content.Replace(UiStrings.AtPlaceholder, UiStrings.AtSign).Replace(UiStrings.AmpEntity, "&").Replace(UiStrings.LtEntity, "<")
					.Replace(UiStrings.GtEntity, ">")
					.Replace(UiStrings.SlashEntity, "/")
					.Replace(UiStrings.QuotEntity, UiStrings.QuotationMark)
					.Replace(UiStrings.AposEntity, "'")
					.Replace(UiStrings.AmpCodeEntity, "&")
					.Replace(UiStrings.LtCodeEntity, "<")
					.Replace(UiStrings.GtCodeEntity, ">")
					.Replace(UiStrings.NbspEntity, " ");
			}
			catch (Exception)
			{
			}
			string input = content;
			try
			{
				if (options.EmailRemoveCss || options.EmailRemoveScripts)
				{
					input = RemoveStylesAndScripts(content, options.EmailRemoveCss, options.EmailRemoveScripts);
				}
			}
			catch (Exception)
			{
			}
			scan.Matches = mailAddressRegex.Matches(input);
			for (scan.Index = 0; scan.Index < scan.Matches.Count; scan.Index++)
			{
				string address = scan.Matches[scan.Index].Groups[0].Value.ToLower();
				if (!IsValidMailAddress(address))
				{
					continue;
				}
				if (MailKeywords != null && MailKeywords.Count > 0)
				{
					bool matched;
					// EmailKeywordsMatchIndex sets how a keyword must match: 0 as a prefix, 1 as a suffix, 2
					// anywhere. Any other value accepts every address.
					switch (options.EmailKeywordsMatchIndex)
					{
					case 0:
						matched = MailKeywords.Any(scan.MatchBeginsWith);
						break;
					case 1:
						matched = MailKeywords.Any(scan.MatchEndsWith);
						break;
					case 2:
						matched = MailKeywords.Any(address.Contains);
						break;
					default:
						matched = true;
						break;
					}
					if (!matched)
					{
						continue;
					}
				}
				if (ExcludedMailTerms != null && ExcludedMailTerms.Count > 0)
				{
					// A hit in ExcludedMailTerms drops the address. ExcludedDomainsMatchIndex selects prefix, suffix
					// or substring matching, and other values drop nothing.
					bool excluded;
					switch (options.ExcludedDomainsMatchIndex)
					{
					case 0:
						excluded = ExcludedMailTerms.Any(scan.MatchStartsWith);
						break;
					case 1:
						excluded = ExcludedMailTerms.Any(scan.MatchSuffix);
						break;
					case 2:
						excluded = ExcludedMailTerms.Any(address.Contains);
						break;
					default:
						excluded = false;
						break;
					}
					if (excluded)
					{
						continue;
					}
				}
				// A non-empty RequiredMailTerms acts as a required list: the address must contain at
				// least one entry.
				if (RequiredMailTerms != null && RequiredMailTerms.Count > 0 && !RequiredMailTerms.Any(address.Contains))
				{
					continue;
				}
				if (options.SameDomainEmailsOnly)
				{
					string[] addressParts = address.Split('@');
					if (addressParts.Length > 1)
					{
						try
						{
							if (!string.IsNullOrEmpty(pageUrl) && !new Uri(pageUrl).Host.ToLower().Trim()
								.Contains(addressParts[1].ToLower().Trim()))
							{
								continue;
							}
						}
						catch (Exception)
						{
						}
					}
				}
				// Addresses already present as keys in foundValues are skipped.
				if (foundValues.ContainsKey(address))
				{
					continue;
				}
				// In VerifyEmailDomains mode, an address whose domain is in resolvedMailDomains is
				// added at once. A domain in failedMailDomains is dropped. Any other domain is
				// queued as a PendingLink. The closing continue keeps the address from also
				// reaching the AddResult call below.
				if (options.VerifyEmailDomains)
				{
					try
					{
						string[] addressParts = scan.Matches[scan.Index].Groups[0].Value.ToLower()
							.Trim()
							.Split('@');
						if (resolvedMailDomains.ContainsKey(addressParts[1]))
						{
							AddResult(0, address, "", source, pageUrl, isDirect);
						}
						else if (!failedMailDomains.ContainsKey(addressParts[1]))
						{
							pendingMailLinks.Enqueue(new PendingLink
							{
								Address = address,
								Source = source,
								PageUrl = pageUrl
							});
						}
					}
					catch (Exception)
					{
					}
					continue;
				}
				AddResult(0, address, "", source, pageUrl, isDirect);
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// The limits apply only when positive: MaxEmailUserLength caps the length before '@' and MaxEmailDomainLength
	/// caps the length after it. The domain must also pass IsValidUrl. An address without '@', or
	/// one that throws, is accepted.
	/// </summary>
	private bool IsValidMailAddress(string address)
	{
		try
		{
			string[] parts = address.Split('@');
			if (parts.Length > 1)
			{
				if (options.MaxEmailUserLength > 0 && parts[0].Length > options.MaxEmailUserLength)
				{
					return false;
				}
				if (options.MaxEmailDomainLength > 0 && parts[1].Length > options.MaxEmailDomainLength)
				{
					return false;
				}
				if (!IsValidUrl(parts[1]))
				{
					return false;
				}
			}
		}
		catch (Exception)
		{
		}
		return true;
	}

	/// <summary>
	/// Always returns true in batch mode. On a host's first sighting it stores (count, 0) and
	/// checks the limit only if SkipDomainAfterFailures is also set. Later sightings add a positive count
	/// to the stored total and check against StopDomainResultCount. For example, with a stored total of 8, a
	/// count of 3 and a StopDomainResultCount of 10, the result is 11, which is at least 10, so it returns
	/// true. A status appears only when the crawler accepts the stop and externalSitesRadio is
	/// unchecked.
	/// </summary>
	private bool IsDomainExhausted(string url, int count, bool checkLimit = true)
	{
		try
		{
			if (IsBatchMode)
			{
				return true;
			}
			string host = GetHost(url);
			if (host != null && !(host == ""))
			{
				if (domainStats.TryAdd(host, new Tuple<int, int>(count, 0)))
				{
					if (checkLimit && (options.SkipDomainAfterFailures && options.StopDomainAfterResults) && count >= options.StopDomainResultCount)
					{
						if (!externalSitesRadio.Checked && crawler != null && crawler.DonotCrawlDomain(host))
						{
							ShowLogMessage(UiStrings.ResultLimitPrefix + options.StopDomainResultCount.ToString() + UiStrings.DomainLimitSuffix, host, MessageKind.HAPPYMESSAGE);
						}
						return true;
					}
				}
				else
				{
					domainStats.TryGetValue(host, out var stats);
					if (count > 0)
					{
						// Inside this branch count is positive, so a successful batch always
						// resets the failure count to zero.
						domainStats[host] = new Tuple<int, int>(stats.Item1 + count, (count > 0) ? 0 : stats.Item2);
					}
					if (crawler != null && checkLimit && options.StopDomainAfterResults && stats.Item1 + count >= options.StopDomainResultCount)
					{
						if (!externalSitesRadio.Checked && crawler.DonotCrawlDomain(host))
						{
							ShowLogMessage(UiStrings.ResultLimitPrefix + options.StopDomainResultCount.ToString() + UiStrings.DomainLimitSuffix, host, MessageKind.HAPPYMESSAGE);
						}
						return true;
					}
				}
			}
		}
		catch (Exception)
		{
		}
		return false;
	}

	/// <summary>
	/// Records one failure for the host and returns false once failures reach SkipDomainFailureCount while
	/// SkipDomainAfterFailures is set; true means crawling may continue. A host's first failure counts as
	/// 1, so a SkipDomainFailureCount of 1 stops the domain at once. For example, with 2 stored failures and a
	/// SkipDomainFailureCount of 3, the new total is 3 and it returns false.
	/// </summary>
	private bool CheckDomainLimit(string url)
	{
		try
		{
			string host = GetHost(url);
			if (host != null && !(host == ""))
			{
				if (domainStats.TryAdd(host, new Tuple<int, int>(0, 1)))
				{
					if (options.SkipDomainAfterFailures && 1 >= options.SkipDomainFailureCount)
					{
						if (crawler.DonotCrawlDomain(host))
						{
							ShowLogMessage(UiStrings.PageLimitPrefix + options.SkipDomainFailureCount.ToString() + UiStrings.DomainLimitSuffix, host, MessageKind.WARNING);
						}
						return false;
					}
				}
				else
				{
					domainStats.TryGetValue(host, out var stats);
					if (stats != null)
					{
						domainStats[host] = new Tuple<int, int>(stats.Item1, stats.Item2 + 1);
						if (options.SkipDomainAfterFailures && stats.Item2 + 1 >= options.SkipDomainFailureCount)
						{
							if (crawler.DonotCrawlDomain(host))
							{
								ShowLogMessage(UiStrings.PageLimitPrefix + options.SkipDomainFailureCount.ToString() + UiStrings.DomainLimitSuffix, host, MessageKind.WARNING);
							}
							return false;
						}
					}
				}
			}
		}
		catch (Exception)
		{
		}
		return true;
	}
}
