/*
 * Exports the contact grid to an Excel workbook, a padded text file or a comma-separated file, and
 * removes or edits grid rows through the filter dialog. It also appends new rows and processed
 * links to autosave files, and adds extracted contacts to the grid from other threads. Rows use
 * the same column layout throughout: 0 holds the kind image, 1 the contact, 2 the page title, 3
 * the page URL and 4 the kind as an integer. AddContactRow fills these columns, and the export and
 * autosave loops read them back. cdExtractedResult, newRowIndex and autoSavedRowCount are shared
 * between AddContactRow, ClearContacts and SaveData. The autosave writers only run while cr equals
 * dc, which C9AA1 sets up.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace LorbeRen
{
    public partial class WebLeadExtactor : Form
    {
        /// <summary>
        /// Export handler: checks the state, asks for options and a file name, then hands .xlsx
        /// names to WriteWorkbook and writes every other name itself as tab-padded text or
        /// comma-separated text. Any exception is caught at the end and shown in full in a "Save
        /// Error" box.
        /// </summary>
        private void ExportContacts(object sender, EventArgs e)
        {
            try
            {
                // When kj(0) is true, only the cancellation message is shown and nothing is
                // exported.
                if (kj(0))
                {
                    MessageBox.Show(Parent, "Your registration has been canceled due to refunding amount or any reason. Your software copy will not work properly." + Environment.NewLine + "Please contact support@vendor.example with your purchase information.", "Registeraton Cancelled");
                }
                else if (dataGridView.RowCount < 2)
                {
                    MessageBox.Show("contact list is empty.");
                }
                else
                {
                    // The export goes on only when bo.CheckGridVals() returns the same value as
                    // dc; otherwise the handler returns silently.
                    if (bo.CheckGridVals() != dc)
                    {
                        return;
                    }
                    // These are the same steps C9AA1 takes after a successful bo.Activate(): fs
                    // and fv are hidden and header text is left out of clipboard copies.
                    if (fs.Visible)
                    {
                        fs.Visible = false;
                        fv.Visible = false;
                        dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                    }
                    // The options dialog decides which columns are written, and whether text files
                    // use Encoding.UTF8.
                    if (options.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    // Title alone does not count here. With only Title checked, the handler
                    // returns before any file dialog opens.
                    if (!options.Contact && !options.Website && !options.Serial)
                    {
                        return;
                    }
                    SaveFileDialog saveFileDialog = new SaveFileDialog
                    {
                        Filter = "Save as Excel file(.xlsx)|*.xlsx | Save as csv file(.csv)|*.csv | Save as text file(.txt)|*.txt",
                        FilterIndex = 1,
                        RestoreDirectory = true
                    };
                    if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    // The serial numbers written in the text and comma-separated branches start at
                    // 0 and count only kept rows.
                    int serial = 0;
                    // The name is lower-cased and trimmed before the extension check, so
                    // "Leads.XLSX " still goes to the workbook export.
                    if (saveFileDialog.FileName.ToLower().Trim().EndsWith(".xlsx"))
                    {
                        WriteWorkbook(saveFileDialog);
                    }
                    else
                    {
                        // With IsUnicode, Encoding.UTF8 writes a byte-order mark first. Otherwise
                        // StreamWriter's default encoding is used, which is UTF-8 without one.
                        // FileMode.Create overwrites an existing file.
                        StreamWriter streamWriter = options.IsUnicode ? new StreamWriter(File.Open(saveFileDialog.FileName.Trim(), FileMode.Create), Encoding.UTF8) : new StreamWriter(File.Open(saveFileDialog.FileName.Trim(), FileMode.Create));
                        try
                        {
                            var rowCount = dataGridView.Rows.Count;
                            var stringBuilder = new StringBuilder();
                            var pending = 0;
                            // Only a name ending in .txt gets the padded layout. Any other name
                            // that reached here, such as .csv, goes to the comma-separated branch.
                            if (saveFileDialog.FileName.ToLower().EndsWith(".txt"))
                            {
                                stringBuilder.Clear();
                                for (var row = 0; row < rowCount; row++)
                                {
                                    // A row is kept when column 1 is not null, column 1 or column
                                    // 3 is not empty, and IsKindExported accepts the kind number
                                    // stored in column 4.
                                    if (dataGridView.Rows[row].Cells[1].Value != null && (!(dataGridView.Rows[row].Cells[1].Value.Equals("")) || !(dataGridView.Rows[row].Cells[3].Value.Equals(""))) && IsKindExported(Convert.ToInt32(dataGridView.Rows[row].Cells[4].Value)))
                                    {
                                        if (options.Serial)
                                        {
                                            stringBuilder.Append(serial++.ToString());
                                            stringBuilder.Append(options.Contact ? "\t\t" : options.Title ? "\t\t" : options.Website ? "\t\t" : "");
                                        }
                                        if (options.Contact)
                                        {
                                            // The contact is padded to 50 characters and the title
                                            // to 100, so the columns line up when the file is
                                            // viewed in a fixed-width font.
                                            stringBuilder.Append(dataGridView.Rows[row].Cells[1].Value.ToString().PadRight(50, ' '));
                                            stringBuilder.Append(options.Title ? "\t\t" : options.Website ? "\t\t" : "");
                                        }
                                        if (options.Title)
                                        {
                                            stringBuilder.Append(dataGridView.Rows[row].Cells[2].Value.ToString().PadRight(100, ' '));
                                            stringBuilder.Append(options.Website ? "\t\t" : "");
                                        }
                                        if (options.Website)
                                        {
                                            stringBuilder.Append(dataGridView.Rows[row].Cells[3].Value);
                                        }
                                        stringBuilder.AppendLine("");
                                        // The buffer is written out once pending reaches 101 rows,
                                        // not once per row. Whatever remains is written after the
                                        // loop.
                                        if (++pending > 100)
                                        {
                                            streamWriter.Write(stringBuilder);
                                            stringBuilder.Clear();
                                            pending = 0;
                                        }
                                    }
                                }
                                // This final write empties the buffer. It also covers a file with
                                // fewer than 101 kept rows, where the in-loop write never ran.
                                streamWriter.Write(stringBuilder);
                                stringBuilder.Clear();
                                streamWriter.Close();
                            }
                            else
                            {
                                // The comma-separated branch starts with a header row built from
                                // the same checked options, using fixed names rather than the
                                // grid's header texts.
                                if (options.Serial)
                                {
                                    stringBuilder.Append("Sr#");
                                    stringBuilder.Append(options.Contact ? "," : options.Title ? "," : options.Website ? "," : "");
                                }
                                if (options.Contact)
                                {
                                    stringBuilder.Append("Contacts");
                                    stringBuilder.Append(options.Title ? "," : options.Website ? "," : "");
                                }
                                if (options.Title)
                                {
                                    stringBuilder.Append("Page Title");
                                    stringBuilder.Append(options.Website ? "," : "");
                                }
                                if (options.Website)
                                {
                                    stringBuilder.Append("Websites");
                                }
                                stringBuilder.AppendLine("");
                                for (var row = 0; row < rowCount; row++)
                                {
                                    // This is the same keep rule as the text branch, so both
                                    // formats export the same rows with the same serial numbers.
                                    if (dataGridView.Rows[row].Cells[1].Value != null && (!(dataGridView.Rows[row].Cells[1].Value.Equals("")) || !(dataGridView.Rows[row].Cells[3].Value.Equals(""))) && IsKindExported(Convert.ToInt32(dataGridView.Rows[row].Cells[4].Value)))
                                    {
                                        if (options.Serial)
                                        {
                                            stringBuilder.Append(serial++.ToString());
                                            stringBuilder.Append(options.Contact ? "," : options.Title ? "," : options.Website ? "," : "");
                                        }
                                        if (options.Contact)
                                        {
                                            // Values are appended as they stand, with no quoting.
                                            // The comma-separated form keeps one record per line
                                            // only while the cell text has no commas or line
                                            // breaks.
                                            stringBuilder.Append(dataGridView.Rows[row].Cells[1].Value);
                                            stringBuilder.Append(options.Title ? "," : options.Website ? "," : "");
                                        }
                                        if (options.Title)
                                        {
                                            stringBuilder.Append(dataGridView.Rows[row].Cells[2].Value);
                                            stringBuilder.Append(options.Website ? "," : "");
                                        }
                                        if (options.Website)
                                        {
                                            stringBuilder.Append(dataGridView.Rows[row].Cells[3].Value);
                                        }
                                        stringBuilder.AppendLine("");
                                        // This branch flushes on the same rule: every 101 rows,
                                        // then once more after the loop.
                                        if (++pending > 100)
                                        {
                                            streamWriter.Write(stringBuilder);
                                            stringBuilder.Clear();
                                            pending = 0;
                                        }
                                    }
                                }
                                streamWriter.Write(stringBuilder);
                                stringBuilder.Clear();
                                streamWriter.Close();
                            }
                        }
                        finally
                        {
                            // The finally block disposes the writer even when a row throws partway
                            // through, so the file handle is released before the catch shows the
                            // error.
                            streamWriter?.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The workbook export ExportContacts runs for an .xlsx name: the chosen columns, a header
        /// row, then the kept rows one under another.
        /// </summary>
        private void WriteWorkbook(SaveFileDialog saveFileDialog)
        {
            int serial = 0;
            // The sheet row of the last row written: row 1 is the header.
            int sheetRow = 1;
            try
            {
                // Excel is started through COM interop. Excel must be installed, and any failure
                // in this method is reported with a plain message box.
                var excel = new Microsoft.Office.Interop.Excel.Application();
                var workbook = excel.Workbooks.Add(Missing.Value);
                Worksheet sheet = ((dynamic)workbook.ActiveSheet);
                var cells = sheet.Cells;
                // The whole sheet is set to the Text format "@" before any values are written.
                // This keeps contact values such as numbers with leading zeros as they were typed,
                // instead of letting Excel convert them.
                cells.NumberFormat = "@";
                excel.Visible = true;
                sheet.Name = "Contact List";
                var column = 1;
                // widths holds one entry per output column, A to D. Entries for columns that no
                // checked option fills stay 0.
                var widths = new[]
                {
                    0,
                    0,
                    0,
                    0
                };
                // column advances only past checked options, so output columns are packed to the
                // left. Example: Contact and Website give A = contact (35) and B = website (50),
                // with widths {35, 50, 0, 0}.
                if (options.Serial)
                {
                    widths[column - 1] = 10;
                    sheet.Cells[1, column++] = "Sr#";
                }
                if (options.Contact)
                {
                    widths[column - 1] = 35;
                    sheet.Cells[1, column++] = dataGridView.Columns[1].HeaderText;
                }
                if (options.Title)
                {
                    widths[column - 1] = 35;
                    sheet.Cells[1, column++] = dataGridView.Columns[2].HeaderText;
                }
                if (options.Website)
                {
                    widths[column - 1] = 50;
                    sheet.Cells[1, column] = dataGridView.Columns[3].HeaderText;
                }
                // The loop stops one row short of Rows.Count, so the grid's last row is never
                // written.
                for (var row = 0; row < dataGridView.Rows.Count - 1; row++)
                {
                    // A row is kept when column 1 is not null, column 2 or column 3 is not empty,
                    // and IsKindExported accepts column 4's kind.
                    if (dataGridView.Rows[row].Cells[1].Value != null && (!(dataGridView.Rows[row].Cells[2].Value.Equals("")) || !(dataGridView.Rows[row].Cells[3].Value.Equals(""))) && IsKindExported(Convert.ToInt32(dataGridView.Rows[row].Cells[4].Value)))
                    {
                        column = 1;
                        // Kept rows go one under another, as in the text export; the serial
                        // number starts at 0.
                        sheetRow++;
                        if (options.Serial)
                        {
                            sheet.Cells[sheetRow, column++] = serial++.ToString();
                        }
                        if (options.Contact)
                        {
                            sheet.Cells[sheetRow, column++] = dataGridView.Rows[row].Cells[1].Value?.ToString() ?? "";
                        }
                        if (options.Title)
                        {
                            sheet.Cells[sheetRow, column++] = dataGridView.Rows[row].Cells[2].Value?.ToString() ?? "";
                        }
                        if (options.Website)
                        {
                            sheet.Cells[sheetRow, column] = dataGridView.Rows[row].Cells[3].Value?.ToString() ?? "";
                        }
                    }
                }
                // The header row is made bold. Then columns A to D are each given their width from
                // widths in order.
                Range range = sheet.Rows[1];
                range.Font.Bold = true;
                column = 0;
                range = sheet.Range["A:A"];
                // A column whose width is 0 is hidden in Excel. Unused columns among A to D
                // therefore do not show.
                range.EntireColumn.ColumnWidth = widths[column++];
                range = sheet.Range["B:B"];
                range.EntireColumn.ColumnWidth = widths[column++];
                range = sheet.Range["C:C"];
                range.EntireColumn.ColumnWidth = widths[column++];
                range = sheet.Range["D:D"];
                range.EntireColumn.ColumnWidth = widths[column];
                // xlOpenXMLWorkbook saves the file as .xlsx. The name comes from the dialog as
                // typed, untrimmed.
                workbook.SaveAs(saveFileDialog.FileName, XlFileFormat.xlOpenXMLWorkbook, Missing.Value, Missing.Value, false, false, XlSaveAsAccessMode.xlNoChange, XlSaveConflictResolution.xlUserResolution, true, Missing.Value, Missing.Value, Missing.Value);
                workbook.Saved = true;
                // Saved is set to true and Close is passed 0, so the workbook closes without a
                // second save prompt.
                workbook.Close(0, Missing.Value, Missing.Value);
                excel.Quit();
                // ReleaseObject is given each COM object after Quit. Release here lets the Excel
                // process exit.
                ReleaseObject(excel);
                ReleaseObject(workbook);
                ReleaseObject(sheet);
                ReleaseObject(range);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Enables every command listed below, or disables all of them when called with false.
        /// Invoke waits until the UI thread has applied the change.
        /// </summary>
        private void EnableCommands(bool enable = true)
        {
            try
            {
                // Runs on mainToolStrip's UI thread, so this can be called from worker threads.
                // Errors, for example when the form is already disposed, are ignored.
                mainToolStrip.Invoke(new MethodInvoker(delegate
                {
                    startSearch.Enabled = enable;
                    saveResults.Enabled = enable;
                    clearResults.Enabled = enable;
                    filterResults.Enabled = enable;
                    fs.Enabled = enable;
                    loadSavedButton.Enabled = enable;
                    logButton.Enabled = enable;
                    optionsButton.Enabled = enable;
                    exportMenuItem.Enabled = enable;
                    optionsMenuItem.Enabled = enable;
                    filtersMenuItem.Enabled = enable;
                    loadAutoSavedMenuItem.Enabled = enable;
                    registerMenuItem.Enabled = enable;
                }));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks before clearing the grid. ClearCrawlHistory is called afterwards whether or not the
        /// user said Yes, so its own question follows in both cases.
        /// </summary>
        private void ClearContacts(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure to clear the Contacts list?", "Top Lead Extractor ", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                dataGridView.Rows.Clear();
                // The dictionaries are replaced with new ones rather than cleared. After this,
                // AddContactRow's duplicate check accepts contacts that were seen before.
                cdExtractedResult = new ConcurrentDictionary<string, object>();
                cdExtractedPages = new ConcurrentDictionary<string, object>();
                newRowIndex = 0;
                // The grid autosave starts again from the first row.
                autoSavedRowCount = 0;
            }
            ClearCrawlHistory(null, null);
        }

        private void CloseWindow(object sender, EventArgs e)
        {
            Close();
        }

        private void ShowHelpFile(object sender, EventArgs e)
        {
            try
            {
                // The help file path is relative, so it is resolved against the current working
                // directory. Any failure only shows the file name in an error box.
                Help.ShowHelp(this, "Help.chm");
            }
            catch (Exception)
            {
                MessageBox.Show("Help.chm", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Applies the filter dialog in two passes. The first pass removes rows whose contact
        /// matches a filter entry. The second pass deletes the character filter strings from
        /// matching contacts. Both passes run only after the dialog returns OK.
        /// </summary>
        private void FilterContacts(object sender, EventArgs e)
        {
            if (filterForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The first pass is skipped when RunTimeFilters returns null, and the second pass when
            // RunTimeCharFilters returns null or an empty list.
            var filters = filterForm.RunTimeFilters();
            var charFilters = filterForm.RunTimeCharFilters();
            if (filters != null)
            {
                var rowCount = dataGridView.Rows.Count;
                // rowCount is read once and decremented on each removal, so the loop bound follows
                // the shrinking grid.
                for (var i = 0; i < rowCount; i++)
                {
                    if (dataGridView.Rows[i].Cells[1].Value != null)
                    {
                        // Matching ignores case here. 0 tests whether the contact contains the
                        // entry, 1 whether it equals the entry, 2 whether it starts with it. Rows
                        // that match nothing are skipped by continue.
                        switch (filterForm.DontShowMatch)
                        {
                            case 0:
                                {
                                    if (!filters.Any(item => dataGridView.Rows[i].Cells[1].Value.ToString().ToLower().Contains(item.ToLower())))
                                    {
                                        continue;
                                    }
                                    break;
                                }
                            case 1:
                                {
                                    if (!filters.Any(item => item.ToLower().Equals(dataGridView.Rows[i].Cells[1].Value.ToString().ToLower())))
                                    {
                                        continue;
                                    }
                                    break;
                                }
                            case 2:
                                {
                                    if (!filters.Any(item => dataGridView.Rows[i].Cells[1].Value.ToString().ToLower().StartsWith(item.ToLower())))
                                    {
                                        continue;
                                    }
                                    break;
                                }
                        }
                        // After RemoveAt, the next row moves into index i. i-- makes the loop look
                        // at it next. Example: removing row 3 moves the old row 4 to 3, and 3 is
                        // checked again.
                        dataGridView.Rows.RemoveAt(i);
                        rowCount--;
                        i--;
                    }
                }
            }
            // A null or empty character filter list ends the method here.
            if (charFilters == null || charFilters.Count <= 0)
            {
                return;
            }
            var rowCount2 = dataGridView.Rows.Count;
            for (var j = 0; j < rowCount2; j++)
            {
                if (dataGridView.Rows[j].Cells[1].Value != null)
                {
                    var text = dataGridView.Rows[j].Cells[1].Value.ToString();
                    switch (filterForm.RemoveCharMatch)
                    {
                        case 0:
                            // Unlike the first pass, these tests are case-sensitive.
                            // RemoveCharMatch picks contains, equals or starts-with in the same 0,
                            // 1, 2 order.
                            if (!charFilters.Any(text.Contains))
                            {
                                continue;
                            }
                            break;
                        case 1:
                            if (!charFilters.Any(text.Equals))
                            {
                                continue;
                            }
                            break;
                        case 2:
                            if (!charFilters.Any(text.StartsWith))
                            {
                                continue;
                            }
                            break;
                    }
                    // Every filter string is removed from the text in list order, not only the
                    // entry that matched. Example: filters "(" and ")" turn "(555)" into "555".
                    text = charFilters.Aggregate(text, (current, item) => current.Replace(item, ""));
                    dataGridView[1, j].Value = text;
                }
            }
        }

        /// <summary>
        /// Runs only when bo.Activate() returns 1. It then hides fs and fv, sets cr to dc, and
        /// starts dt if it is not already running.
        /// </summary>
        private void C9AA1(object sender, EventArgs e)
        {
            if (bo.Activate() != 1)
            {
                return;
            }
            fs.Visible = false;
            fv.Visible = false;
            // SaveProcessedLink and SaveData both return at once unless cr equals dc, so this
            // assignment lets their autosaves run.
            cr = dc;
            dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            // The IsBusy check stops RunWorkerAsync from being called while dt is already running,
            // which BackgroundWorker does not allow.
            if (!dt.IsBusy)
            {
                dt.RunWorkerAsync();
            }
        }

        private void ShowAbout(object sender, EventArgs e)
        {
            new AboutForm(false, ProductVersion).ShowDialog();
        }

        private void ClearCrawlHistory(object sender, EventArgs e)
        {
            if (MessageBox.Show("Would you like to clear the history of crawled pages?" + Environment.NewLine + Environment.NewLine + "Note:- If you clear crawled pages history then already crawled pages will again be crawled on your new search.", "Top Lead Extractor ", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Dropping visitedUrls and pendingPages makes pages that were already visited
                // eligible to be crawled again.
                visitedUrls = new ConcurrentDictionary<string, object>();
                pendingPages = null;
            }
        }

        private void ShadeCheckedEngine(object sender, ItemCheckedEventArgs e)
        {
            // Checked engines are shaded PowderBlue and unchecked ones Azure, so the colour shows
            // each item's state.
            e.Item.BackColor = (e.Item.Checked ? Color.PowderBlue : Color.Azure);
        }

        private void ToggleSelectedEngine(object sender, MouseEventArgs e)
        {
            if (lvSearchEngines.SelectedItems.Count > 0)
            {
                // A mouse event flips the checked state of the first selected engine. Nothing
                // happens when no item is selected.
                lvSearchEngines.SelectedItems[0].Checked = !lvSearchEngines.SelectedItems[0].Checked;
            }
        }

        private void DrawRowNumber(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // Each row shows its 1-based number, drawn 10 pixels right and 4 pixels down from
                // the row's top-left corner. Drawing errors are ignored.
                e.Graphics.DrawString((e.RowIndex + 1).ToString(), e.InheritedRowStyle.Font, rowNumberBrush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 4);
            }
            catch (Exception)
            {
            }
        }

        private void OpenLog(object sender, EventArgs e)
        {
            if (File.Exists("log.txt"))
            {
                // log.txt is looked up in the current working directory and opened in Notepad.
                Process.Start("notepad.exe", "log.txt");
            }
            else
            {
                MessageBox.Show("log file not found.");
            }
        }

        private void LoadLastSession(object sender, EventArgs e)
        {
            // LoadAutoSaveData runs on its own thread while LoadSearchSettings continues on the
            // calling thread.
            new Thread(LoadAutoSaveData).Start();
            LoadSearchSettings();
        }

        /// <summary>
        /// Appends one link per line to LinksProcessed.dat while autosave and saving of fetched
        /// links are both on. Every error is ignored.
        /// </summary>
        private void SaveProcessedLink(string link)
        {
            try
            {
                if (cr != dc)
                {
                    return;
                }
                if (!autoSettings.AutoSave || !autoSettings.bSaveFetchedLinks)
                {
                    return;
                }
                // The writer is kept open between calls and opened in append mode. Reopening it
                // after a close therefore continues the same file.
                if (linksWriter == null)
                {
                    linksWriter = new StreamWriter(File.Open(GetTempFilePath("LinksProcessed.dat"), FileMode.Append), Encoding.UTF8);
                }
                if (linksWriter == null)
                {
                    return;
                }
                var stringBuilder = new StringBuilder();
                stringBuilder.Append(link);
                stringBuilder.AppendLine("");
                linksWriter.Write(stringBuilder);
                linksWriter.Flush();
                stringBuilder.Clear();
                // The check runs before linkWriteCount is incremented. The writer is closed after
                // the 22nd write of each cycle (count 21 > 20), and the count goes back to 0.
                if (linkWriteCount++ > 20)
                {
                    linksWriter.Close();
                    linksWriter = null;
                    linkWriteCount = 0;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends grid rows added since the last run to GridData.csv, then overwrites stats.dat
        /// with the current counters. It does nothing unless cr equals dc and grid autosave is on.
        /// </summary>
        private void SaveData()
        {
            try
            {
                if (cr != dc)
                {
                    return;
                }
                if (!autoSettings.AutoSave || !autoSettings.bAutoSaveGrid)
                {
                    return;
                }
                // gridSaveRunning guards against overlapping runs. It must be reset on every exit
                // path, which is why the catch clears it too.
                if (gridSaveRunning)
                {
                    return;
                }
                gridSaveRunning = true;
                if (gridWriter == null)
                {
                    gridWriter = new StreamWriter(File.Open(GetTempFilePath("GridData.csv"), FileMode.Append), Encoding.UTF8);
                }
                // If File.Open fails it throws, so this null branch returns with gridSaveRunning
                // still set.
                if (gridWriter == null)
                {
                    return;
                }
                var stringBuilder = new StringBuilder();
                var pending = 0;
                // autoSavedRowCount marks the first grid row not yet written, so each autosave
                // appends only new rows to GridData.csv. After the loop it moves forward to the
                // current end, not counting the new-entry row.
                for (var i = autoSavedRowCount; i < dataGridView.Rows.Count - 1; i++)
                {
                    // Only rows with an image in column 0 are written. AddContactRow sets this
                    // column on every row it inserts.
                    if (dataGridView.Rows[i].Cells[0].Value != null)
                    {
                        // Commas become semicolons and line breaks are removed, so each record
                        // stays one line of four comma-separated fields: contact, title, URL,
                        // kind.
                        stringBuilder.Append(dataGridView.Rows[i].Cells[1].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
                        stringBuilder.Append(",");
                        stringBuilder.Append(dataGridView.Rows[i].Cells[2].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
                        stringBuilder.Append(",");
                        stringBuilder.Append(dataGridView.Rows[i].Cells[3].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
                        stringBuilder.Append(",");
                        stringBuilder.Append(dataGridView.Rows[i].Cells[4].Value.ToString().Replace(',', ';').Replace(Environment.NewLine, ""));
                        stringBuilder.AppendLine("");
                        pending++;
                        // The buffer is written once pending exceeds iAutoSaveNumRecords. Example:
                        // with a setting of 50, a write happens after every 51 rows.
                        if (pending > autoSettings.iAutoSaveNumRecords)
                        {
                            gridWriter.Write(stringBuilder);
                            stringBuilder.Clear();
                            pending = 0;
                        }
                    }
                }
                gridWriter.Write(stringBuilder);
                // The writer is closed and set to null at the end of every run, so the next run
                // opens GridData.csv again in append mode.
                gridWriter.Close();
                gridWriter = null;
                stringBuilder.Clear();
                // Example: if the grid has 11 rows and autoSavedRowCount was 7, rows 7 to 9 are
                // written and the count becomes 10. The next run then starts at row 10.
                autoSavedRowCount = dataGridView.Rows.Count - 1;
                // FileMode.Create replaces stats.dat each time, so it holds only the latest
                // counters.
                using (var streamWriter = new StreamWriter(File.Open(GetTempFilePath("stats.dat"), FileMode.Create), Encoding.UTF8))
                {
                    stringBuilder = new StringBuilder();
                    // The five label texts are joined with ";" in a fixed order: queue, waiting,
                    // pages crawled, contacts, URLs found. Example: "12;3;40;55;80".
                    string[] stats = new[]
                    {
                        lblQueueValue.Text,
                        ";",
                        lblWaitingValue.Text,
                        ";",
                        lblPagesCrawledValue.Text,
                        ";",
                        lblContactsValue.Text,
                        ";",
                        lblUrlsFoundValue.Text
                    };
                    stringBuilder.Append(string.Concat(stats));
                    streamWriter.Write(stringBuilder);
                    stringBuilder.Clear();
                    streamWriter.Close();
                }
                gridSaveRunning = false;
            }
            catch (Exception ex)
            {
                gridSaveRunning = false;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adds an extracted contact to the grid unless the same key is already recorded. It can be
        /// called from any thread. Every error is ignored.
        /// </summary>
        private void AddContactRow(int image, string contact, string pageTitle, string pageUrl)
        {
            try
            {
                // The lock on resultLock makes the duplicate check and the row insert one step for
                // concurrent callers. Without it, two threads could both pass TryAdd and insert in
                // an interleaved order.
                lock (resultLock)
                {
                    // All kinds share one dictionary of keys. An image value outside 0 to 8
                    // matches no case, skips the duplicate check and is always inserted.
                    switch (image)
                    {
                        case 0:
                            if (!cdExtractedResult.TryAdd(contact.ToLower(), null))
                            {
                                return;
                            }
                            break;
                        case 1:
                            // Kinds 1 and 3 are keyed by their digits only, so differently
                            // formatted forms count as one. Example: "(020) 123-456" and
                            // "020123456" both give the key "020123456". The other kinds are keyed
                            // by their lower-cased text.
                            if (!cdExtractedResult.TryAdd(Regex.Replace(contact, "[^0-9]", ""), null))
                            {
                                return;
                            }
                            break;
                        case 2:
                            if (!cdExtractedResult.TryAdd(contact.ToLower(), null))
                            {
                                return;
                            }
                            break;
                        case 3:
                            if (!cdExtractedResult.TryAdd(Regex.Replace(contact, "[^0-9]", ""), null))
                            {
                                return;
                            }
                            break;
                        case 4:
                            if (!cdExtractedResult.TryAdd(contact.ToLower(), null))
                            {
                                return;
                            }
                            break;
                        case 5:
                            if (!cdExtractedResult.TryAdd(contact.ToLower(), null))
                            {
                                return;
                            }
                            break;
                        case 6:
                            if (!cdExtractedResult.TryAdd(contact.ToLower(), null))
                            {
                                return;
                            }
                            break;
                        case 7:
                            if (!cdExtractedResult.TryAdd(contact.ToLower(), null))
                            {
                                return;
                            }
                            break;
                        case 8:
                            if (!cdExtractedResult.TryAdd(contact.ToLower(), null))
                            {
                                return;
                            }
                            break;
                    }
                    // Invoke runs the insert on the grid's UI thread and waits for it, all while
                    // resultLock is still held.
                    dataGridView.Invoke(new MethodInvoker(delegate
                    {
                        // The new row goes at RowCount - 1, just above the grid's last row, so
                        // that last row always stays at the bottom.
                        newRowIndex = dataGridView.RowCount - 1;
                        dataGridView.Rows.Insert(newRowIndex);
                        dataGridView[0, newRowIndex].Value = ilContacts.Images[image];
                        dataGridView[1, newRowIndex].Value = contact;
                        dataGridView[2, newRowIndex].Value = pageTitle;
                        dataGridView[3, newRowIndex].Value = pageUrl;
                        // The image index is also stored as a value in column 4. The export
                        // filters read it back through IsKindExported(Convert.ToInt32(...)).
                        dataGridView[4, newRowIndex].Value = image;
                        // An empty pageUrl adds no host. Any other URL has its host recorded in
                        // cdExtractedPages.
                        if (pageUrl != "")
                        {
                            cdExtractedPages.TryAdd(new Uri(pageUrl.Contains("://") ? pageUrl : "http://" + pageUrl).Host, null);
                        }
                    }));
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
