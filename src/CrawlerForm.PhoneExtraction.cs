/*
 * Turns page content into recorded phone-number leads. ExtractPhoneNumbers decodes entities and
 * optionally extracts and strips text. It then runs NumberRegex and sends each match with enough
 * digits through exclusion, date, blocked-URL and candidate checks before AddResult records it.
 * Matches with more than fifteen digits are split and each piece is checked on its own. IsDateLike
 * relies on TruncateAfterEightDigits and the TickedDatePatterns patterns, and IsValidCandidate applies
 * the word lists by MatchMode and two option flags before handing stripped text to CheckCandidate.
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
	/// after the first matching filter word is removed. The ref matched is set only when
	/// FilterWords is non-empty, to whether any filter word matched. Any exception yields false.
	/// </summary>
	private bool IsValidCandidate(string candidate, ref string value, ref bool matched)
	{
		try
		{
			// All word tests below run on this cleaned text, while the digit-count and plus-sign
			// tests read the raw candidate.
			string text = Regex.Replace(candidate.Trim(), UiStrings.CandidateCleanPattern, "");
			// Text with fewer than three distinct characters, such as "1111111", is rejected.
			if (text.Distinct<char>().Count<char>() < 3)
			{
				return false;
			}
			// A plus sign is allowed only as the first character, so "12+34" fails.
			if (text.Contains('+') && !text.StartsWith("+"))
			{
				return false;
			}
			bool flag = true;
			int num = candidate.Count(new Func<char, bool>(char.IsDigit));
			// With RequireFilterWord on, the digit count must reach the shortest filter word's length
			// plus minDigitCount. With a shortest word of 2 and minDigitCount 7, a candidate needs
			// 9 digits. Min throws on an empty FilterWords, and the outer catch turns that into
			// false.
			if (this.options.RequireFilterWord && this.FilterWords.Min((string item) => item.Length) + this.minDigitCount > num)
			{
				return false;
			}
			if (this.FilterWords.Count > 0)
			{
				// A leading plus survives only if the raw candidate starts with some filter word
				// and holds exactly one plus.
				if (candidate.StartsWith("+") && (!this.FilterWords.Any((string item) => candidate.StartsWith(item)) || candidate.Count((char ch) => ch == '+') > 1))
				{
					return false;
				}
				// MatchMode 0 tests prefixes, 1 suffixes and 2 containment. Any other value leaves
				// flag true.
				switch (this.MatchMode)
				{
				case 0:
					if (!this.FilterWords.Any((string item) => text.StartsWith(item)))
					{
						flag = false;
					}
					break;
				case 1:
					if (!this.FilterWords.Any((string item) => text.EndsWith(item)))
					{
						flag = false;
					}
					break;
				case 2:
					if (!this.FilterWords.Any((string item) => text.Contains(item)))
					{
						flag = false;
					}
					break;
				}
				matched = flag;
				// When ExtractMobiles and ExtractLandlines are both set, the first matching filter word
				// is stripped and the result goes straight to CheckCandidate, bypassing the
				// excluded and blocked checks below.
				if (flag && this.options.ExtractMobiles && this.options.ExtractLandlines)
				{
					bool flag2 = false;
					if (flag)
					{
						try
						{
							foreach (string text2 in this.FilterWords)
							{
								switch (this.MatchMode)
								{
								case 0:
									if (text.StartsWith(text2))
									{
										// In mode 0, filter word "00" and text "0012345" leave
										// "12345" in both text and value.
										value = (text = text.Remove(0, text2.Length).Trim());
										flag2 = true;
									}
									break;
								case 1:
									if (text.EndsWith(text2))
									{
										value = (text = text.Remove(text.Length - text2.Length, text2.Length).Trim());
										flag2 = true;
									}
									break;
								case 2:
									if (text.Contains(text2))
									{
										value = (text = text.Replace(text2, "").Trim());
										flag2 = true;
									}
									break;
								}
								// Only the first matching filter word is removed.
								if (flag2)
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
					return this.IsValidPhoneLength(text, this.HasPrefix(value), flag2);
				}
			}
			// Otherwise the same strip is applied and control falls through to the excluded and
			// blocked checks. With FilterWords empty, flag stays true but nothing is removed.
			if (flag)
			{
				try
				{
					bool flag3 = false;
					foreach (string text3 in this.FilterWords)
					{
						switch (this.MatchMode)
						{
						case 0:
							if (text.StartsWith(text3))
							{
								value = (text = text.Remove(0, text3.Length).Trim());
								flag3 = true;
							}
							break;
						case 1:
							if (text.EndsWith(text3))
							{
								value = (text = text.Remove(text.Length - text3.Length, text3.Length).Trim());
								flag3 = true;
							}
							break;
						case 2:
							if (text.Contains(text3))
							{
								value = (text = text.Replace(text3, "").Trim());
								flag3 = true;
							}
							break;
						}
						if (flag3)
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
			// With both flags set, text matching an ExcludedTerms entry goes to
			// CheckCandidate(false, false), else text matching BlockedWords goes to
			// CheckCandidate(true, false). If neither matches, the next two branches fail their
			// flag tests and the method ends at false.
			if ((this.BlockedWords.Count > 0 || this.ExcludedTerms.Count > 0) && this.options.ExtractMobiles && this.options.ExtractLandlines)
			{
				flag = true;
				if (this.ExcludedTerms.Count > 0)
				{
					switch (this.MatchMode)
					{
					case 0:
						if (!this.ExcludedTerms.Any((string item) => text.StartsWith(item)))
						{
							flag = false;
						}
						break;
					case 1:
						if (!this.ExcludedTerms.Any((string item) => text.EndsWith(item)))
						{
							flag = false;
						}
						break;
					case 2:
						if (!this.ExcludedTerms.Any((string item) => text.Contains(item)))
						{
							flag = false;
						}
						break;
					}
					if (flag)
					{
						return this.IsValidPhoneLength(text, false, false);
					}
				}
				flag = true;
				if (this.BlockedWords.Count > 0)
				{
					switch (this.MatchMode)
					{
					case 0:
						if (!this.BlockedWords.Any((string item) => text.StartsWith(item)))
						{
							flag = false;
						}
						break;
					case 1:
						if (!this.BlockedWords.Any((string item) => text.EndsWith(item)))
						{
							flag = false;
						}
						break;
					case 2:
						if (!this.BlockedWords.Any((string item) => text.Contains(item)))
						{
							flag = false;
						}
						break;
					}
					if (flag)
					{
						return this.IsValidPhoneLength(text, true, false);
					}
				}
			}
			// With ExtractLandlines alone, text must match an ExcludedTerms entry to reach
			// CheckCandidate.
			if (!this.options.ExtractMobiles && this.options.ExtractLandlines && this.ExcludedTerms.Count > 0)
			{
				switch (this.MatchMode)
				{
				case 0:
					if (!this.ExcludedTerms.Any((string item) => text.StartsWith(item)))
					{
						return false;
					}
					break;
				case 1:
					if (!this.ExcludedTerms.Any((string item) => text.EndsWith(item)))
					{
						return false;
					}
					break;
				case 2:
					if (!this.ExcludedTerms.Any((string item) => text.Contains(item)))
					{
						return false;
					}
					break;
				}
				return this.IsValidPhoneLength(text, false, false);
			}
			// With ExtractMobiles alone, text must match a BlockedWords entry; the second argument
			// true marks that route.
			if (this.options.ExtractMobiles && !this.options.ExtractLandlines && this.BlockedWords.Count > 0)
			{
				switch (this.MatchMode)
				{
				case 0:
					if (!this.BlockedWords.Any((string item) => text.StartsWith(item)))
					{
						return false;
					}
					break;
				case 1:
					if (!this.BlockedWords.Any((string item) => text.EndsWith(item)))
					{
						return false;
					}
					break;
				case 2:
					if (!this.BlockedWords.Any((string item) => text.Contains(item)))
					{
						return false;
					}
					break;
				}
				return this.IsValidPhoneLength(text, true, false);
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
			int num = 0;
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
						num++;
					}
					if (num >= 8)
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
				if (this.options.TickedDatePatterns.Any((string disNames) => Regex.IsMatch(value, disNames)))
				{
					foreach (string pattern in this.options.TickedDatePatterns)
					{
						MatchCollection matchCollection = Regex.Matches(value, pattern);
						if (matchCollection.Count > 0)
						{
							string[] array = matchCollection[0].Groups[0].Value.ToLower().Trim().Split(new char[]
							{
								'-'
							});
							bool flag = false;
							int num = 0;
							if (array.Length == 3)
							{
								array[0] = Regex.Replace(array[0], UiStrings.DatePartPattern1, "");
								array[1] = Regex.Replace(array[1], UiStrings.DatePartPattern2, "");
								array[2] = Regex.Replace(array[2], UiStrings.DatePartPattern3, "");
								// A two-character middle part must be a number from 1 to 31, or
								// the value is judged not a date.
								if (array[1].Length == 2)
								{
									if (this.IsNumber(array[1]) && Convert.ToInt32(array[1]) > 0 && Convert.ToInt32(array[1]) < 32)
									{
										num = 1;
									}
									else
									{
										return false;
									}
								}
								// num becomes 2 when an outer two-character part lies in 1..31,
								// and flag is set when an outer four-character part lies strictly
								// between 1970 and 2028. Cleaned parts "2020", "05", "15" give
								// flag from "2020" and num 2 from "15", so the value counts as a
								// date.
								switch (array[0].Length)
								{
								case 2:
									if (this.IsNumber(array[0]) && Convert.ToInt32(array[0]) > 0 && Convert.ToInt32(array[0]) < 32)
									{
										num = 2;
									}
									break;
								case 4:
									if (this.IsNumber(array[0]) && Convert.ToInt32(array[0]) > 1970 && Convert.ToInt32(array[0]) < 2028)
									{
										flag = true;
									}
									break;
								}
								switch (array[2].Length)
								{
								case 2:
									if (this.IsNumber(array[2]) && Convert.ToInt32(array[2]) > 0 && Convert.ToInt32(array[2]) < 32)
									{
										num = 2;
									}
									break;
								case 4:
									if (this.IsNumber(array[2]) && Convert.ToInt32(array[2]) > 1970 && Convert.ToInt32(array[2]) < 2028)
									{
										flag = true;
									}
									break;
								}
								return num == 2 && flag;
							}
							// Two parts count only when both are integers strictly between 1870
							// and 2060, as in "1990-2005". Otherwise the loop stops and false is
							// returned, and a non-numeric part throws, which also gives false.
							if (array.Length == 2)
							{
								int num2 = Convert.ToInt32(array[0]);
								int num3 = Convert.ToInt32(array[1]);
								if (num2 <= 1870 || num2 >= 2060 || num3 <= 1870 || num3 >= 2060)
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
			string text = value;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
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
			if (value.StartsWith("+") || value.StartsWith(UiStrings.PhonePrefix1) || value.StartsWith(UiStrings.PhonePrefix2) || value.StartsWith(UiStrings.PhonePrefix3) || value.StartsWith(UiStrings.PhonePrefix4) || value.StartsWith(UiStrings.PhonePrefix5) || value.StartsWith(UiStrings.PhonePrefix6) || value.StartsWith(UiStrings.PhonePrefix7) || value.StartsWith(UiStrings.PhonePrefix8) || value.StartsWith(UiStrings.PhonePrefix9))
			{
				return true;
			}
			if (!this.IsNumericLike(value))
			{
				return false;
			}
			// Each separator pattern's count is compared with its own option limit, and commas
			// with MaxCommasIndex. Exceeding any one rejects the value.
			if (Regex.Matches(value, UiStrings.SeparatorPattern1).Count > this.options.MaxHyphensIndex || Regex.Matches(value, UiStrings.SeparatorPattern2).Count > this.options.MaxDotsIndex || Regex.Matches(value, UiStrings.SeparatorPattern3).Count > this.options.MaxSpacesIndex || Regex.Matches(value, ",").Count > this.options.MaxCommasIndex)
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
				content = content.Replace(UiStrings.HtmlEntity1, UiStrings.HtmlEntity1Text).Replace(UiStrings.AmpEntity, "&").Replace(UiStrings.LtEntity, "<").Replace(UiStrings.GtEntity, ">").Replace(UiStrings.SlashEntity, "/").Replace(UiStrings.HtmlEntity2, UiStrings.HtmlEntity2Text).Replace(UiStrings.AposEntity, "'").Replace(UiStrings.AmpEntity2, "&").Replace(UiStrings.LtEntity2, "<").Replace(UiStrings.GtEntity2, ">").Replace(UiStrings.SpaceEntity, " ");
			}
			catch
			{
			}
			string input = "";
			try
			{
				// ExtractText runs only when PhoneRemoveCss or PhoneRemoveScripts is set, and PhoneRemoveEntities also
				// triggers RemoveTags. A failure leaves input empty or partly processed.
				input = ((this.options.PhoneRemoveCss || this.options.PhoneRemoveScripts) ? this.RemoveStylesAndScripts(content, this.options.PhoneRemoveEntities, this.options.AlwaysLogin) : content);
				input = this.StripFirstPattern(input);
				if (this.options.PhoneRemoveEntities)
				{
					input = this.StripSecondPattern(input);
				}
			}
			catch
			{
			}
			// Matches under minDigitCount are dropped here and rechecked after MatchCleanPattern
			// cleaning, which can lower the count.
			List<Match> matches = this.NumberRegex.Matches(input).Cast<Match>().Where((Match match) => match.ToString().Trim().Count(new Func<char, bool>(char.IsDigit)) >= this.minDigitCount).ToList<Match>();
			bool flag = false;
			for (int index = 0; index < matches.Count; index++)
			{
				// flag is reset for every candidate so an earlier filter-word match cannot satisfy
				// the RequireFilterWord test.
				flag = false;
				string number = Regex.Replace(matches[index].Groups[0].Value.ToLower().Trim(), UiStrings.MatchCleanPattern, "");
				int num = number.Count(new Func<char, bool>(char.IsDigit));
				if (num < this.minDigitCount)
				{
					continue;
				}
				// Runs longer than fifteen digits are split by NumberSplitPattern, and each piece
				// is tested alone.
				if (num > 15)
				{
					MatchCollection matchCollection = Regex.Matches(matches[index].Groups[0].Value.ToLower().Trim(), UiStrings.NumberSplitPattern);
					for (int i = 0; i < matchCollection.Count; i++)
					{
						flag = false;
						number = Regex.Replace(matchCollection[i].Groups[0].Value.ToLower().Trim(), UiStrings.SplitCleanPattern, "");
						if (this.ExcludedWords != null && this.ExcludedWords.Any((string word) => number.Contains(word)))
						{
							continue;
						}
						// A piece must match DatePattern to go on, yet one that IsDateLike
						// recognises through TickedDatePatterns is dropped.
						if (!Regex.Match(matchCollection[i].Groups[0].Value, this.DatePattern).Success)
						{
							continue;
						}
						if (this.options.TickedDatePatterns.Any<string>() && this.IsDateLike(matchCollection[i].Groups[0].Value))
						{
							continue;
						}
						// When BlockedUrls is non-empty, a piece is kept only if it matches
						// BlockedCheckPattern or contains a BlockedUrls entry.
						if (this.BlockedUrls.Count > 0 && !Regex.Match(number, UiStrings.BlockedCheckPattern).Success && !this.BlockedUrls.Any((string item) => number.Contains(item)))
						{
							continue;
						}
						string value = Regex.Replace(number.Trim(), UiStrings.SplitValuePattern, "");
						// IsValidCandidate is consulted only when some word list is non-empty.
						// With RequireFilterWord on, a filter word must also have matched. value is
						// what IsValidCandidate left after stripping.
						if ((this.BlockedWords.Count <= 0 && this.ExcludedTerms.Count <= 0 && this.FilterWords.Count <= 0) || this.IsValidCandidate(number, ref value, ref flag))
						{
							if (!this.options.RequireFilterWord || (this.options.RequireFilterWord && flag))
							{
								this.AddResult(1, Regex.Replace(number.Trim(), UiStrings.SplitResultPattern, ""), value, source, url, false);
							}
						}
					}
				}
				else
				{
					// Shorter matches follow the same sequence, but the exclusion test reads the
					// raw match text and the blocked test uses BlockedCheckPattern2.
					if (this.ExcludedWords != null && this.ExcludedWords.Any((string word) => matches[index].Groups[0].Value.Contains(word)))
					{
						continue;
					}
					if (Regex.Match(matches[index].Groups[0].Value, this.DatePattern).Success)
					{
						if (!this.options.TickedDatePatterns.Any<string>() || !this.IsDateLike(matches[index].Groups[0].Value))
						{
							if (this.BlockedUrls.Count <= 0 || Regex.Match(number, UiStrings.BlockedCheckPattern2).Success || this.BlockedUrls.Any((string item) => number.Contains(item)))
							{
								string value2 = Regex.Replace(number.Trim(), UiStrings.ValuePattern, "");
								if ((this.BlockedWords.Count <= 0 && this.ExcludedTerms.Count <= 0 && this.FilterWords.Count <= 0) || this.IsValidCandidate(number, ref value2, ref flag))
								{
									if (!this.options.RequireFilterWord || (this.options.RequireFilterWord && flag))
									{
										this.AddResult(1, Regex.Replace(number.Trim(), UiStrings.ResultPattern, ""), value2, source, url, false);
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
