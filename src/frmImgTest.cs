using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;
using System.Text;

namespace SelectiveColorAdjust
{
	public partial class frmImgTest:Form 
	{
		private PictureBox pictureOriginal;
		private Button btnOpenImage;
        private Button btnClearMask;
        private Button Screen2;
		private TextBox txtFilePath;
        private Button btnFinish;
        private Button btnSave;
        private Button btnClassicExit;
        private Button btnRestore;
		private System.ComponentModel.IContainer components;
		private PictureBox pictureEffectMap;
        private PictureBox pictureResult;
		private Label lblUndoHint;
		private Label lblRangeSeparator;
		private NumericUpDown nudChromaOuterHigh;
		private NumericUpDown nudChromaHigh;
		private NumericUpDown nudChromaLow;
		private NumericUpDown nudChromaOuterLow;
		private NumericUpDown nudLightOuterHigh;
		private NumericUpDown nudLightHigh;
		private NumericUpDown nudLightLow;
        private NumericUpDown nudLightOuterLow;
        private PictureBox pictureHeader1;
		private Label lblLightLow;
		private PictureBox pictureHeader2;
		private PictureBox pictureHeader3;
		private NumericUpDown nudLightCenter;
		private NumericUpDown nudWhiteOutSensitivity;
		private NumericUpDown nudLightFeatherLow;
		private FrmMask.MaskBrushShape maskBrushShape = FrmMask.MaskBrushShape.square;
		private int maskBrushSize = 25;
		private FrmMask.MaskBrushShape maskBrushShape2 = FrmMask.MaskBrushShape.square;
		private int maskBrushSize2 = 25;
		private PictureBox pictureLightBar;
		private colorConvert colorConverter;
		private ColorRange lightnessRange;
		private ColorRange chromaRange;
		private hueRange hueRangeInfo;
		private ImageAdjustDisplay imageDisplay;
		/// <summary>
		/// One flag per channel, all on at start.
		/// </summary>
		private bool[] channelEnabled = new bool[3]{true, true, true};
		private RangeFromPoint rangeFromPoint;
		private double[] pointValues;
		private byte[] pointColor;
		private DragItem lightBarDrag;
		private DragItem chromaBarDrag;
		private HueDragItem hueBarDrag;
		private int lightBarLastX;
		private int chromaBarLastX;
		private int hueBarLastX;
		/// <summary>
		/// One flag per range bar, all false at start.
		/// </summary>
		private bool[] fullRangeShown = new bool[3];
		private decimal lightModRange = 10m;
		private decimal chromaModRange = 10m;
		private decimal hueModRange = 15m;
		private decimal modRadiusFactor = 0.40m;
		private decimal lightModRadius = 4m;
		private decimal chromaModRadius = 4m;
		private decimal hueModRadius = 6m;
		private FileInfo currentFile;
		private DirectoryInfo currentDirectory;
		private string currentFileName = "";
		private Bitmap sourceBitmap;
		private frmImgTest.ColorRangeData undoRanges;
		private DirectoryInfo outputDirectory;
		private DoubleTriple undoShifts;
		private int undoLevels;
		private Bitmap undoBitmap;
		public System.Collections.ArrayList colorRangeHistory = new System.Collections.ArrayList();
		private double maxChroma = 150.0;
		private int maxChromaLeft = 150;
		private Decimal[] savedLightRange = new Decimal[2];
		private Decimal[] savedChromaRange = new Decimal[2];
		private decimal savedHueWidth = 0.0m;
		private FormHelper stepTips = new FormHelper();
		private bool showShiftStepTip = true;
		private bool isFormInitFinished;
		private bool[,] displayMask;
		private bool[,] editorMask;
		private MenuItem menuSaveShifts;
		private MenuItem menuFile;
		private MenuItem menuItem3;
		private bool ignoreUIEvents;
		private Button btnPreview;
		private Panel pnlPreviewAfter;
		private Label lblApplyEditHint;
		private Label lblPixelInfo;
		private Button btnAux1;
		private Panel pnlPreviewBefore;
		private Panel panel3;
		private Panel panelSeparator1;
		private Label lblLightCenter;
		private Label lblLightHigh;
		private Panel panelSeparator2;
		private Button btnAux2;
		private Label lblChromaLow;
		private Panel panelHighlight1;
		private ContextMenu maskContextMenu;
		private MenuItem menuLoadShifts;
		private ColorShiftSlider hueShiftSlider;
		private ColorShiftSlider chromaShiftSlider;
		private ColorShiftSlider lightShiftSlider;
        private ContextMenu lightRangeMenu;
		private MenuItem menuRevert;
		private ContextMenu chromaRangeMenu;
		private MenuItem menuItem6;
		private bool imageChanged;
		private System.Collections.ArrayList itemList = new System.Collections.ArrayList();
		private string[,] rangeCaptions = new string[3, 2];
		private InitHelperStages initStage;
		private System.Windows.Forms.Timer fadeInTimer;
		private Panel panelHighlight2;
		private TableLayoutPanel tableLayoutPanel1;
		private Bitmap licenseBitmap;
		private MenuItem menuResetEdges;
		private NumericUpDown nudLightFeatherHigh;
		private PictureBox pictureChromaBar;
		private NumericUpDown nudChromaCenter;
		private NumericUpDown nudChromaFeatherLow;
		private NumericUpDown nudChromaFeatherHigh;
		private PictureBox pictureHueBar;
		private CheckBox Preview;
		private NumericUpDown nudHueCenter;
		private NumericUpDown nudHueWidth;
		private Label lblChromaCenter;
		private NumericUpDown nudHueFeather;
		private Panel panelHighlight3;
		private TextBox txtFileName;
		private System.Timers.Timer saveCheckTimer;
		private System.Timers.Timer updateTimer1;
		private int arrowHotZone = 2;
		private int[] paneLefts = new int[3];
		private int[] paneTops = new int[3];
		private int[] paneWidths = new int[3];
		private int[] paneHeights = new int[3];
		private Label lblChromaHigh;
		private Label lblHueCenterWidth;
		private Label lblRightHeader;
		private Label lblLightSide;
		private MainMenu mainMenu1;
		private MenuItem menuItem8;
		private MenuItem menuItem9;
		private Button btnApplyEdit;
		private MenuItem menuItem10;
		private ImageAdjustDisplay previewDisplay;
		private FormPreview previewForm;
		private MenuItem menuItem11;
		private MenuItem menuItem12;
		private Label lblLightFeatherHigh;
		private MenuItem menuHelp;
		private MenuItem menuItem14;
		private MenuItem menuDemoPage;
		private MenuItem menuItem16;
		private MenuItem menuItem17;
		private Label lblLightFeatherLow;
		private Label lblChromaFeatherHigh;
		private Label lblChromaFeatherLow;
		private Label lblHueFeather;
		private Label lblChromaSide;
		private Label lblHueSide;
		private Label lblMessage;
		private Label lblLeftHeader;
		private Button btnUndo;
		private Button btnEditMask;
		private Label lblInfo1;
		private Label lblInfo2;
		private Label lblInfo3;
		private Label lblInfo4;
		private Label lblInfo5;
		private Label lblInfo6;
		private Label lblInfo7;
		private Label lblInfo8;
		private Label lblCaptionBefore;
		private Label lblCaptionAfter;
		private Label lblCaptionTop;
		private Label lblBusy;
		private Label lblApplyEdit;
		private Label lblUndo;
		private frmProcessingImage processingForm;
		private Panel panelMarker;
		private Label lblSave;
		private Label lblAux1;
		private MenuItem menuItem18;
		private MenuItem menuShowFullLightRange;
		private settings appSettings;
		/// <summary>
		/// The log file sits on the Desktop and is written only while a debugger is attached.
		/// </summary>
		private Logging.SimpleCsvFileLogger debugLog = new Logging.SimpleCsvFileLogger{Filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1077364313 ^ 1077349681)), IsEnabled = new bool?(Debugger.IsAttached)};
		private MenuItem menuHideFullLightRange;
		private bool imageSaved;
		private MenuItem menuItem21;
		private MenuItem menuItem22;
		private MenuItem menuItem23;
		private MenuItem menuShowFullChromaRange;
		private MenuItem menuExit;
		private MenuItem menuHideFullChromaRange;
		private MenuItem menuItem26;
		private MenuItem menuItem27;
		private ContextMenu hueRangeMenu;
		private MenuItem menuItem28;
		private MenuItem menuShowFullHueRange;
		private MenuItem menuHideFullHueRange;
		private MenuItem menuItem31;
		private MenuItem menuItem32;
		private MenuItem menuItem33;
		private MenuItem menuEdit;
		private MenuItem menuUndo;
		private MenuItem menuItem34;
		private MenuItem menuEditMask;
		private MenuItem menuClearMask;
		private MenuItem menuItem35;
		private MenuItem menuRangeHistory;
		private MenuItem menuSaveImage;
		private MenuItem menuItem36;
		private MenuItem menuFullRanges;
		private MenuItem menuToggleLightRange;
		private MenuItem menuToggleChromaRange;
		private MenuItem menuToggleHueRange;
		private MenuItem menuItem37;
		private MenuItem menuHideAllRanges;
		private MenuItem menu1;
		private MenuItem menuPreferences;
		private MenuItem menuDoubleImageDisp;
		private MenuItem menuStantardImageDisp;
		private Panel panelPickedColor;
		private Label lblIndicator;
		private Label lblSaveHint;
		private int layoutFormWidth;
		private int layoutFormHeight;
		/// <summary>
		/// Read and written from outside the form, so the init stage can be driven by other
		/// classes.
		/// </summary>
		public InitHelperStages InitStage
		{
			get
			{
				return this.initStage;
			}
			set
			{
				this.initStage = value;
			}
		}

		/// <summary>
		/// Loads up to three lines from a file under LocalApplicationData into row 0 of
		/// licenseBitmap. A missing file returns without touching the bitmap.
		/// </summary>
		private void LoadLicenseImage()
		{
			string text = this.lblAux1.Text;
			string str = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			char directorySeparatorChar = Path.DirectorySeparatorChar;
			string text2 = directorySeparatorChar.ToString();
			// Adds a trailing separator only when one is missing, so the path never gets a doubled
			// separator.
			if (str.Substring(str.Length - 1, 1) != text2)
			{
				str += text2;
			}
			// The folder and file name come from characters 0, 2 and 3 of lblAux1.Text. The text
			// must be at least four characters long, because this runs outside the try.
			string text3 = text.Substring(0, 1) + text.Substring(2, 1) + text.Substring(3, 1);
			string text4 = str + text3 + text2 + text3;
			if (!File.Exists(text4))
			{
				return;
			}
			byte[,,] pImage = new byte[3, 48, 48];
			try
			{
				StreamReader streamReader = File.OpenText(text4);
				text3 = streamReader.ReadLine();
				text3 = text3.Trim();
				// Only the first 48 characters are kept, to match the bitmap width. Encoding.ASCII
				// turns any non-ASCII character into '?'.
				for (int i = 0; i < ((text3.Length < 48) ? text3.Length : 48); i++)
				{
					pImage[2, i, 0] = Encoding.ASCII.GetBytes(text3.Substring(i, 1))[0];
				}
				string text5 = streamReader.ReadLine();
				text5 = text5.Trim();
				for (int j = 0; j < ((text5.Length < 48) ? text5.Length : 48); j++)
				{
					pImage[1, j, 0] = Encoding.ASCII.GetBytes(text5.Substring(j, 1))[0];
				}
				string text6 = streamReader.ReadLine();
				text6 = text6.Trim();
				for (int k = 0; k < ((text6.Length < 48) ? text6.Length : 48); k++)
				{
					pImage[0, k, 0] = Encoding.ASCII.GetBytes(text6.Substring(k, 1))[0];
				}
				imgUtil.set24ImgPixels(pImage, this.licenseBitmap);
				streamReader.Close();
			}
			catch                 {
			}
		}

		/// <summary>
		/// Reads row 0 of the license bitmap as three strings, one per colour channel. The verdict
		/// is recorded in pixel (47,47): dark green (0,100,0) means accepted and black means
		/// rejected. The file is written only when saveLicense is true and the key is accepted.
		/// </summary>
		private void CheckLicense(bool saveLicense)
		{
            string text = "";
			string text2 = "";
			string b = "";
			// Reads from a copy, so the SetPixel calls below never change the data being parsed.
			Bitmap bitmap = (Bitmap)this.licenseBitmap.Clone();
			for (int i = 0; i < bitmap.Width; i++)
			{
				Color pixel = bitmap.GetPixel(i, 0);
				// Zero bytes are skipped anywhere in the row, not just at the end, so unwritten
				// pixels add nothing.
				if (pixel.R != 0)
				{
					byte[] bytes = new byte[]
					{
						pixel.R
					};
					text2 += Encoding.ASCII.GetString(bytes);
				}
				if (pixel.G != 0)
				{
					byte[] bytes2 = new byte[]
					{
						pixel.G
					};
					text += Encoding.ASCII.GetString(bytes2);
				}
				if (pixel.B != 0)
				{
					byte[] bytes3 = new byte[]
					{
						pixel.B
					};
					b += Encoding.ASCII.GetString(bytes3);
				}
			}
			// The blue string must be exactly 15 characters. Anything else is rejected before any
			// parsing.
			if (b.Length != 15)
			{
				this.licenseBitmap.SetPixel(47, 47, Color.Black);
				return;
			}
			string text3 = "";
			int num = -1;
			// Builds 14 hex digits, each from a blue character and the one before it. The sign
			// alternates, starting with minus, and the result wraps into 0..15. For example, "3"
			// then "1" gives 1 - 3 = -2, which wraps to 14.
			for (int j = 1; j < 14 + 1; j++)
			{
				int num2 = Convert.ToInt16(b.Substring(j, 1), 16) + num * Convert.ToInt16(b.Substring(j - 1, 1), 16);
				if (num2 < 0)
				{
					num2 += 16;
				}
				if (num2 > 15)
				{
					num2 -= 16;
				}
				text3 += string.Format(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(354490925 >> 6 ^ 5557700), num2);
				num *= -1;
			}
			// Per-field offsets for the second check below. Indices 0, 2, 4 and 6 decode
			// characters, and 1, 3 and 5 decode numbers.
			int[] array = new int[]
			{
				15,
				51,
				26,
				62,
				37,
				73,
				48
			};
			bool flag = false;
			bool flag2 = false;
			bool flag3 = false;
			int num3 = -1;
			int num4 = -1;
			int num5 = -1;
			int num6 = -1;
			try
			{
				// Reads four two-digit hex fields from positions 0, 4, 8 and 12 of the derived
				// string.
				num3 = Convert.ToInt16(text3.Substring(0, 2), 16);
				num4 = Convert.ToInt16(text3.Substring(4, 2), 16);
				num5 = Convert.ToInt16(text3.Substring(8, 2), 16);
				num6 = Convert.ToInt16(text3.Substring(12, 2), 16);
				int[] array2 = new int[]
				{
					num6 * 3 - 64,
					num5 * 6 - 123
				};
				for (int k = 0; k < array2.Length; k++)
				{
					// Wraps each expected value into 0..255 so it can be compared with a two-digit
					// hex field.
					while (array2[k] < 0)
					{
						array2[k] += 256;
					}
					while (array2[k] > 255)
					{
						array2[k] -= 256;
					}
				}
				if (num4 == array2[0] && num3 == array2[1])
				{
					int num7 = num6 + 4;
					// For non-negative values these loops reduce to the 0..15 range of a single
					// hex digit.
					for (; num7 > 15; num7 -= 16)
					{
					}
					int num8 = num5 + 11;
					for (; num8 > 15; num8 -= 16)
					{
					}
					if (Convert.ToInt16(text3.Substring(10, 1), 16) == num7 && Convert.ToInt16(text3.Substring(6, 1), 16) == num8)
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
				int num9 = -1;
				int num10 = -1;
				int num11 = -1;
				try
				{
					num9 = Convert.ToInt16(text3.Substring(11, 1), 16);
					num10 = Convert.ToInt16(text3.Substring(7, 1), 16);
					num11 = Convert.ToInt16(text3.Substring(2, 2), 16);
					// Requires the digit at 11 to be 1..9 and the digit at 7 to be 0..9. The field
					// at 2 must equal their sum plus 125.
					flag2 = (num9 < 10 && num9 > 0 && num10 < 10 && num10 > -1 && num11 == num9 + num10 + 125);
				}
				catch (Exception)
				{
				}
			}
			if (flag & flag2)
			{
				try
				{
					int num12 = Convert.ToInt16(text3.Substring(10, 1), 16);
					int num13 = Convert.ToInt16(text3.Substring(6, 1), 16);
					int num14 = num6 + 4;
					for (; num14 > 15; num14 -= 16)
					{
					}
					int num15 = num5 + 11;
					for (; num15 > 15; num15 -= 16)
					{
					}
					flag3 = (num14 == num12 && num15 == num13);
				}
				catch (Exception)
				{
				}
			}
			if (flag & flag2 & flag3)
			{
				// Accepted by the first check. A call with saveLicense false only marks the pixel.
				this.licenseBitmap.SetPixel(47, 47, Color.FromArgb(0, 100, 0));
				if (!saveLicense)
				{
					return;
				}
				try
				{
					string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					string str = this.lblAux1.Text.Substring(0, 1) + this.lblAux1.Text.Substring(2, 1) + this.lblAux1.Text.Substring(3, 1);
					// Deletes any existing file, then writes the red, green and blue strings in
					// the order LoadLicenseImage reads them back.
					FileInfo fileInfo = new FileInfo(folderPath + B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1959290168 ^ -1959275666) + str + B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(163984670 ^ 164003000) + str);
					if (!Directory.Exists(folderPath + B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(163984670 ^ 164003000) + str))
					{
						Directory.CreateDirectory(folderPath + B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1037147957 ^ -1037162131) + str);
					}
					if (fileInfo.Exists)
					{
						fileInfo.Delete();
					}
					StreamWriter streamWriter = new StreamWriter(fileInfo.FullName, false);
					streamWriter.WriteLine(text2);
					streamWriter.WriteLine(text);
					streamWriter.WriteLine(b);
					streamWriter.Close();
				}
				catch (Exception)
				{
				}
				return;
			}
			// Second check, reached when the first fails. Any exception here, including a short
			// derived string, ends in the catch and rejects.
			try
			{
				string text4 = "";
				// Each hex pair minus its offset is wrapped into 0..255 and taken as a character.
				// For example, pair "7A" is 122, and 122 - 48 gives 74.
				int num16 = Convert.ToInt16(text3.Substring(12, 1), 16) * 16 + Convert.ToInt16(text3.Substring(13, 1), 16) - array[6];
				if (num16 < 0)
				{
					num16 += 256;
				}
				Convert.ToByte(num16);
				text4 += Convert.ToChar(num16).ToString();
				num16 = Convert.ToInt16(text3.Substring(8, 1), 16) * 16 + Convert.ToInt16(text3.Substring(9, 1), 16) - array[4];
				if (num16 < 0)
				{
					num16 += 256;
				}
				Convert.ToByte(num16);
				text4 += Convert.ToChar(num16).ToString();
				num16 = Convert.ToInt16(text3.Substring(4, 1), 16) * 16 + Convert.ToInt16(text3.Substring(5, 1), 16) - array[2];
				if (num16 < 0)
				{
					num16 += 256;
				}
				Convert.ToByte(num16);
				text4 += Convert.ToChar(num16).ToString();
				num16 = Convert.ToInt16(text3.Substring(0, 1), 16) * 16 + Convert.ToInt16(text3.Substring(1, 1), 16) - array[0];
				if (num16 < 0)
				{
					num16 += 256;
				}
				Convert.ToByte(num16);
				text4 += Convert.ToChar(num16).ToString();
				// Pads the green string so that Substring(0, 4) cannot throw.
				while (text.Length < 4)
				{
					text += B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(431386939 ^ 431387501);
				}
				// The four decoded characters must equal the first four green characters.
				if (text4 != text.Substring(0, 4))
				{
					this.licenseBitmap.SetPixel(47, 47, Color.Black);
					return;
				}
				num16 = Convert.ToInt16(text3.Substring(10, 1), 16) * 16 + Convert.ToInt16(text3.Substring(11, 1), 16) - array[5];
				if (num16 < 0)
				{
					num16 += 256;
				}
				Convert.ToByte(num16);
				string s = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-797888079 ^ -797870067);
				// The value is taken relative to the length of s. It must fall in 0..20 and be no
				// lower than appInfo.majorVersion.
				int num17 = num16 - s.Length;
				if (num17 < 0 || num17 > 20)
				{
					this.licenseBitmap.SetPixel(47, 47, Color.Black);
					return;
				}
				if (num17 < appInfo.majorVersion)
				{
					this.licenseBitmap.SetPixel(47, 47, Color.Black);
					return;
				}
				// Decodes the same hex pair as above, but with a different offset, and applies the
				// same 0..20 range.
				num16 = Convert.ToInt16(text3.Substring(10, 1), 16) * 16 + Convert.ToInt16(text3.Substring(11, 1), 16) - array[3];
				if (num16 < 0)
				{
					num16 += 256;
				}
				Convert.ToByte(num16);
				int num18 = num16 - s.Length;
				if (num18 < 0 || num18 > 20)
				{
					this.licenseBitmap.SetPixel(47, 47, Color.Black);
					return;
				}
				num16 = Convert.ToInt16(text3.Substring(2, 1), 16) * 16 + Convert.ToInt16(text3.Substring(3, 1), 16) - array[1];
				if (num16 < 0)
				{
					num16 += 256;
				}
				Convert.ToByte(num16);
				int num19 = num16 - s.Length;
				if (num19 < 0 || num19 > 20)
				{
					this.licenseBitmap.SetPixel(47, 47, Color.Black);
					return;
				}
				this.licenseBitmap.SetPixel(47, 47, Color.FromArgb(0, 100, 0));
				if (!saveLicense)
				{
					return;
				}
				string folderPath2 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				string str2 = this.lblAux1.Text.Substring(0, 1) + this.lblAux1.Text.Substring(2, 1) + this.lblAux1.Text.Substring(3, 1);
				FileInfo fileInfo2 = new FileInfo(folderPath2 + B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-301019191)) ^ 301037969) + str2 + B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1265138647 ^ -1265119857) + str2);
				if (!Directory.Exists(folderPath2 + B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-301019191)) ^ 301037969) + str2))
				{
					Directory.CreateDirectory(folderPath2 + B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1104458901 ^ 1893955264 ^ 825723891) + str2);
				}
				if (fileInfo2.Exists)
				{
					fileInfo2.Delete();
				}
				StreamWriter streamWriter2 = new StreamWriter(fileInfo2.FullName, false);
				streamWriter2.WriteLine(text2);
				streamWriter2.WriteLine(text);
				streamWriter2.WriteLine(b);
				streamWriter2.Close();
			}
			catch (Exception)
			{
				this.licenseBitmap.SetPixel(47, 47, Color.Black);
			}
		}

		public frmImgTest()
		{
            // Runs first, before settings are read or any control is built.
            this.DisableErrorReportingDialogs();
            this.appSettings = new settings();
            this.appSettings.read();
			this.InitializeComponent();
			this.Visible = false;
			this.imageDisplay = new ImageAdjustDisplay();
			// Sizes depend on the designer layout, so this must follow InitializeComponent.
			this.imageDisplay.setDisplaySize(this.pictureOriginal.Width, this.pictureOriginal.Height);

            this.pointColor = new byte[3];
			this.pointValues = new double[3];
			this.colorConverter = new colorConvert();
			// The range objects take their bar sizes, so they must be created after
			// InitializeComponent.
			this.lightnessRange = new ColorRange(rangeType.l_star, this.pictureLightBar.Width, this.pictureLightBar.Height);
			this.chromaRange = new ColorRange(rangeType.c_star, this.pictureChromaBar.Width, this.pictureChromaBar.Height);
			this.SetupRangeControls();
			this.hueRangeInfo = new hueRange(this.pictureHueBar.Width, this.pictureHueBar.Height);
			this.SetupHueRange();
			// All three shift sliders share one handler.
			this.lightShiftSlider.OnValueChange += new ColorShiftSlider.ValueChangeHandler(this.ShiftSlider_ValueChanged);
			this.chromaShiftSlider.OnValueChange += new ColorShiftSlider.ValueChangeHandler(this.ShiftSlider_ValueChanged);
			this.hueShiftSlider.OnValueChange += new ColorShiftSlider.ValueChangeHandler(this.ShiftSlider_ValueChanged);
			this.lightShiftSlider.setControlColors(new Color[]
			{
				Color.Black,
				Color.White
			});
			this.chromaShiftSlider.setSatSquares();
			// The bitmap must exist before LoadLicenseImage writes into it. Its 48x48 size matches
			// the 48-character line limit and the (47,47) marker pixel. The check passes false, so
			// startup never writes the license file.
			this.licenseBitmap = new Bitmap(48, 48, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			this.LoadLicenseImage();
			this.CheckLicense(false);
			this.UpdateLicenseState();
			// The hue shift spans -180..180, with the arrow values limited to -60..60.
			this.hueShiftSlider.SetMaxMinVal(-180, 180);
			this.hueShiftSlider.SetMaxMinArrowValues(-60, 60);
			// Attached before InitStepTips so that option changes raised during it are handled.
			// The request handler is attached only afterwards.
			this.stepTips.OnHelpFormOptionsChange += new FormHelper.HelpFormOptionsChangeHandler(this.stepTips_HelpFormOptionsChange);
			this.InitStepTips();
			this.stepTips.OnRequestHelpFormChange += new FormHelper.RequestHelpFormChangeHandler(this.stepTips_RequestHelpFormChange);
			this.menuDemoPage.Text = appInfo.GetDemoMenuCaption(true);
			this.ApplyDefaultSettings();
			// Replaces the array from the field initializer. Each of the three ranges gets a pair
			// of captions, at [i,0] and [i,1].
			this.rangeCaptions = new string[3, 2];
			this.rangeCaptions[0,0] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-195786647 ^ -1441750121 ^ 1581539454);
			this.rangeCaptions[1,0] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(357393677 + -1341687492) ^ -984312445);
			this.rangeCaptions[2,0] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1300020098 ^ 1300035488);
			this.rangeCaptions[0,1] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-257212098 ^ -257225378);
			this.rangeCaptions[1,1] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1265138647 ^ -1265121099);
			this.rangeCaptions[2,1] = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1045662305 - 945885221) ^ 99759834);
			// The progress handler is attached last, after all setup is done.
			this.imageDisplay.OnProgressUpdate += new ImageAdjustDisplay.ProgressUpdateHandler(this.imageDisplay_ProgressUpdate);
		}

	}

}
