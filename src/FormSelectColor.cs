/*
 * Shows a color given as L*, C* and h* values in a swatch and three labels, and lets the user pick
 * one of three range modes (equal, add, remove) and which of the three channels to change. A
 * caller first passes the color to setNewColor, can preset the choices with SetSelectedRange and
 * SetColorsToChanges, shows the form, and afterwards reads getIsOk, getModifType and getModifyLch.
 * OK and Cancel only hide the form, so the instance and its state stay available to those getters.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace SelectiveColorAdjust
{
	public class FormSelectColor : Form
	{
		private Button buttonOk;
		private Button buttonCancel;
		private Label labelDetails;
		private Panel panelLchSelected;

		private Label labelL;
		private Label labelC;
		private Label labelH;
		private Label labelLContent;
		private Label labelCContent;
		private Label labelHContent;
		private Label labelModeHeading;
		private Label labelChannelsHeading;
		private CheckBox checkBoxL;
		private CheckBox checkBoxC;
		private CheckBox checkBoxH;
		private Button buttonLSelect;
		private Button buttonCSelect;
		private Button buttonHSelect;
		private Label labelHDetails;
		private Label labelCDetails;
		private Label labelLDetails;
		private PictureBox pictureBoxLChk;
		private PictureBox pictureBoxCChk;
		private PictureBox pictureBoxHChk;
		private RadioButton radioButtonEqual;
		private RadioButton radioButtonAdd;
		private RadioButton radioButtonRemove;

		private System.ComponentModel.Container components;

		/// <summary>
		/// Last values passed to setNewColor; they are used there to build the swatch color.
		/// </summary>
		private Double lStarIn;
		private Double cStarIn;
		private Double hStarIn;

		/// <summary>
		/// True only if OK was clicked since the last setNewColor call; Cancel and setNewColor both
		/// clear it.
		/// </summary>
		private bool okClicked;
		/// <summary>
		/// Kept in step with the three radio buttons by their CheckedChanged handlers and by the
		/// select buttons.
		/// </summary>
		private RangeFromPoint rangeMode;

		public FormSelectColor()
		{
//
// Required for Windows Form Designer support
//
			RuntimeSupport.RuntimeInitializer.Initialize();

			InitializeComponent();

			// Matches the designer default, where radioButtonEqual starts checked.
			rangeMode = RangeFromPoint.equal;

			// Gives labelHDetails the highlight and dims the L and C detail labels.
			setCurrentLabel(labelHDetails);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
				{
					components.Dispose();
				}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectColor));
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelDetails = new System.Windows.Forms.Label();
			this.panelLchSelected = new System.Windows.Forms.Panel();
			this.labelL = new System.Windows.Forms.Label();
			this.labelC = new System.Windows.Forms.Label();
			this.labelH = new System.Windows.Forms.Label();
			this.labelLContent = new System.Windows.Forms.Label();
			this.labelCContent = new System.Windows.Forms.Label();
			this.labelHContent = new System.Windows.Forms.Label();
			this.labelModeHeading = new System.Windows.Forms.Label();
			this.labelChannelsHeading = new System.Windows.Forms.Label();
			this.checkBoxL = new System.Windows.Forms.CheckBox();
			this.checkBoxC = new System.Windows.Forms.CheckBox();
			this.checkBoxH = new System.Windows.Forms.CheckBox();
			this.labelHDetails = new System.Windows.Forms.Label();
			this.buttonLSelect = new System.Windows.Forms.Button();
			this.labelCDetails = new System.Windows.Forms.Label();
			this.labelLDetails = new System.Windows.Forms.Label();
			this.buttonCSelect = new System.Windows.Forms.Button();
			this.buttonHSelect = new System.Windows.Forms.Button();
			this.pictureBoxLChk = new System.Windows.Forms.PictureBox();
			this.pictureBoxCChk = new System.Windows.Forms.PictureBox();
			this.pictureBoxHChk = new System.Windows.Forms.PictureBox();
			this.radioButtonEqual = new System.Windows.Forms.RadioButton();
			this.radioButtonAdd = new System.Windows.Forms.RadioButton();
			this.radioButtonRemove = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)pictureBoxLChk).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBoxCChk).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBoxHChk).BeginInit();
			this.SuspendLayout();
			this.buttonOk.Location = new System.Drawing.Point(176, 392);
			this.buttonOk.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~-612427761 ^ 612428550);
			this.buttonOk.Size = new System.Drawing.Size(72, 24);
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-402612614 + -873549146 ^ -1276158940);
            this.buttonOk.Click += new System.EventHandler(this.OnButtonOkClicked);
			this.buttonCancel.Location = new System.Drawing.Point(256, 392);
			this.buttonCancel.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-745457432 ^ -745459002);
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~1076273787 ^ -1076275264);
            this.buttonCancel.Click += new System.EventHandler(this.OnButtonCancelClicked);
			this.labelDetails.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(194090417 ^ 1578564027 ^ 1434938672), 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDetails.Location = new System.Drawing.Point(24, 24);
			this.labelDetails.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-434153679 >> 2 ^ -108539144);
			this.labelDetails.Size = new System.Drawing.Size(184, 16);
			this.labelDetails.TabIndex = 2;
			this.labelDetails.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2068060190 ^ -1060987697 ^ -1148802597);
			this.labelDetails.Visible = false;
            this.labelDetails.Click += new System.EventHandler(this.OnLabelDetailsClick);
			this.panelLchSelected.Location = new System.Drawing.Point(56, 32);
			this.panelLchSelected.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-947430545 ^ 932956872 ^ -266564799);
			this.panelLchSelected.Size = new System.Drawing.Size(48, 64);
			this.panelLchSelected.TabIndex = 3;
			this.labelL.Location = new System.Drawing.Point(112, 32);
			this.labelL.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-947430545 ^ 932956872 ^ -266552093);
			this.labelL.Size = new System.Drawing.Size(96, 16);
			this.labelL.TabIndex = 4;
			this.labelL.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1111916155 >> 1 ^ 555946597);
			this.labelL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelC.Location = new System.Drawing.Point(112, 56);
			this.labelC.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(509424392 ^ 509426654);
			this.labelC.Size = new System.Drawing.Size(96, 16);
			this.labelC.TabIndex = 5;
			this.labelC.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-338575657 ^ -338586709);
			this.labelC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelH.Location = new System.Drawing.Point(112, 80);
			this.labelH.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-947430545 ^ 932956872 ^ -266552919);
			this.labelH.Size = new System.Drawing.Size(96, 16);
			this.labelH.TabIndex = 6;
			this.labelH.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2068060190 ^ -1060987697 ^ -1148802701);
			this.labelH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelLContent.Location = new System.Drawing.Point(208, 32);
			this.labelLContent.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~1076273787 ^ -1076268990);
			this.labelLContent.Size = new System.Drawing.Size(48, 16);
			this.labelLContent.TabIndex = 7;
			this.labelLContent.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1978640566 ^ -1978631510);
			this.labelLContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCContent.Location = new System.Drawing.Point(208, 56);
			this.labelCContent.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-353218475 ^ 1683788090 ^ -1901138813);
			this.labelCContent.Size = new System.Drawing.Size(48, 16);
			this.labelCContent.TabIndex = 8;
			this.labelCContent.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(799071998 ^ 221853172 ^ 580503274);
			this.labelCContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelHContent.Location = new System.Drawing.Point(208, 80);
			this.labelHContent.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(899470986 >> 3 ^ 112440535);
			this.labelHContent.Size = new System.Drawing.Size(48, 16);
			this.labelHContent.TabIndex = 9;
			this.labelHContent.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-195475411 ^ -195467827);
			this.labelHContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelModeHeading.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~116619752 ^ -116621003), 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelModeHeading.Location = new System.Drawing.Point(14, 120);
			this.labelModeHeading.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1326908935 ^ 1326916701);
			this.labelModeHeading.Size = new System.Drawing.Size(312, 16);
			this.labelModeHeading.TabIndex = 11;
			this.labelModeHeading.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(288694135 + 1233223972 ^ 1521913531);
			this.labelChannelsHeading.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1090413999 >> 5 ^ -34075664), 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelChannelsHeading.Location = new System.Drawing.Point(14, 256);
			this.labelChannelsHeading.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-203727700 ^ -203721990);
			this.labelChannelsHeading.Size = new System.Drawing.Size(312, 16);
			this.labelChannelsHeading.TabIndex = 18;
			this.labelChannelsHeading.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(194090417 ^ 1578564027 ^ 1434927724);
			this.checkBoxL.Location = new System.Drawing.Point(72, 284);
			this.checkBoxL.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(241758368 - -114720691 ^ 356474623);
			this.checkBoxL.Size = new System.Drawing.Size(264, 16);
			this.checkBoxL.TabIndex = 19;
			this.checkBoxL.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1575894203 ^ -865153895 ^ 1853825308);
            this.checkBoxL.CheckedChanged += new System.EventHandler(this.OnCheckBoxLCheckedChanged);
			this.checkBoxC.Location = new System.Drawing.Point(72, 316);
			this.checkBoxC.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1349361844 << 4 ^ -114959392);
			this.checkBoxC.Size = new System.Drawing.Size(264, 16);
			this.checkBoxC.TabIndex = 20;
			this.checkBoxC.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1700447523 >> 5 ^ -53147934);
			this.checkBoxH.Checked = true;
			this.checkBoxH.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxH.Location = new System.Drawing.Point(72, 348);
			this.checkBoxH.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(968983600 ^ 968993702);
			this.checkBoxH.Size = new System.Drawing.Size(264, 16);
			this.checkBoxH.TabIndex = 21;
			this.checkBoxH.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(899470986 >> 3 ^ 112440699);
			this.labelHDetails.AutoSize = true;
			this.labelHDetails.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
			this.labelHDetails.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~-1834399118 ^ 1834398903), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelHDetails.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelHDetails.Location = new System.Drawing.Point(88, 144);
			this.labelHDetails.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1619826057 - 1333398164 ^ 286440191);
			this.labelHDetails.Size = new System.Drawing.Size(136, 13);
			this.labelHDetails.TabIndex = 15;
			this.labelHDetails.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(764669909 ^ 764665853);
			this.labelHDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelHDetails.Visible = false;
			this.buttonLSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLSelect.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-654727810 ^ -654728124), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonLSelect.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonLSelect.Location = new System.Drawing.Point(28, 176);
			this.buttonLSelect.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(960490257 ^ 960486263);
			this.buttonLSelect.Size = new System.Drawing.Size(32, 24);
			this.buttonLSelect.TabIndex = 13;
			this.buttonLSelect.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1058084935 - 47267083 ^ -1105353978);
            this.buttonLSelect.Click += new System.EventHandler(this.OnButtonLSelectClick);
			this.labelCDetails.AutoSize = true;
			this.labelCDetails.ForeColor = System.Drawing.SystemColors.GrayText;
			this.labelCDetails.Location = new System.Drawing.Point(88, 208);
			this.labelCDetails.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1098675569 << 2 ^ 99738950);
			this.labelCDetails.Size = new System.Drawing.Size(233, 13);
			this.labelCDetails.TabIndex = 17;
			this.labelCDetails.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1964117574 ^ -1964130020);
			this.labelCDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelCDetails.Visible = false;
			this.labelLDetails.AutoSize = true;
			this.labelLDetails.Enabled = false;
			this.labelLDetails.ForeColor = System.Drawing.SystemColors.GrayText;
			this.labelLDetails.Location = new System.Drawing.Point(88, 176);
			this.labelLDetails.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(356715655 ^ 999212324 ^ 785250479);
			this.labelLDetails.Size = new System.Drawing.Size(236, 13);
			this.labelLDetails.TabIndex = 16;
			this.labelLDetails.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(241758368 - -114720691 ^ 356467061);
			this.labelLDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelLDetails.Visible = false;
			this.buttonCSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCSelect.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1537980152 ^ -1537978838), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonCSelect.Location = new System.Drawing.Point(28, 208);
			this.buttonCSelect.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(899470986 >> 3 ^ 112438109);
			this.buttonCSelect.Size = new System.Drawing.Size(32, 24);
			this.buttonCSelect.TabIndex = 14;
			this.buttonCSelect.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(822967803 ^ 822965333);
            this.buttonCSelect.Click += new System.EventHandler(this.OnButtonCSelectClick);
			this.buttonHSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonHSelect.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-654727810 ^ -654728124), 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonHSelect.Location = new System.Drawing.Point(28, 144);
			this.buttonHSelect.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(698917036 ^ 698913026);
			this.buttonHSelect.Size = new System.Drawing.Size(32, 24);
			this.buttonHSelect.TabIndex = 12;
			this.buttonHSelect.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-195475411 ^ -195477105);
            this.buttonHSelect.Click += new System.EventHandler(this.OnButtonHSelectClicked);
			this.pictureBoxLChk.Image = (System.Drawing.Image)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-195475411 ^ -195462685)));
			this.pictureBoxLChk.Location = new System.Drawing.Point(32, 280);
			this.pictureBoxLChk.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-607517239 ^ -607505351);
			this.pictureBoxLChk.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxLChk.TabIndex = 22;
			this.pictureBoxLChk.TabStop = false;
            this.pictureBoxLChk.Click += new System.EventHandler(this.pictureBoxLChk_Click);
			this.pictureBoxCChk.Image = (System.Drawing.Image)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-635131255 >> 5 ^ -19851438)));
			this.pictureBoxCChk.Location = new System.Drawing.Point(32, 312);
			this.pictureBoxCChk.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-237642299 >> 2 ^ -59423399);
			this.pictureBoxCChk.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxCChk.TabIndex = 23;
			this.pictureBoxCChk.TabStop = false;
            this.pictureBoxCChk.Click += new System.EventHandler(this.pictureBoxCChk_Click);
			this.pictureBoxHChk.Image = (System.Drawing.Image)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(146734628 ^ 146721818)));
			this.pictureBoxHChk.Location = new System.Drawing.Point(32, 344);
			this.pictureBoxHChk.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1537980152 ^ -1537967256);
			this.pictureBoxHChk.Size = new System.Drawing.Size(24, 24);
			this.pictureBoxHChk.TabIndex = 24;
			this.pictureBoxHChk.TabStop = false;
            this.pictureBoxHChk.Click += new System.EventHandler(this.pictureBoxHChk_Click);
			this.radioButtonEqual.Checked = true;
			this.radioButtonEqual.Location = new System.Drawing.Point(72, 144);
			this.radioButtonEqual.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1265138647 ^ -1265125793);
			this.radioButtonEqual.Size = new System.Drawing.Size(248, 24);
			this.radioButtonEqual.TabIndex = 25;
			this.radioButtonEqual.TabStop = true;
			this.radioButtonEqual.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1272051376 >> 3 ^ 158994174);
            this.radioButtonEqual.CheckedChanged += new System.EventHandler(this.radioButtonEqualCheckedChanged);
			this.radioButtonAdd.Location = new System.Drawing.Point(72, 176);
			this.radioButtonAdd.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~-1834399118 ^ 1834387207);
			this.radioButtonAdd.Size = new System.Drawing.Size(248, 24);
			this.radioButtonAdd.TabIndex = 26;
			this.radioButtonAdd.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-883116845 - 2006502502) ^ 1405344503);
            this.radioButtonAdd.CheckedChanged += new System.EventHandler(this.radioButtonAddCheckedChanged);
			this.radioButtonRemove.Location = new System.Drawing.Point(72, 208);
			this.radioButtonRemove.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1326908935 ^ 1326920937);
			this.radioButtonRemove.Size = new System.Drawing.Size(248, 24);
			this.radioButtonRemove.TabIndex = 27;
			this.radioButtonRemove.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-829244808 ^ -829257360);
            this.radioButtonRemove.CheckedChanged += new System.EventHandler(this.radioButtonRemoveCheckedChanged);
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(339, 427);
			this.Controls.Add(this.radioButtonRemove);
			this.Controls.Add(this.radioButtonAdd);
			this.Controls.Add(this.radioButtonEqual);
			this.Controls.Add(this.checkBoxH);
			this.Controls.Add(this.labelCDetails);
			this.Controls.Add(this.labelLDetails);
			this.Controls.Add(this.labelHDetails);
			this.Controls.Add(this.pictureBoxHChk);
			this.Controls.Add(this.pictureBoxCChk);
			this.Controls.Add(this.pictureBoxLChk);
			this.Controls.Add(this.checkBoxC);
			this.Controls.Add(this.checkBoxL);
			this.Controls.Add(this.labelChannelsHeading);
			this.Controls.Add(this.buttonCSelect);
			this.Controls.Add(this.buttonLSelect);
			this.Controls.Add(this.buttonHSelect);
			this.Controls.Add(this.labelModeHeading);
			this.Controls.Add(this.labelHContent);
			this.Controls.Add(this.labelCContent);
			this.Controls.Add(this.labelLContent);
			this.Controls.Add(this.labelH);
			this.Controls.Add(this.labelC);
			this.Controls.Add(this.labelL);
			this.Controls.Add(this.panelLchSelected);
			this.Controls.Add(this.labelDetails);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(288694135 + 1233223972 ^ 1521918619))));
			this.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(983649749 ^ -1014627633 ^ -114852794);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(146734628 ^ 146722138);
            this.Load += new System.EventHandler(this.OnFormLoad);
			
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLChk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCChk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxHChk)).EndInit();

			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Order is L, C, H, the same index order that SetColorsToChanges reads.
		/// </summary>
		public bool [] getModifyLch()
		{
			return new bool[] {
				checkBoxL.Checked,
				checkBoxC.Checked,
				checkBoxH.Checked
			};
		}

		public RangeFromPoint getModifType()
		{
			return rangeMode;
		}

		public bool getIsOk()
		{
			return okClicked;
		}

		/// <summary>
		/// Converts the LCH triple to RGB through colorConvert, which must be set before calcRgb
		/// runs and read after it, and paints the result on the swatch panel.
		/// </summary>
		public void setNewColor(Double lStar, Double cStar, Double hStar) {
			lStarIn = lStar;
			cStarIn = cStar;
			hStarIn = hStar;

			colorConvert convColor = new colorConvert();
			convColor.setLchToGetRgbFrom(lStarIn, cStarIn, hStarIn);
			convColor.calcRgb();

			panelLchSelected.BackColor = convColor.getColorOut();
			labelLContent.Text = lStar.ToString(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1698630019 ^ -1698631409));
			labelCContent.Text = cStar.ToString(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1045662305 - 945885221) ^ 99777870));
			labelHContent.Text = hStar.ToString(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(370409171 ^ 370407841));

			// Clears any earlier OK so a new color starts out as not confirmed.
			okClicked = false;
		}
		private void OnLabelDetailsClick(object sender, System.EventArgs e) {
		}

		private void OnFormLoad(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// The L button maps to add, the C button to remove and the H button to equal; each sets
		/// rangeMode directly and then focuses the matching radio button.
		/// </summary>
		private void OnButtonLSelectClick(object sender, System.EventArgs e) {
			rangeMode = RangeFromPoint.add;
			radioButtonAdd.Select();
		}

		/// <summary>
		/// For each of the three detail labels, the one equal to activeLabel gets a HotPink
		/// background with default text color. The others get their text color set to the default
		/// background color, so their text blends in.
		/// </summary>
		private void setCurrentLabel(Label activeLabel) {
			bool isActive = labelLDetails == activeLabel;

			labelLDetails.BackColor = isActive ? System.Drawing.Color.HotPink : System.Windows.Forms.Control.DefaultBackColor;
			labelLDetails.ForeColor = isActive ? System.Windows.Forms.Control.DefaultForeColor : System.Windows.Forms.Control.DefaultBackColor;
            isActive = labelHDetails == activeLabel;
			labelHDetails.BackColor = isActive ? System.Drawing.Color.HotPink : System.Windows.Forms.Control.DefaultBackColor;
			labelHDetails.ForeColor = isActive ? System.Windows.Forms.Control.DefaultForeColor : System.Windows.Forms.Control.DefaultBackColor;
			isActive = labelCDetails == activeLabel;
			labelCDetails.BackColor = isActive ? System.Drawing.Color.HotPink : System.Windows.Forms.Control.DefaultBackColor;
			labelCDetails.ForeColor = isActive ? System.Windows.Forms.Control.DefaultForeColor : System.Windows.Forms.Control.DefaultBackColor;
		}

		private void OnButtonCSelectClick(object sender, System.EventArgs e) {
			rangeMode = RangeFromPoint.remove;
			radioButtonRemove.Select();
		}

		private void OnButtonHSelectClicked(object sender, System.EventArgs e) {
			rangeMode = RangeFromPoint.equal;
			radioButtonEqual.Select();
		}


		/// <summary>
		/// Each picture box next to a channel check box toggles that check box when clicked.
		/// </summary>
		private void pictureBoxLChk_Click(object sender, System.EventArgs e) {
			checkBoxL.Checked = !checkBoxL.Checked;
		}

		private void pictureBoxCChk_Click(object sender, System.EventArgs e) {
			checkBoxC.Checked = !checkBoxC.Checked;
		}

		private void pictureBoxHChk_Click(object sender, System.EventArgs e) {
			checkBoxH.Checked = !checkBoxH.Checked;
		}

		/// <summary>
		/// Hide keeps the form and its fields alive for the caller to read.
		/// </summary>
		private void OnButtonCancelClicked(object sender, System.EventArgs e) {
			okClicked = false;
			this.Hide();
		}

		private void OnButtonOkClicked(object sender, System.EventArgs e) {
			okClicked = true;
			this.Hide();
		}

		private void radioButtonAddCheckedChanged(object sender, System.EventArgs e) {
			setModeFromRadioButtons();
		}

		/// <summary>
		/// Checks the buttons in turn, and the last checked one wins. If none is checked, as can
		/// happen briefly while the checked button changes, rangeMode is left as it was.
		/// </summary>
		private void setModeFromRadioButtons() {
			if (radioButtonAdd.Checked) {
				rangeMode = RangeFromPoint.add;
			}
			if (radioButtonEqual.Checked) {
				rangeMode = RangeFromPoint.equal;
			}
			if (radioButtonRemove.Checked) {
				rangeMode = RangeFromPoint.remove;
			}
		}

		private void radioButtonRemoveCheckedChanged(object sender, System.EventArgs e) {
			setModeFromRadioButtons();
		}

		private void radioButtonEqualCheckedChanged(object sender, System.EventArgs e) {
			setModeFromRadioButtons();
		}

		/// <summary>
		/// A value outside the three cases changes nothing but still repaints the form.
		/// </summary>
		public void SetSelectedRange(RangeFromPoint curRange) {
			switch (curRange) {
					case RangeFromPoint.add :
					rangeMode = RangeFromPoint.add;
					// Setting Checked also fires the CheckedChanged handlers, which set rangeMode
					// again to the same value.
					radioButtonAdd.Checked = true;
						break;
					case RangeFromPoint.equal :
					rangeMode = RangeFromPoint.equal;
					radioButtonEqual.Checked = true;
						break;
					case RangeFromPoint.remove :
					rangeMode = RangeFromPoint.remove;
					radioButtonRemove.Checked = true;
						break;
			}
			this.Invalidate();
			this.Refresh();
		}

		/// <summary>
		/// Needs at least three elements: index 0 sets L, index 1 sets C and index 2 sets H. A
		/// shorter array throws IndexOutOfRangeException before the remaining boxes are set.
		/// </summary>
		public void SetColorsToChanges(bool[] channelsToChange)
		{
			checkBoxL.Checked = channelsToChange[0];
			checkBoxC.Checked = channelsToChange[1];
			checkBoxH.Checked = channelsToChange[2];
		}

		private void OnCheckBoxLCheckedChanged(object sender, System.EventArgs e) {

		}
	}

}
