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
            this.mainLayout.Height = this.ClientRectangle.Height - this.mainMenu.Height - this.bottomPanel2.Height;
            Point location = this.mainLayout.Location;
            this.bottomPanel.Width = this.ClientRectangle.Width;
            this.bottomPanel.Height = this.ClientRectangle.Height - this.mainMenu.Height - this.statsPanel.Height - this.infoPanel.Height - this.bottomPanel2.Height;
            this.bottomPanel.Location = this.mainLayout.Location;
            Point location2 = this.mainLayout.Location;
            location.X = location2.X;
            location2 = this.bottomPanel.Location;
            location.Y = location2.Y + this.toolBar.Height + this.leftPanel.Height + 4;
            this.bottomPanel.Location = location;
            location = this.mainMenu.Location;
            location.X = 0;
            location2 = this.mainMenu.Location;
            location.Y = location2.Y + this.mainMenu.Height;
            this.statsPanel.Location = location;
            this.statsPanel.Width = this.toolPanel.Width;
            this.statsPanel.Height = this.toolPanel.Height;
            location = this.statsPanel.Location;
            location.X = 0;
            location2 = this.statsPanel.Location;
            location.Y = location2.Y + this.statsPanel.Height;
            this.infoPanel.Location = location;
            this.infoPanel.Width = this.leftPanel.Width;
            this.infoPanel.Height = this.leftPanel.Height;
            location.X = 0;
            location.Y = this.mainMenu.Height + 1;
            this.mainLayout.Location = location;
            if (!this.isInitialized)
            {
                int num = 12;
                using (Graphics graphics = this.CreateGraphics())
                {
                    SizeF sizeF = graphics.MeasureString("S", this.mainTabs.Font);
                    num = (int)sizeF.Width;
                }
                this.actionLayout.Height = this.resultsTab.Height;
                this.bottomLayout.Width = this.settingsTab.Width;
                location2 = this.countryComboBox.Location;
                int x = location2.X;
                Point location3 = this.typeLabel.Location;
                location3.X = x - this.typeLabel.Width;
                this.typeLabel.Location = location3;
                location3 = this.maxDepthLabel.Location;
                location3.X = x - this.maxDepthLabel.Width;
                this.maxDepthLabel.Location = location3;
                location3 = this.footerLabel.Location;
                location3.X = x - this.footerLabel.Width;
                this.footerLabel.Location = location3;
                location3 = this.bytesLabel.Location;
                location3.X = x - this.bytesLabel.Width;
                this.bytesLabel.Location = location3;
                location3 = this.checkOne.Location;
                location3.X = x;
                location2 = this.ThreadCountBox.Location;
                location3.Y = location2.Y + this.ThreadCountBox.Height + 7;
                this.checkOne.Location = (this.imagesOnlyRadio.Location = location3);
                location2 = this.countryComboBox.Location;
                x = location2.X;
                location3 = this.autoScrollCheck.Location;
                location3.X = x + this.depthCombo.Width + 8;
                this.filterCheck.Location = location3;
                int num3 = (int)Math.Round((double)(this.leftPanel.Height / 2), MidpointRounding.AwayFromZero);
                location3 = this.maxDepthLabel.Location;
                location3.X = 2;
                location3.Y = num3 - this.maxDepthLabel.Height / 2;
                this.maxDepthLabel.Location = location3;
                location3 = this.depthCombo.Location;
                location2 = this.maxDepthLabel.Location;
                location3.X = location2.X + this.maxDepthLabel.Width;
                location3.Y = num3 - this.depthCombo.Height / 2;
                this.depthCombo.Location = location3;
                location3 = this.bytesLabel.Location;
                location2 = this.depthCombo.Location;
                location3.X = location2.X + this.depthCombo.Width + 2;
                location3.Y = num3 - this.bytesLabel.Height / 2;
                this.bytesLabel.Location = location3;
                location3 = this.externalDepthCombo.Location;
                location2 = this.bytesLabel.Location;
                location3.X = location2.X + this.bytesLabel.Width;
                location3.Y = num3 - this.externalDepthCombo.Height / 2;
                this.externalDepthCombo.Location = location3;
                location3 = this.footerLabel.Location;
                location2 = this.externalDepthCombo.Location;
                location3.X = location2.X + this.externalDepthCombo.Width + 2;
                location3.Y = num3 - this.footerLabel.Height / 2;
                this.footerLabel.Location = location3;
                location3 = this.PageLimitBox.Location;
                location2 = this.footerLabel.Location;
                location3.X = location2.X + this.footerLabel.Width;
                location3.Y = num3 - this.PageLimitBox.Height / 2;
                this.PageLimitBox.Location = location3;
                location3 = this.detailsLabel.Location;
                location2 = this.PageLimitBox.Location;
                location3.X = location2.X + this.PageLimitBox.Width + 2;
                location3.Y = num3 - this.detailsLabel.Height / 2;
                this.detailsLabel.Location = location3;
                location3 = this.ThreadCountBox.Location;
                location2 = this.detailsLabel.Location;
                location3.X = location2.X + this.detailsLabel.Width;
                location3.Y = num3 - this.ThreadCountBox.Height / 2;
                this.ThreadCountBox.Location = location3;
                this.leftPanel.Visible = true;
                this.toolPanel.BorderStyle = BorderStyle.FixedSingle;
                this.statsPanel.BorderStyle = BorderStyle.FixedSingle;
                switch (this.mainTabs.SelectedIndex)
                {
                    case 0:
                        location3 = this.checkOne.Location;
                        location2 = this.ThreadCountBox.Location;
                        location3.X = location2.X + this.ThreadCountBox.Width + 10;
                        location3.Y = num3 - this.checkOne.Height / 2;
                        this.checkOne.Location = location3;
                        location3 = this.RegexCheckBox.Location;
                        location2 = this.checkOne.Location;
                        location3.X = location2.X + this.checkOne.Width + 2;
                        location3.Y = num3 - this.RegexCheckBox.Height / 2;
                        this.RegexCheckBox.Location = location3;
                        location3 = this.checkThree.Location;
                        location2 = this.RegexCheckBox.Location;
                        location3.X = location2.X + this.RegexCheckBox.Width + 2;
                        location3.Y = num3 - this.checkThree.Height / 2;
                        this.checkThree.Location = location3;
                        this.rightPanel.Height = this.countryComboBox.Height + 8;
                        this.leftPanel.Height = this.depthCombo.Height + 10;
                        num3 = (int)Math.Round((double)(this.rightPanel.Height / 2), MidpointRounding.AwayFromZero);
                        location3 = this.typeLabel.Location;
                        location3.X = 0;
                        location3.Y = num3 - this.typeLabel.Height / 2 + 1;
                        this.typeLabel.Location = location3;
                        location3 = this.countryComboBox.Location;
                        location2 = this.typeLabel.Location;
                        location3.X = location2.X + this.typeLabel.Width;
                        location3.Y = num3 - this.countryComboBox.Height / 2 + 1;
                        this.countryComboBox.Location = location3;
                        location3 = this.autoScrollCheck.Location;
                        location2 = this.countryComboBox.Location;
                        location3.X = location2.X + this.countryComboBox.Width + 18;
                        location3.Y = num3 - this.autoScrollCheck.Height / 2 + 1;
                        this.autoScrollCheck.Location = location3;
                        this.checkOne.Visible = true;
                        this.filterCheck.Visible = false;
                        this.depthCombo.Enabled = true;
                        this.externalDepthCombo.Enabled = !this.checkOne.Checked;
                        this.imagesOnlyRadio.Visible = (this.domainStopRadio.Visible = (this.allPagesRadio.Visible = false));
                        this.typeLabel.Visible = (this.countryComboBox.Visible = true);
                        this.autoScrollCheck.Visible = true;
                        this.checkOne.Visible = (this.RegexCheckBox.Visible = (this.checkThree.Visible = true));
                        break;
                    case 1:
                        location3 = this.imagesOnlyRadio.Location;
                        location2 = this.ThreadCountBox.Location;
                        location3.X = location2.X + this.ThreadCountBox.Width + 10;
                        location3.Y = num3 - this.imagesOnlyRadio.Height / 2;
                        this.imagesOnlyRadio.Location = location3;
                        location3 = this.domainStopRadio.Location;
                        location2 = this.imagesOnlyRadio.Location;
                        location3.X = location2.X + this.imagesOnlyRadio.Width + 2;
                        location3.Y = num3 - this.domainStopRadio.Height / 2;
                        this.domainStopRadio.Location = location3;
                        location3 = this.allPagesRadio.Location;
                        location2 = this.domainStopRadio.Location;
                        location3.X = location2.X + this.domainStopRadio.Width + 2;
                        location3.Y = num3 - this.allPagesRadio.Height / 2;
                        this.allPagesRadio.Location = location3;
                        location3 = this.filterCheck.Location;
                        location3.X = 0;
                        location3.Y = num3 - this.filterCheck.Height / 2 + 1;
                        this.filterCheck.Location = location3;
                        this.filterCheck.Visible = true;
                        this.externalDepthCombo.Enabled = this.domainStopRadio.Checked;
                        this.filterCheck.Visible = !this.allPagesRadio.Checked;
                        this.depthCombo.Enabled = !this.filterCheck.Checked;
                        this.imagesOnlyRadio.Visible = (this.domainStopRadio.Visible = (this.allPagesRadio.Visible = true));
                        this.autoScrollCheck.Visible = (this.checkOne.Visible = (this.RegexCheckBox.Visible = (this.countryComboBox.Visible = false)));
                        this.typeLabel.Visible = (this.checkThree.Visible = false);
                        break;
                    case 2:
                        this.toolPanel.BorderStyle = BorderStyle.None;
                        this.leftPanel.Visible = false;
                        location = this.sortDescRadio.Location;
                        location2 = this.downloadButton.Location;
                        location.X = location2.X + 3;
                        this.sortDescRadio.Location = location;
                        location = this.extractPerFileRadio.Location;
                        location2 = this.downloadButton.Location;
                        location.X = location2.X + 3;
                        this.extractPerFileRadio.Location = location;
                        break;
                }
                int threadCharWidth = 12;
                using (Graphics graphics3 = this.CreateGraphics())
                {
                    threadCharWidth = (int)graphics3.MeasureString("S", this.threadLabel.Font).Width;
                }
                int height = this.logoBox.Height;
                if (Resources.DXR.Height > height)
                {
                    height = Resources.DXR.Height;
                    this.logoBox.Height = height;
                    this.logoBox.Width = Resources.DXR.Width;
                }
                if (height < this.titleLabel.Height)
                {
                    height = this.titleLabel.Height;
                }
                if (height < this.startButton.Height)
                {
                    height = this.startButton.Height;
                }
                this.actionButton.Width = (this.startButton.Width = num * 8);
                this.ProgressPanel.Width = this.logoBox.Width + this.titleLabel.Width + this.startButton.Width + this.actionButton.Width;
                this.ProgressPanel.Height = height;
                location = this.logoBox.Location;
                location.Y = this.ProgressPanel.Height / 2 - this.logoBox.Height / 2;
                location.X = 0;
                this.logoBox.Location = location;
                location = this.titleLabel.Location;
                location.Y = (this.ProgressPanel.Height - this.titleLabel.Height) / 2;
                location.X = this.logoBox.Width;
                this.titleLabel.Location = location;
                this.actionButton.Height = (this.startButton.Height = this.ProgressPanel.Height);
                location = this.startButton.Location;
                location.Y = -1;
                location2 = this.titleLabel.Location;
                location.X = location2.X + this.titleLabel.Width;
                this.startButton.Location = location;
                location = this.actionButton.Location;
                location.Y = -1;
                location2 = this.startButton.Location;
                location.X = location2.X + this.startButton.Width;
                this.actionButton.Location = location;
                int num4 = 12;
                int num5 = 12;
                using (Graphics graphics2 = this.CreateGraphics())
                {
                    SizeF sizeF2 = graphics2.MeasureString("S", this.statusLabel.Font);
                    num4 = (int)sizeF2.Width;
                    num5 = (int)sizeF2.Height;
                }
                this.statusLabel.Width = num4 * this.statusLabel.Text.Length / 2;
                this.statusLabel.Height = num5 * 2 + 4;
                this.mainPanel.Height = (this.footerPanel.Height = this.footerPanel.Parent.Height);
                this.footerPanel.Parent.Width = this.ClientRectangle.Width;
                this.mainPanel.Width = threadCharWidth * 25;
                this.footerPanel.Width = this.footerPanel.Parent.Width - this.mainPanel.Width;
                location = this.mainPanel.Location;
                location2 = this.footerPanel.Location;
                location.Y = location2.Y;
                location.X = this.footerPanel.Width - 1;
                this.mainPanel.Location = location;
                this.detailPanel.Height = this.deselectButton.Height;
                this.detailPanel.Width = this.mainPanel.Width;
                this.detailPanel.Width = this.mainPanel.Width - this.invertButton.Width;
                location = this.detailPanel.Location;
                location.Y = -1;
                location.X = -1;
                this.detailPanel.Location = location;
                location = this.detailLabel.Location;
                location.Y = this.detailPanel.Height / 2 - this.detailLabel.Height / 2 - 2;
                this.detailLabel.Location = location;
                location = this.deselectButton.Location;
                location.Y = this.detailPanel.Height / 2 - this.deselectButton.Height / 2 - 2;
                location2 = this.detailPanel.Location;
                location.X = location2.X + this.detailPanel.Width - this.deselectButton.Width;
                this.deselectButton.Location = location;
                location = this.countLabel2.Location;
                location.Y = this.detailPanel.Height + 5;
                location.X = this.detailPanel.Width - this.detailPanel.Width / 3;
                this.countLabel2.Location = location;
                location = this.errorLabel.Location;
                location2 = this.countLabel2.Location;
                location.Y = location2.Y;
                location2 = this.countLabel2.Location;
                location.X = location2.X - this.errorLabel.Width;
                this.errorLabel.Location = location;
                location = this.depthLabel.Location;
                location2 = this.countLabel2.Location;
                location.Y = location2.Y + this.countLabel2.Height + 8;
                location2 = this.countLabel2.Location;
                location.X = location2.X;
                this.depthLabel.Location = location;
                location = this.timeLabel.Location;
                location2 = this.depthLabel.Location;
                location.Y = location2.Y;
                location2 = this.depthLabel.Location;
                location.X = location2.X - this.timeLabel.Width;
                this.timeLabel.Location = location;
                location = this.urlLabel.Location;
                location2 = this.depthLabel.Location;
                location.Y = location2.Y + this.depthLabel.Height + 8;
                location2 = this.depthLabel.Location;
                location.X = location2.X;
                this.urlLabel.Location = location;
                location = this.speedLabel.Location;
                location2 = this.urlLabel.Location;
                location.Y = location2.Y;
                location2 = this.urlLabel.Location;
                location.X = location2.X - this.speedLabel.Width;
                this.speedLabel.Location = location;
                location = this.headerLabel.Location;
                location2 = this.urlLabel.Location;
                location.Y = location2.Y + this.urlLabel.Height + 8;
                location2 = this.urlLabel.Location;
                location.X = location2.X;
                this.headerLabel.Location = location;
                location = this.totalLabel.Location;
                location2 = this.headerLabel.Location;
                location.Y = location2.Y;
                location2 = this.headerLabel.Location;
                location.X = location2.X - this.totalLabel.Width;
                this.totalLabel.Location = location;
                location = this.countLabel.Location;
                location2 = this.headerLabel.Location;
                location.Y = location2.Y + this.headerLabel.Height + 8;
                location2 = this.headerLabel.Location;
                location.X = location2.X;
                this.countLabel.Location = location;
                location = this.sizeLabel.Location;
                location2 = this.countLabel.Location;
                location.Y = location2.Y;
                location2 = this.countLabel.Location;
                location.X = location2.X - this.sizeLabel.Width;
                this.sizeLabel.Location = location;
                this.filterPanel.Width = this.mainPanel.Width - this.invertButton.Width;
                this.filterPanel.Height = ((this.filterLabel.Height > this.openLogButton.Height) ? this.filterLabel.Height : (this.openLogButton.Height + 4));
                location = this.filterPanel.Location;
                location2 = this.sizeLabel.Location;
                location.Y = location2.Y + this.sizeLabel.Height + 8;
                location.X = -1;
                this.filterPanel.Location = location;
                this.resultList.Height = this.mainPanel.Height - this.filterPanel.Location.Y - this.filterPanel.Height;
                this.resultList.Width = this.mainPanel.Width - this.invertButton.Width;
                this.invertButton.Height = this.mainPanel.Height;
                location = this.invertButton.Location;
                location2 = this.detailPanel.Location;
                location.Y = location2.Y;
                location.X = this.detailPanel.Width;
                this.invertButton.Location = location;
                location = this.filterButton.Location;
                location.Y = this.filterPanel.Height / 2 - this.openLogButton.Height / 2;
                location2 = this.filterPanel.Location;
                location.X = location2.X + this.filterPanel.Width - this.filterButton.Width - this.openLogButton.Width - 12;
                this.filterButton.Location = location;
                location = this.resultList.Location;
                location2 = this.filterPanel.Location;
                location.Y = location2.Y + this.filterPanel.Height;
                location.X = -1;
                this.resultList.Location = location;
                location = this.filterLabel.Location;
                location.Y = this.filterPanel.Height / 2 - this.activeCheck.Height / 2;
                this.activeCheck.Location = (this.filterLabel.Location = location);
                location = this.openLogButton.Location;
                location.Y = this.filterPanel.Height / 2 - this.openLogButton.Height / 2;
                location2 = this.filterPanel.Location;
                location.X = location2.X + this.filterPanel.Width - this.openLogButton.Width;
                this.openLogButton.Location = location;
                location = this.threadLabel.Location;
                location2 = this.filterPanel.Location;
                location.Y = location2.Y + this.filterPanel.Height + 8;
                location.X = 10;
                this.threadLabel.Location = location;
                location = this.memoryLabel.Location;
                location2 = this.threadLabel.Location;
                location.Y = location2.Y + this.threadLabel.Height + 8;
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
                this.blockedList.Columns[0].Width = this.blockedList.Width - 25;
                location = this.bottomPanel2.Location;
                location.Y = this.ClientRectangle.Height - this.bottomPanel2.Height - 1;
                location.X = 0;
                this.bottomPanel2.Width = this.ClientRectangle.Width;
                this.bottomPanel2.Location = location;
                location = this.chartButton.Location;
                location.Y = (this.bottomPanel2.Height - this.chartButton.Height) / 2;
                location.X = 1;
                this.chartButton.Location = location;
                location = this.axisLabel.Location;
                location.Y = (this.bottomPanel2.Height - this.axisLabel.Height) / 2;
                location.X = this.bottomPanel2.Width / 2 - this.axisLabel.Width / 2;
                this.axisLabel.Location = location;
                if (this.filterButtons.Count > 0)
                {
                    this.LogTextBox.Height = this.bottomPanel2.Height;
                    location = this.LogTextBox.Location;
                    TextBox textBox = this.LogTextBox;
                    int width = this.bottomPanel2.Width;
                    location2 = this.filterButtons[this.filterButtons.Count - 1].Location;
                    int x2 = location2.X;
                    textBox.Width = width - (x2 + this.filterButtons[this.filterButtons.Count - 1].Width + this.legendLabel.Width + this.filterButtons.Count);
                    location2 = this.filterButtons[this.filterButtons.Count - 1].Location;
                    int x3 = location2.X;
                    location.X = x3 + this.filterButtons[this.filterButtons.Count - 1].Width + 2;
                    location.Y = -1;
                    this.LogTextBox.Location = location;
                }
                location = this.chartLabel.Location;
                location.Y = (this.bottomPanel2.Height - this.chartLabel.Height) / 2;
                location.X = this.bottomPanel2.Width / 2;
                this.chartLabel.Location = location;
                location = this.legendLabel.Location;
                location.Y = (this.bottomPanel2.Height - this.legendLabel.Height) / 2;
                location.X = this.bottomPanel2.Width - this.legendLabel.Width;
                this.legendLabel.Location = location;
                this.ResizeResultColumns();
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
            Color.FromArgb((int)color.R, (int)color.G, (int)color.B);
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
            if (this.detailList.Columns.Count > 0)
            {
                this.detailList.Invoke(new MethodInvoker(() => {
                    detailList.Columns[0].Width = detailList.Width - 25;
                }));
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ResizeErrorPrefix + ex.Message);
        }
    }

    private void SetupResultList()
    {
        try
        {
            ColumnHeader columnHeader = new ColumnHeader
            {
                Text = UiStrings.NameColumnHeader
            };
            this.resultList.Columns.AddRange(new ColumnHeader[]
            {
                columnHeader
            });
            columnHeader = new ColumnHeader
            {
                Text = UiStrings.ValueColumnHeader
            };
            this.resultList.Columns.AddRange(new ColumnHeader[]
            {
                columnHeader
            });
            this.resultList.View = View.Details;
            this.resultList.GridLines = true;
            this.resultList.FullRowSelect = true;
            this.ResizeResultColumns();
        }
        catch
        {
        }
    }

    private void ResizeResultColumns()
    {
        try
        {
            if (this.resultList.Columns.Count > 1)
            {
                int num = 100;
                this.resultList.Columns[0].Width = num;
                this.resultList.Columns[1].Width = this.resultList.Width - 24 - num;
            }
        }
        catch
        {
        }
    }

    private void ToggleResultList(int mode = 0)
    {
        try
        {
            if (!this.resultList.Visible || mode == 3)
            {
                this.filterLabel.Visible = false;
                this.activeCheck.Location = this.filterLabel.Location;
                this.filterButton.Visible = (this.resultList.Visible = true);
                this.resultList.BringToFront();
                this.activeCheck.Visible = true;
            }
            else
            {
                this.filterLabel.Visible = true;
                this.filterButton.Visible = (this.resultList.Visible = false);
                this.resultList.BringToFront();
                this.activeCheck.Visible = false;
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

    private void ShowLogMessage(string title, string message, CrawlerForm.MessageKind kind = CrawlerForm.MessageKind.NORMALMESSAGE)
    {
        CrawlerForm.LogEntryWriter entry = new CrawlerForm.LogEntryWriter();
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
            CrawlerForm.ElapsedUpdater updater = new CrawlerForm.ElapsedUpdater();
            updater.Owner = this;
            if (this.CheckRunning(false))
            {
                TimeSpan elapsed = this.elapsedTimer.Elapsed;
                updater.Title = string.Format(UiStrings.ElapsedTimeFormat, elapsed.Hours, elapsed.Minutes, elapsed.Seconds);
                if (this.legendLabel.InvokeRequired)
                {
                    this.legendLabel.Invoke(new MethodInvoker(updater.SetTitleText));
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
                            this.chartLabel.Invoke(new MethodInvoker(delegate ()
                            {
                                this.chartLabel.Visible = true;
                            }));
                            this.legendLabel.Invoke(new MethodInvoker(() => {
                                this.titleLabel.BringToFront();
                                this.titleLabel.Text = UiStrings.NoInternetText;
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
                        this.chartLabel.Invoke(new MethodInvoker(delegate ()
                        {
                            this.chartLabel.Visible = false;
                        }));
                        this.legendLabel.Invoke(new MethodInvoker(() => {
                            this.titleLabel.Text = UiStrings.ConnectionRestoredText;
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
