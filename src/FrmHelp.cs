/*
 * Shows a fixed dialog with two actions: one calls appInfo.OpenHelpFile and the other calls
 * appInfo.GotoFensatorPage with the demo URL. Each action has a button and a label that run the
 * same method when clicked. Hovering over either one underlines the label and shows a light green
 * panel behind its button. The constructor builds the controls first, then sizes the panels around
 * the buttons.
 */
using B5kdjj1CkD0yU3T8KUI;
using RuntimeSupport;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelectiveColorAdjust
{
	public class FrmHelp : Form
	{
		private IContainer components;

		private Button btnClose;

		private GroupBox grpHelp;

		private Button btnHelpFile;

		private Button btnDemo;

		private Label lblDemo;

		private Label lblHelpFile;

		/// <summary>
		/// Light green panel placed behind btnDemo; it is visible only while the pointer is over
		/// the demo label or button.
		/// </summary>
		private Panel pnlDemoHighlight;

		private Panel pnlHelpFileHighlight;

		public FrmHelp()
		{
			RuntimeInitializer.Initialize();
			InitializeComponent();
			// This must run after InitializeComponent because it reads the buttons' bounds and
			// replaces the panels' designer bounds, so pnlDemoHighlight changes from 14x37 at (6,
			// 35) to 50x50 at (31, 33).
			PositionHighlightPanels();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The demo button's and demo label's click handlers both call this, so the two controls
		/// always do the same thing.
		/// </summary>
		private void OpenDemoPage()
		{
			appInfo.GotoFensatorPage(appInfo.FensatorUrls.FensatorDemo);
		}

		private void OpenHelpFile()
		{
			appInfo.OpenHelpFile();
		}

		private void btnHelpFile_Click(object sender, EventArgs e)
		{
			OpenHelpFile();
		}

		private void btnDemo_Click(object sender, EventArgs e)
		{
			OpenDemoPage();
		}

		private void lblHelpFile_Click(object sender, EventArgs e)
		{
			OpenHelpFile();
		}

		private void lblDemo_Click(object sender, EventArgs e)
		{
			OpenDemoPage();
		}

		private void lblHelpFile_MouseEnter(object sender, EventArgs e)
		{
			SetHelpFileHighlight(highlight: true);
		}

		private void lblHelpFile_MouseLeave(object sender, EventArgs e)
		{
			SetHelpFileHighlight(highlight: false);
		}

		private void lblDemo_MouseEnter(object sender, EventArgs e)
		{
			SetDemoHighlight(highlight: true);
		}

		private void lblDemo_MouseLeave(object sender, EventArgs e)
		{
			SetDemoHighlight(highlight: false);
		}

		/// <summary>
		/// The label's and the button's enter and leave handlers both call this, so the underline
		/// and the panel change together whichever control the pointer is over.
		/// </summary>
		private void SetHelpFileHighlight(bool highlight)
		{
			Font newFont;
			Font oldFont = lblHelpFile.Font;
			if (highlight)
			{
				// Each call builds a new Font from the current one; the one no longer shown is
				// disposed.
				newFont = new Font(lblHelpFile.Font, FontStyle.Underline);
				lblHelpFile.Font = newFont;
				DisposeUnusedFont(lblHelpFile, oldFont, newFont);
				pnlHelpFileHighlight.Visible = true;
				return;
			}
			newFont = new Font(lblHelpFile.Font, FontStyle.Regular);
			lblHelpFile.Font = newFont;
			DisposeUnusedFont(lblHelpFile, oldFont, newFont);
			pnlHelpFileHighlight.Visible = false;
		}

		/// <summary>
		/// Does for the demo label and pnlDemoHighlight what SetHelpFileHighlight does for the
		/// help-file pair.
		/// </summary>
		private void SetDemoHighlight(bool highlight)
		{
			Font newFont;
			Font oldFont = lblDemo.Font;
			if (highlight)
			{
				newFont = new Font(lblDemo.Font, FontStyle.Underline);
				lblDemo.Font = newFont;
				DisposeUnusedFont(lblDemo, oldFont, newFont);
				pnlDemoHighlight.Visible = true;
				return;
			}
			newFont = new Font(lblDemo.Font, FontStyle.Regular);
			lblDemo.Font = newFont;
			DisposeUnusedFont(lblDemo, oldFont, newFont);
			pnlDemoHighlight.Visible = false;
		}

		/// <summary>
		/// A label keeps its old font when the new one equals it, and a label without a font of its
		/// own shows its parent's, which is not disposed.
		/// </summary>
		private static void DisposeUnusedFont(Label label, Font oldFont, Font newFont)
		{
			// Font does not overload ==, so this compares references and picks whichever of the
			// two fonts the label is not holding.
			Font unused = label.Font == newFont ? oldFont : newFont;
			// Reads label.Parent, so the label must already be inside a container, as both labels
			// are in grpHelp.
			if (unused != label.Parent.Font)
			{
				unused.Dispose();
			}
		}

		private void PositionHighlightPanels()
		{
			int margin = 2;
			// The panel extends margin, 2 pixels, past each edge of the button, so a 46x46 button at
			// (33, 102) gets a 50x50 panel at (31, 100); drawn behind the button, only that
			// 2-pixel rim shows as the green outline.
			pnlHelpFileHighlight.Top = btnHelpFile.Top - margin;
			pnlHelpFileHighlight.Left = btnHelpFile.Left - margin;
			pnlHelpFileHighlight.Height = btnHelpFile.Height + 2 * margin;
			pnlHelpFileHighlight.Width = btnHelpFile.Width + 2 * margin;
			pnlHelpFileHighlight.Visible = false;
			pnlDemoHighlight.Top = btnDemo.Top - margin;
			pnlDemoHighlight.Left = btnDemo.Left - margin;
			pnlDemoHighlight.Height = btnDemo.Height + 2 * margin;
			pnlDemoHighlight.Width = btnDemo.Width + 2 * margin;
			pnlDemoHighlight.Visible = false;
		}

		private void btnHelpFile_MouseEnter(object sender, EventArgs e)
		{
			SetHelpFileHighlight(highlight: true);
		}

		private void btnHelpFile_MouseLeave(object sender, EventArgs e)
		{
			SetHelpFileHighlight(highlight: false);
		}

		private void btnDemo_MouseEnter(object sender, EventArgs e)
		{
			SetDemoHighlight(highlight: true);
		}

		private void btnDemo_MouseLeave(object sender, EventArgs e)
		{
			SetDemoHighlight(highlight: false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// grpHelp adds the two highlight panels after the buttons. Controls added later sit lower
		/// in the z-order, so each panel is drawn behind its button and only its rim shows.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FrmHelp));
			btnClose = new Button();
			grpHelp = new GroupBox();
			lblDemo = new Label();
			lblHelpFile = new Label();
			pnlHelpFileHighlight = new Panel();
			pnlDemoHighlight = new Panel();
			btnDemo = new Button();
			btnHelpFile = new Button();
			grpHelp.SuspendLayout();
			SuspendLayout();
			btnClose.Location = new System.Drawing.Point(284, 225);
			btnClose.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(123766364 ^ 123767466);
			btnClose.Size = new System.Drawing.Size(75, 23);
			btnClose.TabIndex = 0;
			btnClose.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(1149646523 ^ 1149633517);
			btnClose.UseVisualStyleBackColor = true;
			btnClose.Click += btnClose_Click;
			grpHelp.Controls.Add(btnDemo);
			grpHelp.Controls.Add(lblDemo);
			grpHelp.Controls.Add(lblHelpFile);
			grpHelp.Controls.Add(btnHelpFile);
			grpHelp.Controls.Add(pnlHelpFileHighlight);
			grpHelp.Controls.Add(pnlDemoHighlight);
			grpHelp.Location = new System.Drawing.Point(12, 31);
			grpHelp.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-1078448959 >> 5 ^ -33715386);
			grpHelp.Size = new System.Drawing.Size(347, 166);
			grpHelp.TabIndex = 20;
			grpHelp.TabStop = false;
			grpHelp.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(-237642299 >> 2 ^ -59425445);
			lblDemo.Location = new System.Drawing.Point(88, 35);
			lblDemo.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(1049215676 ^ 1049200890);
			lblDemo.Size = new System.Drawing.Size(209, 46);
			lblDemo.TabIndex = 3;
			lblDemo.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(-203727700 ^ -203745592);
			lblDemo.TextAlign = ContentAlignment.MiddleLeft;
			lblDemo.MouseLeave += lblDemo_MouseLeave;
			lblDemo.Click += lblDemo_Click;
			lblDemo.MouseEnter += lblDemo_MouseEnter;
			lblHelpFile.Location = new System.Drawing.Point(88, 107);
			lblHelpFile.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-1693713372 ^ -1693731190);
			lblHelpFile.Size = new System.Drawing.Size(206, 40);
			lblHelpFile.TabIndex = 2;
			lblHelpFile.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(509424392 ^ 509442496);
			lblHelpFile.TextAlign = ContentAlignment.MiddleLeft;
			lblHelpFile.MouseLeave += lblHelpFile_MouseLeave;
			lblHelpFile.Click += lblHelpFile_Click;
			lblHelpFile.MouseEnter += lblHelpFile_MouseEnter;
			pnlHelpFileHighlight.BackColor = System.Drawing.Color.FromArgb(164, 255, 164);
			pnlHelpFileHighlight.Location = new System.Drawing.Point(23, 93);
			pnlHelpFileHighlight.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(212343224 ^ 212357954);
			pnlHelpFileHighlight.Size = new System.Drawing.Size(59, 55);
			pnlHelpFileHighlight.TabIndex = 4;
			pnlHelpFileHighlight.Visible = false;
			pnlDemoHighlight.BackColor = System.Drawing.Color.FromArgb(164, 255, 164);
			pnlDemoHighlight.Location = new System.Drawing.Point(6, 35);
			pnlDemoHighlight.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1087060714 + 2014453975) ^ -1193471795);
			pnlDemoHighlight.Size = new System.Drawing.Size(14, 37);
			pnlDemoHighlight.TabIndex = 5;
			pnlDemoHighlight.Visible = false;
			btnDemo.Image = resImages.movie_reel_38x38;
			btnDemo.Location = new System.Drawing.Point(33, 35);
			btnDemo.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-195786647 ^ -1441750121 ^ 1581539552);
			btnDemo.Size = new System.Drawing.Size(46, 46);
			btnDemo.TabIndex = 1;
			btnDemo.UseVisualStyleBackColor = true;
			btnDemo.MouseLeave += btnDemo_MouseLeave;
			btnDemo.Click += btnDemo_Click;
			btnDemo.MouseEnter += btnDemo_MouseEnter;
			btnHelpFile.BackColor = SystemColors.Control;
			btnHelpFile.Image = resImages.book_38x38;
			btnHelpFile.Location = new System.Drawing.Point(33, 102);
			btnHelpFile.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(1098675569 << 2 ^ 99720952);
			btnHelpFile.Size = new System.Drawing.Size(46, 46);
			btnHelpFile.TabIndex = 0;
			btnHelpFile.UseVisualStyleBackColor = false;
			btnHelpFile.MouseLeave += btnHelpFile_MouseLeave;
			btnHelpFile.Click += btnHelpFile_Click;
			btnHelpFile.MouseEnter += btnHelpFile_MouseEnter;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(371, 260);
			base.Controls.Add(grpHelp);
			base.Controls.Add(btnClose);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)componentResourceManager.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(-586837346 << 1 ^ -1173674180));
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-1433820978 + -796581670) ^ 2064550654);
			base.StartPosition = FormStartPosition.CenterScreen;
			Text = y431BD1OGewIPBSAJU3.h83t3rhofl(616114234 >> 5 ^ 19266933);
			grpHelp.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
