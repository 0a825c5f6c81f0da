/*
 * Shows a trial reminder dialog with buttons that continue, open the purchase page, register or
 * exit, and records which one was chosen so the caller can read it through getCont and
 * OpenRegDialogAfterClose after the form hides or closes. The constructor builds the controls,
 * loads two sets of bitmap frames from embedded resources and starts a timer. Each tick advances a
 * looping frame for one picture and, unless the fill animation is stopped, a second frame that
 * also shows zero to three drop pictures.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using RuntimeSupport;
using B5kdjj1CkD0yU3T8KUI;

namespace SelectiveColorAdjust
{
	public class frmUnreg : Form
	{
		private Label lblMessage;

		private LinkLabel lnkPurchase;

		private Label lblTitle;

		private Button btnExit;

		private Button btnContinue;

		private Button btnBuyNow;

		/// <summary>
		/// Set true only by the continue button and false by the exit button; any other way of
		/// leaving the form keeps its current value, false by default.
		/// </summary>
		private bool continueTrial;

		private Label lblInfo;

		private Label lblNotice;

		private System.Windows.Forms.Timer animationTimer;

		private IContainer components;

		private Bitmap[] animFrames;

		private Bitmap[] fillFrames;

		/// <summary>
		/// Cycles through 1 to 5; frame 0 stays on picStatic and is never shown by the animation.
		/// </summary>
		private int animFrameIndex;

		private PictureBox picAnimated;

		private PictureBox picStatic;

		private PictureBox picFillStatic;

		private PictureBox picFillAnimated;

		private PictureBox picDrop1;

		private PictureBox picDrop2;

		private PictureBox picDrop3;

		private PictureBox picArrow;

		/// <summary>
		/// Cycles through 0 to 3 and also sets how many drop pictures are visible.
		/// </summary>
		private int fillFrameIndex;

		/// <summary>
		/// When true, ticks still advance picAnimated but leave the fill picture and drops as they
		/// are.
		/// </summary>
		private bool fillAnimationStopped;

		private Button btnRegister;

		/// <summary>
		/// Set only by the register button, just before the form closes.
		/// </summary>
		private bool openRegDialog;

		public bool OpenRegDialogAfterClose()
		{
			return openRegDialog;
		}

		public frmUnreg()
		{
			RuntimeInitializer.Initialize();
			this.InitializeComponent();
			this.lnkPurchase.Text = appInfo.purchaseUrl;
			this.lblInfo.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(~-1409136936 ^ 1409101369);
			// Must run before the lines below, because animFrames and fillFrames are null until it
			// fills them.
			this.LoadAnimationFrames();
			this.animationTimer.Interval = 2000;
			this.picStatic.Image = animFrames[0];
			this.picFillStatic.Image = fillFrames[0];
			// Starting at 1 means the first tick moves picAnimated to frame 2.
			this.animFrameIndex = 1;
			this.fillFrameIndex = 0;
			this.picAnimated.Image = animFrames[1];
			this.picFillAnimated.Image = fillFrames[0];
			// Enabled last, after every picture has an image, so the first tick comes 800 ms after
			// construction.
			this.animationTimer.Interval = 800;
			this.animationTimer.Enabled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmUnreg));
			this.lblMessage = new Label();
			this.lnkPurchase = new LinkLabel();
			this.lblTitle = new Label();
			this.btnExit = new Button();
			this.btnContinue = new Button();
			this.btnBuyNow = new Button();
			this.lblInfo = new Label();
			this.lblNotice = new Label();
			this.picAnimated = new PictureBox();
			this.animationTimer = new System.Windows.Forms.Timer(this.components);
			this.picStatic = new PictureBox();
			this.picFillStatic = new PictureBox();
			this.picFillAnimated = new PictureBox();
			this.picDrop1 = new PictureBox();
			this.picDrop2 = new PictureBox();
			this.picDrop3 = new PictureBox();
			this.picArrow = new PictureBox();
			this.btnRegister = new Button();
			((ISupportInitialize)this.picAnimated).BeginInit();
			((ISupportInitialize)this.picStatic).BeginInit();
			((ISupportInitialize)this.picFillStatic).BeginInit();
			((ISupportInitialize)this.picFillAnimated).BeginInit();
			((ISupportInitialize)this.picDrop1).BeginInit();
			((ISupportInitialize)this.picDrop2).BeginInit();
			((ISupportInitialize)this.picDrop3).BeginInit();
			((ISupportInitialize)this.picArrow).BeginInit();
			base.SuspendLayout();
			this.lblMessage.BackColor = Color.FromArgb(255, 255, 192);
			this.lblMessage.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(822967803 ^ 822967001), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblMessage.ForeColor = Color.Black;
			this.lblMessage.Location = new Point(17, 64);
			this.lblMessage.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(793063395 ^ 793058211);
			this.lblMessage.Size = new Size(584, 48);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-99784067 - -1925049362) ^ 1825292789);
			this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
			this.lnkPurchase.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(1491868721 ^ 1491868435), 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lnkPurchase.Location = new Point(24, 316);
			this.lnkPurchase.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(~-976453968 ^ 976471587);
			this.lnkPurchase.Size = new Size(568, 17);
			this.lnkPurchase.TabIndex = 0;
			this.lnkPurchase.TabStop = true;
			this.lnkPurchase.Text = appInfo.purchaseUrl;
			this.lnkPurchase.TextAlign = ContentAlignment.MiddleCenter;
			this.lnkPurchase.LinkClicked += this.lnkPurchase_LinkClicked;
			this.lblTitle.BackColor = Color.Blue;
			this.lblTitle.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(649192683 ^ 649192393), 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblTitle.ForeColor = Color.White;
			this.lblTitle.Location = new Point(13, 16);
			this.lblTitle.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-1471153859 ^ 1433904661 ^ -46609526);
			this.lblTitle.Size = new Size(592, 32);
			this.lblTitle.TabIndex = 22;
			this.lblTitle.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(1605701930 << 3 ^ -39317102);
			this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
			this.btnExit.BackColor = Color.Red;
			this.btnExit.ForeColor = Color.White;
			this.btnExit.Location = new Point(112, 360);
			this.btnExit.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(1300020098 ^ 1300017580);
			this.btnExit.Size = new Size(48, 16);
			this.btnExit.TabIndex = 23;
			this.btnExit.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(-347109769 ^ -347139293);
			this.btnExit.UseVisualStyleBackColor = false;
			this.btnExit.Visible = false;
			this.btnExit.Click += this.btnExit_Click;
			this.btnContinue.BackColor = Color.Yellow;
			this.btnContinue.ForeColor = Color.Black;
			this.btnContinue.Location = new Point(13, 352);
			this.btnContinue.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-1471153859 ^ 1433904661 ^ -46605968);
			this.btnContinue.Size = new Size(189, 24);
			this.btnContinue.TabIndex = 1;
			this.btnContinue.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(1111916155 >> 1 ^ 555984445);
			this.btnContinue.UseVisualStyleBackColor = false;
			this.btnContinue.Click += this.btnContinue_Click;
			this.btnBuyNow.BackColor = Color.Lime;
			this.btnBuyNow.ForeColor = SystemColors.ControlText;
			this.btnBuyNow.Location = new Point(416, 352);
			this.btnBuyNow.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(899470986 >> 3 ^ 112395261);
			this.btnBuyNow.Size = new Size(189, 24);
			this.btnBuyNow.TabIndex = 2;
			this.btnBuyNow.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(-237642299 >> 2 ^ -59380169);
			this.btnBuyNow.UseVisualStyleBackColor = false;
			this.btnBuyNow.Click += this.btnBuyNow_Click;
			this.lblInfo.BackColor = Color.FromArgb(128, 255, 128);
			this.lblInfo.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(-1090413999 >> 5 ^ -34075664), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblInfo.ForeColor = Color.Black;
			this.lblInfo.Location = new Point(24, 272);
			this.lblInfo.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-434153679 >> 2 ^ -108573528);
			this.lblInfo.Size = new Size(568, 32);
			this.lblInfo.TabIndex = 26;
			this.lblInfo.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(793063395 ^ 793097879);
			this.lblInfo.TextAlign = ContentAlignment.MiddleCenter;
			this.lblNotice.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(676591260 ^ 676588650), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lblNotice.ForeColor = Color.Red;
			this.lblNotice.Location = new Point(24, 216);
			this.lblNotice.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-883116845 - 2006502502) ^ 1405349721);
			this.lblNotice.Size = new Size(296, 48);
			this.lblNotice.TabIndex = 27;
			this.lblNotice.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(616114234 >> 5 ^ 19225927);
			this.lblNotice.TextAlign = ContentAlignment.MiddleCenter;
			this.picAnimated.Location = new Point(180, 120);
			this.picAnimated.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(930779932 - -1117659861) ^ 2048402973);
			this.picAnimated.Size = new Size(127, 88);
			this.picAnimated.TabIndex = 28;
			this.picAnimated.TabStop = false;
			this.animationTimer.Tick += this.animationTimer_Tick;
			this.picStatic.Location = new Point(17, 120);
			this.picStatic.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(1385036802 ^ 1385000914);
			this.picStatic.Size = new Size(127, 88);
			this.picStatic.TabIndex = 29;
			this.picStatic.TabStop = false;
			this.picFillStatic.Location = new Point(360, 120);
			this.picFillStatic.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-1575894203 ^ -865153895 ^ 1853856878);
			this.picFillStatic.Size = new Size(96, 144);
			this.picFillStatic.TabIndex = 30;
			this.picFillStatic.TabStop = false;
			this.picFillAnimated.Location = new Point(496, 120);
			this.picFillAnimated.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(509424392 ^ 509452446);
			this.picFillAnimated.Size = new Size(96, 144);
			this.picFillAnimated.TabIndex = 31;
			this.picFillAnimated.TabStop = false;
			this.picDrop1.Image = (Image)resources.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(755444784 ^ 755482494));
			this.picDrop1.Location = new Point(456, 168);
			this.picDrop1.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(194090417 ^ 1578564027 ^ 1434976114);
			this.picDrop1.Size = new Size(32, 28);
			this.picDrop1.TabIndex = 32;
			this.picDrop1.TabStop = false;
			this.picDrop1.Visible = false;
			this.picDrop2.Image = (Image)resources.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(1077364313 ^ 1077400927));
			this.picDrop2.Location = new Point(456, 200);
			this.picDrop2.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-305313892 ^ -305277780);
			this.picDrop2.Size = new Size(32, 28);
			this.picDrop2.TabIndex = 33;
			this.picDrop2.TabStop = false;
			this.picDrop2.Visible = false;
			this.picDrop3.Image = (Image)resources.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(-1416122908 ^ -1416151206));
			this.picDrop3.Location = new Point(456, 232);
			this.picDrop3.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(1942000521 >> 6 ^ 30380198);
			this.picDrop3.Size = new Size(32, 28);
			this.picDrop3.TabIndex = 34;
			this.picDrop3.TabStop = false;
			this.picDrop3.Visible = false;
			this.picDrop3.Click += this.picDrop3_Click;
			this.picArrow.Image = (Image)resources.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(-909824846 ^ -909787444));
			this.picArrow.Location = new Point(144, 152);
			this.picArrow.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(755444784 ^ 755482260);
			this.picArrow.Size = new Size(32, 28);
			this.picArrow.TabIndex = 35;
			this.picArrow.TabStop = false;
			this.btnRegister.BackColor = Color.Aqua;
			this.btnRegister.ForeColor = Color.Black;
			this.btnRegister.Location = new Point(215, 352);
			this.btnRegister.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-607517239 ^ -607477883);
			this.btnRegister.Size = new Size(189, 24);
			this.btnRegister.TabIndex = 36;
			this.btnRegister.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(-641958472 ^ -641931308);
			this.btnRegister.UseVisualStyleBackColor = false;
			this.btnRegister.Click += this.btnRegister_Click;
			base.AutoScaleBaseSize = new Size(5, 13);
			base.ClientSize = new Size(618, 384);
			base.Controls.Add(this.btnRegister);
			base.Controls.Add(this.picArrow);
			base.Controls.Add(this.picDrop3);
			base.Controls.Add(this.picDrop2);
			base.Controls.Add(this.picDrop1);
			base.Controls.Add(this.picFillAnimated);
			base.Controls.Add(this.picFillStatic);
			base.Controls.Add(this.picStatic);
			base.Controls.Add(this.picAnimated);
			base.Controls.Add(this.lblNotice);
			base.Controls.Add(this.lblInfo);
			base.Controls.Add(this.btnBuyNow);
			base.Controls.Add(this.btnContinue);
			base.Controls.Add(this.btnExit);
			base.Controls.Add(this.lblTitle);
			base.Controls.Add(this.lnkPurchase);
			base.Controls.Add(this.lblMessage);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.Icon = (Icon)resources.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(1202311997 ^ 1202311485));
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-257212098 ^ -257172582);
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(-654727810 ^ -654753850);
			((ISupportInitialize)this.picAnimated).EndInit();
			((ISupportInitialize)this.picStatic).EndInit();
			((ISupportInitialize)this.picFillStatic).EndInit();
			((ISupportInitialize)this.picFillAnimated).EndInit();
			((ISupportInitialize)this.picDrop1).EndInit();
			((ISupportInitialize)this.picDrop2).EndInit();
			((ISupportInitialize)this.picDrop3).EndInit();
			((ISupportInitialize)this.picArrow).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Each resource name is a shared prefix plus a per-frame name; if a resource is missing,
		/// GetManifestResourceStream returns null and the Bitmap constructor throws, so the form
		/// cannot be built.
		/// </summary>
		private void LoadAnimationFrames()
		{
			int frameCount = 6;
			int fillFrameCount = 4;
			string[] frameNames = new string[frameCount];
			frameNames[0] = y431BD1OGewIPBSAJU3.h83t3rhofl(1224407602 ^ 1224370766);
			frameNames[1] = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-1058084935 - 47267083) ^ -1105380852);
			frameNames[2] = y431BD1OGewIPBSAJU3.h83t3rhofl(-586837346 << 1 ^ -1173637648);
			frameNames[3] = y431BD1OGewIPBSAJU3.h83t3rhofl(1506663837 ^ -371678489 ^ -1340739704);
			frameNames[4] = y431BD1OGewIPBSAJU3.h83t3rhofl(2068060190 ^ -1060987697 ^ -1148840503);
			frameNames[5] = y431BD1OGewIPBSAJU3.h83t3rhofl(-1111359504 ^ -1111396688);
			string[] fillFrameNames = new string[fillFrameCount];
			fillFrameNames[0] = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-791311952)) ^ 791340854);
			fillFrameNames[1] = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-791311952)) ^ 791341022);
			fillFrameNames[2] = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-2005025037 - -12681515) ^ -1992306264);
			fillFrameNames[3] = y431BD1OGewIPBSAJU3.h83t3rhofl(-1205486682 ^ -1205523848);
			this.animFrames = new Bitmap[frameCount];
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			for (int i = 0; i < frameCount; i++)
			{
				this.animFrames[i] = new Bitmap(executingAssembly.GetManifestResourceStream(y431BD1OGewIPBSAJU3.h83t3rhofl(983649749 ^ -1014627633 ^ -114876384) + frameNames[i]));
			}
			this.fillFrames = new Bitmap[fillFrameCount];
			this.fillFrames = new Bitmap[fillFrameCount];
			for (int i = 0; i < fillFrameCount; i++)
			{
				this.fillFrames[i] = new Bitmap(executingAssembly.GetManifestResourceStream(y431BD1OGewIPBSAJU3.h83t3rhofl(1224168900 ^ 1224162046) + fillFrameNames[i]));
			}
		}

		/// <summary>
		/// Any failure to open the page is reported in a message box, and the form hides either way
		/// without changing continueTrial.
		/// </summary>
		private void lnkPurchase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				this.lnkPurchase.LinkVisited = true;
				appInfo.GotoWebPage(appInfo.purchaseUrl);
			}
			catch
			{
				MessageBox.Show(y431BD1OGewIPBSAJU3.h83t3rhofl(2064725571 >> 4 ^ 129063484));
			}
			this.Hide();
		}

		private void btnBuyNow_Click(object sender, EventArgs e)
		{
			try
			{
				this.lnkPurchase.LinkVisited = true;
				// Uses the link text, which the constructor set to the same purchaseUrl that the
				// link uses.
				appInfo.GotoWebPage(this.lnkPurchase.Text);
			}
			catch
			{
				MessageBox.Show(y431BD1OGewIPBSAJU3.h83t3rhofl(1224407602 ^ 1224389482));
			}
			this.Hide();
		}

		private void btnContinue_Click(object sender, EventArgs e)
		{
			this.continueTrial = true;
			this.Visible = false;
			this.Hide();
		}

		public bool getCont()
		{
			return this.continueTrial;
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			this.continueTrial = false;
			this.Visible = false;
			this.Hide();
		}

		private void animationTimer_Tick(object sender, EventArgs e)
		{
			// Wraps from 5 back to 1, so the sequence runs 1,2,3,4,5,1 and never reaches frame 0.
			if (this.animFrameIndex == 5)
			{
				this.animFrameIndex = 1;
			}
			else
			{
				this.animFrameIndex++;
			}
			this.picAnimated.Image = this.animFrames[this.animFrameIndex];
			if (this.fillAnimationStopped)
			{
				return;
			}
			if (this.fillFrameIndex == 3)
			{
				this.fillFrameIndex = 0;
			}
			else
			{
				this.fillFrameIndex++;
			}
			// The number of visible drops equals the new index; for example, index 2 shows drop 1
			// and drop 2 only.
			switch (this.fillFrameIndex)
			{
			case 0:
				this.picDrop1.Visible = false;
				this.picDrop2.Visible = false;
				this.picDrop3.Visible = false;
				break;
			case 1:
				this.picDrop1.Visible = true;
				this.picDrop2.Visible = false;
				this.picDrop3.Visible = false;
				break;
			case 2:
				this.picDrop1.Visible = true;
				this.picDrop2.Visible = true;
				this.picDrop3.Visible = false;
				break;
			case 3:
				this.picDrop1.Visible = true;
				this.picDrop2.Visible = true;
				this.picDrop3.Visible = true;
				break;
			}
			this.picFillAnimated.Image = this.fillFrames[this.fillFrameIndex];
		}

		private void picDrop3_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Closes rather than hides, leaving continueTrial at its current value.
		/// </summary>
		private void btnRegister_Click(object sender, EventArgs e)
		{
			this.openRegDialog = true;
			base.Close();
		}
	}
}
