/*
 * Handles the result grid's toolbar actions: exporting rows to Excel, text or comma-separated
 * files, clearing and filtering rows, moving the result log into a timestamped backup,
 * registration and server checks, and drawing row numbers. Export reads its choices from
 * exportDialog. IsColumnExportable filters each row by the numeric kind in grid column 2, and grid
 * columns 1 to 3 carry the three exportable values throughout. GetRowExportValues is public and
 * numbers rows with the shared exportRowNumber counter, which ExportResults resets to 1 before
 * handing the form to ExcelExport. ShowRegistrationDialog runs CheckForUpdates after an OK; that
 * check can retry once in its second mode, clear errorMessage, which ExportResults reads, and
 * disable the UI through UpdateUiState.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.Windows.Forms;
using LinkProcessorLeadLib;
using LorbeRen;

public partial class BrowserForm : Form, CefSharp.IRequestHandler
{
    /// <summary>
    /// Returns true only when the whole string parses as a 64-bit signed integer under the current
    /// culture. For example, "-42" gives true, while null, empty text, "1.5" and values beyond
    /// long's range give false.
    /// </summary>
    bool IsNumeric(string str)
    {
        try
        {
            long number = 0;
            return long.TryParse(str, out number);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Moves the result log aside under a name made from the backup prefix and the log's last-write
    /// time in year, month, day, hour, minute, second order, then prunes old backups. The folder is
    /// found by cutting the log's file name out of its full path, so every name here is resolved in
    /// that same folder. Returns true when there is no log to move or the move succeeded, and false
    /// on any exception.
    /// </summary>
    bool BackupResultFile()
    {
        try
        {
            string path = GetDataFilePath(UiText.ResultLogFileName).Replace(UiText.ResultLogFileName, "");
            if (File.Exists(path + UiText.ResultLogFileName))
            {
                // The stamp comes from the file's last write, not the current clock, so the backup
                // name records when the log was last filled.
                DateTime lastWrite = File.GetLastWriteTime(path + UiText.ResultLogFileName);
                // Creates the backup folder before the move when it does not exist yet.
                if (!Directory.Exists(path + UiText.BackupFolderName))
                {
                    Directory.CreateDirectory(path + UiText.BackupFolderName);
                }
                // Each part is left-padded with zeros, so month 7 and hour 9 become 07 and 09 and
                // the names sort by time. File.Move throws when a file with that name already
                // exists, and the catch below turns that into false.
                File.Move(path + UiText.ResultLogFileName, path + UiText.BackupFilePrefix + lastWrite.Year.ToString().PadLeft(4, '0') + lastWrite.Month.ToString().PadLeft(2, '0') + lastWrite.Day.ToString().PadLeft(2, '0') + lastWrite.Hour.ToString().PadLeft(2, '0') + lastWrite.Minute.ToString().PadLeft(2, '0') + lastWrite.Second.ToString().PadLeft(2, '0') + UiText.TxtExtension);
                // Pruning runs only after a successful move.
                DeleteOldBackups();
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Deletes files in the backup folder that match the text-file pattern and were last written
    /// more than 30 days ago. A file 30.5 days old is removed, and one exactly 30 days old stays.
    /// An error such as a locked file ends the loop early and is only written to the console, so
    /// the caller never sees it.
    /// </summary>
    void DeleteOldBackups()
    {
        try
        {
            string path = GetDataFilePath(UiText.ResultLogFileName).Replace(UiText.ResultLogFileName, "");
            // With no backup folder there is nothing to prune.
            if (!Directory.Exists(path + UiText.BackupFolderName))
            {
                return;
            }
            DirectoryInfo myDir = new DirectoryInfo(path + UiText.BackupFolderName);
            foreach (FileInfo f in myDir.GetFiles(UiText.TxtFilePattern).Where(f => (DateTime.Now - f.LastWriteTime).TotalDays > 30))
            {
                f.Delete();
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(UiText.DeleteBackupsErrorFormat, ex.ToString());
        }
    }

    /// <summary>
    /// mode comes from grid column 2, where AddPageIfNew puts the kind. The every-kind box
    /// exports every mode, and unknown modes return false. If reading the dialog throws, the error
    /// is shown and the row is treated as exportable.
    /// </summary>
    bool IsColumnExportable(int mode)
    {
        try
        {
            if (exportDialog.DoEveryKind)
            {
                return true;
            }
            // Kinds 0 to 9 map one-to-one onto the ten per-kind check boxes. For example, kind 3
            // is exported only when DoKind3 is set.
            switch (mode)
            {
                case 0:
                    return exportDialog.DoKind0;

                case 1:
                    return exportDialog.DoKind1;

                case 2:
                    return exportDialog.DoKind2;

                case 3:
                    return exportDialog.DoKind3;

                case 4:
                    return exportDialog.DoKind4;

                case 5:
                    return exportDialog.DoKind5;

                case 6:
                    return exportDialog.DoKind6;

                case 7:
                    return exportDialog.DoKind7;

                case 8:
                    return exportDialog.DoKind8;

                case 9:
                    return exportDialog.DoKind9;
            }
            return false;
        }
        catch (Exception x)
        {
            MessageBox.Show(UiText.ErrorCode1047 + x.StackTrace + UiText.InnerError + x.Source);
        }
        return true;
    }

    /// <summary>
    /// Builds the exported cells for one grid row in a fixed order: serial, then column 1, column 2
    /// and column 3. Only the parts whose boxes are ticked in exportDialog are included. An empty
    /// list means the row is skipped, either because column 1 is null or because its kind is not
    /// exportable.
    /// </summary>
    public List<string> GetRowExportValues(int CurrentRowId)
    {
        List<string> lsXLRowToInsert = new List<string>();

        if (resultGrid.Rows[CurrentRowId].Cells[1].Value == null) { return lsXLRowToInsert; }
        // A null column 2 converts to kind 0, so such rows follow the kind-0 box.
        if (!(IsColumnExportable(Convert.ToInt32(resultGrid.Rows[CurrentRowId].Cells[2].Value))))
        {
            return lsXLRowToInsert; // Dont save
        }
        // The serial uses exportRowNumber and then advances it. Skipped rows use no number, so
        // serials stay consecutive: if rows 0, 2 and 3 are exported and row 1 is skipped, they get
        // 1, 2 and 3.
        if (exportDialog.bChkSerial)
        {
            lsXLRowToInsert.Add(exportRowNumber.ToString());
            ++exportRowNumber;
        }
        if (exportDialog.bChkWebSite)
        {
            // Every match of the control-character pattern is removed from each value before the
            // value is added.
            lsXLRowToInsert.Add(Regex.Replace(resultGrid.Rows[CurrentRowId].Cells[1].Value != null ? resultGrid.Rows[CurrentRowId].Cells[1].Value.ToString() : "", UiText.ControlCharsPattern, string.Empty));
        }
        if (exportDialog.bChkEmail)
        {
            lsXLRowToInsert.Add(Regex.Replace(resultGrid.Rows[CurrentRowId].Cells[2].Value != null ? resultGrid.Rows[CurrentRowId].Cells[2].Value.ToString() : "", UiText.ControlCharsPattern, string.Empty));
        }
        if (exportDialog.bChkPhNo)
        {
            lsXLRowToInsert.Add(Regex.Replace(resultGrid.Rows[CurrentRowId].Cells[3].Value != null ? resultGrid.Rows[CurrentRowId].Cells[3].Value.ToString() : "", UiText.ControlCharsPattern, string.Empty));
        }
        // The status label changes only at row indexes 0, 10, 20 and so on, at most once per ten
        // rows.
        if (CurrentRowId % 10 == 0)
        {
            busyLabel.Text = UiText.WritingFileStatus + Environment.NewLine + UiText.RowLabel + CurrentRowId.ToString();
        }
        return lsXLRowToInsert;
    }

    /// <summary>
    /// Runs the whole export: licence and session checks, the column dialog, the save dialog, then
    /// one of three writers chosen by the file name. The Excel extension goes to ExcelExport, the
    /// text extension gives fixed-width lines without a header, and any other name gets
    /// comma-separated lines with a header. Each refusal shows a message box, or nothing when a
    /// dialog is cancelled, and returns before any file is opened.
    /// </summary>
    void ExportResults(object sender, EventArgs e)
    {
        try
        {
            // The trial check is skipped while an export is running. When it fails, a stored
            // errorMessage is shown in place of the generic registration prompt.
            if (!exportRunning && IsTrialExpired(0))
            {
                if (errorMessage != "")
                {
                    MessageBox.Show(this.Parent, errorMessage, UiText.cErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                MessageBox.Show(this.Parent, UiText.cRegisterMsg + Environment.NewLine + UiText.cRegisterMsg2, UiText.cRegisterCaption);
                return;
            }
            // Fewer than two grid rows counts as nothing to export.
            if (resultGrid.RowCount < 2)
            {
                MessageBox.Show(UiText.NoResultsToExportText);
                return;
            }
            if (exportRunning)
            {
                MessageBox.Show(this.Parent, UiText.ExportRunningText, UiText.ExportRunningCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // CheckGridVals must return the active session id. Any other value blocks the export.
            if (!exportRunning && crawler2.CheckGridVals() != activeSessionId)
            {
                MessageBox.Show(this.Parent, UiText.cInvalidSession, UiText.cInvalidSessionCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // While the paste button is visible, export first hides it, copies state from crawler2
            // into allDoneMessage, lastUrl and rowCount, and starts crawlWorker. RunWorkerAsync
            // throws on a BackgroundWorker that is already busy, so the IsBusy check is needed.
            if (pasteButton.Visible)
            {
                pasteButton.Visible = false;
                allDoneMessage = crawler2.xAllDone;
                lastUrl = crawler2.GetWorkerProc();
                rowCount = activeSessionId;
                toolSeparator.Visible = false;
                resultGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                if (!crawlWorker.IsBusy)
                {
                    crawlWorker.RunWorkerAsync();
                }
            }
            if (exportDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The dialog returns silently when no column is selected.
            if (!exportDialog.bChkWebSite && !exportDialog.bChkEmail && !exportDialog.bChkPhNo && !exportDialog.bChkSerial)
            {
                return;
            }
            SaveFileDialog sf = new SaveFileDialog
            {
                Filter = UiText.ExportFormatsFilter,
                FilterIndex = exportFilterIndex,
                RestoreDirectory = true
            };
            if (sf.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // A changed format choice is written to the settings file, so the next save dialog
            // opens on the same format.
            if (sf.FilterIndex != exportFilterIndex)
            {
                exportFilterIndex = sf.FilterIndex;
                crawler2.WriteConfig(UiText.ExportIniSection, UiText.ExportFilterIndexKey, exportFilterIndex.ToString(), GetSharedFilePath(UiText.SettingsIniPath));
            }
            // jIncr numbers rows in the text and comma-separated writers and starts at 0. The
            // Excel path numbers from exportRowNumber, which starts at 1.
            int jIncr = 0;
            // The name is lowercased and trimmed before the test, so "Out.XLSX " with a trailing
            // space still counts as Excel.
            if (sf.FileName.ToLower().Trim().EndsWith(UiText.XlsxExtension))
            {
                try
                {
                    // The label is centred in its parent. A 400-pixel-wide parent and a 100-pixel
                    // label give Left = 150.
                    busyLabel.Invoke((MethodInvoker)delegate
                    {
                        // Running on the UI thread
                        busyLabel.Left = (busyLabel.Parent.Width - busyLabel.Width) / 2;
                        busyLabel.Top = (busyLabel.Parent.Height - busyLabel.Height) / 2;
                        busyLabel.Text = UiText.SavingExcelStatus;
                        busyLabel.Visible = true;
                        busyLabel.BringToFront();
                    });
                    // Reset before CreateExcelDoc so serials in this export start at 1.
                    exportRowNumber = 1;
                    // Headers follow the same order as GetRowExportValues: serial, then the grid's
                    // own header texts for columns 1, 2 and 3.
                    List<string> headers = new List<string>();
                    if (exportDialog.bChkSerial)
                    {
                        headers.Add(UiText.RowNumberHeader);
                    }
                    if (exportDialog.bChkWebSite)
                    {
                        headers.Add(resultGrid.Columns[1].HeaderText);
                    }
                    if (exportDialog.bChkEmail)
                    {
                        headers.Add(resultGrid.Columns[2].HeaderText);
                    }
                    if (exportDialog.bChkPhNo)
                    {
                        headers.Add(resultGrid.Columns[3].HeaderText);
                    }
                    ExcelExport exp = new ExcelExport();
                    // A non-empty return value is shown in a message box after the busy label is
                    // hidden. An empty string shows nothing.
                    string checkVal = exp.CreateExcelDoc(sf.FileName, headers, resultGrid.Rows.Count, this);

                    busyLabel.Invoke((MethodInvoker)delegate
                    {
                        // Running on the UI thread
                        busyLabel.Visible = false;
                        busyLabel.Text = UiText.PleaseWait;
                    });
                    if (checkVal != "")
                    {
                        MessageBox.Show(checkVal);
                    }
                    return;
                }
                catch (Exception ex)
                {
                    // On any exception the label is hidden, its text is set to the error status,
                    // and the exception message is shown.
                    busyLabel.Invoke((MethodInvoker)delegate
                    {
                        // Running on the UI thread
                        busyLabel.Visible = false;
                        busyLabel.Text = UiText.ErrorStatus;
                    });
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            // The file is created or truncated. With the UTF-8 option the writer uses
            // Encoding.UTF8, which writes a byte order mark. Otherwise StreamWriter's default
            // UTF-8 encoding is used, which writes none.
            using (StreamWriter outputFile = (exportDialog.bIsWriteUTF8 ? new StreamWriter(File.Open(sf.FileName.Trim(), FileMode.Create), Encoding.UTF8) : new StreamWriter(File.Open(sf.FileName.Trim(), FileMode.Create))))
            {
                int count = resultGrid.Rows.Count;
                StringBuilder theString = new StringBuilder();
                int iCountTmp = 0;
                if (sf.FileName.ToLower().EndsWith(UiText.TxtExtension))
                {
                    theString.Clear();
                    for (int i = 0; i < count; i++)
                    {
                        if (resultGrid.Rows[i].Cells[1].Value != null)
                        {
                            // Rows whose column 1 is the empty string and whose column 3 is empty
                            // or null are skipped. Rows with a null column 1 never reach this
                            // test.
                            if (resultGrid.Rows[i].Cells[1].Value.Equals("") && Convert.ToString(resultGrid.Rows[i].Cells[3].Value) == "")
                            {
                                continue;
                            }
                            // Kind filtering is the same as in GetRowExportValues.
                            if (!IsColumnExportable(Convert.ToInt32(resultGrid.Rows[i].Cells[2].Value)))
                            {
                                continue;
                                // Dont save
                            }
                            if (exportDialog.bChkSerial)
                            {
                                theString.Append(jIncr++.ToString());
                                // A separator follows a field only when a later field is selected,
                                // so no line ends with a trailing separator.
                                theString.Append(exportDialog.bChkWebSite ? UiText.Space : exportDialog.bChkEmail ? UiText.Space : exportDialog.bChkPhNo ? UiText.Space : "");
                            }
                            if (exportDialog.bChkWebSite)
                            {
                                // Column 1 is padded to 50 characters and column 2 to 100.
                                // PadRight never shortens text, so a longer value pushes the later
                                // fields to the right.
                                theString.Append(resultGrid.Rows[i].Cells[1].Value.ToString().PadRight(50, ' '));
                                theString.Append(exportDialog.bChkEmail ? UiText.Space : exportDialog.bChkPhNo ? UiText.Space : "");
                            }
                            if (exportDialog.bChkEmail)
                            {
                                theString.Append(Convert.ToString(resultGrid.Rows[i].Cells[2].Value).PadRight(100, ' '));
                                theString.Append(exportDialog.bChkPhNo ? UiText.Space : "");
                            }
                            if (exportDialog.bChkPhNo)
                            {
                                theString.Append(resultGrid.Rows[i].Cells[3].Value);
                            }
                            theString.AppendLine("");
                            ++iCountTmp;
                            // The counter is tested after it is incremented and must exceed 100.
                            // The buffer is therefore written and cleared after every 101 lines,
                            // which keeps memory bounded for large grids.
                            if (iCountTmp > 100)
                            {
                                outputFile.Write(theString);
                                theString.Clear();
                                iCountTmp = 0;
                            }
                        }
                    }
                    // Writes whatever remains after the last full batch.
                    outputFile.Write(theString);
                    theString.Clear();
                    outputFile.Close();
                    MessageBox.Show(UiText.TextFileSavedText);
                    return;
                }
                // The comma-separated header uses fixed texts from UiText, not the grid header
                // texts used for Excel.
                if (exportDialog.bChkSerial)
                {
                    theString.Append(UiText.RowNumberHeader);
                    theString.Append(exportDialog.bChkWebSite ? "," : exportDialog.bChkEmail ? "," : exportDialog.bChkPhNo ? "," : "");
                }
                if (exportDialog.bChkWebSite)
                {
                    theString.Append(UiText.ContactColumnHeader);
                    theString.Append(exportDialog.bChkEmail ? "," : exportDialog.bChkPhNo ? "," : "");
                }
                if (exportDialog.bChkEmail)
                {
                    theString.Append(UiText.KindColumnHeader);
                    theString.Append(exportDialog.bChkPhNo ? "," : "");
                }
                if (exportDialog.bChkPhNo)
                {
                    theString.Append(UiText.PageTitleColumnHeader);
                }
                theString.AppendLine("");
                for (int i = 0; i < count; i++)
                {
                    if (resultGrid.Rows[i].Cells[1].Value != null)
                    {
                        if (resultGrid.Rows[i].Cells[1].Value.Equals("") && Convert.ToString(resultGrid.Rows[i].Cells[3].Value) == "")
                        {
                            continue;
                        }
                        if (!IsColumnExportable(Convert.ToInt32(resultGrid.Rows[i].Cells[2].Value)))
                        {
                            continue/*Dont save*/;
                        }
                        if (exportDialog.bChkSerial)
                        {
                            theString.Append(jIncr++.ToString());
                            theString.Append(exportDialog.bChkWebSite ? "," : exportDialog.bChkEmail ? "," : exportDialog.bChkPhNo ? "," : "");
                        }
                        if (exportDialog.bChkWebSite)
                        {
                            // Values are appended as they are in the grid, without padding.
                            // Appending a null cell adds nothing.
                            theString.Append(resultGrid.Rows[i].Cells[1].Value);
                            theString.Append(exportDialog.bChkEmail ? "," : exportDialog.bChkPhNo ? "," : "");
                        }
                        if (exportDialog.bChkEmail)
                        {
                            theString.Append(resultGrid.Rows[i].Cells[2].Value);
                            theString.Append(exportDialog.bChkPhNo ? "," : "");
                        }
                        if (exportDialog.bChkPhNo)
                        {
                            theString.Append(resultGrid.Rows[i].Cells[3].Value);
                        }
                        theString.AppendLine("");
                        ++iCountTmp;
                        if (iCountTmp > 100)
                        {
                            outputFile.Write(theString);
                            theString.Clear();
                            iCountTmp = 0;
                        }
                    }
                }
                outputFile.Write(theString);
                theString.Clear();
                outputFile.Close();
                MessageBox.Show(UiText.FileSavedText);
            }
        }
        catch (Exception ex)
        {
            // Any exception from the checks, dialogs or writers ends here with its full text.
            MessageBox.Show(ex.ToString(), UiText.ExportErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    /// <summary>
    /// Switches the form between searching and idle, where true means searching. The helper's
    /// search-button update runs on the form's thread, then the paste button and control states are
    /// set on the tool strip's thread. Invoke blocks until each delegate finishes, so the two steps
    /// always run in that order.
    /// </summary>
    void SetBusyState(bool toggle = true)
    {
        BusyStateHelper helper = new BusyStateHelper { Owner = this, IsSearching = toggle };
        MethodInvoker mi = helper.SetSearchButtonState;
        // Runs on the tool strip's thread, so it shows and checks the paste button together in one
        // step, and sets the tool buttons and menus.
        MethodInvoker mi1 = delegate
        {
            pasteButton.Visible = toggle;
            pasteButton.Checked = toggle;
            helper.SetControlsEnabled();
            return;
        };
        try
        {
            Invoke(mi);
            mainToolStrip.Invoke(mi1);
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiText.ErrorCode1048 + ex.StackTrace + UiText.InnerError + ex.Source);
        }
    }

    #region Form Controls

    #region ToolStrip Controls

    void ClearResults(object sender, EventArgs e)
    {
        // Only a Yes clears anything; No leaves the grid and all counters unchanged.
        if (MessageBox.Show(UiText.ClearResultsQuestion, UiText.ClearResultsCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
            resultGrid.Rows.Clear();
            // The dictionaries are replaced rather than cleared, so any code still holding the old
            // instances keeps their contents.
            cache = new ConcurrentDictionary<string, object>();
            domainHits = new ConcurrentDictionary<string, Tuple<int, int>>();
            linkCount = 0;
        }
    }

    void CloseForm(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Any failure from Help.ShowHelp is replaced by a fixed message, and the exception details are
    /// dropped.
    /// </summary>
    private void OpenHelp(object sender, EventArgs e)
    {
        try
        {
            Help.ShowHelp(this, UiText.HelpUrl);
        }
        catch (Exception)
        {
            MessageBox.Show(UiText.HelpNotOpenedText, UiText.CautionCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    /// <summary>
    /// Takes two lists from RemoveRowsDialog. Rows matching the first list are deleted, then the
    /// strings in the second list are removed from column 1 of the remaining rows. A row is tested
    /// against columns 1, 2 and 3 in turn, each only when its search box is ticked and its cell is
    /// not null, and testing stops at the first hit. replaceOption picks the test: 0 is exact
    /// equality, 1 means the cell text occurs inside a list entry, and 2 means a list entry occurs
    /// inside the cell text.
    /// </summary>
    private void RemoveFilteredRows(object sender, EventArgs e)
    {
        List<string> li1 = new List<string>();
        List<string> li2 = new List<string>();
        int j;
        bool rowremove;
        RemoveRowsDialog f = new RemoveRowsDialog();
        if (f.ShowDialog() != DialogResult.OK)
        {
            return;
        }
        li1 = f.SearchStr();
        li2 = f.ReplaceStr();
        // A null first list skips the removal pass but still allows the replacement pass.
        if (li1 != null)
        {
            j = this.resultGrid.Rows.Count;
            for (int i = 0; i < j; i++)
            {
                rowremove = false;

                if (f.isSearchWebsite && this.resultGrid.Rows[i].Cells[1].Value != null)
                {
                    switch (f.replaceOption)
                    {
                        case 0:
                            if (li1.Any(x =>
                            this.resultGrid.Rows[i].Cells[1].Value.ToString() == x))
                            {
                                rowremove = true;
                            }
                            break;

                        // For example, with the entry "abc123", a cell "abc" matches under option
                        // 1 but not under option 2.
                        case 1:
                            if (
                                li1.Any(x => x.Contains(this.resultGrid.Rows[i].Cells[1].Value.ToString()))
                                )
                            {
                                rowremove = true;
                            }
                            break;

                        // For example, with the entry "abc", a cell "xabcx" matches under option 2
                        // but not under option 1. Any option other than 0, 1 or 2 matches nothing.
                        case 2:
                            if (
                                li1.Any(x => this.resultGrid.Rows[i].Cells[1].Value.ToString().Contains(x))
                                )
                            {
                                rowremove = true;
                            }
                            break;
                    }
                }
                if (!rowremove && f.isSearchEmail
                    && this.resultGrid.Rows[i].Cells[2].Value != null)
                {
                    switch (f.replaceOption)
                    {
                        case 0:
                            if (li1.Any(x =>
                                x == this.resultGrid.Rows[i].Cells[2].Value.ToString()))
                            {
                                rowremove = true;
                            }
                            break;

                        case 1:
                            if (
                                li1.Any(x => x.Contains(this.resultGrid.Rows[i].Cells[2].Value.ToString()))
                                )
                            {
                                rowremove = true;
                            }
                            break;

                        case 2:
                            if (
                                li1.Any(x => this.resultGrid.Rows[i].Cells[2].Value.ToString().Contains(x))
                                )
                            {
                                rowremove = true;
                            }
                            break;
                    }
                }
                if (!rowremove && f.isSearchPhone &&
                    this.resultGrid.Rows[i].Cells[3].Value != null)
                {
                    switch (f.replaceOption)
                    {
                        case 0:
                            if (li1.Any(x =>
                                x == this.resultGrid.Rows[i].Cells[3].Value.ToString()))
                            {
                                rowremove = true;
                            }
                            break;

                        case 1:
                            if (
                                li1.Any(x => x.Contains(this.resultGrid.Rows[i].Cells[3].Value.ToString()))
                                )
                            {
                                rowremove = true;
                            }
                            break;

                        case 2:
                            if (
                                li1.Any(x => this.resultGrid.Rows[i].Cells[3].Value.ToString().Contains(x))
                                )
                            {
                                rowremove = true;
                            }
                            break;
                    }
                }

                // RemoveAt shifts the later rows up, so i steps back to test the row that now sits
                // at i, and j drops to the new count. Without this, the row after each removed one
                // would be skipped.
                if (rowremove)
                {
                    this.resultGrid.Rows.RemoveAt(i);
                    j--;
                    i--;
                }
            }
        }


        // The replacement pass runs only when the second list is non-empty, and only over the rows
        // that survived removal.
        if (li2 == null || li2.Count <= 0)
        {
            return;
        }
        j = this.resultGrid.Rows.Count;


        // Replacement loop
        for (int i = 0; i < j; i++)
        {
            string cellValue;
            if (this.resultGrid.Rows[i].Cells[1].Value != null)
            {
                cellValue = this.resultGrid.Rows[i].Cells[1].Value.ToString();
                // replacementColumn picks the gate. Values 0 and 2 both need an entry that occurs
                // in the cell, and 1 needs the cell text to occur inside an entry. Any other value
                // lets every row with a non-null column 1 through to the replacement.
                switch (f.replacementColumn)
                {
                    case 0:
                        if (!li2.Any(x => cellValue.Contains(x)))
                        {
                            continue;
                        }
                        break;

                    case 1:
                        if (
                            !li2.Any(x => x.Contains(cellValue)))
                        {
                            continue;
                        }
                        break;

                    case 2:
                        if (
                            !li2.Any(x => cellValue.Contains(x)))
                        {
                            continue;
                        }
                        break;
                }
                cellValue = li2.Aggregate(cellValue,
                        (current, t) =>
                        current.Replace(t, ""));
                // Only column 1 is rewritten, whichever columns the removal pass searched.
                this.resultGrid[1, i].Value = cellValue;
            }
        }
    }

    /// <summary>
    /// Compares crawler2.Activate() with activeSessionId. On a mismatch it opens the registration
    /// dialog, and stops if Activate still does not match afterwards. When the first comparison
    /// passed and the paste button text equals UiText.CSETTING, it calls EnhanceRegisteration with
    /// the registration level, sets registrationEnhanced only if activation still matches, and
    /// shows the dialog again. Otherwise it refreshes the UI with UpdateUiState(true, false, "").
    /// </summary>
    private void CheckActivation(object sender, EventArgs e)
    {
        bool specialcheck = false;

        if (crawler2.Activate() != activeSessionId)

        {
            specialcheck = true;
            ShowRegistrationDialog();
        }
        // Activate is called a second time because the dialog shown above may have changed its
        // result.
        if (crawler2.Activate() != activeSessionId)
        {
            return;
        }

        if ((!specialcheck) && pasteButton.Text == UiText.CSETTING)
        {
            crawler2.EnhanceRegisteration((short)registrationLevel);
            if (crawler2.Activate() == activeSessionId)
            {
                UpdateUiState(true, false, "");
                registrationEnhanced = true;
            }
            ShowRegistrationDialog();
            return;
        }
        UpdateUiState(true, false, "");
        return;
    }

    /// <summary>
    /// The dialog's label shows the level text when registrationLevel is above 0, and the default
    /// text otherwise. The result is stored in the form's own DialogResult property. An OK then
    /// runs CheckForUpdates in mode 0 with the email entered in the dialog.
    /// </summary>
    void ShowRegistrationDialog()
    {
        try
        {
            RegistrationForm frmXP = new RegistrationForm(crawler2.GetWorkerProc(), environmentChecked ? UiText.CMSDAPP : UiText.cREGUSER, environmentChecked);
            if (registrationLevel > 0)
            {
                frmXP.SetLbl(UiText.cSuccess + registrationLevel.ToString() + UiText.cROW);
            }
            else
            {
                frmXP.SetDefaultLbl();
            }
            DialogResult = frmXP.ShowDialog();
            if (DialogResult == DialogResult.OK)
            {
                CheckForUpdates(0, frmXP.Email);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiText.cRegError + ex.StackTrace + UiText.cInner + ex.Source);
        }
    }

    /// <summary>
    /// Reads a server reply from an address built from one of four base strings, the second
    /// argument, crawler2's worker value and a suffix, then acts on that reply. A first argument of
    /// 0 picks the first pair of bases and any other value picks the second pair; importEnabled and
    /// environmentChecked choose within each pair. An empty reply or an exception in mode 0 retries
    /// once in mode 1. Only mode 1 shows the error text.
    /// </summary>
    bool CheckForUpdates(int x, string P)
    {
        try
        {
            // ServicePointManager settings are process-wide, so TLS 1.0 to 1.2 and
            // Expect100Continue apply to every later connection in the process.
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            Stream get_conn = new WebClient()
            {
                UseDefaultCredentials = true,
                Headers = { { UiText.cACCEPT, UiText.vACCEPT }, }
            }.OpenRead((x == 0 ? (importEnabled ? UiText.DoTRIAL : UiText.DOCONN) : (importEnabled ? UiText.DataTRIAL : UiText.DataConn)) + P + UiText.fullTCONN + crawler2.GetWorkerProc() + (environmentChecked ? UiText.eMaillink : UiText.REDIRECTDOWNLOADLINK));
            if (get_conn == null)
            {
                return false;
            }
            string conn;
            conn = new StreamReader(get_conn).ReadToEnd();
            get_conn.Close();
            if (string.IsNullOrEmpty(conn))
            {
                // In mode 0 the result of the mode-1 retry is returned. In any other mode an empty
                // reply gives false.
                return x == 0 && CheckForUpdates(1, P);
            }
            // Lines are parsed only when the reply contains the cURL marker. A reply without it
            // returns true and changes nothing.
            if (conn.Contains(UiText.cURL))
            {
                foreach (string lnlx in conn.Split(new string[] { UiText.eLINE }, StringSplitOptions.None))
                {
                    // Each line is split on the defaultDomains separators and is used only when it
                    // has more than three parts. The first part is a code, the fourth is a value,
                    // and the fifth and sixth are a caption and a message.
                    string[] stream = lnlx.Split(defaultDomains, StringSplitOptions.None);
                    if (stream.Length > 3)
                    {
                        // errorMessage is cleared for each line that has enough parts, so a
                        // message stored earlier no longer blocks export in ExportResults.
                        errorMessage = "";
                        string code = stream[0];
                        // Any of the five stop codes passes connectionId to crawler2, disables the
                        // UI and shows the server's message.
                        if (code == UiText.cSTOP || code == UiText.cCSASTOP || code == UiText.cTRIALACTION || code == UiText.cTRIALEXPIRED || code == UiText.cBLOCKED)
                        {
                            crawler2.setConnection(connectionId);
                            UpdateUiState(false, false, "");
                            MessageBox.Show(stream[5], stream[4], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else if (code == UiText.cURLSET)
                        {
                            crawler2.SetRKApp = stream[3];
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            if (x == 1)
            {
                MessageBox.Show(UiText.cValDel + ex.Message);
            }
            else
            {
                // The retry's result is ignored here, and false is returned either way.
                CheckForUpdates(1, P);
            }
            return false;
        }
        return true;
    }

    void ShowAboutBox(object sender, EventArgs e)
    {
        AboutForm f = new AboutForm(environmentChecked, UiText.ProgramVersion);
        f.ShowDialog();
    }

    /// <summary>
    /// After a Yes, deletes the settings file found through GetDataFilePath. If
    /// options.bIsWriteUTF8 is set, it then writes a zero for the UTF-8 key to the file found
    /// through GetSharedFilePath and offers to close the program. With the option off, nothing more
    /// happens and no message confirms the deletion.
    /// </summary>
    private void UninstallProduct(object sender, EventArgs e)
    {
        if (MessageBox.Show(UiText.DeleteSettingsText + Environment.NewLine + Environment.NewLine + UiText.ContinueQuestion, UiText.DeleteSettingsCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
            try
            {
                if (File.Exists(GetDataFilePath(UiText.SettingsIniPath)))
                {
                    File.Delete(GetDataFilePath(UiText.SettingsIniPath));
                }
                if (options.bIsWriteUTF8)
                {
                    WriteSetting(UiText.ExportIniSection, UiText.WriteUtf8Key, UiText.Zero, GetSharedFilePath(UiText.SettingsIniPath));
                    if (MessageBox.Show(UiText.SettingsResetText + Environment.NewLine + Environment.NewLine + UiText.CloseProgramQuestion, (!environmentChecked) ? UiText.CloseProgramCaption : UiText.QuitCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.Close();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }

    #endregion ToolStrip Controls

    /// <summary>
    /// Colours a checked item powder blue and an unchecked one azure, then saves the state as the
    /// true or false text under the source-visible key. The settings section is the item's first
    /// sub-item text. The event fires whenever Checked changes, so the flip in ToggleOptionOnClick
    /// also reaches this handler.
    /// </summary>
    private void OnOptionChecked(object sender, ItemCheckedEventArgs e)
    {
        try
        {
            e.Item.BackColor = e.Item.Checked ? Color.PowderBlue : Color.Azure;
            crawler2.WriteConfig(e.Item.SubItems[0].Text, UiText.SourceVisibleKey, e.Item.Checked ? UiText.TrueText : UiText.FalseText, GetSharedFilePath(UiText.SettingsIniPath));
        }
        catch (Exception x)
        {
            MessageBox.Show(UiText.ErrorCode1050 + x.StackTrace + UiText.InnerError + x.Source);
        }
    }

    /// <summary>
    /// Flips only the first selected item. When nothing is selected, a click does nothing.
    /// </summary>
    private void ToggleOptionOnClick(object sender, MouseEventArgs e)
    {
        try
        {
            if (configListView.SelectedItems.Count > 0)
            {
                configListView.SelectedItems[0].Checked = !(configListView.SelectedItems[0].Checked);
            }
        }
        catch (Exception x)
        {
            MessageBox.Show(UiText.ErrorCode1051 + x.StackTrace + UiText.InnerError + x.Source);
        }
    }

    // Draw the sequential row numbers on dgv

    private void DrawRowNumbers(object sender, DataGridViewRowPostPaintEventArgs e)
    {
        try
        {
            // Numbers are one-based, so row index 0 shows 1. Each is drawn 10 pixels right of and
            // 4 pixels below the row's top-left corner in the row's inherited font. Any drawing
            // exception is swallowed, so painting never shows an error.
            e.Graphics.DrawString(
                (e.RowIndex + 1).ToString(CultureInfo.InvariantCulture),
                e.InheritedRowStyle.Font,
                highlightBrush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 4);
        }
        catch (Exception)
        {}
    }
    #endregion Form Controls
}
