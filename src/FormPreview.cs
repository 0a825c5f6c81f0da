/*
 * Shows one of three bitmaps (original, pre-fix, post-fix) in a panel on the form's right side,
 * scaled down to fit while keeping the original's aspect ratio. The radio buttons pick the bitmap
 * and the two cycle buttons step the selection. Each selection change or panel resize calls
 * UpdateImage, which builds a resized copy and sets it as the panel background. Use the
 * three-bitmap constructor before UpdateImage runs, because UpdateImage reads origImage.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace SelectiveColorAdjust
{
	public class FormPreview : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBoxImage;
		private System.Windows.Forms.RadioButton radioBtnOrig;
		private System.Windows.Forms.RadioButton radioBtnPreFix;
		private System.Windows.Forms.Button buttonClose;
		private System.ComponentModel.Container components = null;
		private System.Drawing.Bitmap origImage;
		private System.Drawing.Bitmap preFixImage;
		private System.Drawing.Bitmap postFixImage;
		private System.Drawing.Bitmap origImage24;
		private System.Drawing.Bitmap preFixImage24;
		private System.Drawing.Bitmap postFixImage24;
		private System.Drawing.Bitmap showImage;
		private System.Timers.Timer timeChange;
        private RadioButton radioBtnPostFix;
        private GroupBox groupBoxCycle;
        private Button buttonAfter;
        private Panel panelPicture;
        private Button buttonBefore;

		/// <summary>
		/// Keeps references to the caller's bitmaps; this form's Dispose does not release them.
		/// </summary>
		public FormPreview(Bitmap orig, Bitmap preFix, Bitmap postFix)
		{
            //
            // Required for Windows Form Designer support
			//
			InitializeComponent();
			origImage = orig;
			preFixImage = preFix;
			postFixImage = postFix;
		}

		public FormPreview() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
		}

		public int getPicW() {
			return panelPicture.Width;
		}

		public int getPicH() {
			return panelPicture.Height;
		}

		/// <summary>
		/// Reduces to form width minus panel width, the space used besides the picture; a 600-wide
		/// form with a 394-wide panel gives 206.
		/// </summary>
		public int getPicSlackW() {
			return panelPicture.Left+(this.Width-panelPicture.Left-panelPicture.Width);
		}

		/// <summary>
		/// Same as the width version: form height minus panel height.
		/// </summary>
		public int getPicSlackH() {
			return panelPicture.Top+(this.Height-panelPicture.Top-panelPicture.Height);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// The panel's background layout is None, so the bitmap is drawn at its own size from the
        /// top-left corner. That is why UpdateImage resizes it to fit.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPreview));
            this.groupBoxImage = new System.Windows.Forms.GroupBox();
            this.radioBtnOrig = new System.Windows.Forms.RadioButton();
            this.radioBtnPreFix = new System.Windows.Forms.RadioButton();
            this.radioBtnPostFix = new System.Windows.Forms.RadioButton();
            this.buttonClose = new System.Windows.Forms.Button();
            this.timeChange = new System.Timers.Timer();
            this.groupBoxCycle = new System.Windows.Forms.GroupBox();
            this.buttonBefore = new System.Windows.Forms.Button();
            this.buttonAfter = new System.Windows.Forms.Button();
            this.panelPicture = new System.Windows.Forms.Panel();
            this.groupBoxImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeChange)).BeginInit();
            this.groupBoxCycle.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBoxImage.Controls.Add(this.radioBtnPostFix);
            this.groupBoxImage.Controls.Add(this.radioBtnPreFix);
            this.groupBoxImage.Controls.Add(this.radioBtnOrig);
            this.groupBoxImage.Location = new System.Drawing.Point(10, 37);
            this.groupBoxImage.Name = "groupBox1";
            this.groupBoxImage.Size = new System.Drawing.Size(153, 120);
            this.groupBoxImage.TabIndex = 1;
            this.groupBoxImage.TabStop = false;
            this.groupBoxImage.Text = "Image Selection";
            // 
            // radioBtnOrig
            // 
            this.radioBtnOrig.Location = new System.Drawing.Point(10, 28);
            this.radioBtnOrig.Name = "radioBtnOrig";
            this.radioBtnOrig.Size = new System.Drawing.Size(134, 18);
            this.radioBtnOrig.TabIndex = 0;
            this.radioBtnOrig.Text = "Original";
            this.radioBtnOrig.CheckedChanged += new System.EventHandler(this.radioBtnOrig_CheckedChanged);
            // 
            // radioBtnPreFix
            // 
            this.radioBtnPreFix.Location = new System.Drawing.Point(10, 55);
            this.radioBtnPreFix.Name = "radioBtnPreFix";
            this.radioBtnPreFix.Size = new System.Drawing.Size(134, 19);
            this.radioBtnPreFix.TabIndex = 1;
            this.radioBtnPreFix.Text = "Pre Alpha FIX";
            this.radioBtnPreFix.CheckedChanged += new System.EventHandler(this.radioBtnPreFix_CheckedChanged);
            // 
            // radioBtnPostFix
            // 
            this.radioBtnPostFix.Checked = true;
            this.radioBtnPostFix.Location = new System.Drawing.Point(10, 83);
            this.radioBtnPostFix.Name = "radioBtnPostFix";
            this.radioBtnPostFix.Size = new System.Drawing.Size(134, 19);
            this.radioBtnPostFix.TabIndex = 1;
            this.radioBtnPostFix.TabStop = true;
            this.radioBtnPostFix.Text = "Post Alpha FIX";
            this.radioBtnPostFix.CheckedChanged += new System.EventHandler(this.radioBtnPostFix_CheckedChanged);
            this.radioBtnPostFix.Resize += new System.EventHandler(this.radioBtnPostFix_Resize);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(10, 360);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(153, 28);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // timeChange
            // 
            this.timeChange.SynchronizingObject = this;
            // 
            // groupBox2
            // 
            this.groupBoxCycle.Controls.Add(this.buttonBefore);
            this.groupBoxCycle.Controls.Add(this.buttonAfter);
            this.groupBoxCycle.Location = new System.Drawing.Point(10, 175);
            this.groupBoxCycle.Name = "groupBox2";
            this.groupBoxCycle.Size = new System.Drawing.Size(153, 157);
            this.groupBoxCycle.TabIndex = 2;
            this.groupBoxCycle.TabStop = false;
            this.groupBoxCycle.Text = "Cycle";
            // 
            // buttonBefore
            // 
            this.buttonBefore.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBefore.ForeColor = System.Drawing.Color.Green;
            this.buttonBefore.Location = new System.Drawing.Point(19, 92);
            this.buttonBefore.Name = "buttonBefore";
            this.buttonBefore.Size = new System.Drawing.Size(115, 51);
            this.buttonBefore.TabIndex = 2;
            this.buttonBefore.Text = ".  . .  . . .";
            this.buttonBefore.Click += new System.EventHandler(this.buttonBefore_Click);
            // 
            // buttonAfter
            // 
            this.buttonAfter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAfter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.buttonAfter.Location = new System.Drawing.Point(19, 28);
            this.buttonAfter.Name = "buttonAfter";
            this.buttonAfter.Size = new System.Drawing.Size(115, 50);
            this.buttonAfter.TabIndex = 1;
            this.buttonAfter.Text = ". . . . . .  ";
            this.buttonAfter.Click += new System.EventHandler(this.buttonAfter_Click);
            // 
            // panelPicture
            // 
            this.panelPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPicture.BackColor = System.Drawing.Color.LightGreen;
            this.panelPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelPicture.Location = new System.Drawing.Point(170, 0);
            this.panelPicture.Name = "panelPicture";
            this.panelPicture.Size = new System.Drawing.Size(394, 344);
            this.panelPicture.TabIndex = 3;
            this.panelPicture.Resize += new System.EventHandler(this.panelPicture_Resize);
            // 
            // FormPreview
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(568, 350);
            this.Controls.Add(this.panelPicture);
            this.Controls.Add(this.groupBoxCycle);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupBoxImage);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPreview";
            this.Text = "Preview";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.groupBoxImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeChange)).EndInit();
            this.groupBoxCycle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void radioBtnOrig_CheckedChanged(object sender, EventArgs e) {
			UpdateImage();
		}

		/// <summary>
		/// Hides instead of closing, so the same instance stays usable and can be shown again.
		/// </summary>
		private void buttonClose_Click(object sender, EventArgs e) {
			Hide();
		}

		public void UpdateImage() {
			Cursor = Cursors.WaitCursor;
			Bitmap localShowImage = null;
			if (radioBtnOrig.Checked) {
				localShowImage = origImage24;
			}
			if (radioBtnPreFix.Checked) {
				localShowImage = preFixImage24;
			}
			if (radioBtnPostFix.Checked) {
				localShowImage = postFixImage24;
			}
			// The target size comes from origImage alone, even when the pre- or post-fix image is
			// selected. Example: a 394x344 panel (ratio about 1.145) and an 800x600 image (ratio
			// 1.333) take the first branch: width 394, height 394/1.333 = 295.5, and
			// Convert.ToInt32 rounds to even, giving 296.
			double picRatio = ((double)panelPicture.Width)/(double)panelPicture.Height;
			double imageRatio = ((double)origImage.Width)/(double)origImage.Height;
			int newW = panelPicture.Width;
			int newH = panelPicture.Height;
			if (picRatio<imageRatio) {
				// pic too high so width equal pic and height smaller according to ratio
				newH = Convert.ToInt32(newW/imageRatio);
			} else {
				// pic too wide so height equal pic and width smaller according to ratio
				newW = Convert.ToInt32(newH*imageRatio);
			}
			// image cant be bigger than original
			if (newW>origImage.Width || newH>origImage.Height) {
				// Both sides reset together. A 200x100 image in that panel computes 394x197, which
				// exceeds the original, so it is shown at 200x100 and never enlarged.
				newW = origImage.Width;
				newH = origImage.Height;
			}
            // image must not bee 0 pixels or less
            if (newW < 1) { newW = 1; }
            if (newH < 1) { newH = 1; }
            // A cached copy is reused only if it already has the target size. Otherwise the
            // selected full-size source is resized.
            if (localShowImage == null || newW!=localShowImage.Width || newH!=localShowImage.Height) {
				Bitmap sourceImage = null;
				if (radioBtnOrig.Checked) {
					sourceImage = origImage;
				}
				if (radioBtnPreFix.Checked) {
                    sourceImage = preFixImage;
				}
				if (radioBtnPostFix.Checked) {
                    sourceImage = postFixImage;
				}
                localShowImage = imgUtil.getResized24BitBmp(sourceImage, System.Drawing.Drawing2D.InterpolationMode.High, newW, newH);
			}
			// The result is not written back to the *24 fields, so with a cached copy absent the
			// resize repeats on every update.
			// The previous picture is always a resized copy made here, so it is released once
			// replaced.
			Bitmap oldImage = showImage;
			showImage=localShowImage;
			panelPicture.BackgroundImage=showImage;
			if (oldImage != null && oldImage != showImage) oldImage.Dispose();

			Cursor = Cursors.Default;
		}

		private void radioBtnPreFix_CheckedChanged(object sender, EventArgs e) {
			UpdateImage();
		}

		private void radioBtnPostFix_CheckedChanged(object sender, EventArgs e) {
			UpdateImage();
		}

		private void radioBtnPostFix_Resize(object sender, EventArgs e) {
			UpdateImage();
		}

		private void timeChange_Tick(object sender, EventArgs e) {
			UpdateImage();
		}

		/// <summary>
		/// Steps Original to Pre, Pre to Post, and Post back to Pre. Each Checked change raises
		/// CheckedChanged, which redraws.
		/// </summary>
		private void buttonAfter_Click(object sender, EventArgs e) {
			if (radioBtnOrig.Checked) {
				radioBtnPreFix.Checked = true;
			} else {
				if (radioBtnPostFix.Checked) {
					radioBtnPreFix.Checked = true;
				} else {
					if (radioBtnPreFix.Checked) {
						radioBtnPostFix.Checked = true;
					}
				}
			}
		}

		/// <summary>
		/// Steps Original to Post, and both Post and Pre to Original.
		/// </summary>
		private void buttonBefore_Click(object sender, EventArgs e) {
			
			if (radioBtnOrig.Checked) {
				radioBtnPostFix.Checked = true;
			} else {
				if (radioBtnPostFix.Checked) {
                    radioBtnOrig.Checked=true;
				} else {
					if (radioBtnPreFix.Checked) {
						radioBtnOrig.Checked = true;
					}
				}
			}
		}

        /// <summary>
        /// The panel is anchored on all four sides, so it follows form resizes, and each resize
        /// rescales the picture.
        /// </summary>
        private void panelPicture_Resize(object sender, EventArgs e) {
            UpdateImage();
        }

        private void panelPicture_Paint(object sender, PaintEventArgs e) {

        }
    }
}
