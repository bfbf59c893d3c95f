using LorbeRen.Properties;
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

public partial class CrawlerForm : Form
{
    private void LayoutControls()
    {
        try
        {
            this.ResizeColumns();
            this.mainLayout.Width = this.ClientRectangle.Width;
            this.mainLayout.Height = this.ClientRectangle.Height - this.mainMenu.Height - this.statusBarPanel.Height;
            Point location = this.mainLayout.Location;
            this.browserPanel.Width = this.ClientRectangle.Width;
            this.browserPanel.Height = this.ClientRectangle.Height - this.mainMenu.Height - this.statsPanel.Height - this.infoPanel.Height - this.statusBarPanel.Height;
            this.browserPanel.Location = this.mainLayout.Location;
            Point location2 = this.mainLayout.Location;
            location.X = location2.X;
            location2 = this.browserPanel.Location;
            location.Y = location2.Y + this.toolBar.Height + this.crawlSettingsPanel.Height + 4;
            this.browserPanel.Location = location;
            location = this.mainMenu.Location;
            location.X = 0;
            location2 = this.mainMenu.Location;
            location.Y = location2.Y + this.mainMenu.Height;
            this.statsPanel.Location = location;
            this.statsPanel.Width = this.tabsPanel.Width;
            this.statsPanel.Height = this.tabsPanel.Height;
            location = this.statsPanel.Location;
            location.X = 0;
            location2 = this.statsPanel.Location;
            location.Y = location2.Y + this.statsPanel.Height;
            this.infoPanel.Location = location;
            this.infoPanel.Width = this.crawlSettingsPanel.Width;
            this.infoPanel.Height = this.crawlSettingsPanel.Height;
            location.X = 0;
            location.Y = this.mainMenu.Height + 1;
            this.mainLayout.Location = location;
            if (!this.isInitialized)
            {
                int charWidth = 12;
                using (Graphics graphics = this.CreateGraphics())
                {
                    SizeF sizeF = graphics.MeasureString("S", this.mainTabs.Font);
                    charWidth = (int)sizeF.Width;
                }
                this.searchTabLayout.Height = this.searchTabPage.Height;
                this.urlListLayout.Width = this.urlListTabPage.Width;
                location2 = this.countryComboBox.Location;
                int x = location2.X;
                Point location3 = this.countryLabel.Location;
                location3.X = x - this.countryLabel.Width;
                this.countryLabel.Location = location3;
                location3 = this.depthCaption.Location;
                location3.X = x - this.depthCaption.Width;
                this.depthCaption.Location = location3;
                location3 = this.crawlThreadsCaption.Location;
                location3.X = x - this.crawlThreadsCaption.Width;
                this.crawlThreadsCaption.Location = location3;
                location3 = this.externalDepthCaption.Location;
                location3.X = x - this.externalDepthCaption.Width;
                this.externalDepthCaption.Location = location3;
                location3 = this.searchEnginesCheck.Location;
                location3.X = x;
                location2 = this.workerCountBox.Location;
                location3.Y = location2.Y + this.workerCountBox.Height + 7;
                this.searchEnginesCheck.Location = (this.currentSiteRadio.Location = location3);
                location2 = this.countryComboBox.Location;
                x = location2.X;
                location3 = this.searchInBrowserCheck.Location;
                location3.X = x + this.depthBox.Width + 8;
                this.wholeSiteCheck.Location = location3;
                int rowMiddle = (int)Math.Round((double)(this.crawlSettingsPanel.Height / 2), MidpointRounding.AwayFromZero);
                location3 = this.depthCaption.Location;
                location3.X = 2;
                location3.Y = rowMiddle - this.depthCaption.Height / 2;
                this.depthCaption.Location = location3;
                location3 = this.depthBox.Location;
                location2 = this.depthCaption.Location;
                location3.X = location2.X + this.depthCaption.Width;
                location3.Y = rowMiddle - this.depthBox.Height / 2;
                this.depthBox.Location = location3;
                location3 = this.externalDepthCaption.Location;
                location2 = this.depthBox.Location;
                location3.X = location2.X + this.depthBox.Width + 2;
                location3.Y = rowMiddle - this.externalDepthCaption.Height / 2;
                this.externalDepthCaption.Location = location3;
                location3 = this.externalDepthBox.Location;
                location2 = this.externalDepthCaption.Location;
                location3.X = location2.X + this.externalDepthCaption.Width;
                location3.Y = rowMiddle - this.externalDepthBox.Height / 2;
                this.externalDepthBox.Location = location3;
                location3 = this.crawlThreadsCaption.Location;
                location2 = this.externalDepthBox.Location;
                location3.X = location2.X + this.externalDepthBox.Width + 2;
                location3.Y = rowMiddle - this.crawlThreadsCaption.Height / 2;
                this.crawlThreadsCaption.Location = location3;
                location3 = this.crawlThreadsBox.Location;
                location2 = this.crawlThreadsCaption.Location;
                location3.X = location2.X + this.crawlThreadsCaption.Width;
                location3.Y = rowMiddle - this.crawlThreadsBox.Height / 2;
                this.crawlThreadsBox.Location = location3;
                location3 = this.workerCountCaption.Location;
                location2 = this.crawlThreadsBox.Location;
                location3.X = location2.X + this.crawlThreadsBox.Width + 2;
                location3.Y = rowMiddle - this.workerCountCaption.Height / 2;
                this.workerCountCaption.Location = location3;
                location3 = this.workerCountBox.Location;
                location2 = this.workerCountCaption.Location;
                location3.X = location2.X + this.workerCountCaption.Width;
                location3.Y = rowMiddle - this.workerCountBox.Height / 2;
                this.workerCountBox.Location = location3;
                this.crawlSettingsPanel.Visible = true;
                this.tabsPanel.BorderStyle = BorderStyle.FixedSingle;
                this.statsPanel.BorderStyle = BorderStyle.FixedSingle;
                switch (this.mainTabs.SelectedIndex)
                {
                    case 0:
                        location3 = this.searchEnginesCheck.Location;
                        location2 = this.workerCountBox.Location;
                        location3.X = location2.X + this.workerCountBox.Width + 10;
                        location3.Y = rowMiddle - this.searchEnginesCheck.Height / 2;
                        this.searchEnginesCheck.Location = location3;
                        location3 = this.patternFilterCheck.Location;
                        location2 = this.searchEnginesCheck.Location;
                        location3.X = location2.X + this.searchEnginesCheck.Width + 2;
                        location3.Y = rowMiddle - this.patternFilterCheck.Height / 2;
                        this.patternFilterCheck.Location = location3;
                        location3 = this.browserCheck.Location;
                        location2 = this.patternFilterCheck.Location;
                        location3.X = location2.X + this.patternFilterCheck.Width + 2;
                        location3.Y = rowMiddle - this.browserCheck.Height / 2;
                        this.browserCheck.Location = location3;
                        this.countryPanel.Height = this.countryComboBox.Height + 8;
                        this.crawlSettingsPanel.Height = this.depthBox.Height + 10;
                        rowMiddle = (int)Math.Round((double)(this.countryPanel.Height / 2), MidpointRounding.AwayFromZero);
                        location3 = this.countryLabel.Location;
                        location3.X = 0;
                        location3.Y = rowMiddle - this.countryLabel.Height / 2 + 1;
                        this.countryLabel.Location = location3;
                        location3 = this.countryComboBox.Location;
                        location2 = this.countryLabel.Location;
                        location3.X = location2.X + this.countryLabel.Width;
                        location3.Y = rowMiddle - this.countryComboBox.Height / 2 + 1;
                        this.countryComboBox.Location = location3;
                        location3 = this.searchInBrowserCheck.Location;
                        location2 = this.countryComboBox.Location;
                        location3.X = location2.X + this.countryComboBox.Width + 18;
                        location3.Y = rowMiddle - this.searchInBrowserCheck.Height / 2 + 1;
                        this.searchInBrowserCheck.Location = location3;
                        this.searchEnginesCheck.Visible = true;
                        this.wholeSiteCheck.Visible = false;
                        this.depthBox.Enabled = true;
                        this.externalDepthBox.Enabled = !this.searchEnginesCheck.Checked;
                        this.currentSiteRadio.Visible = (this.externalSitesRadio.Visible = (this.givenUrlOnlyRadio.Visible = false));
                        this.countryLabel.Visible = (this.countryComboBox.Visible = true);
                        this.searchInBrowserCheck.Visible = true;
                        this.searchEnginesCheck.Visible = (this.patternFilterCheck.Visible = (this.browserCheck.Visible = true));
                        break;
                    case 1:
                        location3 = this.currentSiteRadio.Location;
                        location2 = this.workerCountBox.Location;
                        location3.X = location2.X + this.workerCountBox.Width + 10;
                        location3.Y = rowMiddle - this.currentSiteRadio.Height / 2;
                        this.currentSiteRadio.Location = location3;
                        location3 = this.externalSitesRadio.Location;
                        location2 = this.currentSiteRadio.Location;
                        location3.X = location2.X + this.currentSiteRadio.Width + 2;
                        location3.Y = rowMiddle - this.externalSitesRadio.Height / 2;
                        this.externalSitesRadio.Location = location3;
                        location3 = this.givenUrlOnlyRadio.Location;
                        location2 = this.externalSitesRadio.Location;
                        location3.X = location2.X + this.externalSitesRadio.Width + 2;
                        location3.Y = rowMiddle - this.givenUrlOnlyRadio.Height / 2;
                        this.givenUrlOnlyRadio.Location = location3;
                        location3 = this.wholeSiteCheck.Location;
                        location3.X = 0;
                        location3.Y = rowMiddle - this.wholeSiteCheck.Height / 2 + 1;
                        this.wholeSiteCheck.Location = location3;
                        this.wholeSiteCheck.Visible = true;
                        this.externalDepthBox.Enabled = this.externalSitesRadio.Checked;
                        this.wholeSiteCheck.Visible = !this.givenUrlOnlyRadio.Checked;
                        this.depthBox.Enabled = !this.wholeSiteCheck.Checked;
                        this.currentSiteRadio.Visible = (this.externalSitesRadio.Visible = (this.givenUrlOnlyRadio.Visible = true));
                        this.searchInBrowserCheck.Visible = (this.searchEnginesCheck.Visible = (this.patternFilterCheck.Visible = (this.countryComboBox.Visible = false)));
                        this.countryLabel.Visible = (this.browserCheck.Visible = false);
                        break;
                    case 2:
                        this.tabsPanel.BorderStyle = BorderStyle.None;
                        this.crawlSettingsPanel.Visible = false;
                        location = this.linksOnlyRadio.Location;
                        location2 = this.downloadButton.Location;
                        location.X = location2.X + 3;
                        this.linksOnlyRadio.Location = location;
                        location = this.allContactsRadio.Location;
                        location2 = this.downloadButton.Location;
                        location.X = location2.X + 3;
                        this.allContactsRadio.Location = location;
                        break;
                }
                int statisticsCharWidth = 12;
                using (Graphics graphics3 = this.CreateGraphics())
                {
                    statisticsCharWidth = (int)graphics3.MeasureString("S", this.elapsedCaption.Font).Width;
                }
                int height = this.logoBox.Height;
                if (Resources.DXR.Height > height)
                {
                    height = Resources.DXR.Height;
                    this.logoBox.Height = height;
                    this.logoBox.Width = Resources.DXR.Width;
                }
                if (height < this.progressLabel.Height)
                {
                    height = this.progressLabel.Height;
                }
                if (height < this.stopButton.Height)
                {
                    height = this.stopButton.Height;
                }
                this.pauseResumeButton.Width = (this.stopButton.Width = charWidth * 8);
                this.ProgressPanel.Width = this.logoBox.Width + this.progressLabel.Width + this.stopButton.Width + this.pauseResumeButton.Width;
                this.ProgressPanel.Height = height;
                location = this.logoBox.Location;
                location.Y = this.ProgressPanel.Height / 2 - this.logoBox.Height / 2;
                location.X = 0;
                this.logoBox.Location = location;
                location = this.progressLabel.Location;
                location.Y = (this.ProgressPanel.Height - this.progressLabel.Height) / 2;
                location.X = this.logoBox.Width;
                this.progressLabel.Location = location;
                this.pauseResumeButton.Height = (this.stopButton.Height = this.ProgressPanel.Height);
                location = this.stopButton.Location;
                location.Y = -1;
                location2 = this.progressLabel.Location;
                location.X = location2.X + this.progressLabel.Width;
                this.stopButton.Location = location;
                location = this.pauseResumeButton.Location;
                location.Y = -1;
                location2 = this.stopButton.Location;
                location.X = location2.X + this.stopButton.Width;
                this.pauseResumeButton.Location = location;
                int statusCharWidth = 12;
                int statusCharHeight = 12;
                using (Graphics graphics2 = this.CreateGraphics())
                {
                    SizeF sizeF2 = graphics2.MeasureString("S", this.statusLabel.Font);
                    statusCharWidth = (int)sizeF2.Width;
                    statusCharHeight = (int)sizeF2.Height;
                }
                this.statusLabel.Width = statusCharWidth * this.statusLabel.Text.Length / 2;
                this.statusLabel.Height = statusCharHeight * 2 + 4;
                this.statisticsPanel.Height = (this.gridPanel.Height = this.gridPanel.Parent.Height);
                this.gridPanel.Parent.Width = this.ClientRectangle.Width;
                this.statisticsPanel.Width = statisticsCharWidth * 25;
                this.gridPanel.Width = this.gridPanel.Parent.Width - this.statisticsPanel.Width;
                location = this.statisticsPanel.Location;
                location2 = this.gridPanel.Location;
                location.Y = location2.Y;
                location.X = this.gridPanel.Width - 1;
                this.statisticsPanel.Location = location;
                this.statisticsHeaderPanel.Height = this.helpButton.Height;
                this.statisticsHeaderPanel.Width = this.statisticsPanel.Width;
                this.statisticsHeaderPanel.Width = this.statisticsPanel.Width - this.invertButton.Width;
                location = this.statisticsHeaderPanel.Location;
                location.Y = -1;
                location.X = -1;
                this.statisticsHeaderPanel.Location = location;
                location = this.statisticsCaption.Location;
                location.Y = this.statisticsHeaderPanel.Height / 2 - this.statisticsCaption.Height / 2 - 2;
                this.statisticsCaption.Location = location;
                location = this.helpButton.Location;
                location.Y = this.statisticsHeaderPanel.Height / 2 - this.helpButton.Height / 2 - 2;
                location2 = this.statisticsHeaderPanel.Location;
                location.X = location2.X + this.statisticsHeaderPanel.Width - this.helpButton.Width;
                this.helpButton.Location = location;
                location = this.domainsCountLabel.Location;
                location.Y = this.statisticsHeaderPanel.Height + 5;
                location.X = this.statisticsHeaderPanel.Width - this.statisticsHeaderPanel.Width / 3;
                this.domainsCountLabel.Location = location;
                location = this.domainsCaption.Location;
                location2 = this.domainsCountLabel.Location;
                location.Y = location2.Y;
                location2 = this.domainsCountLabel.Location;
                location.X = location2.X - this.domainsCaption.Width;
                this.domainsCaption.Location = location;
                location = this.pagesCountLabel.Location;
                location2 = this.domainsCountLabel.Location;
                location.Y = location2.Y + this.domainsCountLabel.Height + 8;
                location2 = this.domainsCountLabel.Location;
                location.X = location2.X;
                this.pagesCountLabel.Location = location;
                location = this.pagesCaption.Location;
                location2 = this.pagesCountLabel.Location;
                location.Y = location2.Y;
                location2 = this.pagesCountLabel.Location;
                location.X = location2.X - this.pagesCaption.Width;
                this.pagesCaption.Location = location;
                location = this.crawledCountLabel.Location;
                location2 = this.pagesCountLabel.Location;
                location.Y = location2.Y + this.pagesCountLabel.Height + 8;
                location2 = this.pagesCountLabel.Location;
                location.X = location2.X;
                this.crawledCountLabel.Location = location;
                location = this.crawledCaption.Location;
                location2 = this.crawledCountLabel.Location;
                location.Y = location2.Y;
                location2 = this.crawledCountLabel.Location;
                location.X = location2.X - this.crawledCaption.Width;
                this.crawledCaption.Location = location;
                location = this.queuedCountLabel.Location;
                location2 = this.crawledCountLabel.Location;
                location.Y = location2.Y + this.crawledCountLabel.Height + 8;
                location2 = this.crawledCountLabel.Location;
                location.X = location2.X;
                this.queuedCountLabel.Location = location;
                location = this.queuedCaption.Location;
                location2 = this.queuedCountLabel.Location;
                location.Y = location2.Y;
                location2 = this.queuedCountLabel.Location;
                location.X = location2.X - this.queuedCaption.Width;
                this.queuedCaption.Location = location;
                location = this.linksCountLabel.Location;
                location2 = this.queuedCountLabel.Location;
                location.Y = location2.Y + this.queuedCountLabel.Height + 8;
                location2 = this.queuedCountLabel.Location;
                location.X = location2.X;
                this.linksCountLabel.Location = location;
                location = this.linksCaption.Location;
                location2 = this.linksCountLabel.Location;
                location.Y = location2.Y;
                location2 = this.linksCountLabel.Location;
                location.X = location2.X - this.linksCaption.Width;
                this.linksCaption.Location = location;
                this.logHeaderPanel.Width = this.statisticsPanel.Width - this.invertButton.Width;
                this.logHeaderPanel.Height = ((this.logCaption.Height > this.openLogButton.Height) ? this.logCaption.Height : (this.openLogButton.Height + 4));
                location = this.logHeaderPanel.Location;
                location2 = this.linksCaption.Location;
                location.Y = location2.Y + this.linksCaption.Height + 8;
                location.X = -1;
                this.logHeaderPanel.Location = location;
                this.logList.Height = this.statisticsPanel.Height - this.logHeaderPanel.Location.Y - this.logHeaderPanel.Height;
                this.logList.Width = this.statisticsPanel.Width - this.invertButton.Width;
                this.invertButton.Height = this.statisticsPanel.Height;
                location = this.invertButton.Location;
                location2 = this.statisticsHeaderPanel.Location;
                location.Y = location2.Y;
                location.X = this.statisticsHeaderPanel.Width;
                this.invertButton.Location = location;
                location = this.hideLogButton.Location;
                location.Y = this.logHeaderPanel.Height / 2 - this.openLogButton.Height / 2;
                location2 = this.logHeaderPanel.Location;
                location.X = location2.X + this.logHeaderPanel.Width - this.hideLogButton.Width - this.openLogButton.Width - 12;
                this.hideLogButton.Location = location;
                location = this.logList.Location;
                location2 = this.logHeaderPanel.Location;
                location.Y = location2.Y + this.logHeaderPanel.Height;
                location.X = -1;
                this.logList.Location = location;
                location = this.logCaption.Location;
                location.Y = this.logHeaderPanel.Height / 2 - this.logCheck.Height / 2;
                this.logCheck.Location = (this.logCaption.Location = location);
                location = this.openLogButton.Location;
                location.Y = this.logHeaderPanel.Height / 2 - this.openLogButton.Height / 2;
                location2 = this.logHeaderPanel.Location;
                location.X = location2.X + this.logHeaderPanel.Width - this.openLogButton.Width;
                this.openLogButton.Location = location;
                location = this.elapsedCaption.Location;
                location2 = this.logHeaderPanel.Location;
                location.Y = location2.Y + this.logHeaderPanel.Height + 8;
                location.X = 10;
                this.elapsedCaption.Location = location;
                location = this.memoryLabel.Location;
                location2 = this.elapsedCaption.Location;
                location.Y = location2.Y + this.elapsedCaption.Height + 8;
                location.X = 10;
                this.memoryLabel.Location = location;
                location = this.queueLabel.Location;
                location2 = this.memoryLabel.Location;
                location.Y = location2.Y + this.memoryLabel.Height + 8;
                location.X = 10;
                this.queueLabel.Location = location;
                location = this.versionCaption.Location;
                location2 = this.queueLabel.Location;
                location.Y = location2.Y + this.queueLabel.Height + 8;
                location.X = 10;
                this.versionCaption.Location = location;
                location = this.modeLabel.Location;
                location2 = this.versionCaption.Location;
                location.Y = location2.Y + this.versionCaption.Height + 5;
                location.X = 10;
                this.modeLabel.Location = location;
                location = this.pathLabel.Location;
                location2 = this.modeLabel.Location;
                location.Y = location2.Y + this.modeLabel.Height + 8;
                location.X = 10;
                this.pathLabel.Location = location;
                location = this.lengthLabel.Location;
                location2 = this.pathLabel.Location;
                location.Y = location2.Y + this.pathLabel.Height + 8;
                location.X = 10;
                this.lengthLabel.Location = location;
                location = this.countSummaryLabel.Location;
                location2 = this.lengthLabel.Location;
                location.Y = location2.Y + this.lengthLabel.Height + 8;
                location.X = 10;
                this.countSummaryLabel.Location = location;
                location = this.selectionLabel.Location;
                location2 = this.countSummaryLabel.Location;
                location.Y = location2.Y + this.countSummaryLabel.Height + 8;
                location.X = 10;
                this.selectionLabel.Location = location;
                this.urlListView.Columns[0].Width = this.urlListView.Width - 25;
                location = this.statusBarPanel.Location;
                location.Y = this.ClientRectangle.Height - this.statusBarPanel.Height - 1;
                location.X = 0;
                this.statusBarPanel.Width = this.ClientRectangle.Width;
                this.statusBarPanel.Location = location;
                location = this.homepageButton.Location;
                location.Y = (this.statusBarPanel.Height - this.homepageButton.Height) / 2;
                location.X = 1;
                this.homepageButton.Location = location;
                location = this.axisLabel.Location;
                location.Y = (this.statusBarPanel.Height - this.axisLabel.Height) / 2;
                location.X = this.statusBarPanel.Width / 2 - this.axisLabel.Width / 2;
                this.axisLabel.Location = location;
                if (this.filterButtons.Count > 0)
                {
                    this.statusTextBox.Height = this.statusBarPanel.Height;
                    location = this.statusTextBox.Location;
                    this.statusTextBox.Width = this.statusBarPanel.Width - (this.filterButtons[this.filterButtons.Count - 1].Location.X + this.filterButtons[this.filterButtons.Count - 1].Width + this.elapsedTimeLabel.Width + this.filterButtons.Count);
                    location.X = this.filterButtons[this.filterButtons.Count - 1].Location.X + this.filterButtons[this.filterButtons.Count - 1].Width + 2;
                    location.Y = -1;
                    this.statusTextBox.Location = location;
                }
                location = this.noInternetLabel.Location;
                location.Y = (this.statusBarPanel.Height - this.noInternetLabel.Height) / 2;
                location.X = this.statusBarPanel.Width / 2;
                this.noInternetLabel.Location = location;
                location = this.elapsedTimeLabel.Location;
                location.Y = (this.statusBarPanel.Height - this.elapsedTimeLabel.Height) / 2;
                location.X = this.statusBarPanel.Width - this.elapsedTimeLabel.Width;
                this.elapsedTimeLabel.Location = location;
                this.ResizeLogColumns();
            }
        }
        catch (Exception)
        {
        }
    }

    private void MainTabs_DrawItem(object sender, DrawItemEventArgs e)
    {
        try
        {
            e.DrawBackground();
            Color color = Color.FromArgb(221, 84, 81);
            Color.FromArgb(color.R, color.G, color.B);
            if (e.Index == this.mainTabs.SelectedIndex)
            {
                TextRenderer.DrawText(e.Graphics, this.mainTabs.TabPages[e.Index].Text, e.Font, e.Bounds, Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue));
            }
            else if (e.Index == 0)
            {
                TextRenderer.DrawText(e.Graphics, this.mainTabs.TabPages[e.Index].Text, e.Font, e.Bounds, Color.FromArgb(138, 17, 129));
            }
            else if (e.Index == 1)
            {
                TextRenderer.DrawText(e.Graphics, this.mainTabs.TabPages[e.Index].Text, e.Font, e.Bounds, Color.FromArgb(32, 115, 4));
            }
            else if (e.Index == 2)
            {
                TextRenderer.DrawText(e.Graphics, this.mainTabs.TabPages[e.Index].Text, e.Font, e.Bounds, Color.FromArgb(6, 44, 244));
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.TabDrawErrorPrefix + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void ResizeLayout()
    {
        try
        {
            this.LayoutControls();
            if (this.resultGrid.Columns.Count > 0)
            {
                this.resultGrid.Columns[0].Width = 20;
                this.resultGrid.Columns[1].Width = this.resultGrid.Width / 3 - 90;
                this.resultGrid.Columns[2].Width = this.resultGrid.Width / 3 - 20;
                this.resultGrid.Columns[3].Width = this.resultGrid.Width / 3 + 3;
                this.ProgressPanel.Invoke(new MethodInvoker(() => {
                    ProgressPanel.Left = (ProgressPanel.Parent.Width - ProgressPanel.Width) / 2;
                    ProgressPanel.Top = (ProgressPanel.Parent.Height - ProgressPanel.Height) / 2;
                }));
            }
            if (this.fileList.Columns.Count > 0)
            {
                this.fileList.Invoke(new MethodInvoker(() => {
                    fileList.Columns[0].Width = fileList.Width - 25;
                }));
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ResizeErrorPrefix + ex.Message);
        }
    }

    private void SetupLogList()
    {
        try
        {
            ColumnHeader columnHeader = new ColumnHeader
            {
                Text = UiStrings.NameColumnHeader
            };
            this.logList.Columns.AddRange(new ColumnHeader[]
            {
                columnHeader
            });
            columnHeader = new ColumnHeader
            {
                Text = UiStrings.ValueColumnHeader
            };
            this.logList.Columns.AddRange(new ColumnHeader[]
            {
                columnHeader
            });
            this.logList.View = View.Details;
            this.logList.GridLines = true;
            this.logList.FullRowSelect = true;
            this.ResizeLogColumns();
        }
        catch
        {
        }
    }

    private void ResizeLogColumns()
    {
        try
        {
            if (this.logList.Columns.Count > 1)
            {
                int firstColumnWidth = 100;
                this.logList.Columns[0].Width = firstColumnWidth;
                this.logList.Columns[1].Width = this.logList.Width - 24 - firstColumnWidth;
            }
        }
        catch
        {
        }
    }

    private void ToggleLogList(int mode = 0)
    {
        try
        {
            if (!this.logList.Visible || mode == 3)
            {
                this.logCaption.Visible = false;
                this.logCheck.Location = this.logCaption.Location;
                this.hideLogButton.Visible = (this.logList.Visible = true);
                this.logList.BringToFront();
                this.logCheck.Visible = true;
            }
            else
            {
                this.logCaption.Visible = true;
                this.hideLogButton.Visible = (this.logList.Visible = false);
                this.logList.BringToFront();
                this.logCheck.Visible = false;
            }
        }
        catch
        {
        }
    }

    private void WriteLogLine(string title, string text)
    {
        try
        {
            if (this.LogWriter == null)
            {
                this.LogWriter = new StreamWriter(File.Open(GetDataPath(UiStrings.LogFileName), FileMode.Append), Encoding.UTF8);
            }
            if (this.LogWriter != null)
            {
                this.LogWriter.Write(title.PadRight(30) + text + Environment.NewLine);
                this.LogWriter.Flush();
                this.LogWriter.Close();
                this.LogWriter = null;
            }
        }
        catch (Exception)
        {
        }
    }

    private void ShowLogMessage(string title, string message, MessageKind kind = MessageKind.NORMALMESSAGE)
    {
        LogEntryWriter entry = new LogEntryWriter();
        entry.Owner = this;
        entry.Level = kind;
        entry.Title = title;
        entry.Message = message;
        try
        {
            this.Invoke(new MethodInvoker(entry.AppendLogEntry));
        }
        catch
        {
        }
    }

    private void CrawlerForm_Resize(object sender, EventArgs e)
    {
        try
        {
            this.ResizeLayout();
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.FormResizeErrorPrefix + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
    }

    private void UpdateElapsedTime()
    {
        try
        {
            ElapsedUpdater updater = new ElapsedUpdater();
            updater.Owner = this;
            if (this.CheckRunning(false))
            {
                TimeSpan elapsed = this.elapsedTimer.Elapsed;
                updater.Title = string.Format(UiStrings.ElapsedTimeFormat, elapsed.Hours, elapsed.Minutes, elapsed.Seconds);
                if (this.elapsedTimeLabel.InvokeRequired)
                {
                    this.elapsedTimeLabel.Invoke(new MethodInvoker(updater.SetTitleText));
                }
                if (!this.IsBatchMode)
                {
                    if (this.crawler2.IsInternetAvailable() == 0)
                    {
                        if ((this.crawlThread.ThreadState & ~System.Threading.ThreadState.Background) == ThreadState.Running || (this.crawlThread.ThreadState & ~System.Threading.ThreadState.Background) == ThreadState.WaitSleepJoin)
                        {
                            try
                            {
                                this.crawlThread.Suspend();
                            }
                            catch
                            {
                            }
                            this.noInternetLabel.Invoke(new MethodInvoker(delegate ()
                            {
                                this.noInternetLabel.Visible = true;
                            }));
                            this.elapsedTimeLabel.Invoke(new MethodInvoker(() => {
                                this.progressLabel.BringToFront();
                                this.progressLabel.Text = UiStrings.NoInternetText;
                            }));
                        }
                    }
                    else if (!this.isPaused && (this.crawlThread.ThreadState & ~System.Threading.ThreadState.Background) == ThreadState.Suspended)
                    {
                        try
                        {
                            this.crawlThread.Resume();
                        }
                        catch
                        {
                        }
                        this.noInternetLabel.Invoke(new MethodInvoker(delegate ()
                        {
                            this.noInternetLabel.Visible = false;
                        }));
                        this.elapsedTimeLabel.Invoke(new MethodInvoker(() => {
                            this.progressLabel.Text = UiStrings.ConnectionRestoredText;
                        }));
                    }
                }
            }
        }
        catch
        {
        }
    }

    private bool CheckRunning(bool stop = false)
    {
        try
        {
            lock (this.sessionLock)
            {
                if (stop)
                {
                    this.IsRunning = false;
                    this.statusLabel.Invoke(new MethodInvoker(delegate ()
                    {
                        this.statusLabel.Visible = false;
                    }));
                }
                return this.IsRunning;
            }
        }
        catch
        {
            return false;
        }
    }

    private string HashText(string text)
    {
        try
        {
            if (text.Contains(UiStrings.HashSkipMarker))
            {
                return text;
            }
            MD5 md = new MD5CryptoServiceProvider();
            byte[] bytes = new ASCIIEncoding().GetBytes(text);
            string result = this.ToHex(md.ComputeHash(bytes));
            md?.Dispose();
            return result;
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.HashErrorPrefix + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
        return text;
    }

    private string ToHex(byte[] data)
    {
        try
        {
            string text = string.Empty;
            for (int i = 0; i < data.Length; i++)
            {
                byte b = data[i];
                int num = (int)(b & 15);
                int num2 = (int)(b >> 4 & 15);
                if (num2 > 9)
                {
                    text += ((char)(num2 - 10 + 65)).ToString();
                }
                else
                {
                    text += num2.ToString();
                }
                if (num > 9)
                {
                    text += ((char)(num - 10 + 65)).ToString();
                }
                else
                {
                    text += num.ToString();
                }
            }
            return text;
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.HexErrorPrefix + ex.StackTrace + UiStrings.NewLine + ex.Source);
        }
        return "";
    }
}
