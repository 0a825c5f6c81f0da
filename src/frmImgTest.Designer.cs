using System;
using System.Windows.Forms;
using System.Drawing;

namespace SelectiveColorAdjust
{

	public partial class frmImgTest
	{

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImgTest));
			this.pictureOriginal = new System.Windows.Forms.PictureBox();
			this.btnOpenImage = new System.Windows.Forms.Button();
			this.btnClearMask = new System.Windows.Forms.Button();
			this.txtFilePath = new System.Windows.Forms.TextBox();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.Screen2 = new System.Windows.Forms.Button();
			this.btnFinish = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClassicExit = new System.Windows.Forms.Button();
			this.btnRestore = new System.Windows.Forms.Button();
			this.pictureEffectMap = new System.Windows.Forms.PictureBox();
			this.pictureResult = new System.Windows.Forms.PictureBox();
			this.nudChromaOuterHigh = new System.Windows.Forms.NumericUpDown();
			this.nudChromaHigh = new System.Windows.Forms.NumericUpDown();
			this.nudChromaLow = new System.Windows.Forms.NumericUpDown();
			this.nudChromaOuterLow = new System.Windows.Forms.NumericUpDown();
			this.nudLightOuterHigh = new System.Windows.Forms.NumericUpDown();
			this.nudLightHigh = new System.Windows.Forms.NumericUpDown();
			this.nudLightLow = new System.Windows.Forms.NumericUpDown();
			this.nudLightOuterLow = new System.Windows.Forms.NumericUpDown();
			this.lblApplyEditHint = new System.Windows.Forms.Label();
			this.lblPixelInfo = new System.Windows.Forms.Label();
			this.nudLightCenter = new System.Windows.Forms.NumericUpDown();
			this.lblUndoHint = new System.Windows.Forms.Label();
			this.nudWhiteOutSensitivity = new System.Windows.Forms.NumericUpDown();
			this.nudLightFeatherLow = new System.Windows.Forms.NumericUpDown();
			this.nudLightFeatherHigh = new System.Windows.Forms.NumericUpDown();
			this.pictureLightBar = new System.Windows.Forms.PictureBox();
			this.pictureChromaBar = new System.Windows.Forms.PictureBox();
			this.nudChromaCenter = new System.Windows.Forms.NumericUpDown();
			this.nudChromaFeatherLow = new System.Windows.Forms.NumericUpDown();
			this.nudChromaFeatherHigh = new System.Windows.Forms.NumericUpDown();
			this.pictureHueBar = new System.Windows.Forms.PictureBox();
			this.nudHueCenter = new System.Windows.Forms.NumericUpDown();
			this.nudHueWidth = new System.Windows.Forms.NumericUpDown();
			this.lblRangeSeparator = new System.Windows.Forms.Label();
			this.nudHueFeather = new System.Windows.Forms.NumericUpDown();
			this.pnlPreviewBefore = new System.Windows.Forms.Panel();
			this.updateTimer1 = new System.Timers.Timer();
			this.saveCheckTimer = new System.Timers.Timer();
			this.btnPreview = new System.Windows.Forms.Button();
			this.pnlPreviewAfter = new System.Windows.Forms.Panel();
			this.Preview = new System.Windows.Forms.CheckBox();
			this.lblLightLow = new System.Windows.Forms.Label();
			this.lblLightCenter = new System.Windows.Forms.Label();
			this.lblLightHigh = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lblChromaLow = new System.Windows.Forms.Label();
			this.lblChromaCenter = new System.Windows.Forms.Label();
			this.lblChromaHigh = new System.Windows.Forms.Label();
			this.lblHueCenterWidth = new System.Windows.Forms.Label();
			this.lblRightHeader = new System.Windows.Forms.Label();
			this.lblLightSide = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuLoadShifts = new System.Windows.Forms.MenuItem();
			this.menuSaveShifts = new System.Windows.Forms.MenuItem();
			this.menuExit = new System.Windows.Forms.MenuItem();
			this.menuEdit = new System.Windows.Forms.MenuItem();
			this.menuRevert = new System.Windows.Forms.MenuItem();
			this.menuUndo = new System.Windows.Forms.MenuItem();
			this.menuItem34 = new System.Windows.Forms.MenuItem();
			this.menuEditMask = new System.Windows.Forms.MenuItem();
			this.menuClearMask = new System.Windows.Forms.MenuItem();
			this.menuItem35 = new System.Windows.Forms.MenuItem();
			this.menuRangeHistory = new System.Windows.Forms.MenuItem();
			this.menuSaveImage = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuResetEdges = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem36 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuFullRanges = new System.Windows.Forms.MenuItem();
			this.menuToggleLightRange = new System.Windows.Forms.MenuItem();
			this.menuToggleChromaRange = new System.Windows.Forms.MenuItem();
			this.menuToggleHueRange = new System.Windows.Forms.MenuItem();
			this.menuItem37 = new System.Windows.Forms.MenuItem();
			this.menuHideAllRanges = new System.Windows.Forms.MenuItem();
			this.menu1 = new System.Windows.Forms.MenuItem();
			this.menuPreferences = new System.Windows.Forms.MenuItem();
			this.menuDoubleImageDisp = new System.Windows.Forms.MenuItem();
			this.menuStantardImageDisp = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuDemoPage = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.lblLightFeatherHigh = new System.Windows.Forms.Label();
			this.lblLightFeatherLow = new System.Windows.Forms.Label();
			this.lblChromaFeatherHigh = new System.Windows.Forms.Label();
			this.lblChromaFeatherLow = new System.Windows.Forms.Label();
			this.lblHueFeather = new System.Windows.Forms.Label();
			this.lblChromaSide = new System.Windows.Forms.Label();
			this.lblHueSide = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnAux1 = new System.Windows.Forms.Button();
			this.btnAux2 = new System.Windows.Forms.Button();
			this.lblLeftHeader = new System.Windows.Forms.Label();
			this.lblInfo1 = new System.Windows.Forms.Label();
			this.lblInfo2 = new System.Windows.Forms.Label();
			this.lblInfo3 = new System.Windows.Forms.Label();
			this.lblInfo4 = new System.Windows.Forms.Label();
			this.lblInfo5 = new System.Windows.Forms.Label();
			this.lblInfo6 = new System.Windows.Forms.Label();
			this.lblInfo7 = new System.Windows.Forms.Label();
			this.lblInfo8 = new System.Windows.Forms.Label();
			this.lblCaptionBefore = new System.Windows.Forms.Label();
			this.lblCaptionAfter = new System.Windows.Forms.Label();
			this.lblCaptionTop = new System.Windows.Forms.Label();
			this.panelSeparator1 = new System.Windows.Forms.Panel();
			this.lblBusy = new System.Windows.Forms.Label();
			this.lblAux1 = new System.Windows.Forms.Label();
			this.fadeInTimer = new System.Windows.Forms.Timer(this.components);
			this.pictureHeader1 = new System.Windows.Forms.PictureBox();
			this.pictureHeader2 = new System.Windows.Forms.PictureBox();
			this.pictureHeader3 = new System.Windows.Forms.PictureBox();
			this.btnApplyEdit = new System.Windows.Forms.Button();
			this.lblApplyEdit = new System.Windows.Forms.Label();
			this.lblUndo = new System.Windows.Forms.Label();
			this.btnUndo = new System.Windows.Forms.Button();
			this.panelSeparator2 = new System.Windows.Forms.Panel();
			this.lblSave = new System.Windows.Forms.Label();
			this.panelHighlight1 = new System.Windows.Forms.Panel();
			this.panelHighlight2 = new System.Windows.Forms.Panel();
			this.panelHighlight3 = new System.Windows.Forms.Panel();
			this.lblIndicator = new System.Windows.Forms.Label();
			this.panelMarker = new System.Windows.Forms.Panel();
			this.btnEditMask = new System.Windows.Forms.Button();
			this.maskContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.lblSaveHint = new System.Windows.Forms.Label();
			this.panelPickedColor = new System.Windows.Forms.Panel();
			this.lightRangeMenu = new System.Windows.Forms.ContextMenu();
			this.menuShowFullLightRange = new System.Windows.Forms.MenuItem();
			this.menuHideFullLightRange = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.chromaRangeMenu = new System.Windows.Forms.ContextMenu();
			this.menuShowFullChromaRange = new System.Windows.Forms.MenuItem();
			this.menuHideFullChromaRange = new System.Windows.Forms.MenuItem();
			this.menuItem26 = new System.Windows.Forms.MenuItem();
			this.menuItem27 = new System.Windows.Forms.MenuItem();
			this.menuItem28 = new System.Windows.Forms.MenuItem();
			this.hueRangeMenu = new System.Windows.Forms.ContextMenu();
			this.menuShowFullHueRange = new System.Windows.Forms.MenuItem();
			this.menuHideFullHueRange = new System.Windows.Forms.MenuItem();
			this.menuItem31 = new System.Windows.Forms.MenuItem();
			this.menuItem32 = new System.Windows.Forms.MenuItem();
			this.menuItem33 = new System.Windows.Forms.MenuItem();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lightShiftSlider = new ColorShiftSlider();
			this.chromaShiftSlider = new ColorShiftSlider();
			this.hueShiftSlider = new ColorShiftSlider();
			((System.ComponentModel.ISupportInitialize)(this.pictureOriginal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureEffectMap)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureResult)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChromaOuterHigh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChromaHigh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChromaLow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChromaOuterLow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLightOuterHigh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLightHigh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLightLow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLightOuterLow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLightCenter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWhiteOutSensitivity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLightFeatherLow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLightFeatherHigh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureLightBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureChromaBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChromaCenter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChromaFeatherLow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChromaFeatherHigh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureHueBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudHueCenter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudHueWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudHueFeather)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updateTimer1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.saveCheckTimer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureHeader1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureHeader2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureHeader3)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureOriginal
			// 
			this.pictureOriginal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.pictureOriginal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureOriginal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureOriginal.Location = new System.Drawing.Point(3, 33);
			this.pictureOriginal.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(119459835 ^ 119456005);
			this.pictureOriginal.Size = new System.Drawing.Size(257, 239);
			this.pictureOriginal.TabIndex = 0;
			this.pictureOriginal.TabStop = false;
			this.pictureOriginal.Click += new System.EventHandler(this.IgnoredEvent1);
			this.pictureOriginal.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop_1);
			this.pictureOriginal.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
			this.pictureOriginal.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureOriginal_MouseDown);
			this.pictureOriginal.MouseLeave += new System.EventHandler(this.imagePane_MouseLeave);
			this.pictureOriginal.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imagePane_MouseMove);
			// 
			// btnOpenImage
			// 
			this.btnOpenImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOpenImage.Location = new System.Drawing.Point(8, 288);
			this.btnOpenImage.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1458786531 ^ -1458773493);
			this.btnOpenImage.Size = new System.Drawing.Size(56, 24);
			this.btnOpenImage.TabIndex = 0;
			this.btnOpenImage.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-745457432 ^ -745441840);
			this.btnOpenImage.Click += new System.EventHandler(this.LoadImgBtn_Click);
			// 
			// btnClearMask
			// 
			this.btnClearMask.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnClearMask.Enabled = false;
			this.btnClearMask.Location = new System.Drawing.Point(322, 288);
			this.btnClearMask.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-434153679 >> 2 ^ -108554108);
			this.btnClearMask.Size = new System.Drawing.Size(104, 24);
			this.btnClearMask.TabIndex = 1;
			this.btnClearMask.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1054136443 ^ 1054119205);
			this.btnClearMask.Click += new System.EventHandler(this.ClearMaskButton_Click);
			// 
			// txtFilePath
			// 
			this.txtFilePath.Location = new System.Drawing.Point(520, 572);
			this.txtFilePath.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1265138647 ^ -1265120937);
			this.txtFilePath.Size = new System.Drawing.Size(64, 22);
			this.txtFilePath.TabIndex = 17;
			this.txtFilePath.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1959290168 ^ -1959274670);
			this.txtFilePath.Visible = false;
			// 
			// txtFileName
			// 
			this.txtFileName.Location = new System.Drawing.Point(592, 572);
			this.txtFileName.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1506663837 ^ -371678489 ^ -1340788034);
			this.txtFileName.Size = new System.Drawing.Size(64, 22);
			this.txtFileName.TabIndex = 19;
			this.txtFileName.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-353218475 ^ 1683788090 ^ -1901163341);
			this.txtFileName.Visible = false;
			// 
			// Screen2
			// 
			this.Screen2.Location = new System.Drawing.Point(392, 544);
			this.Screen2.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(764669909 ^ 764649937);
			this.Screen2.Size = new System.Drawing.Size(56, 24);
			this.Screen2.TabIndex = 18;
			this.Screen2.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~-1409136936 ^ 1409152031);
			this.Screen2.Visible = false;
			// 
			// btnFinish
			// 
			this.btnFinish.Location = new System.Drawing.Point(424, 548);
			this.btnFinish.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(353716574 ^ 353699656);
			this.btnFinish.Size = new System.Drawing.Size(48, 24);
			this.btnFinish.TabIndex = 20;
			this.btnFinish.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1098675569 << 2 ^ 99720172);
			this.btnFinish.Visible = false;
			this.btnFinish.Click += new System.EventHandler(this.IgnoredEvent2);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnSave.Enabled = false;
			this.btnSave.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1575894203 ^ -865153895 ^ 1853820646), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~1076273787 ^ -1076292688))));
			this.btnSave.Location = new System.Drawing.Point(540, 488);
			this.btnSave.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(469063903 ^ 469046925);
			this.btnSave.Size = new System.Drawing.Size(32, 28);
			this.btnSave.TabIndex = 23;
			this.btnSave.Click += new System.EventHandler(this.SaveImage_Click);
			this.btnSave.MouseEnter += new System.EventHandler(this.btnSave_MouseEnter);
			this.btnSave.MouseLeave += new System.EventHandler(this.btnSave_MouseLeave);
			// 
			// btnClassicExit
			// 
			this.btnClassicExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClassicExit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnClassicExit.Location = new System.Drawing.Point(700, 540);
			this.btnClassicExit.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-1433820978 + -796581670) ^ 2064564550);
			this.btnClassicExit.Size = new System.Drawing.Size(84, 24);
			this.btnClassicExit.TabIndex = 24;
			this.btnClassicExit.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-1865737832)) ^ 1865738090);
			this.btnClassicExit.Click += new System.EventHandler(this.menuitemExit_Click);
			// 
			// btnRestore
			// 
			this.btnRestore.Location = new System.Drawing.Point(304, 544);
			this.btnRestore.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-635131255 >> 5 ^ -19829968);
			this.btnRestore.Size = new System.Drawing.Size(64, 24);
			this.btnRestore.TabIndex = 29;
			this.btnRestore.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-910054411 ^ -910039671);
			this.btnRestore.Visible = false;
			this.btnRestore.Click += new System.EventHandler(this.IgnoredEvent3);
			// 
			// pictureEffectMap
			// 
			this.pictureEffectMap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.pictureEffectMap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureEffectMap.Location = new System.Drawing.Point(266, 33);
			this.pictureEffectMap.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(163984670 ^ 163987202);
			this.pictureEffectMap.Size = new System.Drawing.Size(257, 239);
			this.pictureEffectMap.TabIndex = 31;
			this.pictureEffectMap.TabStop = false;
			this.pictureEffectMap.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgMagnify_MouseDown);
			this.pictureEffectMap.MouseLeave += new System.EventHandler(this.imagePane_MouseLeave);
			this.pictureEffectMap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imagePane_MouseMove);
			// 
			// pictureResult
			// 
			this.pictureResult.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.pictureResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureResult.Location = new System.Drawing.Point(529, 33);
			this.pictureResult.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1265138647 ^ -1265120583);
			this.pictureResult.Size = new System.Drawing.Size(260, 239);
			this.pictureResult.TabIndex = 32;
			this.pictureResult.TabStop = false;
			// 
			// nudChromaOuterHigh
			// 
			this.nudChromaOuterHigh.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.nudChromaOuterHigh.Location = new System.Drawing.Point(264, 548);
			this.nudChromaOuterHigh.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.nudChromaOuterHigh.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			this.nudChromaOuterHigh.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-42051725 ^ -42067497);
			this.nudChromaOuterHigh.Size = new System.Drawing.Size(48, 22);
			this.nudChromaOuterHigh.TabIndex = 39;
			this.nudChromaOuterHigh.Value = new decimal(new int[] {
            35,
            0,
            0,
            0});
			this.nudChromaOuterHigh.Visible = false;
			// 
			// nudChromaHigh
			// 
			this.nudChromaHigh.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.nudChromaHigh.Location = new System.Drawing.Point(152, 444);
			this.nudChromaHigh.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
			this.nudChromaHigh.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(146734628 ^ 146714852);
			this.nudChromaHigh.ReadOnly = true;
			this.nudChromaHigh.Size = new System.Drawing.Size(40, 22);
			this.nudChromaHigh.TabIndex = 13;
			this.nudChromaHigh.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
			this.nudChromaHigh.ValueChanged += new System.EventHandler(this.num_chroma_pos_right_value_changed);
			// 
			// nudChromaLow
			// 
			this.nudChromaLow.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.nudChromaLow.Location = new System.Drawing.Point(64, 444);
			this.nudChromaLow.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
			this.nudChromaLow.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1768248445 ^ 1768233633);
			this.nudChromaLow.ReadOnly = true;
			this.nudChromaLow.Size = new System.Drawing.Size(40, 22);
			this.nudChromaLow.TabIndex = 11;
			this.nudChromaLow.Value = new decimal(new int[] {
            35,
            0,
            0,
            0});
			this.nudChromaLow.ValueChanged += new System.EventHandler(this.num_chroma_pos_left_value_changed);
			// 
			// nudChromaOuterLow
			// 
			this.nudChromaOuterLow.Location = new System.Drawing.Point(728, 404);
			this.nudChromaOuterLow.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.nudChromaOuterLow.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
			this.nudChromaOuterLow.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2004494200 ^ 2004511104);
			this.nudChromaOuterLow.Size = new System.Drawing.Size(48, 22);
			this.nudChromaOuterLow.TabIndex = 36;
			this.nudChromaOuterLow.Value = new decimal(new int[] {
            3,
            0,
            0,
            -2147483648});
			this.nudChromaOuterLow.Visible = false;
			// 
			// nudLightOuterHigh
			// 
			this.nudLightOuterHigh.Location = new System.Drawing.Point(272, 572);
			this.nudLightOuterHigh.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.nudLightOuterHigh.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
			this.nudLightOuterHigh.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(43551878 ^ -956957377 ^ -999473491);
			this.nudLightOuterHigh.Size = new System.Drawing.Size(48, 22);
			this.nudLightOuterHigh.TabIndex = 43;
			this.nudLightOuterHigh.Value = new decimal(new int[] {
            85,
            0,
            0,
            0});
			this.nudLightOuterHigh.Visible = false;
			this.nudLightOuterHigh.ValueChanged += new System.EventHandler(this.num_chl_hue_input_value_changed);
			// 
			// nudLightHigh
			// 
			this.nudLightHigh.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.nudLightHigh.Location = new System.Drawing.Point(152, 376);
			this.nudLightHigh.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~-1834399118 ^ 1834416829);
			this.nudLightHigh.ReadOnly = true;
			this.nudLightHigh.Size = new System.Drawing.Size(40, 22);
			this.nudLightHigh.TabIndex = 8;
			this.nudLightHigh.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.nudLightHigh.ValueChanged += new System.EventHandler(this.inputRangeMaxRam_ValueChanged);
			// 
			// nudLightLow
			// 
			this.nudLightLow.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.nudLightLow.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-505747281)) ^ 505747051), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nudLightLow.Location = new System.Drawing.Point(64, 376);
			this.nudLightLow.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-257212098 ^ -257225102);
			this.nudLightLow.ReadOnly = true;
			this.nudLightLow.Size = new System.Drawing.Size(40, 23);
			this.nudLightLow.TabIndex = 6;
			this.nudLightLow.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.nudLightLow.ValueChanged += new System.EventHandler(this.inputRangeMinTrans_ValueChanged);
			this.nudLightLow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxMaskCreate_MouseMove);
			// 
			// nudLightOuterLow
			// 
			this.nudLightOuterLow.Location = new System.Drawing.Point(264, 572);
			this.nudLightOuterLow.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.nudLightOuterLow.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
			this.nudLightOuterLow.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(218523582 << 4 ^ -798608248);
			this.nudLightOuterLow.Size = new System.Drawing.Size(48, 22);
			this.nudLightOuterLow.TabIndex = 40;
			this.nudLightOuterLow.Visible = false;
			this.nudLightOuterLow.ValueChanged += new System.EventHandler(this.num_hue_input_value_changed);
			// 
			// lblApplyEditHint
			// 
			this.lblApplyEditHint.Location = new System.Drawing.Point(704, 428);
			this.lblApplyEditHint.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1045662305 - 945885221) ^ 99759544);
			this.lblApplyEditHint.Size = new System.Drawing.Size(72, 16);
			this.lblApplyEditHint.TabIndex = 46;
			this.lblApplyEditHint.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-2005025037 - -12681515) ^ -1992355960);
			this.lblApplyEditHint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblApplyEditHint.Visible = false;
			// 
			// lblPixelInfo
			// 
			this.lblPixelInfo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblPixelInfo.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-791311952)) ^ 791296506), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPixelInfo.Location = new System.Drawing.Point(300, 332);
			this.lblPixelInfo.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1260322460 ^ -1260302680);
			this.lblPixelInfo.Size = new System.Drawing.Size(220, 20);
			this.lblPixelInfo.TabIndex = 51;
			this.lblPixelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPixelInfo.TextChanged += new System.EventHandler(this.IgnoredEvent5);
			this.lblPixelInfo.Click += new System.EventHandler(this.IgnoredEvent6);
			// 
			// nudLightCenter
			// 
			this.nudLightCenter.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.nudLightCenter.DecimalPlaces = 1;
			this.nudLightCenter.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(123766364 ^ 123766630), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nudLightCenter.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.nudLightCenter.Location = new System.Drawing.Point(104, 376);
			this.nudLightCenter.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(930779932 - -1117659861) ^ 2048457235);
			this.nudLightCenter.ReadOnly = true;
			this.nudLightCenter.Size = new System.Drawing.Size(48, 26);
			this.nudLightCenter.TabIndex = 7;
			this.nudLightCenter.Value = new decimal(new int[] {
            55,
            0,
            0,
            0});
			this.nudLightCenter.ValueChanged += new System.EventHandler(this.inputRangeCenterVal_ValueChanged);
			// 
			// lblUndoHint
			// 
			this.lblUndoHint.Location = new System.Drawing.Point(432, 572);
			this.lblUndoHint.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(700831577 ^ 700811089);
			this.lblUndoHint.Size = new System.Drawing.Size(72, 16);
			this.lblUndoHint.TabIndex = 55;
			this.lblUndoHint.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1575894203 ^ -865153895 ^ 1853841344);
			this.lblUndoHint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblUndoHint.Visible = false;
			// 
			// nudWhiteOutSensitivity
			// 
			this.nudWhiteOutSensitivity.Location = new System.Drawing.Point(256, 544);
			this.nudWhiteOutSensitivity.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(983649749 ^ -1014627633 ^ -114876582);
			this.nudWhiteOutSensitivity.Size = new System.Drawing.Size(72, 22);
			this.nudWhiteOutSensitivity.TabIndex = 56;
			this.nudWhiteOutSensitivity.Visible = false;
			// 
			// nudLightFeatherLow
			// 
			this.nudLightFeatherLow.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.nudLightFeatherLow.Location = new System.Drawing.Point(6, 376);
			this.nudLightFeatherLow.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~1076273787 ^ -1076294170);
			this.nudLightFeatherLow.ReadOnly = true;
			this.nudLightFeatherLow.Size = new System.Drawing.Size(44, 22);
			this.nudLightFeatherLow.TabIndex = 5;
			this.nudLightFeatherLow.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudLightFeatherLow.ValueChanged += new System.EventHandler(this.num_lum_feather_left_value_changed);
			this.nudLightFeatherLow.Leave += new System.EventHandler(this.nud_LightTranLo_Leave);
			this.nudLightFeatherLow.Validated += new System.EventHandler(this.IgnoredEvent4);
			// 
			// nudLightFeatherHigh
			// 
			this.nudLightFeatherHigh.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.nudLightFeatherHigh.Location = new System.Drawing.Point(206, 376);
			this.nudLightFeatherHigh.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(353716574 ^ 353704406);
			this.nudLightFeatherHigh.ReadOnly = true;
			this.nudLightFeatherHigh.Size = new System.Drawing.Size(44, 22);
			this.nudLightFeatherHigh.TabIndex = 9;
			this.nudLightFeatherHigh.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudLightFeatherHigh.ValueChanged += new System.EventHandler(this.num_lum_feather_right_value_changed);
			// 
			// pictureLightBar
			// 
			this.pictureLightBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.pictureLightBar.Location = new System.Drawing.Point(6, 352);
			this.pictureLightBar.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1416122908 ^ -1416127468);
			this.pictureLightBar.Size = new System.Drawing.Size(244, 20);
			this.pictureLightBar.TabIndex = 60;
			this.pictureLightBar.TabStop = false;
			this.pictureLightBar.Click += new System.EventHandler(this.Command3_Click);
			this.pictureLightBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.colorSliderInputRange_MouseDown);
			this.pictureLightBar.MouseLeave += new System.EventHandler(this.pictureLightBar_MouseLeave);
			this.pictureLightBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.colorSliderInputRange_MouseMove);
			this.pictureLightBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_lum_bar_MouseUp);
			// 
			// pictureChromaBar
			// 
			this.pictureChromaBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.pictureChromaBar.Location = new System.Drawing.Point(6, 420);
			this.pictureChromaBar.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(192036319 ^ 192024567);
			this.pictureChromaBar.Size = new System.Drawing.Size(244, 20);
			this.pictureChromaBar.TabIndex = 61;
			this.pictureChromaBar.TabStop = false;
			this.pictureChromaBar.Click += new System.EventHandler(this.pb_HistHeader_Click);
			this.pictureChromaBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_chroma_bar_MouseDown);
			this.pictureChromaBar.MouseLeave += new System.EventHandler(this.pic_chroma_bar_MouseLeave);
			this.pictureChromaBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_chroma_bar_MouseMove);
			this.pictureChromaBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_chroma_bar_MouseUp);
			// 
			// nudChromaCenter
			// 
			this.nudChromaCenter.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.nudChromaCenter.DecimalPlaces = 1;
			this.nudChromaCenter.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-2005025037 - -12681515) ^ -1992343260), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nudChromaCenter.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
			this.nudChromaCenter.Location = new System.Drawing.Point(104, 444);
			this.nudChromaCenter.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
			this.nudChromaCenter.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(649192683 ^ 649180229);
			this.nudChromaCenter.ReadOnly = true;
			this.nudChromaCenter.Size = new System.Drawing.Size(48, 26);
			this.nudChromaCenter.TabIndex = 12;
			this.nudChromaCenter.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.nudChromaCenter.ValueChanged += new System.EventHandler(this.num_chroma_center_value_changed);
			// 
			// nudChromaFeatherLow
			// 
			this.nudChromaFeatherLow.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.nudChromaFeatherLow.Location = new System.Drawing.Point(6, 444);
			this.nudChromaFeatherLow.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1054136443 ^ 1054116015);
			this.nudChromaFeatherLow.ReadOnly = true;
			this.nudChromaFeatherLow.Size = new System.Drawing.Size(44, 22);
			this.nudChromaFeatherLow.TabIndex = 10;
			this.nudChromaFeatherLow.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudChromaFeatherLow.ValueChanged += new System.EventHandler(this.num_chroma_feather_left_value_changed);
			// 
			// nudChromaFeatherHigh
			// 
			this.nudChromaFeatherHigh.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.nudChromaFeatherHigh.Location = new System.Drawing.Point(206, 444);
			this.nudChromaFeatherHigh.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1385036802 ^ 1385016568);
			this.nudChromaFeatherHigh.ReadOnly = true;
			this.nudChromaFeatherHigh.Size = new System.Drawing.Size(44, 22);
			this.nudChromaFeatherHigh.TabIndex = 14;
			this.nudChromaFeatherHigh.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudChromaFeatherHigh.ValueChanged += new System.EventHandler(this.num_chroma_feather_right_value_changed);
			// 
			// pictureHueBar
			// 
			this.pictureHueBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.pictureHueBar.Location = new System.Drawing.Point(6, 488);
			this.pictureHueBar.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~-1409136936 ^ 1409125191);
			this.pictureHueBar.Size = new System.Drawing.Size(244, 20);
			this.pictureHueBar.TabIndex = 66;
			this.pictureHueBar.TabStop = false;
			this.pictureHueBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_hue_bar_MouseDown);
			this.pictureHueBar.MouseLeave += new System.EventHandler(this.pic_hue_bar_MouseLeave);
			this.pictureHueBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pic_hue_bar_MouseMove);
			this.pictureHueBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_hue_bar_MouseUp);
			// 
			// nudHueCenter
			// 
			this.nudHueCenter.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.nudHueCenter.Location = new System.Drawing.Point(70, 512);
			this.nudHueCenter.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
			this.nudHueCenter.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
			this.nudHueCenter.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(43551878 ^ -956957377 ^ -999481191);
			this.nudHueCenter.ReadOnly = true;
			this.nudHueCenter.Size = new System.Drawing.Size(48, 22);
			this.nudHueCenter.TabIndex = 15;
			this.nudHueCenter.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
			this.nudHueCenter.ValueChanged += new System.EventHandler(this.num_hue_center_value_changed);
			// 
			// nudHueWidth
			// 
			this.nudHueWidth.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.nudHueWidth.Location = new System.Drawing.Point(139, 512);
			this.nudHueWidth.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
			this.nudHueWidth.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(793063395 ^ 793083605);
			this.nudHueWidth.ReadOnly = true;
			this.nudHueWidth.Size = new System.Drawing.Size(48, 22);
			this.nudHueWidth.TabIndex = 16;
			this.nudHueWidth.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudHueWidth.ValueChanged += new System.EventHandler(this.num_hue_width_value_changed);
			// 
			// lblRangeSeparator
			// 
			this.lblRangeSeparator.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblRangeSeparator.Location = new System.Drawing.Point(118, 508);
			this.lblRangeSeparator.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(616114234 >> 5 ^ 19240983);
			this.lblRangeSeparator.Size = new System.Drawing.Size(20, 24);
			this.lblRangeSeparator.TabIndex = 69;
			this.lblRangeSeparator.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1272051376 >> 3 ^ 159018942);
			this.lblRangeSeparator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// nudHueFeather
			// 
			this.nudHueFeather.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.nudHueFeather.Location = new System.Drawing.Point(202, 512);
			this.nudHueFeather.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
			this.nudHueFeather.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1959290168 ^ -1959277638);
			this.nudHueFeather.ReadOnly = true;
			this.nudHueFeather.Size = new System.Drawing.Size(48, 22);
			this.nudHueFeather.TabIndex = 17;
			this.nudHueFeather.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.nudHueFeather.ValueChanged += new System.EventHandler(this.num_hue_feather_value_changed);
			// 
			// pnlPreviewBefore
			// 
			this.pnlPreviewBefore.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.pnlPreviewBefore.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlPreviewBefore.Location = new System.Drawing.Point(368, 396);
			this.pnlPreviewBefore.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(930779932 - -1117659861) ^ 2048451683);
			this.pnlPreviewBefore.Size = new System.Drawing.Size(56, 100);
			this.pnlPreviewBefore.TabIndex = 71;
			this.pnlPreviewBefore.Click += new System.EventHandler(this.btn_HiddenLogo_Click);
			this.pnlPreviewBefore.Paint += new System.Windows.Forms.PaintEventHandler(this.pnl_range_overview_Paint);
			// 
			// updateTimer1
			// 
			this.updateTimer1.SynchronizingObject = this;
			this.updateTimer1.Elapsed += new System.Timers.ElapsedEventHandler(this.updateTimer1_Elapsed);
			// 
			// saveCheckTimer
			// 
			this.saveCheckTimer.SynchronizingObject = this;
			// 
			// btnPreview
			// 
			this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPreview.Enabled = false;
			this.btnPreview.Location = new System.Drawing.Point(660, 288);
			this.btnPreview.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(698917036 ^ 698937620);
			this.btnPreview.Size = new System.Drawing.Size(124, 24);
			this.btnPreview.TabIndex = 4;
			this.btnPreview.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1111850646 >> 5 ^ 34765358);
			this.btnPreview.Click += new System.EventHandler(this.cmdPreview_Click);
			// 
			// pnlPreviewAfter
			// 
			this.pnlPreviewAfter.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.pnlPreviewAfter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlPreviewAfter.Location = new System.Drawing.Point(432, 396);
			this.pnlPreviewAfter.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-909824846 ^ -909803854);
			this.pnlPreviewAfter.Size = new System.Drawing.Size(56, 100);
			this.pnlPreviewAfter.TabIndex = 82;
			// 
			// Preview
			// 
			this.Preview.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.Preview.Checked = true;
			this.Preview.CheckState = System.Windows.Forms.CheckState.Checked;
			this.Preview.Location = new System.Drawing.Point(430, 288);
			this.Preview.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(509424392 ^ 509436196);
			this.Preview.Size = new System.Drawing.Size(90, 32);
			this.Preview.TabIndex = 3;
			this.Preview.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(431386939 ^ 431367025);
			this.Preview.CheckedChanged += new System.EventHandler(this.chk_WhiteOut_CheckedChanged);
			// 
			// lblLightLow
			// 
			this.lblLightLow.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblLightLow.Location = new System.Drawing.Point(64, 398);
			this.lblLightLow.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(616114234 >> 5 ^ 19251607);
			this.lblLightLow.Size = new System.Drawing.Size(40, 16);
			this.lblLightLow.TabIndex = 91;
			this.lblLightLow.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-508994957 ^ -509016041);
			this.lblLightLow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblLightCenter
			// 
			this.lblLightCenter.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblLightCenter.Location = new System.Drawing.Point(104, 398);
			this.lblLightCenter.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(353716574 ^ 353704752);
			this.lblLightCenter.Size = new System.Drawing.Size(48, 16);
			this.lblLightCenter.TabIndex = 92;
			this.lblLightCenter.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(194090417 ^ 1578564027 ^ 1434926730);
			this.lblLightCenter.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblLightHigh
			// 
			this.lblLightHigh.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblLightHigh.Location = new System.Drawing.Point(152, 398);
			this.lblLightHigh.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1691951353 << 1 ^ 911076484);
			this.lblLightHigh.Size = new System.Drawing.Size(40, 16);
			this.lblLightHigh.TabIndex = 93;
			this.lblLightHigh.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(1915434220)) ^ -1915446904);
			this.lblLightHigh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// panel3
			// 
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel3.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel3.Location = new System.Drawing.Point(6, 316);
			this.panel3.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1087060714 + 2014453975) ^ -1193473689);
			this.panel3.Size = new System.Drawing.Size(778, 3);
			this.panel3.TabIndex = 95;
			// 
			// lblChromaLow
			// 
			this.lblChromaLow.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblChromaLow.Location = new System.Drawing.Point(64, 466);
			this.lblChromaLow.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1045662305 - 945885221) ^ 99756282);
			this.lblChromaLow.Size = new System.Drawing.Size(40, 16);
			this.lblChromaLow.TabIndex = 99;
			this.lblChromaLow.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-301019191)) ^ 301032019);
			this.lblChromaLow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblChromaCenter
			// 
			this.lblChromaCenter.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblChromaCenter.Location = new System.Drawing.Point(104, 466);
			this.lblChromaCenter.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1265138647 ^ -1265117455);
			this.lblChromaCenter.Size = new System.Drawing.Size(48, 16);
			this.lblChromaCenter.TabIndex = 100;
			this.lblChromaCenter.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(192036319 ^ 192048991);
			this.lblChromaCenter.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblChromaHigh
			// 
			this.lblChromaHigh.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblChromaHigh.Location = new System.Drawing.Point(152, 466);
			this.lblChromaHigh.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(119459835 ^ 119446801);
			this.lblChromaHigh.Size = new System.Drawing.Size(40, 16);
			this.lblChromaHigh.TabIndex = 101;
			this.lblChromaHigh.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1942000521 >> 6 ^ 30363858);
			this.lblChromaHigh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblHueCenterWidth
			// 
			this.lblHueCenterWidth.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblHueCenterWidth.Location = new System.Drawing.Point(70, 534);
			this.lblHueCenterWidth.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-758898310 ^ -758877306);
			this.lblHueCenterWidth.Size = new System.Drawing.Size(117, 16);
			this.lblHueCenterWidth.TabIndex = 103;
			this.lblHueCenterWidth.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1693713372 ^ -1693733078);
			this.lblHueCenterWidth.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblRightHeader
			// 
			this.lblRightHeader.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblRightHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.lblRightHeader.ForeColor = System.Drawing.Color.White;
			this.lblRightHeader.Location = new System.Drawing.Point(540, 324);
			this.lblRightHeader.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-305313892 ^ -305326920);
			this.lblRightHeader.Size = new System.Drawing.Size(244, 20);
			this.lblRightHeader.TabIndex = 115;
			this.lblRightHeader.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-2005025037 - -12681515) ^ -1992355032);
			this.lblRightHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLightSide
			// 
			this.lblLightSide.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblLightSide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.lblLightSide.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblLightSide.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(338575657)) ^ -338575379), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)), true);
			this.lblLightSide.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.lblLightSide.Location = new System.Drawing.Point(255, 352);
			this.lblLightSide.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1272051376 >> 3 ^ 159018376);
			this.lblLightSide.Size = new System.Drawing.Size(16, 44);
			this.lblLightSide.TabIndex = 121;
			this.lblLightSide.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1104458901 ^ 1893955264 ^ 825725221);
			this.lblLightSide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile,
            this.menuEdit,
            this.menu1,
            this.menuHelp});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem3,
            this.menuLoadShifts,
            this.menuSaveShifts,
            this.menuExit});
			this.menuFile.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-1058084935 - 47267083) ^ -1105331754);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(370409171 ^ 370388309);
			this.menuItem3.Click += new System.EventHandler(this.menuitemOpen_Click);
			// 
			// menuLoadShifts
			// 
			this.menuLoadShifts.Enabled = false;
			this.menuLoadShifts.Index = 1;
			this.menuLoadShifts.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1371451891 ^ 1371464297);
			this.menuLoadShifts.Click += new System.EventHandler(this.loadModifsFromFile);
			// 
			// menuSaveShifts
			// 
			this.menuSaveShifts.Enabled = false;
			this.menuSaveShifts.Index = 2;
			this.menuSaveShifts.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-486445509 ^ -486457961);
			this.menuSaveShifts.Click += new System.EventHandler(this.saveModifsToFile);
			// 
			// menuExit
			// 
			this.menuExit.Index = 3;
			this.menuExit.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1045662305 - 945885221) ^ 99756518);
			this.menuExit.Click += new System.EventHandler(this.menuitemExit_Click);
			// 
			// menuEdit
			// 
			this.menuEdit.Index = 1;
			this.menuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuRevert,
            this.menuUndo,
            this.menuItem34,
            this.menuEditMask,
            this.menuClearMask,
            this.menuItem35,
            this.menuRangeHistory,
            this.menuSaveImage,
            this.menuItem6,
            this.menuResetEdges,
            this.menuItem11,
            this.menuFullRanges});
			this.menuEdit.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-758898310 ^ -758877550);
			// 
			// menuRevert
			// 
			this.menuRevert.Enabled = false;
			this.menuRevert.Index = 0;
			this.menuRevert.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-745457432 ^ -745444578);
			this.menuRevert.Click += new System.EventHandler(this.cmd_RevertToOriginal_Click);
			// 
			// menuUndo
			// 
			this.menuUndo.Enabled = false;
			this.menuUndo.Index = 1;
			this.menuUndo.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2116742525 ^ 2116729153);
			this.menuUndo.Visible = false;
			this.menuUndo.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
			// 
			// menuItem34
			// 
			this.menuItem34.Index = 2;
			this.menuItem34.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(930779932 - -1117659861) ^ 2048441439);
			// 
			// menuEditMask
			// 
			this.menuEditMask.Enabled = false;
			this.menuEditMask.Index = 3;
			this.menuEditMask.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1104458901 ^ 1893955264 ^ 825726509);
			this.menuEditMask.Click += new System.EventHandler(this.EditMaskMenu_Click);
			// 
			// menuClearMask
			// 
			this.menuClearMask.Enabled = false;
			this.menuClearMask.Index = 4;
			this.menuClearMask.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(338575657)) ^ -338564485);
			this.menuClearMask.Click += new System.EventHandler(this.ClearMaskMenu_Click);
			// 
			// menuItem35
			// 
			this.menuItem35.Index = 5;
			this.menuItem35.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1349361844 << 4 ^ -114950802);
			// 
			// menuRangeHistory
			// 
			this.menuRangeHistory.Enabled = false;
			this.menuRangeHistory.Index = 6;
			this.menuRangeHistory.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1745017244 + 1678078957) ^ -871884463);
			this.menuRangeHistory.Click += new System.EventHandler(this.loadColorRangeHistoryToolStripMenuItem_Click);
			// 
			// menuSaveImage
			// 
			this.menuSaveImage.Enabled = false;
			this.menuSaveImage.Index = 7;
			this.menuSaveImage.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-2005025037 - -12681515) ^ -1992354574);
			this.menuSaveImage.Click += new System.EventHandler(this.toolStripMenuItem_Aggregate_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 8;
			this.menuItem6.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1272051376 >> 3 ^ 159004536);
			// 
			// menuResetEdges
			// 
			this.menuResetEdges.Index = 9;
			this.menuResetEdges.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem8,
            this.menuItem9,
            this.menuItem10,
            this.menuItem36,
            this.menuItem12});
			this.menuResetEdges.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1049215676 ^ 1049204644);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 0;
			this.menuItem8.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-641958472 ^ -641980190);
			this.menuItem8.Click += new System.EventHandler(this.ResetLumEdges2_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 1;
			this.menuItem9.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1037147957 ^ -1037159081);
			this.menuItem9.Click += new System.EventHandler(this.ResetChromaEdges2_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 2;
			this.menuItem10.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1111850646 >> 5 ^ 34766398);
			this.menuItem10.Click += new System.EventHandler(this.ResetHueEdges2_Click);
			// 
			// menuItem36
			// 
			this.menuItem36.Index = 3;
			this.menuItem36.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-947430545 ^ 932956872 ^ -266561527);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 4;
			this.menuItem12.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-486445509 ^ -486458429);
			this.menuItem12.Click += new System.EventHandler(this.ResetAllEdges4_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 10;
			this.menuItem11.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1205486682 ^ -1205489144);
			// 
			// menuFullRanges
			// 
			this.menuFullRanges.Index = 11;
			this.menuFullRanges.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuToggleLightRange,
            this.menuToggleChromaRange,
            this.menuToggleHueRange,
            this.menuItem37,
            this.menuHideAllRanges});
			this.menuFullRanges.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(793063395 ^ 793082313);
			// 
			// menuToggleLightRange
			// 
			this.menuToggleLightRange.Index = 0;
			this.menuToggleLightRange.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-958197403 >> 4 ^ -59873412);
			this.menuToggleLightRange.Click += new System.EventHandler(this.ToggleLumRange_Click);
			// 
			// menuToggleChromaRange
			// 
			this.menuToggleChromaRange.Index = 1;
			this.menuToggleChromaRange.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1063827763 ^ -1063841727);
			this.menuToggleChromaRange.Click += new System.EventHandler(this.ToggleChromaRange_Click);
			// 
			// menuToggleHueRange
			// 
			this.menuToggleHueRange.Index = 2;
			this.menuToggleHueRange.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1349361844 << 4 ^ -114974098);
			this.menuToggleHueRange.Click += new System.EventHandler(this.ToggleHueRange_Click);
			// 
			// menuItem37
			// 
			this.menuItem37.Index = 3;
			this.menuItem37.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1942000521 >> 6 ^ 30346208);
			// 
			// menuHideAllRanges
			// 
			this.menuHideAllRanges.Index = 4;
			this.menuHideAllRanges.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-654727810 ^ -654707794);
			this.menuHideAllRanges.Click += new System.EventHandler(this.HideAllRanges_Click);
			// 
			// menu1
			// 
			this.menu1.Index = 2;
			this.menu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuPreferences,
            this.menuDoubleImageDisp,
            this.menuStantardImageDisp});
			this.menu1.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1491868721 ^ 1491880645);
			// 
			// menuPreferences
			// 
			this.menuPreferences.Index = 0;
			this.menuPreferences.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1242192842 << 5 ^ -1095446072);
			this.menuPreferences.Click += new System.EventHandler(this.cmdCumulativeEdits_Click);
			// 
			// menuDoubleImageDisp
			// 
			this.menuDoubleImageDisp.Index = 1;
			this.menuDoubleImageDisp.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1062206478 ^ -1062204836);
			this.menuDoubleImageDisp.Visible = false;
			// 
			// menuStantardImageDisp
			// 
			this.menuStantardImageDisp.Index = 2;
			this.menuStantardImageDisp.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1062206478 ^ -1062204836);
			this.menuStantardImageDisp.Visible = false;
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 3;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem14,
            this.menuDemoPage,
            this.menuItem16,
            this.menuItem17});
			this.menuHelp.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-353218475 ^ 1683788090 ^ -1901160891);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 0;
			this.menuItem14.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1416122908 ^ -1416103204);
			this.menuItem14.Click += new System.EventHandler(this.toolStripMenu_Help_Click);
			// 
			// menuDemoPage
			// 
			this.menuDemoPage.Index = 1;
			this.menuDemoPage.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(764669909 ^ 764669231);
			this.menuDemoPage.Click += new System.EventHandler(this.DemoPage_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 2;
			this.menuItem16.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(370409171 ^ 370387341);
			this.menuItem16.Click += new System.EventHandler(this.ShowAbout_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 3;
			this.menuItem17.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-791311952)) ^ 791290322);
			this.menuItem17.Click += new System.EventHandler(this.registrationToolStripMenuItem_Click);
			// 
			// lblLightFeatherHigh
			// 
			this.lblLightFeatherHigh.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblLightFeatherHigh.Location = new System.Drawing.Point(206, 398);
			this.lblLightFeatherHigh.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1049215676 ^ 1049203976);
			this.lblLightFeatherHigh.Size = new System.Drawing.Size(44, 16);
			this.lblLightFeatherHigh.TabIndex = 122;
			this.lblLightFeatherHigh.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1090413999 >> 5 ^ -34055404);
			this.lblLightFeatherHigh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblLightFeatherLow
			// 
			this.lblLightFeatherLow.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblLightFeatherLow.Location = new System.Drawing.Point(6, 398);
			this.lblLightFeatherLow.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-910054411 ^ -910033885);
			this.lblLightFeatherLow.Size = new System.Drawing.Size(44, 16);
			this.lblLightFeatherLow.TabIndex = 123;
			this.lblLightFeatherLow.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-301019191)) ^ 301033439);
			// 
			// lblChromaFeatherHigh
			// 
			this.lblChromaFeatherHigh.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblChromaFeatherHigh.Location = new System.Drawing.Point(206, 466);
			this.lblChromaFeatherHigh.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1202311997 ^ 1202291909);
			this.lblChromaFeatherHigh.Size = new System.Drawing.Size(44, 16);
			this.lblChromaFeatherHigh.TabIndex = 124;
			this.lblChromaFeatherHigh.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1300020098 ^ 1300032580);
			this.lblChromaFeatherHigh.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblChromaFeatherLow
			// 
			this.lblChromaFeatherLow.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblChromaFeatherLow.Location = new System.Drawing.Point(6, 466);
			this.lblChromaFeatherLow.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(822967803 ^ 822945265);
			this.lblChromaFeatherLow.Size = new System.Drawing.Size(44, 16);
			this.lblChromaFeatherLow.TabIndex = 125;
			this.lblChromaFeatherLow.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-2013616424 ^ -2013597392);
			// 
			// lblHueFeather
			// 
			this.lblHueFeather.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblHueFeather.Location = new System.Drawing.Point(202, 534);
			this.lblHueFeather.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(983649749 ^ -1014627633 ^ -114878714);
			this.lblHueFeather.Size = new System.Drawing.Size(48, 16);
			this.lblHueFeather.TabIndex = 126;
			this.lblHueFeather.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-434153679 >> 2 ^ -108556830);
			this.lblHueFeather.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblChromaSide
			// 
			this.lblChromaSide.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblChromaSide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.lblChromaSide.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblChromaSide.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-1865737832)) ^ 1865738066), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)), true);
			this.lblChromaSide.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.lblChromaSide.Location = new System.Drawing.Point(255, 420);
			this.lblChromaSide.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(822967803 ^ 822945223);
			this.lblChromaSide.Size = new System.Drawing.Size(16, 44);
			this.lblChromaSide.TabIndex = 127;
			this.lblChromaSide.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-505747281)) ^ 505761567);
			this.lblChromaSide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblHueSide
			// 
			this.lblHueSide.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblHueSide.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.lblHueSide.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblHueSide.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1698630019 ^ -1698629817), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)), true);
			this.lblHueSide.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.lblHueSide.Location = new System.Drawing.Point(255, 488);
			this.lblHueSide.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1114638490 >> 3 ^ 139352389);
			this.lblHueSide.Size = new System.Drawing.Size(16, 44);
			this.lblHueSide.TabIndex = 128;
			this.lblHueSide.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(356715655 ^ 999212324 ^ 785224139);
			this.lblHueSide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMessage
			// 
			this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Location = new System.Drawing.Point(70, 284);
			this.lblMessage.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1691951353 << 1 ^ 911074942);
			this.lblMessage.Size = new System.Drawing.Size(182, 32);
			this.lblMessage.TabIndex = 129;
			this.lblMessage.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1260322460 ^ -1260299796);
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnAux1
			// 
			this.btnAux1.Location = new System.Drawing.Point(500, 420);
			this.btnAux1.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(774350 ^ 755832);
			this.btnAux1.Size = new System.Drawing.Size(20, 24);
			this.btnAux1.TabIndex = 22;
			this.btnAux1.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-797888079 ^ -797873799);
			this.btnAux1.Visible = false;
			this.btnAux1.Click += new System.EventHandler(this.lblWhiteOut_Click);
			// 
			// btnAux2
			// 
			this.btnAux2.Location = new System.Drawing.Point(500, 392);
			this.btnAux2.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(212343224 ^ 212353372);
			this.btnAux2.Size = new System.Drawing.Size(24, 24);
			this.btnAux2.TabIndex = 21;
			this.btnAux2.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1111359504 ^ -1111382282);
			this.btnAux2.Visible = false;
			this.btnAux2.Click += new System.EventHandler(this.main_input_changed);
			// 
			// lblLeftHeader
			// 
			this.lblLeftHeader.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblLeftHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.lblLeftHeader.ForeColor = System.Drawing.Color.White;
			this.lblLeftHeader.Location = new System.Drawing.Point(6, 324);
			this.lblLeftHeader.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(218523582 << 4 ^ -798598862);
			this.lblLeftHeader.Size = new System.Drawing.Size(244, 20);
			this.lblLeftHeader.TabIndex = 138;
			this.lblLeftHeader.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1605701930 << 3 ^ -39268234);
			this.lblLeftHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblLeftHeader.Click += new System.EventHandler(this.Label_LightSens_Click);
			// 
			// lblInfo1
			// 
			this.lblInfo1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblInfo1.Location = new System.Drawing.Point(275, 356);
			this.lblInfo1.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-1058084935 - 47267083) ^ -1105333304);
			this.lblInfo1.Size = new System.Drawing.Size(68, 20);
			this.lblInfo1.TabIndex = 139;
			this.lblInfo1.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1272051376 >> 3 ^ 159016864);
			// 
			// lblInfo2
			// 
			this.lblInfo2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblInfo2.Location = new System.Drawing.Point(275, 372);
			this.lblInfo2.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-305313892 ^ -305324528);
			this.lblInfo2.Size = new System.Drawing.Size(68, 16);
			this.lblInfo2.TabIndex = 140;
			this.lblInfo2.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-909824846 ^ -909806292);
			// 
			// lblInfo3
			// 
			this.lblInfo3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblInfo3.Location = new System.Drawing.Point(275, 420);
			this.lblInfo3.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(212343224 ^ 212353032);
			this.lblInfo3.Size = new System.Drawing.Size(68, 20);
			this.lblInfo3.TabIndex = 141;
			this.lblInfo3.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2141675926 >> 3 ^ 267695600);
			// 
			// lblInfo4
			// 
			this.lblInfo4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblInfo4.Location = new System.Drawing.Point(275, 432);
			this.lblInfo4.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2116742525 ^ 2116727981);
			this.lblInfo4.Size = new System.Drawing.Size(68, 20);
			this.lblInfo4.TabIndex = 142;
			this.lblInfo4.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-237642299 >> 2 ^ -59429229);
			// 
			// lblInfo5
			// 
			this.lblInfo5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblInfo5.Location = new System.Drawing.Point(275, 448);
			this.lblInfo5.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1959290168 ^ -1959279822);
			this.lblInfo5.Size = new System.Drawing.Size(69, 16);
			this.lblInfo5.TabIndex = 143;
			this.lblInfo5.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(194090417 ^ 1578564027 ^ 1434924550);
			// 
			// lblInfo6
			// 
			this.lblInfo6.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblInfo6.Location = new System.Drawing.Point(275, 488);
			this.lblInfo6.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(119459835 ^ 119444965);
			this.lblInfo6.Size = new System.Drawing.Size(64, 16);
			this.lblInfo6.TabIndex = 144;
			this.lblInfo6.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(657568817 << 2 ^ -1664709900);
			// 
			// lblInfo7
			// 
			this.lblInfo7.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblInfo7.Location = new System.Drawing.Point(275, 500);
			this.lblInfo7.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-958197403 >> 4 ^ -59872468);
			this.lblInfo7.Size = new System.Drawing.Size(64, 16);
			this.lblInfo7.TabIndex = 145;
			this.lblInfo7.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(698917036 ^ 698940128);
			// 
			// lblInfo8
			// 
			this.lblInfo8.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblInfo8.Location = new System.Drawing.Point(275, 516);
			this.lblInfo8.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-958197403 >> 4 ^ -59872436);
			this.lblInfo8.Size = new System.Drawing.Size(64, 16);
			this.lblInfo8.TabIndex = 146;
			this.lblInfo8.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1114638490 >> 3 ^ 139352959);
			// 
			// lblCaptionBefore
			// 
			this.lblCaptionBefore.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblCaptionBefore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.lblCaptionBefore.Location = new System.Drawing.Point(368, 500);
			this.lblCaptionBefore.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1260322460 ^ -1260321200);
			this.lblCaptionBefore.Size = new System.Drawing.Size(56, 40);
			this.lblCaptionBefore.TabIndex = 147;
			this.lblCaptionBefore.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(338575657)) ^ -338565975);
			this.lblCaptionBefore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCaptionAfter
			// 
			this.lblCaptionAfter.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblCaptionAfter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.lblCaptionAfter.Location = new System.Drawing.Point(432, 500);
			this.lblCaptionAfter.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2064725571 >> 4 ^ 129055594);
			this.lblCaptionAfter.Size = new System.Drawing.Size(56, 40);
			this.lblCaptionAfter.TabIndex = 148;
			this.lblCaptionAfter.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-301019191)) ^ 301034133);
			this.lblCaptionAfter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCaptionTop
			// 
			this.lblCaptionTop.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblCaptionTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.lblCaptionTop.Location = new System.Drawing.Point(368, 364);
			this.lblCaptionTop.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-2005025037 - -12681515) ^ -1992334780);
			this.lblCaptionTop.Size = new System.Drawing.Size(120, 28);
			this.lblCaptionTop.TabIndex = 149;
			this.lblCaptionTop.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1768248445 ^ 1768230585);
			this.lblCaptionTop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelSeparator1
			// 
			this.panelSeparator1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.panelSeparator1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panelSeparator1.Location = new System.Drawing.Point(540, 444);
			this.panelSeparator1.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1043660602 ^ 1043654108);
			this.panelSeparator1.Size = new System.Drawing.Size(244, 4);
			this.panelSeparator1.TabIndex = 150;
			// 
			// lblBusy
			// 
			this.lblBusy.BackColor = System.Drawing.SystemColors.Control;
			this.lblBusy.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-2025669645)) ^ 2025676539), 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBusy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.lblBusy.Location = new System.Drawing.Point(510, 444);
			this.lblBusy.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2085956031 >> 1 ^ 1042992691);
			this.lblBusy.Size = new System.Drawing.Size(200, 168);
			this.lblBusy.TabIndex = 154;
			this.lblBusy.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-607517239 ^ -607494453);
			this.lblBusy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblBusy.Visible = false;
			// 
			// lblAux1
			// 
			this.lblAux1.Location = new System.Drawing.Point(500, 548);
			this.lblAux1.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1300020098 ^ 1300034518);
			this.lblAux1.Size = new System.Drawing.Size(20, 16);
			this.lblAux1.TabIndex = 155;
			this.lblAux1.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(338575657)) ^ -338561347);
			this.lblAux1.Visible = false;
			// 
			// fadeInTimer
			// 
			this.fadeInTimer.Interval = 50;
			this.fadeInTimer.Tick += new System.EventHandler(this.fadeInTimer_Tick);
			// 
			// pictureHeader1
			// 
			this.pictureHeader1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureHeader1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(117)))));
			this.pictureHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureHeader1.Location = new System.Drawing.Point(3, 3);
			this.pictureHeader1.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(356715655 ^ 999212324 ^ 785224325);
			this.pictureHeader1.Size = new System.Drawing.Size(257, 24);
			this.pictureHeader1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureHeader1.TabIndex = 156;
			this.pictureHeader1.TabStop = false;
			// 
			// pictureHeader2
			// 
			this.pictureHeader2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureHeader2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(117)))));
			this.pictureHeader2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(960490257 ^ 960475201))));
			this.pictureHeader2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureHeader2.Location = new System.Drawing.Point(266, 3);
			this.pictureHeader2.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-586837346 << 1 ^ -1173651806);
			this.pictureHeader2.Size = new System.Drawing.Size(257, 24);
			this.pictureHeader2.TabIndex = 157;
			this.pictureHeader2.TabStop = false;
			// 
			// pictureHeader3
			// 
			this.pictureHeader3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureHeader3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(117)))));
			this.pictureHeader3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-607517239 ^ -607494651))));
			this.pictureHeader3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pictureHeader3.Location = new System.Drawing.Point(529, 3);
			this.pictureHeader3.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-635131255 >> 5 ^ -19826368);
			this.pictureHeader3.Size = new System.Drawing.Size(260, 24);
			this.pictureHeader3.TabIndex = 158;
			this.pictureHeader3.TabStop = false;
			// 
			// btnApplyEdit
			// 
			this.btnApplyEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnApplyEdit.BackColor = System.Drawing.SystemColors.Control;
			this.btnApplyEdit.Enabled = false;
			this.btnApplyEdit.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(212343224 ^ 212342914), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnApplyEdit.Image = ((System.Drawing.Image)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(755444784 ^ 755462156))));
			this.btnApplyEdit.Location = new System.Drawing.Point(540, 452);
			this.btnApplyEdit.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(288694135 + 1233223972) ^ 1521941739);
			this.btnApplyEdit.Size = new System.Drawing.Size(32, 28);
			this.btnApplyEdit.TabIndex = 159;
			this.btnApplyEdit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnApplyEdit.UseVisualStyleBackColor = false;
			this.btnApplyEdit.Click += new System.EventHandler(this.ApplyEdit_Click);
			this.btnApplyEdit.MouseEnter += new System.EventHandler(this.btnApplyEdit_MouseEnter);
			this.btnApplyEdit.MouseLeave += new System.EventHandler(this.btnApplyEdit_MouseLeave);
			// 
			// lblApplyEdit
			// 
			this.lblApplyEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblApplyEdit.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-195475411 ^ -195475177), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblApplyEdit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.lblApplyEdit.Location = new System.Drawing.Point(580, 454);
			this.lblApplyEdit.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~-612427761 ^ 612416360);
			this.lblApplyEdit.Size = new System.Drawing.Size(80, 24);
			this.lblApplyEdit.TabIndex = 160;
			this.lblApplyEdit.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-237642299 >> 2 ^ -59429949);
			this.lblApplyEdit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblApplyEdit.Click += new System.EventHandler(this.ApplyEdit_Click);
			this.lblApplyEdit.MouseEnter += new System.EventHandler(this.lblApplyEdit_MouseEnter);
			this.lblApplyEdit.MouseLeave += new System.EventHandler(this.lblApplyEdit_MouseLeave);
			// 
			// lblUndo
			// 
			this.lblUndo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblUndo.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1575894203 ^ -865153895 ^ 1853820646), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUndo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.lblUndo.Location = new System.Drawing.Point(706, 456);
			this.lblUndo.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-829244808 ^ -829233494);
			this.lblUndo.Size = new System.Drawing.Size(80, 20);
			this.lblUndo.TabIndex = 162;
			this.lblUndo.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-203727700 ^ -203751352);
			this.lblUndo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblUndo.Click += new System.EventHandler(this.UndoButton_Click);
			this.lblUndo.MouseEnter += new System.EventHandler(this.lblUndo_MouseEnter);
			this.lblUndo.MouseLeave += new System.EventHandler(this.lblUndo_MouseLeave);
			// 
			// btnUndo
			// 
			this.btnUndo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnUndo.Enabled = false;
			this.btnUndo.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-99784067 - -1925049362) ^ 1825265589), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnUndo.Image = ((System.Drawing.Image)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-797888079 ^ -797872973))));
			this.btnUndo.Location = new System.Drawing.Point(666, 452);
			this.btnUndo.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1149646523 ^ 1149660059);
			this.btnUndo.Size = new System.Drawing.Size(32, 28);
			this.btnUndo.TabIndex = 161;
			this.btnUndo.Click += new System.EventHandler(this.UndoButton_Click);
			this.btnUndo.MouseEnter += new System.EventHandler(this.btnUndo_MouseEnter);
			this.btnUndo.MouseLeave += new System.EventHandler(this.btnUndo_MouseLeave);
			// 
			// panelSeparator2
			// 
			this.panelSeparator2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.panelSeparator2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panelSeparator2.Location = new System.Drawing.Point(540, 520);
			this.panelSeparator2.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1899023670 ^ -1899008008);
			this.panelSeparator2.Size = new System.Drawing.Size(244, 4);
			this.panelSeparator2.TabIndex = 163;
			// 
			// lblSave
			// 
			this.lblSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblSave.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1054136443 ^ 1054136641), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.lblSave.Location = new System.Drawing.Point(580, 492);
			this.lblSave.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1693713372 ^ -1693736602);
			this.lblSave.Size = new System.Drawing.Size(200, 24);
			this.lblSave.TabIndex = 164;
			this.lblSave.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(616114234 >> 5 ^ 19239963);
			this.lblSave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSave.Click += new System.EventHandler(this.SaveImage_Click);
			this.lblSave.MouseEnter += new System.EventHandler(this.lblSave_MouseEnter);
			this.lblSave.MouseLeave += new System.EventHandler(this.lblSave_MouseLeave);
			// 
			// panelHighlight1
			// 
			this.panelHighlight1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.panelHighlight1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.panelHighlight1.Location = new System.Drawing.Point(528, 448);
			this.panelHighlight1.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-958197403 >> 4 ^ -59872120);
			this.panelHighlight1.Size = new System.Drawing.Size(44, 36);
			this.panelHighlight1.TabIndex = 165;
			// 
			// panelHighlight2
			// 
			this.panelHighlight2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.panelHighlight2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.panelHighlight2.Location = new System.Drawing.Point(532, 488);
			this.panelHighlight2.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(469063903 ^ 469042535);
			this.panelHighlight2.Size = new System.Drawing.Size(40, 32);
			this.panelHighlight2.TabIndex = 166;
			// 
			// panelHighlight3
			// 
			this.panelHighlight3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.panelHighlight3.Location = new System.Drawing.Point(660, 468);
			this.panelHighlight3.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(356715655 ^ 999212324 ^ 785224819);
			this.panelHighlight3.Size = new System.Drawing.Size(40, 32);
			this.panelHighlight3.TabIndex = 167;
			// 
			// lblIndicator
			// 
			this.lblIndicator.BackColor = System.Drawing.Color.Red;
			this.lblIndicator.ForeColor = System.Drawing.Color.White;
			this.lblIndicator.Location = new System.Drawing.Point(488, 364);
			this.lblIndicator.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1619826057 - 1333398164) ^ 286447389);
			this.lblIndicator.Size = new System.Drawing.Size(36, 20);
			this.lblIndicator.TabIndex = 171;
			this.lblIndicator.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(899470986 >> 3 ^ 112444627);
			this.lblIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblIndicator.Visible = false;
			// 
			// panelMarker
			// 
			this.panelMarker.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.panelMarker.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelMarker.Location = new System.Drawing.Point(315, 304);
			this.panelMarker.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1242192842 << 5 ^ -1095444278);
			this.panelMarker.Size = new System.Drawing.Size(3, 24);
			this.panelMarker.TabIndex = 176;
			this.panelMarker.Visible = false;
			// 
			// btnEditMask
			// 
			this.btnEditMask.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnEditMask.ContextMenu = this.maskContextMenu;
			this.btnEditMask.Enabled = false;
			this.btnEditMask.Location = new System.Drawing.Point(270, 288);
			this.btnEditMask.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(676591260 ^ 676571270);
			this.btnEditMask.Size = new System.Drawing.Size(40, 24);
			this.btnEditMask.TabIndex = 177;
			this.btnEditMask.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(146734628 ^ 146710552);
			this.btnEditMask.Click += new System.EventHandler(this.EditMaskButton_Click);
			// 
			// maskContextMenu
			// 
			this.maskContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem18});
			this.maskContextMenu.Popup += new System.EventHandler(this.main_input_selected);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 0;
			this.menuItem18.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1272051376 >> 3 ^ 159015070);
			this.menuItem18.Click += new System.EventHandler(this.ClearMaskMenu_Click);
			// 
			// lblSaveHint
			// 
			this.lblSaveHint.Location = new System.Drawing.Point(500, 496);
			this.lblSaveHint.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-203727700 ^ -203750690);
			this.lblSaveHint.Size = new System.Drawing.Size(16, 20);
			this.lblSaveHint.TabIndex = 178;
			this.lblSaveHint.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1691951353 << 1 ^ 911073404);
			this.lblSaveHint.Visible = false;
			// 
			// panelPickedColor
			// 
			this.panelPickedColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelPickedColor.Location = new System.Drawing.Point(270, 340);
			this.panelPickedColor.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(194090417 ^ 1578564027 ^ 1434923662);
			this.panelPickedColor.Size = new System.Drawing.Size(24, 20);
			this.panelPickedColor.TabIndex = 179;
			this.panelPickedColor.Visible = false;
			// 
			// lightRangeMenu
			// 
			this.lightRangeMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuShowFullLightRange,
            this.menuHideFullLightRange,
            this.menuItem21,
            this.menuItem22,
            this.menuItem23});
			this.lightRangeMenu.Popup += new System.EventHandler(this.nud_WhiteOutSens_ValueChanged);
			// 
			// menuShowFullLightRange
			// 
			this.menuShowFullLightRange.Index = 0;
			this.menuShowFullLightRange.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-353218475 ^ 1683788090 ^ -1901163793);
			this.menuShowFullLightRange.Click += new System.EventHandler(this.ShowLumRange_Click);
			// 
			// menuHideFullLightRange
			// 
			this.menuHideFullLightRange.Enabled = false;
			this.menuHideFullLightRange.Index = 1;
			this.menuHideFullLightRange.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-654727810 ^ -654710498);
			this.menuHideFullLightRange.Click += new System.EventHandler(this.HideLumRange_Click);
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 2;
			this.menuItem21.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-586837346 << 1 ^ -1173672814);
			// 
			// menuItem22
			// 
			this.menuItem22.Index = 3;
			this.menuItem22.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1077364313 ^ 1077352701);
			this.menuItem22.Click += new System.EventHandler(this.ResetLumEdges_Click);
			// 
			// menuItem23
			// 
			this.menuItem23.Index = 4;
			this.menuItem23.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~116619752 ^ -116598585);
			this.menuItem23.Click += new System.EventHandler(this.ResetAllEdges_Click);
			// 
			// chromaRangeMenu
			// 
			this.chromaRangeMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuShowFullChromaRange,
            this.menuHideFullChromaRange,
            this.menuItem26,
            this.menuItem27,
            this.menuItem28});
			// 
			// menuShowFullChromaRange
			// 
			this.menuShowFullChromaRange.Index = 0;
			this.menuShowFullChromaRange.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-791311952)) ^ 791297434);
			this.menuShowFullChromaRange.Click += new System.EventHandler(this.ShowChromaRange_Click);
			// 
			// menuHideFullChromaRange
			// 
			this.menuHideFullChromaRange.Enabled = false;
			this.menuHideFullChromaRange.Index = 1;
			this.menuHideFullChromaRange.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(899470986 >> 3 ^ 112449101);
			this.menuHideFullChromaRange.Click += new System.EventHandler(this.HideChromaRange_Click);
			// 
			// menuItem26
			// 
			this.menuItem26.Index = 2;
			this.menuItem26.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1701664696 ^ -1701666330);
			// 
			// menuItem27
			// 
			this.menuItem27.Index = 3;
			this.menuItem27.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1087060714 + 2014453975) ^ -1193474753);
			this.menuItem27.Click += new System.EventHandler(this.ResetChromaEdges_Click);
			// 
			// menuItem28
			// 
			this.menuItem28.Index = 4;
			this.menuItem28.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1349361844 << 4 ^ -114971670);
			this.menuItem28.Click += new System.EventHandler(this.ResetAllEdges2_Click);
			// 
			// hueRangeMenu
			// 
			this.hueRangeMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuShowFullHueRange,
            this.menuHideFullHueRange,
            this.menuItem31,
            this.menuItem32,
            this.menuItem33});
			// 
			// menuShowFullHueRange
			// 
			this.menuShowFullHueRange.Index = 0;
			this.menuShowFullHueRange.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-257212098 ^ -257225444);
			this.menuShowFullHueRange.Click += new System.EventHandler(this.ShowHueRange_Click);
			// 
			// menuHideFullHueRange
			// 
			this.menuHideFullHueRange.Enabled = false;
			this.menuHideFullHueRange.Index = 1;
			this.menuHideFullHueRange.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(357393677 + -1341687492) ^ -984313169);
			this.menuHideFullHueRange.Click += new System.EventHandler(this.HideHueRange_Click);
			// 
			// menuItem31
			// 
			this.menuItem31.Index = 2;
			this.menuItem31.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1224168900 ^ 1224170602);
			// 
			// menuItem32
			// 
			this.menuItem32.Index = 3;
			this.menuItem32.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-301019191)) ^ 301035375);
			this.menuItem32.Click += new System.EventHandler(this.ResetHueEdges_Click);
			// 
			// menuItem33
			// 
			this.menuItem33.Index = 4;
			this.menuItem33.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-353218475 ^ 1683788090 ^ -1901158843);
			this.menuItem33.Click += new System.EventHandler(this.ResetAllEdges3_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.34F));
			this.tableLayoutPanel1.Controls.Add(this.pictureEffectMap, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.pictureHeader2, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.pictureOriginal, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.pictureHeader3, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.pictureHeader1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.pictureResult, 2, 1);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 12);
			this.tableLayoutPanel1.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1619826057 - 1333398164) ^ 286446967);
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(792, 267);
			this.tableLayoutPanel1.TabIndex = 183;
			// 
			// lightShiftSlider
			// 
			this.lightShiftSlider.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lightShiftSlider.BackColor = System.Drawing.SystemColors.Control;
			this.lightShiftSlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2141675926 >> 3 ^ 267695002))));
			this.lightShiftSlider.Location = new System.Drawing.Point(536, 348);
			this.lightShiftSlider.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(338575657)) ^ -338566863);
			this.lightShiftSlider.Size = new System.Drawing.Size(250, 32);
			this.lightShiftSlider.TabIndex = 182;
			// 
			// chromaShiftSlider
			// 
			this.chromaShiftSlider.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.chromaShiftSlider.BackColor = System.Drawing.SystemColors.Control;
			this.chromaShiftSlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1619826057 - 1333398164) ^ 286452465))));
			this.chromaShiftSlider.Location = new System.Drawing.Point(536, 380);
			this.chromaShiftSlider.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1272051376 >> 3 ^ 159014548);
			this.chromaShiftSlider.Size = new System.Drawing.Size(250, 32);
			this.chromaShiftSlider.TabIndex = 181;
			// 
			// hueShiftSlider
			// 
			this.hueShiftSlider.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.hueShiftSlider.BackColor = System.Drawing.SystemColors.Control;
			this.hueShiftSlider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(899470986 >> 3 ^ 112458417))));
			this.hueShiftSlider.Location = new System.Drawing.Point(536, 412);
			this.hueShiftSlider.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-1865737832)) ^ 1865713398);
			this.hueShiftSlider.Size = new System.Drawing.Size(250, 32);
			this.hueShiftSlider.TabIndex = 180;
			// 
			// frmImgTest
			// 
			this.AllowDrop = true;
			this.ClientSize = new System.Drawing.Size(798, 570);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.lightShiftSlider);
			this.Controls.Add(this.chromaShiftSlider);
			this.Controls.Add(this.hueShiftSlider);
			this.Controls.Add(this.panelPickedColor);
			this.Controls.Add(this.lblSaveHint);
			this.Controls.Add(this.btnEditMask);
			this.Controls.Add(this.panelMarker);
			this.Controls.Add(this.lblIndicator);
			this.Controls.Add(this.lblSave);
			this.Controls.Add(this.panelSeparator2);
			this.Controls.Add(this.lblUndo);
			this.Controls.Add(this.btnUndo);
			this.Controls.Add(this.lblApplyEdit);
			this.Controls.Add(this.btnApplyEdit);
			this.Controls.Add(this.lblAux1);
			this.Controls.Add(this.lblBusy);
			this.Controls.Add(this.panelSeparator1);
			this.Controls.Add(this.lblCaptionTop);
			this.Controls.Add(this.lblCaptionAfter);
			this.Controls.Add(this.lblCaptionBefore);
			this.Controls.Add(this.lblInfo8);
			this.Controls.Add(this.lblInfo7);
			this.Controls.Add(this.lblInfo6);
			this.Controls.Add(this.lblInfo5);
			this.Controls.Add(this.lblInfo4);
			this.Controls.Add(this.lblInfo3);
			this.Controls.Add(this.lblInfo2);
			this.Controls.Add(this.lblInfo1);
			this.Controls.Add(this.lblLeftHeader);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblHueSide);
			this.Controls.Add(this.lblChromaSide);
			this.Controls.Add(this.lblHueFeather);
			this.Controls.Add(this.lblChromaFeatherLow);
			this.Controls.Add(this.lblChromaFeatherHigh);
			this.Controls.Add(this.lblLightFeatherLow);
			this.Controls.Add(this.lblLightFeatherHigh);
			this.Controls.Add(this.lblLightSide);
			this.Controls.Add(this.lblRightHeader);
			this.Controls.Add(this.lblHueCenterWidth);
			this.Controls.Add(this.lblChromaHigh);
			this.Controls.Add(this.lblChromaCenter);
			this.Controls.Add(this.lblChromaLow);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.lblLightHigh);
			this.Controls.Add(this.lblLightCenter);
			this.Controls.Add(this.lblLightLow);
			this.Controls.Add(this.Preview);
			this.Controls.Add(this.txtFileName);
			this.Controls.Add(this.txtFilePath);
			this.Controls.Add(this.btnPreview);
			this.Controls.Add(this.nudHueFeather);
			this.Controls.Add(this.lblRangeSeparator);
			this.Controls.Add(this.nudHueWidth);
			this.Controls.Add(this.nudHueCenter);
			this.Controls.Add(this.pictureHueBar);
			this.Controls.Add(this.nudChromaFeatherHigh);
			this.Controls.Add(this.nudChromaFeatherLow);
			this.Controls.Add(this.nudChromaCenter);
			this.Controls.Add(this.pictureChromaBar);
			this.Controls.Add(this.pictureLightBar);
			this.Controls.Add(this.nudLightFeatherHigh);
			this.Controls.Add(this.nudLightFeatherLow);
			this.Controls.Add(this.nudWhiteOutSensitivity);
			this.Controls.Add(this.lblUndoHint);
			this.Controls.Add(this.nudLightCenter);
			this.Controls.Add(this.lblPixelInfo);
			this.Controls.Add(this.lblApplyEditHint);
			this.Controls.Add(this.nudLightOuterHigh);
			this.Controls.Add(this.nudLightHigh);
			this.Controls.Add(this.nudLightLow);
			this.Controls.Add(this.nudLightOuterLow);
			this.Controls.Add(this.nudChromaOuterHigh);
			this.Controls.Add(this.nudChromaHigh);
			this.Controls.Add(this.nudChromaLow);
			this.Controls.Add(this.nudChromaOuterLow);
			this.Controls.Add(this.btnRestore);
			this.Controls.Add(this.btnClassicExit);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnFinish);
			this.Controls.Add(this.Screen2);
			this.Controls.Add(this.btnClearMask);
			this.Controls.Add(this.btnOpenImage);
			this.Controls.Add(this.btnAux1);
			this.Controls.Add(this.btnAux2);
			this.Controls.Add(this.pnlPreviewBefore);
			this.Controls.Add(this.pnlPreviewAfter);
			this.Controls.Add(this.panelHighlight1);
			this.Controls.Add(this.panelHighlight2);
			this.Controls.Add(this.panelHighlight3);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1054136443 ^ 1054136955))));
			this.Menu = this.mainMenu1;
			this.MinimumSize = new System.Drawing.Size(814, 617);
			this.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1063827763 ^ -1063836047);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-758898310 ^ -758890066);
			this.Activated += new System.EventHandler(this.frmImgTest_Activated);
			this.Load += new System.EventHandler(this.frmImgTest_Load);
			this.Shown += new System.EventHandler(this.frmImgTest_Shown);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop_1);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.inputRangeMinTrans_MouseUp);
			this.Resize += new System.EventHandler(this.IgnoredEvent1);
			((System.ComponentModel.ISupportInitialize)(this.pictureOriginal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureEffectMap)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureResult)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChromaOuterHigh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChromaHigh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChromaLow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChromaOuterLow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLightOuterHigh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLightHigh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLightLow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLightOuterLow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLightCenter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWhiteOutSensitivity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLightFeatherLow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudLightFeatherHigh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureLightBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureChromaBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChromaCenter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChromaFeatherLow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudChromaFeatherHigh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureHueBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudHueCenter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudHueWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudHueFeather)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updateTimer1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.saveCheckTimer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureHeader1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureHeader2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureHeader3)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
