/*
 * Handles the form's mask editing, its lightness, chroma and hue range settings with their
 * temporary "full range" view, feather (edge) resets, and a few layout and background helpers.
 * Range edits follow one order: write the numeric controls, call UpdateFeatherPositions, sync that
 * channel's slider or hue display, then call UpdateAdjustments so the preview uses the new values.
 * Full-range mode saves low/high (or hue width) into save slots before widening, and
 * fullRangeShown decides whether a later hide restores from them. The mask is held twice:
 * displayMask sized to the displayed image for the preview, and editorMask at FrmMask's own size
 * for the next edit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.Reflection;

namespace SelectiveColorAdjust
{
public partial class frmImgTest : Form
{
	/// <summary>
	/// One snapshot of the range controls: lightness (l) and chroma (c) as low, mid, high plus a
	/// feather width below and above, and hue as center, half-width and feather. The two copy
	/// methods move only these decimals; selectedRangeImage, clickedColor and rangeType are not
	/// touched by them.
	/// </summary>
	public class ColorRangeData{
		public decimal lRange_low;
		public decimal lRange_mid;
		public decimal lRange_high;
		public decimal lRange_tranLow;
		public decimal lRange_tranHigh;
		public decimal cRange_low;
		public decimal cRange_mid;
		public decimal cRange_high;
		public decimal cRange_tranLow;
		public decimal cRange_tranHigh;
		public decimal hRange_val;
		public decimal hRange_plusMinus;
		public decimal hRange_trans;
		public Bitmap selectedRangeImage;
		public Color clickedColor;
		public RangeFromPoint rangeType;

		/// <summary>
		/// Reads just the thirteen editable values; the outer-bound controls are not read because
		/// SetColorRangeToForm derives them.
		/// </summary>
		public void GetColorRangeFromForm(frmImgTest frm){
			this.lRange_low       = frm.nudLightLow.Value;
			this.lRange_mid       = frm.nudLightCenter.Value;
			this.lRange_high      = frm.nudLightHigh.Value;
			this.lRange_tranLow   = frm.nudLightFeatherLow.Value;
			this.lRange_tranHigh  = frm.nudLightFeatherHigh.Value;
			this.cRange_low       = frm.nudChromaLow.Value;
			this.cRange_mid       = frm.nudChromaCenter.Value;
			this.cRange_high      = frm.nudChromaHigh.Value;
			this.cRange_tranLow   = frm.nudChromaFeatherLow.Value;
			this.cRange_tranHigh  = frm.nudChromaFeatherHigh.Value;
			this.hRange_val       = frm.nudHueCenter.Value;
			this.hRange_plusMinus = frm.nudHueWidth.Value;
			this.hRange_trans     = frm.nudHueFeather.Value;
		}

		/// <summary>
		/// Every value must lie within its control's Minimum and Maximum, since assigning a
		/// NumericUpDown Value outside them throws ArgumentOutOfRangeException.
		/// </summary>
		public void SetColorRangeToForm(frmImgTest frm){
			frm.nudLightLow.Value  = this.lRange_low;
			frm.nudLightCenter.Value  = this.lRange_mid;
			frm.nudLightHigh.Value  = this.lRange_high;
			frm.nudLightFeatherLow.Value  = this.lRange_tranLow;
			frm.nudLightFeatherHigh.Value = this.lRange_tranHigh;
			// Outer bounds come from the control values just written, so low and feather must be
			// set first. Example: low 20, feather low 10 gives outer low 10; high 90 plus feather
			// high 10 gives outer high 100.
			frm.nudLightOuterLow.Value   = frm.nudLightLow.Value - frm.nudLightFeatherLow.Value;
			frm.nudLightOuterHigh.Value  = frm.nudLightHigh.Value + frm.nudLightFeatherHigh.Value;
			frm.nudChromaLow.Value  = this.cRange_low;
			frm.nudChromaCenter.Value  = this.cRange_mid;
			frm.nudChromaHigh.Value  = this.cRange_high;
			frm.nudChromaFeatherLow.Value  = this.cRange_tranLow;
			frm.nudChromaFeatherHigh.Value = this.cRange_tranHigh;
			frm.nudChromaOuterLow.Value   = frm.nudChromaLow.Value - frm.nudChromaFeatherLow.Value;
			frm.nudChromaOuterHigh.Value  = frm.nudChromaHigh.Value + frm.nudChromaFeatherHigh.Value;
			frm.nudHueCenter.Value  = this.hRange_val;
			frm.nudHueWidth.Value  = this.hRange_plusMinus;
			frm.nudHueFeather.Value  = this.hRange_trans;
		}


		/// <summary>
		/// Low fields and hue center are left at decimal zero, so a fresh instance means lightness
		/// and chroma 0 to 100 centered at 50 with feathers of 10, and hue 0 plus or minus 10 with
		/// a feather of 10.
		/// </summary>
		public ColorRangeData()
		{
			this.lRange_mid      = new decimal(50);
			this.lRange_high     = new decimal(100);
			this.lRange_tranLow  = new decimal(10);
			this.lRange_tranHigh = new decimal(10);
			this.cRange_mid      = new decimal(50);
			this.cRange_high     = new decimal(100);
			this.cRange_tranLow  = new decimal(10);
			this.cRange_tranHigh = new decimal(10);
			this.hRange_plusMinus = new decimal(10);
			this.hRange_trans    = new decimal(10);
			this.clickedColor = Color.Black;
		}
	}

	/// <summary>
	/// Plain holder of three doubles with no behaviour of its own.
	/// </summary>
	private class DoubleTriple
	{
		public double LRY;
		public double CRY;
		public double HRY;
	}

	public enum DragItem
	{
		Nothing = 0,
		LeftLimit = 10,
		Center = 11,
		RightLimit = 12
	}
	public enum HueDragItem
	{
		Nothing = 0,
		LeftLimit = 1,
		MainWindow = 2,
		RightLimit = 3
	}

	/// <summary>
	/// Stages are ordered numbers; frmImgTest_Activated compares against QuickStartGuideVisitedNow
	/// and moves to StepsShown once an image exists.
	/// </summary>
	public enum InitHelperStages
	{
		SplashNotShownYet = 0,
		SplashShown = 1,
		QuickStartGuideBeingShown = 20,
		QuickStartGuideShown = 30,
		QuickStartGuideVisitedNow = 40,
		StepsShown = 50
	}

	/// <summary>
	/// With no source image nothing changes and the old masks stay.
	/// </summary>
	private void CreateEmptyMask()
	{
		//make a new mask, same size as the image:
		if (sourceBitmap == null)
		{
			return;
		}
		// A new bool array is all false, so no displayed pixel starts masked; the editor copy is
		// dropped so the next edit starts empty.
		displayMask = new bool[imageDisplay.imgDisplayedW, imageDisplay.imgDisplayedH];
		editorMask = null;
	}

	/// <summary>
	/// Runs FrmMask modally. On cancel the existing masks stay as they were; on OK the brush shape
	/// and size are kept so the next edit opens with them, and the mask is either removed or copied
	/// back at two sizes.
	/// </summary>
	private void EditMask()
	{
		FrmMask maskEditor = new FrmMask(this.sourceBitmap, this.editorMask);
		maskEditor.SetNewBrushShape(this.maskBrushShape);
		maskEditor.SetNewBrushSize(this.maskBrushSize);
		maskEditor.ShowDialog();
		// The wait cursor is set before the result is checked; both branches put back the default
		// cursor.
		this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
		if (!maskEditor.isOk())
		{
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
		else
		{
			this.maskBrushShape = maskEditor.GetBrushShape();
			this.maskBrushSize = maskEditor.GetBrushSize();
			if (maskEditor.IsClear())
			{
				this.imageDisplay.SetMask(null);
				this.displayMask = null;
				this.editorMask = null;
				this.btnClearMask.Enabled = false;
				this.menuClearMask.Enabled = false;
				this.SetMaskContextMenus(false);
			}
			else
			{
				// One copy is resampled to the displayed image size for the preview; the other
				// keeps the editor's own size and is handed back to FrmMask on the next edit.
				this.displayMask = maskEditor.GetMask(this.imageDisplay.imgDisplayedW, this.imageDisplay.imgDisplayedH);
				this.imageDisplay.SetMask(this.displayMask);
				this.editorMask = maskEditor.GetMask();
				this.btnClearMask.Enabled = true;
				this.menuClearMask.Enabled = true;
				this.SetMaskContextMenus(true);
			}
			// Images are refreshed before adjustments are recomputed with the new mask.
			this.imageDisplay.updateImages();
			this.UpdateAdjustments();
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
		// A form shown with ShowDialog is not disposed on closing, so it is disposed here after
		// its results have been read.
		maskEditor.Dispose();
	}

	/// <summary>
	/// Leaves the same state as clearing inside the editor: no mask, clear commands disabled, mask
	/// context menus detached.
	/// </summary>
	private void ClearMask()
	{
		this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
		this.imageDisplay.SetMask(null);
		this.displayMask = null;
		this.editorMask = null;
		this.imageDisplay.updateImages();
		this.UpdateAdjustments();
		this.Cursor = System.Windows.Forms.Cursors.Default;
		this.btnClearMask.Enabled = false;
		this.menuClearMask.Enabled = false;
		this.SetMaskContextMenus(false);
	}

	private void EditMaskButton_Click(object sender, System.EventArgs e)
	{
		this.EditMask();
	}

	private void IgnoredEvent1(object sender, System.EventArgs e)
	{
	}

	private void EditMaskMenu_Click(object sender, System.EventArgs e)
	{
		this.EditMask();
	}

	/// <summary>
	/// Any exception while opening the page is swallowed, so a failure has no visible effect.
	/// </summary>
	private void DemoPage_Click(object sender, System.EventArgs e)
	{
		try
		{
			appInfo.GotoFensatorPage(appInfo.FensatorUrls.FensatorDemo);
		}
		catch
		{
		}
	}

	private void RunAction_Click(object sender, System.EventArgs e)
	{
	}

	private void ClearMaskMenu_Click(object sender, System.EventArgs e)
	{
		this.ClearMask();
	}

	private void ClearMaskButton_Click(object sender, System.EventArgs e)
	{
		this.ClearMask();
	}

	/// <summary>
	/// The mask context menu is attached to the edit button and effect map only while a mask
	/// exists.
	/// </summary>
	private void SetMaskContextMenus(bool hasMask)
	{
		if (hasMask)
		{
			btnEditMask.ContextMenu = maskContextMenu;
			pictureEffectMap.ContextMenu = maskContextMenu;
		}
		else
		{
			btnEditMask.ContextMenu = null;
			pictureEffectMap.ContextMenu = null;
		}
	}

	/// <summary>
	/// Loads each channel's modification range from the settings, derives its radius by scaling
	/// with modRadiusFactor (for instance range 10 with a factor of 1.5 gives 15), and gives both
	/// feather sides of lightness and chroma the same edge value.
	/// </summary>
	private void ApplyDefaultSettings()
	{
		this.lightModRange = (decimal)this.appSettings.lDefaultPlusMinus;
		this.chromaModRange = (decimal)this.appSettings.cDefaultPlusMinus;
		this.hueModRange = (decimal)this.appSettings.hDefaultPlusMinus;
		// Widths are scaled by the shared factor and rounded to whole numbers. Convert.ToInt32 rounds
		// halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
		this.lightModRadius = System.Convert.ToInt32(this.lightModRange * this.modRadiusFactor);
		this.chromaModRadius = System.Convert.ToInt32(this.chromaModRange * this.modRadiusFactor);
		this.hueModRadius = System.Convert.ToInt32(this.hueModRange * this.modRadiusFactor);
		this.nudLightFeatherLow.Value = this.appSettings.lEdge;
		this.nudLightFeatherHigh.Value = this.appSettings.lEdge;
		this.nudChromaFeatherLow.Value = this.appSettings.cEdge;
		this.nudChromaFeatherHigh.Value = this.appSettings.cEdge;
		this.nudHueFeather.Value = this.appSettings.hEdge;
		// Feather markers are repositioned after the feather values change so they match.
		this.UpdateFeatherPositions();
	}

	private void IgnoredEvent2(object sender, System.EventArgs e)
	{
	}

	private void IgnoredEvent3(object sender, System.EventArgs e)
	{
	}

	/// <summary>
	/// Every numeric control of a channel and that channel's bar picture share one menu, so a
	/// right-click anywhere in the group offers the same reset and range items.
	/// </summary>
	private void AssignEdgeContextMenus()
	{
		this.nudLightFeatherLow.ContextMenu = this.lightRangeMenu;
		this.nudLightFeatherHigh.ContextMenu = this.lightRangeMenu;
		this.nudLightOuterLow.ContextMenu = this.lightRangeMenu;
		this.nudLightLow.ContextMenu = this.lightRangeMenu;
		this.nudLightHigh.ContextMenu = this.lightRangeMenu;
		this.nudLightOuterHigh.ContextMenu = this.lightRangeMenu;
		this.nudLightCenter.ContextMenu = this.lightRangeMenu;
		this.pictureLightBar.ContextMenu = this.lightRangeMenu;
		this.nudChromaFeatherLow.ContextMenu = this.chromaRangeMenu;
		this.nudChromaFeatherHigh.ContextMenu = this.chromaRangeMenu;
		this.nudChromaOuterLow.ContextMenu = this.chromaRangeMenu;
		this.nudChromaLow.ContextMenu = this.chromaRangeMenu;
		this.nudChromaHigh.ContextMenu = this.chromaRangeMenu;
		this.nudChromaOuterHigh.ContextMenu = this.chromaRangeMenu;
		this.nudChromaCenter.ContextMenu = this.chromaRangeMenu;
		this.pictureChromaBar.ContextMenu = this.chromaRangeMenu;
		this.nudHueFeather.ContextMenu = this.hueRangeMenu;
		this.nudHueWidth.ContextMenu = this.hueRangeMenu;
		this.nudHueCenter.ContextMenu = this.hueRangeMenu;
		this.pictureHueBar.ContextMenu = this.hueRangeMenu;
	}

	/// <summary>
	/// Default edge widths come from a new FormPrefs: index 0 for lightness, 1 for chroma, 2 for
	/// hue, so the array needs at least three entries. Feathers are written first, markers moved
	/// once, then each chosen channel's display is synced (lightness to the input slider, chroma to
	/// the output slider, hue to its display) before a single UpdateAdjustments.
	/// </summary>
	private void ResetEdges(bool lum, bool chroma, bool hue)
	{
		checked
		{
			FormPrefs prefsForm = new FormPrefs();
			int[] edgeVals = prefsForm.GetEdgeVals();
			if (lum)
			{
				this.nudLightFeatherLow.Value = edgeVals[0];
				this.nudLightFeatherHigh.Value = edgeVals[0];
			}
			if (chroma)
			{
				this.nudChromaFeatherLow.Value = edgeVals[1];
				this.nudChromaFeatherHigh.Value = edgeVals[1];
			}
			if (hue)
			{
				this.nudHueFeather.Value = edgeVals[2];
			}
			this.UpdateFeatherPositions();
			if (lum)
			{
				this.SetInputRangeSliderValues();
			}
			if (chroma)
			{
				this.SetOutputRangeSliderValues();
			}
			if (hue)
			{
				this.UpdateHueDisplay();
			}
			this.UpdateAdjustments();
		}
	}

	/// <summary>
	/// The reset handlers differ only in which channels they pass; each of the several "all"
	/// handlers resets all three.
	/// </summary>
	private void ResetLumEdges_Click(object sender, System.EventArgs e)
	{
		this.ResetEdges(true, false, false);
	}

	private void ResetAllEdges_Click(object sender, System.EventArgs e)
	{
		this.ResetEdges(true, true, true);
	}

	private void ResetChromaEdges_Click(object sender, System.EventArgs e)
	{
		this.ResetEdges(false, true, false);
	}

	private void ResetAllEdges2_Click(object sender, System.EventArgs e)
	{
		this.ResetEdges(true, true, true);
	}

	private void ResetHueEdges_Click(object sender, System.EventArgs e)
	{
		this.ResetEdges(false, false, true);
	}

	private void ResetAllEdges3_Click(object sender, System.EventArgs e)
	{
		this.ResetEdges(true, true, true);
	}

	private void ShowLumRange_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(0, true);
	}

	/// <summary>
	/// Chooses column 0 of the caption table when a range is at normal width and column 1 when it
	/// is shown full. This method keeps its own local table while SetFullRange reads rangeCaptions,
	/// so caption changes belong in both.
	/// </summary>
	private void UpdateRangeMenuTexts()
	{
		checked
		{
			string[,] captions;
			captions = new string[3, 2]
			{
				{
					"Show lower s<= range",
					"Show hues range"
				},
				{
					"Show upper s<= range",
					"Show cyan-reds range"
				},
				{
					"Show lum mid-range: Light<=>Dark",
					"Show center-brightness range"
				}
			};
			if (!this.fullRangeShown[0])
			{
				menuToggleLightRange.Text = captions[0,0];
			}
			else
			{
				menuToggleLightRange.Text = captions[0,1];
			}
			if (!this.fullRangeShown[1])
			{
				menuToggleChromaRange.Text = captions[1,0];
			}
			else
			{
				menuToggleChromaRange.Text = captions[1,1];
			}
			if (!this.fullRangeShown[2])
			{
				menuToggleHueRange.Text = captions[2,0];
			}
			else
			{
				menuToggleHueRange.Text = captions[2,1];
			}
			// "Hide all" is enabled exactly when at least one range is shown full.
			menuHideAllRanges.Enabled = fullRangeShown[0] || fullRangeShown[1] || fullRangeShown[2];
		}
	}

	/// <summary>
	/// Saves the current low and high, then widens to the control limits. Calling it while already
	/// full would save the limits themselves, so a later restore would stay full; the show item is
	/// disabled while full, which keeps that from the menu.
	/// </summary>
	private void ShowFullLumRange()
	{
		this.fullRangeShown[0] = true;
		this.savedLightRange[0] = this.nudLightLow.Value;
		this.savedLightRange[1] = this.nudLightHigh.Value;
		this.nudLightLow.Value = this.nudLightLow.Minimum;
		this.nudLightHigh.Value = this.nudLightHigh.Maximum;
		this.fullRangeShown[0] = true;
		this.menuShowFullLightRange.Enabled = false;
		this.menuHideFullLightRange.Enabled = true;
		this.UpdateFeatherPositions();
		this.SetInputRangeSliderValues();
		this.UpdateAdjustments();
		this.fullRangeShown[0] = true;
		this.UpdateRangeMenuTexts();
	}

	private void ShowFullChromaRange()
	{
		checked
		{
			this.fullRangeShown[1] = true;
			this.savedChromaRange[0] = this.nudChromaLow.Value;
			this.savedChromaRange[1] = this.nudChromaHigh.Value;
			this.nudChromaLow.Value = this.nudChromaLow.Minimum;
			this.nudChromaHigh.Value = this.nudChromaHigh.Maximum;
			this.fullRangeShown[1] = true;
			this.menuShowFullChromaRange.Enabled = false;
			this.menuHideFullChromaRange.Enabled = true;
			this.UpdateFeatherPositions();
			this.SetOutputRangeSliderValues();
			this.UpdateAdjustments();
			this.fullRangeShown[1] = true;
			this.UpdateRangeMenuTexts();
		}
	}

	/// <summary>
	/// Hue has only a width to widen; its center stays where it is.
	/// </summary>
	private void ShowFullHueRange()
	{
		this.fullRangeShown[2] = true;
		this.savedHueWidth = this.nudHueWidth.Value;
		this.nudHueWidth.Value = this.nudHueWidth.Maximum;
		this.fullRangeShown[2] = true;
		this.menuShowFullHueRange.Enabled = false;
		this.menuHideFullHueRange.Enabled = true;
		this.UpdateHueDisplay();
		this.UpdateAdjustments();
		this.fullRangeShown[2] = true;
		this.UpdateRangeMenuTexts();
	}

	private void HideLumRange_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(0, false);
	}

	/// <summary>
	/// Does nothing unless lightness is shown full. With restore false the flag and menus are reset
	/// but the widened low and high stay on the controls.
	/// </summary>
	private void EndFullLumRange(bool restore)
	{
		if (fullRangeShown[0])
		{
			this.fullRangeShown[0] = false;
			this.menuShowFullLightRange.Enabled = true;
			this.menuHideFullLightRange.Enabled = false;
			if (restore)
			{
				this.nudLightLow.Value = this.savedLightRange[0];
				this.nudLightHigh.Value = this.savedLightRange[1];
				this.UpdateFeatherPositions();
				this.SetInputRangeSliderValues();
				this.UpdateAdjustments();
			}
			this.UpdateRangeMenuTexts();
		}
	}

	/// <summary>
	/// Same rule as the lightness version, for chroma.
	/// </summary>
	private void EndFullChromaRange(bool restore)
	{
		if (fullRangeShown[1])
		{
			this.fullRangeShown[1] = false;
			this.menuShowFullChromaRange.Enabled = true;
			this.menuHideFullChromaRange.Enabled = false;
			if (restore)
			{
				this.nudChromaLow.Value = this.savedChromaRange[0];
				this.nudChromaHigh.Value = this.savedChromaRange[1];
				this.UpdateFeatherPositions();
				this.SetOutputRangeSliderValues();
				this.UpdateAdjustments();
			}
			this.UpdateRangeMenuTexts();
		}
	}

	/// <summary>
	/// Same rule as the lightness version, restoring only the hue width.
	/// </summary>
	private void EndFullHueRange(bool restore)
	{
		if (fullRangeShown[2])
		{
			this.fullRangeShown[2] = false;
			this.menuShowFullHueRange.Enabled = true;
			this.menuHideFullHueRange.Enabled = false;
			if (restore)
			{
				this.nudHueWidth.Value = this.savedHueWidth;
				this.UpdateHueDisplay();
				this.UpdateAdjustments();
			}
			this.UpdateRangeMenuTexts();
		}
	}

	private void ShowChromaRange_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(1, true);
	}

	private void HideChromaRange_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(1, false);
	}

	private void HideHueRange_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(2, false);
	}

	private void ShowHueRange_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(2, true);
	}

	private void ResetLumEdges2_Click(object sender, System.EventArgs e)
	{
		this.ResetEdges(true, false, false);
	}

	private void ResetChromaEdges2_Click(object sender, System.EventArgs e)
	{
		this.ResetEdges(false, true, false);
	}

	private void ResetHueEdges2_Click(object sender, System.EventArgs e)
	{
		this.ResetEdges(false, false, true);
	}

	private void ResetAllEdges4_Click(object sender, System.EventArgs e)
	{
		this.ResetEdges(true, true, true);
	}

	/// <summary>
	/// Each toggle inverts that channel's current flag, so it shows full when normal and restores
	/// when full.
	/// </summary>
	private void ToggleLumRange_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(0, !this.fullRangeShown[0]);
	}

	private void ToggleChromaRange_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(1, !this.fullRangeShown[1]);
	}

	private void ToggleHueRange_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(2, !this.fullRangeShown[2]);
	}

	/// <summary>
	/// Index 3 means all three channels; only the ones currently full are restored.
	/// </summary>
	private void HideAllRanges_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(3, false);
	}

	private void IgnoredEvent4(object sender, System.EventArgs e)
	{

	}

	/// <summary>
	/// Invalidates the form area covered by the before-preview panel, and Update paints it right
	/// away instead of waiting for the message queue.
	/// </summary>
	private void RefreshPanel()
	{
		Invalidate(new Rectangle(pnlPreviewBefore.Location, pnlPreviewBefore.Size));
		Update();
	}

	private void IgnoredEvent5(object sender, System.EventArgs e)
	{

	}

	/// <summary>
	/// rangeIndex 0 is lightness, 1 chroma, 2 hue and 3 all. Showing saves and widens every chosen
	/// channel whatever its flag; hiding restores only chosen channels whose flag is set. Example:
	/// SetFullRange(3, false) with only chroma full restores chroma, clears all three flags and
	/// disables "hide all". Any other index changes no range but still runs UpdateAdjustments.
	/// </summary>
	private void SetFullRange(int rangeIndex, bool showFull)
	{
		if (showFull)
		{

			checked
			{
				if (rangeIndex == 0 || rangeIndex == 3)
				{
					this.savedLightRange[0] = this.nudLightLow.Value;
					this.savedLightRange[1] = this.nudLightHigh.Value;
					this.nudLightLow.Value = this.nudLightLow.Minimum;
					this.nudLightHigh.Value = this.nudLightHigh.Maximum;
					this.UpdateFeatherPositions();
					this.SetInputRangeSliderValues();
				}
				if (rangeIndex == 1 || rangeIndex == 3)
				{
					this.savedChromaRange[0] = this.nudChromaLow.Value;
					this.savedChromaRange[1] = this.nudChromaHigh.Value;
					this.nudChromaLow.Value = this.nudChromaLow.Minimum;
					this.nudChromaHigh.Value = this.nudChromaHigh.Maximum;
					this.UpdateFeatherPositions();
					this.SetOutputRangeSliderValues();
				}
				if (rangeIndex == 2 || rangeIndex == 3)
				{
					this.savedHueWidth = this.nudHueWidth.Value;
					this.nudHueWidth.Value = this.nudHueWidth.Maximum;
					this.UpdateHueDisplay();
				}
				this.UpdateAdjustments();
			}
		}
		else
		{
			// Only a range shown at full width is restored from its save slot.
			if ((rangeIndex == 0 || rangeIndex == 3) && this.fullRangeShown[0])
			{
				this.nudLightLow.Value = this.savedLightRange[0];
				this.nudLightHigh.Value = this.savedLightRange[1];
				this.UpdateFeatherPositions();
				this.SetInputRangeSliderValues();
			}
			if ((rangeIndex == 1 || rangeIndex == 3) && this.fullRangeShown[1])
			{
				this.nudChromaLow.Value = this.savedChromaRange[0];
				this.nudChromaHigh.Value = this.savedChromaRange[1];
				this.UpdateFeatherPositions();
				this.SetOutputRangeSliderValues();
			}
			if ((rangeIndex == 2 || rangeIndex == 3) && this.fullRangeShown[2])
			{
				this.nudHueWidth.Value = this.savedHueWidth;
				this.UpdateHueDisplay();
			}
			this.UpdateAdjustments();
		}

		checked
		{
			if (rangeIndex == 0 || rangeIndex == 3)
			{
				// Column 1 of rangeCaptions is used while the range is full, column 0 while
				// normal.
				int captionIndex = showFull ? 1 : 0;
				this.menuToggleLightRange.Text = this.rangeCaptions[0, captionIndex];
				this.menuShowFullLightRange.Enabled = !showFull;
				this.menuHideFullLightRange.Enabled = showFull;
			}
			if (rangeIndex == 1 || rangeIndex == 3)
			{
				int captionIndex = showFull ? 1 : 0;
				this.menuToggleChromaRange.Text = this.rangeCaptions[1, captionIndex];
				this.menuShowFullChromaRange.Enabled = !showFull;
				this.menuHideFullChromaRange.Enabled = showFull;
			}
			if (rangeIndex == 2 || rangeIndex == 3)
			{
				int captionIndex = showFull ? 1 : 0;
				this.menuToggleHueRange.Text = this.rangeCaptions[2, captionIndex];
				this.menuShowFullHueRange.Enabled = !showFull;
				this.menuHideFullHueRange.Enabled = showFull;
			}
			// Sets the flag of the chosen channel, or of all three for index 3.
			int channel = 0;
			while (channel < 3)
			{
				if (channel == rangeIndex || rangeIndex == 3)
				{
					this.fullRangeShown[channel] = showFull;
				}
				channel++;
			}
			this.menuHideAllRanges.Enabled = this.fullRangeShown[0] || this.fullRangeShown[1] || this.fullRangeShown[2];
		}
	}

	/// <summary>
	/// While no original image is loaded and step-by-step help is on, each activation after the
	/// quick start guide was visited shows the quick tips. Once an image exists the stage jumps to
	/// StepsShown and the handler unsubscribes itself, so it no longer runs.
	/// </summary>
	private void frmImgTest_Activated(object sender, System.EventArgs e)
	{
		if (imageDisplay.getImg(imgType.origBmp) == null)
		{
			if (appSettings != null && !appSettings.doNotShowStepByStepHelp)
			{
				appInfo.LogDebug("frmImgTest_Activated InitStage= " + InitStage.ToString());
				if (InitStage == InitHelperStages.QuickStartGuideVisitedNow)
				{
					showQuickTips();
				}
			}
		}
		else
		{
			this.InitStage = InitHelperStages.StepsShown;
			try
			{
				this.Activated -= this.frmImgTest_Activated;
			}
			catch
			{
			}
		}
	}

	private void IgnoredEvent6(object sender, System.EventArgs e)
	{
	}

	/// <summary>
	/// Records the bounds of the three picture panes once; later calls return at once. Unlike
	/// StoreBackgroundLayout it does not record the form size, and whichever of the two runs first
	/// sets layoutStored.
	/// </summary>
	private void CaptureBackgroundLayout(object sender, EventArgs e)
	{
		if (layoutStored)
		{
			return;
		}

		PictureBox[] pictures = new PictureBox[] { pictureOriginal, pictureEffectMap, pictureResult };
		for (int i = 0; i < pictures.Length; i++)
		{
			paneLefts[i] = pictures[i].Left;
			paneTops[i] = pictures[i].Top;
			paneWidths[i] = pictures[i].Width;
			paneHeights[i] = pictures[i].Height;
		}
		layoutStored = true;
	}

	/// <summary>
	/// Returns early until a layout is stored. The factors are the current form size over the
	/// stored one, so a stored width of 800 and a current width of 1200 give a width factor of 1.5.
	/// </summary>
	private void ComputeResizeFactors()
	{
		int w_after = this.Width;
		int h_after = this.Height;

		if (!layoutStored)
		{
			return;
		}
		int firstLeft = paneLefts[0];
		int storedWidth = layoutFormWidth;
		int thirdLeft = paneLefts[2];
		int thirdWidth = paneWidths[2];
		double wFactor = (double)w_after / (double)storedWidth;
		double hFactor = (double)h_after / (double)layoutFormHeight;
	}

	/// <summary>
	/// Pane order is original, effect map, result, matching indices 0 to 2 of the pane arrays.
	/// Unlike CaptureBackgroundLayout this always overwrites and also stores the form size that
	/// ComputeResizeFactors divides by.
	/// </summary>
	private void StoreBackgroundLayout()
	{
		if(pictureOriginal == null || pictureEffectMap == null || pictureResult == null)
		{
			return;
		}
		List<PictureBox> pictures = new List<PictureBox>();
		pictures.Add(pictureOriginal);
		pictures.Add(pictureEffectMap);
		pictures.Add(pictureResult);

		for (int i = 0; i < pictures.Count; i++)
		{
			paneWidths[i] = pictures[i].Width;
			paneHeights[i] = pictures[i].Height;
			paneLefts[i] = pictures[i].Left;
			paneTops[i] = pictures[i].Top;
		}
		layoutFormWidth = this.Width;
		layoutFormHeight = this.Height;
		layoutStored = true;
	}


	/// <summary>
	/// The previous background image is disposed before it is replaced or removed; when loading
	/// fails the current background is left in place.
	/// </summary>
	private void SetCheckeredBackground(bool show)
	{
		if (show)
		{
			Image img = LoadEmbeddedImage(@"facls.Resources.checkered_pattern_24x24.png");
			if (img != null)
			{
				if (pictureOriginal.BackgroundImage != null) { pictureOriginal.BackgroundImage.Dispose(); }
				pictureOriginal.BackgroundImage = img;
			}
		}
		else
		{
			if (pictureOriginal.BackgroundImage != null) { pictureOriginal.BackgroundImage.Dispose(); }
			pictureOriginal.BackgroundImage = null;
		}
	}

	/// <summary>
	/// Finds the first manifest resource whose name contains namePart (an ordinal, case-sensitive
	/// match) and returns null when none matches or its stream is missing.
	/// </summary>
	private Image LoadEmbeddedImage(string namePart)
	{
		var assembly = System.Reflection.Assembly.GetExecutingAssembly();

		var resourceName = assembly.GetManifestResourceNames()
			.FirstOrDefault(x => x.Contains(namePart));

		if (resourceName != null)
		{
			using (var stream = assembly.GetManifestResourceStream(resourceName))
			{
				if (stream != null)
				{
					// A copy is returned, since an image loaded from a stream needs that stream
					// to stay open and the stream is disposed here.
					using (Image loaded = Image.FromStream(stream))
					{
						return new Bitmap(loaded);
					}
				}
			}
		}

		return null;
	}

	private void IgnoredPaint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
	}

	/// <summary>
	/// Only moves the stage; the quick tips appear on the next activation while no image is loaded.
	/// </summary>
	private void QuickStartGuide_Click(object sender, System.EventArgs e)
	{ 
		InitStage = InitHelperStages.QuickStartGuideVisitedNow;
	}

	/// <summary>
	/// The message appears only when step-by-step help is turned off, and closing is never
	/// cancelled.
	/// </summary>
	private void frmImgTest_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
		if (appSettings.doNotShowStepByStepHelp)
		{
			MessageBox.Show("Happy editing!", appInfo.appName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}
}
}
