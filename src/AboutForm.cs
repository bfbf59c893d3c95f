/*
 * Shows a fixed-layout About dialog whose controls are built in code, then optionally restyled
 * with a font named in a shared settings file. When asked for the phone extractor view, it swaps
 * in that product's title and name and shows the caller's version. Clicking the website label
 * opens its URL.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

public class AboutForm : Form
{
	public AboutForm(bool bPhoneExtractorOnly, string version)
	{
		// Runs first because the labels changed below are created here.
		InitializeComponent();
		// Any exception while reading settings or setting texts is dropped, so the dialog still
		// opens with whatever was applied before it; a size that is no number leaves the font as is.
		try
		{
			string fontName = BrowserForm.ReadSetting(UiText.FontSettingsSection, UiText.FontNameKey, "", 200, BrowserForm.GetSharedFilePath(UiText.SettingsIniPath));
			if (fontName != "")
			{
				string sizeText = BrowserForm.ReadSetting(UiText.FontSettingsSection, UiText.FontSizeKey, "8", 100, BrowserForm.GetSharedFilePath(UiText.SettingsIniPath));

				// Invariant culture makes a stored size like "9.5" parse the same under any system
				// locale.
				if (float.TryParse(sizeText, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out float size))
					BrowserForm.ApplyFont(Controls, fontName, size);
			}
			if (bPhoneExtractorOnly)
			{
				Text = UiText.PhoneExtractorAboutTitle;

				productNameLabel.Text = UiText.PhoneExtractorProductName;
				// The version argument is only used here; otherwise versionLabel keeps
				// UiText.ProgramVersion.
				versionLabel.Text = version;
			}
		}
		catch (Exception ex)
		{
		}
	}

	private void WebsiteLabel_Click(object sender, EventArgs e)
	{
		// Hands the URL text to the shell to open.
		Process.Start(UiText.WebsiteUrl);
	}

	private void CloseButton_Click(object sender, EventArgs e)
	{
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		var resources = new ComponentResourceManager(typeof(AboutForm));
		closeButton = new Button();
		aboutPanel = new Panel();
		versionCaptionLabel = new Label();
		productCaptionLabel = new Label();
		websiteCaptionLabel = new Label();
		emailCaptionLabel = new Label();
		websiteLabel = new Label();
		emailLabel = new Label();
		noteLabel = new Label();
		noteTitleLabel = new Label();
		productNameLabel = new Label();
		copyrightLabel = new Label();
		versionLabel = new Label();
		aboutPanel.SuspendLayout();
		SuspendLayout();
		closeButton.Location = new Point(409, 220);
		closeButton.Name = UiText.CloseButtonName;
		closeButton.Size = new Size(88, 31);
		closeButton.TabIndex = 7;
		closeButton.Text = UiText.CloseButtonText;
		closeButton.UseVisualStyleBackColor = true;
		closeButton.Click += CloseButton_Click;
		aboutPanel.BackColor = Color.White;
		aboutPanel.BorderStyle = BorderStyle.FixedSingle;
		aboutPanel.Controls.Add(versionCaptionLabel);
		aboutPanel.Controls.Add(productCaptionLabel);
		aboutPanel.Controls.Add(websiteCaptionLabel);
		aboutPanel.Controls.Add(emailCaptionLabel);
		aboutPanel.Controls.Add(websiteLabel);
		aboutPanel.Controls.Add(emailLabel);
		aboutPanel.Controls.Add(noteLabel);
		aboutPanel.Controls.Add(noteTitleLabel);
		aboutPanel.Controls.Add(productNameLabel);
		aboutPanel.Controls.Add(copyrightLabel);
		aboutPanel.Controls.Add(versionLabel);
		aboutPanel.Font = new Font(UiText.SansSerifFontName, 9f);
		aboutPanel.Location = new Point(0, 0);
		aboutPanel.Name = UiText.AboutPanelName;
		aboutPanel.Size = new Size(505, 210);
		aboutPanel.TabIndex = 6;
		versionCaptionLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		versionCaptionLabel.AutoSize = true;
		versionCaptionLabel.Location = new Point(20, 40);
		versionCaptionLabel.Name = UiText.VersionCaptionLabelName;
		versionCaptionLabel.Size = new Size(110, 17);
		versionCaptionLabel.TabIndex = 11;
		versionCaptionLabel.Text = UiText.VersionCaptionText;
		productCaptionLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		productCaptionLabel.AutoSize = true;
		productCaptionLabel.Location = new Point(20, 10);
		productCaptionLabel.Name = UiText.ProductCaptionLabelName;
		productCaptionLabel.Size = new Size(101, 17);
		productCaptionLabel.TabIndex = 10;
		productCaptionLabel.Text = UiText.ProductCaptionText;
		websiteCaptionLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		websiteCaptionLabel.AutoSize = true;
		websiteCaptionLabel.Location = new Point(20, 89);
		websiteCaptionLabel.Name = UiText.WebsiteCaptionLabelName;
		websiteCaptionLabel.Size = new Size(106, 17);
		websiteCaptionLabel.TabIndex = 9;
		websiteCaptionLabel.Text = UiText.WebsiteCaptionText;
		emailCaptionLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
		emailCaptionLabel.AutoSize = true;
		emailCaptionLabel.Location = new Point(20, 65);
		emailCaptionLabel.Name = UiText.EmailCaptionLabelName;
		emailCaptionLabel.Size = new Size(58, 17);
		emailCaptionLabel.TabIndex = 8;
		emailCaptionLabel.Text = UiText.EmailCaptionText;
		websiteLabel.AutoSize = true;
		websiteLabel.ForeColor = Color.Blue;
		websiteLabel.Location = new Point(139, 89);
		websiteLabel.Name = UiText.WebsiteLabelName;
		websiteLabel.Size = new Size(153, 17);
		websiteLabel.TabIndex = 7;
		websiteLabel.Text = UiText.WebsiteUrl;
		websiteLabel.Click += WebsiteLabel_Click;
		emailLabel.AutoSize = true;
		emailLabel.ForeColor = Color.Blue;
		emailLabel.Location = new Point(139, 65);
		emailLabel.Name = UiText.EmailLabelName;
		emailLabel.Size = new Size(174, 17);
		emailLabel.TabIndex = 6;
		emailLabel.Text = UiText.EmailText;
		noteLabel.Font = new Font(UiText.SansSerifFontName, 9f, FontStyle.Italic);
		noteLabel.Location = new Point(59, 149);
		noteLabel.Name = UiText.NoteLabelName;
		noteLabel.Size = new Size(419, 55);
		noteLabel.TabIndex = 5;
		noteLabel.Text = resources.GetString(UiText.NoteTextResourceKey);
		noteTitleLabel.AutoSize = true;
		noteTitleLabel.Font = new Font(UiText.SansSerifFontName, 8.25f, FontStyle.Bold);
		noteTitleLabel.ForeColor = Color.Blue;
		noteTitleLabel.Location = new Point(7, 151);
		noteTitleLabel.Name = UiText.NoteTitleLabelName;
		noteTitleLabel.Size = new Size(46, 13);
		noteTitleLabel.TabIndex = 4;
		noteTitleLabel.Text = UiText.NoteTitleText;
		productNameLabel.AutoSize = true;
		productNameLabel.Font = new Font(UiText.SansSerifFontName, 8.25f, FontStyle.Bold);
		productNameLabel.Location = new Point(139, 11);
		productNameLabel.Name = UiText.ProductNameLabelName;
		productNameLabel.Size = new Size(103, 16);
		productNameLabel.TabIndex = 0;
		productNameLabel.Text = UiText.ProductNameText;
		copyrightLabel.AutoSize = true;
		copyrightLabel.Location = new Point(22, 118);
		copyrightLabel.Name = UiText.CopyrightLabelName;
		copyrightLabel.Size = new Size(419, 17);
		copyrightLabel.TabIndex = 3;
		copyrightLabel.Text = UiText.CopyrightText;
		versionLabel.AutoSize = true;
		versionLabel.Font = new Font(UiText.SansSerifFontName, 9f);
		versionLabel.ForeColor = Color.Red;
		versionLabel.Location = new Point(139, 41);
		versionLabel.Name = UiText.VersionLabelName;
		versionLabel.Size = new Size(38, 17);
		versionLabel.TabIndex = 2;
		versionLabel.Text = UiText.ProgramVersion;
		AutoScaleDimensions = new SizeF(96f, 96f);
		AutoScaleMode = AutoScaleMode.Dpi;
		ClientSize = new Size(505, 259);
		Controls.Add(closeButton);
		Controls.Add(aboutPanel);
		MaximizeBox = false;
		MinimizeBox = false;
		Name = UiText.AboutFormName;
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = UiText.AboutCaption;
		aboutPanel.ResumeLayout(false);
		aboutPanel.PerformLayout();
		ResumeLayout(false);
	}

	private IContainer components;
	private Button closeButton;
	private Panel aboutPanel;
	private Label websiteCaptionLabel;
	private Label emailCaptionLabel;
	private Label websiteLabel;
	private Label emailLabel;
	private Label noteLabel;
	private Label noteTitleLabel;
	private Label copyrightLabel;
	private Label versionLabel;
	private Label versionCaptionLabel;
	private Label productCaptionLabel;
	private Label productNameLabel;
}
