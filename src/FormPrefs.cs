/*
 * Builds a fixed-size preferences dialog with three tabs: general file options (a four-entry JPEG
 * quality list, a TIFF LZW check box), a help check box, and two matching sets of lightness,
 * chroma and hue numbers, one for edges and one for ranges. On each of the two numeric tabs, a
 * seven-position slider and three number boxes stay in step through SetEdgeVals or SetRangeVals.
 * Those methods replace out-of-range input with the middle preset, then match the result against a
 * preset table to move the slider and set its label. The updatingEdges and updatingRanges flags
 * stop the slider and box events from feeding back into each other. Settings come from the
 * settings object when the form is built and go back to it on OK or Apply. Public getters give
 * other code the current values, the defaults, the limits and whether OK was pressed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelectiveColorAdjust
{
	/// <summary>
	/// Summary description for FormPrefs.
	/// </summary>
	public class FormPrefs : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBoxFiles;
		private System.Windows.Forms.GroupBox groupBoxHelp;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Timer timerIdle;
		private System.Windows.Forms.ComboBox comboJpegQuality;
		private System.Windows.Forms.Label labelJpeg;
		private System.Windows.Forms.Label labelTiff;
		private System.Windows.Forms.CheckBox checkUseLzw;
		private System.Windows.Forms.CheckBox checkNoStepHelp;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabGeneral;
		private System.Windows.Forms.TabPage tabEdges;
		private System.Windows.Forms.TabPage tabRanges;
		private System.Windows.Forms.Label labelEdgeSliderRight;
		private System.Windows.Forms.Label labelEdgeSliderLeft;
		private System.Windows.Forms.GroupBox groupBoxEdges;
		private System.Windows.Forms.Label labelLEdge;
		private System.Windows.Forms.NumericUpDown numLEdge;
		private System.Windows.Forms.Label labelCEdge;
		private System.Windows.Forms.NumericUpDown numCEdge;
		private System.Windows.Forms.Label labelHEdge;
		private System.Windows.Forms.NumericUpDown numHEdge;
		private System.Windows.Forms.Label labelRangeSliderLeft;
		private System.Windows.Forms.Label labelRangeSliderRight;
		private System.Windows.Forms.GroupBox groupBoxRanges;
		private System.Windows.Forms.Label labelHRange;
		private System.Windows.Forms.NumericUpDown numHRange;
		private System.Windows.Forms.Label labelCRange;
		private System.Windows.Forms.NumericUpDown numCRange;
		private System.Windows.Forms.Label labelLRange;
		private System.Windows.Forms.NumericUpDown numLRange;
		private System.Windows.Forms.Label labelRangeNote;
		private System.Windows.Forms.Label labelEdgeNote;
		private System.Windows.Forms.TrackBar trackEdge;
		private System.Windows.Forms.TrackBar trackRange;
		private System.Windows.Forms.Label labelEdgePreset;
		private System.Windows.Forms.Label labelEdgeTitle;
		private System.Windows.Forms.Label labelRangeTitle;
		private System.Windows.Forms.Label labelRangePreset;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Edge values captured at the end of construction; WereEdgeValsChanged compares the boxes
		/// against this copy.
		/// </summary>
		private int[] initialEdgeVals;
		private bool okClicked;
		/// <summary>
		/// Seven rows, one per slider position (row = position - 1), with columns 0, 1, 2 holding
		/// lightness, chroma and hue.
		/// </summary>
		private int[,] edgePresets;
		/// <summary>
		/// Eight entries: index 0 is the label for values that match no preset, and indexes 1 to 7
		/// match slider positions directly.
		/// </summary>
		private string[] edgePresetNames;
		/// <summary>
		/// Set while SetEdgeVals or trackEdge_ValueChanged is running, so a slider change made by
		/// code is not applied back as a preset.
		/// </summary>
		private bool updatingEdges;
		private int[,] rangePresets;
		private string[] rangePresetNames;
		private bool updatingRanges;

		/// <summary>
		/// Presets must be built before LoadSettings, because SetEdgeVals and SetRangeVals read them
		/// to clamp values and match slider positions.
		/// </summary>
		public FormPrefs()
		{
			RuntimeSupport.RuntimeInitializer.Initialize();
			initialEdgeVals = new int[3];
			InitializeComponent();
			InitEdgePresets();
			InitRangePresets();
			LoadSettings();
			// Taken after LoadSettings, so the snapshot holds the stored values as clamped, not
			// the designer defaults.
			initialEdgeVals = GetEdgeVals();
			buttonCancel.Select();
		}

		/// <summary>
		/// With true, settings are not read, so the boxes keep their designer values (edges 10, 10,
		/// 15; ranges 10, 10, 15). This lets callers use the default and limit getters without
		/// loading stored settings.
		/// </summary>
		public FormPrefs(bool LimitedInstanceToGetValsOnly)
		{
			RuntimeSupport.RuntimeInitializer.Initialize();
			initialEdgeVals = new int[3];
			InitializeComponent();
			InitEdgePresets();
			InitRangePresets();
			if (!LimitedInstanceToGetValsOnly)
			{
				LoadSettings();
			}

			// In the limited case the snapshot is the designer values, so WereEdgeValsChanged
			// reports only edits made after construction.
			initialEdgeVals = GetEdgeVals();
			if (!LimitedInstanceToGetValsOnly)
			{
				buttonCancel.Select();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Each number box and slider gets its initial Value before its ValueChanged handler is
		/// attached, so these assignments run no handler while the preset tables are still null.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrefs));
			groupBoxFiles = new System.Windows.Forms.GroupBox();
			checkUseLzw = new System.Windows.Forms.CheckBox();
			labelTiff = new System.Windows.Forms.Label();
			labelJpeg = new System.Windows.Forms.Label();
			comboJpegQuality = new System.Windows.Forms.ComboBox();
			groupBoxHelp = new System.Windows.Forms.GroupBox();
			checkNoStepHelp = new System.Windows.Forms.CheckBox();
			buttonOk = new System.Windows.Forms.Button();
			buttonApply = new System.Windows.Forms.Button();
			buttonCancel = new System.Windows.Forms.Button();
			timerIdle = new System.Windows.Forms.Timer(components);
			tabControl = new System.Windows.Forms.TabControl();
			tabGeneral = new System.Windows.Forms.TabPage();
			tabRanges = new System.Windows.Forms.TabPage();
			labelRangePreset = new System.Windows.Forms.Label();
			labelRangeTitle = new System.Windows.Forms.Label();
			labelRangeNote = new System.Windows.Forms.Label();
			groupBoxRanges = new System.Windows.Forms.GroupBox();
			labelHRange = new System.Windows.Forms.Label();
			numHRange = new System.Windows.Forms.NumericUpDown();
			labelCRange = new System.Windows.Forms.Label();
			numCRange = new System.Windows.Forms.NumericUpDown();
			labelLRange = new System.Windows.Forms.Label();
			numLRange = new System.Windows.Forms.NumericUpDown();
			labelRangeSliderRight = new System.Windows.Forms.Label();
			labelRangeSliderLeft = new System.Windows.Forms.Label();
			trackRange = new System.Windows.Forms.TrackBar();
			tabEdges = new System.Windows.Forms.TabPage();
			labelEdgeTitle = new System.Windows.Forms.Label();
			labelEdgePreset = new System.Windows.Forms.Label();
			labelEdgeNote = new System.Windows.Forms.Label();
			groupBoxEdges = new System.Windows.Forms.GroupBox();
			labelHEdge = new System.Windows.Forms.Label();
			numHEdge = new System.Windows.Forms.NumericUpDown();
			labelCEdge = new System.Windows.Forms.Label();
			numCEdge = new System.Windows.Forms.NumericUpDown();
			labelLEdge = new System.Windows.Forms.Label();
			numLEdge = new System.Windows.Forms.NumericUpDown();
			labelEdgeSliderLeft = new System.Windows.Forms.Label();
			labelEdgeSliderRight = new System.Windows.Forms.Label();
			trackEdge = new System.Windows.Forms.TrackBar();
			groupBoxFiles.SuspendLayout();
			groupBoxHelp.SuspendLayout();
			tabControl.SuspendLayout();
			tabGeneral.SuspendLayout();
			tabRanges.SuspendLayout();
			groupBoxRanges.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)numHRange).BeginInit();
			((System.ComponentModel.ISupportInitialize)numCRange).BeginInit();
			((System.ComponentModel.ISupportInitialize)numLRange).BeginInit();
			((System.ComponentModel.ISupportInitialize)trackRange).BeginInit();
			tabEdges.SuspendLayout();
			groupBoxEdges.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)numHEdge).BeginInit();
			((System.ComponentModel.ISupportInitialize)numCEdge).BeginInit();
			((System.ComponentModel.ISupportInitialize)numLEdge).BeginInit();
			((System.ComponentModel.ISupportInitialize)trackEdge).BeginInit();
			SuspendLayout();
			// 
			// groupBoxFiles
			// 
			groupBoxFiles.Controls.Add(checkUseLzw);
			groupBoxFiles.Controls.Add(labelTiff);
			groupBoxFiles.Controls.Add(labelJpeg);
			groupBoxFiles.Controls.Add(comboJpegQuality);
			groupBoxFiles.Location = new System.Drawing.Point(24, 34);
			groupBoxFiles.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(799071998 ^ 221853172 ^ 580515728);
			groupBoxFiles.Size = new System.Drawing.Size(341, 136);
			groupBoxFiles.TabIndex = 0;
			groupBoxFiles.TabStop = false;
			groupBoxFiles.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1710128995 ^ -1710121945);
			// 
			// checkUseLzw
			// 
			checkUseLzw.Location = new System.Drawing.Point(48, 88);
			checkUseLzw.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-257212098 ^ -257205212);
			checkUseLzw.Size = new System.Drawing.Size(280, 16);
			checkUseLzw.TabIndex = 6;
			checkUseLzw.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1693713372 ^ -1693720302);
			checkUseLzw.CheckedChanged += new System.EventHandler(checkUseLzw_CheckedChanged);
			// 
			// labelTiff
			// 
			labelTiff.ForeColor = System.Drawing.Color.Maroon;
			labelTiff.Location = new System.Drawing.Point(8, 88);
			labelTiff.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(357393677 + -1341687492) ^ -984295777);
			labelTiff.Size = new System.Drawing.Size(40, 16);
			labelTiff.TabIndex = 5;
			labelTiff.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-505747281)) ^ 505743921);
			labelTiff.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelJpeg
			// 
			labelJpeg.ForeColor = System.Drawing.Color.Maroon;
			labelJpeg.Location = new System.Drawing.Point(8, 40);
			labelJpeg.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-237642299 >> 2 ^ -59412411);
			labelJpeg.Size = new System.Drawing.Size(40, 16);
			labelJpeg.TabIndex = 4;
			labelJpeg.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-486445509 ^ -486444203);
			labelJpeg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboJpegQuality
			// 
			comboJpegQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboJpegQuality.Items.AddRange(new object[]
			{
				B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1062206478 ^ -1062199666),
				B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-434153679 >> 2 ^ -108541946),
				B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(218523582 << 4 ^ -798595592),
				B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(774350 ^ 773804)
			});
			comboJpegQuality.Location = new System.Drawing.Point(48, 40);
			comboJpegQuality.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-2013616424 ^ -2013611924);
			comboJpegQuality.Size = new System.Drawing.Size(280, 21);
			comboJpegQuality.TabIndex = 3;
			comboJpegQuality.SelectedIndexChanged += new System.EventHandler(comboJpegQuality_SelectedIndexChanged);
			// 
			// groupBoxHelp
			// 
			groupBoxHelp.Controls.Add(checkNoStepHelp);
			groupBoxHelp.Location = new System.Drawing.Point(24, 204);
			groupBoxHelp.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-203727700 ^ -203734432);
			groupBoxHelp.Size = new System.Drawing.Size(341, 72);
			groupBoxHelp.TabIndex = 1;
			groupBoxHelp.TabStop = false;
			groupBoxHelp.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1054136443 ^ 1054131877);
			// 
			// checkNoStepHelp
			// 
			checkNoStepHelp.Location = new System.Drawing.Point(48, 32);
			checkNoStepHelp.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2064725571 >> 4 ^ 129043552);
			checkNoStepHelp.Size = new System.Drawing.Size(248, 16);
			checkNoStepHelp.TabIndex = 2;
			checkNoStepHelp.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1458786531 ^ -1458786253);
			checkNoStepHelp.CheckedChanged += new System.EventHandler(checkNoStepHelp_CheckedChanged);
			// 
			// buttonOk
			// 
			buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			buttonOk.Location = new System.Drawing.Point(246, 358);
			buttonOk.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1371451891 ^ 1371454725);
			buttonOk.Size = new System.Drawing.Size(75, 24);
			buttonOk.TabIndex = 5;
			buttonOk.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1224407602 ^ 1224406838);
			buttonOk.Click += new System.EventHandler(buttonOk_Click);
			// 
			// buttonApply
			// 
			buttonApply.Enabled = false;
			buttonApply.Location = new System.Drawing.Point(56, 368);
			buttonApply.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(649192683 ^ 649198485);
			buttonApply.Size = new System.Drawing.Size(80, 24);
			buttonApply.TabIndex = 4;
			buttonApply.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2141675926 >> 3 ^ 267711392);
			buttonApply.Visible = false;
			buttonApply.Click += new System.EventHandler(buttonApply_Click);
			// 
			// buttonCancel
			// 
			buttonCancel.Location = new System.Drawing.Point(328, 358);
			buttonCancel.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-910054411 ^ -910056997);
			buttonCancel.Size = new System.Drawing.Size(75, 24);
			buttonCancel.TabIndex = 3;
			buttonCancel.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1205486682 ^ -1205489182);
			buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
			// 
			// timerIdle
			// 
			timerIdle.Enabled = true;
			timerIdle.Tick += new System.EventHandler(timerIdle_Tick);
			// 
			// tabControl
			// 
			tabControl.Controls.Add(tabGeneral);
			tabControl.Controls.Add(tabRanges);
			tabControl.Controls.Add(tabEdges);
			tabControl.Location = new System.Drawing.Point(11, 11);
			tabControl.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-508994957 ^ -509000237);
			tabControl.SelectedIndex = 0;
			tabControl.Size = new System.Drawing.Size(392, 336);
			tabControl.TabIndex = 6;
			// 
			// tabGeneral
			// 
			tabGeneral.Controls.Add(groupBoxFiles);
			tabGeneral.Controls.Add(groupBoxHelp);
			tabGeneral.Location = new System.Drawing.Point(4, 22);
			tabGeneral.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(960490257 ^ 960492709);
			tabGeneral.Size = new System.Drawing.Size(384, 310);
			tabGeneral.TabIndex = 0;
			tabGeneral.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1416122908 ^ -1416121802);
			// 
			// tabRanges
			// 
			tabRanges.Controls.Add(labelRangePreset);
			tabRanges.Controls.Add(labelRangeTitle);
			tabRanges.Controls.Add(labelRangeNote);
			tabRanges.Controls.Add(groupBoxRanges);
			tabRanges.Controls.Add(labelRangeSliderRight);
			tabRanges.Controls.Add(labelRangeSliderLeft);
			tabRanges.Controls.Add(trackRange);
			tabRanges.Location = new System.Drawing.Point(4, 22);
			tabRanges.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(354490925 >> 6 ^ 5544844);
			tabRanges.Size = new System.Drawing.Size(384, 310);
			tabRanges.TabIndex = 2;
			tabRanges.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(649192683 ^ 649184505);
			// 
			// labelRangePreset
			// 
			labelRangePreset.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
			labelRangePreset.Location = new System.Drawing.Point(168, 40);
			labelRangePreset.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-434153679 >> 2 ^ -108530294);
			labelRangePreset.Size = new System.Drawing.Size(208, 24);
			labelRangePreset.TabIndex = 17;
			labelRangePreset.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~1327331428 ^ -1327323137);
			labelRangePreset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelRangeTitle
			// 
			labelRangeTitle.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1263084014 >> 2 ^ -315771202), 8.25f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			labelRangeTitle.Location = new System.Drawing.Point(16, 16);
			labelRangeTitle.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(192036319 ^ 192027977);
			labelRangeTitle.Size = new System.Drawing.Size(192, 16);
			labelRangeTitle.TabIndex = 16;
			labelRangeTitle.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(930779932 - -1117659861) ^ 2048431587);
			labelRangeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelRangeNote
			// 
			labelRangeNote.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			labelRangeNote.Location = new System.Drawing.Point(16, 256);
			labelRangeNote.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1506663837 ^ -371678489 ^ -1340776506);
			labelRangeNote.Size = new System.Drawing.Size(352, 40);
			labelRangeNote.TabIndex = 12;
			labelRangeNote.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2141675926 >> 3 ^ 267701486);
			// 
			// groupBoxRanges
			// 
			groupBoxRanges.Controls.Add(labelHRange);
			groupBoxRanges.Controls.Add(numHRange);
			groupBoxRanges.Controls.Add(labelCRange);
			groupBoxRanges.Controls.Add(numCRange);
			groupBoxRanges.Controls.Add(labelLRange);
			groupBoxRanges.Controls.Add(numLRange);
			groupBoxRanges.Location = new System.Drawing.Point(16, 104);
			groupBoxRanges.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1063827763 ^ -1063819507);
			groupBoxRanges.Size = new System.Drawing.Size(352, 136);
			groupBoxRanges.TabIndex = 11;
			groupBoxRanges.TabStop = false;
			groupBoxRanges.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-958197403 >> 4 ^ -59895554);
			// 
			// labelHRange
			// 
			labelHRange.Location = new System.Drawing.Point(64, 96);
			labelHRange.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2085956031 >> 1 ^ 1042986629);
			labelHRange.Size = new System.Drawing.Size(280, 24);
			labelHRange.TabIndex = 11;
			labelHRange.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1114638490 >> 3 ^ 139338617);
			labelHRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numHRange
			// 
			numHRange.Location = new System.Drawing.Point(16, 96);
			numHRange.Maximum = new decimal(new int[]
			{
				80,
				0,
				0,
				0
			});
			numHRange.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1049215676 ^ 1049223168);
			numHRange.Size = new System.Drawing.Size(40, 20);
			numHRange.TabIndex = 10;
			numHRange.Value = new decimal(new int[]
			{
				15,
				0,
				0,
				0
			});
			numHRange.ValueChanged += new System.EventHandler(numHRange_ValueChanged);
			numHRange.Leave += new System.EventHandler(numHRange_Leave);
			// 
			// labelCRange
			// 
			labelCRange.Location = new System.Drawing.Point(64, 64);
			labelCRange.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1260322460 ^ -1260313674);
			labelCRange.Size = new System.Drawing.Size(280, 24);
			labelCRange.TabIndex = 9;
			labelCRange.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1768248445 ^ 1768257183);
			labelCRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numCRange
			// 
			numCRange.Location = new System.Drawing.Point(16, 64);
			numCRange.Maximum = new decimal(new int[]
			{
				60,
				0,
				0,
				0
			});
			numCRange.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1104458901 ^ 1893955264 ^ 825745687);
			numCRange.Size = new System.Drawing.Size(40, 20);
			numCRange.TabIndex = 8;
			numCRange.Value = new decimal(new int[]
			{
				10,
				0,
				0,
				0
			});
			numCRange.ValueChanged += new System.EventHandler(numCRange_ValueChanged);
			numCRange.Leave += new System.EventHandler(numCRange_Leave);
			// 
			// labelLRange
			// 
			labelLRange.Location = new System.Drawing.Point(64, 32);
			labelLRange.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-883116845 - 2006502502) ^ 1405340469);
			labelLRange.Size = new System.Drawing.Size(280, 24);
			labelLRange.TabIndex = 7;
			labelLRange.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-42051725 ^ -42044389);
			labelLRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numLRange
			// 
			numLRange.Location = new System.Drawing.Point(16, 32);
			numLRange.Maximum = new decimal(new int[]
			{
				60,
				0,
				0,
				0
			});
			numLRange.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(657568817 << 2 ^ -1664683138);
			numLRange.Size = new System.Drawing.Size(40, 20);
			numLRange.TabIndex = 6;
			numLRange.Value = new decimal(new int[]
			{
				10,
				0,
				0,
				0
			});
			numLRange.ValueChanged += new System.EventHandler(numLRange_ValueChanged);
			numLRange.Leave += new System.EventHandler(numLRange_Leave);
			// 
			// labelRangeSliderRight
			// 
			labelRangeSliderRight.Location = new System.Drawing.Point(128, 72);
			labelRangeSliderRight.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-1865737832)) ^ 1865729464);
			labelRangeSliderRight.Size = new System.Drawing.Size(56, 16);
			labelRangeSliderRight.TabIndex = 2;
			labelRangeSliderRight.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(353716574 ^ 353725094);
			labelRangeSliderRight.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelRangeSliderLeft
			// 
			labelRangeSliderLeft.Location = new System.Drawing.Point(32, 72);
			labelRangeSliderLeft.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1899023670 ^ -1899030836);
			labelRangeSliderLeft.Size = new System.Drawing.Size(64, 16);
			labelRangeSliderLeft.TabIndex = 1;
			labelRangeSliderLeft.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1745017244 + 1678078957) ^ -871863895);
			labelRangeSliderLeft.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// trackRange
			// 
			trackRange.BackColor = System.Drawing.SystemColors.Control;
			trackRange.LargeChange = 1;
			trackRange.Location = new System.Drawing.Point(48, 40);
			trackRange.Maximum = 7;
			trackRange.Minimum = 1;
			trackRange.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1349361844 << 4 ^ -114962188);
			trackRange.Size = new System.Drawing.Size(120, 45);
			trackRange.TabIndex = 13;
			trackRange.Value = 4;
			trackRange.ValueChanged += new System.EventHandler(trackRange_ValueChanged);
			// 
			// tabEdges
			// 
			tabEdges.Controls.Add(labelEdgeTitle);
			tabEdges.Controls.Add(labelEdgePreset);
			tabEdges.Controls.Add(labelEdgeNote);
			tabEdges.Controls.Add(groupBoxEdges);
			tabEdges.Controls.Add(labelEdgeSliderLeft);
			tabEdges.Controls.Add(labelEdgeSliderRight);
			tabEdges.Controls.Add(trackEdge);
			tabEdges.Location = new System.Drawing.Point(4, 22);
			tabEdges.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2068060190 ^ -1060987697 ^ -1148804967);
			tabEdges.Size = new System.Drawing.Size(384, 310);
			tabEdges.TabIndex = 1;
			tabEdges.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-791311952)) ^ 791302714);
			tabEdges.Click += new System.EventHandler(tabEdges_Click);
			// 
			// labelEdgeTitle
			// 
			labelEdgeTitle.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1691951353 << 1 ^ 911064884), 8.25f, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
			labelEdgeTitle.Location = new System.Drawing.Point(24, 16);
			labelEdgeTitle.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(107624722 ^ 107617722);
			labelEdgeTitle.Size = new System.Drawing.Size(176, 16);
			labelEdgeTitle.TabIndex = 15;
			labelEdgeTitle.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1087060714 + 2014453975) ^ -1193443413);
			labelEdgeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelEdgePreset
			// 
			labelEdgePreset.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
			labelEdgePreset.Location = new System.Drawing.Point(168, 40);
			labelEdgePreset.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1260322460 ^ -1260313184);
			labelEdgePreset.Size = new System.Drawing.Size(208, 24);
			labelEdgePreset.TabIndex = 14;
			labelEdgePreset.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1149646523 ^ 1149638367);
			labelEdgePreset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelEdgeNote
			// 
			labelEdgeNote.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
			labelEdgeNote.Location = new System.Drawing.Point(16, 256);
			labelEdgeNote.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2004494200 ^ 2004485020);
			labelEdgeNote.Size = new System.Drawing.Size(352, 40);
			labelEdgeNote.TabIndex = 13;
			labelEdgeNote.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1619826057 - 1333398164) ^ 286436865);
			// 
			// groupBoxEdges
			// 
			groupBoxEdges.Controls.Add(labelHEdge);
			groupBoxEdges.Controls.Add(numHEdge);
			groupBoxEdges.Controls.Add(labelCEdge);
			groupBoxEdges.Controls.Add(numCEdge);
			groupBoxEdges.Controls.Add(labelLEdge);
			groupBoxEdges.Controls.Add(numLEdge);
			groupBoxEdges.Location = new System.Drawing.Point(16, 104);
			groupBoxEdges.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1619826057 - 1333398164) ^ 286436561);
			groupBoxEdges.Size = new System.Drawing.Size(352, 136);
			groupBoxEdges.TabIndex = 10;
			groupBoxEdges.TabStop = false;
			groupBoxEdges.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1899023670 ^ -1899031308);
			// 
			// labelHEdge
			// 
			labelHEdge.Location = new System.Drawing.Point(64, 96);
			labelHEdge.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1087060714 + 2014453975) ^ -1193443983);
			labelHEdge.Size = new System.Drawing.Size(216, 24);
			labelHEdge.TabIndex = 11;
			labelHEdge.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1077364313 ^ 1077371037);
			labelHEdge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numHEdge
			// 
			numHEdge.Location = new System.Drawing.Point(16, 96);
			numHEdge.Maximum = new decimal(new int[]
			{
				80,
				0,
				0,
				0
			});
			numHEdge.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-1865737832)) ^ 1865728356);
			numHEdge.Size = new System.Drawing.Size(40, 20);
			numHEdge.TabIndex = 10;
			numHEdge.Value = new decimal(new int[]
			{
				15,
				0,
				0,
				0
			});
			numHEdge.ValueChanged += new System.EventHandler(numHEdge_ValueChanged);
			numHEdge.Leave += new System.EventHandler(numHEdge_Leave);
			// 
			// labelCEdge
			// 
			labelCEdge.Location = new System.Drawing.Point(64, 64);
			labelCEdge.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1111359504 ^ -1111369520);
			labelCEdge.Size = new System.Drawing.Size(216, 24);
			labelCEdge.TabIndex = 9;
			labelCEdge.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-237642299 >> 2 ^ -59420603);
			labelCEdge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numCEdge
			// 
			numCEdge.Location = new System.Drawing.Point(16, 64);
			numCEdge.Maximum = new decimal(new int[]
			{
				60,
				0,
				0,
				0
			});
			numCEdge.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(212343224 ^ 212352562);
			numCEdge.Size = new System.Drawing.Size(40, 20);
			numCEdge.TabIndex = 8;
			numCEdge.Value = new decimal(new int[]
			{
				10,
				0,
				0,
				0
			});
			numCEdge.ValueChanged += new System.EventHandler(numCEdge_ValueChanged);
			numCEdge.Leave += new System.EventHandler(numCEdge_Leave);
			// 
			// labelLEdge
			// 
			labelLEdge.Location = new System.Drawing.Point(64, 32);
			labelLEdge.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-99784067 - -1925049362) ^ 1825272081);
			labelLEdge.Size = new System.Drawing.Size(216, 24);
			labelLEdge.TabIndex = 7;
			labelLEdge.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1491868721 ^ 1491876739);
			labelLEdge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numLEdge
			// 
			numLEdge.Location = new System.Drawing.Point(16, 32);
			numLEdge.Maximum = new decimal(new int[]
			{
				60,
				0,
				0,
				0
			});
			numLEdge.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2004494200 ^ 2004484226);
			numLEdge.Size = new System.Drawing.Size(40, 20);
			numLEdge.TabIndex = 6;
			numLEdge.Value = new decimal(new int[]
			{
				10,
				0,
				0,
				0
			});
			numLEdge.ValueChanged += new System.EventHandler(numLEdge_ValueChanged);
			numLEdge.Leave += new System.EventHandler(numLEdge_Leave);
			// 
			// labelEdgeSliderLeft
			// 
			labelEdgeSliderLeft.BackColor = System.Drawing.SystemColors.Control;
			labelEdgeSliderLeft.Location = new System.Drawing.Point(24, 72);
			labelEdgeSliderLeft.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(700831577 ^ 700841815);
			labelEdgeSliderLeft.Size = new System.Drawing.Size(64, 16);
			labelEdgeSliderLeft.TabIndex = 2;
			labelEdgeSliderLeft.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-434153679 >> 2 ^ -108528174);
			labelEdgeSliderLeft.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelEdgeSliderRight
			// 
			labelEdgeSliderRight.BackColor = System.Drawing.SystemColors.Control;
			labelEdgeSliderRight.Location = new System.Drawing.Point(120, 72);
			labelEdgeSliderRight.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1224168900 ^ 1224179188);
			labelEdgeSliderRight.Size = new System.Drawing.Size(72, 16);
			labelEdgeSliderRight.TabIndex = 1;
			labelEdgeSliderRight.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(793063395 ^ 793053117);
			labelEdgeSliderRight.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// trackEdge
			// 
			trackEdge.LargeChange = 1;
			trackEdge.Location = new System.Drawing.Point(48, 40);
			trackEdge.Maximum = 7;
			trackEdge.Minimum = 1;
			trackEdge.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~-612427761 ^ 612421506);
			trackEdge.Size = new System.Drawing.Size(120, 45);
			trackEdge.TabIndex = 0;
			trackEdge.Value = 4;
			trackEdge.ValueChanged += new System.EventHandler(trackEdge_ValueChanged);
			// 
			// FormPrefs
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(416, 393);
			Controls.Add(tabControl);
			Controls.Add(buttonCancel);
			Controls.Add(buttonApply);
			Controls.Add(buttonOk);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Icon = (System.Drawing.Icon)resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2085956031 >> 1 ^ 1042978527));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1619826057 - 1333398164) ^ 286433905);
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-2025669645)) ^ 2025680023);
			Load += new System.EventHandler(FormPrefs_Load);
			groupBoxFiles.ResumeLayout(false);
			groupBoxHelp.ResumeLayout(false);
			tabControl.ResumeLayout(false);
			tabGeneral.ResumeLayout(false);
			tabRanges.ResumeLayout(false);
			tabRanges.PerformLayout();
			groupBoxRanges.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)numHRange).EndInit();
			((System.ComponentModel.ISupportInitialize)numCRange).EndInit();
			((System.ComponentModel.ISupportInitialize)numLRange).EndInit();
			((System.ComponentModel.ISupportInitialize)trackRange).EndInit();
			tabEdges.ResumeLayout(false);
			tabEdges.PerformLayout();
			groupBoxEdges.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)numHEdge).EndInit();
			((System.ComponentModel.ISupportInitialize)numCEdge).EndInit();
			((System.ComponentModel.ISupportInitialize)numLEdge).EndInit();
			((System.ComponentModel.ISupportInitialize)trackEdge).EndInit();
			ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Stores the JPEG choice as a list index, not a quality number. The decimal box values are
		/// cast to int, so writing the settings object persists exactly what the boxes show.
		/// </summary>
		private void SaveSettings()
		{
			var settings = new settings();
			settings.jpegQuality = comboJpegQuality.SelectedIndex;
			settings.doNotShowStepByStepHelp = checkNoStepHelp.Checked;
			settings.UseLzwForTiff = checkUseLzw.Checked;
			settings.lEdge = (int)numLEdge.Value;
			settings.cEdge = (int)numCEdge.Value;
			settings.hEdge = (int)numHEdge.Value;
			settings.lDefaultPlusMinus = (int)numLRange.Value;
			settings.cDefaultPlusMinus = (int)numCRange.Value;
			settings.hDefaultPlusMinus = (int)numHRange.Value;
			settings.write();
		}

		private void LoadSettings()
		{
			var settings = new settings();
			settings.read();
			// Setting these controls can raise their change handlers and enable Apply;
			// FormPrefs_Load turns Apply off again afterwards.
			comboJpegQuality.SelectedIndex = settings.jpegQuality;
			checkNoStepHelp.Checked = settings.doNotShowStepByStepHelp;
			checkUseLzw.Checked = settings.UseLzwForTiff;
			var edgeVals = new int[]
			{
				settings.lEdge,
				settings.cEdge,
				settings.hEdge
			};
			SetEdgeVals(edgeVals);
			var rangeVals = new int[]
			{
				settings.lDefaultPlusMinus,
				settings.cDefaultPlusMinus,
				settings.hDefaultPlusMinus
			};
			SetRangeVals(rangeVals);
		}

		/// <summary>
		/// Returns the value from the middle preset row, which is the default. With seven rows,
		/// GetUpperBound(0) is 6 and 6 / 2 = 3, so edge defaults are 12, 12, 18 and range defaults
		/// are 12, 12, 12. Each combination of the two enums matches exactly one branch.
		/// </summary>
		private int GetDefaultValue(ColorComponent component, PresetKind kind)
		{
			int middleEdgeRow = edgePresets.GetUpperBound(0) / 2;
			int middleRangeRow = rangePresets.GetUpperBound(0) / 2;
			int result = 0;
			if (component == ColorComponent.Lightness && kind == PresetKind.Edge)
			{
				result = edgePresets[middleEdgeRow, 0];
			}

			if (component == ColorComponent.Chroma && kind == PresetKind.Edge)
			{
				result = edgePresets[middleEdgeRow, 1];
			}

			if (component == ColorComponent.Hue && kind == PresetKind.Edge)
			{
				result = edgePresets[middleEdgeRow, 2];
			}

			if (component == ColorComponent.Lightness && kind == PresetKind.Range)
			{
				result = rangePresets[middleRangeRow, 0];
			}

			if (component == ColorComponent.Chroma && kind == PresetKind.Range)
			{
				result = rangePresets[middleRangeRow, 1];
			}

			if (component == ColorComponent.Hue && kind == PresetKind.Range)
			{
				result = rangePresets[middleRangeRow, 2];
			}

			return result;
		}

		/// <summary>
		/// Fills rows in ascending order, so slider position 1 gives the smallest values and 7 the
		/// largest; lightness and chroma share a column of values, while hue uses wider ones.
		/// </summary>
		private void InitEdgePresets()
		{
			edgePresets = new int[7, 3];
			var lightnessChromaVals = new int[]
			{
				2,
				6,
				9,
				12,
				18,
				24,
				30
			};
			var hueVals = new int[]
			{
				3,
				9,
				15,
				18,
				27,
				36,
				45
			};
			int row = 0;
			while (row < 7)
			{
				edgePresets[row, 0] = lightnessChromaVals[row];
				edgePresets[row, 1] = lightnessChromaVals[row];
				edgePresets[row, 2] = hueVals[row];
				row++;
			}

			// Eight names for seven rows, because index 0 is kept for the custom, non-matching
			// label.
			edgePresetNames = new string[8];
			edgePresetNames[0] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1693713372 ^ -1693723504);
			edgePresetNames[1] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-195786647 ^ -1441750121 ^ 1581515534);
			edgePresetNames[2] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(793063395 ^ 793052881);
			edgePresetNames[3] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(793063395 ^ 793052809);
			edgePresetNames[4] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-486445509 ^ -486455409);
			edgePresetNames[5] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1062206478 ^ -1062196728);
			edgePresetNames[6] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(353716574 ^ 353723156);
			edgePresetNames[7] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(370409171 ^ 370398295);
		}

		/// <summary>
		/// Blue marks a named preset and red marks a custom combination.
		/// </summary>
		private void SetEdgePresetColor(bool isCustom)
		{
			if (!isCustom)
			{
				labelEdgePreset.ForeColor = System.Drawing.Color.Blue;
				return;
			}

			labelEdgePreset.ForeColor = System.Drawing.Color.Red;
		}

		private void SetRangePresetColor(bool isCustom)
		{
			if (!isCustom)
			{
				labelRangePreset.ForeColor = System.Drawing.Color.Blue;
				return;
			}

			labelRangePreset.ForeColor = System.Drawing.Color.Red;
		}

		/// <summary>
		/// A value below a box's Minimum or above its Maximum is replaced by the middle preset, not
		/// clamped to the nearer bound. For example, a stored lightness edge of 75 exceeds the
		/// maximum of 60 and becomes 12. A null or short array throws inside the try block and the
		/// exception is swallowed; boxes not yet assigned keep their old values.
		/// </summary>
		public void SetEdgeVals(int[] newVals)
		{
			updatingEdges = true;
			try
			{
				int value = newVals[0];
				if (value < numLEdge.Minimum)
				{
					value = GetDefaultValue(ColorComponent.Lightness, PresetKind.Edge);
				}

				if (value > numLEdge.Maximum)
				{
					value = GetDefaultValue(ColorComponent.Lightness, PresetKind.Edge);
				}

				// A changed value raises numLEdge_ValueChanged, which calls back into SetEdgeVals
				// through UpdateEdgeVals. The nested call passes the values the boxes already
				// hold, so its own assignments change nothing.
				numLEdge.Value = value;
				value = newVals[1];
				if (value < numCEdge.Minimum)
				{
					value = GetDefaultValue(ColorComponent.Chroma, PresetKind.Edge);
				}

				if (value > numCEdge.Maximum)
				{
					value = GetDefaultValue(ColorComponent.Chroma, PresetKind.Edge);
				}

				numCEdge.Value = value;
				value = newVals[2];
				if (value < numHEdge.Minimum)
				{
					value = GetDefaultValue(ColorComponent.Hue, PresetKind.Edge);
				}

				if (value > numHEdge.Maximum)
				{
					value = GetDefaultValue(ColorComponent.Hue, PresetKind.Edge);
				}

				numHEdge.Value = value;
			}
			catch
			{
			}

			// -10 means no preset matched. Preset rows differ from each other, so at most one
			// slider position can match.
			// Matching uses the values the boxes now hold.
			newVals = GetEdgeVals();
			int matchedPosition = -10;
			// Example: values 12, 12, 18 equal edge row 3, so matchedPosition becomes slider
			// position 4 and the label uses edgePresetNames[4].
			for (int i = trackEdge.Minimum; i <= trackEdge.Maximum; i++)
			{
				bool matches = true;
				for (int column = 0; column < 3; column++)
				{
					if (edgePresets[i - 1, column] != newVals[column])
					{
						matches = false;
					}
				}

				if (matches)
				{
					matchedPosition = i;
				}
			}

			if (matchedPosition != -10)
			{
				try
				{
					labelEdgePreset.Text = edgePresetNames[matchedPosition];
					SetEdgePresetColor(false);
					// This raises trackEdge_ValueChanged. That handler returns at once while
					// updatingEdges is set; otherwise it reapplies the matched row, which equals
					// the current values.
					trackEdge.Value = matchedPosition;
				}
				catch
				{
					updatingEdges = false;
				}
			}
			else
			{
				// The slider stays where it was, and the red custom label shows that it no longer
				// describes the values.
				labelEdgePreset.Text = edgePresetNames[0];
				SetEdgePresetColor(true);
			}

			updatingEdges = false;
		}

		public int[] GetEdgeVals()
		{
			return new int[]
			{
				(int)numLEdge.Value,
				(int)numCEdge.Value,
				(int)numHEdge.Value
			};
		}

		private void UpdateEdgeVals()
		{
			SetEdgeVals(new int[]
			{
				(int)numLEdge.Value,
				(int)numCEdge.Value,
				(int)numHEdge.Value
			});
		}

		private void numLEdge_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateEdgeVals();
		}

		private void numCEdge_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateEdgeVals();
		}

		private void numHEdge_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateEdgeVals();
		}

		/// <summary>
		/// All three columns share the same values here, so every range row has equal lightness,
		/// chroma and hue.
		/// </summary>
		private void InitRangePresets()
		{
			rangePresets = new int[7, 3];
			var lightnessChromaVals = new int[]
			{
				2,
				6,
				9,
				12,
				18,
				24,
				30
			};
			var hueVals = new int[]
			{
				2,
				6,
				9,
				12,
				18,
				24,
				30
			};
			int row = 0;
			while (row < 7)
			{
				rangePresets[row, 0] = lightnessChromaVals[row];
				rangePresets[row, 1] = lightnessChromaVals[row];
				rangePresets[row, 2] = hueVals[row];
				row++;
			}

			rangePresetNames = new string[8];
			rangePresetNames[0] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(793063395 ^ 793052459);
			rangePresetNames[1] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1045662305 - 945885221) ^ 99766574);
			rangePresetNames[2] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-237642299 >> 2 ^ -59417561);
			rangePresetNames[3] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-195475411 ^ -195468355);
			rangePresetNames[4] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(657568817 << 2 ^ -1664681180);
			rangePresetNames[5] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(793063395 ^ 793052103);
			rangePresetNames[6] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(700831577 ^ 700840759);
			rangePresetNames[7] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-958197403 >> 4 ^ -59892302);
		}

		/// <summary>
		/// All three values are checked and replaced before any box is assigned, so the checks read
		/// only the caller's input. The try, matching and labelling steps follow the same rules as
		/// SetEdgeVals.
		/// </summary>
		public void SetRangeVals(int[] newVals)
		{
			updatingRanges = true;
			try
			{
				int lValue = newVals[0];
				if (lValue < numLRange.Minimum)
				{
					lValue = GetDefaultValue(ColorComponent.Lightness, PresetKind.Range);
				}

				if (lValue > numLRange.Maximum)
				{
					lValue = GetDefaultValue(ColorComponent.Lightness, PresetKind.Range);
				}

				int cValue = newVals[1];
				if (cValue < numCRange.Minimum)
				{
					cValue = GetDefaultValue(ColorComponent.Chroma, PresetKind.Range);
				}

				if (cValue > numCRange.Maximum)
				{
					cValue = GetDefaultValue(ColorComponent.Chroma, PresetKind.Range);
				}

				int hValue = newVals[2];
				if (hValue < numHRange.Minimum)
				{
					hValue = GetDefaultValue(ColorComponent.Hue, PresetKind.Range);
				}

				if (hValue > numHRange.Maximum)
				{
					hValue = GetDefaultValue(ColorComponent.Hue, PresetKind.Range);
				}

				// Each assignment can re-enter through UpdateRangeVals with the boxes' current
				// values, as in SetEdgeVals.
				numLRange.Value = lValue;
				numCRange.Value = cValue;
				numHRange.Value = hValue;
			}
			catch
			{
			}

			newVals = GetRangeVals();
			int matchedPosition = -10;
			for (int i = trackRange.Minimum; i <= trackRange.Maximum; i++)
			{
				bool matches = true;
				for (int column = 0; column < 3; column++)
				{
					if (rangePresets[i - 1, column] != newVals[column])
					{
						matches = false;
					}
				}

				if (matches)
				{
					matchedPosition = i;
				}
			}

			if (matchedPosition != -10)
			{
				try
				{
					labelRangePreset.Text = rangePresetNames[matchedPosition];
					trackRange.Value = matchedPosition;
				}
				catch
				{
					updatingRanges = false;
				}

				// The preset colour is set even when the try block failed, because a match was
				// found either way.
				SetRangePresetColor(false);
			}
			else
			{
				labelRangePreset.Text = rangePresetNames[0];
				SetRangePresetColor(true);
			}

			updatingRanges = false;
		}

		public int[] GetRangeVals()
		{
			return new int[]
			{
				(int)numLRange.Value,
				(int)numCRange.Value,
				(int)numHRange.Value
			};
		}

		private void UpdateRangeVals()
		{
			SetRangeVals(new int[]
			{
				(int)numLRange.Value,
				(int)numCRange.Value,
				(int)numHRange.Value
			});
		}

		private void numLRange_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateRangeVals();
		}

		private void numCRange_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateRangeVals();
		}

		private void numHRange_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateRangeVals();
		}

		/// <summary>
		/// Undoes any Apply enabling caused by the control changes made during construction.
		/// </summary>
		private void FormPrefs_Load(object sender, System.EventArgs e)
		{
			buttonApply.Enabled = false;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			okClicked = false;
			Close();
		}

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			SaveSettings();
		}

		/// <summary>
		/// Saves before closing, so the stored settings are up to date by the time the caller reads
		/// WasOkClicked.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			okClicked = true;
			SaveSettings();
			Close();
		}

		private void timerIdle_Tick(object sender, System.EventArgs e)
		{
		}

		private void checkNoStepHelp_CheckedChanged(object sender, System.EventArgs e)
		{
			buttonApply.Enabled = true;
		}

		private void comboJpegQuality_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			buttonApply.Enabled = true;
		}

		private void checkUseLzw_CheckedChanged(object sender, System.EventArgs e)
		{
			buttonApply.Enabled = true;
		}

		private void tabEdges_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Moving the slider loads that row's three values into the boxes. SetEdgeVals then finds
		/// the same row and updates the label and colour. The flag makes the slider assignment
		/// inside SetEdgeVals return early here while the flag is still set.
		/// </summary>
		private void trackEdge_ValueChanged(object sender, System.EventArgs e)
		{
			if (updatingEdges)
			{
				return;
			}

			updatingEdges = true;
			// The slider range is 1 to 7, so position - 1 indexes rows 0 to 6 of the preset table.
			int position = trackEdge.Value;
			SetEdgeVals(new int[]
			{
				edgePresets[position - 1, 0],
				edgePresets[position - 1, 1],
				edgePresets[position - 1, 2]
			});
			updatingEdges = false;
		}

		/// <summary>
		/// Same flow as trackEdge_ValueChanged, using the range table and updatingRanges.
		/// </summary>
		private void trackRange_ValueChanged(object sender, System.EventArgs e)
		{
			if (updatingRanges)
			{
				return;
			}

			updatingRanges = true;
			int position = trackRange.Value;
			SetRangeVals(new int[]
			{
				rangePresets[position - 1, 0],
				rangePresets[position - 1, 1],
				rangePresets[position - 1, 2]
			});
			updatingRanges = false;
		}

		private void numLEdge_Leave(object sender, System.EventArgs e)
		{
			decimal value = numLEdge.Value;
			if (value < numLEdge.Minimum)
			{
				numLEdge.Value = value;
			}

			if (value > numLEdge.Maximum)
			{
				numLEdge.Value = value;
			}
		}

		private void numCEdge_Leave(object sender, System.EventArgs e)
		{
			decimal value = numCEdge.Value;
			if (value < numCEdge.Minimum)
			{
				numCEdge.Value = value;
			}

			if (value > numCEdge.Maximum)
			{
				numCEdge.Value = value;
			}
		}

		private void numHEdge_Leave(object sender, System.EventArgs e)
		{
			decimal value = numHEdge.Value;
			if (value < numHEdge.Minimum)
			{
				numHEdge.Value = value;
			}

			if (value > numHEdge.Maximum)
			{
				numHEdge.Value = value;
			}
		}

		private void numLRange_Leave(object sender, System.EventArgs e)
		{
			decimal value = numLRange.Value;
			if (value < numLRange.Minimum)
			{
				numLRange.Value = value;
			}

			if (value > numLRange.Maximum)
			{
				numLRange.Value = value;
			}
		}

		private void numCRange_Leave(object sender, System.EventArgs e)
		{
			decimal value = numCRange.Value;
			if (value < numCRange.Minimum)
			{
				numCRange.Value = value;
			}

			if (value > numCRange.Maximum)
			{
				numCRange.Value = value;
			}
		}

		private void numHRange_Leave(object sender, System.EventArgs e)
		{
			decimal value = numHRange.Value;
			if (value < numHRange.Minimum)
			{
				numHRange.Value = value;
			}

			if (value > numHRange.Maximum)
			{
				numHRange.Value = value;
			}
		}

		/// <summary>
		/// Returns true at the first of the three positions where the current box value differs
		/// from initialEdgeVals, and false only when all three are equal. For example, a snapshot
		/// of 12, 12, 18 against current values of 12, 6, 18 returns true at index 1.
		/// </summary>
		public bool WereEdgeValsChanged()
		{
			int valueCount = 3;
			int[] edgeVals = GetEdgeVals();
			int i = 0;
			while (true)
			{
				if (i < valueCount)
				{
					if (edgeVals[i] != initialEdgeVals[i])
					{
						break;
					}

					i++;
					continue;
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// The middle edge row, which gives 12, 12, 18 with the current tables.
		/// </summary>
		public int[] GetDefaultEdgeVals()
		{
			return new int[]
			{
				GetDefaultValue(ColorComponent.Lightness, PresetKind.Edge),
				GetDefaultValue(ColorComponent.Chroma, PresetKind.Edge),
				GetDefaultValue(ColorComponent.Hue, PresetKind.Edge)
			};
		}

		/// <summary>
		/// The middle range row, which gives 12, 12, 12.
		/// </summary>
		public int[] GetDefaultRangeVals()
		{
			return new int[]
			{
				GetDefaultValue(ColorComponent.Lightness, PresetKind.Range),
				GetDefaultValue(ColorComponent.Chroma, PresetKind.Range),
				GetDefaultValue(ColorComponent.Hue, PresetKind.Range)
			};
		}

		/// <summary>
		/// Rows are lightness, chroma and hue; column 0 is the box minimum and column 1 the
		/// maximum. The designer sets no minimum, so the NumericUpDown default of 0 applies, and
		/// the maxima are 60, 60 and 80.
		/// </summary>
		public int[,] GetEdgeLimitVals()
		{
			var limits = new int[3, 2];
			limits[0, 0] = System.Convert.ToInt32(numLEdge.Minimum);
			limits[0, 1] = System.Convert.ToInt32(numLEdge.Maximum);
			limits[1, 0] = System.Convert.ToInt32(numCEdge.Minimum);
			limits[1, 1] = System.Convert.ToInt32(numCEdge.Maximum);
			limits[2, 0] = System.Convert.ToInt32(numHEdge.Minimum);
			limits[2, 1] = System.Convert.ToInt32(numHEdge.Maximum);
			return limits;
		}

		public int[,] GetRangeLimitVals()
		{
			var limits = new int[3, 2];
			limits[0, 0] = System.Convert.ToInt32(numLRange.Minimum);
			limits[0, 1] = System.Convert.ToInt32(numLRange.Maximum);
			limits[1, 0] = System.Convert.ToInt32(numCRange.Minimum);
			limits[1, 1] = System.Convert.ToInt32(numCRange.Maximum);
			limits[2, 0] = System.Convert.ToInt32(numHRange.Minimum);
			limits[2, 1] = System.Convert.ToInt32(numHRange.Maximum);
			return limits;
		}

		/// <summary>
		/// Index 0 holds the highest list index (3 with four entries) and index 1 holds the lowest
		/// (0).
		/// </summary>
		public int[] GetJpegMaxMin()
		{
			int[] limits = new int[2];
			limits[0] = comboJpegQuality.Items.Count - 1;
			limits[1] = 0;
			return limits;
		}

		/// <summary>
		/// The second-to-last list index, which is 2 with four entries.
		/// </summary>
		public int GetJpegDefault()
		{
			return comboJpegQuality.Items.Count - 2;
		}

		public bool GetDefaultUseLzw()
		{
			return false;
		}

		public bool GetDefaultDoNotShowStepHelp()
		{
			return false;
		}

		/// <summary>
		/// False after Cancel or before any button is pressed; true once OK has saved the settings.
		/// </summary>
		public bool WasOkClicked()
		{
			return okClicked;
		}

		/// <summary>
		/// GetDefaultValue maps these to preset columns 0, 1 and 2.
		/// </summary>
		private enum ColorComponent
		{
			Lightness,
			Chroma,
			Hue
		}

		private enum PresetKind
		{
			Edge,
			Range
		}
	}
}
