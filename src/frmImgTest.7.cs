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
	/// Snapshot of one full set of range settings: lightness and colour strength each as
	/// low/mid/high with two soft edges, and hue as a value, a plus-minus width and one edge. It
	/// copies values to and from the form's controls.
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
		/// Copies only the numbers. The image, the colour and the range type are left as they were.
		/// </summary>
		public void GetColorRangeFromForm(frmImgTest frm){
			this.lRange_low       = frm.CIwK9PSqlj.Value;
			this.lRange_mid       = frm.a0yKu7efew.Value;
			this.lRange_high      = frm.nkWKACsPfs.Value;
			this.lRange_tranLow   = frm.xvjKyMt6xJ.Value;
			this.lRange_tranHigh  = frm.KZWK3fmwKW.Value;
			this.cRange_low       = frm.aECgzD3ahR.Value;
			this.cRange_mid       = frm.mCT5gVuQ8M.Value;
			this.cRange_high      = frm.t7D53BOhGL.Value;
			this.cRange_tranLow   = frm.o425KZfWHB.Value;
			this.cRange_tranHigh  = frm.qrW5xQvIwg.Value;
			this.hRange_val       = frm.lad58D5EYX.Value;
			this.hRange_plusMinus = frm.dUG5rYeZbq.Value;
			this.hRange_trans     = frm.V2K5HJ4wvt.Value;
		}

		/// <summary>
		/// Each stored value must fit the Minimum and Maximum of its control, or setting Value
		/// throws. Inner values are set before the derived outer markers, because those markers are
		/// computed from the controls' new values.
		/// </summary>
		public void SetColorRangeToForm(frmImgTest frm){
			frm.CIwK9PSqlj.Value  = this.lRange_low;
			frm.a0yKu7efew.Value  = this.lRange_mid;
			frm.nkWKACsPfs.Value  = this.lRange_high;
			frm.xvjKyMt6xJ.Value  = this.lRange_tranLow;
			frm.KZWK3fmwKW.Value = this.lRange_tranHigh;
			// Refill the outer markers from the fresh values so they sit one edge width outside
			// the range. Example: low 30 with a lower edge of 10 puts the outer marker at 20. An
			// outer control whose Minimum is above that result will reject the value.
			frm.EhuKLqHQoT.Value   = frm.CIwK9PSqlj.Value - frm.xvjKyMt6xJ.Value;
			frm.LjsKVIOASt.Value  = frm.nkWKACsPfs.Value + frm.KZWK3fmwKW.Value;
			frm.aECgzD3ahR.Value  = this.cRange_low;
			frm.mCT5gVuQ8M.Value  = this.cRange_mid;
			frm.t7D53BOhGL.Value  = this.cRange_high;
			frm.o425KZfWHB.Value  = this.cRange_tranLow;
			frm.qrW5xQvIwg.Value = this.cRange_tranHigh;
			// Refill the chroma outer markers the same way: low minus its lower edge, and high
			// plus its upper edge.
			frm.dZdKR0hxWt.Value   = frm.aECgzD3ahR.Value - frm.o425KZfWHB.Value;
			frm.W21gMIwOvt.Value  = frm.t7D53BOhGL.Value + frm.qrW5xQvIwg.Value;
			frm.lad58D5EYX.Value  = this.hRange_val;
			frm.dUG5rYeZbq.Value  = this.hRange_plusMinus;
			frm.V2K5HJ4wvt.Value  = this.hRange_trans;
		}


		/// <summary>
		/// The low values and the hue value keep the decimal default of zero. The other values are
		/// set to mid 50, high 100 and edges 10.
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

	private class DoubleTriple
	{
		public double X;
		public double Y;
		public double Z;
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
	/// Only the size comes from the displayed image; the new mask starts with every cell false. Any
	/// saved mask from the editor is dropped so the two copies cannot differ.
	/// </summary>
	private void CreateEmptyMask()
	{
		//make a new mask, same size as the image:
		if (OORKDAoAAl == null)
		{
			// With no source image there is nothing to size the mask to, and the current mask
			// stays as it was.
			return;
		}
		int W = z8qK8H7ydU.imgDisplayedW;
		int H = z8qK8H7ydU.imgDisplayedH;
		WJQKkoJoG2 = new bool[W, H];
		Q5cKJkb3lA = null;
	}

	private void EditMask()
	{
		FrmMask frmMask1 = new FrmMask(this.OORKDAoAAl, this.Q5cKJkb3lA);
		frmMask1.SetNewBrushShape(this.ns5KSO0Kvn);
		frmMask1.SetNewBrushSize(this.aBvKIYHbZ8);
		// The window is modal, so everything below runs only after the editor closes.
		frmMask1.ShowDialog();
		this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
		if (!frmMask1.isOk())
		{
			// On cancel the brush settings and the mask are left unchanged.
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
		else
		{
			this.ns5KSO0Kvn = frmMask1.GetBrushShape();
			this.aBvKIYHbZ8 = frmMask1.GetBrushSize();
			// A cleared mask is treated the same as having no mask: both copies are dropped and
			// the mask commands are turned off.
			if (frmMask1.IsClear())
			{
				this.z8qK8H7ydU.SetMask(null);
				this.WJQKkoJoG2 = null;
				this.Q5cKJkb3lA = null;
				this.sEkxsIma6Q.Enabled = false;
				this.X48xZQQG0M.Enabled = false;
				this.SetMaskContextMenus(false);
			}
			else
			{
				// Two copies are kept: a grid sized to the displayed image for the preview, and
				// the editor's own mask, which is passed back to it the next time it opens.
				this.WJQKkoJoG2 = frmMask1.GetMask(this.z8qK8H7ydU.imgDisplayedW, this.z8qK8H7ydU.imgDisplayedH);
				this.z8qK8H7ydU.SetMask(this.WJQKkoJoG2);
				this.Q5cKJkb3lA = frmMask1.GetMask();
				this.sEkxsIma6Q.Enabled = true;
				this.X48xZQQG0M.Enabled = true;
				this.SetMaskContextMenus(true);
			}
			this.z8qK8H7ydU.updateImages();
			this.UEwTEtjnCd();
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
	}

	private void ClearMask()
	{
		this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
		this.z8qK8H7ydU.SetMask(null);
		this.WJQKkoJoG2 = null;
		this.Q5cKJkb3lA = null;
		this.z8qK8H7ydU.updateImages();
		this.UEwTEtjnCd();
		this.Cursor = System.Windows.Forms.Cursors.Default;
		this.sEkxsIma6Q.Enabled = false;
		this.X48xZQQG0M.Enabled = false;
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
		this.qEriLxXbTo();
	}

	private void ClearMaskMenu_Click(object sender, System.EventArgs e)
	{
		this.ClearMask();
	}

	private void ClearMaskButton_Click(object sender, System.EventArgs e)
	{
		this.ClearMask();
	}

	private void SetMaskContextMenus(bool hasMask)
	{
		if (hasMask)
		{
			EIxxtp5gYe.ContextMenu = tvCx2YhPFR;
			D8ZgGFaGEZ.ContextMenu = tvCx2YhPFR;
		}
		else
		{
			EIxxtp5gYe.ContextMenu = null;
			D8ZgGFaGEZ.ContextMenu = null;
		}
	}

	private void ApplyDefaultSettings()
	{
		this.LUGKPZQ1JR = (decimal)this.dyC8xk8mno.lDefaultPlusMinus;
		this.riTKvt3329 = (decimal)this.dyC8xk8mno.cDefaultPlusMinus;
		this.DjoKb5WUGf = (decimal)this.dyC8xk8mno.hDefaultPlusMinus;
		// Widths are scaled by NmjKswmFou and rounded to whole numbers. Convert.ToInt32 rounds
		// halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
		this.eB7K2CeTju = (decimal)System.Convert.ToInt32((object)(this.LUGKPZQ1JR * this.NmjKswmFou));
		this.C04KZ5WSJo = (decimal)System.Convert.ToInt32((object)(this.riTKvt3329 * this.NmjKswmFou));
		this.Bg7KcucfvP = (decimal)System.Convert.ToInt32((object)(this.DjoKb5WUGf * this.NmjKswmFou));
		this.xvjKyMt6xJ.Value = (decimal)this.dyC8xk8mno.lEdge;
		this.KZWK3fmwKW.Value = (decimal)this.dyC8xk8mno.lEdge;
		this.o425KZfWHB.Value = (decimal)this.dyC8xk8mno.cEdge;
		this.qrW5xQvIwg.Value = (decimal)this.dyC8xk8mno.cEdge;
		this.V2K5HJ4wvt.Value = (decimal)this.dyC8xk8mno.hEdge;
		// All edge values are set before this single refresh, so the refresh reads a consistent
		// set of edges.
		this.icNynnnRFq();
	}

	private void IgnoredEvent2(object sender, System.EventArgs e)
	{
	}

	private void IgnoredEvent3(object sender, System.EventArgs e)
	{
	}

	private void AssignEdgeContextMenus()
	{
		this.xvjKyMt6xJ.ContextMenu = this.E96xNQr8jk;
		this.KZWK3fmwKW.ContextMenu = this.E96xNQr8jk;
		this.EhuKLqHQoT.ContextMenu = this.E96xNQr8jk;
		this.CIwK9PSqlj.ContextMenu = this.E96xNQr8jk;
		this.nkWKACsPfs.ContextMenu = this.E96xNQr8jk;
		this.LjsKVIOASt.ContextMenu = this.E96xNQr8jk;
		this.a0yKu7efew.ContextMenu = this.E96xNQr8jk;
		this.EFZKiLGDdb.ContextMenu = this.E96xNQr8jk;
		this.o425KZfWHB.ContextMenu = this.IHsx7wZWWx;
		this.qrW5xQvIwg.ContextMenu = this.IHsx7wZWWx;
		this.dZdKR0hxWt.ContextMenu = this.IHsx7wZWWx;
		this.aECgzD3ahR.ContextMenu = this.IHsx7wZWWx;
		this.t7D53BOhGL.ContextMenu = this.IHsx7wZWWx;
		this.W21gMIwOvt.ContextMenu = this.IHsx7wZWWx;
		this.mCT5gVuQ8M.ContextMenu = this.IHsx7wZWWx;
		this.WlA5iLdOf6.ContextMenu = this.IHsx7wZWWx;
		this.V2K5HJ4wvt.ContextMenu = this.mI3xDOlDBq;
		this.dUG5rYeZbq.ContextMenu = this.mI3xDOlDBq;
		this.lad58D5EYX.ContextMenu = this.mI3xDOlDBq;
		this.ttb55IK62X.ContextMenu = this.mI3xDOlDBq;
	}

	private void ResetEdges(bool lum, bool chroma, bool hue)
	{
		checked
		{
			FormPrefs formPrefs1 = new FormPrefs();
			// The code reads indexes 0, 1 and 2, so the array needs at least three entries. Index
			// 0 is lightness, 1 is colour strength and 2 is hue. A shorter array throws while the
			// edges are half applied.
			int[] EdgeVals = formPrefs1.GetEdgeVals();
			if (lum)
			{
				// Both sides of the lightness edge get the same saved width, so any uneven edge
				// set by hand is lost.
				this.xvjKyMt6xJ.Value = (decimal)EdgeVals[0];
				this.KZWK3fmwKW.Value = (decimal)EdgeVals[0];
			}
			if (chroma)
			{
				this.o425KZfWHB.Value = (decimal)EdgeVals[1];
				this.qrW5xQvIwg.Value = (decimal)EdgeVals[1];
			}
			if (hue)
			{
				this.V2K5HJ4wvt.Value = (decimal)EdgeVals[2];
			}
			// Shared refresh after the new edge values are in place. After it, only the views for
			// the reset groups are redrawn.
			this.icNynnnRFq();
			if (lum)
			{
				this.Alxy4ymCtb();
			}
			if (chroma)
			{
				this.IUUyhr7dNl();
			}
			if (hue)
			{
				this.IVeyWJsy5o();
			}
			this.UEwTEtjnCd();
		}
	}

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

	private void UpdateRangeMenuTexts()
	{
		checked
		{
			string[,] array;
			array = new string[3, 2]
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
			if (!this.MyAKo2cyhW[0])
			{
				k0ixFAKREI.Text = array[0,0];
			}
			else
			{
				k0ixFAKREI.Text = array[0,1];
			}
			if (!this.MyAKo2cyhW[1])
			{
				biixElUwqw.Text = array[1,0];
			}
			else
			{
				biixElUwqw.Text = array[1,1];
			}
			if (!this.MyAKo2cyhW[2])
			{
				BTPxWtghRs.Text = array[2,0];
			}
			else
			{
				BTPxWtghRs.Text = array[2,1];
			}
			// The hide-all command is available only while at least one range is shown at full
			// width.
			u2KxzpBeTq.Enabled = MyAKo2cyhW[0] || MyAKo2cyhW[1] || MyAKo2cyhW[2];
		}
	}

	private void ShowFullLumRange()
	{
		// The flag is set before the controls change, so change handlers that run during the
		// update already see full-range mode.
		this.MyAKo2cyhW[0] = true;
		this.XSHKneEy8X[0] = this.CIwK9PSqlj.Value;
		this.XSHKneEy8X[1] = this.nkWKACsPfs.Value;
		// The user's low and high are stored first, so that ending full-range mode can put them
		// back.
		this.CIwK9PSqlj.Value = this.CIwK9PSqlj.Minimum;
		this.nkWKACsPfs.Value = this.nkWKACsPfs.Maximum;
		this.MyAKo2cyhW[0] = true;
		this.AurxQpNxR0.Enabled = false;
		this.nyDxw35hlb.Enabled = true;
		this.icNynnnRFq();
		this.Alxy4ymCtb();
		this.UEwTEtjnCd();
		this.MyAKo2cyhW[0] = true;
		this.UpdateRangeMenuTexts();
	}

	private void ShowFullChromaRange()
	{
		checked
		{
			this.MyAKo2cyhW[1] = true;
			this.FUvK6ssfp8[0] = this.aECgzD3ahR.Value;
			this.FUvK6ssfp8[1] = this.t7D53BOhGL.Value;
			this.aECgzD3ahR.Value = this.aECgzD3ahR.Minimum;
			this.t7D53BOhGL.Value = this.t7D53BOhGL.Maximum;
			this.MyAKo2cyhW[1] = true;
			this.YOJxJfUm7s.Enabled = false;
			this.on2xOSLjAI.Enabled = true;
			this.icNynnnRFq();
			this.IUUyhr7dNl();
			this.UEwTEtjnCd();
			this.MyAKo2cyhW[1] = true;
			this.UpdateRangeMenuTexts();
		}
	}

	private void ShowFullHueRange()
	{
		this.MyAKo2cyhW[2] = true;
		this.SxZKGrW7l2 = this.dUG5rYeZbq.Value;
		this.dUG5rYeZbq.Value = this.dUG5rYeZbq.Maximum;
		this.MyAKo2cyhW[2] = true;
		this.mZDxSeJGHa.Enabled = false;
		this.qHtxIWGr64.Enabled = true;
		this.IVeyWJsy5o();
		this.UEwTEtjnCd();
		this.MyAKo2cyhW[2] = true;
		this.UpdateRangeMenuTexts();
	}

	private void HideLumRange_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(0, false);
	}

	private void EndFullLumRange(bool restore)
	{
		// The guard makes a second call do nothing. Without it, the restore would bring back
		// values saved by a different call.
		if (MyAKo2cyhW[0])
		{
			this.MyAKo2cyhW[0] = false;
			this.AurxQpNxR0.Enabled = true;
			this.nyDxw35hlb.Enabled = false;
			// With restore false, the full-range values stay in the controls and only the mode and
			// the menus change.
			if (restore)
			{
				this.CIwK9PSqlj.Value = this.XSHKneEy8X[0];
				this.nkWKACsPfs.Value = this.XSHKneEy8X[1];
				this.icNynnnRFq();
				this.Alxy4ymCtb();
				this.UEwTEtjnCd();
			}
			this.UpdateRangeMenuTexts();
		}
	}

	private void EndFullChromaRange(bool restore)
	{
		if (MyAKo2cyhW[1])
		{
			this.MyAKo2cyhW[1] = false;
			this.YOJxJfUm7s.Enabled = true;
			this.on2xOSLjAI.Enabled = false;
			if (restore)
			{
				this.aECgzD3ahR.Value = this.FUvK6ssfp8[0];
				this.t7D53BOhGL.Value = this.FUvK6ssfp8[1];
				this.icNynnnRFq();
				this.IUUyhr7dNl();
				this.UEwTEtjnCd();
			}
			this.UpdateRangeMenuTexts();
		}
	}

	private void EndFullHueRange(bool restore)
	{
		if (MyAKo2cyhW[2])
		{
			this.MyAKo2cyhW[2] = false;
			this.mZDxSeJGHa.Enabled = true;
			this.qHtxIWGr64.Enabled = false;
			if (restore)
			{
				this.dUG5rYeZbq.Value = this.SxZKGrW7l2;
				this.IVeyWJsy5o();
				this.UEwTEtjnCd();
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

	private void ToggleLumRange_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(0, !this.MyAKo2cyhW[0]);
	}

	private void ToggleChromaRange_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(1, !this.MyAKo2cyhW[1]);
	}

	private void ToggleHueRange_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(2, !this.MyAKo2cyhW[2]);
	}

	private void HideAllRanges_Click(object sender, System.EventArgs e)
	{
		this.SetFullRange(3, false);
	}

	private void IgnoredEvent4(object sender, System.EventArgs e)
	{

	}

	private void RefreshPanel()
	{
		Rectangle rc = new Rectangle(vojxUpLpXR.Location, vojxUpLpXR.Size);
		Invalidate(rc);
		Update();
	}

	private void IgnoredEvent5(object sender, System.EventArgs e)
	{

	}

	/// <summary>
	/// rangeIndex 0 is lightness, 1 is colour strength, 2 is hue, and 3 is all three. Showing saves
	/// the current values; hiding restores the last values saved. Showing a range twice overwrites
	/// the saved values with the already widened ones.
	/// </summary>
	private void SetFullRange(int rangeIndex, bool showFull)
	{
		if (showFull)
		{

			checked
			{
				if (rangeIndex == 0 || rangeIndex == 3)
				{
					this.XSHKneEy8X[0] = this.CIwK9PSqlj.Value;
					this.XSHKneEy8X[1] = this.nkWKACsPfs.Value;
					this.CIwK9PSqlj.Value = this.CIwK9PSqlj.Minimum;
					this.nkWKACsPfs.Value = this.nkWKACsPfs.Maximum;
					this.icNynnnRFq();
					this.Alxy4ymCtb();
				}
				if (rangeIndex == 1 || rangeIndex == 3)
				{
					this.FUvK6ssfp8[0] = this.aECgzD3ahR.Value;
					this.FUvK6ssfp8[1] = this.t7D53BOhGL.Value;
					this.aECgzD3ahR.Value = this.aECgzD3ahR.Minimum;
					this.t7D53BOhGL.Value = this.t7D53BOhGL.Maximum;
					this.icNynnnRFq();
					this.IUUyhr7dNl();
				}
				if (rangeIndex == 2 || rangeIndex == 3)
				{
					this.SxZKGrW7l2 = this.dUG5rYeZbq.Value;
					this.dUG5rYeZbq.Value = this.dUG5rYeZbq.Maximum;
					this.IVeyWJsy5o();
				}
				this.UEwTEtjnCd();
			}
		}
		else
		{
			// Hiding a range that was never shown restores whatever the save slots hold, starting
			// from their initial contents.
			if (rangeIndex == 0 || rangeIndex == 3)
			{
				this.CIwK9PSqlj.Value = this.XSHKneEy8X[0];
				this.nkWKACsPfs.Value = this.XSHKneEy8X[1];
				this.icNynnnRFq();
				this.Alxy4ymCtb();
			}
			if (rangeIndex == 1 || rangeIndex == 3)
			{
				this.aECgzD3ahR.Value = this.FUvK6ssfp8[0];
				this.t7D53BOhGL.Value = this.FUvK6ssfp8[1];
				this.icNynnnRFq();
				this.IUUyhr7dNl();
			}
			if (rangeIndex == 2 || rangeIndex == 3)
			{
				this.dUG5rYeZbq.Value = this.SxZKGrW7l2;
				this.IVeyWJsy5o();
			}
			this.UEwTEtjnCd();
		}

		checked
		{
			if (rangeIndex == 0 || rangeIndex == 3)
			{
				int num4 = showFull ? 1 : 0;
				this.k0ixFAKREI.Text = this.rqwKMrFeZN[0, num4];
				this.AurxQpNxR0.Enabled = !showFull;
				this.nyDxw35hlb.Enabled = showFull;
			}
			if (rangeIndex == 1 || rangeIndex == 3)
			{
				int num2 = showFull ? 1 : 0;
				this.biixElUwqw.Text = this.rqwKMrFeZN[1, num2];
				this.YOJxJfUm7s.Enabled = !showFull;
				this.on2xOSLjAI.Enabled = showFull;
			}
			if (rangeIndex == 2 || rangeIndex == 3)
			{
				int num3 = showFull ? 1 : 0;
				this.BTPxWtghRs.Text = this.rqwKMrFeZN[2, num3];
				this.mZDxSeJGHa.Enabled = !showFull;
				this.qHtxIWGr64.Enabled = showFull;
			}
			// The flags are updated only after the controls and menu texts have been changed.
			int num1 = 0;
			while (num1 < 3)
			{
				if (num1 == rangeIndex || rangeIndex == 3)
				{
					this.MyAKo2cyhW[num1] = showFull;
				}
				num1++;
			}
			this.u2KxzpBeTq.Enabled = this.MyAKo2cyhW[0] || this.MyAKo2cyhW[1] || this.MyAKo2cyhW[2];
		}
	}

	private void frmImgTest_Activated(object sender, System.EventArgs e)
	{
		// Before an image is loaded, each activation may move the first-run help forward. Once an
		// image exists, the help is marked as done and this handler is removed, so it stops
		// running on later activations.
		if (z8qK8H7ydU.getImg(imgType.origBmp) == null)
		{
			if (dyC8xk8mno != null && !dyC8xk8mno.doNotShowStepByStepHelp)
			{
				appInfo.LogDb("frmImgTest_Activated InitStage= " + InitStage.ToString());
				if (InitStage == InitHelperStages.QuickStartGuideVisitedNow)
				{
					JQf36j3nd9();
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
	/// Records the layout only once. The first call's positions and sizes are kept as the
	/// reference.
	/// </summary>
	private void CaptureBackgroundLayout(object sender, EventArgs e)
	{
		if (s4P88YdBwL)
		{
			return;
		}

		PictureBox[] targObjs = new PictureBox[] { IKMgwctBqb, D8ZgGFaGEZ, o68gFoOSyj };
		for (int i = 0; i < targObjs.Length; i++)
		{
			uGG8HtM6Rt[i] = targObjs[i].Left;
			gOW8XUhFHN[i] = targObjs[i].Top;
			fEM8rPl73t[i] = targObjs[i].Width;
			XRx8aQPDyG[i] = targObjs[i].Height;
		}
		s4P88YdBwL = true;
	}

	/// <summary>
	/// Returns early until a reference layout exists, because it divides by the stored form size.
	/// The two factors are computed here but not used in this method.
	/// </summary>
	private void ComputeResizeFactors()
	{
		int w_after = this.Width;
		int h_after = this.Height;

		if (!s4P88YdBwL)
		{
			return;
		}
		int labelBackgroundImg1hTop = uGG8HtM6Rt[0];
		int form_w = DKL84ULLVw;
		int labelBackgroundImg2hLeft = uGG8HtM6Rt[2];
		int labelBackgroundImg2hWidth = fEM8rPl73t[2];
		double wFactor = (double)w_after / (double)form_w;
		double hFactor = (double)h_after / (double)M1r8hSoaZ3;
	}

	/// <summary>
	/// Returns without storing anything, and without setting the flag, if any of the three pictures
	/// does not exist yet.
	/// </summary>
	private void StoreBackgroundLayout()
	{
		if(IKMgwctBqb == null || D8ZgGFaGEZ == null || o68gFoOSyj == null)
		{
			return;
		}
		List<PictureBox> BackgroundImgs = new List<PictureBox>();
		BackgroundImgs.Add(IKMgwctBqb);
		BackgroundImgs.Add(D8ZgGFaGEZ);
		BackgroundImgs.Add(o68gFoOSyj);

		for (int i = 0; i < BackgroundImgs.Count; i++)
		{
			fEM8rPl73t[i] = BackgroundImgs[i].Width;
			XRx8aQPDyG[i] = BackgroundImgs[i].Height;
			uGG8HtM6Rt[i] = BackgroundImgs[i].Left;
			gOW8XUhFHN[i] = BackgroundImgs[i].Top;
		}
		// The form size is stored together with the picture bounds so later resize factors compare
		// against the same moment. Example: a form stored at 800 wide and now 1000 wide gives a
		// width factor of 1.25.
		DKL84ULLVw = this.Width;
		M1r8hSoaZ3 = this.Height;
		s4P88YdBwL = true;
	}


	private void SetCheckeredBackground(bool show)
	{
		if (show)
		{
			Image img = LoadEmbeddedImage(@"facls.Resources.checkered_pattern_24x24.png");
			if (img != null)
			{
				IKMgwctBqb.BackgroundImage = img;
			}
		}
		else
		{
			IKMgwctBqb.BackgroundImage = null;
		}
	}

	private Image LoadEmbeddedImage(string last)
	{
		var assembly = System.Reflection.Assembly.GetExecutingAssembly();

		// Matches on a substring and takes the first resource found. Two resources that both
		// contain the text can return the wrong one.
		var resourceName = assembly.GetManifestResourceNames()
			.FirstOrDefault(x => x.Contains(last));

		if (resourceName != null)
		{
			using (var stream = assembly.GetManifestResourceStream(resourceName))
			{
				if (stream != null)
				{
					// The image is returned after the stream is disposed. GDI+ images loaded from
					// a stream can need that stream to stay open.
					return Image.FromStream(stream);
				}
			}
		}

		return null;
	}

	private void IgnoredPaint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
	}

	private void QuickStartGuide_Click(object sender, System.EventArgs e)
	{ 
		// Activated checks for this stage and then shows the step-by-step help when the window
		// next becomes active.
		InitStage = InitHelperStages.QuickStartGuideVisitedNow;
	}

	private void frmImgTest_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
		if (dyC8xk8mno.doNotShowStepByStepHelp)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("Happy editing!");

			MessageBox.Show(stringBuilder.ToString(), appInfo.appName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}
}
}
