/*
 * Lays out the main window's controls by hand, measuring the glyph "S" in several fonts and
 * placing each control relative to the one set just before it. AdjustLayout positions the top
 * strip, the bottom crawl-settings bar (which differs for each of the three main tabs), the
 * progress panel, the right-hand statistics panel and the status bar, and finishes with
 * ResizeLogColumns. On a size change, OnFormSizeChanged calls ResizeContent, which runs
 * AdjustLayout and then sizes the result grid and centres progressPanel. The rest covers the log
 * list and its file, passing messages to the UI thread, the elapsed-time ticker that suspends or
 * resumes crawlThread when connectivity changes, the crawling flag guarded by pageLock, MD5 hex
 * hashing and a WMI property lookup.
 */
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
        // The whole pass sits in a try with an empty catch, so an exception at any step ends the
        // pass there and leaves every later control where it was.
        try {
            PrepareLayout();

            // topLayout spans the full client width at the left edge, one pixel below the menu
            // strip.
            topLayout.Width = ClientRectangle.Width;
            var location = topLayout.Location;
            location.X = 0;
            location.Y = menuStrip.Height + 1;
            topLayout.Location = location;

            // With exportOnFinish set, only the top strip is placed; the bottom bar, the panels,
            // the status bar and the log columns all keep their previous geometry.
            if (exportOnFinish) return;


            // 获取单个字型的高度和宽度
            var charWidth = 12;
            // The "S" glyph of mainTabs' font is the unit here: charWidth later gives the stop and
            // pause buttons 8 glyphs of width, and charHeight sets the status bar height. The
            // casts truncate, so a 7.8 px glyph counts as 7.
            var charHeight = 20;
            using (var g = CreateGraphics()) {
                var glyphSize = g.MeasureString("S", mainTabs.Font);
                charWidth = (int)glyphSize.Width;
                charHeight = (int)glyphSize.Height;
            }

            // The websites layout takes its tab's height and the search-terms layout takes its
            // tab's width, so each fills its page along one axis.
            websitesLayout.Height = websitesTab.Height;
            searchTermsLayout.Width = searchTermsTab.Width;


#region 底部任务栏的 调整

            // First pass: four labels are right-aligned so each one's right edge meets
            // categoryComboBox's left edge. For example, combo X 80 and label width 50 give label
            // X 30. The chain below later overwrites this X for the depth and thread labels.
            var anchorX = categoryComboBox.Location.X;
            var point = categoryLabel.Location;
            point.X = anchorX - categoryLabel.Width;
            categoryLabel.Location = point;
            point = crawlDepthLabel.Location;
            point.X = anchorX - crawlDepthLabel.Width;
            crawlDepthLabel.Location = point;
            point = threadsLabel.Location;
            point.X = anchorX - threadsLabel.Width;
            threadsLabel.Location = point;
            point = externalDepthLabel.Location;
            point.X = anchorX - externalDepthLabel.Width;
            externalDepthLabel.Location = point;

            // locationLabel is right-aligned against locationTextBox in the same way. The link
            // check is then dropped 7 px below the text box's bottom edge, at the text box's X.
            anchorX = locationTextBox.Location.X;
            point = locationLabel.Location;
            point.X = anchorX - locationLabel.Width;
            locationLabel.Location = point;

            point = linksOnlyCheck.Location;
            point.X = anchorX;
            point.Y = locationTextBox.Location.Y + locationTextBox.Height + 7;
            linksOnlyCheck.Location = point;
            // linksOnlyCheck and radioLinks share one spot, and so do searchResultsOnlyCheck and wholeWebsiteCheck
            // below. Only one of each pair is visible for a given tab.
            radioLinks.Location = point;

            // This places the search-results check one crawlDepthCombo width plus 4 px to the
            // right of categoryComboBox; on tab 0 it is moved again further down.
            anchorX = categoryComboBox.Location.X;
            point = searchResultsOnlyCheck.Location;
            point.X = anchorX + crawlDepthCombo.Width + 4;
            searchResultsOnlyCheck.Location = point;
            wholeWebsiteCheck.Location = point;

            // 调整垂直居中
            var centerY = crawlSettingsPanel.Height / 2;
            // The chain starts 2 px from the left. Centring uses integer division: a panel 30 high
            // gives centerY 15, and a label 13 high then sits at Y 15 - 6 = 9.
            point = crawlDepthLabel.Location;
            point.X = 2;
            point.Y = centerY - crawlDepthLabel.Height / 2;
            crawlDepthLabel.Location = point;

            point = crawlDepthCombo.Location;
            point.X = crawlDepthLabel.Location.X + crawlDepthLabel.Width;
            point.Y = centerY - crawlDepthCombo.Height / 2;
            // Each bottom-bar control is vertically centred on crawlSettingsPanel's half height and
            // placed right after the previous one. The previous control's final X must already be
            // set, so this chain has to run in this order.
            crawlDepthCombo.Location = point;

            point = externalDepthLabel.Location;
            point.X = crawlDepthCombo.Location.X + crawlDepthCombo.Width + 2;
            point.Y = centerY - externalDepthLabel.Height / 2;
            externalDepthLabel.Location = point;

            point = externalDepthCombo.Location;
            point.X = externalDepthLabel.Location.X + externalDepthLabel.Width;
            point.Y = centerY - externalDepthCombo.Height / 2;
            externalDepthCombo.Location = point;

            point = threadsLabel.Location;
            point.X = externalDepthCombo.Location.X + externalDepthCombo.Width + 2;
            point.Y = centerY - threadsLabel.Height / 2;
            threadsLabel.Location = point;

            point = threadsCombo.Location;
            point.X = threadsLabel.Location.X + threadsLabel.Width;
            point.Y = centerY - threadsCombo.Height / 2;
            threadsCombo.Location = point;

            // Defaults before the tab switch: the settings panel is shown and toolPanel has a
            // border. Tab 2 turns both off, and any index other than 0, 1 or 2 keeps these
            // defaults and leaves visibility as it was.
            crawlSettingsPanel.Visible = true;
            toolPanel.BorderStyle = BorderStyle.FixedSingle;

            switch (mainTabs.SelectedIndex) {
                // Tab 0: the link check and include check follow threadsCombo after a 10 px gap on
                // the first row, and the category, location and search-results controls form a
                // second row inside categoryPanel.
                case 0:
                    point = linksOnlyCheck.Location;
                    point.X = threadsCombo.Location.X + threadsCombo.Width + 10;
                    point.Y = centerY - linksOnlyCheck.Height / 2;
                    linksOnlyCheck.Location = point;

                    point = includeCheck.Location;
                    point.X = linksOnlyCheck.Location.X + linksOnlyCheck.Width + 2;
                    point.Y = centerY - includeCheck.Height / 2;
                    includeCheck.Location = point;

                    // The panel heights change after the first centring pass. centerY is
                    // recomputed below from categoryPanel, so the second row is centred on the new
                    // height, not the old one.
                    categoryPanel.Height = categoryComboBox.Height + 8;
                    crawlSettingsPanel.Height = crawlDepthCombo.Height + 10;

                    centerY = categoryPanel.Height / 2;
                    point = categoryLabel.Location;
                    point.X = 0;
                    // The second-row controls are all offset 1 px below the exact centre of
                    // categoryPanel.
                    point.Y = centerY - categoryLabel.Height / 2 + 1;
                    categoryLabel.Location = point;

                    point = categoryComboBox.Location;
                    point.X = categoryLabel.Location.X + categoryLabel.Width;
                    point.Y = centerY - categoryComboBox.Height / 2 + 1;
                    categoryComboBox.Location = point;

                    point = locationLabel.Location;
                    point.X = categoryComboBox.Location.X + categoryComboBox.Width + 4;
                    point.Y = centerY - locationLabel.Height / 2 + 1;
                    locationLabel.Location = point;

                    point = locationTextBox.Location;
                    point.X = locationLabel.Location.X + locationLabel.Width;
                    point.Y = centerY - locationTextBox.Height / 2 + 1;
                    locationTextBox.Location = point;

                    point = searchResultsOnlyCheck.Location;
                    point.X = locationTextBox.Location.X + locationTextBox.Width + 10;
                    point.Y = centerY - searchResultsOnlyCheck.Height / 2 + 1;
                    searchResultsOnlyCheck.Location = point;

                    // On tab 0 externalDepthCombo is enabled only while linksOnlyCheck is
                    // unchecked, and the tab 1 radios and the whole-website check are hidden.
                    linksOnlyCheck.Visible = true;
                    wholeWebsiteCheck.Visible = false;
                    crawlDepthCombo.Enabled = true;
                    externalDepthCombo.Enabled = !linksOnlyCheck.Checked;
                    radioLinks.Visible = radioExternal.Visible = radioAll.Visible = false;

                    categoryLabel.Visible = locationLabel.Visible = locationTextBox.Visible = categoryComboBox.Visible = linksOnlyCheck.Visible = includeCheck.Visible = searchResultsOnlyCheck.Visible = true;

                    break;
                // Tab 1: the three radios follow threadsCombo in a row, each 2 px after the
                // previous one, and wholeWebsiteCheck moves to the left edge of the row.
                case 1:
                    point = radioLinks.Location;
                    point.X = threadsCombo.Location.X + threadsCombo.Width + 10;
                    point.Y = centerY - radioLinks.Height / 2;
                    radioLinks.Location = point;

                    point = radioExternal.Location;
                    point.X = radioLinks.Location.X + radioLinks.Width + 2;
                    point.Y = centerY - radioExternal.Height / 2;
                    radioExternal.Location = point;

                    point = radioAll.Location;
                    point.X = radioExternal.Location.X + radioExternal.Width + 2;
                    point.Y = centerY - radioAll.Height / 2;
                    radioAll.Location = point;

                    point = wholeWebsiteCheck.Location;
                    point.X = 0;
                    point.Y = centerY - wholeWebsiteCheck.Height / 2 + 1;
                    wholeWebsiteCheck.Location = point;

                    // The later assignment overrides this one, so wholeWebsiteCheck ends up
                    // visible only while radioAll is unchecked. crawlDepthCombo is disabled while
                    // wholeWebsiteCheck is checked, and externalDepthCombo is enabled only with
                    // radioExternal.
                    wholeWebsiteCheck.Visible = true;
                    externalDepthCombo.Enabled = radioExternal.Checked;
                    wholeWebsiteCheck.Visible = !radioAll.Checked;
                    crawlDepthCombo.Enabled = !wholeWebsiteCheck.Checked;
                    radioLinks.Visible = radioExternal.Visible = radioAll.Visible = true;

                    locationLabel.Visible = locationTextBox.Visible = categoryLabel.Visible = categoryComboBox.Visible = linksOnlyCheck.Visible = includeCheck.Visible = searchResultsOnlyCheck.Visible = false;

                    break;
                case 2:
                    // Tab 2: the crawl-settings bar is hidden and unbordered, and both local
                    // radios line up 3 px right of addLocalFilesButton's X while keeping their own
                    // Y.
                    toolPanel.BorderStyle = BorderStyle.None;
                    crawlSettingsPanel.Visible = false;
                    point = localLinksRadio.Location;
                    point.X = addLocalFilesButton.Location.X + 3;
                    localLinksRadio.Location = point;
                    point = localEmailsRadio.Location;
                    point.X = addLocalFilesButton.Location.X + 3;
                    localEmailsRadio.Location = point;
                    break;
            }

#endregion

            // 调整上方按钮图片背景大小
            var modeCharWidth = 12;
            // The glyph width from pasteTipLabel's font is what sizes the statistics panel further
            // down, at 25 glyphs.
            using (var g = CreateGraphics()) {
                var modeSize = g.MeasureString("S", pasteTipLabel.Font);
                modeCharWidth = (int)modeSize.Width;
            }

#region 按钮区域调整


            //调整顶部按钮大小
            var buttonHeight = logoBox.Height;
            // The logo box grows to the DXR image when the image is taller. buttonHeight then
            // becomes the tallest of the logo, status label and stop button, and progressPanel takes
            // that height.
            if (LorbeRen.Properties.Resources.DXR.Height > buttonHeight) {
                buttonHeight = LorbeRen.Properties.Resources.DXR.Height;
                logoBox.Height = buttonHeight;
                logoBox.Width = LorbeRen.Properties.Resources.DXR.Width;
            }

            // buttonHeight ends as the largest of the logo, status label and stop button heights,
            // so none of them is clipped by progressPanel.
            if (buttonHeight < statusLabel.Height) buttonHeight = statusLabel.Height;
            if (buttonHeight < stopButton.Height) buttonHeight = stopButton.Height;

            // With a 12 px glyph each button is 96 px wide.
            stopButton.Width = pauseButton.Width = charWidth * 8;

            // progressPanel is exactly as wide as its four children, because they are packed left
            // to right with no gaps: logo at 0, then status label, stop and pause.
            progressPanel.Width = logoBox.Width + statusLabel.Width + stopButton.Width + pauseButton.Width;
            progressPanel.Height = buttonHeight;

            point = logoBox.Location;
            point.Y = 0;
            point.X = 0;
            logoBox.Location = point;

            point = statusLabel.Location;
            // The status label is centred vertically: a 40 px panel and a 20 px label give Y 10.
            point.Y = (progressPanel.Height - statusLabel.Height) / 2;
            point.X = logoBox.Width;
            statusLabel.Location = point;

            // Both buttons take the full panel height and sit at Y -1, so they overlap the panel's
            // top edge by one pixel.
            stopButton.Height = pauseButton.Height = progressPanel.Height;

            point = stopButton.Location;
            point.Y = -1;
            point.X = statusLabel.Location.X + statusLabel.Width;
            stopButton.Location = point;

            point = pauseButton.Location;
            point.Y = -1;
            point.X = stopButton.Location.X + stopButton.Width;
            pauseButton.Location = point;

            var busyCharWidth = 12;
            var busyCharHeight = 12;
            using (var g = CreateGraphics()) {
                var busySize = g.MeasureString("S", busyLabel.Font);
                busyCharWidth = (int)busySize.Width;
                busyCharHeight = (int)busySize.Height;
            }

            // busyLabel is half its text length in glyph widths and two glyph lines plus 4 px
            // tall. For example, 10 characters with a 12×12 glyph give 60 × 28.
            busyLabel.Width = busyCharWidth * busyLabel.Text.Length / 2;
            busyLabel.Height = busyCharHeight * 2 + 4;

#endregion

#region 搜索列表右边的区域 包含框和详细数据

            // 重要设置 任务布局 右边栏 的设置

            statisticsPanel.Height = resultPanel.Height = resultPanel.Parent.Height;
            resultPanel.Parent.Width = this.ClientRectangle.Width;
            statisticsPanel.Width = modeCharWidth * 25;
            // statisticsPanel takes a fixed 25 glyph widths on the right, and resultPanel fills the
            // rest. statisticsPanel starts one pixel left of resultPanel's edge so the borders
            // overlap.
            resultPanel.Width = resultPanel.Parent.Width - statisticsPanel.Width;

            point = statisticsPanel.Location;
            point.Y = resultPanel.Location.Y;
            point.X = resultPanel.Width - 1;
            statisticsPanel.Location = point;

            // 调整 列表 统计 区域图标的位置
            statisticsBar.Height = statisticsBarButton.Height;
            // With a panel 300 px wide and an edge button 20 px wide, the strip ends up 280 px
            // wide.
            statisticsBar.Width = statisticsPanel.Width;
            // Only this second width assignment takes effect. The strip leaves room for
            // statisticsEdgeButton, which sits to its right at full header height.
            statisticsBar.Width = statisticsPanel.Width - statisticsEdgeButton.Width;

            point = statisticsBar.Location;
            point.Y = -1;
            point.X = -1;
            statisticsBar.Location = point;


            // The title is centred in the strip and raised 2 px, keeping its own X.
            point = statisticsTitle.Location;
            point.Y = statisticsBar.Height / 2 - statisticsTitle.Height / 2 - 2;
            statisticsTitle.Location = point;

            point = statisticsBarButton.Location;
            point.Y = statisticsBar.Height / 2 - statisticsBarButton.Height / 2 - 2;
            // The bar button is right-aligned inside the strip, at strip X plus strip width minus
            // button width.
            point.X = statisticsBar.Location.X + statisticsBar.Width - statisticsBarButton.Width;
            statisticsBarButton.Location = point;

            // The value labels form a column starting at two thirds of the strip width, 5 px under
            // the strip. Each caption is right-aligned against its value, and each pair stacks 8
            // px below the previous value label in the order domains, results, crawled, waiting,
            // queue.
            point = domainCountLabel.Location;
            point.Y = statisticsBar.Height + 5;
            point.X = statisticsBar.Width - statisticsBar.Width / 3;
            domainCountLabel.Location = point;

            point = domainsCaption.Location;
            point.Y = domainCountLabel.Location.Y;
            point.X = domainCountLabel.Location.X - domainsCaption.Width;
            domainsCaption.Location = point;

            point = resultCountLabel.Location;
            point.Y = domainCountLabel.Location.Y + domainCountLabel.Height + 8;
            point.X = domainCountLabel.Location.X;
            resultCountLabel.Location = point;


            point = resultsCaption.Location;
            point.Y = resultCountLabel.Location.Y;
            point.X = resultCountLabel.Location.X - resultsCaption.Width;
            resultsCaption.Location = point;

            point = crawledCountLabel.Location;
            point.Y = resultCountLabel.Location.Y + resultCountLabel.Height + 8;
            point.X = resultCountLabel.Location.X;
            crawledCountLabel.Location = point;

            point = crawledCaption.Location;
            point.Y = crawledCountLabel.Location.Y;
            point.X = crawledCountLabel.Location.X - crawledCaption.Width;
            crawledCaption.Location = point;

            point = waitingCountLabel.Location;
            point.Y = crawledCountLabel.Location.Y + crawledCountLabel.Height + 8;
            point.X = crawledCountLabel.Location.X;
            waitingCountLabel.Location = point;

            point = waitingCaption.Location;
            point.Y = waitingCountLabel.Location.Y;
            point.X = waitingCountLabel.Location.X - waitingCaption.Width;
            waitingCaption.Location = point;

            point = queueCountLabel.Location;
            point.Y = waitingCountLabel.Location.Y + waitingCountLabel.Height + 8;
            point.X = waitingCountLabel.Location.X;
            queueCountLabel.Location = point;

            point = queueCaption.Location;
            point.Y = queueCountLabel.Location.Y;
            point.X = queueCountLabel.Location.X - queueCaption.Width;
            queueCaption.Location = point;

            // tipsBar is given the same width as statisticsBar, leaving the same room for the edge
            // button.
            tipsBar.Width = statisticsPanel.Width - statisticsEdgeButton.Width;

            // When addTermsButton is the taller control, 4 pixels of padding are added. A taller
            // tipsTitle is used as is.
            tipsBar.Height = tipsTitle.Height > addTermsButton.Height ? tipsTitle.Height : addTermsButton.Height + 4;

            point = tipsBar.Location;
            // tipsBar starts 8 px below the last caption of the counter column.
            point.Y =
                queueCaption.Location.Y +
                queueCaption.Height +
                8;
            point.X = -1;
            tipsBar.Location = point;

            // logList fills the header panel from below the status strip to the bottom.
            // tipsBar must be placed before this line runs.
            logList.Height = statisticsPanel.Height - tipsBar.Location.Y - tipsBar.Height;
            logList.Width = statisticsPanel.Width - statisticsEdgeButton.Width;

            // The edge button runs the panel's full height and starts where the strip ends, at the
            // top edge.
            statisticsEdgeButton.Height = statisticsPanel.Height;
            point = statisticsEdgeButton.Location;
            point.Y = statisticsBar.Location.Y;
            point.X = statisticsBar.Width;
            statisticsEdgeButton.Location = point;


            // importTermsButton goes left of addTermsButton with a 12 px gap. Its Y is centred
            // using addTermsButton's height, so the two line up vertically.
            point = importTermsButton.Location;
            point.Y =
                tipsBar.Height / 2 - addTermsButton.Height / 2;
            point.X =
                tipsBar.Location.X + tipsBar.Width - importTermsButton.Width - addTermsButton.Width - 12;
            importTermsButton.Location = point;
            // logList starts directly under tipsBar and uses the height computed above.
            point = logList.Location;
            point.Y = tipsBar.Location.Y + tipsBar.Height;
            point.X = -1;
            logList.Location = point;


            // tipsTitle and logCheck share one spot, centred using logCheck's height.
            // ToggleLogList shows only one of them at a time.
            point = tipsTitle.Location;
            point.Y =
                tipsBar.Height / 2 - logCheck.Height / 2;
            logCheck.Location = tipsTitle.Location = point;


            point = addTermsButton.Location;
            point.Y =
                tipsBar.Height / 2 - addTermsButton.Height / 2;
            point.X =
                tipsBar.Location.X + tipsBar.Width - addTermsButton.Width;
            addTermsButton.Location = point;

            // The tip labels stack at X 10 with 8 px gaps, except for the 5 px gap between the
            // sources and depth tips.
            point = pasteTipLabel.Location;
            point.Y =
                tipsBar.Location.Y + tipsBar.Height +
                8;
            point.X = 10;
            pasteTipLabel.Location = point;

            point = addTipLabel.Location;
            point.Y =
                pasteTipLabel.Location.Y +
                pasteTipLabel.Height + 8;
            point.X = 10;
            addTipLabel.Location = point;

            point = foundTipLabel.Location;
            point.Y =
                addTipLabel.Location.Y +
                addTipLabel.Height + 8;
            point.X = 10;
            foundTipLabel.Location = point;

            point = sourcesTipLabel.Location;
            point.Y =
                foundTipLabel.Location.Y +
                foundTipLabel.Height + 8;
            point.X = 10;
            sourcesTipLabel.Location = point;

            point = depthTipLabel.Location;
            point.Y =
                sourcesTipLabel.Location.Y +
                sourcesTipLabel.Height + 5;
            point.X = 10;
            depthTipLabel.Location = point;

            point = startTipLabel.Location;
            point.Y =
                depthTipLabel.Location.Y +
                depthTipLabel.Height + 8;
            point.X = 10;
            startTipLabel.Location = point;

            point = resultsTipLabel.Location;
            point.Y =
                startTipLabel.Location.Y +
                startTipLabel.Height + 8;
            point.X = 10;
            resultsTipLabel.Location = point;

            point = exportTipLabel.Location;
            point.Y =
                resultsTipLabel.Location.Y +
                resultsTipLabel.Height + 8;
            point.X = 10;
            exportTipLabel.Location = point;

            point = optionsTipLabel.Location;
            point.Y =
                exportTipLabel.Location.Y +
                exportTipLabel.Height + 8;
            point.X = 10;
            optionsTipLabel.Location = point;

            // browserStatusLabel and localFileLabel share the bottom-left corner of the browser
            // content panel.
            point = browserStatusLabel.Location;
            point.Y = browserContainer.ContentPanel.Height - browserStatusLabel.Height;
            point.X = 0;
            browserStatusLabel.Location = point;
            localFileLabel.Location = point;

            // The single column of excludedListView fills the view less 25 px.
            excludedListView.Columns[0].Width = excludedListView.Width - 25;
#endregion

#region 底部控制按钮区域

            // 这里动态的话可能会出现问题
            statusBar.Height = 27 > charHeight ? 27 : charHeight + 4;
            statusBar.Width = this.ClientRectangle.Width;
            point = statusBar.Location;
            // The bar is pinned to the bottom of the client area.
            point.Y = ClientRectangle.Height - statusBar.Height;
            point.X = 0;
            statusBar.Location = point;

            point = statusBarButton.Location;
            point.Y = (statusBar.Height - statusBarButton.Height) / 2;
            point.X = 0;
            statusBarButton.Location = point;

            point = currentPageCaption.Location;
            point.Y = (statusBar.Height - currentPageCaption.Height) / 2;
            point.X = 24;
            currentPageCaption.Location = point;

            // urlTextBox fills the gap between the caption and elapsedLabel. Its X is caption
            // width + 35 and its width is bar width - (caption + elapsed + 35), so its right edge
            // lands exactly on elapsedLabel's left edge, which is set below to bar width - elapsed
            // width.
            urlTextBox.Height = statusBar.Height;
            urlTextBox.Width = statusBar.Width - (currentPageCaption.Width + elapsedLabel.Width + 35);
            point = urlTextBox.Location;
            point.Y = 0;
            point.X = currentPageCaption.Width + 35;
            urlTextBox.Location = point;

            point = offlineLabel.Location;
            point.Y = (statusBar.Height - offlineLabel.Height) / 2;
            // offlineLabel's left edge sits at the middle of the bar, over the URL box.
            point.X = statusBar.Width / 2;
            offlineLabel.Location = point;
            point = elapsedLabel.Location;
            point.Y = (statusBar.Height - elapsedLabel.Height) / 2;
            point.X = statusBar.Width - elapsedLabel.Width;
            elapsedLabel.Location = point;

            #endregion

            // Log columns are resized last, after logList's width has been set above.
            ResizeLogColumns();
        }
        catch (Exception) {
        }
    }

    /// <summary>
    /// Owner-draw handler for mainTabs: the selected tab's text is white, and each unselected tab
    /// of the first three gets its own colour. An unselected tab beyond index 2 gets only its
    /// background.
    /// </summary>
    private void DrawTabItem(object sender, DrawItemEventArgs e) {
        try {
            e.DrawBackground();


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
            // Drawing errors are reported in a message box with the stack trace and the source.
            MessageBox.Show(UiText.ErrorCode1046 + ex.StackTrace + UiText.InnerError + ex.Source);
        }
    }


    /// <summary>
    ///     大小变化时调整
    /// </summary>
    private void ResizeContent() {
        // AdjustLayout runs first, so the grid widths below read the grid's new width.
        try {
            AdjustLayout();
            // When the grid has any column, indices 1 to 3 are written too, so it needs at least
            // four columns. A 900 px grid gives 20, 210, 280 and 303.
            if (resultGrid.Columns.Count > 0) {
                resultGrid.Columns[0].Width = 20;
                resultGrid.Columns[1].Width = resultGrid.Width / 3 - 90;
                resultGrid.Columns[2].Width = resultGrid.Width / 3 - 20;
                resultGrid.Columns[3].Width = resultGrid.Width / 3 + 3;
                // The current-page caption is shown only when the status bar is at least 850 px
                // wide.
                currentPageCaption.Visible = statusBar.Width >= 850;
                // progressPanel is centred in its parent on both axes through Invoke, which runs
                // the delegate on the control's UI thread.
                progressPanel.Invoke(new MethodInvoker(delegate {
                    progressPanel.Left = (progressPanel.Parent.Width - progressPanel.Width) / 2;
                    progressPanel.Top = (progressPanel.Parent.Height - progressPanel.Height) / 2;
                }));
            }

            // The single local-files column fills the list less 25 px, and only when the column
            // exists.
            if (localFilesList.Columns.Count > 0) {
                localFilesList.Invoke(new MethodInvoker(delegate {
                    localFilesList.Columns[0].Width = localFilesList.Width - 25;
                }));
            }
        }
        catch (Exception ex) {
            MessageBox.Show(UiText.ErrorCode1701 + ex.Message);
        }
    }


    /// <summary>
    /// Adds the time and message columns once, then switches to the details view with grid lines
    /// and full-row selection. Calling it again would add a second pair of columns.
    /// </summary>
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


    /// <summary>
    /// Does nothing until there are at least two columns. The time column is fixed at 100 px and
    /// the message column takes the rest less 24: a 300 px list gives 176.
    /// </summary>
    private void ResizeLogColumns() {
        try {
            if (logList.Columns.Count > 1) {
                logList.Columns[0].Width = 100;
                logList.Columns[1].Width = logList.Width - 24 - 100;
            }
        }
        catch {
        }
    }


    /// <summary>
    /// Passing mode = 3 forces the list to show even when it is already visible. Any other value
    /// toggles it.
    /// </summary>
    private void ToggleLogList(int mode = 0) {
        try {
            // Showing puts logCheck at tipsTitle's spot and shows the import button. Hiding
            // restores the title. logList is brought to the front in both branches.
            if (!logList.Visible || mode == 3) {
                tipsTitle.Visible = false;
                logCheck.Location = tipsTitle.Location;
                importTermsButton.Visible = logList.Visible = true;
                logList.BringToFront();
                logCheck.Visible = true;
            }
            else {
                tipsTitle.Visible = true;
                importTermsButton.Visible = logList.Visible = false;
                logList.BringToFront();
                logCheck.Visible = false;
            }
        }
        catch {
        }
    }


    /// <summary>
    ///     写保存日志
    /// </summary>
    private void WriteLog(string Msg, string Display) {
        // The file is opened in append mode, written, flushed and closed on every call, and
        // logWriter is reset to null so the next call reopens it. Any IO error drops the line.
        try {
            if (logWriter == null)
                logWriter = new StreamWriter(File.Open(
                    GetDataFilePath(UiText.LogFileName), FileMode.Append),
                    Encoding.UTF8);
            if (logWriter == null) return;
            // Msg is padded to 30 characters to align the Display column. PadRight does not cut
            // longer text, so a 35-character Msg pushes Display right.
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
            // Invoke blocks until ShowMessage has run on the UI thread, and any exception it
            // raises, such as a missing window handle, is ignored.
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
            MessageBox.Show(UiText.ErrorCode1702 + ex.StackTrace + UiText.InnerError +
                            ex.Source);
        }
    }


    /// <summary>
    /// Runs only while IsCrawling reports true. TimeSpan.Hours is the 0–23 component, so 25 hours
    /// of crawling shows as 1 hour.
    /// </summary>
    private void UpdateElapsedTime() {
        try {
            if (!IsCrawling()) return;
            var ts = crawlTimer.Elapsed;
            var sfd = string.Format(UiText.ElapsedTimeFormat, ts.Hours, ts.Minutes, ts.Seconds);
            if (elapsedLabel.InvokeRequired)
                elapsedLabel.Invoke(new MethodInvoker(delegate {
                    elapsedLabel.Text = "ᢠᙘ" + sfd + "ᢢᙘ";
                }));
            // When localMode is set, the connectivity check and the suspend/resume below are
            // skipped.
            if (localMode) return;

            // 检测网络状态
            var ds = crawler2.IsInternetAvailable();
            if (ds == 0) {
                if (crawlThread.ThreadState == ThreadState.Running ||
                    crawlThread.ThreadState == ThreadState.WaitSleepJoin) {
                    try {
                        crawlThread.Suspend();
                    }
                    catch {
                    }

                    offlineLabel.Invoke(new MethodInvoker(() => { offlineLabel.Visible = true; }));

                    elapsedLabel.Invoke(new MethodInvoker(delegate {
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

                offlineLabel.Invoke(new MethodInvoker(() => { offlineLabel.Visible = false; }));

                elapsedLabel.Invoke(new MethodInvoker(delegate { statusLabel.Text = UiText.ConnectedText; }));
            }
        }
        catch {
        }
    }

    #endregion

    #region 网站设置


    /// <summary>
    /// Reads and writes the crawling flag under pageLock. With endCrawl true, the flag is cleared
    /// and busyLabel hidden before the return, so the call then returns false; any exception also
    /// yields false.
    /// </summary>
    private bool IsCrawling(bool endCrawl = false) {
        try {
            lock (pageLock) {
                if (endCrawl) {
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
            // Input that contains UiText.HashMarker is returned unchanged without hashing.
            if (str.Contains(UiText.HashMarker)) return str;

            var md5 =
                new MD5CryptoServiceProvider();
            // ASCIIEncoding turns each non-ASCII character into '?', so texts that differ only in
            // such characters hash the same. The 16-byte digest becomes 32 uppercase hex
            // characters.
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

        // Reached only after an error has been shown, and it returns the input unchanged.
        return str;
    }


    /// <summary>
    /// Each byte becomes two characters, high nibble first. Values 0–9 use their digit and 10–15
    /// map to 'A'–'F' by adding to 0x41. For example, 0x3C gives nh 3 and nl 12, so "3C". An empty
    /// array gives an empty string.
    /// </summary>
    private string ToHexString(byte[] pbyte) {
        try {
            var ret = string.Empty;
            for (var i = 0; i < pbyte.Length; i++) {
                var j = pbyte[i];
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

    /// <summary>
    /// Enumerates the WMI instances of Class, keeps those whose keyProperty text equals the fixed
    /// literal and whose Item is not null, and returns the first such Item as a string. With no
    /// match the initial element is returned.
    /// </summary>
    private static string GetManagementValue(string Class, string Item, string keyProperty) {
        var result = new []
             {
                ""
            };
        try {
            var managementClass = new ManagementClass(Class);
            // An instance whose keyProperty is null makes the filter throw, and the outer catch
            // then returns UiText.WmiErrorValue.
            foreach (var dr in managementClass.GetInstances().Cast<ManagementObject>()
                         .Where(mo => mo[keyProperty].ToString() == "{c135ce0f-cead-49f1-9e57-1549993dd53c}")
                         .Where(mo => mo[Item] != null))
                try {
                    if (dr[Item] != null) {
                        // break stops at the first matching instance, so later matches are never
                        // read, and an exception on one instance skips just that one.
                        result[0] = dr[Item].ToString();
                        break;
                    }
                }
                catch {
                }
        }
        catch {
            return UiText.WmiErrorValue;
        }

        return result[0];
    }

    #endregion
}
