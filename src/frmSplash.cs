/*
 * Shows a borderless registration splash that fades in, animates a before/after demo, and offers
 * purchase, product and support links plus Register, Continue and Cancel buttons. The constructor
 * fills the labels from appInfo, loads the demo frames from embedded resources and starts
 * tmrAnimation. Register opens frmReg, then LoadLicense copies three text lines from a file under
 * local application data into row 0 of _licenseBitmap. ValidateLicense decodes that row and writes
 * its verdict into pixel (47,47): (0,100,0) on success, black on failure. The form closes after
 * Register only when that pixel's green equals its red plus 100. Continue hides the form, shows
 * frmUnreg modally and then closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using B5kdjj1CkD0yU3T8KUI;
using RuntimeSupport;

namespace SelectiveColorAdjust;

public class frmSplash : Form
{
	private Timer tmrBlink;

	private Panel pnlMain;

	private PictureBox pbLogo;

	private PictureBox pbPointer;

	private Label lblSupportCaption;

	private Label lblNotice;

	private Button btnRegister;

	private Button btnCancelPurchase;

	private LinkLabel LinkLabelEmail;

	private LinkLabel LinkLabelProduct;

	private Label lblProductCaption;

	private Button btnContinue;

	private LinkLabel LinkLabelPurchase;

	private Label lblPurchaseCaption;

	private Label lblTitle;

	private Timer tmrFadeIn;

	private IContainer components;

	private Label lblCopyright;

	private Label lblAppKey;

	private string _purchaseUrl;

	private Panel pnlDemo;

	/// <summary>
	/// 48x48 scratch image shared by LoadLicense and ValidateLicense: row 0 carries license
	/// characters as R, G and B byte values, and pixel (47,47) carries the pass/fail mark.
	/// </summary>
	private Bitmap _licenseBitmap;

	private Bitmap[] _demoFrames;

	private Bitmap[] _stepFrames;

	/// <summary>
	/// Index into _demoFrames for pbAdjusted, kept in 1..5; frame 0 is used only for pbOriginal.
	/// </summary>
	private int _frameIndex;

	/// <summary>
	/// Index into _stepFrames and the count of visible step icons, kept in 0..3.
	/// </summary>
	private int _stepIndex;

	private Timer tmrAnimation;

	private PictureBox pbArrowRight;

	private PictureBox pbStep3;

	private PictureBox pbStep2;

	private PictureBox pbStep1;

	private PictureBox pbLookTo;

	private PictureBox pbTwistEye;

	private PictureBox pbOriginal;

	private PictureBox pbAdjusted;

	private Label lblDemoCaption;

	private bool _animationPaused;

	/// <summary>
	/// Set to true by btnCancelPurchase_Click just before Application.Exit; nothing in this class
	/// resets it.
	/// </summary>
	private bool _isExit;

	/// <summary>
	/// Both frame arrays are filled from embedded resources. The counts, 6 and 4, set the index
	/// ranges that tmrAnimation_Tick relies on.
	/// </summary>
	private void LoadAnimationFrames()
	{
		int demoFrameCount = 6;
		int stepFrameCount = 4;
		string[] demoFrameNames = new string[demoFrameCount];
		demoFrameNames[0] = y431BD1OGewIPBSAJU3.h83t3rhofl(-758898310 ^ -758861562);
		demoFrameNames[1] = y431BD1OGewIPBSAJU3.h83t3rhofl(194090417 ^ 1578564027 ^ 1434975400);
		demoFrameNames[2] = y431BD1OGewIPBSAJU3.h83t3rhofl(1605701930 << 3 ^ -39315044);
		demoFrameNames[3] = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(1978640566)) ^ -1978611784);
		demoFrameNames[4] = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(357393677 + -1341687492) ^ -984330415);
		demoFrameNames[5] = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-628108507 - 252380390) ^ -880517249);
		string[] stepFrameNames = new string[stepFrameCount];
		stepFrameNames[0] = y431BD1OGewIPBSAJU3.h83t3rhofl(-1416122908 ^ -1416151934);
		stepFrameNames[1] = y431BD1OGewIPBSAJU3.h83t3rhofl(-1111359504 ^ -1111396738);
		stepFrameNames[2] = y431BD1OGewIPBSAJU3.h83t3rhofl(676591260 ^ 676554538);
		stepFrameNames[3] = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-402612614 + -873549146) ^ -1276133122);
		_demoFrames = new Bitmap[demoFrameCount];
		Assembly executingAssembly = Assembly.GetExecutingAssembly();
		for (int i = 0; i < demoFrameCount; i++)
		{
			// Each name is appended to a fixed prefix to form the manifest resource name. A
			// missing resource yields a null stream, which the Bitmap constructor rejects with an
			// exception.
			_demoFrames[i] = new Bitmap(executingAssembly.GetManifestResourceStream(y431BD1OGewIPBSAJU3.h83t3rhofl(676591260 ^ 676567462) + demoFrameNames[i]));
		}
		_stepFrames = new Bitmap[stepFrameCount];
		_stepFrames = new Bitmap[stepFrameCount];
		for (int j = 0; j < stepFrameCount; j++)
		{
			_stepFrames[j] = new Bitmap(executingAssembly.GetManifestResourceStream(y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(357393677 + -1341687492) ^ -984305293) + stepFrameNames[j]));
		}
	}

	public frmSplash()
	{
		RuntimeInitializer.Initialize();
		_purchaseUrl = appInfo.purchaseUrl;
		InitializeComponent();
		_licenseBitmap = new Bitmap(48, 48, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
		lblTitle.Text = appInfo.appName + y431BD1OGewIPBSAJU3.h83t3rhofl(-1349361844 << 4 ^ -114952554) + appInfo.getAppVerString();
		lblNotice.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(2004494200 ^ 2004530558) + appInfo.appName + y431BD1OGewIPBSAJU3.h83t3rhofl(1224407602 ^ 1224370198);
		LinkLabelPurchase.Text = appInfo.purchaseUrl;
		LinkLabelProduct.Text = appInfo.productUrl;
		lblCopyright.Text = appInfo.getCopyright();
		// Moves pnlDemo to the back of pnlMain's z-order so sibling controls overlapping it are
		// drawn on top.
		pnlDemo.SendToBack();
		LoadAnimationFrames();
		tmrAnimation.Interval = 2000;
		// pbOriginal stays on frame 0 while pbAdjusted starts on frame 1; with _frameIndex at 1,
		// the first tick moves pbAdjusted to frame 2.
		pbOriginal.Image = _demoFrames[0];
		pbTwistEye.Image = _stepFrames[0];
		_frameIndex = 1;
		_stepIndex = 0;
		pbAdjusted.Image = _demoFrames[1];
		pbLookTo.Image = _stepFrames[0];
		// This later value, 800 ms, is the interval in effect when the timer is enabled on the
		// next line.
		tmrAnimation.Interval = 800;
		tmrAnimation.Enabled = true;
	}

	[DebuggerNonUserCode]
	protected override void Dispose(bool disposing)
	{
		// components owns the three timers, so disposing it also disposes them.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds a 640x488 borderless form that starts at Opacity 0 so tmrFadeIn can fade it in.
	/// tmrFadeIn is enabled here, while tmrBlink is wired to its handler but not enabled.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmSplash));
		tmrBlink = new Timer(components);
		pnlMain = new Panel();
		pnlDemo = new Panel();
		pbArrowRight = new PictureBox();
		pbStep3 = new PictureBox();
		pbStep2 = new PictureBox();
		pbStep1 = new PictureBox();
		pbLookTo = new PictureBox();
		pbTwistEye = new PictureBox();
		pbOriginal = new PictureBox();
		pbAdjusted = new PictureBox();
		lblDemoCaption = new Label();
		lblAppKey = new Label();
		pbLogo = new PictureBox();
		pbPointer = new PictureBox();
		lblSupportCaption = new Label();
		lblNotice = new Label();
		btnRegister = new Button();
		btnCancelPurchase = new Button();
		LinkLabelEmail = new LinkLabel();
		LinkLabelProduct = new LinkLabel();
		lblProductCaption = new Label();
		btnContinue = new Button();
		LinkLabelPurchase = new LinkLabel();
		lblPurchaseCaption = new Label();
		lblCopyright = new Label();
		lblTitle = new Label();
		tmrFadeIn = new Timer(components);
		tmrAnimation = new Timer(components);
		pnlMain.SuspendLayout();
		pnlDemo.SuspendLayout();
		((ISupportInitialize)pbArrowRight).BeginInit();
		((ISupportInitialize)pbStep3).BeginInit();
		((ISupportInitialize)pbStep2).BeginInit();
		((ISupportInitialize)pbStep1).BeginInit();
		((ISupportInitialize)pbLookTo).BeginInit();
		((ISupportInitialize)pbTwistEye).BeginInit();
		((ISupportInitialize)pbOriginal).BeginInit();
		((ISupportInitialize)pbAdjusted).BeginInit();
		((ISupportInitialize)pbLogo).BeginInit();
		((ISupportInitialize)pbPointer).BeginInit();
		SuspendLayout();
		tmrBlink.Interval = 600;
		tmrBlink.Tick += tmrBlink_Tick;
		pnlMain.BackColor = SystemColors.Control;
		pnlMain.Controls.Add(pnlDemo);
		pnlMain.Controls.Add(lblAppKey);
		pnlMain.Controls.Add(pbLogo);
		pnlMain.Controls.Add(pbPointer);
		pnlMain.Controls.Add(lblSupportCaption);
		pnlMain.Controls.Add(lblNotice);
		pnlMain.Controls.Add(btnRegister);
		pnlMain.Controls.Add(btnCancelPurchase);
		pnlMain.Controls.Add(LinkLabelEmail);
		pnlMain.Controls.Add(LinkLabelProduct);
		pnlMain.Controls.Add(lblProductCaption);
		pnlMain.Controls.Add(btnContinue);
		pnlMain.Controls.Add(LinkLabelPurchase);
		pnlMain.Controls.Add(lblPurchaseCaption);
		pnlMain.Controls.Add(lblCopyright);
		pnlMain.Controls.Add(lblTitle);
		pnlMain.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(~-976453968 ^ 976455277), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		pnlMain.Location = new Point(8, 8);
		pnlMain.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1435613142 - -1855918900) ^ -1003433492);
		pnlMain.Size = new Size(624, 472);
		pnlMain.TabIndex = 0;
		pnlMain.Paint += pnlMain_Paint;
		pnlDemo.BorderStyle = BorderStyle.FixedSingle;
		pnlDemo.Controls.Add(pbArrowRight);
		pnlDemo.Controls.Add(pbStep3);
		pnlDemo.Controls.Add(pbStep2);
		pnlDemo.Controls.Add(pbStep1);
		pnlDemo.Controls.Add(pbLookTo);
		pnlDemo.Controls.Add(pbTwistEye);
		pnlDemo.Controls.Add(pbOriginal);
		pnlDemo.Controls.Add(pbAdjusted);
		pnlDemo.Controls.Add(lblDemoCaption);
		pnlDemo.Location = new Point(12, 152);
		pnlDemo.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(822967803 ^ 822996891);
		pnlDemo.Size = new Size(600, 176);
		pnlDemo.TabIndex = 45;
		pnlDemo.Paint += pnlDemo_Paint;
		pbArrowRight.Image = (Image)componentResourceManager.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(774350 ^ 737968));
		pbArrowRight.Location = new Point(156, 48);
		pbArrowRight.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-1037147957 ^ -1037110673);
		pbArrowRight.Size = new Size(32, 28);
		pbArrowRight.TabIndex = 53;
		pbArrowRight.TabStop = false;
		pbStep3.Image = (Image)componentResourceManager.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(1054136443 ^ 1054100165));
		pbStep3.Location = new Point(444, 128);
		pbStep3.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(241758368 - -114720691) ^ 356508347);
		pbStep3.Size = new Size(32, 28);
		pbStep3.TabIndex = 52;
		pbStep3.TabStop = false;
		pbStep3.Visible = false;
		pbStep2.Image = (Image)componentResourceManager.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(1111850646 >> 5 ^ 34781426));
		pbStep2.Location = new Point(444, 96);
		pbStep2.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-1899023670 ^ -1898995206);
		pbStep2.Size = new Size(32, 28);
		pbStep2.TabIndex = 51;
		pbStep2.TabStop = false;
		pbStep2.Visible = false;
		pbStep1.Image = (Image)componentResourceManager.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(-797888079 ^ -797859073));
		pbStep1.Location = new Point(444, 64);
		pbStep1.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-1090413999 >> 5 ^ -34037846);
		pbStep1.Size = new Size(32, 28);
		pbStep1.TabIndex = 50;
		pbStep1.TabStop = false;
		pbStep1.Visible = false;
		pbLookTo.Location = new Point(479, 16);
		pbLookTo.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(1224407602 ^ 1224370596);
		pbLookTo.Size = new Size(96, 144);
		pbLookTo.TabIndex = 49;
		pbLookTo.TabStop = false;
		pbTwistEye.Location = new Point(343, 16);
		pbTwistEye.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-1263084014 >> 2 ^ -315808714);
		pbTwistEye.Size = new Size(96, 144);
		pbTwistEye.TabIndex = 48;
		pbTwistEye.TabStop = false;
		pbOriginal.Location = new Point(24, 16);
		pbOriginal.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(357393677 + -1341687492) ^ -984330855);
		pbOriginal.Size = new Size(127, 88);
		pbOriginal.TabIndex = 47;
		pbOriginal.TabStop = false;
		pbAdjusted.Location = new Point(192, 16);
		pbAdjusted.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-910054411 ^ -910084071);
		pbAdjusted.Size = new Size(127, 88);
		pbAdjusted.TabIndex = 46;
		pbAdjusted.TabStop = false;
		lblDemoCaption.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(-508994957 ^ -509001595), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
		lblDemoCaption.ForeColor = Color.Red;
		lblDemoCaption.Location = new Point(24, 112);
		lblDemoCaption.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-791311952)) ^ 791314054);
		lblDemoCaption.Size = new Size(296, 48);
		lblDemoCaption.TabIndex = 45;
		lblDemoCaption.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(-1242192842 << 5 ^ -1095494970);
		lblDemoCaption.TextAlign = ContentAlignment.MiddleCenter;
		lblAppKey.Location = new Point(456, 360);
		lblAppKey.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(528182123 ^ -1213951245 ^ -1461734964);
		lblAppKey.Size = new Size(80, 16);
		lblAppKey.TabIndex = 31;
		lblAppKey.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(119459835 ^ 119441297);
		lblAppKey.Visible = false;
		pbLogo.Image = (Image)componentResourceManager.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-1058084935 - 47267083) ^ -1105334306));
		pbLogo.Location = new Point(276, 8);
		pbLogo.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1745017244 + 1678078957) ^ -871870005);
		pbLogo.Size = new Size(48, 48);
		pbLogo.TabIndex = 30;
		pbLogo.TabStop = false;
		pbPointer.Image = (Image)componentResourceManager.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(-2013616424 ^ -2013646198));
		pbPointer.Location = new Point(64, 336);
		pbPointer.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-257212098 ^ -257174194);
		pbPointer.Size = new Size(64, 32);
		pbPointer.TabIndex = 29;
		pbPointer.TabStop = false;
		lblSupportCaption.Location = new Point(104, 408);
		lblSupportCaption.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(1104458901 ^ 1893955264 ^ 825738593);
		lblSupportCaption.Size = new Size(196, 16);
		lblSupportCaption.TabIndex = 28;
		lblSupportCaption.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(119459835 ^ 119430009);
		lblSupportCaption.TextAlign = ContentAlignment.MiddleRight;
		lblNotice.BackColor = Color.FromArgb(255, 255, 128);
		lblNotice.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(-508994957 ^ -508994743), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
		lblNotice.ForeColor = Color.Red;
		lblNotice.Location = new Point(12, 120);
		lblNotice.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1619826057 - 1333398164) ^ 286400087);
		lblNotice.Size = new Size(600, 24);
		lblNotice.TabIndex = 27;
		lblNotice.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1745017244 + 1678078957) ^ -871835329);
		lblNotice.TextAlign = ContentAlignment.MiddleCenter;
		btnRegister.BackColor = Color.FromArgb(192, 255, 192);
		btnRegister.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1619826057 - 1333398164) ^ 286428111), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
		btnRegister.Location = new Point(12, 440);
		btnRegister.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(192036319 ^ 192063711);
		btnRegister.Size = new Size(168, 23);
		btnRegister.TabIndex = 1;
		btnRegister.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(774350 ^ 738782);
		btnRegister.UseVisualStyleBackColor = false;
		btnRegister.Click += btnRegister_Click;
		btnCancelPurchase.BackColor = Color.FromArgb(255, 128, 128);
		btnCancelPurchase.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(212343224 ^ 212342914), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
		btnCancelPurchase.Location = new Point(532, 440);
		btnCancelPurchase.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(1978640566)) ^ -1978613240);
		btnCancelPurchase.Size = new Size(80, 24);
		btnCancelPurchase.TabIndex = 3;
		btnCancelPurchase.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(119459835 ^ 119429807);
		btnCancelPurchase.UseVisualStyleBackColor = false;
		btnCancelPurchase.Click += btnCancelPurchase_Click;
		LinkLabelEmail.AutoSize = true;
		LinkLabelEmail.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(-607517239 ^ -607517453), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		LinkLabelEmail.Location = new Point(304, 408);
		LinkLabelEmail.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(288694135 + 1233223972) ^ 1521935967);
		LinkLabelEmail.Size = new Size(167, 15);
		LinkLabelEmail.TabIndex = 5;
		LinkLabelEmail.TabStop = true;
		LinkLabelEmail.Text = appInfo.supportEmailAddress;
		LinkLabelEmail.LinkClicked += LinkLabelEmail_LinkClicked;
		LinkLabelProduct.AutoSize = true;
		LinkLabelProduct.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(~116619752 ^ -116619475), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		LinkLabelProduct.Location = new Point(304, 384);
		LinkLabelProduct.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(2064725571 >> 4 ^ 129074692);
		LinkLabelProduct.Size = new Size(157, 15);
		LinkLabelProduct.TabIndex = 4;
		LinkLabelProduct.TabStop = true;
		LinkLabelProduct.Text = appInfo.productUrl;
		LinkLabelProduct.LinkClicked += LinkLabelProduct_LinkClicked;
		lblProductCaption.Location = new Point(16, 384);
		lblProductCaption.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(107624722 ^ 107617216);
		lblProductCaption.Size = new Size(280, 16);
		lblProductCaption.TabIndex = 22;
		lblProductCaption.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(-1899023670 ^ -1898993846);
		lblProductCaption.TextAlign = ContentAlignment.MiddleRight;
		btnContinue.BackColor = Color.FromArgb(255, 255, 128);
		btnContinue.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(1054136443 ^ 1054136641), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
		btnContinue.Location = new Point(224, 440);
		btnContinue.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(528182123 ^ -1213951245 ^ -1461752760);
		btnContinue.Size = new Size(256, 24);
		btnContinue.TabIndex = 2;
		btnContinue.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(2085956031 >> 1 ^ 1042940223);
		btnContinue.UseVisualStyleBackColor = false;
		btnContinue.Click += btnContinue_Click;
		LinkLabelPurchase.AutoSize = true;
		LinkLabelPurchase.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(-1062206478 ^ -1062206776), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
		LinkLabelPurchase.Location = new Point(296, 344);
		LinkLabelPurchase.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(107624722 ^ 107642494);
		LinkLabelPurchase.Size = new Size(179, 15);
		LinkLabelPurchase.TabIndex = 0;
		LinkLabelPurchase.TabStop = true;
		LinkLabelPurchase.Text = appInfo.purchaseUrl;
		LinkLabelPurchase.LinkClicked += LinkLabelPurchase_LinkClicked;
		lblPurchaseCaption.AutoSize = true;
		lblPurchaseCaption.BackColor = Color.Yellow;
		lblPurchaseCaption.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(-1078448959 >> 5 ^ -33701796), 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
		lblPurchaseCaption.Location = new Point(128, 344);
		lblPurchaseCaption.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(163984670 ^ 164012814);
		lblPurchaseCaption.Size = new Size(183, 16);
		lblPurchaseCaption.TabIndex = 19;
		lblPurchaseCaption.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(700831577 ^ 700793197);
		lblPurchaseCaption.TextAlign = ContentAlignment.MiddleRight;
		lblCopyright.Location = new Point(52, 96);
		lblCopyright.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(1098675569 << 2 ^ 99717180);
		lblCopyright.Size = new Size(496, 16);
		lblCopyright.TabIndex = 18;
		lblCopyright.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(1506663837 ^ -371678489 ^ -1340741360);
		lblCopyright.TextAlign = ContentAlignment.MiddleCenter;
		lblTitle.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(-1458786531 ^ -1458816587), 18f, FontStyle.Bold, GraphicsUnit.Point, 0);
		lblTitle.ForeColor = Color.Blue;
		lblTitle.Location = new Point(52, 64);
		lblTitle.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-910054411 ^ -910053151);
		lblTitle.Size = new Size(512, 32);
		lblTitle.TabIndex = 17;
		lblTitle.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(-1111359504 ^ -1111398092);
		lblTitle.TextAlign = ContentAlignment.MiddleCenter;
		tmrFadeIn.Enabled = true;
		tmrFadeIn.Interval = 200;
		tmrFadeIn.Tick += tmrFadeIn_Tick;
		tmrAnimation.Tick += tmrAnimation_Tick;
		base.AutoScaleBaseSize = new Size(5, 13);
		BackColor = Color.FromArgb(192, 192, 255);
		base.ClientSize = new Size(640, 488);
		base.Controls.Add(pnlMain);
		base.FormBorderStyle = FormBorderStyle.None;
		base.Icon = (Icon)componentResourceManager.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(~-1409136936 ^ 1409137447));
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-505747281)) ^ 505774503);
		base.Opacity = 0.0;
		base.StartPosition = FormStartPosition.CenterScreen;
		Text = y431BD1OGewIPBSAJU3.h83t3rhofl(-42051725 ^ -42052697);
		base.Load += frmSplash_Load;
		pnlMain.ResumeLayout(false);
		pnlMain.PerformLayout();
		pnlDemo.ResumeLayout(false);
		((ISupportInitialize)pbArrowRight).EndInit();
		((ISupportInitialize)pbStep3).EndInit();
		((ISupportInitialize)pbStep2).EndInit();
		((ISupportInitialize)pbStep1).EndInit();
		((ISupportInitialize)pbLookTo).EndInit();
		((ISupportInitialize)pbTwistEye).EndInit();
		((ISupportInitialize)pbOriginal).EndInit();
		((ISupportInitialize)pbAdjusted).EndInit();
		((ISupportInitialize)pbLogo).EndInit();
		((ISupportInitialize)pbPointer).EndInit();
		ResumeLayout(false);
	}

	public bool IsExit
	{
		get
		{
			return _isExit;
		}
		set
		{
			_isExit = value;
		}
	}

	private void tmrBlink_Tick(object sender, EventArgs e)
	{
		// While tmrBlink runs, this toggles the pointer image every 600 ms.
		pbPointer.Visible = !pbPointer.Visible;
	}

	private void frmSplash_Load(object sender, EventArgs e)
	{
	}

	private void tmrFadeIn_Tick(object sender, EventArgs e)
	{
		// Starting from 0 and adding 0.2 every 200 ms, the form reaches 1.0 after about five ticks
		// (one second), and then the timer stops.
		Opacity += 0.2;
		if (Opacity >= 1.0)
		{
			tmrFadeIn.Enabled = false;
		}
	}

	private void LinkLabelPurchase_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		try
		{
			LinkLabelPurchase.LinkVisited = true;
			// Opens the URL captured in the constructor rather than the label text. Any exception
			// from GotoWebPage is replaced by a message box.
			appInfo.GotoWebPage(_purchaseUrl);
		}
		catch (Exception)
		{
			MessageBox.Show(y431BD1OGewIPBSAJU3.h83t3rhofl(755444784 ^ 755459432));
		}
	}

	private void LinkLabelProduct_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		try
		{
			LinkLabelProduct.LinkVisited = true;
			appInfo.GotoWebPage(LinkLabelProduct.Text);
		}
		catch (Exception)
		{
			MessageBox.Show(y431BD1OGewIPBSAJU3.h83t3rhofl(-353218475 ^ 1683788090 ^ -1901164489));
		}
	}

	private void LinkLabelEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		try
		{
			LinkLabelEmail.LinkVisited = true;
			// Prepends a fixed prefix to the address shown in the label before handing it to
			// GotoWebPage.
			appInfo.GotoWebPage(y431BD1OGewIPBSAJU3.h83t3rhofl(469063903 ^ 469094355) + LinkLabelEmail.Text);
		}
		catch (Exception)
		{
			MessageBox.Show(y431BD1OGewIPBSAJU3.h83t3rhofl(1077364313 ^ 1077350145));
		}
	}

	private void btnCancelPurchase_Click(object sender, EventArgs e)
	{
		IsExit = true;
		Application.Exit();
	}

	private void btnRegister_Click(object sender, EventArgs e)
	{
		frmReg frmReg = new frmReg();
		frmReg.ShowDialog(this);
		LoadLicense();
		// Validates without saving. Every path through ValidateLicense sets pixel (47,47) either
		// to black or to (0,100,0), and only (0,100,0) satisfies G == R + 100.
		ValidateLicense(false);
		if (_licenseBitmap.GetPixel(47, 47).G == _licenseBitmap.GetPixel(47, 47).R + 100)
		{
			Close();
		}
	}

	private void btnContinue_Click(object sender, EventArgs e)
	{
		frmUnreg frmNag = new frmUnreg();
		Visible = false;
		frmNag.ShowDialog();
		Close();
	}

	private void pnlMain_Paint(object sender, PaintEventArgs e)
	{
	}

	private void LoadLicense()
	{
		string text = lblAppKey.Text;
		// Base folder for the license file. A fixed one-character suffix is appended when the path
		// does not already end with it.
		string text2 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
		if (text2.Substring(text2.Length - 1, 1) != y431BD1OGewIPBSAJU3.h83t3rhofl(~-612427761 ^ 612413014))
		{
			text2 += y431BD1OGewIPBSAJU3.h83t3rhofl(-958197403 >> 4 ^ -59869008);
		}
		// Code built from characters 0, 2 and 3 of lblAppKey.Text; that text needs at least four
		// characters, because these calls sit outside the try.
		string str = text.Substring(0, 1) + text.Substring(2, 1) + text.Substring(3, 1);
		string path = text2 + str + y431BD1OGewIPBSAJU3.h83t3rhofl(1768248445 ^ 1768234459) + str;
		if (!File.Exists(path))
		{
			return;
		}
		byte[,,] array = new byte[3, 48, 48];
		try
		{
			StreamReader streamReader = File.OpenText(path);
			str = streamReader.ReadLine();
			str = str.Trim();
			for (int i = 0; i < ((str.Length < 48) ? str.Length : 48); i++)
			{
				array[2, i, 0] = Encoding.ASCII.GetBytes(str.Substring(i, 1))[0];
			}
			str = streamReader.ReadLine();
			str = str.Trim();
			for (int j = 0; j < ((str.Length < 48) ? str.Length : 48); j++)
			{
				array[1, j, 0] = Encoding.ASCII.GetBytes(str.Substring(j, 1))[0];
			}
			str = streamReader.ReadLine();
			str = str.Trim();
			for (int k = 0; k < ((str.Length < 48) ? str.Length : 48); k++)
			{
				array[0, k, 0] = Encoding.ASCII.GetBytes(str.Substring(k, 1))[0];
			}
			imgUtil.set24ImgPixels(array, _licenseBitmap);
			streamReader.Close();
		}
		catch (Exception)
		{
		}
	}

	private void ValidateLicense(bool bWriteFile)
	{
		string text = "";
		string text2 = "";
		string text3 = "";
		Bitmap bitmap = (Bitmap)_licenseBitmap.Clone();
		// Zero bytes are skipped rather than ending a string, so text2, text and text3 hold the
		// nonzero R, G and B values of row 0 in column order.
		for (int i = 0; i < bitmap.Width; i++)
		{
			Color pixel = bitmap.GetPixel(i, 0);
			if (pixel.R != 0)
			{
				byte[] bytes = new byte[1] { pixel.R };
				text2 += Encoding.ASCII.GetString(bytes);
			}
			if (pixel.G != 0)
			{
				byte[] bytes2 = new byte[1] { pixel.G };
				text += Encoding.ASCII.GetString(bytes2);
			}
			if (pixel.B != 0)
			{
				byte[] bytes3 = new byte[1] { pixel.B };
				text3 += Encoding.ASCII.GetString(bytes3);
			}
		}
		// The blue row must hold exactly 15 characters; otherwise the license fails immediately.
		if (text3.Length != 15)
		{
			_licenseBitmap.SetPixel(47, 47, Color.Black);
			return;
		}
		string text4 = "";
		int num = -1;
		// Builds 14 digits from the 15 in text3, each being the current digit plus or minus the
		// previous one, mod 16, starting with minus. For example, 3,5,9,1 gives 5-3=2, 9+5=14, and
		// 1-9=-8→8. A non-hex character here throws, outside any try.
		for (int j = 1; j < 15; j++)
		{
			int num2 = Convert.ToInt16(text3.Substring(j, 1), 16) + num * Convert.ToInt16(text3.Substring(j - 1, 1), 16);
			if (num2 < 0)
			{
				num2 += 16;
			}
			if (num2 > 15)
			{
				num2 -= 16;
			}
			text4 += string.Format(y431BD1OGewIPBSAJU3.h83t3rhofl(764669909 ^ 764651129), num2);
			num *= -1;
		}
		int[] array = new int[7] { 15, 51, 26, 62, 37, 73, 48 };
		bool flag = false;
		bool flag2 = false;
		bool flag3 = false;
		int num3 = -1;
		int num4 = -1;
		int num5 = -1;
		int num6 = -1;
		try
		{
			// Reads text4 as hex bytes at positions 0, 4, 8 and 12. If text4 is too short,
			// Substring throws, and the catch leaves flag false.
			num3 = Convert.ToInt16(text4.Substring(0, 2), 16);
			num4 = Convert.ToInt16(text4.Substring(4, 2), 16);
			num5 = Convert.ToInt16(text4.Substring(8, 2), 16);
			num6 = Convert.ToInt16(text4.Substring(12, 2), 16);
			int[] array2 = new int[2]
			{
				num6 * 3 - 64,
				num5 * 6 - 123
			};
			int num7 = 0;
			do
			{
				while (array2[num7] < 0)
				{
					array2[num7] += 256;
				}
				while (array2[num7] > 255)
				{
					array2[num7] -= 256;
				}
				num7++;
			}
			while (num7 < array2.Length);
			// First check: byte4 must equal (3*byte12-64) mod 256, and byte0 must equal
			// (6*byte8-123) mod 256. For example, byte12=0x30 requires byte4=0x50, and byte8=0x20
			// requires byte0=0x45.
			if (num4 == array2[0] && num3 == array2[1])
			{
				int num8 = num6 + 4;
				while (num8 > 15)
				{
					num8 -= 16;
				}
				int num9 = num5 + 11;
				while (num9 > 15)
				{
					num9 -= 16;
				}
				// The nibble at 10 must be (byte12+4) mod 16, and the nibble at 6 must be
				// (byte8+11) mod 16. With 0x30 and 0x20, these are 4 and 11.
				if (Convert.ToInt16(text4.Substring(10, 1), 16) == num8 && Convert.ToInt16(text4.Substring(6, 1), 16) == num9)
				{
					flag = true;
				}
			}
		}
		catch (Exception)
		{
		}
		if (flag)
		{
			int num10 = -1;
			int num11 = -1;
			int num12 = -1;
			try
			{
				num10 = Convert.ToInt16(text4.Substring(11, 1), 16);
				num11 = Convert.ToInt16(text4.Substring(7, 1), 16);
				num12 = Convert.ToInt16(text4.Substring(2, 2), 16);
				// Second check: digit 11 is in 1..9, digit 7 is in 0..9, and byte2 equals their
				// sum plus 125. For example, 3 and 4 require byte2=0x84.
				if (num10 < 10 && num10 > 0 && num11 < 10 && num11 > -1 && num12 == num10 + num11 + 125)
				{
					flag2 = true;
				}
			}
			catch (Exception)
			{
			}
		}
		if (flag && flag2)
		{
			try
			{
				int num13 = Convert.ToInt16(text4.Substring(10, 1), 16);
				int num14 = Convert.ToInt16(text4.Substring(6, 1), 16);
				int num15 = num6 + 4;
				while (num15 > 15)
				{
					num15 -= 16;
				}
				int num16 = num5 + 11;
				while (num16 > 15)
				{
					num16 -= 16;
				}
				// Repeats the nibble test that flag already required, so it holds whenever flag
				// does.
				flag3 = ((num15 == num13 && num16 == num14) ? true : false);
			}
			catch (Exception)
			{
			}
		}
		if (flag && flag2 && flag3)
		{
			// Success mark. With bWriteFile set, the three row strings are then saved in R, G, B
			// order, which is the order LoadLicense reads them back.
			_licenseBitmap.SetPixel(47, 47, Color.FromArgb(0, 100, 0));
			if (!bWriteFile)
			{
				return;
			}
			try
			{
				string text5 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				string text6 = lblAppKey.Text.Substring(0, 1) + lblAppKey.Text.Substring(2, 1) + lblAppKey.Text.Substring(3, 1);
				FileInfo fileInfo = new FileInfo(text5 + y431BD1OGewIPBSAJU3.h83t3rhofl(960490257 ^ 960471735) + text6 + y431BD1OGewIPBSAJU3.h83t3rhofl(-1698630019 ^ -1698644005) + text6);
				if (!Directory.Exists(text5 + y431BD1OGewIPBSAJU3.h83t3rhofl(163984670 ^ 164003000) + text6))
				{
					Directory.CreateDirectory(text5 + y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1435613142 - -1855918900) ^ -1003453780) + text6);
				}
				if (fileInfo.Exists)
				{
					fileInfo.Delete();
				}
				StreamWriter streamWriter = new StreamWriter(fileInfo.FullName, append: false);
				streamWriter.WriteLine(text2);
				streamWriter.WriteLine(text);
				streamWriter.WriteLine(text3);
				streamWriter.Close();
			}
			catch (Exception)
			{
			}
			return;
		}
		// Fallback scheme: each hex byte minus a fixed offset from array, mod 256, gives one
		// character or number. For example, byte12=0x71 gives 113-48=65, 'A'. Any Substring or
		// parse failure lands in the catch and marks failure.
		try
		{
			string text7 = "";
			int num17 = Convert.ToInt16(text4.Substring(12, 1), 16) * 16 + Convert.ToInt16(text4.Substring(13, 1), 16);
			num17 -= array[6];
			if (num17 < 0)
			{
				num17 += 256;
			}
			Convert.ToByte(num17);
			text7 += Convert.ToChar(num17).ToString();
			num17 = Convert.ToInt16(text4.Substring(8, 1), 16) * 16 + Convert.ToInt16(text4.Substring(9, 1), 16);
			num17 -= array[4];
			if (num17 < 0)
			{
				num17 += 256;
			}
			Convert.ToByte(num17);
			text7 += Convert.ToChar(num17).ToString();
			num17 = Convert.ToInt16(text4.Substring(4, 1), 16) * 16 + Convert.ToInt16(text4.Substring(5, 1), 16);
			num17 -= array[2];
			if (num17 < 0)
			{
				num17 += 256;
			}
			Convert.ToByte(num17);
			text7 += Convert.ToChar(num17).ToString();
			num17 = Convert.ToInt16(text4.Substring(0, 1), 16) * 16 + Convert.ToInt16(text4.Substring(1, 1), 16);
			num17 -= array[0];
			if (num17 < 0)
			{
				num17 += 256;
			}
			Convert.ToByte(num17);
			text7 += Convert.ToChar(num17).ToString();
			// Pads the green string with a fixed character up to four characters. The four
			// characters decoded from bytes 12, 8, 4 and 0 must equal its first four.
			while (text.Length < 4)
			{
				text += y431BD1OGewIPBSAJU3.h83t3rhofl(-654727810 ^ -654727384);
			}
			if (text7 != text.Substring(0, 4))
			{
				_licenseBitmap.SetPixel(47, 47, Color.Black);
				return;
			}
			num17 = Convert.ToInt16(text4.Substring(10, 1), 16) * 16 + Convert.ToInt16(text4.Substring(11, 1), 16);
			num17 -= array[5];
			if (num17 < 0)
			{
				num17 += 256;
			}
			Convert.ToByte(num17);
			string text8 = y431BD1OGewIPBSAJU3.h83t3rhofl(793063395 ^ 793077343);
			int num18 = num17 - text8.Length;
			// Byte 10 minus 73 minus the length of text8 must fall in 0..20 and be at least
			// appInfo.majorVersion.
			if (num18 < 0 || num18 > 20)
			{
				_licenseBitmap.SetPixel(47, 47, Color.Black);
				return;
			}
			if (num18 < appInfo.majorVersion)
			{
				_licenseBitmap.SetPixel(47, 47, Color.Black);
				return;
			}
			num17 = Convert.ToInt16(text4.Substring(10, 1), 16) * 16 + Convert.ToInt16(text4.Substring(11, 1), 16);
			num17 -= array[3];
			if (num17 < 0)
			{
				num17 += 256;
			}
			Convert.ToByte(num17);
			// The same byte is decoded again with offset 62 and must also fall in 0..20.
			int num19 = num17 - text8.Length;
			if (num19 < 0 || num19 > 20)
			{
				_licenseBitmap.SetPixel(47, 47, Color.Black);
				return;
			}
			num17 = Convert.ToInt16(text4.Substring(2, 1), 16) * 16 + Convert.ToInt16(text4.Substring(3, 1), 16);
			num17 -= array[1];
			if (num17 < 0)
			{
				num17 += 256;
			}
			Convert.ToByte(num17);
			int num20 = num17 - text8.Length;
			if (num20 < 0 || num20 > 20)
			{
				_licenseBitmap.SetPixel(47, 47, Color.Black);
				return;
			}
			// The mark is set before the file is written, so an exception while writing reaches
			// the catch and overwrites it with black.
			_licenseBitmap.SetPixel(47, 47, Color.FromArgb(0, 100, 0));
			if (!bWriteFile)
			{
				return;
			}
			string text9 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			string text10 = lblAppKey.Text.Substring(0, 1) + lblAppKey.Text.Substring(2, 1) + lblAppKey.Text.Substring(3, 1);
			FileInfo fileInfo2 = new FileInfo(text9 + y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(1915434220)) ^ -1915452750) + text10 + y431BD1OGewIPBSAJU3.h83t3rhofl(960490257 ^ 960471735) + text10);
			if (!Directory.Exists(text9 + y431BD1OGewIPBSAJU3.h83t3rhofl(~-612427761 ^ 612413014) + text10))
			{
				Directory.CreateDirectory(text9 + y431BD1OGewIPBSAJU3.h83t3rhofl(1224168900 ^ 1224154210) + text10);
			}
			if (fileInfo2.Exists)
			{
				fileInfo2.Delete();
			}
			StreamWriter streamWriter2 = new StreamWriter(fileInfo2.FullName, append: false);
			streamWriter2.WriteLine(text2);
			streamWriter2.WriteLine(text);
			streamWriter2.WriteLine(text3);
			streamWriter2.Close();
		}
		catch (Exception)
		{
			_licenseBitmap.SetPixel(47, 47, Color.Black);
		}
	}

	private void tmrAnimation_Tick(object sender, EventArgs e)
	{
		// With the 800 ms interval, pbAdjusted cycles through frames 2, 3, 4, 5, 1, 2 and so on;
		// frame 0 is never repeated.
		if (_frameIndex == 5)
		{
			_frameIndex = 1;
		}
		else
		{
			_frameIndex++;
		}
		pbAdjusted.Image = _demoFrames[_frameIndex];
		_animationPaused = false;
		if (_animationPaused)
		{
			return;
		}
		if (_stepIndex == 3)
		{
			_stepIndex = 0;
		}
		else
		{
			_stepIndex++;
		}
		// Step icons are shown cumulatively. Step 2, for example, shows icons 1 and 2 and hides
		// icon 3, and pbLookTo shows the matching step frame.
		switch (_stepIndex)
		{
		case 0:
			pbStep1.Visible = false;
			pbStep2.Visible = false;
			pbStep3.Visible = false;
			break;
		case 1:
			pbStep1.Visible = true;
			pbStep2.Visible = false;
			pbStep3.Visible = false;
			break;
		case 2:
			pbStep1.Visible = true;
			pbStep2.Visible = true;
			pbStep3.Visible = false;
			break;
		case 3:
			pbStep1.Visible = true;
			pbStep2.Visible = true;
			pbStep3.Visible = true;
			break;
		}
		pbLookTo.Image = _stepFrames[_stepIndex];
	}

	private void pnlDemo_Paint(object sender, PaintEventArgs e)
	{
		// Draws a vertical separator in pnlDemo coordinates. With the designer layout, the gap is
		// 343-319=24, and the x position is 24+319-12=331.
		int lineX = pbTwistEye.Left - (pbAdjusted.Left + pbAdjusted.Width);
		int adjustedRight = pbAdjusted.Left + pbAdjusted.Width;
		lineX = lineX + adjustedRight - pnlDemo.Left;
		using (Pen pen = new Pen(Color.FromArgb(20, 20, 20)))
			e.Graphics.DrawLine(pen, lineX, 0, lineX, pnlDemo.Height);
	}
}
