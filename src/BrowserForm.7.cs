using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

#pragma warning disable 169, 219, 414, 649, 1591

public partial class BrowserForm {
    #region 界面


    /// <summary>
    ///     调整布局
    /// </summary>
    private void AdjustLayout() {
        try {
            PrepareLayout();

            layoutLeft.Width = ClientRectangle.Width;
            var location = layoutLeft.Location;
            location.X = 0;
            location.Y = menuStrip.Height + 1;
            layoutLeft.Location = location;

            // When exportOnFinish is set, only the left layout is sized. Everything after this
            // point is skipped.
            if (exportOnFinish) return;


            // 获取单个字型的高度和宽度
            var charWidth = 12;
            var charHeight = 20;
            using (var g = CreateGraphics()) {
                var glyphSize = g.MeasureString("S", mainTabs.Font);
                charWidth = (int)glyphSize.Width;
                charHeight = (int)glyphSize.Height;
            }

            layoutFooter.Height = exportTab.Height;
            layoutRight.Width = crawlTab.Width;


#region 底部任务栏的 调整

            var anchorX = categoryComboBox.Location.X;
            var point = averageLabel.Location;
            point.X = anchorX - averageLabel.Width;
            averageLabel.Location = point;
            point = hintLabel.Location;
            point.X = anchorX - hintLabel.Width;
            hintLabel.Location = point;
            point = captionOne.Location;
            point.X = anchorX - captionOne.Width;
            captionOne.Location = point;
            point = summaryLabel.Location;
            point.X = anchorX - summaryLabel.Width;
            summaryLabel.Location = point;

            anchorX = categoryTextBox.Location.X;
            point = filterLabel.Location;
            point.X = anchorX - filterLabel.Width;
            filterLabel.Location = point;

            point = checkBoxOne.Location;
            point.X = anchorX;
            point.Y = categoryTextBox.Location.Y + categoryTextBox.Height + 7;
            checkBoxOne.Location = point;
            // checkBoxOne and radioLinks share one spot, and so do checkBoxFour and checkBoxTwo
            // below. Only one of each pair is visible for a given tab.
            radioLinks.Location = point;

            anchorX = categoryComboBox.Location.X;
            point = checkBoxFour.Location;
            point.X = anchorX + sourceComboBox.Width + 4;
            checkBoxFour.Location = point;
            checkBoxTwo.Location = point;

            // 调整垂直居中
            var centerY = contentPanel.Height / 2;
            point = hintLabel.Location;
            point.X = 2;
            point.Y = centerY - hintLabel.Height / 2;
            hintLabel.Location = point;

            point = sourceComboBox.Location;
            point.X = hintLabel.Location.X + hintLabel.Width;
            point.Y = centerY - sourceComboBox.Height / 2;
            // Each bottom-bar control is vertically centred on contentPanel's half height and
            // placed right after the previous one. The previous control's final X must already be
            // set, so this chain has to run in this order.
            sourceComboBox.Location = point;

            point = summaryLabel.Location;
            point.X = sourceComboBox.Location.X + sourceComboBox.Width + 2;
            point.Y = centerY - summaryLabel.Height / 2;
            summaryLabel.Location = point;

            point = columnCombo.Location;
            point.X = summaryLabel.Location.X + summaryLabel.Width;
            point.Y = centerY - columnCombo.Height / 2;
            columnCombo.Location = point;

            point = captionOne.Location;
            point.X = columnCombo.Location.X + columnCombo.Width + 2;
            point.Y = centerY - captionOne.Height / 2;
            captionOne.Location = point;

            point = delayCombo.Location;
            point.X = captionOne.Location.X + captionOne.Width;
            point.Y = centerY - delayCombo.Height / 2;
            delayCombo.Location = point;

            contentPanel.Visible = true;
            toolPanel.BorderStyle = BorderStyle.FixedSingle;

            // Tab 0 shows the category and filter controls, and tab 1 shows the link/e-mail/all
            // radios. Each case hides the other tab's controls, so every control ends up hidden or
            // shown whichever tab was active before.
            switch (mainTabs.SelectedIndex) {
                case 0:
                    point = checkBoxOne.Location;
                    point.X = delayCombo.Location.X + delayCombo.Width + 10;
                    point.Y = centerY - checkBoxOne.Height / 2;
                    checkBoxOne.Location = point;

                    point = includeCheck.Location;
                    point.X = checkBoxOne.Location.X + checkBoxOne.Width + 2;
                    point.Y = centerY - includeCheck.Height / 2;
                    includeCheck.Location = point;

                    // The panel heights change after the first centring pass. centerY is
                    // recomputed below from scrollPanel, so the second row is centred on the new
                    // height, not the old one.
                    scrollPanel.Height = categoryComboBox.Height + 8;
                    contentPanel.Height = sourceComboBox.Height + 10;

                    centerY = scrollPanel.Height / 2;
                    point = averageLabel.Location;
                    point.X = 0;
                    point.Y = centerY - averageLabel.Height / 2 + 1;
                    averageLabel.Location = point;

                    point = categoryComboBox.Location;
                    point.X = averageLabel.Location.X + averageLabel.Width;
                    point.Y = centerY - categoryComboBox.Height / 2 + 1;
                    categoryComboBox.Location = point;

                    point = filterLabel.Location;
                    point.X = categoryComboBox.Location.X + categoryComboBox.Width + 4;
                    point.Y = centerY - filterLabel.Height / 2 + 1;
                    filterLabel.Location = point;

                    point = categoryTextBox.Location;
                    point.X = filterLabel.Location.X + filterLabel.Width;
                    point.Y = centerY - categoryTextBox.Height / 2 + 1;
                    categoryTextBox.Location = point;

                    point = checkBoxFour.Location;
                    point.X = categoryTextBox.Location.X + categoryTextBox.Width + 10;
                    point.Y = centerY - checkBoxFour.Height / 2 + 1;
                    checkBoxFour.Location = point;

                    checkBoxOne.Visible = true;
                    checkBoxTwo.Visible = false;
                    sourceComboBox.Enabled = true;
                    columnCombo.Enabled = !checkBoxOne.Checked;
                    radioLinks.Visible = radioEmails.Visible = radioAll.Visible = false;

                    averageLabel.Visible = filterLabel.Visible = categoryTextBox.Visible = categoryComboBox.Visible = checkBoxOne.Visible = includeCheck.Visible = checkBoxFour.Visible = true;

                    break;
                case 1:
                    point = radioLinks.Location;
                    point.X = delayCombo.Location.X + delayCombo.Width + 10;
                    point.Y = centerY - radioLinks.Height / 2;
                    radioLinks.Location = point;

                    point = radioEmails.Location;
                    point.X = radioLinks.Location.X + radioLinks.Width + 2;
                    point.Y = centerY - radioEmails.Height / 2;
                    radioEmails.Location = point;

                    point = radioAll.Location;
                    point.X = radioEmails.Location.X + radioEmails.Width + 2;
                    point.Y = centerY - radioAll.Height / 2;
                    radioAll.Location = point;

                    point = checkBoxTwo.Location;
                    point.X = 0;
                    point.Y = centerY - checkBoxTwo.Height / 2 + 1;
                    checkBoxTwo.Location = point;

                    checkBoxTwo.Visible = true;
                    columnCombo.Enabled = radioEmails.Checked;
                    checkBoxTwo.Visible = !radioAll.Checked;
                    sourceComboBox.Enabled = !checkBoxTwo.Checked;
                    radioLinks.Visible = radioEmails.Visible = radioAll.Visible = true;

                    filterLabel.Visible = categoryTextBox.Visible = averageLabel.Visible = categoryComboBox.Visible = checkBoxOne.Visible = includeCheck.Visible = checkBoxFour.Visible = false;

                    break;
                case 2:
                    toolPanel.BorderStyle = BorderStyle.None;
                    contentPanel.Visible = false;
                    point = radioSecond.Location;
                    point.X = resetAllButton.Location.X + 3;
                    radioSecond.Location = point;
                    point = radioFirst.Location;
                    point.X = resetAllButton.Location.X + 3;
                    radioFirst.Location = point;
                    break;
            }

#endregion

            // 调整上方按钮图片背景大小
            var modeCharWidth = 12;
            using (var g = CreateGraphics()) {
                var modeSize = g.MeasureString("S", modeLabel.Font);
                modeCharWidth = (int)modeSize.Width;
            }

#region 按钮区域调整


            //调整顶部按钮大小
            var buttonHeight = logoBox.Height;
            // The logo box grows to the DXR image when the image is taller. buttonHeight then
            // becomes the tallest of the logo, status label and start button, and mainPanel takes
            // that height.
            if (LorbeRen.Properties.Resources.DXR.Height > buttonHeight) {
                buttonHeight = LorbeRen.Properties.Resources.DXR.Height;
                logoBox.Height = buttonHeight;
                logoBox.Width = LorbeRen.Properties.Resources.DXR.Width;
            }

            if (buttonHeight < statusLabel.Height) buttonHeight = statusLabel.Height;
            if (buttonHeight < startButton.Height) buttonHeight = startButton.Height;

            // With a measured width of 12, each button is 96 pixels wide.
            startButton.Width = stopButton.Width = charWidth * 8;

            mainPanel.Width = logoBox.Width + statusLabel.Width + startButton.Width + stopButton.Width;
            mainPanel.Height = buttonHeight;

            point = logoBox.Location;
            point.Y = 0;
            point.X = 0;
            logoBox.Location = point;

            point = statusLabel.Location;
            point.Y = (mainPanel.Height - statusLabel.Height) / 2;
            point.X = logoBox.Width;
            statusLabel.Location = point;

            startButton.Height = stopButton.Height = mainPanel.Height;

            point = startButton.Location;
            point.Y = -1;
            point.X = statusLabel.Location.X + statusLabel.Width;
            startButton.Location = point;

            point = stopButton.Location;
            point.Y = -1;
            point.X = startButton.Location.X + startButton.Width;
            stopButton.Location = point;

            var busyCharWidth = 12;
            var busyCharHeight = 12;
            using (var g = CreateGraphics()) {
                var busySize = g.MeasureString("S", busyLabel.Font);
                busyCharWidth = (int)busySize.Width;
                busyCharHeight = (int)busySize.Height;
            }

            // The busy label is half the text length in glyph widths and two glyph lines tall.
            // With a 10-pixel glyph and 8 characters, it is 40 wide and about 2×h+4 tall.
            busyLabel.Width = busyCharWidth * busyLabel.Text.Length / 2;
            busyLabel.Height = busyCharHeight * 2 + 4;

#endregion

#region 搜索列表右边的区域 包含框和详细数据

            // 重要设置 任务布局 右边栏 的设置

            headerPanel.Height = bottomPanel.Height = bottomPanel.Parent.Height;
            bottomPanel.Parent.Width = this.ClientRectangle.Width;
            headerPanel.Width = modeCharWidth * 25;
            // headerPanel takes a fixed 25 glyph widths on the right, and bottomPanel fills the
            // rest. headerPanel starts one pixel left of bottomPanel's edge so the borders
            // overlap.
            bottomPanel.Width = bottomPanel.Parent.Width - headerPanel.Width;

            point = headerPanel.Location;
            point.Y = bottomPanel.Location.Y;
            point.X = bottomPanel.Width - 1;
            headerPanel.Location = point;

            // 调整 列表 统计 区域图标的位置
            toolbarPanel.Height = undoButton.Height;
            toolbarPanel.Width = headerPanel.Width;
            // Only this second width assignment takes effect. The strip leaves room for
            // redoButton, which sits to its right at full header height.
            toolbarPanel.Width = headerPanel.Width - redoButton.Width;

            point = toolbarPanel.Location;
            point.Y = -1;
            point.X = -1;
            toolbarPanel.Location = point;


            point = toolbarLabel.Location;
            point.Y = toolbarPanel.Height / 2 - toolbarLabel.Height / 2 - 2;
            toolbarLabel.Location = point;

            point = undoButton.Location;
            point.Y = toolbarPanel.Height / 2 - undoButton.Height / 2 - 2;
            point.X = toolbarPanel.Location.X + toolbarPanel.Width - undoButton.Width;
            undoButton.Location = point;

            // The statistics rows stack downward, 8 pixels apart. Each caption label is
            // right-aligned against the left edge of its value label, so each Y must be set before
            // the next row reads it.
            point = keywordLabel.Location;
            point.Y = toolbarPanel.Height + 5;
            point.X = toolbarPanel.Width - toolbarPanel.Width / 3;
            keywordLabel.Location = point;

            point = footerLabel.Location;
            point.Y = keywordLabel.Location.Y;
            point.X = keywordLabel.Location.X - footerLabel.Width;
            footerLabel.Location = point;

            point = rowsLabel.Location;
            point.Y = keywordLabel.Location.Y + keywordLabel.Height + 8;
            point.X = keywordLabel.Location.X;
            rowsLabel.Location = point;


            point = progressLabel.Location;
            point.Y = rowsLabel.Location.Y;
            point.X = rowsLabel.Location.X - progressLabel.Width;
            progressLabel.Location = point;

            point = countLabel.Location;
            point.Y = rowsLabel.Location.Y + rowsLabel.Height + 8;
            point.X = rowsLabel.Location.X;
            countLabel.Location = point;

            point = errorLabel.Location;
            point.Y = countLabel.Location.Y;
            point.X = countLabel.Location.X - errorLabel.Width;
            errorLabel.Location = point;

            point = pendingLabel.Location;
            point.Y = countLabel.Location.Y + countLabel.Height + 8;
            point.X = countLabel.Location.X;
            pendingLabel.Location = point;

            point = headerLabel.Location;
            point.Y = pendingLabel.Location.Y;
            point.X = pendingLabel.Location.X - headerLabel.Width;
            headerLabel.Location = point;

            point = domainLabel.Location;
            point.Y = pendingLabel.Location.Y + pendingLabel.Height + 8;
            point.X = pendingLabel.Location.X;
            domainLabel.Location = point;

            point = infoLabel.Location;
            point.Y = domainLabel.Location.Y;
            point.X = domainLabel.Location.X - infoLabel.Width;
            infoLabel.Location = point;

            statusPanel.Width = headerPanel.Width - redoButton.Width;

            // When addButton2 is the taller control, 4 pixels of padding are added. A taller
            // statusTextLabel is used as is.
            statusPanel.Height = statusTextLabel.Height > addButton2.Height ? statusTextLabel.Height : addButton2.Height + 4;

            point = statusPanel.Location;
            point.Y =
                infoLabel.Location.Y +
                infoLabel.Height +
                8;
            point.X = -1;
            statusPanel.Location = point;

            // logList fills the header panel from below the status strip to the bottom.
            // statusPanel must be placed before this line runs.
            logList.Height = headerPanel.Height - statusPanel.Location.Y - statusPanel.Height;
            logList.Width = headerPanel.Width - redoButton.Width;

            redoButton.Height = headerPanel.Height;
            point = redoButton.Location;
            point.Y = toolbarPanel.Location.Y;
            point.X = toolbarPanel.Width;
            redoButton.Location = point;


            point = browseButton2.Location;
            point.Y =
                statusPanel.Height / 2 - addButton2.Height / 2;
            point.X =
                statusPanel.Location.X + statusPanel.Width - browseButton2.Width - addButton2.Width - 12;
            browseButton2.Location = point;
            point = logList.Location;
            point.Y = statusPanel.Location.Y + statusPanel.Height;
            point.X = -1;
            logList.Location = point;


            point = statusTextLabel.Location;
            point.Y =
                statusPanel.Height / 2 - checkBoxThree.Height / 2;
            checkBoxThree.Location = statusTextLabel.Location = point;


            point = addButton2.Location;
            point.Y =
                statusPanel.Height / 2 - addButton2.Height / 2;
            point.X =
                statusPanel.Location.X + statusPanel.Width - addButton2.Width;
            addButton2.Location = point;

            point = modeLabel.Location;
            point.Y =
                statusPanel.Location.Y + statusPanel.Height +
                8;
            point.X = 10;
            modeLabel.Location = point;

            point = limitLabel.Location;
            point.Y =
                modeLabel.Location.Y +
                modeLabel.Height + 8;
            point.X = 10;
            limitLabel.Location = point;

            point = depthLabel.Location;
            point.Y =
                limitLabel.Location.Y +
                limitLabel.Height + 8;
            point.X = 10;
            depthLabel.Location = point;

            point = timeoutLabel.Location;
            point.Y =
                depthLabel.Location.Y +
                depthLabel.Height + 8;
            point.X = 10;
            timeoutLabel.Location = point;

            point = cookieLabel.Location;
            point.Y =
                timeoutLabel.Location.Y +
                timeoutLabel.Height + 5;
            point.X = 10;
            cookieLabel.Location = point;

            point = proxyLabel.Location;
            point.Y =
                cookieLabel.Location.Y +
                cookieLabel.Height + 8;
            point.X = 10;
            proxyLabel.Location = point;

            point = totalLabel.Location;
            point.Y =
                proxyLabel.Location.Y +
                proxyLabel.Height + 8;
            point.X = 10;
            totalLabel.Location = point;

            point = sizeLabel.Location;
            point.Y =
                totalLabel.Location.Y +
                totalLabel.Height + 8;
            point.X = 10;
            sizeLabel.Location = point;

            point = dateLabel.Location;
            point.Y =
                sizeLabel.Location.Y +
                sizeLabel.Height + 8;
            point.X = 10;
            dateLabel.Location = point;

            point = speedLabel.Location;
            point.Y = toolContainer.ContentPanel.Height - speedLabel.Height;
            point.X = 0;
            speedLabel.Location = point;
            percentLabel.Location = point;

            excludedListView.Columns[0].Width = excludedListView.Width - 25;
#endregion

#region 底部控制按钮区域

            // 这里动态的话可能会出现问题
            sidePanel.Height = 27 > charHeight ? 27 : charHeight + 4;
            sidePanel.Width = this.ClientRectangle.Width;
            point = sidePanel.Location;
            point.Y = ClientRectangle.Height - sidePanel.Height;
            point.X = 0;
            sidePanel.Location = point;

            point = refreshAllButton.Location;
            point.Y = (sidePanel.Height - refreshAllButton.Height) / 2;
            point.X = 0;
            refreshAllButton.Location = point;

            point = emailLabel.Location;
            point.Y = (sidePanel.Height - emailLabel.Height) / 2;
            point.X = 24;
            emailLabel.Location = point;

            urlTextBox.Height = sidePanel.Height;
            // The URL box spans the bar between the e-mail label and the title label. The 35-pixel
            // gap matches the X offset below.
            urlTextBox.Width = sidePanel.Width - (emailLabel.Width + titleLabel.Width + 35);
            point = urlTextBox.Location;
            point.Y = 0;
            point.X = emailLabel.Width + 35;
            urlTextBox.Location = point;

            point = hintLabel2.Location;
            point.Y = (sidePanel.Height - hintLabel2.Height) / 2;
            point.X = sidePanel.Width / 2;
            hintLabel2.Location = point;
            point = titleLabel.Location;
            point.Y = (sidePanel.Height - titleLabel.Height) / 2;
            point.X = sidePanel.Width - titleLabel.Width;
            titleLabel.Location = point;

            #endregion

            // Any exception during layout is swallowed, so a partial layout stays on screen.
            ResizeLogColumns();
        }
        catch (Exception) {
        }
    }

    private void DrawTabItem(object sender, DrawItemEventArgs e) {
        try {
            e.DrawBackground();


            // The selected tab is drawn in white. Unselected tabs 0–2 each get a fixed colour, and
            // any other index draws only the background.
            if (e.Index == mainTabs.SelectedIndex)
                TextRenderer.DrawText(e.Graphics, mainTabs.TabPages[e.Index].Text, e.Font, e.Bounds,
                    Color.FromArgb(255, 255, 255));
            else if (e.Index == 0)
                TextRenderer.DrawText(e.Graphics, mainTabs.TabPages[e.Index].Text, e.Font, e.Bounds,
                    Color.FromArgb(138, 17, 129));
            else if (e.Index == 1)
                TextRenderer.DrawText(e.Graphics, mainTabs.TabPages[e.Index].Text, e.Font, e.Bounds,
                    Color.FromArgb(32, 115, 4));
            else if (e.Index == 2)
                TextRenderer.DrawText(e.Graphics, mainTabs.TabPages[e.Index].Text, e.Font, e.Bounds,
                    Color.FromArgb(6, 44, 244));
        }
        catch (Exception ex) {
            MessageBox.Show(UiText.TabDrawErrorPrefix + ex.StackTrace + UiText.TabDrawErrorSource + ex.Source);
        }
    }


    /// <summary>
    ///     大小变化时调整
    /// </summary>
    private void ResizeContent() {
        try {
            AdjustLayout();
            // This assumes at least four columns once any exist. Columns 1–3 split the grid width
            // in thirds, minus fixed offsets for the 20-pixel first column.
            if (resultGrid.Columns.Count > 0) {
                resultGrid.Columns[0].Width = 20;
                resultGrid.Columns[1].Width = resultGrid.Width / 3 - 90;
                resultGrid.Columns[2].Width = resultGrid.Width / 3 - 20;
                resultGrid.Columns[3].Width = resultGrid.Width / 3 + 3;
                // The e-mail label is hidden when the bottom bar is narrower than 850 pixels.
                emailLabel.Visible = sidePanel.Width >= 850;
                mainPanel.Invoke(new MethodInvoker(delegate {
                    mainPanel.Left = (mainPanel.Parent.Width - mainPanel.Width) / 2;
                    mainPanel.Top = (mainPanel.Parent.Height - mainPanel.Height) / 2;
                }));
            }

            if (headerList.Columns.Count > 0) {
                headerList.Invoke(new MethodInvoker(delegate {
                    headerList.Columns[0].Width = headerList.Width - 25;
                }));
            }
        }
        catch (Exception ex) {
            MessageBox.Show(UiText.ResizeErrorPrefix + ex.Message);
        }
    }


    private void InitLogList() {
        try {
            ColumnHeader header;
            header = new ColumnHeader {
                Text = UiText.LogTimeColumn
            };
            logList.Columns.AddRange(new[] {
                header
            });
            header = new ColumnHeader {
                Text = UiText.LogMessageColumn
            };
            logList.Columns.AddRange(new[] {
                header
            });
            logList.View = View.Details;
            logList.GridLines = true;
            logList.FullRowSelect = true;
            ResizeLogColumns();
        }
        catch {
        }
    }


    private void ResizeLogColumns() {
        try {
            if (logList.Columns.Count > 1) {
                logList.Columns[0].Width = 100;
                // The message column takes the width left after the 100-pixel time column, with 24
                // pixels kept for the scrollbar and border.
                logList.Columns[1].Width = logList.Width - 24 - 100;
            }
        }
        catch {
        }
    }


    /// <summary>
    /// Passing co = 3 forces the list to show even when it is already visible. Any other value
    /// toggles it.
    /// </summary>
    private void ToggleLogList(int co = 0) {
        try {
            if (!logList.Visible || co == 3) {
                statusTextLabel.Visible = false;
                checkBoxThree.Location = statusTextLabel.Location;
                browseButton2.Visible = logList.Visible = true;
                logList.BringToFront();
                checkBoxThree.Visible = true;
            }
            else {
                statusTextLabel.Visible = true;
                browseButton2.Visible = logList.Visible = false;
                logList.BringToFront();
                checkBoxThree.Visible = false;
            }
        }
        catch {
        }
    }


    /// <summary>
    ///     写保存日志
    /// </summary>
    private void WriteLog(string Msg, string Display) {
        // The file is opened in append mode and closed after every line. No handle is held between
        // calls, and each entry reaches disk right away.
        try {
            if (logWriter == null)
                logWriter = new StreamWriter(File.Open(
                    GetDataFilePath(UiText.LogFileName), FileMode.Append),
                    Encoding.UTF8);
            if (logWriter == null) return;
            // The first argument is padded to 30 characters so the second starts in a fixed
            // column.
            logWriter.Write(Msg.PadRight(30) + Display + Environment.NewLine);
            logWriter.Flush();
            logWriter.Close();
            logWriter = null;
        }
        catch (Exception) {
        }
    }


    /// <summary>
    ///     显示信息
    /// </summary>
    private void ReportMessage(string ID, string Msg, MessageKind kind = MessageKind.NORMALMESSAGE) {
        try {
            // This marshals to the UI thread so the method can be called from crawler threads.
            // Failures, including a disposed form, are ignored.
            this.Invoke(new MethodInvoker(() => ShowMessage(ID, Msg, kind)));
        }
        catch {
        }
    }

    /// <summary>
    ///     大小变化时
    /// </summary>
    private void OnFormSizeChanged(object sender, EventArgs e) {
        try {
            ResizeContent();
        }
        catch (Exception ex) {
            MessageBox.Show(UiText.SizeChangedErrorPrefix + ex.StackTrace + UiText.SizeChangedErrorSource +
                            ex.Source);
        }
    }


    private void UpdateElapsedTime() {
        try {
            // Elapsed time and the network check run only while a crawl is active.
            if (!IsCrawling()) return;
            var ts = crawlTimer.Elapsed;
            var sfd = string.Format(UiText.ElapsedTimeFormat, ts.Hours, ts.Minutes, ts.Seconds);
            if (titleLabel.InvokeRequired)
                titleLabel.Invoke(new MethodInvoker(delegate {
                    titleLabel.Text = "ᢠᙘ" + sfd + "ᢢᙘ";
                }));
            // When followRedirects is set, the connectivity check and the suspend/resume below are
            // skipped.
            if (followRedirects) return;

            // 检测网络状态
            var ds = crawler2.IsInternetAvailable();
            // A zero result counts as offline. The crawl thread is suspended only while it is
            // running or waiting, so it is never suspended twice.
            if (ds == 0) {
                if (crawlThread.ThreadState == ThreadState.Running ||
                    crawlThread.ThreadState == ThreadState.WaitSleepJoin) {
                    try {
                        crawlThread.Suspend();
                    }
                    catch {
                    }

                    hintLabel2.Invoke(new MethodInvoker(() => { hintLabel2.Visible = true; }));

                    titleLabel.Invoke(new MethodInvoker(delegate {
                        statusLabel.BringToFront();
                        statusLabel.Text = UiText.ConnectionLostText;
                    }));
                }
            }
            else if (!isPaused &&
                     crawlThread.ThreadState == ThreadState.Suspended) {
                try {
                    crawlThread.Resume();
                }
                catch {
                }

                hintLabel2.Invoke(new MethodInvoker(() => { hintLabel2.Visible = false; }));

                titleLabel.Invoke(new MethodInvoker(delegate { statusLabel.Text = UiText.ConnectedText; }));
            }
        }
        catch {
        }
    }

    #endregion

    #region 网站设置


    private bool IsCrawling(bool CanceIEmailtTask = false) {
        try {
            // The flag is read and cleared under pageLock, so clearing it and reading it from
            // other threads stay consistent.
            lock (pageLock) {
                if (CanceIEmailtTask) {
                    crawling = false;
                    busyLabel.Invoke(new MethodInvoker(() => { busyLabel.Visible = false; }));
                }

                return crawling;
            }
        }
        catch {
            return false;
        }
    }


    /// <summary>
    ///     以md5 加密字符串
    /// </summary>
    private string HashString(string str) {
        try {
            // Input that already contains the marker is returned unchanged, so hashing an
            // already-processed value is a no-op.
            if (str.Contains(UiText.HashMarker)) return str;

            var md5 =
                new MD5CryptoServiceProvider();
            // ASCII encoding replaces non-ASCII characters before hashing. On error, the input
            // string is returned.
            var bytes_md5_in =
                new ASCIIEncoding().GetBytes(str);
            var bytes_md5_out =
                md5.ComputeHash(bytes_md5_in);
            return ToHexString(bytes_md5_out);
        }
        catch (Exception ex) {
            MessageBox.Show(UiText.HashErrorPrefix + ex.StackTrace +
                            UiText.HashErrorSource + ex.Source);
        }

        return str;
    }


    private string ToHexString(byte[] pbyte) {
        try {
            var ret = string.Empty;
            for (var i = 0; i < pbyte.Length; i++) {
                var j = pbyte[i];
                // Each byte becomes two uppercase hex characters, high nibble first. For example,
                // 0xAF yields "AF" and 0x05 yields "05".
                var nl = j & 0xF;
                var nh = j >> 4 & 0xF;
                if (nh > 9)
                    ret += ((char)(nh - 10 + 0x41)).ToString();
                else
                    ret += nh.ToString();
                if (nl > 9)
                    ret += ((char)(nl - 10 + 0x41)).ToString();
                else
                    ret += nl.ToString();
            }

            return ret;
        }
        catch (Exception ex) {
            MessageBox.Show(UiText.HexErrorPrefix + ex.StackTrace + UiText.HexErrorSource +
                            ex.Source);
        }

        return "";
    }

    private static string GetManagementValue(string Class, string Item, string keyProperty) {
        var result = new []
             {
                ""
            };
        try {
            var managementClass = new ManagementClass(Class);
            // Only instances whose key property equals the fixed GUID string are considered. The
            // first non-null Item value is returned.
            foreach (var dr in managementClass.GetInstances().Cast<ManagementObject>()
                         .Where(mo => mo[keyProperty].ToString() == "{c135ce0f-cead-49f1-9e57-1549993dd53c}")
                         .Where(mo => mo[Item] != null))
                try {
                    if (dr[Item] != null) {
                        result[0] = dr[Item].ToString();
                        break;
                    }
                }
                catch {
                }
        }
        catch {
            // Any WMI failure, including a missing class or property, returns this value. When
            // nothing matches, the result is the empty string.
            return UiText.WmiErrorValue;
        }

        return result[0];
    }

    #endregion
}
