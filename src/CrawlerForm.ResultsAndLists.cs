/*
 * Crawler form logic that loads, saves and exports collected contact rows and their counters,
 * manages the target and blocked lists, starts and stops the crawl, and checks mail domains over
 * DNS. LoadSavedState loads saved results on a background thread while the target list loads on the
 * UI thread. Background threads reach controls only through Invoke. During a crawl AutoSaveLoop
 * repeatedly calls SaveProgress, which appends only the grid rows after savedRowCount to the results
 * file and then advances savedRowCount. All data files live in a per-activation folder built by
 * GetDataPath. ProcessDomain keeps a cache of resolved and failed domains shared by the worker
 * threads.
 */
using Abot.Crawler;
using Abot.Poco;
using Microsoft.VisualBasic.Devices;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

public partial class CrawlerForm : Form
{
	private void ExportResults(object sender, EventArgs e)
	{
		try
		{
			// When gridRowIndex differs from currentDepth, export is refused with a message before
			// any file or database is touched.
			if (gridRowIndex != currentDepth)
			{
                MessageBox.Show(UiStrings.ExportUnavailableMessage, UiStrings.ExportUnavailableCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// A missing database file ends the export silently, with no message and no viewer.
			if (!File.Exists(GetDataPath(UiStrings.LinksDatabaseFile)))
			{
				return;
			}
			using (SQLiteConnection connection = new SQLiteConnection(UiStrings.SqliteDataSourcePrefix + GetDataPath(UiStrings.LinksDatabaseFile) + UiStrings.SqliteVersionSuffix))
			{
				connection.Open();
				// If Open returns without reaching the Open state, the connection is closed and
				// released and the method returns without writing anything.
				if (connection.State != ConnectionState.Open)
				{
					if (connection.State != ConnectionState.Closed)
					{
						connection?.Close();
					}
					connection?.Dispose();
					GC.Collect();
					GC.WaitForPendingFinalizers();
					return;
				}
				using (SQLiteCommand command = new SQLiteCommand(UiStrings.SelectUrlFromQuery + UiStrings.LinksTable, connection))
				{
					// This check runs before the output file is created, so a refused export
					// leaves any earlier output file untouched.
					if (!isRunning && GetOrSetRunning(0))
					{
						if (errorMessage != "")
						{
							MessageBox.Show(base.Parent, errorMessage, UiStrings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
						MessageBox.Show(base.Parent, UiStrings.ExportNotAllowedLine1 + Environment.NewLine + UiStrings.ExportNotAllowedLine2, UiStrings.ExportNotAllowedCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
					using StreamWriter writer = new StreamWriter(File.Open(GetDataPath(UiStrings.LinksExportFile), FileMode.Create), Encoding.UTF8);
					statusLabel.Invoke((MethodInvoker)delegate
					{
						statusLabel.Left = (statusLabel.Parent.Width - statusLabel.Width) / 2;
						statusLabel.Top = (statusLabel.Parent.Height - statusLabel.Height) / 2;
						statusLabel.Text = UiStrings.ExportingStatus;
						statusLabel.Visible = true;
						statusLabel.BringToFront();
					});
					using SQLiteDataReader reader = command.ExecuteReader();
					while (reader.Read())
					{
						// Each row contributes only the value of one named column, followed by the
						// separator, so a reader with zero rows produces an empty file.
						writer.Write(reader[UiStrings.UrlColumn].ToString());
                        writer.Write(UiStrings.NewLine);
					}
					reader.Close();
					reader.Dispose();
					writer.Close();
					statusLabel.Invoke((MethodInvoker)delegate
					{
						statusLabel.Visible = false;
						statusLabel.Text = UiStrings.ExportDoneStatus;
					});
					command.Dispose();
					connection.Dispose();
					GC.Collect();
					GC.WaitForPendingFinalizers();
				}
			}
			// The viewer opens only if the checked file exists afterwards; otherwise the expected
			// path is shown in a message.
			if (File.Exists(GetDataPath(UiStrings.LinksExportFile)))
			{
				Process.Start(UiStrings.ExportViewerProgram, GetDataPath(UiStrings.LinksExportFile));
			}
			else
			{
                MessageBox.Show(UiStrings.FileNotFoundMessage + GetDataPath(UiStrings.LinksExportFile));
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message);
		}
	}

    private void LoadSavedState(object sender, EventArgs e)
	{
        // An empty activation id is checked only through ValidateActivation; a failed check stops
        // both loads.
        if (AppInfo.ActivationId == "" && !ValidateActivation())
        {
            return;
        }
        // LoadResults runs on a background thread and reaches controls only through Invoke, while
        // LoadTargetList runs on the calling thread at the same time.
        new Thread(LoadResults)
		{
			IsBackground = true
		}.Start(); 

        LoadTargetList();
    }

	private void AutoSaveLoop()
	{
		try
		{
			// AutoSaveLoop uses the same gate and option checks as SaveProgress, so it returns at
			// once whenever SaveProgress would save nothing.
			if (gridRowIndex != currentDepth)
			{
				return;
			}
			if (!options.KeepResultsOnDisk || !options.AutoSave)
			{
				return;
			}
			int sinceAgentChange = 0;
			// The rotation setting is read once, so changing it during a crawl takes effect only
			// on the next call.
			bool rotate = options.IsRotationEnabled();
			while (CheckRunning(false))
			{
				// A save fires once at least AutoSaveRows rows exist past savedRowCount: with
				// savedRowCount 100 and AutoSaveRows 50 it waits until RowCount - 1 reaches 150, and
				// the new-row placeholder is excluded by the - 1.
				if (resultGrid.RowCount - 1 >= savedRowCount + options.AutoSaveRows)
				{
					SaveProgress();
				}
                if (rotate)
				{
					// sinceAgentChange grows by 1000 on each pass of about one second, so it passes
					// 30000 on the 31st pass and a new user agent is picked roughly every 31 seconds.
					sinceAgentChange += 1000;
					if (rotate && sinceAgentChange > 30000)
					{
						sinceAgentChange = 0;
						options.PickRandomAgent();
						if (!string.IsNullOrEmpty(options.UserAgent))
						{
							// The agent picked by options is applied to the crawler only when
							// options.UserAgent is non-empty; with no crawler the call is skipped.
							crawler?.SetUserAgentString(options.UserAgent);
						}
					}
				}
				Thread.Sleep(1000);
				// The loop also exits when GetOrSetRunning(0) is true, and not only when
				// CheckRunning(false) turns false.
				if (GetOrSetRunning(0))
				{
					break;
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiStrings.UnexpectedErrorMessage + ex.StackTrace + UiStrings.NewLine + ex.Source);
		}
	}

	private void SaveProgress()
	{
		try
		{
			if (gridRowIndex != currentDepth)
			{
				return;
			}
			if (!options.KeepResultsOnDisk || !options.AutoSave)
			{
				return;
			}
			// isExporting stops a second save from starting while one is still writing, for
			// example the loop and a manual call overlapping; the catch resets it so one failure
			// does not block later saves.
			if (isExporting)
			{
				return;
			}
			isExporting = true;
			if (resultsWriter == null)
			{
				// The results file is opened in append mode, so each save adds only the new rows
				// to what earlier saves wrote.
				resultsWriter = new StreamWriter(File.Open(GetDataPath(UiStrings.ResultsFileName), FileMode.Append), Encoding.UTF8);
			}
			if (resultsWriter == null)
			{
				return;
			}
			StringBuilder buffer = new StringBuilder();
			int batchedRows = 0;
			// Rows run from savedRowCount up to the row before the last, which skips the grid's empty
			// new-row placeholder; a row with a null first cell is skipped but still counted past.
			// The end is taken once, so rows added during the save wait for the next one.
			int end = resultGrid.Rows.Count - 1;
			for (int i = savedRowCount; i < end; i++)
			{
				if (resultGrid.Rows[i].Cells[0].Value != null)
				{
					// Commas inside a value become semicolons and line breaks are removed, so
					// every row stays one comma-separated line of four fields; a null cell value
					// throws and is handled by the catch.
					buffer.Append(resultGrid.Rows[i].Cells[1].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
					buffer.Append(",");
					buffer.Append(resultGrid.Rows[i].Cells[2].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
					buffer.Append(",");
					buffer.Append(resultGrid.Rows[i].Cells[3].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
					buffer.Append(",");
					buffer.Append(resultGrid.Rows[i].Cells[4].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
					buffer.AppendLine("");
					batchedRows++;
					// The buffer is flushed once batchedRows exceeds AutoSaveRows, so with
					// AutoSaveRows 50 rows are written in batches of 51 and the rest goes out after
					// the loop.
					if (batchedRows > options.AutoSaveRows)
					{
						resultsWriter.Write(buffer);
						buffer.Clear();
						batchedRows = 0;
					}
				}
			}
			resultsWriter.Write(buffer);
			resultsWriter.Close();
			// The writer is closed and nulled after each save, so the next save opens the file
			// again and nothing stays locked between saves.
			resultsWriter = null;
			buffer.Clear();
			// Moving savedRowCount to the end this save reached means the next save writes only rows
			// added after that end.
			savedRowCount = end;
			using StreamWriter statsWriter = new StreamWriter(File.Open(GetDataPath(UiStrings.StatsFile), FileMode.Create), Encoding.UTF8);
			buffer = new StringBuilder();
			// The stats file is overwritten with five label texts joined by ';'; LoadResults reads
			// these back by position.
			buffer.Append(linksCountLabel.Text + ";" + queuedCountLabel.Text + ";" + crawledCountLabel.Text + ";" + pagesCountLabel.Text + ";" + domainsCountLabel.Text);
			statsWriter.Write(buffer);
			buffer.Clear();
			statsWriter.Close();
			isExporting = false;
		}
#pragma warning disable RCS1163 // Unused parameter.
catch (Exception ex)
#pragma warning restore RCS1163 // Unused parameter.
		{
			isExporting = false;
			MessageBox.Show(ex.Message);
		}
	}

	private void AddSavedResult(int kind, string value, string source, string pageUrl)
	{
		// The request object carries one row's values; AddRowToGrid on it adds the row once the
		// key check passes.
		SavedRow request = new SavedRow();
		request.Owner = this;
		request.Kind = kind;
		request.Value = value;
		request.Source = source;
		request.PageUrl = pageUrl;

		try
		{
			switch (request.Kind)
			{
				case 0:
					if (!foundValues.TryAdd(request.Value.ToLower(), null))
					{
						return;
					}
                    break;
				case 1:
					if (!foundValues.TryAdd(Regex.Replace(request.Value, UiStrings.NonAsciiDialCharPattern, ""), null))
					{
						return;
					}
					break;
				case 2:
					if (!foundValues.TryAdd(request.Value.ToLower(), null))
					{
						return;
					}
                    break;
                case 3:
					if (!foundValues.TryAdd(Regex.Replace(request.Value, UiStrings.NonAsciiDialCharPattern, ""), null))
					{
						return;
					}
					break;
				case 4:
					if (!foundValues.TryAdd(request.Value.ToLower(), null))
					{
						return;
					}
					break;
				case 5:
					if (!foundValues.TryAdd(request.Value.ToLower(), null))
					{
						return;
					}
					break;
				case 6:
					if (!foundValues.TryAdd(request.Value.ToLower(), null))
					{
						return;
					}
                    break;
                case 7:
					if (!foundValues.TryAdd(request.Value.ToLower(), null))
					{
						return;
					}
					break;
				case 8:
					if (!foundValues.TryAdd(request.Value.ToLower(), null))
					{
						return;
					}
					break;
				case 9:
					if (!foundValues.TryAdd(request.Value.ToLower(), null))
					{
						return;
					}
                    break;
            }
            // The grid is changed through Invoke because AddSavedResult is called from the
            // background LoadResults thread; any exception, including a failed Invoke, drops the
            // row silently.
            resultGrid.Invoke(new MethodInvoker(request.AddRowToGrid));

		}
#pragma warning disable RCS1163 // Unused parameter.
catch (Exception ex)
#pragma warning restore RCS1163 // Unused parameter.
		{
		}
	}

	private void LoadResults()
	{
		try
		{
			statusLabel.Invoke((MethodInvoker)delegate
			{
				statusLabel.Left = (statusLabel.Parent.Width - statusLabel.Width) / 2;
				statusLabel.Top = (statusLabel.Parent.Height - statusLabel.Height) / 2;
				statusLabel.Text = UiStrings.LoadingStatus;
				statusLabel.Visible = true;
				statusLabel.BringToFront();
			});
			string path = GetDataPath(UiStrings.ResultsFileName);
			if (File.Exists(path))
			{
				// Only lines that split into exactly four fields are used; other lines are skipped
				// without a message.
				foreach (string[] fields in from
					line in File.ReadLines(path)
					select line.Split(new string[1] { UiStrings.Comma }, StringSplitOptions.None) into parts
					where parts.Length == 4
					select parts)
				{
					// The fourth field must parse as an int, or the outer catch ends the whole
					// load and shows the failed status, leaving later lines unread.
					AddSavedResult(Convert.ToInt32(fields[3]), fields[0], fields[1], fields[2]);
				}
				path = GetDataPath(UiStrings.StatsFile);
				if (File.Exists(path))
				{
					{
						// Only the first non-blank stats line that yields all fields is applied;
						// the loop breaks after it.
						foreach (string statsLine in from
							line in File.ReadLines(path)
							where line.Trim().Length > 0
							select line)
						{
							try
							{
								// Field 1 of the stats line is not restored. A line with fewer
								// than five fields throws inside one of the Invoke calls, after
								// earlier labels may already be set, and the empty catch then
								// moves on to the next line.
								string[] stats = statsLine.Split(new char[1] { ';' });
								linksCountLabel.Invoke((MethodInvoker)delegate
								{
                                    linksCountLabel.Text = stats[0];
								});
								crawledCountLabel.Invoke((MethodInvoker)delegate
								{
									crawledCountLabel.Text = stats[2];
								});
								pagesCountLabel.Invoke((MethodInvoker)delegate
								{
                                    pagesCountLabel.Text = stats[3];
								});
								domainsCountLabel.Invoke((MethodInvoker)delegate
								{
									domainsCountLabel.Text = stats[4];
								});
								break;
							}
#pragma warning disable RCS1075 // Avoid empty catch clause that catches System.Exception.
							catch (Exception)
#pragma warning restore RCS1075 // Avoid empty catch clause that catches System.Exception.
							{
							}
							Application.DoEvents();
						}
					}
				}
				// After loading, pagesCountLabel is reset to the grid's row count without the
				// placeholder, which replaces the value read from the stats file.
				pagesCountLabel.Invoke((MethodInvoker)delegate
				{
					pagesCountLabel.Text = (resultGrid.Rows.Count - 1).ToString();
				});
			}
			domainsCountLabel.Invoke((MethodInvoker)delegate
			{
				// domainsCountLabel always ends up with domainStats.Count, which replaces the stats
				// value even when no results file exists.
				domainsCountLabel.Text = domainStats.Count.ToString();
			});
			statusLabel.Invoke((MethodInvoker)delegate
			{
				statusLabel.Visible = false;
				statusLabel.Text = UiStrings.LoadedStatus;
			});
			// LoadCounters runs last, so its linksCountLabel value replaces the one restored from the
			// stats file.
			LoadCounters();
		}
		catch (Exception)
		{
			statusLabel.Invoke((MethodInvoker)delegate
			{
				statusLabel.Visible = false;
				statusLabel.Text = UiStrings.LoadFailedStatus;
			});
		}
	}

	private void LoadCounters()
	{
		try
		{
			if (!File.Exists(GetDataPath(UiStrings.LinksDatabaseFile)))
			{
				return;
			}
			using (SQLiteConnection connection = new SQLiteConnection(UiStrings.SqliteDataSourcePrefix + GetDataPath(UiStrings.LinksDatabaseFile) + UiStrings.SqliteVersionSuffix))
			{
				connection.Open();
				if (connection.State != ConnectionState.Open)
				{
					if (connection.State != ConnectionState.Closed)
					{
						connection.Close();
					}
					connection?.Dispose();
					GC.Collect();
					GC.WaitForPendingFinalizers();
					return;
				}
				using SQLiteCommand command = new SQLiteCommand(UiStrings.CountLinksQuery, connection);
				// Only the first row is read; a non-numeric value leaves queuedUrlCount
				// unchanged.
				SQLiteDataReader reader = command.ExecuteReader();
                while (reader.Read())
				{
					if (!IsNumber(reader[0].ToString()))
					{
						break;
					}
					queuedUrlCount = Convert.ToInt32(reader[0].ToString());
					break;
				}
				reader?.Close();
				reader?.Dispose();
                command?.Dispose();
                using (SQLiteCommand captureCommand = new SQLiteCommand(UiStrings.CountCrawledLinksQuery, connection))
				{
					using SQLiteDataReader captureReader = captureCommand.ExecuteReader();
					// From the second query's first row, a numeric value sets both queuedUrlCount
					// and CaptureCount. linksCountLabel is updated either way, so a non-numeric value
					// still shows the current CaptureCount. A value too large for Int32 throws and
					// is swallowed by the outer catch.
					while (captureReader.Read())
					{
						if (IsNumber(captureReader[0].ToString()))
						{
							queuedUrlCount = Convert.ToInt32(captureReader[0].ToString());
							CaptureCount = Convert.ToInt32(captureReader[0].ToString());
						}
						linksCountLabel.Invoke((MethodInvoker)delegate
						{
							linksCountLabel.Text = CaptureCount.ToString();
						});
						break;
					}
					captureReader?.Close();
					captureReader?.Dispose();
					captureCommand?.Dispose();
				}
				connection.Close();
				connection.Dispose();
			}
		}
#pragma warning disable RCS1163 // Unused parameter.
catch (Exception ex)
#pragma warning restore RCS1163 // Unused parameter.
		{
		}
	}

	public static string GetSharedPath(string filename)
	{
		try
		{
			// Outside simple mode the folder name is the app domain's friendly name up to its
			// first '.', so "Tool.exe" gives "Tool". A name with no '.' makes Substring throw, and
			// the method then returns "".
			string folder = (IsSimpleMode ? UiStrings.SimpleModeFolder : AppDomain.CurrentDomain.FriendlyName);
			folder = UiStrings.PathSeparator + (IsSimpleMode ? folder : folder.Substring(0, folder.IndexOf('.')));
			// With a single argument Path.Combine returns the string unchanged, so the separator
			// between the common application data folder and the rest must come from the prefix
			// string.
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + folder);
			Directory.CreateDirectory(path);
			return path + UiStrings.PathSeparator + filename;
		}
		catch (Exception)
		{
		}
		return "";
	}

	private static string GetDataPath(string fileName)
	{
		try
		{
			string folder = (IsSimpleMode ? UiStrings.SimpleModeFolder : AppDomain.CurrentDomain.FriendlyName);
			folder = UiStrings.PathSeparator + (IsSimpleMode ? folder : folder.Substring(0, folder.IndexOf('.')));
			// The activation id is added to the folder path, so each activation id gets its own
			// data folder; with an empty id the path ends at the separator string.
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + folder + UiStrings.PathSeparator + AppInfo.ActivationId);
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			return path + UiStrings.PathSeparator + fileName;
		}
		catch (Exception)
		{
		}
		// An empty path makes the callers' File.Exists return false and their File.Open throw into
		// their own catch blocks.
		return "";
	}

    private void ClearResultsFile()
	{
		try
		{
			if (!options.KeepResultsOnDisk)
			{
				return;
			}
			// The append writer is closed first so the file is not held open while it is truncated
			// below.
			if (resultsWriter != null)
			{
				resultsWriter.Close();
				resultsWriter = null;
			}
			using StreamWriter writer = new StreamWriter(File.Open(GetDataPath(UiStrings.ResultsFileName), FileMode.Create), Encoding.UTF8);
			writer.Close();
			// savedRowCount goes back to 0 so the next SaveProgress writes every grid row from the top
			// again.
			savedRowCount = 0;
		}
#pragma warning disable RCS1163 // Unused parameter.
catch (Exception ex)
#pragma warning restore RCS1163 // Unused parameter.
		{
		}
	}

	private void ExportListViews()
	{
		StreamWriter writer = null;
		try
		{
			if (!options.KeepResultsOnDisk)
			{
				return;
			}
			writer = new StreamWriter(File.Open(GetDataPath(UiStrings.TargetListFile), FileMode.Create), Encoding.UTF8);
			StringBuilder buffer = new StringBuilder();
			// The file holds two sections, each a header line followed by all its items on one
			// line with a separator after each; LoadTargetList reads the same layout back.
			buffer.Append(UiStrings.KeywordsSectionHeader);
			buffer.AppendLine("");
			Cursor.Current = Cursors.WaitCursor;
			// Each column item has six subitems (imported ones too); an item with fewer throws on
			// SubItems and the catch ends the export.
			foreach (ListViewItem item in keywordRowsList.Items)
			{
				buffer.Append(item.SubItems[0].Text);
				buffer.Append(UiStrings.ColumnSeparator + item.SubItems[1].Text);
				buffer.Append(UiStrings.ColumnSeparator + item.SubItems[2].Text);
                buffer.Append(UiStrings.ColumnSeparator + item.SubItems[3].Text);
                buffer.Append(UiStrings.ColumnSeparator + item.SubItems[4].Text);
                buffer.Append(UiStrings.ColumnSeparator + item.SubItems[5].Text);
                buffer.Append(UiStrings.Tab);
			}
			buffer.AppendLine("");
			writer.Write(buffer);
			buffer.Clear();
			buffer.Append(UiStrings.UrlsSectionHeader);
			buffer.AppendLine("");
			foreach (ListViewItem item in urlListView.Items)
			{
				buffer.Append(item.SubItems[0].Text);
				buffer.Append(UiStrings.Tab);
			}
			buffer.AppendLine("");
			writer.Write(buffer);
			buffer.Clear();
			writer.Close();
			Cursor.Current = Cursors.Default;
		}
#pragma warning disable RCS1163 // Unused parameter.
catch (Exception ex)
#pragma warning restore RCS1163 // Unused parameter.
		{
			// A failed export still releases the file and the wait cursor.
			writer?.Close();
			Cursor.Current = Cursors.Default;
		}
	}

	private void LoadTargetList()
	{
		try
		{
			if (!options.KeepResultsOnDisk)
			{
				return;
			}
			Application.UseWaitCursor = false;
			string path = GetDataPath(UiStrings.TargetListFile);
			if (!File.Exists(path))
			{
				return;
			}
			// section is -1 before any header, 0 in the column section and 1 in the blocked
			// section. Lines before the first header are ignored.
			int section = -1;
			string[] separator = new string[1] { UiStrings.Tab };
			foreach (string line in File.ReadLines(path))
			{
				bool isItemLine = true;
				// Headers are found with Contains, and a header line is skipped completely, so
				// items are read only from the lines after it.
				if (line.Contains(UiStrings.KeywordsSectionHeader))
				{
					isItemLine = false;
					section = 0;
				}
				else if (line.Contains(UiStrings.UrlsSectionHeader))
				{
					isItemLine = false;
					section = 1;
				}
				if (!isItemLine)
				{
					continue;
				}
				string[] entries = line.Split(separator, StringSplitOptions.None);
				if (!entries.Any())
				{
					continue;
				}
				switch (section)
				{
					case 0:
						{
							foreach (string entry in entries)
							{
								// Each column entry is split on 'ᙵ' into up to six fields; missing
								// fields become empty strings, and extra fields are dropped.
								string[] fields = entry.Split('ᙵ');
								// An entry whose first field is blank is skipped, which covers the
								// empty piece after the last separator.
								if (fields.Length < 1 || fields[0].Trim().Length == 0)
								{
									continue;
								}
								ListViewItem row = new ListViewItem(fields.Length >= 1 ? fields[0] : "");
								row.SubItems.Add(fields.Length >= 2 ? fields[1] : "");
								row.SubItems.Add(fields.Length >= 3 ? fields[2] : "");
								row.SubItems.Add(fields.Length >= 4 ? fields[3] : "");
								row.SubItems.Add(fields.Length >= 5 ? fields[4] : "");
								row.SubItems.Add(fields.Length >= 6 ? fields[5] : "");
								// IsDuplicateRow decides whether the row already exists; the null
								// test never matters because row was just created.
								if (row == null || !IsDuplicateRow(row))
								{
									keywordRowsList.Items.Add(row);
								}
							}
							break;
						}
					case 1:
						{
							// Blocked entries that are blank or start with the ignore prefix,
							// compared case-insensitively, are skipped, and so are entries already
							// in the list.
							foreach (string url in
                                from completeUrl in 
                                (from entry in entries
						     where !entry.StartsWith(UiStrings.CommentLinePrefix, StringComparison.OrdinalIgnoreCase) && entry.Trim().Length > 0 
                             select entry)
						    select new { completeUrl, item = urlListView.Items.Count == 0 ? null : urlListView.FindItemWithText(completeUrl.Trim(), false, 0, false) }
                                into candidate
                                where candidate.item == null || !urlListView.Items.Contains(candidate.item)
                                select candidate.completeUrl)
							{
								urlListView.Items.Add(new ListViewItem(url.Trim()));
							}
							break;
						}
				}
			}
		}
#pragma warning disable RCS1163 // Unused parameter.
catch (Exception ex)
#pragma warning restore RCS1163 // Unused parameter.
		{
		}
    }

	private void ShowAbout(object sender, EventArgs e)
	{
        AboutForm aboutForm = new AboutForm(IsSimpleMode, UiStrings.ProgramVersion);
		aboutForm.ShowDialog();
	}

	private void OpenHomepage(object sender, EventArgs e)
	{
		try
		{
			Process.Start(UiStrings.HomepageUrl);
		}
		catch (Exception ex)
		{
			MessageBox.Show(UiStrings.OpenHomepageError + ex.Message);
		}
	}

	private void ImportUrls(object sender, EventArgs e)
	{
		ImportForm importDialog = new ImportForm();
		if (importDialog.ShowDialog() != DialogResult.OK)
		{
			return;
		}
		string pasted = importDialog.GetText();
		if (pasted.Length <= 0)
		{
			return;
		}
		// Line ends may be CRLF or LF: the '\r' is dropped before splitting on '\n'.
		foreach (string line in pasted.Replace("\r", "").Split(new char[1] { '\n' }))
		{
			// In the gated mode the prompt shows only while the list holds exactly 50 items.
			// Answering Yes lets the import go on, and the prompt shows again only if the count is
			// still 50 on the next line.
			if (gridRowIndex == currentDepth && keywordRowsList.Items.Count == 50 && MessageBox.Show(UiStrings.ImportLimitMessage, UiStrings.ImportLimitCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
			{
				break;
			}
			// The duplicate test uses FindItemWithText's leading-text match, so a line that begins
			// an existing item's text is not added. Imported items get the text and five empty
			// subitems, as every keyword row has six columns.
			ListViewItem existing = keywordRowsList.FindItemWithText(line);
			if (existing == null || !keywordRowsList.Items.Contains(existing))
			{
				keywordRowsList.Items.Add(new ListViewItem(new string[] { line, "", "", "", "", "" }));
			}
		}
	}

	private void OpenDataFolder(object sender, EventArgs e)
	{
		try
		{
			string folder = (IsSimpleMode ? UiStrings.SimpleModeFolder : AppDomain.CurrentDomain.FriendlyName);
			folder = UiStrings.PathSeparator + (IsSimpleMode ? folder : folder.Substring(0, folder.IndexOf('.')));
			// The folder is created before Process.Start so the shell opens an existing folder
			// even before any data has been written.
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + folder + UiStrings.PathSeparator + AppInfo.ActivationId);
			Directory.CreateDirectory(path);
			Process.Start(path);
		}
		catch (Exception)
		{
		}
	}

	private void EditSelectedLabel(object sender, EventArgs e)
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
			MessageBox.Show(UiStrings.EditErrorPrefix + ex.StackTrace + UiStrings.NewLine + ex.Source);
		}
	}

	private bool HasDnsAccess()
	{
		try
		{
			// Any failure to resolve the test host, including no DNS, means false; the result
			// itself is unused.
			Dns.GetHostEntry(UiStrings.DnsTestHost);
			return true;
		}
		catch
		{
			return false;
		}
	}

	private void ToggleDomainCheck(object sender, EventArgs e)
	{
		try
		{
			// While the button shows the stop text, a click only sets isStopping and returns; the
			// running loops must see that flag to end.
			if (checkDomainsToolButton.Text == UiStrings.StopButtonText)
			{
				isStopping = true;
				return;
			}
			// Both a zero result from the connectivity check and a failed test DNS lookup stop the
			// start before the confirmation prompt.
			if (crawler2.IsInternetAvailable() == 0 || !HasDnsAccess())
			{
				MessageBox.Show(UiStrings.NoInternetMessage, UiStrings.NoInternetTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				return;
			}

			if (MessageBox.Show(UiStrings.StartConfirmText + Environment.NewLine + Environment.NewLine + UiStrings.GoOnQuestion, UiStrings.StartConfirmCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
			{
				return;
			}
			isStopping = false;
			checkDomainsToolButton.Text = UiStrings.StopButtonText;
			foreach (Control control in mainTabs.Controls)
			{
				control.Enabled = false;
			}
			SetBusyState(false);
			statusLabel.Invoke((MethodInvoker)delegate
			{
				statusLabel.Left = (statusLabel.Parent.Width - statusLabel.Width) / 2;
				statusLabel.Top = (statusLabel.Parent.Height - statusLabel.Height) / 2;
				statusLabel.Text = UiStrings.StartingStatus;
				statusLabel.Visible = true;
				statusLabel.BringToFront();
			});
			checkDomainsToolButton.Enabled = true;
			// IsRunning is set before either thread starts, so both threads see the running state
			// from their first step.
			IsRunning = true;
			// CheckMailDomains and RunCrawlLoop run on separate background threads and end when the
			// form's process exits.
			crawlThread = new Thread(CheckMailDomains);
			crawlThread.IsBackground = true;
			crawlThread.Start();
			monitorThread = new Thread(RunCrawlLoop);
			monitorThread.IsBackground = true;
			monitorThread.Start();
		}
		catch (Exception)
		{
		}
	}

	private int ResolveAddressCount(string host)
	{
		try
		{
			// The result is 1 when the lookup yields at least one address and 0 when it yields
			// none or throws.
			if (Dns.GetHostEntry(host).AddressList.Length > 0)
			{
				return 1;
			}
		}
		catch
		{
		}
		return 0;
	}

	public bool ProcessDomain(string domain, ref int threadCount)
	{
		// Every path through the method decrements threadCount exactly once, so a caller counting
		// workers in flight sees each call finish whatever its result.
		if (string.IsNullOrEmpty(domain))
		{
			Interlocked.Decrement(ref threadCount);
			return false;
		}
		try
		{
			// A domain already in either cache returns false without a lookup, so true comes only
			// from the call that first resolves it.
			if (resolvedMailDomains.ContainsKey(domain) || failedMailDomains.ContainsKey(domain))
			{
				Interlocked.Decrement(ref threadCount);
				return false;
			}
			if (ResolveAddressCount(domain) > 0)
			{
				resolvedMailDomains.TryAdd(domain, value: true);
				// A domain that resolves is moved out of failedMailDomains so the two caches do not both
				// hold it.
				failedMailDomains.TryRemove(domain, out var _);
				Interlocked.Decrement(ref threadCount);
				return true;
			}
			// A lookup with no addresses records false; the catch below records true, which keeps
			// a lookup that found nothing apart from one that failed by throwing.
			failedMailDomains.TryAdd(domain, value: false);
			Interlocked.Decrement(ref threadCount);
			return false;
		}
#pragma warning disable RCS1075 // Avoid empty catch clause that catches System.Exception.
		catch (Exception)
#pragma warning restore RCS1075 // Avoid empty catch clause that catches System.Exception.
		{
			try
			{
				failedMailDomains.TryAdd(domain, value: true);
				Interlocked.Decrement(ref threadCount);
				return false;
			}
#pragma warning disable RCS1075 // Avoid empty catch clause that catches System.Exception.
			catch (Exception)
#pragma warning restore RCS1075 // Avoid empty catch clause that catches System.Exception.
			{
				Interlocked.Decrement(ref threadCount);
				return false;
			}
		}
	}

	public bool ProcessDomainNoCount(string domain)
	{
		if (string.IsNullOrEmpty(domain))
		{
			return false;
		}
		try
		{
			// Unlike ProcessDomain this always does a fresh lookup, touches no counter, and leaves
			// any failedMailDomains entry in place when the domain resolves.
			if (ResolveAddressCount(domain) > 0)
			{
				resolvedMailDomains.TryAdd(domain, value: true);
				return true;
			}
#pragma warning disable RCS1021 // Use expression-bodied lambda.
			failedMailDomains.TryAdd(domain, value: false);
#pragma warning restore RCS1021 // Use expression-bodied lambda.
			return false;
		}
#pragma warning disable RCS1075 // Avoid empty catch clause that catches System.Exception.
		catch (Exception)
#pragma warning restore RCS1075 // Avoid empty catch clause that catches System.Exception.
		{
			try
			{
				failedMailDomains.TryAdd(domain, value: true);
				return false;
			}
#pragma warning disable RCS1075 // Avoid empty catch clause that catches System.Exception.
			catch (Exception)
#pragma warning restore RCS1075 // Avoid empty catch clause that catches System.Exception.
			{
				return false;
			}
		}
	}

	private bool IsValidUrl(string url)
	{
		try
		{
			// Only a completed match failure returns false; if the pattern throws, the empty catch
			// lets the method return true.
			if (!Regex.IsMatch(url, UiStrings.DomainNamePattern, RegexOptions.IgnoreCase))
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
