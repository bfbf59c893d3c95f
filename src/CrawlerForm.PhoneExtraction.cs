/*
 * Turns page content into recorded phone-number leads. ExtractPhoneNumbers decodes entities and
 * optionally extracts and strips text. It then runs NumberRegex and sends each match with enough
 * digits through exclusion, date, blocked-URL and candidate checks before AddResult records it.
 * Matches with more than fifteen digits are split and each piece is checked on its own. IsDateLike
 * relies on TruncateAfterEightDigits and the TickedDatePatterns patterns, and IsValidCandidate
 * applies the word lists by MatchMode and two option flags before handing stripped text to
 * IsValidPhoneLength.
 * IsPhoneNumber and IsNumericLike are separate shape tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public partial class CrawlerForm : Form
{
	/// <summary>
	/// Returns whether a candidate passes the word rules. The ref value receives the text left
	/// after the first matching number prefix is removed. The ref matched is set only when
	/// NumberPrefixes is non-empty, to whether any number prefix matched. Any exception yields
	/// false.
	/// </summary>
	private bool IsValidCandidate(string candidate, ref string value, ref bool matched)
	{
		try
		{
			// All word tests below run on this cleaned text, while the digit-count and plus-sign
			// tests read the raw candidate.
			string cleaned = Regex.Replace(candidate.Trim(), UiStrings.CandidateCleanPattern, "");
			// Text with fewer than three distinct characters, such as "1111111", is rejected.
			if (cleaned.Distinct<char>().Count<char>() < 3)
			{
				return false;
			}
			// A plus sign is allowed only as the first character, so "12+34" fails.
			if (cleaned.Contains('+') && !cleaned.StartsWith("+"))
			{
				return false;
			}
			bool prefixMatched = true;
			int digitCount = candidate.Count(new Func<char, bool>(char.IsDigit));
			// With RequireFilterWord on, the digit count must reach the shortest filter word's length
			// plus minDigitCount. With a shortest word of 2 and minDigitCount 7, a candidate needs
			// 9 digits. Min throws on an empty NumberPrefixes, and the outer catch turns that into
			// false.
			if (this.options.RequireFilterWord && this.NumberPrefixes.Min((string item) => item.Length) + this.minDigitCount > digitCount)
			{
				return false;
			}
			if (this.NumberPrefixes.Count > 0)
			{
				// A leading plus survives only if the raw candidate starts with some number prefix
				// and holds exactly one plus.
				if (candidate.StartsWith("+") && (!this.NumberPrefixes.Any((string item) => candidate.StartsWith(item)) || candidate.Count((char ch) => ch == '+') > 1))
				{
					return false;
				}
				// MatchMode 0 tests prefixes, 1 suffixes and 2 containment. Any other value leaves
				// prefixMatched true.
				switch (this.MatchMode)
				{
				case 0:
					if (!this.NumberPrefixes.Any((string item) => cleaned.StartsWith(item)))
					{
						prefixMatched = false;
					}
					break;
				case 1:
					if (!this.NumberPrefixes.Any((string item) => cleaned.EndsWith(item)))
					{
						prefixMatched = false;
					}
					break;
				case 2:
					if (!this.NumberPrefixes.Any((string item) => cleaned.Contains(item)))
					{
						prefixMatched = false;
					}
					break;
				}
				matched = prefixMatched;
				// When ExtractMobiles and ExtractLandlines are both set, the first matching filter word
				// is stripped and the result goes straight to IsValidPhoneLength, bypassing the
				// excluded and blocked checks below.
				if (prefixMatched && this.options.ExtractMobiles && this.options.ExtractLandlines)
				{
					bool prefixStripped = false;
					if (prefixMatched)
					{
						try
						{
							foreach (string prefix in this.NumberPrefixes)
							{
								switch (this.MatchMode)
								{
								case 0:
									if (cleaned.StartsWith(prefix))
									{
										// In mode 0, number prefix "00" and text "0012345" leave
										// "12345" in both text and value.
										value = (cleaned = cleaned.Remove(0, prefix.Length).Trim());
										prefixStripped = true;
									}
									break;
								case 1:
									if (cleaned.EndsWith(prefix))
									{
										value = (cleaned = cleaned.Remove(cleaned.Length - prefix.Length, prefix.Length).Trim());
										prefixStripped = true;
									}
									break;
								case 2:
									if (cleaned.Contains(prefix))
									{
										value = (cleaned = cleaned.Replace(prefix, "").Trim());
										prefixStripped = true;
									}
									break;
								}
								// Only the first matching number prefix is removed.
								if (prefixStripped)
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
					return this.IsValidPhoneLength(cleaned, this.HasMobilePrefix(value), prefixStripped);
				}
			}
			// Otherwise the same strip is applied and control falls through to the landline and
			// mobile prefix checks. With NumberPrefixes empty, prefixMatched stays true but
			// nothing is removed.
			if (prefixMatched)
			{
				try
				{
					bool prefixStripped = false;
					foreach (string prefix in this.NumberPrefixes)
					{
						switch (this.MatchMode)
						{
						case 0:
							if (cleaned.StartsWith(prefix))
							{
								value = (cleaned = cleaned.Remove(0, prefix.Length).Trim());
								prefixStripped = true;
							}
							break;
						case 1:
							if (cleaned.EndsWith(prefix))
							{
								value = (cleaned = cleaned.Remove(cleaned.Length - prefix.Length, prefix.Length).Trim());
								prefixStripped = true;
							}
							break;
						case 2:
							if (cleaned.Contains(prefix))
							{
								value = (cleaned = cleaned.Replace(prefix, "").Trim());
								prefixStripped = true;
							}
							break;
						}
						if (prefixStripped)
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
			// With both flags set, text matching a LandlinePrefixes entry goes to
			// IsValidPhoneLength(false, false), else text matching MobilePrefixes goes to
			// IsValidPhoneLength(true, false). If neither matches, the next two branches fail
			// their flag tests and the method ends at false.
			if ((this.MobilePrefixes.Count > 0 || this.LandlinePrefixes.Count > 0) && this.options.ExtractMobiles && this.options.ExtractLandlines)
			{
				prefixMatched = true;
				if (this.LandlinePrefixes.Count > 0)
				{
					switch (this.MatchMode)
					{
					case 0:
						if (!this.LandlinePrefixes.Any((string item) => cleaned.StartsWith(item)))
						{
							prefixMatched = false;
						}
						break;
					case 1:
						if (!this.LandlinePrefixes.Any((string item) => cleaned.EndsWith(item)))
						{
							prefixMatched = false;
						}
						break;
					case 2:
						if (!this.LandlinePrefixes.Any((string item) => cleaned.Contains(item)))
						{
							prefixMatched = false;
						}
						break;
					}
					if (prefixMatched)
					{
						return this.IsValidPhoneLength(cleaned, false, false);
					}
				}
				prefixMatched = true;
				if (this.MobilePrefixes.Count > 0)
				{
					switch (this.MatchMode)
					{
					case 0:
						if (!this.MobilePrefixes.Any((string item) => cleaned.StartsWith(item)))
						{
							prefixMatched = false;
						}
						break;
					case 1:
						if (!this.MobilePrefixes.Any((string item) => cleaned.EndsWith(item)))
						{
							prefixMatched = false;
						}
						break;
					case 2:
						if (!this.MobilePrefixes.Any((string item) => cleaned.Contains(item)))
						{
							prefixMatched = false;
						}
						break;
					}
					if (prefixMatched)
					{
						return this.IsValidPhoneLength(cleaned, true, false);
					}
				}
			}
			// With ExtractLandlines alone, text must match a LandlinePrefixes entry to reach
			// IsValidPhoneLength.
			if (!this.options.ExtractMobiles && this.options.ExtractLandlines && this.LandlinePrefixes.Count > 0)
			{
				switch (this.MatchMode)
				{
				case 0:
					if (!this.LandlinePrefixes.Any((string item) => cleaned.StartsWith(item)))
					{
						return false;
					}
					break;
				case 1:
					if (!this.LandlinePrefixes.Any((string item) => cleaned.EndsWith(item)))
					{
						return false;
					}
					break;
				case 2:
					if (!this.LandlinePrefixes.Any((string item) => cleaned.Contains(item)))
					{
						return false;
					}
					break;
				}
				return this.IsValidPhoneLength(cleaned, false, false);
			}
			// With ExtractMobiles alone, text must match a MobilePrefixes entry; the second
			// argument true marks that route.
			if (this.options.ExtractMobiles && !this.options.ExtractLandlines && this.MobilePrefixes.Count > 0)
			{
				switch (this.MatchMode)
				{
				case 0:
					if (!this.MobilePrefixes.Any((string item) => cleaned.StartsWith(item)))
					{
						return false;
					}
					break;
				case 1:
					if (!this.MobilePrefixes.Any((string item) => cleaned.EndsWith(item)))
					{
						return false;
					}
					break;
				case 2:
					if (!this.MobilePrefixes.Any((string item) => cleaned.Contains(item)))
					{
						return false;
					}
					break;
				}
				return this.IsValidPhoneLength(cleaned, true, false);
			}
		}
		catch (Exception)
		{
			return false;
		}
		// Any flag combination not handled above, including both flags off, rejects the candidate.
		return false;
	}

	/// <summary>
	/// Removes spaces from the trimmed value only until the eighth digit is seen, so "12 34 56 78 9
	/// 0" becomes "12345678 9 0". On error, the value as modified so far is returned.
	/// </summary>
	private string TruncateAfterEightDigits(string value)
	{
		try
		{
			value = value.Trim();
			int digitCount = 0;
			for (int i = 0; i < value.Length; i++)
			{
				if (value[i] == ' ')
				{
					value = value.Remove(i, 1);
					// Stepping back keeps the index on the character that slid into the removed
					// position.
					i--;
				}
				else
				{
					// The character after '/' is '0', so this counts ASCII digits.
					if (value[i] > '/' && value[i] <= '9')
					{
						digitCount++;
					}
					if (digitCount >= 8)
					{
						break;
					}
				}
			}
		}
		catch
		{
		}
		return value;
	}

	private bool IsDateLike(string value)
	{
		try
		{
			// Only values containing '-' or '.' are examined. The first match of a matching
			// TickedDatePatterns pattern is split on '-', and a split of any other length moves on to
			// the next pattern.
			if (value.Contains("-") || value.Contains("."))
			{
				value = this.TruncateAfterEightDigits(value);
				if (this.options.TickedDatePatterns.Any((string linePattern) => Regex.IsMatch(value, linePattern)))
				{
					foreach (string pattern in this.options.TickedDatePatterns)
					{
						MatchCollection matches = Regex.Matches(value, pattern);
						if (matches.Count > 0)
						{
							string[] parts = matches[0].Groups[0].Value.ToLower().Trim().Split(new char[]
							{
								'-'
							});
							bool hasYear = false;
							int dayScore = 0;
							if (parts.Length == 3)
							{
								parts[0] = Regex.Replace(parts[0], UiStrings.NonDigitPattern, "");
								parts[1] = Regex.Replace(parts[1], UiStrings.NonDigitPattern, "");
								parts[2] = Regex.Replace(parts[2], UiStrings.NonDigitPattern, "");
								// A two-character middle part must be a number from 1 to 31, or
								// the value is judged not a date.
								if (parts[1].Length == 2)
								{
									if (this.IsNumber(parts[1]) && Convert.ToInt32(parts[1]) > 0 && Convert.ToInt32(parts[1]) < 32)
									{
										dayScore = 1;
									}
									else
									{
										return false;
									}
								}
								// dayScore becomes 2 when an outer two-character part lies in
								// 1..31, and hasYear is set when an outer four-character part lies
								// strictly between 1970 and 2028. Cleaned parts "2020", "05", "15"
								// give hasYear from "2020" and dayScore 2 from "15", so the value
								// counts as a date.
								switch (parts[0].Length)
								{
								case 2:
									if (this.IsNumber(parts[0]) && Convert.ToInt32(parts[0]) > 0 && Convert.ToInt32(parts[0]) < 32)
									{
										dayScore = 2;
									}
									break;
								case 4:
									if (this.IsNumber(parts[0]) && Convert.ToInt32(parts[0]) > 1970 && Convert.ToInt32(parts[0]) < 2028)
									{
										hasYear = true;
									}
									break;
								}
								switch (parts[2].Length)
								{
								case 2:
									if (this.IsNumber(parts[2]) && Convert.ToInt32(parts[2]) > 0 && Convert.ToInt32(parts[2]) < 32)
									{
										dayScore = 2;
									}
									break;
								case 4:
									if (this.IsNumber(parts[2]) && Convert.ToInt32(parts[2]) > 1970 && Convert.ToInt32(parts[2]) < 2028)
									{
										hasYear = true;
									}
									break;
								}
								return dayScore == 2 && hasYear;
							}
							// Two parts count only when both are integers strictly between 1870
							// and 2060, as in "1990-2005". Otherwise the loop stops and false is
							// returned, and a non-numeric part throws, which also gives false.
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
		}
		catch (Exception)
		{
			return false;
		}
		return false;
	}

	/// <summary>Eliminate common false positives</summary>
	private bool IsNumericLike(string value)
	{
		try
		{
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];
				// Accepts only digits, space, plus, minus, dot, comma and parentheses, so an empty
				// string returns true.
				if ((c < '0' || c > '9') && c != ' ' && c != '+' && c != '-' && c != '.' && c != ',' && c != ')' && c != '(')
				{
					return false;
				}
			}
		}
		catch
		{
		}
		return true;
	}

	private bool IsPhoneNumber(string value)
	{
		try
		{
			// A leading plus or any configured phone prefix accepts the value at once, before any
			// character or separator test.
			if (value.StartsWith("+") || value.StartsWith(UiStrings.DoubleZeroPrefix) || value.StartsWith(UiStrings.BracketPlusPrefix) || value.StartsWith(UiStrings.BracketDoubleZeroPrefix) || value.StartsWith(UiStrings.TelLabelPrefix) || value.StartsWith(UiStrings.TelDotLabelPrefix) || value.StartsWith(UiStrings.PhoneLabelPrefix) || value.StartsWith(UiStrings.PhShortLabelPrefix) || value.StartsWith(UiStrings.FaxLabelPrefix) || value.StartsWith(UiStrings.MobileLabelPrefix))
			{
				return true;
			}
			if (!this.IsNumericLike(value))
			{
				return false;
			}
			// Each separator pattern's count is compared with its own option limit, and commas
			// with MaxCommasIndex. Exceeding any one rejects the value.
			if (Regex.Matches(value, UiStrings.HyphenPattern).Count > this.options.MaxHyphensIndex || Regex.Matches(value, UiStrings.DotPattern).Count > this.options.MaxDotsIndex || Regex.Matches(value, UiStrings.Space).Count > this.options.MaxSpacesIndex || Regex.Matches(value, ",").Count > this.options.MaxCommasIndex)
			{
				return false;
			}
			if (!char.IsDigit(value[value.Length - 1]))
			{
				for (int i = value.Length - 1; i > 0; i--)
				{
					if (char.IsDigit(value[i]))
					{
						value = value.Substring(0, i + 1);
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
	/// Records accepted numbers through AddResult, tagged with source and url. Every exception is
	/// swallowed, so a failure ends only this content's scan.
	/// </summary>
	private void ExtractPhoneNumbers(string content, string source, string url, bool fromQueue = false)
	{
		try
		{
			// With StopDomainAfterResults on, a url whose domain IsDomainExhausted reports is skipped entirely.
			if (this.options.StopDomainAfterResults && this.IsDomainExhausted(url, 0, true))
			{
				return;
			}
			try
			{
				content = WebUtility.HtmlDecode(content);
				content = content.Replace(UiStrings.EncodedSpace, UiStrings.Space).Replace(UiStrings.AmpEntity, "&").Replace(UiStrings.LtEntity, "<").Replace(UiStrings.GtEntity, ">").Replace(UiStrings.SlashEntity, "/").Replace(UiStrings.QuotEntity, UiStrings.QuotationMark).Replace(UiStrings.AposEntity, "'").Replace(UiStrings.AmpCodeEntity, "&").Replace(UiStrings.LtCodeEntity, "<").Replace(UiStrings.GtCodeEntity, ">").Replace(UiStrings.NbspEntity, " ");
			}
			catch
			{
			}
			string input = "";
			try
			{
				// RemoveStylesAndScripts runs only when PhoneRemoveCss or PhoneRemoveScripts is set, and
				// PhoneRemoveEntities also triggers StripHtmlComments. A failure leaves input empty or
				// partly processed.
				input = ((this.options.PhoneRemoveCss || this.options.PhoneRemoveScripts) ? this.RemoveStylesAndScripts(content, this.options.PhoneRemoveEntities, this.options.AlwaysLogin) : content);
				input = this.StripHtmlTags(input);
				if (this.options.PhoneRemoveEntities)
				{
					input = this.StripHtmlComments(input);
				}
			}
			catch
			{
			}
			// Matches under minDigitCount are dropped here and rechecked after NonPhoneCharPattern
			// cleaning, which can lower the count.
			List<Match> matches = this.NumberRegex.Matches(input).Cast<Match>().Where((Match match) => match.ToString().Trim().Count(new Func<char, bool>(char.IsDigit)) >= this.minDigitCount).ToList<Match>();
			bool prefixMatched = false;
			for (int index = 0; index < matches.Count; index++)
			{
				// prefixMatched is reset for every candidate so an earlier filter-word match cannot
				// satisfy the RequireFilterWord test.
				prefixMatched = false;
				string number = Regex.Replace(matches[index].Groups[0].Value.ToLower().Trim(), UiStrings.NonPhoneCharPattern, "");
				int digitCount = number.Count(new Func<char, bool>(char.IsDigit));
				if (digitCount < this.minDigitCount)
				{
					continue;
				}
				// Runs longer than fifteen digits are split by PhoneNumberPattern, and each piece
				// is tested alone.
				if (digitCount > 15)
				{
					MatchCollection pieces = Regex.Matches(matches[index].Groups[0].Value.ToLower().Trim(), UiStrings.PhoneNumberPattern);
					for (int i = 0; i < pieces.Count; i++)
					{
						prefixMatched = false;
						number = Regex.Replace(pieces[i].Groups[0].Value.ToLower().Trim(), UiStrings.NonPhoneCharPattern, "");
						if (this.ExcludedWords != null && this.ExcludedWords.Any((string word) => number.Contains(word)))
						{
							continue;
						}
						// A piece must match MinDigitsPattern to go on, yet one that IsDateLike
						// recognises through TickedDatePatterns is dropped.
						if (!Regex.Match(pieces[i].Groups[0].Value, this.MinDigitsPattern).Success)
						{
							continue;
						}
						if (this.options.TickedDatePatterns.Any<string>() && this.IsDateLike(pieces[i].Groups[0].Value))
						{
							continue;
						}
						// When RequiredNumberTerms is non-empty, a piece is kept only if it matches
						// LeadingPlusPattern or contains a RequiredNumberTerms entry.
						if (this.RequiredNumberTerms.Count > 0 && !Regex.Match(number, UiStrings.LeadingPlusPattern).Success && !this.RequiredNumberTerms.Any((string item) => number.Contains(item)))
						{
							continue;
						}
						string strippedValue = Regex.Replace(number.Trim(), UiStrings.NonDialCharPattern, "");
						// IsValidCandidate is consulted only when some word list is non-empty.
						// With RequireFilterWord on, a filter word must also have matched. strippedValue
						// is what IsValidCandidate left after stripping.
						if ((this.MobilePrefixes.Count <= 0 && this.LandlinePrefixes.Count <= 0 && this.NumberPrefixes.Count <= 0) || this.IsValidCandidate(number, ref strippedValue, ref prefixMatched))
						{
							if (!this.options.RequireFilterWord || (this.options.RequireFilterWord && prefixMatched))
							{
								this.AddResult(1, Regex.Replace(number.Trim(), UiStrings.NonPhoneCharPattern, ""), strippedValue, source, url, false);
							}
						}
					}
				}
				else
				{
					// Shorter matches follow the same sequence, but the exclusion test reads the
					// raw match text and the blocked test uses LeadingPlusPattern.
					if (this.ExcludedWords != null && this.ExcludedWords.Any((string word) => matches[index].Groups[0].Value.Contains(word)))
					{
						continue;
					}
					if (Regex.Match(matches[index].Groups[0].Value, this.MinDigitsPattern).Success)
					{
						if (!this.options.TickedDatePatterns.Any<string>() || !this.IsDateLike(matches[index].Groups[0].Value))
						{
							if (this.RequiredNumberTerms.Count <= 0 || Regex.Match(number, UiStrings.LeadingPlusPattern).Success || this.RequiredNumberTerms.Any((string item) => number.Contains(item)))
							{
								string strippedValue = Regex.Replace(number.Trim(), UiStrings.NonDialCharPattern, "");
								if ((this.MobilePrefixes.Count <= 0 && this.LandlinePrefixes.Count <= 0 && this.NumberPrefixes.Count <= 0) || this.IsValidCandidate(number, ref strippedValue, ref prefixMatched))
								{
									if (!this.options.RequireFilterWord || (this.options.RequireFilterWord && prefixMatched))
									{
										this.AddResult(1, Regex.Replace(number.Trim(), UiStrings.NonPhoneCharPattern, ""), strippedValue, source, url, false);
									}
								}
							}
						}
					}
				}
			}
		}
		catch (Exception)
		{
		}
	}
}
