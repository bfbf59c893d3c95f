/*
 * Pulls contact details out of a page's HTML and passes each one to AddContact with a kind code: 1
 * for phones, 2 for skypePatterns hits, 3 for fax numbers, and 0, 4, 7 or 8 for emails. Phones and
 * faxes share one pipeline: clean the match, enforce the separator limits, check digit bounds,
 * split over-long runs, then apply omitEmailWords, REGEX_PHONE, IsDate, requiredPhoneStarts and
 * IsAllowedByPrefixes. The filters read form fields and autoSettings and change no shared state.
 * Each extractor catches every exception, so a failure partway through stops that extractor for
 * the page and raises nothing.
 */
using Abot.Crawler;
using Abot.Poco;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using log4net;
namespace LorbeRen
{
	public partial class WebLeadExtactor : Form
	{
		/// <summary>
		/// Decides whether a phone passes the prefix lists. phoneFilterMatchSide picks the match mode (0 start, 1
		/// end, 2 anywhere). countryCodes is checked first, then mobileCodes (mobile) and landlineCodes (landline). Any
		/// exception rejects the number.
		/// </summary>
		private bool IsAllowedByPrefixes(string phone)
		{
			try
			{
				// number is a working copy that the country-code strip shortens for the later
				// stages, and phone itself is left as passed in.
				string number = phone;
				bool allowed = true;
				// An empty countryCodes skips this stage and leaves allowed true.
				if (countryCodes.Count > 0)
				{
					// A phoneFilterMatchSide outside 0 to 2 matches no case and leaves allowed
					// true, so every number passes this stage.
					switch (phoneFilterMatchSide)
					{
					case 0:
						if (!countryCodes.Any(number.StartsWith))
						{
							allowed = false;
						}
						break;
					case 1:
						if (!countryCodes.Any(number.EndsWith))
						{
							allowed = false;
						}
						break;
					case 2:
						if (!countryCodes.Any(number.Contains))
						{
							allowed = false;
						}
						break;
					}
					// A number that matches no countryCodes entry is rejected.
					if (!allowed)
					{
						return false;
					}
					// With both landline and mobile wanted, a countryCodes match is enough to accept, and
					// the mobile and landline lists are never consulted.
					if (allowed && autoSettings.bFetchLandline && autoSettings.bFetchMobile)
					{
						return true;
					}
					if (allowed)
					{
						try
						{
							// Only the first matching countryCodes entry is removed, so the later checks
							// see the rest of the number. For example, with countryCodes ["+44"] in mode
							// 0, "+447700" is tested as "7700".
							bool removed = false;
							// List order matters: with ["+4", "+44"] in mode 0, "+447700" loses
							// "+4" and later stages see "47700".
							foreach (string code in countryCodes)
							{
								switch (phoneFilterMatchSide)
								{
								case 0:
									if (number.StartsWith(code))
									{
										number = number.Remove(0, code.Length);
										removed = true;
									}
									break;
								case 1:
									if (number.EndsWith(code))
									{
										number = number.Remove(number.Length - code.Length, code.Length);
										removed = true;
									}
									break;
								case 2:
									if (number.Contains(code))
									{
										// In mode 2, Replace drops every occurrence of the entry,
										// so "+44" taken from "+4412+44" leaves "12".
										number = number.Replace(code, "");
										removed = true;
									}
									break;
								}
								if (removed)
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
				}
				// This both-kinds branch only runs when countryCodes is empty, because a non-empty
				// countryCodes has already returned by now when both flags are set.
				if (landlineCodes.Count > 0 || mobileCodes.Count > 0)
				{
					// With both kinds wanted, a mobileCodes match accepts at once. Otherwise landlineCodes alone
					// decides, when it has entries.
					if (autoSettings.bFetchLandline && autoSettings.bFetchMobile)
					{
						allowed = true;
						if (mobileCodes.Count > 0)
						{
							switch (phoneFilterMatchSide)
							{
							case 0:
								if (!mobileCodes.Any(number.StartsWith))
								{
									allowed = false;
								}
								break;
							case 1:
								if (!mobileCodes.Any(number.EndsWith))
								{
									allowed = false;
								}
								break;
							case 2:
								if (!mobileCodes.Any(number.Contains))
								{
									allowed = false;
								}
								break;
							}
							if (allowed)
							{
								return true;
							}
						}
						allowed = true;
						if (landlineCodes.Count > 0)
						{
							switch (phoneFilterMatchSide)
							{
							case 0:
								if (!landlineCodes.Any(number.StartsWith))
								{
									allowed = false;
								}
								break;
							case 1:
								if (!landlineCodes.Any(number.EndsWith))
								{
									allowed = false;
								}
								break;
							case 2:
								if (!landlineCodes.Any(number.Contains))
								{
									allowed = false;
								}
								break;
							}
							return allowed;
						}
					}
				}
				// Mobile only: a non-empty mobileCodes must match. landlineCodes is ignored.
				if (!autoSettings.bFetchLandline && autoSettings.bFetchMobile && mobileCodes.Count > 0)
				{
					switch (phoneFilterMatchSide)
					{
					case 0:
						if (!mobileCodes.Any(number.StartsWith))
						{
							return false;
						}
						break;
					case 1:
						if (!mobileCodes.Any(number.EndsWith))
						{
							return false;
						}
						break;
					case 2:
						if (!mobileCodes.Any(number.Contains))
						{
							return false;
						}
						break;
					}
					return true;
				}
				// Landline only: a non-empty landlineCodes must match. mobileCodes is ignored.
				if (autoSettings.bFetchLandline && !autoSettings.bFetchMobile && landlineCodes.Count > 0)
				{
					switch (phoneFilterMatchSide)
					{
					case 0:
						if (!landlineCodes.Any(number.StartsWith))
						{
							return false;
						}
						break;
					case 1:
						if (!landlineCodes.Any(number.EndsWith))
						{
							return false;
						}
						break;
					case 2:
						if (!landlineCodes.Any(number.Contains))
						{
							return false;
						}
						break;
					}
					return true;
				}
			}
			catch (Exception)
			{
				return false;
			}
			// Reached when no stage rejected the number, for example when neither bFetchLandline
			// nor bFetchMobile is set, or when the list for the chosen kind is empty.
			return true;
		}

		/// <summary>
		/// Returns true when the first pattern whose first match splits on '-' into three parts
		/// looks like day-middle-year or year-middle-day. It returns false if no pattern gets that
		/// far.
		/// </summary>
		private bool IsDate(string value)
		{
			try
			{
				// An empty _dateRegEx fails this test, so the method returns false.
				if (autoSettings._dateRegEx.Any(datePattern => Regex.Match(value, datePattern).Success))
				{
					foreach (string datePattern in autoSettings._dateRegEx)
					{
						MatchCollection matchCollection = Regex.Matches(value, datePattern);
						if (matchCollection.Count > 0)
						{
							string firstMatch = matchCollection[0].Groups[0].Value.ToLower().Trim();
							string[] parts = firstMatch.Split(new char[]
							{
								'-'
							});
							bool hasYear = false;
							int dayScore = 0;
							// A match that does not give three '-' parts (for instance
							// "12/05/2020" gives one) moves on to the next pattern. A three-part
							// match returns at once, and later patterns are not tried.
							if (parts.Length == 3)
							{
								parts[0] = Regex.Replace(parts[0], "[^0-9]", "");
								parts[1] = Regex.Replace(parts[1], "[^0-9]", "");
								parts[2] = Regex.Replace(parts[2], "[^0-9]", "");
								// A two-digit middle part outside 1..31 rules out a date outright.
								// Its dayScore value is overwritten below, so only the two ends decide.
								if (parts[1].Length == 2)
								{
									if (Convert.ToInt32(parts[1]) > 0 && Convert.ToInt32(parts[1]) < 32)
									{
										dayScore = 1;
									}
									else
									{
										return false;
									}
								}
								// Example "12-05-2020": the middle "05" sets dayScore 1, "12"
								// raises it to 2 and "2020" sets hasYear, so the result is true.
								// "2020-05-2020" gets hasYear but dayScore stays 1, so the result
								// is false.
								switch (parts[0].Length)
								{
								case 4:
									// Only years 1971 to 2027 count, because both bounds are
									// exclusive.
									if (Convert.ToInt32(parts[0]) > 1970 && Convert.ToInt32(parts[0]) < 2028)
									{
										hasYear = true;
									}
									break;
								case 2:
									if (Convert.ToInt32(parts[0]) > 0 && Convert.ToInt32(parts[0]) < 32)
									{
										dayScore = 2;
									}
									break;
								}
								switch (parts[2].Length)
								{
								case 4:
									if (Convert.ToInt32(parts[2]) > 1970 && Convert.ToInt32(parts[2]) < 2028)
									{
										hasYear = true;
									}
									break;
								case 2:
									if (Convert.ToInt32(parts[2]) > 0 && Convert.ToInt32(parts[2]) < 32)
									{
										dayScore = 2;
									}
									break;
								}
								// dayScore reaches 2 only from a day-like end, and hasYear only from a
								// year-like end. Both are needed.
								return dayScore == 2 && hasYear;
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
		/// Finds phone numbers in the page text with the defaultRegexPhone pattern and emits them as kind 1. The
		/// ExtractFaxNumbers method repeats this flow with the faxPatterns patterns and kind 3.
		/// </summary>
		private void ExtractPhones(string html, string title, string address)
		{
			try
			{
				// The pattern runs on StripHTML output, not on the raw html that ExtractEmails
				// scans.
				string pageText = StripHTML(html);
				MatchCollection matches = Regex.Matches(pageText, defaultRegexPhone);
				for (int i = 0; i < matches.Count; i++)
				{
					// Cleaning keeps digits, '+', '.', space, ',' and '-', so "(020) 7946-0000"
					// becomes "020 7946-0000".
					string phone = Regex.Replace(matches[i].Groups[0].Value.ToLower().Trim(), "[^0-9+. ,-]", "");
					// Each separator count must stay within its autoSettings limit, or the whole
					// match is dropped. With Dashes 1, "020-7946-0000" is dropped.
					if (Regex.Matches(phone, "[-]").Count <= autoSettings.Dashes && Regex.Matches(phone, "[.]").Count <= autoSettings.Dots && Regex.Matches(phone, "[ ]").Count <= autoSettings.Spaces && Regex.Matches(phone, ",").Count <= autoSettings.Commas)
					{
						int digitCount = phone.Count(char.IsDigit);
						// minDigits is the minimum and maxDigits the maximum digit count.
						if (digitCount >= minDigits)
						{
							// A run with too many digits may hold several numbers, so the raw
							// match is scanned again for shorter digit runs.
							if (digitCount > maxDigits)
							{
								// A sub-run is an optional '+' or '(', digits, an optional ')',
								// then groups of one optional '-', '/', '.' or whitespace plus
								// digits. Any other character ends the run.
								MatchCollection more = Regex.Matches(matches[i].Groups[0].Value.ToLower().Trim(), "([+(]?\\d+[)]?)([-/.\\s]?\\d+)+");
								for (int j = 0; j < more.Count; j++)
								{
									phone = Regex.Replace(more[j].Groups[0].Value.ToLower().Trim(), "[^0-9., +-]", "");
									digitCount = phone.Count(char.IsDigit);
									if (digitCount < minDigits || digitCount > maxDigits)
									{
										// A split is tried only on a separator that occurs exactly
										// once, checked in the order dash, comma, dot, space. A
										// sub-run with none of these is skipped.
										char separator;
										if (Regex.Matches(phone, "-").Count == 1)
										{
											separator = '-';
										}
										else if (Regex.Matches(phone, ",").Count == 1)
										{
											separator = ',';
										}
										else if (Regex.Matches(phone, "[.]").Count == 1)
										{
											separator = '.';
										}
										else
										{
											if (Regex.Matches(phone, "[ ]").Count != 1)
											{
												continue;
											}
											separator = ' ';
										}
										// Example with minDigits 7 and maxDigits 12:
										// "0123456-0987654" has 14 digits and one dash, so it
										// splits into two 7-digit halves that are each checked
										// below.
										string[] halves = phone.Split(new char[]
										{
											separator
										});
										// Exclusion words in omitEmailWords are compared in lower case, and
										// each half is filtered on its own.
										IEnumerable<string> keptHalves = from part in halves
										where omitEmailWords == null || !omitEmailWords.Any(w => part.ToLower().Contains(w.ToLower()))
										select part;
										// Each half that is left must match REGEX_PHONE, then goes
										// through the same date, start, digit-count and prefix
										// checks as a whole run.
										foreach (string splitPhone in from part in keptHalves
										where Regex.Match(part, REGEX_PHONE).Success
										select part)
										{
											// IsDate is only called when _dateRegEx has entries.
											// With no date patterns, nothing is rejected as a
											// date.
											if (!autoSettings._dateRegEx.Any() || !IsDate(splitPhone))
											{
												if (requiredPhoneStarts.Count > 0 && !requiredPhoneStarts.Any(splitPhone.StartsWith))
												{
													continue;
												}
												// The prefix check is skipped when all three prefix
												// lists are empty, and otherwise IsAllowedByPrefixes
												// decides.
												if (splitPhone.Count(char.IsDigit) <= maxDigits && ((landlineCodes.Count <= 0 && mobileCodes.Count <= 0 && countryCodes.Count <= 0) || IsAllowedByPrefixes(splitPhone)))
												{
													// The final replace also drops dots, spaces and
													// commas, so "020 7946.0000" is stored as
													// "02079460000".
													AddContact(1, Regex.Replace(splitPhone.Trim(), "[^0-9+-]", ""), title, address);
												}
											}
										}
									}
									else
									{
										// For a sub-run already within bounds, the omit words,
										// REGEX_PHONE and IsDate test the raw sub-match text,
										// while requiredPhoneStarts and the prefix lists test the
										// cleaned phone.
										if (omitEmailWords != null && omitEmailWords.Any(w => more[j].Groups[0].Value.ToLower().Contains(w.ToLower())))
										{
											continue;
										}
										if (Regex.Match(more[j].Groups[0].Value, REGEX_PHONE).Success)
										{
											if (!autoSettings._dateRegEx.Any() || !IsDate(more[j].Groups[0].Value))
											{
												// continue here moves to the next sub-run of the
												// same match.
												if (requiredPhoneStarts.Count > 0 && !requiredPhoneStarts.Any(phone.StartsWith))
												{
													continue;
												}
												if (phone.Count(char.IsDigit) <= maxDigits && ((landlineCodes.Count <= 0 && mobileCodes.Count <= 0 && countryCodes.Count <= 0) || IsAllowedByPrefixes(phone)))
												{
													AddContact(1, Regex.Replace(phone.Trim(), "[^0-9+-]", ""), title, address);
												}
											}
										}
									}
								}
							}
							else
							{
								// A match within the digit bounds goes through the same checks
								// without re-scanning, and continue moves to the next match.
								if (omitEmailWords != null && omitEmailWords.Any(w => matches[i].Groups[0].Value.ToLower().Contains(w.ToLower())))
								{
									continue;
								}
								if (Regex.Match(matches[i].Groups[0].Value, REGEX_PHONE).Success)
								{
									if (!autoSettings._dateRegEx.Any() || !IsDate(matches[i].Groups[0].Value))
									{
										if (requiredPhoneStarts.Count > 0 && !requiredPhoneStarts.Any(phone.StartsWith))
										{
											continue;
										}
										if (phone.Count(char.IsDigit) <= maxDigits && ((landlineCodes.Count <= 0 && mobileCodes.Count <= 0 && countryCodes.Count <= 0) || IsAllowedByPrefixes(phone)))
										{
											AddContact(1, Regex.Replace(phone.Trim(), "[^0-9+-]", ""), title, address);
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

		/// <summary>
		/// Scans for addresses, drops those that fail IsValidEmail or the ending and omit-word
		/// lists, then picks a kind from the domain and the enabled autoSettings flags.
		/// </summary>
		private void ExtractEmails(string html, string title, string address)
		{
			try
			{
				// The scan runs on the raw html rather than stripped text, so addresses inside tag
				// attributes are found as well.
				MatchCollection matches = Regex.Matches(html, defaultRegexEmails);
				for (int i = 0; i < matches.Count; i++)
				{
					if (regexUtilities.IsValidEmail(matches[i].Groups[0].Value))
					{
						// When requiredEmailEndings has entries, an address must end with one of them.
						if (requiredEmailEndings != null && requiredEmailEndings.Count > 0 && !requiredEmailEndings.Any(matches[i].Groups[0].Value.EndsWith))
						{
							continue;
						}
						// Unlike the phone filters, the ending and omit-word checks here compare
						// the match as found, with case-sensitive EndsWith and Contains, before it
						// is lowercased.
						if (omitEmailWords != null && omitEmailWords.Count > 0 && omitEmailWords.Any(matches[i].Groups[0].Value.Contains))
						{
							continue;
						}
						// Kind 0 is the default. The first enabled branch whose substring appears
						// wins, and these substring tests are case-sensitive on the unlowered
						// match.
						int kind = 0;
						if (autoSettings.bMSN && (matches[i].Groups[0].Value.Contains("hotmail.") || matches[i].Groups[0].Value.Contains("msn.")))
						{
							kind = 4;
						}
						else if (autoSettings.bYahoo && matches[i].Groups[0].Value.Contains("yahoo."))
						{
							kind = 7;
						}
						else if (autoSettings.bGoogle && matches[i].Groups[0].Value.Contains("gmail."))
						{
							kind = 8;
						}
						// The address is lowercased only when stored.
						AddContact(kind, matches[i].Groups[0].Value.ToLower(), title, address);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Each skypePatterns pattern is run over the stripped text. Hits are emitted as kind 2.
		/// </summary>
		private void ExtractSkypeIds(string html, string title, string address)
		{
			try
			{
				string pageText = StripHTML(html);
				foreach (MatchCollection matchCollection in from reg in skypePatterns
				select Regex.Matches(pageText, reg))
				{
					for (int i = 0; i < matchCollection.Count; i++)
					{
						// The 5 to 32 character bound applies to the trimmed match before
						// TrimNonAlphanumeric.
						if (matchCollection[i].Groups[0].Value.ToLower().Trim().Length >= 5 && matchCollection[i].Groups[0].Value.ToLower().Trim().Length <= 32)
						{
							string id = TrimNonAlphanumeric(matchCollection[i].Groups[0].Value);
							// The length is checked again after the TrimNonAlphanumeric transform, which may
							// shorten the value.
							if (id.Length >= 5)
							{
								// The id keeps its original case, unlike emails.
								AddContact(2, id, title, address);
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Follows the ExtractPhones pipeline over each faxPatterns pattern in turn and emits hits
		/// as kind 3.
		/// </summary>
		private void ExtractFaxNumbers(string html, string title, string address)
		{
			try
			{
				string pageText = StripHTML(html);
				// Each pattern scans the whole stripped text on its own, so a number matched by
				// two patterns reaches AddContact once per pattern.
				foreach (MatchCollection matches in from reg in faxPatterns
				select Regex.Matches(pageText, reg))
				{
					for (int i = 0; i < matches.Count; i++)
					{
						string phone = Regex.Replace(matches[i].Groups[0].Value.ToLower().Trim(), "[^0-9+. ,-]", "");
						if (Regex.Matches(phone, "[-]").Count <= autoSettings.Dashes && Regex.Matches(phone, "[.]").Count <= autoSettings.Dots && Regex.Matches(phone, "[ ]").Count <= autoSettings.Spaces && Regex.Matches(phone, ",").Count <= autoSettings.Commas)
						{
							int digitCount = phone.Count(char.IsDigit);
							if (digitCount >= minDigits)
							{
								if (digitCount > maxDigits)
								{
									// Unlike the phone re-scan, the leading group here takes at
									// most two digits before its optional ')', and the rest of the
									// run is matched by the repeated separator-and-digits groups.
									MatchCollection more = Regex.Matches(matches[i].Groups[0].Value.ToLower().Trim(), "([+(]?\\d{0,2}[)]?)([-/.\\s]?\\d+)+");
									for (int j = 0; j < more.Count; j++)
									{
										phone = Regex.Replace(more[j].Groups[0].Value.ToLower().Trim(), "[^0-9., +-]", "");
										digitCount = phone.Count(char.IsDigit);
										if (digitCount < minDigits || digitCount > maxDigits)
										{
											char separator;
											if (Regex.Matches(phone, "-").Count == 1)
											{
												separator = '-';
											}
											else if (Regex.Matches(phone, ",").Count == 1)
											{
												separator = ',';
											}
											else if (Regex.Matches(phone, "[.]").Count == 1)
											{
												separator = '.';
											}
											else
											{
												if (Regex.Matches(phone, "[ ]").Count != 1)
												{
													continue;
												}
												separator = ' ';
											}
											string[] halves = phone.Split(new char[]
											{
												separator
											});
											IEnumerable<string> keptHalves = from part in halves
											where omitEmailWords == null || !omitEmailWords.Any(w => part.ToLower().Contains(w.ToLower()))
											select part;
											foreach (string splitPhone in from part in keptHalves
											where Regex.Match(part, REGEX_PHONE).Success
											select part)
											{
												// As in ExtractPhones, IsDate runs only when
												// _dateRegEx has entries.
												if (!autoSettings._dateRegEx.Any() || !IsDate(splitPhone))
												{
													if (requiredPhoneStarts.Count > 0 && !requiredPhoneStarts.Any(splitPhone.StartsWith))
													{
														continue;
													}
													if (splitPhone.Count(char.IsDigit) <= maxDigits && ((landlineCodes.Count <= 0 && mobileCodes.Count <= 0 && countryCodes.Count <= 0) || IsAllowedByPrefixes(splitPhone)))
													{
														AddContact(3, Regex.Replace(splitPhone.Trim(), "[^0-9+-]", ""), title, address);
													}
												}
											}
										}
										else
										{
											if (omitEmailWords != null && omitEmailWords.Any(w => more[j].Groups[0].Value.ToLower().Contains(w.ToLower())))
											{
												continue;
											}
											if (Regex.Match(more[j].Groups[0].Value, REGEX_PHONE).Success)
											{
												// The omit words, REGEX_PHONE and IsDate test the
												// raw sub-match, while requiredPhoneStarts and the
												// prefix lists test the cleaned phone.
												if (!autoSettings._dateRegEx.Any() || !IsDate(more[j].Groups[0].Value))
												{
													if (requiredPhoneStarts.Count > 0 && !requiredPhoneStarts.Any(phone.StartsWith))
													{
														continue;
													}
													if (phone.Count(char.IsDigit) <= maxDigits && ((landlineCodes.Count <= 0 && mobileCodes.Count <= 0 && countryCodes.Count <= 0) || IsAllowedByPrefixes(phone)))
													{
														AddContact(3, Regex.Replace(phone.Trim(), "[^0-9+-]", ""), title, address);
													}
												}
											}
										}
									}
								}
								else
								{
									// A match within the digit bounds skips the re-scan, and
									// continue moves to the next match of the current pattern.
									if (omitEmailWords != null && omitEmailWords.Any(w => matches[i].Groups[0].Value.ToLower().Contains(w.ToLower())))
									{
										continue;
									}
									if (Regex.Match(matches[i].Groups[0].Value, REGEX_PHONE).Success)
									{
										if (!autoSettings._dateRegEx.Any() || !IsDate(matches[i].Groups[0].Value))
										{
											if (requiredPhoneStarts.Count > 0 && !requiredPhoneStarts.Any(phone.StartsWith))
											{
												continue;
											}
											if (phone.Count(char.IsDigit) <= maxDigits && ((landlineCodes.Count <= 0 && mobileCodes.Count <= 0 && countryCodes.Count <= 0) || IsAllowedByPrefixes(phone)))
											{
												AddContact(3, Regex.Replace(phone.Trim(), "[^0-9+-]", ""), title, address);
											}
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
}
