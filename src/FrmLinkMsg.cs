/*
 * Displays a caller-supplied link in a dialog, with a red warning whose text depends on whether
 * the link starts with a fixed prefix. The constructor fills the controls only after
 * InitializeComponent creates them. The copy button puts the link on the clipboard, minus anything
 * up to a marker, and reports the result in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using B5kdjj1CkD0yU3T8KUI;
using RuntimeSupport;

namespace SelectiveColorAdjust;

public class FrmLinkMsg : Form
{
	private readonly string prefixedLinkMessage;

	private readonly string otherLinkMessage;

	private IContainer components;

	private PictureBox pictureBoxIcon;

	private Label labelInfo;

	private Button buttonClose;

	private Button buttonCopy;

	private Label labelWarning;

	private TextBox textBoxLink;

	public FrmLinkMsg(string url)
	{
		RuntimeInitializer.Initialize();
		prefixedLinkMessage = y431BD1OGewIPBSAJU3.h83t3rhofl(~116619752 ^ -116588617);
		otherLinkMessage = y431BD1OGewIPBSAJU3.h83t3rhofl(-1037147957 ^ -1037165831);
		// Creates every control, so it has to run before the assignments to textBoxLink and
		// labelWarning below.
		InitializeComponent();
		base.Text = appInfo.appName;
		textBoxLink.Text = url;
		if (url.StartsWith(y431BD1OGewIPBSAJU3.h83t3rhofl(-1242192842 << 5 ^ -1095434804), StringComparison.InvariantCultureIgnoreCase))
		{
			labelWarning.Text = prefixedLinkMessage;
		}
		else
		{
			labelWarning.Text = otherLinkMessage;
		}
	}

	private void buttonCopy_Click(object sender, EventArgs e)
	{
		string copyText = textBoxLink.Text;
		string marker = y431BD1OGewIPBSAJU3.h83t3rhofl(192036319 ^ 192036591);
		// Only the first match counts, ignoring case; with the marker at index 4 and length 3,
		// copying starts at index 7. Without a match the whole text is copied.
		int markerIndex = copyText.IndexOf(marker, StringComparison.InvariantCultureIgnoreCase);
		if (markerIndex > -1)
		{
			copyText = copyText.Substring(markerIndex + marker.Length);
		}
		try
		{
			Clipboard.SetText(copyText);
		}
		catch (Exception ex)
		{
			MessageBox.Show(string.Format(y431BD1OGewIPBSAJU3.h83t3rhofl(1098675569 << 2 ^ 99725020), ex.Message), appInfo.appName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			// Returning here keeps the success message from appearing after a failed copy.
			return;
		}
		MessageBox.Show(string.Format(y431BD1OGewIPBSAJU3.h83t3rhofl(2068060190 ^ -1060987697 ^ -1148780657), copyText), appInfo.appName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	}

	private void buttonClose_Click(object sender, EventArgs e)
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
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FrmLinkMsg));
		pictureBoxIcon = new PictureBox();
		labelInfo = new Label();
		buttonClose = new Button();
		buttonCopy = new Button();
		labelWarning = new Label();
		textBoxLink = new TextBox();
		((ISupportInitialize)pictureBoxIcon).BeginInit();
		SuspendLayout();
		pictureBoxIcon.BackgroundImageLayout = ImageLayout.Center;
		pictureBoxIcon.Image = resImages._109_AllAnnotations_Error_64x64_72;
		pictureBoxIcon.Location = new Point(24, 56);
		pictureBoxIcon.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(1978640566)) ^ -1978643704);
		pictureBoxIcon.Size = new Size(64, 64);
		pictureBoxIcon.SizeMode = PictureBoxSizeMode.AutoSize;
		pictureBoxIcon.TabIndex = 0;
		pictureBoxIcon.TabStop = false;
		labelInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		labelInfo.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(1385036802 ^ 1385037112), 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
		labelInfo.Location = new Point(136, 43);
		labelInfo.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-1111359504 ^ -1111361340);
		labelInfo.Size = new Size(481, 77);
		labelInfo.TabIndex = 1;
		labelInfo.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(616114234 >> 5 ^ 19247845);
		labelInfo.TextAlign = ContentAlignment.MiddleLeft;
		buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		buttonClose.Location = new Point(542, 321);
		buttonClose.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-910054411 ^ -910043157);
		buttonClose.Size = new Size(91, 36);
		buttonClose.TabIndex = 3;
		buttonClose.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(218523582 << 4 ^ -798591260);
		buttonClose.UseVisualStyleBackColor = true;
		buttonClose.Click += buttonClose_Click;
		buttonCopy.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		buttonCopy.Location = new Point(24, 321);
		buttonCopy.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(1202311997 ^ 1202302735);
		buttonCopy.Size = new Size(230, 36);
		buttonCopy.TabIndex = 4;
		buttonCopy.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(755444784 ^ 755454076);
		buttonCopy.UseVisualStyleBackColor = true;
		buttonCopy.Click += buttonCopy_Click;
		labelWarning.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		labelWarning.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1435613142 - -1855918900) ^ -1003435472), 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
		labelWarning.ForeColor = Color.FromArgb(192, 0, 0);
		labelWarning.Location = new Point(32, 203);
		labelWarning.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-99784067 - -1925049362) ^ 1825254131);
		labelWarning.Size = new Size(601, 85);
		labelWarning.TabIndex = 5;
		labelWarning.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(119459835 ^ 119465973);
		textBoxLink.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		textBoxLink.BackColor = SystemColors.Control;
		textBoxLink.BorderStyle = BorderStyle.None;
		textBoxLink.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(-257212098 ^ -257212412), 10.2f, FontStyle.Underline, GraphicsUnit.Point, 0);
		textBoxLink.ForeColor = SystemColors.HotTrack;
		textBoxLink.Location = new Point(24, 136);
		textBoxLink.Multiline = true;
		textBoxLink.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(657568817 << 2 ^ -1664701346);
		textBoxLink.Size = new Size(593, 47);
		textBoxLink.TabIndex = 6;
		textBoxLink.TextAlign = HorizontalAlignment.Center;
		base.AutoScaleDimensions = new SizeF(8f, 16f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(645, 369);
		base.Controls.Add(textBoxLink);
		base.Controls.Add(labelWarning);
		base.Controls.Add(buttonCopy);
		base.Controls.Add(buttonClose);
		base.Controls.Add(labelInfo);
		base.Controls.Add(pictureBoxIcon);
		base.Icon = (Icon)componentResourceManager.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(163984670 ^ 163985182));
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-1959290168 ^ -1959270812);
		base.StartPosition = FormStartPosition.CenterScreen;
		base.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(1371451891 ^ 1371458911);
		((ISupportInitialize)pictureBoxIcon).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
