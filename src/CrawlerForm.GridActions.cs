/*
 * Handles the crawler window's grid actions. It exports the filtered rows to an Excel workbook
 * through an external writer that is handed this form, or writes tab- or comma-separated text
 * itself. It also removes or strips rows by lists of text, clears the grid and the crawl state,
 * and opens the help, about, registration and reset dialogs. GetExportRow and the text writers
 * both pass each row's status code in cell 4 through IsStatusAccepted, which reads the flags of
 * the shared exportOptions dialog, so that dialog must be confirmed before any rows are emitted.
 * rowCounter is shared: OnExportClick sets it to 1 before the workbook is written, and
 * GetExportRow advances it for each accepted row.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public partial class CrawlerForm : Form
    {
	/// <summary>
	/// Returns true only when the whole string parses as a 64-bit integer under the current
	/// culture. For example "42" gives true, while "4.2", "" and null give false; TryParse reports
	/// failure through its return value rather than by throwing.
	/// </summary>
	private bool IsNumber(string text)
	{
		try
		{
			return long.TryParse(text, out _);
		}
		catch
		{
			return false;
		}
	}

    /// <summary>
    /// Moves config.xml, found under the data path with its "\App" segment removed, into a
    /// ConfigBak subfolder under a name stamped with the file's own last write time, then prunes
    /// old backups. It returns true when there is no config.xml to move, and false only when an IO
    /// step throws.
    /// </summary>
    private bool TryArchiveFile()
    {
        try
        {
            string configFolder = GetDataPath(UiStrings.AppFolder).Replace("\\App", "");
            if (System.IO.File.Exists(configFolder + "\\config.xml"))
            {
                DateTime fileDate = System.IO.File.GetLastWriteTime(configFolder + "\\config.xml");
                if (!System.IO.Directory.Exists(configFolder + "\\ConfigBak"))
                    System.IO.Directory.CreateDirectory(configFolder + "\\ConfigBak");
                // Each part is zero-padded so the name reads yyyyMMddHHmmss and backups sort by
                // time. File.Move throws if a backup with the same second-resolution name already
                // exists; that lands in the catch and returns false.
                System.IO.File.Move(configFolder + "\\config.xml", configFolder + "\\ConfigBak\\config" + fileDate.Year.ToString().PadLeft(4, '0') + 
                                                                                                        fileDate.Month.ToString().PadLeft(2, '0') + 
                                                                                                        fileDate.Day.ToString().PadLeft(2, '0') + 
                                                                                                        fileDate.Hour.ToString().PadLeft(2, '0') + 
                                                                                                        fileDate.Minute.ToString().PadLeft(2, '0') + 
                                                                                                        fileDate.Second.ToString().PadLeft(2, '0') + ".xml");
                    // Pruning runs only after a move, so when config.xml is absent the old backups
                    // stay untouched.
                    DeleteArchivedFiles();
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
	
    /// <summary>
    /// Deletes .xml backups in ConfigBak whose last write time is more than one calendar month
    /// before now. A missing folder is a silent no-op, and errors are only written to the console.
    /// The folder is resolved from UiStrings.AppFolder, separately from the archive step.
    /// </summary>
    private void DeleteArchivedFiles()
    {
        try
        {
            string configFolder = GetDataPath(UiStrings.AppFolder).Replace("\\App", "");
            if (!System.IO.Directory.Exists(configFolder + "\\ConfigBak"))
                    return;
            // AddMonths(-1) is calendar-based, so the cut-off follows the month's length rather
            // than a fixed number of days.
            foreach (var file in new DirectoryInfo(configFolder + "\\ConfigBak").GetFiles("*.xml").Where(x=>x.LastWriteTime < DateTime.Now.AddMonths(-1)))
                {
                    File.Delete(file.FullName);
                }
        }
        catch (Exception ex)
        {
            Console.WriteLine("Error in CleanUpConfigFiles: {0}", ex.ToString());
        }
    }

    /// <summary>
    /// Maps a row's status code from 0 to 9 onto the matching export check flag, and
    /// DoEveryKind accepts every code. Codes outside 0 to 9 are rejected. If reading the
    /// options throws, the error is shown and the row is accepted by the final return.
    /// </summary>
    private bool IsStatusAccepted(int kind)
    {
        try
        {
            if (exportOptions.DoEveryKind) return true;
            if (kind == 0 && exportOptions.DoKind0) return true;
            if (kind == 1 && exportOptions.DoKind1) return true;
            if (kind == 2 && exportOptions.DoKind2) return true;
            if (kind == 3 && exportOptions.DoKind3) return true;
            if (kind == 4 && exportOptions.DoKind4) return true;
            if (kind == 5 && exportOptions.DoKind5) return true;
            if (kind == 6 && exportOptions.DoKind6) return true;
            if (kind == 7 && exportOptions.DoKind7) return true;
            if (kind == 8 && exportOptions.DoKind8) return true;
            if (kind == 9) return exportOptions.DoKind9;
            return false;
        }
        catch (Exception e)
        {
            MessageBox.Show("AllowedToRepeatFilter error: " + e.StackTrace + "," + e.Source);
        }
        return true;
    }

    /// <summary>
    /// Builds one output row's cells in the same order as the header list that OnExportClick hands
    /// to the Excel writer: sequence, column 1, column 2, column 3. An empty list means the row is
    /// skipped, either because column 1 is null or because its status is rejected.
    /// </summary>
    public List<string> GetExportRow(int rowIndex)
    {
        List<string> cells = new List<string>();

        if (resultGrid.Rows[rowIndex].Cells[1].Value == null)
            return cells;
        // Convert.ToInt32 turns a null status cell into 0 and throws on text that isn't numeric.
        if (!IsStatusAccepted(Convert.ToInt32(resultGrid.Rows[rowIndex].Cells[4].Value)))
            return cells;

        if (exportOptions.bChkSerial)
        {
            // Only rows that pass both checks are numbered, so the sequence stays contiguous.
            cells.Add(rowCounter.ToString());
            rowCounter += 1;
        }
        if (exportOptions.bChkWebSite)
        {
            // Tabs and line breaks are removed so a multi-line cell stays on one row. For example
            // "Acme\r\nLtd" becomes "AcmeLtd".
            cells.Add(Regex.Replace(resultGrid.Rows[rowIndex].Cells[1].Value != null ? resultGrid.Rows[rowIndex].Cells[1].Value.ToString() : "", "[\\t\\n\\r]+", string.Empty));
        }
        if (exportOptions.bChkEmail)
        {
            cells.Add(Regex.Replace(resultGrid.Rows[rowIndex].Cells[2].Value != null ? resultGrid.Rows[rowIndex].Cells[2].Value.ToString() : "", "[\\t\\n\\r]+", string.Empty));
        }
        if (exportOptions.bChkPhNo)
        {
            cells.Add(Regex.Replace(resultGrid.Rows[rowIndex].Cells[3].Value != null ? resultGrid.Rows[rowIndex].Cells[3].Value.ToString() : "", "[\\t\\n\\r]+", string.Empty));
        }

        // Status text is refreshed only on row indexes 0, 10, 20 and so on, which limits
        // repainting during long exports.
        if (rowIndex % 10 == 0)

            statusLabel.Text = "Extracting..." + Environment.NewLine + "Traverse " + rowIndex.ToString();

        return cells;
    }

    /// <summary>
    /// Runs the guards first: run and report state, an empty grid, a crawl still running, or a
    /// needed re-run. Then comes an optional one-off refresh, the column options dialog, and a save
    /// dialog whose chosen format is stored. Finally either the Excel writer runs for .xls, or the
    /// inline text writer runs for every other extension.
    /// </summary>
    private void OnExportClick(object sender, EventArgs e)
    {
        try
        {
            // When nothing is running but GetOrSetRunning(0) is true, export stops and shows
            // errorMessage if one was recorded, or a generic report failure otherwise.
            if ((!isRunning && GetOrSetRunning(0)))
            {
                if ((errorMessage != ""))
                {
                    MessageBox.Show(this.Parent, errorMessage, "Reporting Location", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                MessageBox.Show(this.Parent, "HTML Report Generation Failed" + Environment.NewLine + "Check Report Path in Settings", "No Data");
                return;
            }
            // A grid with fewer than two rows is treated as having no data.
            if ((resultGrid.RowCount < 2))
            {
                MessageBox.Show("No Data Avialable");
                return;
            }
            if ((isRunning))
            {
                MessageBox.Show(this.Parent, "Data to be exported is not Ready. Wait for few minutes?", "Export Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Export proceeds only when CheckGridVals equals currentDepth; otherwise the user is
            // told to re-run and nothing is written.
            if ((!isRunning && crawler2.CheckGridVals() != currentDepth))
            {
                MessageBox.Show(this.Parent, "Job needs to be Re-Run. Re-run Now?", "Generate HTML Report", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // While refreshButton2 is visible, values are copied from crawler2 and crawlWorker is
            // started unless it is already busy. Hiding the button makes this run once, and export
            // continues without waiting for the worker.
            if ((refreshButton2.Visible))
            {
                refreshButton2.Visible = false;
                allDoneMessage = crawler2.xAllDone;
                outputFolder = crawler2.GetWorkerProc();
                gridRowIndex = currentDepth;
                toolSeparator.Visible = false;
                resultGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                if ((!(crawlWorker.IsBusy)))
                {
                        crawlWorker.RunWorkerAsync();
                }
            }
            if ((exportOptions.ShowDialog() != DialogResult.OK))
            {
                return;
            }
            // Export stops when none of sequence, column 1, column 2 or column 3 is selected.
            if ((!exportOptions.bChkWebSite && !exportOptions.bChkPhNo && !exportOptions.bChkSerial && !exportOptions.bChkEmail))
            {
                return;
            }
            // SaveFileDialog.FilterIndex is 1-based, so exportFormat 3 preselects the UTF-8 CSV
            // entry. RestoreDirectory puts the working directory back after the dialog closes.
            SaveFileDialog saveDialog = new SaveFileDialog() { Filter = "Excel 97-2003 Workbook(*.xls)|*.xls|Excel 2007 Workbook(*.xlsx)|*.xlsx|CSV File - UTF8(Unicode)(*.CSV)|*.csv|CSV File - ANSI(US-ASCII)(*.CSV)|*.csv|Text File(*.TXT)|*.txt|HTML File(*.HTML)|*.html", FilterIndex = exportFormat, RestoreDirectory = true };
            if ((saveDialog.ShowDialog() != DialogResult.OK))
            {
                return;
            }
            // A changed format is written to config under "savetype", so the next export
            // preselects it.
            if ((saveDialog.FilterIndex != exportFormat))
            {
                exportFormat = saveDialog.FilterIndex;
                crawler2.WriteConfig("savetype", "value", exportFormat.ToString(), GetSharedPath("s"));
            }
            int rowNumber = 0;
            // .xls and .xlsx go to the Excel writer. The .csv, .txt and .html names all fall
            // through to the stream below, where .txt gets tab-separated output and every other
            // extension gets comma-separated output.
            if ((saveDialog.FileName.ToLower().Trim().EndsWith(".xls") || saveDialog.FileName.ToLower().Trim().EndsWith(".xlsx")))
            {
                try
                {
                    // The status label is centred over its parent and shown while the workbook is
                    // written.
                    statusLabel.Invoke(new MethodInvoker(()=>  {statusLabel.Left = ((statusLabel.Parent.Width - statusLabel.Width) / 2);
                    statusLabel.Top = ((statusLabel.Parent.Height - statusLabel.Height) / 2);
                    statusLabel.Text = "Writing Excel File";
                    statusLabel.Visible = true;
                    statusLabel.BringToFront(); }));
                    // Reset before the writer pulls rows, so GetExportRow numbers the accepted
                    // rows from 1.
                    rowCounter = 1;
                    // Header names are collected in the same order that GetExportRow emits cells,
                    // so the headers line up with the data.
                    List<string> headers = new List<string>();
                    if (exportOptions.bChkSerial)
                        headers.Add("Seq");
					
                    if (exportOptions.bChkWebSite)
                            headers.Add(resultGrid.Columns[1].HeaderText);
                    if (exportOptions.bChkEmail)
                            headers.Add(resultGrid.Columns[2].HeaderText);
                    if (exportOptions.bChkPhNo)
                            headers.Add(resultGrid.Columns[3].HeaderText);
					
                    LorbeRen.ExcelExport excelExport = new LorbeRen.ExcelExport();

                    // The writer returns an error text, and an empty string means success. The row
                    // count and this form are passed so it can request each row.
                    string error = excelExport.CreateExcelDoc(saveDialog.FileName, headers, resultGrid.Rows.Count, this);
                    
                    statusLabel.Invoke(new MethodInvoker(()=> {statusLabel.Visible = false;
                    statusLabel.Text = "Please wait..."; }));
                    if (error != "")
                    {
                        MessageBox.Show(error);
                    }
                    return;
                }
                catch (Exception ex)
                {
                    statusLabel.Invoke(new MethodInvoker(()=> {statusLabel.Visible = false;
                    statusLabel.Text = "Please wait..."; }));
                    MessageBox.Show(ex.Message);
                    return;
                }
            }

            // When bIsWriteUTF8 is set, the file is written as UTF-8 with a byte order mark,
            // since Encoding.UTF8 emits one. Otherwise StreamWriter's default UTF-8 without a mark
            // is used. FileMode.Create truncates an existing file.
            using (var writer = exportOptions.bIsWriteUTF8 ? new System.IO.StreamWriter(System.IO.File.Open(saveDialog.FileName.Trim(), System.IO.FileMode.Create), Encoding.UTF8) : new System.IO.StreamWriter(System.IO.File.Open(saveDialog.FileName.Trim(), System.IO.FileMode.Create)))
            {
                int rowCount = resultGrid.Rows.Count;
                var lines = new StringBuilder();
                int batchedRows = 0;
                if ((saveDialog.FileName.ToLower().EndsWith(".txt")))
                {
                    lines.Clear();
                    for (int i = 0; i < rowCount; i++)
                    {
                        if (resultGrid.Rows[i].Cells[1].Value != null)
                        {
                            // A row is skipped only when both column 1 and column 3 hold the empty
                            // string. Equals("") is false for values that aren't strings, so those
                            // rows are kept.
                            if (!((resultGrid.Rows[i].Cells[1].Value.Equals("") && "".Equals(resultGrid.Rows[i].Cells[3].Value))))
                            {
                                if (IsStatusAccepted(Convert.ToInt32(resultGrid.Rows[i].Cells[4].Value)))
                                {
                                    if (exportOptions.bChkSerial)
                                    {
                                        // rowNumber starts at 0 in the text paths, while the Excel
                                        // path numbers from 1.
                                        lines.Append((rowNumber++).ToString());
                                        // A separator is added only when a later column follows,
                                        // so no line ends with a trailing tab.
                                        lines.Append(((exportOptions.bChkWebSite) | (exportOptions.bChkEmail) | (exportOptions.bChkPhNo) ? "\t" : ""));
                                    }
                                    if ((exportOptions.bChkWebSite))
                                    {
                                        // Values are padded to 50 and 100 characters so the
                                        // columns line up in a plain text viewer; longer values
                                        // are kept whole.
                                        lines.Append((resultGrid.Rows[i].Cells[1].Value.ToString()).PadRight(50, ' '));
                                        lines.Append((exportOptions.bChkEmail) | (exportOptions.bChkPhNo) ? "\t" : "");
                                    }
                                    if ((exportOptions.bChkEmail))
                                    {
                                        lines.Append(Convert.ToString(resultGrid.Rows[i].Cells[2].Value).PadRight(100, ' '));
                                        lines.Append((exportOptions.bChkPhNo) ? "\t" : "");
                                    }
                                    if ((exportOptions.bChkPhNo))
                                    {
                                        lines.Append(resultGrid.Rows[i].Cells[3].Value);
                                    }

                                    lines.AppendLine("");
                                    batchedRows += 1;
                                    // The buffer is flushed to the stream once more than 100 rows
                                    // are batched, which bounds memory use. Whatever remains is
                                    // written after the loop.
                                    if (batchedRows > 100)
                                    {
                                        writer.Write(lines);
                                        lines.Clear();
                                        batchedRows = 0;
                                    }
                                }
                            }
                        }
                    }
                    writer.Write(lines);
                    lines.Clear();
                    writer.Close();
                    MessageBox.Show("TXT file saved successfully!");
                }
                else
                {
                    // The CSV headers are fixed labels rather than the grid's header texts.
                    // Separators follow the same rule as the tab path, so a line never ends with a
                    // trailing comma. Each grid value is written as a quoted CsvField.
                    if ((exportOptions.bChkSerial))
                    {
                        lines.Append("Seq");
                        lines.Append((exportOptions.bChkWebSite) | (exportOptions.bChkEmail) | (exportOptions.bChkPhNo) ? "," : "");
                    }
                    if ((exportOptions.bChkWebSite))
                    {
                        lines.Append("Merge All Before After");
                        lines.Append((exportOptions.bChkEmail) | (exportOptions.bChkPhNo) ? "," : "");
                    }
                    if ((exportOptions.bChkEmail))
                    {
                        lines.Append("Before");
                        lines.Append((exportOptions.bChkPhNo) ? "," : "");
                    }
                    if ((exportOptions.bChkPhNo))
                    {
                        lines.Append("URL");
                    }
                    lines.AppendLine("");
                    for (int i = 0; i < rowCount; i++)
                    {
                        if (resultGrid.Rows[i].Cells[1].Value != null)
                        {
                            if (!((resultGrid.Rows[i].Cells[1].Value.Equals("") && "".Equals(resultGrid.Rows[i].Cells[3].Value))))
                            {
                                if (IsStatusAccepted(Convert.ToInt32(resultGrid.Rows[i].Cells[4].Value)))
                                {
                                    if (exportOptions.bChkSerial == true)
                                    {
                                        lines.Append((rowNumber++).ToString());
                                        lines.Append((exportOptions.bChkWebSite) | (exportOptions.bChkEmail) | (exportOptions.bChkPhNo) ? "," : "");
                                    }
                                    if ((exportOptions.bChkWebSite))
                                    {
                                        lines.Append(CsvField(resultGrid.Rows[i].Cells[1].Value));
                                        lines.Append((exportOptions.bChkEmail) | (exportOptions.bChkPhNo) ? "," : "");
                                    }
                                    if ((exportOptions.bChkEmail))
                                    {
                                        lines.Append(CsvField(resultGrid.Rows[i].Cells[2].Value));
                                        lines.Append((exportOptions.bChkPhNo) ? "," : "");
                                    }
                                    if ((exportOptions.bChkPhNo))
                                    {
                                        lines.Append(CsvField(resultGrid.Rows[i].Cells[3].Value));
                                    }
                                    lines.AppendLine("");
                                    batchedRows += 1;
                                    // Uses the same 100-row batching as the tab path, and the
                                    // remainder is flushed after the loop.
                                    if (batchedRows > 100)
                                    {
                                        writer.Write(lines);
                                        lines.Clear();
                                        batchedRows = 0;
                                    }
                                }
                            }
                        }
                    }
                    writer.Write(lines);
                    lines.Clear();
                    writer.Close();
                    MessageBox.Show("CSV file saved successfully!");
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure, including a file that cannot be opened, shows the full exception text.
            MessageBox.Show(ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    /// <summary>
    /// A grid value as one CSV field: quoted, its quotes doubled, so a comma, quote or line break
    /// stays inside its column.
    /// </summary>
    private static string CsvField(object value)
    {
        return "\"" + Convert.ToString(value).Replace("\"", "\"\"") + "\"";
    }

    /// <summary>
    /// Pushes the busy flag to the search button and the toolbar through a ControlStateUpdater.
    /// Both calls are marshalled with Invoke, so this can run from a worker thread; Invoke waits
    /// until the UI thread has run them.
    /// </summary>
    private void SetBusyState(bool busy = true)
    {
        ControlStateUpdater updater = new ControlStateUpdater();
        updater.Owner = this;
        updater.IsIdle = busy;
        try
        {
            Invoke(new MethodInvoker(updater.UpdateSearchButton));
            toolBar.Invoke(new MethodInvoker(updater.SetControlsEnabled));
        }
        catch (Exception ex)
        {
            MessageBox.Show("Trap6 " + ex.StackTrace + "," + ex.Source);
        }
    }

    /// <summary>
    /// Clearing also replaces the visited-URL and per-domain maps and resets nextIndex, so the next
    /// crawl starts with no memory of earlier pages.
    /// </summary>
    private void OnClearClick(object sender, EventArgs e)
    {
        if ((MessageBox.Show("Clear Current List?", IsSimpleMode ? "~~~DBG~~~" : "000000", MessageBoxButtons.YesNo) == DialogResult.Yes))
        {
            resultGrid.Rows.Clear();
            foundValues = new ConcurrentDictionary<string, object>();
            domainStats = new ConcurrentDictionary<string, Tuple<int, int>>();
            nextIndex = 0;
        }
    }

    private void CloseWindow(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Any failure to open the help file is reported together with the file name it expects.
    /// </summary>
    private void OnHelpClick(object sender, EventArgs e)
    {
        try
        {
            Help.ShowHelp(this, "LeadConnect.hlp");
        }
        catch (Exception)
        {
            MessageBox.Show("Error opening help file." + Environment.NewLine + "Please check if " + Environment.NewLine + "File name: 'LeadConnect.hlp' is present in the Program files folder", "Error" , MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    /// <summary>
    /// Makes two passes over the grid. The first removes rows whose enabled columns match any input
    /// line. The second edits column 1 of rows that match an output line, removing every output
    /// string from it.
    /// </summary>
    private void OnFilterClick(object sender, EventArgs e)
    {
        // The filter's RowIndex is kept in step with the loop, and its Column methods serve as
        // predicates over removeLines, so the index must point at the row under test.
        RowCellFilter filter = new RowCellFilter();
        filter.Owner = this;
        RemoveRowsDialog dialog = new RemoveRowsDialog();
        if ((dialog.ShowDialog() != DialogResult.OK))
        {
            return;
        }
        List<string> removeLines = dialog.SearchStr();
        List<string> stripLines = dialog.ReplaceStr();
        int rowCount;
        bool remove = false;
        if ((removeLines != null))
        {
            rowCount = resultGrid.Rows.Count;
            filter.RowIndex = 0;
            while ((filter.RowIndex < rowCount))
            {
                remove = false;
                // Once a column matches, remove skips the checks on the later columns.
                if (((dialog.isSearchWebsite) && (!(resultGrid.Rows[filter.RowIndex].Cells[1].Value == null))))
                {
                    switch ((dialog.replaceOption))
                    {
                        case 0:
                            if ((removeLines.Any(filter.Column1StartsWith)))
                            {
                                remove = true;
                            }
                            break;
                        case 1:
                            if ((removeLines.Any(filter.Column1EndsWith)))
                            {
                                remove = true;
                            }
                            break;
                        case 2:
                            if ((removeLines.Any(filter.Column1Contains)))
                            {
                                remove = true;
                            }
                            break;
                    }
                }
                if ((((remove == false) && (dialog.isSearchEmail)) && (!(resultGrid.Rows[filter.RowIndex].Cells[2].Value == null))))
                {
                    // All three columns use replaceOption as the match mode: 0 is starts-with,
                    // 1 is ends-with and 2 is contains.
                    switch ((dialog.replaceOption))
                    {
                        case 0:
                            if ((removeLines.Any(filter.Column2StartsWith)))
                            {
                                remove = true;
                            }
                            break;
                        case 1:
                            if ((removeLines.Any(filter.Column2EndsWith)))
                            {
                                remove = true;
                            }
                            break;
                        case 2:
                            if ((removeLines.Any(filter.Column2Contains)))
                            {
                                remove = true;
                            }
                            break;
                    }
                }
                if ((((remove == false) && (dialog.isSearchPhone)) && (!(resultGrid.Rows[filter.RowIndex].Cells[3].Value == null))))
                {
                    switch ((dialog.replaceOption))
                    {
                        case 0:
                            if ((removeLines.Any(filter.Column3StartsWith)))
                            {
                                remove = true;
                            }
                            break;
                        case 1:
                            if ((removeLines.Any(filter.Column3EndsWith)))
                            {
                                remove = true;
                            }
                            break;
                        case 2:
                            if ((removeLines.Any(filter.Column3Contains)))
                            {
                                remove = true;
                            }
                            break;
                    }
                }
                if ((remove))
                {
                    // After a removal both the count and the index drop by one, so the row that
                    // moved into this slot is tested next. For example, removing row 3 of 10
                    // leaves 9 rows, and the new row 3 is checked.
                    resultGrid.Rows.RemoveAt(filter.RowIndex);
                    rowCount -= 1;
                    filter.RowIndex -= 1;
                }
                filter.RowIndex += 1;
            }
        }

        if (((stripLines != null) && (stripLines.Count > 0)))
        {
            rowCount = resultGrid.Rows.Count;
            // If replacementColumn is outside 0 to 2, no match test runs and every non-null row is
            // stripped.
            for (int i = 0; i < rowCount; i++)
            {
                CellValueContext cell = new CellValueContext();
                if (((resultGrid.Rows[i].Cells[1].Value != null)))
                {
                    cell.Value = (resultGrid.Rows[i].Cells[1].Value.ToString());
                    switch ((dialog.replacementColumn))
                    {
                        case 0:
                            {
                                if (!stripLines.Any(cell.TextStartsWith))
                                {
                                    continue;
                                }

                                break;
                            }
                        case 1:
                            {
                                if (!stripLines.Any(cell.TextEndsWith))
                                {
                                    continue;
                                }

                                break;
                            }
                        case 2:
                            {
                                if (!stripLines.Any(cell.TextContains))
                                {
                                    continue;
                                }

                                break;
                            }
                    }

                    // Output strings are removed in list order. For example "abc-xyz" with the
                    // list ["-", "xyz"] becomes "abc".
                    cell.Value = stripLines.Aggregate(cell.Value, (text, strip) => text.Replace(strip, ""));
                    resultGrid[1, i].Value = cell.Value;
                }
            }
        }
    }

    /// <summary>
    /// If Activate doesn't return currentDepth, the registration dialog is shown and the check is
    /// repeated; a second failure ends here. If the form was already activated on entry and the
    /// button reads "Upgrade", an enhancement at enhanceLevel is tried and the dialog is shown
    /// again. Otherwise the licence display is refreshed.
    /// </summary>
    private void OnRegisterClick(object sender, EventArgs e)
    {
        bool junkChk = false;
        if (crawler2.Activate() != currentDepth)
        {
            junkChk = true;
            ShowRegistrationDialog();
        }

        // Activate is called again so that a key entered in the dialog is taken into account.
        if (crawler2.Activate() != currentDepth)
        {
            return;
        }
        if ((!junkChk && refreshButton2.Text == "Upgrade"))
        {
            // On a successful upgrade the licence display is refreshed and isFiltered is set
            // before the dialog reappears.
            crawler2.EnhanceRegisteration((short)enhanceLevel);
            if ((crawler2.Activate() == currentDepth))
            {
                UpdateLicense(true, false, "");
                isFiltered = true;
            }

            ShowRegistrationDialog();
            return;
        }

        UpdateLicense(true, false, "");
    }

    /// <summary>
    /// Shows the product key dialog with a subscription prompt when enhanceLevel is above zero, and
    /// a reset status otherwise. The result is stored in this form's own DialogResult property, and
    /// on OK the entered key goes to ProcessRemoteNotices with 0.
    /// </summary>
    private void ShowRegistrationDialog()
    {
        try
        {
            RegistrationForm R = new RegistrationForm(crawler2.GetWorkerProc(), IsSimpleMode ? "DEMO VERSION" : "BETA VERSION", IsSimpleMode);
            if ((enhanceLevel > 0))
            {
                R.SetLbl("Please provide a Valid Subscription #" + enhanceLevel.ToString() + ", E-mail ID and Password to Activate your Account");
            }
            else
            {
                R.SetDefaultLbl();
            }

            DialogResult = R.ShowDialog();
            if (DialogResult == DialogResult.OK)
            {
                ProcessRemoteNotices(0, R.EnteredKey);
            }
        }
        catch (Exception E)
        {
            MessageBox.Show("OpenRegisterationForm: " + E.StackTrace + "," + E.Source);
        }
    }

    /// <summary>
    /// Shows the about dialog modally with the mode flag and the about text.
    /// </summary>
    private void ShowAboutBox(object sender, EventArgs e)
    {
        new AboutForm(IsSimpleMode, UiStrings.ProgramVersion).ShowDialog();
    }

    /// <summary>
    /// After confirmation, deletes a data file when a data path exists. Only when BrowserForSearchEngines is
    /// set does it clear the saved registration and offer to close the window.
    /// </summary>
    private void OnResetClick(object sender, EventArgs e)
    {
        if ((MessageBox.Show("This feature still in incubation" + Environment.NewLine + Environment.NewLine + "This will reset " + Environment.NewLine + "1. Registraion details" + Environment.NewLine + "2. Settings", IsSimpleMode ? "~~~DBG~~~" : "000000", MessageBoxButtons.YesNo) == DialogResult.Yes))
        {
            try
            {
                if ((File.Exists(GetDataPath("deg"))))
                    File.Delete(GetDataPath("deg"));
                if (options.BrowserForSearchEngines)
                {
                    SaveRegistration("", "", "", GetSharedPath(UiStrings.ResetScope));
                    if ((MessageBox.Show("!!!!!Please restart the tool!!!!!" + Environment.NewLine + Environment.NewLine + "Close now?", IsSimpleMode ? "~~~DBG~~~" : "000000", MessageBoxButtons.YesNo) == DialogResult.Yes))
                    {
                    Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }


    /// <summary>
    /// Checking an item colours it and stores "Yes" or "No" under "isenable", keyed by the text of
    /// its first subitem.
    /// </summary>
    private void OnItemChecked(object sender, ItemCheckedEventArgs e)
    {
        try
        {
            e.Item.BackColor = e.Item.Checked ? Color.PowderBlue : Color.Azure;
            crawler2.WriteConfig(e.Item.SubItems[0].Text, "isenable", e.Item.Checked ? "Yes" : "No", GetSharedPath("s"));
        }
        catch (Exception ex)
        {
            MessageBox.Show("List_ItemChecked: " + ex.StackTrace + "," + ex.Source);
        }
    }

    /// <summary>
    /// Toggles the first selected item's check state. That raises ItemChecked, and so the config
    /// write in OnItemChecked runs when that handler is wired.
    /// </summary>
    private void OnListMouseDown(object sender, MouseEventArgs e)
    {
        try
        {
            if (((sourceList.SelectedItems.Count > 0)))
                sourceList.SelectedItems[0].Checked = !sourceList.SelectedItems[0].Checked;
        }
        catch (Exception ex)
        {
            MessageBox.Show("lstDataProps_SelectedIndexChanged: " + ex.StackTrace + "," + ex.Source);
        }
    }

    /// <summary>
    /// Draws the 1-based row number at an offset of 10 by 4 inside each row's bounds. Drawing
    /// errors are ignored so painting never raises a dialog.
    /// </summary>
    private void OnRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
    {
        try
        {
            e.Graphics.DrawString((e.RowIndex + 1).ToString(CultureInfo.InvariantCulture), e.InheritedRowStyle.Font, rowNumberBrush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 4);
        }
        catch (Exception)
        {
        }
    }

    }
