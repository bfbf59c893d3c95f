/*
 * Persists the browser form's crawl data and settings, and checks domains by DNS lookup.
 * Result-grid rows are appended to a comma-separated log by FlushResultsToLog, which MonitorCrawl
 * triggers during a crawl; LoadInputFiles replays that log through QueueCandidate on start, and
 * the search and excluded lists round-trip through SaveListViews and LoadQueueFromFile. Files live
 * in the folder GetDataFilePath builds under common application data, one subfolder per AppInfo.ᙤ.
 * Resolved hosts are cached in knownDomains and failures in blockedDomains, which ProcessQueue
 * consults before adding deferred email tasks. flushedRowCount, flushing and appendWriter are
 * shared by the flush, monitor and reset methods, and worker-thread code reaches controls only
 * through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using CefSharp;
using Microsoft.VisualBasic;

public partial class BrowserForm : Form, IRequestHandler
{
	/// <summary>
	/// Writes the url column of every row in the links table to the export file, one per line, then
	/// opens that file in Notepad. A missing database file or a connection that is not open ends it
	/// silently, and any exception is shown as a message box.
	/// </summary>
	private void ExportDatabaseToFile(object sender, EventArgs e)
	{
		try
		{
			// When rowCount and activeSessionId differ, only an information message is shown and
			// nothing is exported.
			if (rowCount != activeSessionId)
			{
				MessageBox.Show(UiText.chv, UiText.ᢈᙏ, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (!File.Exists(GetDataFilePath(UiText.LinkDatabaseFileName)))
			{
				return;
			}
			// The connection string is the prefix, the database path and the version suffix joined
			// in that order.
			using (SQLiteConnection connection = new SQLiteConnection(UiText.SqliteDataSourcePrefix + GetDataFilePath(UiText.LinkDatabaseFileName) + UiText.SqliteVersionSuffix))
			{
				connection.Open();
				if (connection.State != ConnectionState.Open)
				{
					return;
				}
				string commandText = UiText.LinksTableName;
				// The query is the select text with the table name appended directly after it.
				using (SQLiteCommand command = new SQLiteCommand(UiText.SelectUrlFromSql + commandText, connection))
				{
					// The export runs only if no export is already running or the IsTrialExpired(0) check
					// passes. Otherwise an error is shown, preferring the stored error message.
					if (!exportRunning && IsTrialExpired(0))
					{
						if (errorMessage != "")
						{
							MessageBox.Show(Parent, errorMessage, UiText.ᢖᙏ, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						else
						{
							MessageBox.Show(Parent, UiText.ᢀᙏ + Environment.NewLine + UiText.ᢚᙏ, UiText.ᢙᙏ, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
					else
					{
						using StreamWriter writer = new StreamWriter(File.Open(GetDataFilePath(UiText.LinksExportFileName), FileMode.Create), Encoding.UTF8);
						// Centers the busy label in its parent on the UI thread; for example, a
						// parent 800 wide and a label 200 wide give Left = 300.
						busyLabel.Invoke((MethodInvoker)delegate
						{
							busyLabel.Left = (busyLabel.Parent.Width - busyLabel.Width) / 2;
							busyLabel.Top = (busyLabel.Parent.Height - busyLabel.Height) / 2;
							busyLabel.Text = UiText.ExportingLinksStatus;
							busyLabel.Visible = true;
							busyLabel.BringToFront();
						});
						// Each row adds its url text followed by UiText.NewLine, so an empty table
						// yields an empty file.
						SQLiteDataReader reader = command.ExecuteReader();
						while (reader.Read())
						{
							writer.Write(reader[UiText.UrlColumnName].ToString());
							writer.Write(UiText.NewLine);
						}
						reader.Close();
						reader.Dispose();
						writer.Close();
						busyLabel.Invoke((MethodInvoker)delegate
						{
							busyLabel.Visible = false;
							busyLabel.Text = UiText.ExportFinishedStatus;
						});
						command.Dispose();
						// Notepad is started only when the export file exists afterwards;
						// otherwise the expected path is shown.
						if (File.Exists(GetDataFilePath(UiText.LinksExportFileName)))
						{
							Process.Start(UiText.NotepadExe, GetDataFilePath(UiText.LinksExportFileName));
						}
						else
						{
							MessageBox.Show(UiText.FileNotFoundText + GetDataFilePath(UiText.LinksExportFileName));
						}
					}
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message);
		}
	}

	/// <summary>
	/// When AppInfo.ᙤ is empty, SelectTotals must return true before anything loads. The result log
	/// is then replayed on a new thread while the saved lists load on the calling thread, so the
	/// two run at the same time.
	/// </summary>
	private void OnStartClicked(object sender, EventArgs e)
	{
		if (AppInfo.ᙤ == "" && !SelectTotals())
		{
			return;
		}
		new Thread(LoadInputFiles).Start();
		LoadQueueFromFile();
	}

	/// <summary>
	/// Runs only when both SaveLinksOption and AutoSave are set. Once a second while a crawl is
	/// running, it flushes when the grid holds AutoSaveRows rows beyond flushedRowCount. For
	/// example, with AutoSaveRows 100 and flushedRowCount 200, a RowCount of 301 (300 rows plus the
	/// new-row slot) gives 300 &gt;= 300, so a flush runs. The loop ends when the crawl stops or
	/// IsTrialExpired(0) returns true.
	/// </summary>
	private void MonitorCrawl()
	{
		try
		{
			if (rowCount != activeSessionId)
			{
				return;
			}
			if (!(options.SaveLinksOption && options.AutoSave))
			{
				return;
			}
			while (IsCrawling(false))
			{
				if (resultGrid.RowCount - 1 >= flushedRowCount + options.AutoSaveRows)
				{
					FlushResultsToLog();
				}
				Thread.Sleep(1000);
				if (IsTrialExpired(0))
				{
					break;
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1052 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	/// <summary>
	/// Appends the grid rows not yet written to the result log, then overwrites the stats file with
	/// the current counter labels. The flushing flag makes any call that overlaps a running flush
	/// return at once.
	/// </summary>
	private void FlushResultsToLog()
	{
		try
		{
			if (rowCount != activeSessionId)
			{
				return;
			}
			if (!options.SaveLinksOption || !options.AutoSave)
			{
				return;
			}
			if (flushing)
			{
				return;
			}
			// Set before any file work and cleared both on success and in the catch, so a failed
			// flush does not block later ones.
			flushing = true;
			if (appendWriter == null)
			{
				// Append mode creates the log if it is missing and keeps existing lines, so each
				// flush adds only new rows.
				appendWriter = new StreamWriter(File.Open(GetDataFilePath(UiText.ResultLogFileName), FileMode.Append), Encoding.UTF8);
			}
			if (appendWriter == null)
			{
				return;
			}
			StringBuilder stringBuilder = new StringBuilder();
			int bufferedRows = 0;
			// Starts at the first unflushed row and stops before the last grid row, which is the
			// empty new-row slot.
			int rowIndex = flushedRowCount;
			while (rowIndex < resultGrid.Rows.Count - 1)
			{
				checked
				{
					// Rows with an empty first cell are skipped, but rowIndex still moves past
					// them, so they are not looked at again.
					if (resultGrid.Rows[rowIndex].Cells[0].Value != null)
					{
						// Cells 1 to 4 become the four fields of one line. Commas inside a value
						// become semicolons and newlines are removed, so "A, B" is stored as "A;
						// B" and the line still splits into exactly four fields.
						stringBuilder.Append(resultGrid.Rows[rowIndex].Cells[1].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
						stringBuilder.Append(",");
						stringBuilder.Append(resultGrid.Rows[rowIndex].Cells[2].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
						stringBuilder.Append(",");
						stringBuilder.Append(resultGrid.Rows[rowIndex].Cells[3].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
						stringBuilder.Append(",");
						stringBuilder.Append(resultGrid.Rows[rowIndex].Cells[4].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
						stringBuilder.AppendLine("");
						bufferedRows++;
						// The buffer is written once it holds more than AutoSaveRows rows; with
						// AutoSaveRows 100 that is every 101 rows, and the remainder is written
						// after the loop.
						if (bufferedRows > options.AutoSaveRows)
						{
							appendWriter.Write(stringBuilder);
							stringBuilder.Clear();
							bufferedRows = 0;
						}
					}
					rowIndex++;
				}
			}
			appendWriter.Write(stringBuilder);
			appendWriter.Close();
			// The writer is closed and cleared after every flush, so the next call reopens the
			// file in append mode.
			appendWriter = null;
			stringBuilder.Clear();
			// The loop stopped before the last grid row, the empty new-row slot; rows added since
			// then are left for the next flush, and a grid that shrank sets the count back.
			// MonitorCrawl compares against this value to decide when the next flush is due.
			flushedRowCount = Math.Min(rowIndex, resultGrid.Rows.Count - 1);
			using (StreamWriter countsWriter = new StreamWriter(File.Open(GetDataFilePath(UiText.StatsFileName), FileMode.Create), Encoding.UTF8))
			{
				stringBuilder = new StringBuilder();
				// Five counter label texts joined by semicolons form the single line that
				// LoadInputFiles reads back.
				stringBuilder.Append(queueCountLabel.Text + ";" + waitingCountLabel.Text + ";" + crawledCountLabel.Text + ";" + resultCountLabel.Text + ";" + domainCountLabel.Text);
				countsWriter.Write(stringBuilder);
				stringBuilder.Clear();
				countsWriter.Close();
			}
			flushing = false;
		}
		catch (Exception ex)
		{
			flushing = false;
			MessageBox.Show(ex.Message);
		}
	}

	private void QueueCandidate(int imageIndex, string link, string title, string domain)
	{
		// The context carries the row values to AddRow, which runs on the UI thread through
		// Invoke.
		DomainInsertContext context = new DomainInsertContext();
		context.Owner = this;
		context.ImageIndex = imageIndex;
		context.LinkValue = link;
		context.TitleValue = title;
		context.DomainValue = domain;
		try
		{
			switch (context.ImageIndex)
			{
			case 0:
			{
				if (!cache.TryAdd(context.LinkValue.ToLower(), null))
				{
					return;
				}
				break;
			}
			case 1:
			{
				if (!cache.TryAdd(Regex.Replace(context.LinkValue, UiText.NonDigitOrPlusPattern, ""), null))
				{
					return;
				}
				break;
			}
			case 2:
			{
				if (!cache.TryAdd(context.LinkValue.ToLower(), null))
				{
					return;
				}
				break;
			}
			case 3:
			{
				if (!cache.TryAdd(Regex.Replace(context.LinkValue, UiText.NonDigitOrPlusPattern, ""), null))
				{
					return;
				}
				break;
			}
			case 4:
			{
				if (!cache.TryAdd(context.LinkValue.ToLower(), null))
				{
					return;
				}
				break;
			}
			case 5:
			{
				if (!cache.TryAdd(context.LinkValue.ToLower(), null))
				{
					return;
				}
				break;
			}
			case 6:
			{
				if (!cache.TryAdd(context.LinkValue.ToLower(), null))
				{
					return;
				}
				break;
			}
			case 7:
			{
				if (!cache.TryAdd(context.LinkValue.ToLower(), null))
				{
					return;
				}
				break;
			}
			case 8:
			{
				if (!cache.TryAdd(context.LinkValue.ToLower(), null))
				{
					return;
				}
				break;
			}
			case 9:
			{
				if (!cache.TryAdd(context.LinkValue.ToLower(), null))
				{
					return;
				}
				break;
			}
			}
			// Invoke waits until the row has been added on the UI thread.
			resultGrid.Invoke(new MethodInvoker(context.AddRow));
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Runs on a worker thread. It replays the result log through QueueCandidate, so rows are
	/// deduplicated again as they load, then restores the counters from the stats file and loads
	/// the database counts. Any exception stops the rest of the load, skips LoadSavedCounts and
	/// shows the failure status.
	/// </summary>
	private void LoadInputFiles()
	{
		try
		{
			busyLabel.Invoke((MethodInvoker)delegate
			{
				busyLabel.Left = (busyLabel.Parent.Width - busyLabel.Width) / 2;
				busyLabel.Top = (busyLabel.Parent.Height - busyLabel.Height) / 2;
				busyLabel.Text = UiText.LoadingResultsStatus;
				busyLabel.Visible = true;
				busyLabel.BringToFront();
			});
			string path = GetDataFilePath(UiText.ResultLogFileName);
			if (File.Exists(path))
			{
				// Stored rows are split on the comma FlushResultsToLog writes. Field 1 is the image
				// index and fields 0, 2 and 3 are link, title and domain. A non-numeric or missing
				// field throws and aborts the rest of the load.
				IEnumerable<string[]> rows = from item in File.ReadLines(path).Select((string toRow) => toRow.Split(',')).Where(delegate(string[] item)
					{
						checked
						{
							return item.Length > 0;
						}
					})
					select item;
				checked
				{
					foreach (string[] row in rows)
					{
						QueueCandidate(Convert.ToInt32(row[1]), row[0], row[2], row[3]);
					}
					path = GetDataFilePath(UiText.StatsFileName);
					if (File.Exists(path))
					{
						// Only the first non-blank stats line that is applied without an exception
						// is used; a line that throws is skipped, and the next one is tried.
						foreach (string line in from item in File.ReadLines(path)
							where !string.IsNullOrEmpty(item.Trim())
							select item)
						{
							try
							{
								RowDisplayContext display = new RowDisplayContext();
								display.Owner = this;
								display.Values = line.Split(';');
								queueCountLabel.Invoke(new MethodInvoker(display.SetQueueCount));
								crawledCountLabel.Invoke(new MethodInvoker(display.SetCrawledCount));
								resultCountLabel.Invoke(new MethodInvoker(display.SetResultCount));
								domainCountLabel.Invoke(new MethodInvoker(display.SetDomainCount));
								break;
							}
							catch (Exception)
							{
							}
							Application.DoEvents();
						}
					}
					resultCountLabel.Invoke((MethodInvoker)delegate
					{
						// Overwrites the restored result count with the number of grid rows, minus
						// one for the new-row slot.
						resultCountLabel.Text = (resultGrid.Rows.Count - 1).ToString();
					});
				}
			}
			domainCountLabel.Invoke((MethodInvoker)delegate
			{
				// The domain count comes from domainHits, so it is set even when there is no
				// result log.
				domainCountLabel.Text = domainHits.Count.ToString();
			});
			busyLabel.Invoke((MethodInvoker)delegate
			{
				busyLabel.Visible = false;
				busyLabel.Text = UiText.ResultsLoadedStatus;
			});
			LoadSavedCounts();
		}
		catch (Exception)
		{
			busyLabel.Invoke((MethodInvoker)delegate
			{
				busyLabel.Visible = false;
				busyLabel.Text = UiText.ResultsLoadFailedStatus;
			});
		}
	}

	/// <summary>
	/// Reads two counts from the link database. The first row of CountLinksSql sets queuedLinks,
	/// then the first row of CountCrawledLinksSql sets both queuedLinks and lastQueuedLinks. The
	/// queue label shows lastQueuedLinks, which keeps its earlier value when the second count is
	/// not numeric. A missing database or any exception leaves the counts as they were.
	/// </summary>
	private void LoadSavedCounts()
	{
		try
		{
			if (!File.Exists(GetDataFilePath(UiText.LinkDatabaseFileName)))
			{
				return;
			}
			using (SQLiteConnection connection = new SQLiteConnection(UiText.SqliteDataSourcePrefix + GetDataFilePath(UiText.LinkDatabaseFileName) + UiText.SqliteVersionSuffix))
			{
				connection.Open();
				if (connection.State != ConnectionState.Open)
				{
					return;
				}
				using (SQLiteCommand countCommand = new SQLiteCommand(UiText.CountLinksSql, connection))
				{
					SQLiteDataReader countReader = countCommand.ExecuteReader();
					while (countReader.Read())
					{
						if (!IsNumeric(countReader[0].ToString()))
						{
							break;
						}
						queuedLinks = Convert.ToInt32(countReader[0].ToString());
						break;
					}
					countReader.Close();
				}
				using (SQLiteCommand crawledCommand = new SQLiteCommand(UiText.CountCrawledLinksSql, connection))
				{
					using (SQLiteDataReader crawledReader = crawledCommand.ExecuteReader())
					{
						while (crawledReader.Read())
						{
							if (IsNumeric(crawledReader[0].ToString()))
							{
								checked
								{
									queuedLinks = (lastQueuedLinks = Convert.ToInt32(crawledReader[0].ToString()));
								}
							}
							queueCountLabel.Invoke((MethodInvoker)delegate
							{
								queueCountLabel.Text = lastQueuedLinks + "";
							});
							break;
						}
						crawledReader.Close();
					}
					connection.Close();
					// Forcing a collection and waiting for finalizers lets objects that are no
					// longer referenced release their handles before the method returns.
					GC.Collect();
					GC.WaitForPendingFinalizers();
					connection.Dispose();
				}
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Returns a path in the shared folder under common application data, creating the folder as
	/// needed. The folder is PhoneEditionFolderName when environmentChecked is set; otherwise it is
	/// the app domain name up to its first dot, so "App.exe" gives "App". A name without a dot
	/// makes Substring throw, and the result is "".
	/// </summary>
	public static string GetSharedFilePath(string filename)
	{
		try
		{
			string folderName = (environmentChecked ? UiText.PhoneEditionFolderName : AppDomain.CurrentDomain.FriendlyName);
			folderName = UiText.PathSeparator + (environmentChecked ? folderName : folderName.Substring(0, folderName.IndexOf('.')));
			string sharedFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + folderName);
			Directory.CreateDirectory(sharedFolder);
			return sharedFolder + UiText.PathSeparator + filename;
		}
		catch (Exception)
		{
		}
		return "";
	}

	/// <summary>
	/// Reads key from [section] of the INI file at path, as the Windows profile call does: names
	/// match without regard to case, a missing file, section or key gives defaultValue, and the
	/// result is cut to size - 1 characters.
	/// </summary>
	public static string ReadSetting(string section, string key, string defaultValue, int size, string path)
	{
		string value = defaultValue;
		try
		{
			bool inSection = false;
			foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
			{
				string text = line.Trim();
				if (text.StartsWith("[") && text.EndsWith("]"))
				{
					// Each section header turns matching on or off, so a key found under a later
					// section does not count.
					inSection = string.Equals(text.Substring(1, text.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
				}
				else if (inSection && text.IndexOf('=') > 0 && string.Equals(text.Substring(0, text.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
				{
					value = text.Substring(text.IndexOf('=') + 1).Trim();
					break;
				}
			}
		}
		catch (Exception)
		{
		}
		// For example, size 5 and value "abcdefg" give "abcd". Any size of 0 or less gives "",
		// even for the default.
		return value.Length > size - 1 ? value.Substring(0, Math.Max(size - 1, 0)) : value;
	}

	/// <summary>
	/// Writes key=value into [section] of the INI file at path, replacing the key where it stands
	/// and adding the section, the key or the file where they are missing.
	/// </summary>
	public static void WriteSetting(string section, string key, string value, string path)
	{
		try
		{
			List<string> lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
			// Only the first matching section header is used.
			int index = lines.FindIndex(line => line.Trim().StartsWith("[") && line.Trim().EndsWith("]") && string.Equals(line.Trim().Substring(1, line.Trim().Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase));
			if (index < 0)
			{
				lines.Add("[" + section + "]");
				lines.Add(key + "=" + value);
			}
			else
			{
				// The section runs up to the next line that starts with "[" after trimming, or to
				// the end of the file.
				int end = index + 1;
				while (end < lines.Count && !lines[end].Trim().StartsWith("["))
				{
					end++;
				}
				// Only the lines between the header and that end are searched. For example, in
				// ["[a]", "x=1", "[b]"] a new key y for section a is inserted at index 2, just
				// before "[b]".
				int keyLine = lines.FindIndex(index + 1, end - index - 1, line => line.IndexOf('=') > 0 && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase));
				if (keyLine >= 0)
				{
					lines[keyLine] = key + "=" + value;
				}
				else
				{
					lines.Insert(end, key + "=" + value);
				}
			}
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllLines(path, lines);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Builds the same folder as GetSharedFilePath plus an AppInfo.ᙤ subfolder, so each value of it
	/// keeps its own data files. Returns "" on failure, which File.Exists callers treat as a
	/// missing file.
	/// </summary>
	private static string GetDataFilePath(string fileName)
	{
		try
		{
			string folderName = (environmentChecked ? UiText.PhoneEditionFolderName : AppDomain.CurrentDomain.FriendlyName);
			folderName = UiText.PathSeparator + (environmentChecked ? folderName : folderName.Substring(0, folderName.IndexOf('.')));
			string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + folderName + UiText.PathSeparator + AppInfo.ᙤ);
			if (!Directory.Exists(dataFolder))
			{
				Directory.CreateDirectory(dataFolder);
			}
			return dataFolder + UiText.PathSeparator + fileName;
		}
		catch (Exception)
		{
		}
		return "";
	}

	/// <summary>
	/// Closes any open append writer first, so the log is not held open while it is truncated to
	/// empty. Resetting flushedRowCount makes the next flush start again from grid row 0.
	/// </summary>
	private void ResetLogFile()
	{
		try
		{
			if (options.SaveLinksOption)
			{
				if (appendWriter != null)
				{
					appendWriter.Close();
					appendWriter = null;
				}
				new StreamWriter(File.Open(GetDataFilePath(UiText.ResultLogFileName), FileMode.Create), Encoding.UTF8).Close();
				flushedRowCount = 0;
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Writes the search list header, then every output item on one line, with four subitems joined
	/// by ListFieldSeparator and each item ended by ListRecordSeparator. The excluded header and
	/// one line of excluded URLs follow. LoadQueueFromFile reads this layout back. Nothing is
	/// written unless SaveLinksOption is set.
	/// </summary>
	private void SaveListViews()
	{
		try
		{
			if (!options.SaveLinksOption)
			{
				return;
			}
			StreamWriter writer = new StreamWriter(File.Open(GetDataFilePath(UiText.ListsFileName), FileMode.Create), Encoding.UTF8);
			StringBuilder builder = new StringBuilder();
			builder.Append(UiText.SearchListHeader);
			builder.AppendLine("");
			Cursor.Current = Cursors.WaitCursor;
			checked
			{
				foreach (ListViewItem item in outputListView.Items)
				{
					builder.Append(item.SubItems[0].Text);
					builder.Append(UiText.ListFieldSeparator + item.SubItems[1].Text);
					builder.Append(UiText.ListFieldSeparator + item.SubItems[2].Text);
					builder.Append(UiText.ListFieldSeparator + item.SubItems[3].Text);
					builder.Append(UiText.ListRecordSeparator);
				}
				builder.AppendLine("");
				writer.Write(builder);
				builder.Clear();
				builder.Append(UiText.ExcludedUrlsHeader);
				builder.AppendLine("");
				foreach (ListViewItem item2 in excludedListView.Items)
				{
					builder.Append(item2.SubItems[0].Text);
					builder.Append(UiText.ListRecordSeparator);
				}
				builder.AppendLine("");
				writer.Write(builder);
				builder.Clear();
				writer.Close();
				Cursor.Current = Cursors.Default;
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Parses the lists file written by SaveListViews. Header lines switch the section, and lines
	/// before any header are ignored because section stays -1.
	/// </summary>
	private void LoadQueueFromFile()
	{
		try
		{
			if (!options.SaveLinksOption)
			{
				return;
			}
			global::System.Windows.Forms.Application.UseWaitCursor = false;
			string path = GetDataFilePath(UiText.ListsFileName);
			if (!File.Exists(path))
			{
				return;
			}
			IEnumerable<string> lines = File.ReadLines(path);
			int section = -1;
			checked
			{
				string[] stringSeparators = new string[1] { UiText.ListRecordSeparator };
				foreach (string line in lines)
				{
					bool isEntryLine = true;
					if (line.Contains(UiText.SearchListHeader))
					{
						isEntryLine = false;
						section = 0;
					}
					else if (line.Contains(UiText.ExcludedUrlsHeader))
					{
						isEntryLine = false;
						section = 1;
					}
					if (!isEntryLine)
					{
						continue;
					}
					string[] entries = line.Split(stringSeparators, StringSplitOptions.None);
					if (!entries.Any())
					{
						continue;
					}
					switch (section)
					{
					case 0:
					{
						for (int i = 0; i < entries.Length; i++)
						{
							// Each record splits into up to four fields; missing ones become "",
							// and records with a blank first field are skipped.
							string[] fields = entries[i].Split('ᙵ');
							if (fields.Length >= 1 && fields[0].Trim().Length != 0)
							{
								ListViewItem listItem = new ListViewItem((fields.Length == 0) ? "" : fields[0]);
								listItem.SubItems.Add((fields.Length > 1) ? fields[1] : "");
								listItem.SubItems.Add((fields.Length > 2) ? fields[2] : "");
								listItem.SubItems.Add((fields.Length > 3) ? fields[3] : "");
								// ContainsOutputItem decides whether the item is already listed,
								// in which case it is not added.
								if (listItem == null || !ContainsOutputItem(listItem))
								{
									outputListView.Items.Add(listItem);
								}
							}
						}
						break;
					}
					case 1:
						foreach (string url in entries.Where((string item) => !string.IsNullOrEmpty(item.Trim())).Select(delegate(string item)
						{
							if (!item.Trim().ToLower().StartsWith("http"))
							{
								item = "http://" + item.Trim();
							}
							return item;
						})
							.Select((string completeUrl) => new
							{
								completeUrl = completeUrl,
								item = excludedListView.FindItemWithText(completeUrl.Trim())
							})
							.Where(b => b.item == null || !excludedListView.Items.Contains(b.item))
							.Select(ab => ab.completeUrl))
						{
							excludedListView.Items.Add(new ListViewItem(url.Trim()));
						}
						break;
					}
				}
			}
		}
		catch (Exception)
		{
		}
	}

	private void OnSettingsClicked(object sender, EventArgs e)
	{
		// Shows the about dialog modally with the environment flag and version text.
		AboutForm aboutForm = new AboutForm(environmentChecked, UiText.ProgramVersion);
		aboutForm.ShowDialog();
	}

	private void OnHelpClicked(object sender, EventArgs e)
	{
		try
		{
			// Starts the help address with its default handler, and shows the error text if that
			// fails.
			Process.Start(UiText.HelpUrl);
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.HelpPageErrorText + ex.Message);
		}
	}

	/// <summary>
	/// Adds each line of the imported text as an output item, unless an item with exactly the same
	/// text is already listed.
	/// </summary>
	private void OnImportClicked(object sender, EventArgs e)
	{
		ImportForm importForm = new ImportForm();
		if (importForm.ShowDialog() != DialogResult.OK)
		{
			return;
		}
		string importedText = importForm.GetText();
		if (importedText.Length <= 0)
		{
			return;
		}
		checked
		{
			// The '\r' of CRLF text is dropped, so it does not become part of the item text.
			string[] lines = importedText.Replace("\r", "").Split('\n');
			foreach (string line in lines)
			{
				// When the guard values match and the list holds exactly 50 items, the user is
				// asked whether to go on, and No ends the import. The question comes again for
				// each further line while the count stays at 50, for example when a line is a
				// duplicate.
				if (rowCount == activeSessionId && outputListView.Items.Count == 50 && MessageBox.Show(UiText.ᤒᙏ, UiText.ᤔᙏ, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					break;
				}
				// Matching is exact and case-sensitive.
				ListViewItem existing = outputListView.Items.Cast<ListViewItem>().FirstOrDefault(item => item.Text == line);
				if (existing == null || !outputListView.Items.Contains(existing))
				{
					outputListView.Items.Add(new ListViewItem(new string[] { line, "", "", "" }));
				}
			}
		}
	}

	private void OnOpenFolderClicked(object sender, EventArgs e)
	{
		try
		{
			string folderName = (environmentChecked ? UiText.PhoneEditionFolderName : AppDomain.CurrentDomain.FriendlyName);
			folderName = UiText.PathSeparator + (environmentChecked ? folderName : folderName.Substring(0, folderName.IndexOf('.')));
			// Builds the same data folder as GetDataFilePath, creating it if needed, and opens it
			// in the shell; errors are ignored.
			string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + folderName + UiText.PathSeparator + AppInfo.ᙤ);
			Directory.CreateDirectory(dataFolder);
			Process.Start(dataFolder);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// The sender must be a ListView, or the cast throws and the error is shown. Editing starts
	/// only when exactly one item is selected.
	/// </summary>
	private void OnLabelEditRequested(object sender, EventArgs e)
	{
		try
		{
			((ListView)sender).LabelEdit = true;
			if (((ListView)sender).SelectedItems.Count == 1)
			{
				((ListView)sender).SelectedItems[0].BeginEdit();
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiText.ErrorCode1053 + ex.StackTrace + UiText.InnerError + ex.Source);
		}
	}

	/// <summary>
	/// Treats a successful DNS lookup of a fixed host as network access; any failure gives false.
	/// The call blocks until the lookup ends.
	/// </summary>
	private bool HasNetworkAccess()
	{
		try
		{
			Dns.GetHostEntry(UiText.NetworkCheckHost);
			return true;
		}
		catch
		{
			return false;
		}
	}

	/// <summary>
	/// The button toggles. While its caption is the stop text it only sets stopVerifying for the
	/// running check; otherwise it checks connectivity, asks for confirmation and starts a domain
	/// check.
	/// </summary>
	private void VerifyDomainsButton_Click(object sender, EventArgs e)
	{
		try
		{
			if (verifyDomainsButton.Text == UiText.StopButtonText)
			{
				stopVerifying = true;
			}
			else if (crawler2.IsInternetAvailable() == 0 || !HasNetworkAccess())
			{
				MessageBox.Show(UiText.NoInternetText, UiText.NoInternetCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				if (MessageBox.Show(UiText.VerifyDomainsText + Environment.NewLine + Environment.NewLine + UiText.ContinueQuestion, UiText.VerifyDomainsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					return;
				}
				stopVerifying = false;
				verifyDomainsButton.Text = UiText.StopButtonText;
				// All tab controls are disabled, and then the button alone is re-enabled so it can
				// stop the run.
				foreach (object control in mainTabs.Controls)
				{
					((Control)control).Enabled = false;
				}
				SetBusyState(false);
				busyLabel.Invoke((MethodInvoker)delegate
				{
					busyLabel.Left = (busyLabel.Parent.Width - busyLabel.Width) / 2;
					busyLabel.Top = (busyLabel.Parent.Height - busyLabel.Height) / 2;
					busyLabel.Text = UiText.VerifyingDomainsStatus;
					busyLabel.Visible = true;
					busyLabel.BringToFront();
				});
				verifyDomainsButton.Enabled = true;
				// Sets the crawling flag and then starts the domain check thread and the
				// progress-watching thread.
				crawling = true;
				crawlThread = new Thread(StartDomainCheck);
				crawlThread.Start();
				workerThread = new Thread(WatchProgress);
				workerThread.Start();
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Returns 1 when the host resolves to at least one address, and 0 for an empty address list or
	/// any lookup exception.
	/// </summary>
	private int ResolveDomain(string host)
	{
		try
		{
			IPAddress[] addressList = Dns.GetHostEntry(host).AddressList;
			checked
			{
				for (int i = 0; i < addressList.Length; i++)
				{
					_ = addressList[i];
					return 1;
				}
				return 0;
			}
		}
		catch
		{
			return 0;
		}
	}

	/// <summary>
	/// Every return path decrements threadCount once, so a caller can count running checks. A
	/// domain already in either cache returns false without a lookup, so true means newly resolved.
	/// A resolved domain moves from blockedDomains to knownDomains; an unresolved one is stored in
	/// blockedDomains as false, and one that threw is stored as true.
	/// </summary>
	public bool CheckDomain(string domain, ref int threadCount)
	{
		if (string.IsNullOrEmpty(domain))
		{
			Interlocked.Decrement(ref threadCount);
			return false;
		}
		try
		{
			if (knownDomains.ContainsKey(domain) || blockedDomains.ContainsKey(domain))
			{
				Interlocked.Decrement(ref threadCount);
				return false;
			}
			if (ResolveDomain(domain) > 0)
			{
				knownDomains.TryAdd(domain, true);
				blockedDomains.TryRemove(domain, out var value);
				Interlocked.Decrement(ref threadCount);
				return true;
			}
			blockedDomains.TryAdd(domain, false);
			Interlocked.Decrement(ref threadCount);
			return false;
		}
		catch (Exception)
		{
			try
			{
				blockedDomains.TryAdd(domain, true);
				Interlocked.Decrement(ref threadCount);
				return false;
			}
			catch (Exception)
			{
				Interlocked.Decrement(ref threadCount);
				return false;
			}
		}
	}

	/// <summary>
	/// Same lookup and caching as CheckDomain, but without the cache check or the counter, and it
	/// leaves blockedDomains unchanged on success.
	/// </summary>
	public bool TryValidateDomain(string domain)
	{
		if (string.IsNullOrEmpty(domain))
		{
			return false;
		}
		try
		{
			if (ResolveDomain(domain) > 0)
			{
				knownDomains.TryAdd(domain, true);
				return true;
			}
			blockedDomains.TryAdd(domain, false);
			return false;
		}
		catch (Exception)
		{
			try
			{
				blockedDomains.TryAdd(domain, true);
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	/// <summary>
	/// Returns false only when HostNamePattern does not match. An exception, including one from a
	/// null url, gives true.
	/// </summary>
	private bool IsValidUrl(string url)
	{
		try
		{
			if (!Regex.IsMatch(url, UiText.HostNamePattern, RegexOptions.IgnoreCase))
			{
				return false;
			}
		}
		catch
		{
		}
		return true;
	}

	/// <summary>
	/// Compares host with the url's lowercased host, so a match needs host already in lowercase, as
	/// ProcessQueue passes it. A match also records the host in knownDomains; a url that Uri
	/// rejects gives false.
	/// </summary>
	private bool IsSameHost(string host, string url)
	{
		if (url != null)
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.Host.ToLower() == host)
				{
					if (!knownDomains.ContainsKey(host))
					{
						knownDomains.TryAdd(host, true);
					}
					return true;
				}
			}
			catch
			{
			}
		}
		return false;
	}

	/// <summary>
	/// Drains deferredEmails while a crawl runs and keeps going after it ends until the queue is
	/// empty. Each email's domain is taken from the part after the first '@'. A known domain is
	/// added, a blocked one is dropped, and a domain matching the page's host is added. Any other
	/// domain is added only if a DNS check succeeds while online.
	/// </summary>
	private void ProcessQueue()
	{
		try
		{
			ulong unresolvedCount = 0uL;
			bool online = HasNetworkAccess();
			while (IsCrawling(false) || deferredEmails.Count > 0)
			{
				checked
				{
					if (deferredEmails.Count > 0)
					{
						deferredEmails.TryDequeue(out var task);
						if (task == null)
						{
							continue;
						}
						string[] addressParts = task.Email.ToLower().Trim().Split('@');
						if (addressParts.Length < 2)
						{
							continue;
						}
						addressParts[1] = addressParts[1].ToLower();
						if (knownDomains.ContainsKey(addressParts[1]))
						{
							AddPageIfNew(0, task.Email, "", task.Title, task.Url, false);
						}
						else if (!blockedDomains.ContainsKey(addressParts[1]))
						{
							if (IsSameHost(addressParts[1], task.Url))
							{
								AddPageIfNew(0, task.Email, "", task.Title, task.Url, false);
							}
							else
							{
								// Connectivity is checked again before the 1st, 101st, 201st and
								// later unresolved domains, because the count is compared before
								// it is incremented. While offline, these tasks are dropped
								// without a check.
								if (unresolvedCount++ % 100uL == 0uL)
								{
									online = HasNetworkAccess();
								}
								if (online)
								{
									try
									{
										if (TryValidateDomain(addressParts[1]))
										{
											AddPageIfNew(0, task.Email, "", task.Title, task.Url, false);
										}
									}
									catch
									{
									}
								}
							}
						}
					}
					else
					{
						// Sleeping 1 ms while the queue is empty keeps the loop from spinning at
						// full speed.
						Thread.Sleep(1);
					}
				}
			}
		}
		catch (Exception)
		{
		}
	}

	private void StartDomainCheck()
	{
		// The job starts with zero matched and processed counts and reaches the form through
		// Owner.
		DomainCheckJob job = new DomainCheckJob();
		job.Owner = this;
		job.MatchedCount = 0;
		job.ProcessedCount = 0;
		try
		{
			// The label's font and the domain check job are invoked onto the UI thread, so they run there
			// even though this method starts on its own thread. Its end ends the run, so the clock
			// stops.
			Invoke(new MethodInvoker(delegate { busyLabel.Font = new Font(UiText.SansSerifFontName, 8f, FontStyle.Bold); }));
			Invoke(new MethodInvoker(job.CheckDomains));
			IsCrawling(true);
		}
		catch (Exception)
		{
		}
	}
}
