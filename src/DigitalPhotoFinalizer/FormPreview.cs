/*
 * Shows one of three bitmaps (original, pre-effect and post-effect) scaled to fit a resizable
 * picture box, picked with radio buttons or stepped through with two buttons. Every path into the
 * display goes through UpdateImage: changing a radio button, resizing the picture box or resizing
 * the post-effect radio button. UpdateImage reads the current picture box size on each call, so
 * the shown image follows the window size. The Ok button hides the form instead of closing it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
namespace DigitalPhotoFinalizer
{
	public class FormPreview : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox picturePreview;
		private System.Windows.Forms.GroupBox groupBoxPicture;
		private System.Windows.Forms.RadioButton radioOriginal;
		private System.Windows.Forms.RadioButton radioPreFx;
		private System.Windows.Forms.Button btnOk;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Held by reference and only read here, so the caller must keep these bitmaps valid while
		/// the preview can redraw.
		/// </summary>
		private Bitmap bmOriginal;
		private Bitmap bmPreFx;
		private Bitmap bmPostFx;
		private System.Timers.Timer timer1;
		private RadioButton radioPostFx;
		private GroupBox groupBoxPreviousNext;
		private Button btnImgPrevious;
		private Button btnImgNext;

		public FormPreview(Bitmap orig, Bitmap preFix, Bitmap postFix)
		{
			InitializeComponent();
			bmOriginal = orig;
			bmPreFx = preFix;
			bmPostFx = postFix;
		}
		public FormPreview()
		{
			InitializeComponent();
		}
		public int getPicW()
		{
			return this.picturePreview.Width;
		}
		public int getPicH()
		{
			return this.picturePreview.Height;
		}
		/// <summary>
		/// Left margin plus right margin around the picture box, in form width. For example, a box
		/// at left 174 and 390 wide in a 580-wide form gives 174 + 16 = 190.
		/// </summary>
		public int getPicSlackW()
		{
			return this.picturePreview.Left +
				(this.Width - this.picturePreview.Left - this.picturePreview.Width);
		}
		public int getPicSlackH()
		{
			return this.picturePreview.Top +
				(this.Height-this.picturePreview.Top-this.picturePreview.Height);
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The initial Size and Checked values are assigned before their Resize and CheckedChanged
		/// handlers are attached, so building the form does not call UpdateImage.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPreview));
			this.picturePreview = new System.Windows.Forms.PictureBox();
			this.groupBoxPicture = new System.Windows.Forms.GroupBox();
			this.radioPreFx = new System.Windows.Forms.RadioButton();
			this.radioOriginal = new System.Windows.Forms.RadioButton();
			this.radioPostFx = new System.Windows.Forms.RadioButton();
			this.btnOk = new System.Windows.Forms.Button();
			this.timer1 = new System.Timers.Timer();
			this.groupBoxPreviousNext = new System.Windows.Forms.GroupBox();
			this.btnImgNext = new System.Windows.Forms.Button();
			this.btnImgPrevious = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picturePreview)).BeginInit();
			this.groupBoxPicture.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
			this.groupBoxPreviousNext.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.picturePreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.picturePreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.picturePreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.picturePreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picturePreview.InitialImage = null;
			this.picturePreview.Location = new System.Drawing.Point(174, 0);
			this.picturePreview.MaximumSize = new System.Drawing.Size(5000, 5000);
			this.picturePreview.MinimumSize = new System.Drawing.Size(100, 100);
			this.picturePreview.Name = "pictureBox1";
			this.picturePreview.Size = new System.Drawing.Size(390, 343);
			this.picturePreview.TabIndex = 0;
			this.picturePreview.TabStop = false;
			this.picturePreview.Resize += new System.EventHandler(this.picturePreview_Resize);
			// 
			// groupBox2
			// 
			this.groupBoxPicture.Controls.Add(this.radioPreFx);
			this.groupBoxPicture.Controls.Add(this.radioOriginal);
			this.groupBoxPicture.Controls.Add(this.radioPostFx);
			this.groupBoxPicture.Location = new System.Drawing.Point(10, 28);
			this.groupBoxPicture.Name = "groupBox2";
			this.groupBoxPicture.Size = new System.Drawing.Size(153, 125);
			this.groupBoxPicture.TabIndex = 1;
			this.groupBoxPicture.TabStop = false;
			this.groupBoxPicture.Text = "Picture to show";
			// 
			// radioPreFx
			// 
			this.radioPreFx.Location = new System.Drawing.Point(10, 55);
			this.radioPreFx.Name = "radioPreFx";
			this.radioPreFx.Size = new System.Drawing.Size(136, 21);
			this.radioPreFx.TabIndex = 1;
			this.radioPreFx.Text = "PreFx";
			this.radioPreFx.CheckedChanged += new System.EventHandler(this.radioPreFx_CheckedChanged);
			// 
			// radioOriginal
			// 
			this.radioOriginal.Location = new System.Drawing.Point(10, 28);
			this.radioOriginal.Name = "radioOriginal";
			this.radioOriginal.Size = new System.Drawing.Size(136, 20);
			this.radioOriginal.TabIndex = 0;
			this.radioOriginal.Text = "Original";
			this.radioOriginal.CheckedChanged += new System.EventHandler(this.radioOriginal_CheckedChanged);
			// 
			// radioPostFx
			// 
			this.radioPostFx.Checked = true;
			this.radioPostFx.Location = new System.Drawing.Point(10, 83);
			this.radioPostFx.Name = "radioPostFx";
			this.radioPostFx.Size = new System.Drawing.Size(136, 21);
			this.radioPostFx.TabIndex = 1;
			this.radioPostFx.TabStop = true;
			this.radioPostFx.Text = "PostFx";
			this.radioPostFx.CheckedChanged += new System.EventHandler(this.radioPostFx_CheckedChanged);
			this.radioPostFx.Resize += new System.EventHandler(this.radioPostFx_Resize);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(10, 369);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(153, 28);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "Ok";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// timer1
			// 
			this.timer1.SynchronizingObject = this;
			// 
			// groupBox1
			// 
			this.groupBoxPreviousNext.Controls.Add(this.btnImgNext);
			this.groupBoxPreviousNext.Controls.Add(this.btnImgPrevious);
			this.groupBoxPreviousNext.Location = new System.Drawing.Point(10, 174);
			this.groupBoxPreviousNext.Name = "groupBox1";
			this.groupBoxPreviousNext.Size = new System.Drawing.Size(153, 161);
			this.groupBoxPreviousNext.TabIndex = 2;
			this.groupBoxPreviousNext.TabStop = false;
			this.groupBoxPreviousNext.Text = "Zoom previous/next";
			// 
			// btnImgNext
			// 
			this.btnImgNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnImgNext.ForeColor = System.Drawing.Color.Green;
			this.btnImgNext.Location = new System.Drawing.Point(19, 92);
			this.btnImgNext.Name = "btnImgNext";
			this.btnImgNext.Size = new System.Drawing.Size(115, 51);
			this.btnImgNext.TabIndex = 2;
			this.btnImgNext.Text = "Zoom in  >>";
			this.btnImgNext.Click += new System.EventHandler(this.btnImgNext_Click);
			// 
			// btnImgPrevious
			// 
			this.btnImgPrevious.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnImgPrevious.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.btnImgPrevious.Location = new System.Drawing.Point(19, 28);
			this.btnImgPrevious.Name = "btnImgPrevious";
			this.btnImgPrevious.Size = new System.Drawing.Size(115, 50);
			this.btnImgPrevious.TabIndex = 1;
			this.btnImgPrevious.Text = "<<  Zoom out";
			this.btnImgPrevious.Click += new System.EventHandler(this.btnImgPrevious_Click);
			//
			// FormPreView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(568, 350);
			this.Controls.Add(this.groupBoxPicture);
			this.Controls.Add(this.groupBoxPreviousNext);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.picturePreview);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormPreViewButtons";
			this.Text = "Preview";
			this.WindowState = FormWindowState.Maximized;
			((System.ComponentModel.ISupportInitialize)(this.picturePreview)).EndInit();
			this.groupBoxPicture.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
			this.groupBoxPreviousNext.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// A radio switch raises CheckedChanged on both the button being cleared and the one being
		/// set, so UpdateImage runs twice per switch.
		/// </summary>
		private void radioPostFx_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateImage();
		}
		/// <summary>
		/// Hide keeps the form and its bitmaps, so the same instance can be shown again.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}
		/// <summary>
		/// Fits the chosen bitmap inside the picture box while keeping its aspect ratio, never
		/// enlarging it. With BackgroundImageLayout set to None, the image is drawn at its own
		/// size, so scaling is done here.
		/// </summary>
		public void UpdateImage()
		{
			this.Cursor = Cursors.WaitCursor;
			Bitmap bm = null;

			// identify selected image
			if (this.radioOriginal.Checked) bm = bmOriginal;
			if (this.radioPreFx.Checked) bm = bmPreFx;
			if (this.radioPostFx.Checked) bm = bmPostFx;

			// Figure width and height of resized image

			double winRatio = (double)this.picturePreview.Width / (double)this.picturePreview.Height;
			double imgRatio = (double)bm.Width / (double)bm.Height;
			int newWidth = this.picturePreview.Width;
			int newHeight = this.picturePreview.Height;

			// wider than tall?
			if (winRatio < imgRatio)
			{
				// The image is relatively wider than the box, so width sets the size. A 390x343
				// box and a 4000x2000 image (ratio 2) give 390x195.
				newHeight = System.Convert.ToInt32(newWidth / imgRatio);
			}
			else
			{
				newWidth = System.Convert.ToInt32(newHeight * imgRatio);
			}

			// no zooming larger than source
			if (newWidth > bm.Width || newHeight > bm.Height)
			{
				// A 200x100 source in that 390x343 box would fit at 390x195, so it is shown at
				// 200x100 instead, and no resized copy is made.
				newWidth = bm.Width;
				newHeight = bm.Height;
			}

			if (newWidth != bm.Width || newHeight != bm.Height)
			{
                // This is a new bitmap, owned by the form until it is replaced below.
                bm = SelectiveColorAdjust.imgUtil.getResized24BitBmp(bm, System.Drawing.Drawing2D.InterpolationMode.High, newWidth, newHeight);
			}
			Image oldImage = picturePreview.BackgroundImage;
			picturePreview.BackgroundImage = bm;
			// A resized copy made here is released once replaced; the three given bitmaps are not.
			if (oldImage != null && oldImage != bm && oldImage != bmOriginal && oldImage != bmPreFx && oldImage != bmPostFx) oldImage.Dispose();
			this.Cursor = Cursors.Default;
		}
		private void radioOriginal_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateImage();
		}
		private void radioPreFx_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateImage();
		}

		private void radioPostFx_Resize(object sender, EventArgs e)
		{
			UpdateImage();
		}

		private void picturePreview_Resize(object sender, System.EventArgs e)
		{
			// A box under 5 pixels on either side keeps its current image, which avoids ratios
			// from near-zero sizes.
			if (picturePreview.Width < 5 || picturePreview.Height < 5)
			{
				return;
			}
			UpdateImage();
		}

		/// <summary>
		/// Original goes to PostFx, and both PostFx and PreFx go to Original.
		/// </summary>
		private void btnImgNext_Click(object sender, System.EventArgs e)
		{
			if (radioOriginal.Checked)
			{
				radioPostFx.Checked=true;
				return;
			}
			if (radioPostFx.Checked)
			{
				radioOriginal.Checked=true;
				return;
			}
			if (radioPreFx.Checked)
			{
				radioOriginal.Checked=true;
				return;
			}
		}

		/// <summary>
		/// Original and PostFx go to PreFx, and PreFx goes to PostFx.
		/// </summary>
		private void btnImgPrevious_Click(object sender, System.EventArgs e)
		{
			if (radioOriginal.Checked)
			{
				radioPreFx.Checked=true;
				return;
			}
			if (radioPostFx.Checked)
			{
				radioPreFx.Checked=true;
				return;
			}
			if (radioPreFx.Checked)
			{
				radioPostFx.Checked=true;
				return;
			}
		}
	}
}
