/*
 * Crawler form logic that loads, saves and exports collected contact rows and their counters,
 * manages the target and blocked lists, starts and stops the crawl, and checks mail domains over
 * DNS. StartCrawl loads saved results on a background thread while the target list loads on the UI
 * thread. Background threads reach controls only through Invoke. During a crawl AutoSaveLoop
 * repeatedly calls SaveProgress, which appends only the grid rows after StartMode to the results
 * file and then advances StartMode. All data files live in a per-activation folder built by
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
			if (!File.Exists(GetDataPath(UiStrings.ExportDatabaseFile)))
			{
				return;
			}
			using (SQLiteConnection sQLiteConnection = new SQLiteConnection(UiStrings.ExportConnectionPrefix + GetDataPath(UiStrings.ExportDatabaseName) + UiStrings.ExportConnectionSuffix))
			{
				sQLiteConnection.Open();
				// If Open returns without reaching the Open state, the connection is closed and
				// released and the method returns without writing anything.
				if (sQLiteConnection.State != ConnectionState.Open)
				{
					if (sQLiteConnection.State != ConnectionState.Closed)
					{
						sQLiteConnection?.Close();
					}
					sQLiteConnection?.Dispose();
					GC.Collect();
					GC.WaitForPendingFinalizers();
					return;
				}
				string arg = UiStrings.ExportTableName;
				using (SQLiteCommand sQLiteCommand = new SQLiteCommand(UiStrings.ExportSelectQuery + arg, sQLiteConnection))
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
					new StringBuilder();
					using StreamWriter streamWriter = new StreamWriter(File.Open(GetDataPath(UiStrings.ExportOutputFile), FileMode.Create), Encoding.UTF8);
					statusLabel.Invoke((MethodInvoker)delegate
					{
						statusLabel.Left = (statusLabel.Parent.Width - statusLabel.Width) / 2;
						statusLabel.Top = (statusLabel.Parent.Height - statusLabel.Height) / 2;
						statusLabel.Text = UiStrings.ExportingStatus;
						statusLabel.Visible = true;
						statusLabel.BringToFront();
					});
					using SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader();
					while (sQLiteDataReader.Read())
					{
						// Each row contributes only the value of one named column, followed by the
						// separator, so a reader with zero rows produces an empty file.
						streamWriter.Write(sQLiteDataReader[UiStrings.ExportColumnName].ToString());
                        streamWriter.Write(UiStrings.ExportLineSeparator);
					}
					sQLiteDataReader.Close();
					sQLiteDataReader.Dispose();
					streamWriter.Close();
					statusLabel.Invoke((MethodInvoker)delegate
					{
						statusLabel.Visible = false;
						statusLabel.Text = UiStrings.ExportDoneStatus;
					});
					sQLiteCommand.Dispose();
					sQLiteConnection.Dispose();
					GC.Collect();
					GC.WaitForPendingFinalizers();
				}
			}
			// The viewer opens only if the checked file exists afterwards; otherwise the expected
			// path is shown in a message.
			if (File.Exists(GetDataPath(UiStrings.ExportOutputFileCheck)))
			{
				Process.Start(UiStrings.ExportViewerProgram, GetDataPath(UiStrings.ExportOutputFileOpen));
			}
			else
			{
                MessageBox.Show(UiStrings.FileNotFoundMessage + GetDataPath(UiStrings.ExportOutputFileMissing));
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message);
		}
	}

    private void StartCrawl(object sender, EventArgs e)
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
			int num = 0;
			// The rotation setting is read once, so changing it during a crawl takes effect only
			// on the next call.
			bool rotate = options.IsRotationEnabled();
			while (CheckRunning(false))
			{
				// A save fires once at least RetryTimeout rows exist past StartMode: with
				// StartMode 100 and RetryTimeout 50 it waits until RowCount - 1 reaches 150, and
				// the new-row placeholder is excluded by the - 1.
				if (resultGrid.RowCount - 1 >= StartMode + options.AutoSaveRows)
				{
					SaveProgress();
				}
                if (rotate)
				{
					// num grows by 1000 on each pass of about one second, so num passes 30000 on
					// the 31st pass and a new user agent is picked roughly every 31 seconds.
					num += 1000;
					if (rotate && num > 30000)
					{
						num = 0;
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
			MessageBox.Show(UiStrings.AutoSaveErrorPrefix + ex.StackTrace + UiStrings.AutoSaveErrorSource + ex.Source);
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
			if (errorWriter == null)
			{
				// The results file is opened in append mode, so each save adds only the new rows
				// to what earlier saves wrote.
				errorWriter = new StreamWriter(File.Open(GetDataPath(UiStrings.ResultsFile), FileMode.Append), Encoding.UTF8);
			}
			if (errorWriter == null)
			{
				return;
			}
			StringBuilder stringBuilder = new StringBuilder();
			int num = 0;
			// Rows run from StartMode up to the row before the last, which skips the grid's empty
			// new-row placeholder; a row with a null first cell is skipped but still counted past.
			// The end is taken once, so rows added during the save wait for the next one.
			int end = resultGrid.Rows.Count - 1;
			for (int i = StartMode; i < end; i++)
			{
				if (resultGrid.Rows[i].Cells[0].Value != null)
				{
					// Commas inside a value become semicolons and line breaks are removed, so
					// every row stays one comma-separated line of four fields; a null cell value
					// throws and is handled by the catch.
					stringBuilder.Append(resultGrid.Rows[i].Cells[1].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
					stringBuilder.Append(",");
					stringBuilder.Append(resultGrid.Rows[i].Cells[2].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
					stringBuilder.Append(",");
					stringBuilder.Append(resultGrid.Rows[i].Cells[3].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
					stringBuilder.Append(",");
					stringBuilder.Append(resultGrid.Rows[i].Cells[4].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
					stringBuilder.AppendLine("");
					num++;
					// The buffer is flushed once num exceeds RetryTimeout, so with RetryTimeout 50
					// rows are written in batches of 51 and the rest goes out after the loop.
					if (num > options.AutoSaveRows)
					{
						errorWriter.Write(stringBuilder);
						stringBuilder.Clear();
						num = 0;
					}
				}
			}
			errorWriter.Write(stringBuilder);
			errorWriter.Close();
			// The writer is closed and nulled after each save, so the next save opens the file
			// again and nothing stays locked between saves.
			errorWriter = null;
			stringBuilder.Clear();
			// Moving StartMode to the end this save reached means the next save writes only rows
			// added after that end.
			StartMode = end;
			using StreamWriter streamWriter = new StreamWriter(File.Open(GetDataPath(UiStrings.StatsFile), FileMode.Create), Encoding.UTF8);
			stringBuilder = new StringBuilder();
			// The stats file is overwritten with five label texts joined by ';'; LoadResults reads
			// these back by position.
			stringBuilder.Append(linksCountLabel.Text + ";" + queuedCountLabel.Text + ";" + crawledCountLabel.Text + ";" + pagesCountLabel.Text + ";" + domainsCountLabel.Text);
			streamWriter.Write(stringBuilder);
			stringBuilder.Clear();
			streamWriter.Close();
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

	private void EnqueueUrl(int type, string str, string EmailEncode, string ExtractedFromURL)
	{
		// The request object carries one row's values; AddRowToGrid on it adds the row once the
		// key check passes.
		CrawlerForm.CrawlRequest request = new CrawlerForm.CrawlRequest();
		request.Owner = this;
		request.ImageIndex = type;
		request.Name = str;
		request.Email = EmailEncode;
		request.Website = ExtractedFromURL;

		try
		{
			switch (request.ImageIndex)
			{
				case 0:
					if (!visitedUrls.TryAdd(request.Name.ToLower(), null))
					{
						return;
					}
                    break;
				case 1:
					if (!visitedUrls.TryAdd(Regex.Replace(request.Name, UiStrings.CleanPatternType1, ""), null))
					{
						return;
					}
					break;
				case 2:
					if (!visitedUrls.TryAdd(request.Name.ToLower(), null))
					{
						return;
					}
                    break;
                case 3:
					if (!visitedUrls.TryAdd(Regex.Replace(request.Name, UiStrings.CleanPatternType3, ""), null))
					{
						return;
					}
					break;
				case 4:
					if (!visitedUrls.TryAdd(request.Name.ToLower(), null))
					{
						return;
					}
					break;
				case 5:
					if (!visitedUrls.TryAdd(request.Name.ToLower(), null))
					{
						return;
					}
					break;
				case 6:
					if (!visitedUrls.TryAdd(request.Name.ToLower(), null))
					{
						return;
					}
                    break;
                case 7:
					if (!visitedUrls.TryAdd(request.Name.ToLower(), null))
					{
						return;
					}
					break;
				case 8:
					if (!visitedUrls.TryAdd(request.Name.ToLower(), null))
					{
						return;
					}
					break;
				case 9:
					if (!visitedUrls.TryAdd(request.Name.ToLower(), null))
					{
						return;
					}
                    break;
            }
            // The grid is changed through Invoke because EnqueueUrl is called from the background
            // LoadResults thread; any exception, including a failed Invoke, drops the row
            // silently.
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
			string text = GetDataPath(UiStrings.ResultsFileToLoad);
			if (File.Exists(text))
			{
				// Only lines that split into exactly four fields are used; other lines are skipped
				// without a message.
				foreach (string[] item in from
					line in File.ReadLines(text)
					select line.Split(new string[1] { UiStrings.RecordSeparator }, StringSplitOptions.None) into rec
					where rec.Length == 4
					select rec)
				{
					// The fourth field must parse as an int, or the outer catch ends the whole
					// load and shows the failed status, leaving later lines unread.
					EnqueueUrl(Convert.ToInt32(item[3]), item[0], item[1], item[2]);
				}
				text = GetDataPath(UiStrings.StatsFileToLoad);
				if (File.Exists(text))
				{
					{
						// Only the first non-blank stats line that yields all fields is applied;
						// the loop breaks after it.
						foreach (string item2 in from
							str_1 in File.ReadLines(text)
							where str_1.Trim().Length > 0
							select str_1)
						{
							try
							{
								// Field 1 of the stats line is not restored. A line with fewer
								// than five fields throws inside one of the Invoke calls, after
								// earlier labels may already be set, and the empty catch then
								// moves on to the next line.
								string[] array = item2.Split(new char[1] { ';' });
								linksCountLabel.Invoke((MethodInvoker)delegate
								{
                                    linksCountLabel.Text = array[0];
								});
								crawledCountLabel.Invoke((MethodInvoker)delegate
								{
									crawledCountLabel.Text = array[2];
								});
								pagesCountLabel.Invoke((MethodInvoker)delegate
								{
                                    pagesCountLabel.Text = array[3];
								});
								domainsCountLabel.Invoke((MethodInvoker)delegate
								{
									domainsCountLabel.Text = array[4];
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
			if (!File.Exists(GetDataPath(UiStrings.CounterDatabaseFile)))
			{
				return;
			}
			using (SQLiteConnection sQLiteConnection = new SQLiteConnection(UiStrings.CounterConnectionPrefix + GetDataPath(UiStrings.CounterDatabaseName) + UiStrings.CounterConnectionSuffix))
			{
				sQLiteConnection.Open();
				if (sQLiteConnection.State != ConnectionState.Open)
				{
					if (sQLiteConnection.State != ConnectionState.Closed)
					{
						sQLiteConnection.Close();
					}
					sQLiteConnection?.Dispose();
					GC.Collect();
					GC.WaitForPendingFinalizers();
					return;
				}
				using SQLiteCommand sQLiteCommand = new SQLiteCommand(UiStrings.CounterQuery, sQLiteConnection);
				// Only the first row is read; a non-numeric value leaves downloadedBytes
				// unchanged.
				SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader();
                while (sQLiteDataReader.Read())
				{
					if (!IsNumber(sQLiteDataReader[0].ToString()))
					{
						break;
					}
					downloadedBytes = Convert.ToInt32(sQLiteDataReader[0].ToString());
					break;
				}
				sQLiteDataReader?.Close();
				sQLiteDataReader?.Dispose();
                sQLiteCommand?.Dispose();
                using (SQLiteCommand sQLiteCommand2 = new SQLiteCommand(UiStrings.CaptureCountQuery, sQLiteConnection))
				{
					using SQLiteDataReader sQLiteDataReader2 = sQLiteCommand2.ExecuteReader();
					// From the second query's first row, a numeric value sets both downloadedBytes
					// and CaptureCount. linksCountLabel is updated either way, so a non-numeric value
					// still shows the current CaptureCount. A value too large for Int32 throws and
					// is swallowed by the outer catch.
					while (sQLiteDataReader2.Read())
					{
						if (IsNumber(sQLiteDataReader2[0].ToString()))
						{
							downloadedBytes = Convert.ToInt32(sQLiteDataReader2[0].ToString());
							CaptureCount = Convert.ToInt32(sQLiteDataReader2[0].ToString());
						}
						linksCountLabel.Invoke((MethodInvoker)delegate
						{
							linksCountLabel.Text = CaptureCount.ToString() ?? "";
						});
						break;
					}
					sQLiteDataReader2?.Close();
					sQLiteDataReader2?.Dispose();
					sQLiteCommand2?.Dispose();
				}
				sQLiteConnection.Close();
				sQLiteConnection.Dispose();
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
			string text = (IsSimpleMode ? UiStrings.SharedSimpleFolder : AppDomain.CurrentDomain.FriendlyName);
			text = UiStrings.SharedFolderPrefix + (IsSimpleMode ? text : text.Substring(0, text.IndexOf('.')));
			// With a single argument Path.Combine returns the string unchanged, so the separator
			// between the common application data folder and the rest must come from the prefix
			// string.
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + text);
			Directory.CreateDirectory(path);
			return path + UiStrings.SharedPathSeparator + filename;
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
			string text = (IsSimpleMode ? UiStrings.DataSimpleFolder : AppDomain.CurrentDomain.FriendlyName);
			text = UiStrings.DataFolderPrefix + (IsSimpleMode ? text : text.Substring(0, text.IndexOf('.')));
			// The activation id is added to the folder path, so each activation id gets its own
			// data folder; with an empty id the path ends at the separator string.
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + text + UiStrings.DataFolderSeparator + AppInfo.ActivationId);
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			return path + UiStrings.DataPathSeparator + fileName;
		}
		catch (Exception)
		{
		}
		// An empty path makes the callers' File.Exists return false and their File.Open throw into
		// their own catch blocks.
		return "";
	}

    private void ClearResults()
	{
		try
		{
			if (!options.KeepResultsOnDisk)
			{
				return;
			}
			// The append writer is closed first so the file is not held open while it is truncated
			// below.
			if (errorWriter != null)
			{
				errorWriter.Close();
				errorWriter = null;
			}
			using StreamWriter streamWriter = new StreamWriter(File.Open(GetDataPath(UiStrings.ResultsFileToClear), FileMode.Create), Encoding.UTF8);
			streamWriter.Close();
			// StartMode goes back to 0 so the next SaveProgress writes every grid row from the top
			// again.
			StartMode = 0;
		}
#pragma warning disable RCS1163 // Unused parameter.
catch (Exception ex)
#pragma warning restore RCS1163 // Unused parameter.
		{
		}
	}

	private void ExportListViews()
	{
		StreamWriter streamWriter = null;
		try
		{
			if (!options.KeepResultsOnDisk)
			{
				return;
			}
			streamWriter = new StreamWriter(File.Open(GetDataPath(UiStrings.TargetListFile), FileMode.Create), Encoding.UTF8);
			StringBuilder value = new StringBuilder();
			// The file holds two sections, each a header line followed by all its items on one
			// line with a separator after each; LoadTargetList reads the same layout back.
			value.Append(UiStrings.ColumnSectionHeader);
			value.AppendLine("");
			Cursor.Current = Cursors.WaitCursor;
			// Each column item has six subitems (imported ones too); an item with fewer throws on
			// SubItems and the catch ends the export.
			foreach (ListViewItem item in keywordRowsList.Items)
			{
				value.Append(item.SubItems[0].Text);
				value.Append(UiStrings.ColumnSeparator1 + item.SubItems[1].Text);
				value.Append(UiStrings.ColumnSeparator2 + item.SubItems[2].Text);
                value.Append(UiStrings.ColumnSeparator3 + item.SubItems[3].Text);
                value.Append(UiStrings.ColumnSeparator4 + item.SubItems[4].Text);
                value.Append(UiStrings.ColumnSeparator5 + item.SubItems[5].Text);
                value.Append(UiStrings.ColumnItemEnd);
			}
			value.AppendLine("");
			streamWriter.Write(value);
			value.Clear();
			value.Append(UiStrings.BlockedSectionHeader);
			value.AppendLine("");
			foreach (ListViewItem item2 in urlListView.Items)
			{
				value.Append(item2.SubItems[0].Text);
				value.Append(UiStrings.BlockedItemEnd);
			}
			value.AppendLine("");
			streamWriter.Write(value);
			value.Clear();
			streamWriter.Close();
			Cursor.Current = Cursors.Default;
		}
#pragma warning disable RCS1163 // Unused parameter.
catch (Exception ex)
#pragma warning restore RCS1163 // Unused parameter.
		{
			// A failed export still releases the file and the wait cursor.
			streamWriter?.Close();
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
			string text = GetDataPath(UiStrings.TargetListFileToLoad);
			if (!File.Exists(text))
			{
				return;
			}
			IEnumerable<string> enumerable = File.ReadLines(text);
			// num tracks the current section: -1 before any header, 0 for the column section, 1
			// for the blocked section. Lines before the first header are ignored.
			int num = -1;
			string[] separator = new string[1] { UiStrings.ItemSeparator };
			foreach (string item in enumerable)
			{
				bool flag = true;
				// Headers are found with Contains, and a header line is skipped completely, so
				// items are read only from the lines after it.
				if (item.Contains(UiStrings.ColumnSectionMarker))
				{
					flag = false;
					num = 0;
				}
				else if (item.Contains(UiStrings.BlockedSectionMarker))
				{
					flag = false;
					num = 1;
				}
				if (!flag)
				{
					continue;
				}
				string[] array = item.Split(separator, StringSplitOptions.None);
				if (!array.Any())
				{
					continue;
				}
				switch (num)
				{
					case 0:
						{
							foreach (string items in array)
							{
								// Each column entry is split on 'ᙵ' into up to six fields; missing
								// fields become empty strings, and extra fields are dropped.
								string[] array2 = items.Split('ᙵ');
								// An entry whose first field is blank is skipped, which covers the
								// empty piece after the last separator.
								if (array2.Length < 1 || array2[0].Trim().Length == 0)
								{
									continue;
								}
								ListViewItem value = new ListViewItem(array2.Length >= 1 ? array2[0] : "");
								value.SubItems.Add(array2.Length >= 2 ? array2[1] : "");
								value.SubItems.Add(array2.Length >= 3 ? array2[2] : "");
								value.SubItems.Add(array2.Length >= 4 ? array2[3] : "");
								value.SubItems.Add(array2.Length >= 5 ? array2[4] : "");
								value.SubItems.Add(array2.Length >= 6 ? array2[5] : "");
								// IsDuplicateRow decides whether the row already exists; the null
								// test never matters because value was just created.
								if (value == null || !IsDuplicateRow(value))
								{
									keywordRowsList.Items.Add(value);
								}
							}
							break;
						}
					case 1:
						{
							// Blocked entries that are blank or start with the ignore prefix,
							// compared case-insensitively, are skipped, and so are entries already
							// in the list.
							foreach (string item2 in
                                from completeUrl in 
                                (from strUrls in array
						     where !strUrls.StartsWith(UiStrings.IgnorePrefix, StringComparison.OrdinalIgnoreCase) && strUrls.Trim().Length > 0 
                             select strUrls)
						    select new { completeUrl, item = urlListView.Items.Count == 0 ? null : urlListView.FindItemWithText(completeUrl.Trim(), false, 0, false) }
                                into b
                                where b.item == null || !urlListView.Items.Contains(b.item)
                                select b.completeUrl)
							{
								urlListView.Items.Add(new ListViewItem(item2.Trim()));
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
        AboutForm aboutForm = new AboutForm(IsSimpleMode, UiStrings.AboutInfo);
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
		string text = importDialog.GetText();
		if (text.Length <= 0)
		{
			return;
		}
		// Line ends may be CRLF or LF: the '\r' is dropped before splitting on '\n'.
		string[] array = text.Replace("\r", "").Split(new char[1] { '\n' });
		foreach (string text2 in array)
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
			ListViewItem listViewItem = keywordRowsList.FindItemWithText(text2);
			if (listViewItem == null || !keywordRowsList.Items.Contains(listViewItem))
			{
				keywordRowsList.Items.Add(new ListViewItem(new string[] { text2, "", "", "", "", "" }));
			}
		}
	}

	private void OpenDataFolder(object sender, EventArgs e)
	{
		try
		{
			string text = (IsSimpleMode ? UiStrings.FolderSimpleName : AppDomain.CurrentDomain.FriendlyName);
			text = UiStrings.FolderPrefix + (IsSimpleMode ? text : text.Substring(0, text.IndexOf('.')));
			// The folder is created before Process.Start so the shell opens an existing folder
			// even before any data has been written.
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + text + UiStrings.FolderSeparator + AppInfo.ActivationId);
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
			MessageBox.Show(UiStrings.EditErrorPrefix + ex.StackTrace + UiStrings.EditErrorSource + ex.Source);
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

	private void ToggleCrawl(object sender, EventArgs e)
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
				MessageBox.Show(UiStrings.NoInternetMessage, UiStrings.NoInternetCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);

				return;
			}

			if (MessageBox.Show(UiStrings.StartConfirmLine1 + Environment.NewLine + Environment.NewLine + UiStrings.StartConfirmLine2, UiStrings.StartConfirmCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
			{
				return;
			}
			isStopping = false;
			checkDomainsToolButton.Text = UiStrings.RunningButtonText;
			foreach (object control in mainTabs.Controls)
			{
				((Control)control).Enabled = false;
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
			// CrawlMain and RunCrawlLoop run on separate background threads and end when the
			// form's process exits.
			crawlThread = new Thread(CrawlMain);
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

	private int ResolveAddressCount(string str)
	{
		try
		{
			IPAddress[] addressList = Dns.GetHostEntry(str).AddressList;
			int num = 0;
			// The loop returns on its first pass, so the result is 1 when the lookup yields at
			// least one address and 0 when it yields none or throws.
			while (num < addressList.Length)
			{
				_ = addressList[num];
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
			if (mailDomainsFound.ContainsKey(domain) || failedUrls.ContainsKey(domain))
			{
				Interlocked.Decrement(ref threadCount);
				return false;
			}
			if (ResolveAddressCount(domain) > 0)
			{
				mailDomainsFound.TryAdd(domain, value: true);
				// A domain that resolves is moved out of failedUrls so the two caches do not both
				// hold it.
				failedUrls.TryRemove(domain, out var _);
				Interlocked.Decrement(ref threadCount);
				return true;
			}
			// A lookup with no addresses records false; the catch below records true, which keeps
			// a lookup that found nothing apart from one that failed by throwing.
			failedUrls.TryAdd(domain, value: false);
			Interlocked.Decrement(ref threadCount);
			return false;
		}
#pragma warning disable RCS1075 // Avoid empty catch clause that catches System.Exception.
		catch (Exception)
#pragma warning restore RCS1075 // Avoid empty catch clause that catches System.Exception.
		{
			try
			{
				failedUrls.TryAdd(domain, value: true);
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
			// any failedUrls entry in place when the domain resolves.
			if (ResolveAddressCount(domain) > 0)
			{
				mailDomainsFound.TryAdd(domain, value: true);
				return true;
			}
#pragma warning disable RCS1021 // Use expression-bodied lambda.
			failedUrls.TryAdd(domain, value: false);
#pragma warning restore RCS1021 // Use expression-bodied lambda.
			return false;
		}
#pragma warning disable RCS1075 // Avoid empty catch clause that catches System.Exception.
		catch (Exception)
#pragma warning restore RCS1075 // Avoid empty catch clause that catches System.Exception.
		{
			try
			{
				failedUrls.TryAdd(domain, value: true);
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

	private bool IsValidUrl(string str_1)
	{
		try
		{
			// Only a completed match failure returns false; if the pattern throws, the empty catch
			// lets the method return true.
			if (!Regex.IsMatch(str_1, UiStrings.UrlPattern, RegexOptions.IgnoreCase))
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
