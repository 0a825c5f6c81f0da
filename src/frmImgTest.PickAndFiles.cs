using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace SelectiveColorAdjust
{
    public partial class frmImgTest : Form
    {

        //-----------------------------------------------------
        private void setLightRngs(double IN_L, RangeFromPoint modif)
        {
            decimal L = (decimal)IN_L;
            decimal mod_Llow = 0;
            decimal Llow = 0;
            decimal Lhigh = 0;
            decimal mod_Lhigh = 0;
            decimal mod_ctrL = 0;
            if (modif == RangeFromPoint.equal)
            {
                // Equal mode centres a fixed-width window on the picked lightness and clamps it to
                // the 0..100 L* scale. Example: L 95 with lightModRange 10 gives 85..100 and
                // centre 92.5.
                Llow = L - lightModRange;
                Llow = inBoundsDecimal(Llow, 0, 100);
                Lhigh = L + lightModRange;
                Lhigh = inBoundsDecimal(Lhigh, 0, 100);
                mod_ctrL = (Llow + Lhigh) / 2;

                // The transition edges sit outside the clamped range and are not clamped
                // themselves, so they can fall below 0 or above 100.
                mod_Llow = Llow - nudLightFeatherLow.Value;
                mod_Lhigh = Lhigh + nudLightFeatherHigh.Value;
            }

            if (modif == RangeFromPoint.add)
            {
                Lhigh = nudLightHigh.Value;
                // Add mode widens only the side the picked value comes within lightModRadius of; a
                // value well inside the range leaves both edges unchanged.
                if (L > (nudLightHigh.Value - lightModRadius))
                {
                    Lhigh = L + lightModRadius;
                    Lhigh = inBoundsDecimal(Lhigh, 0, 100);
                }
                Llow = nudLightLow.Value;
                if (L < (nudLightLow.Value + lightModRadius))
                {
                    Llow = L - lightModRadius;
                    Llow = inBoundsDecimal(Llow, 0, 100);
                }
                mod_Llow = Llow - nudLightFeatherLow.Value;
                mod_Lhigh = Lhigh + nudLightFeatherHigh.Value;
                mod_ctrL = (Llow + Lhigh) / 2;
            }

            if (modif == RangeFromPoint.remove)
            {
                mod_Llow = nudLightOuterLow.Value;
                Llow = nudLightLow.Value;
                Lhigh = nudLightHigh.Value;
                mod_Lhigh = nudLightOuterHigh.Value;
                if ((L < nudLightOuterLow.Value) || (L > nudLightOuterHigh.Value))
                {
                    return; // can not remove Light here
                }

                // Midpoints of the low and high transition bands decide which side of the range
                // the picked lightness is closer to; that side is the one pulled in.
                decimal mod_LMidLow = (mod_Llow + Llow) / 2;
                decimal mod_LMidHigh = (Lhigh + mod_Lhigh) / 2;

                decimal difLow = L - mod_LMidLow;
                decimal difHigh = mod_LMidHigh - L;
                // Nearer the low side: the lower edge moves up to the picked value plus the old
                // low band width, so the band now ends near the picked value. Example: transLow
                // 20, rangeLow 30, L 25 gives Llow 35. Ties go to the high side.
                if (difLow < difHigh)
                {
                    Llow = L + (Llow - mod_Llow);
                    // Llow is capped at Lhigh so the range never turns inside out; a zero-width
                    // range is allowed.
                    if (Llow > Lhigh) { Llow = Lhigh; }
                }
                else
                {
                    // Nearer the high side: the upper edge moves down by the old high band width
                    // below the picked value, and is then kept at or above Llow.
                    Lhigh = L - (mod_Lhigh - Lhigh);
                    if (Lhigh < Llow) { Lhigh = Llow; }
                }

                // Transition edges are rebuilt from the current band-size controls rather than
                // kept, so every mode leaves band widths equal to those settings.
                mod_Llow = Llow - nudLightFeatherLow.Value;
                mod_Lhigh = Lhigh + nudLightFeatherHigh.Value;
                mod_ctrL = (Llow + Lhigh) / 2;
            }

            // All five controls are written together, even on no change, so the drawn range
            // matches the computed values. The early return in remove mode skips this.
            nudLightOuterLow.Value = mod_Llow;
            nudLightLow.Value = Llow;
            nudLightHigh.Value = Lhigh;
            nudLightOuterHigh.Value = mod_Lhigh;
            nudLightCenter.Value = mod_ctrL;

            SetInputRangeSliderValues();
        }

        //-----------------------------------------------------
        private void setCstarRngs(double IN_C, RangeFromPoint modif)
        {
            // Same rules as setLightRngs, but chroma is clamped to 0..maxChroma instead of 0..100.
            decimal C = (decimal)IN_C;
            decimal mod_Clow = 0;
            decimal Clow = 0;
            decimal Chigh = 0;
            decimal mod_Chigh = 0;
            decimal mod_ctrC = 0;
            if (modif == RangeFromPoint.equal)
            {
                Clow = C - chromaModRange;
                Clow = inBoundsDecimal(Clow, 0, (decimal)maxChroma);
                Chigh = C + chromaModRange;
                Chigh = inBoundsDecimal(Chigh, 0, (decimal)maxChroma);
                mod_ctrC = (Clow + Chigh) / 2;

                mod_Clow = Clow - nudChromaFeatherLow.Value;
                mod_Chigh = Chigh + nudChromaFeatherHigh.Value;
            }

            if (modif == RangeFromPoint.add)
            {
                Chigh = nudChromaHigh.Value;
                if (C > (nudChromaHigh.Value - chromaModRadius))
                {
                    Chigh = C + chromaModRadius;
                    Chigh = inBoundsDecimal(Chigh, 0, (decimal)maxChroma);
                }
                Clow = nudChromaLow.Value;
                if (C < (nudChromaLow.Value + chromaModRadius))
                {
                    Clow = C - chromaModRadius;
                    Clow = inBoundsDecimal(Clow, 0, (decimal)maxChroma);
                }
                mod_Clow = Clow - nudChromaFeatherLow.Value;
                mod_Chigh = Chigh + nudChromaFeatherHigh.Value;
                mod_ctrC = (Clow + Chigh) / 2;
            }

            if (modif == RangeFromPoint.remove)
            {
                mod_Clow = nudChromaOuterLow.Value;
                Clow = nudChromaLow.Value;
                Chigh = nudChromaHigh.Value;
                mod_Chigh = nudChromaOuterHigh.Value;
                if ((C < nudChromaOuterLow.Value) || (C > nudChromaOuterHigh.Value))
                {
                    return; // can not remove cstar here
                }

                decimal mod_CMidLow = (mod_Clow + Clow) / 2;
                decimal mod_CMidHigh = (Chigh + mod_Chigh) / 2;

                decimal difLow = C - mod_CMidLow;
                decimal difHigh = mod_CMidHigh - C;
                // Nearer the low band the lower chroma edge moves up past the picked value;
                // otherwise the upper edge moves down. The capped edge keeps Clow at or below
                // Chigh.
                if (difLow < difHigh)
                {
                    Clow = C + (Clow - mod_Clow);
                    if (Clow > Chigh) { Clow = Chigh; }
                }
                else
                {
                    Chigh = C - (mod_Chigh - Chigh);
                    if (Chigh < Clow) { Chigh = Clow; }
                }

                // Band edges are rebuilt from the size controls, as in the lightness case.
                mod_Clow = Clow - nudChromaFeatherLow.Value;
                mod_Chigh = Chigh + nudChromaFeatherHigh.Value;

                mod_ctrC = (Clow + Chigh) / 2;
            }

            nudChromaOuterLow.Value = mod_Clow;
            nudChromaLow.Value = Clow;
            nudChromaHigh.Value = Chigh;
            nudChromaOuterHigh.Value = mod_Chigh;
            nudChromaCenter.Value = mod_ctrC;

            SetOutputRangeSliderValues();
        }

        //-----------------------------------------------------
        private void setHueRngs(double IN_H, RangeFromPoint modif)
        {
            // Hue is kept as a centre plus a half-width, not as low and high edges, because the
            // range may wrap through 0/360.
            decimal H = (decimal)IN_H;
            decimal ctrH = H;
            decimal rngH = nudHueWidth.Value;
            if (modif == RangeFromPoint.equal)
            {
                // Equal mode sets the centre to the picked hue with the fixed half-width
                // hueModRange and draws at once; the shared tail below then writes the same values
                // again.
                ctrH = H;
                rngH = hueModRange;
                nudHueCenter.Value = ctrH;
                nudHueWidth.Value = rngH;
                UpdateHueDisplay();
            }

            if (modif == RangeFromPoint.add)
            {
                ctrH = nudHueCenter.Value;
                rngH = nudHueWidth.Value;
                expandHueRngs(ref ctrH, ref rngH, H);
            }

            if (modif == RangeFromPoint.remove)
            {
                // Remove mode goes through HueRangeVals, which also knows the transition width,
                // and returns early so the wrap and clamp code below is not applied to its result.
                decimal center = nudHueCenter.Value;
                decimal range = nudHueWidth.Value;
                decimal trans = nudHueFeather.Value;
                HueRangeVals hueVals = new HueRangeVals(center, range, trans);
                hueVals.shrink(H);
                center = hueVals.getModifCenter();
                range = hueVals.getModifRange();
                nudHueCenter.Value = center;
                // The half-width is capped at the control's Maximum, since assigning a larger
                // Value to the control would throw.
                if (range > nudHueWidth.Maximum) { range = nudHueWidth.Maximum; }
                nudHueWidth.Value = range;
                UpdateHueDisplay();
                return;
            }

            // A centre pushed below zero by expansion is wrapped back into the positive range
            // before it is stored.
            if (ctrH < 0) { ctrH += 360; }
            nudHueCenter.Value = ctrH;
            if (rngH > nudHueWidth.Maximum) { rngH = nudHueWidth.Maximum; }
            nudHueWidth.Value = rngH;
            UpdateHueDisplay();
        }

        //-----------------------------------------------------
        private decimal inBoundsDecimal(decimal val, decimal min, decimal max)
        {
            // Clamps val into min..max; min is checked first, so if min exceeds max the result is
            // max.
            decimal res = val;
            if (res < min) { res = min; }
            if (res > max) { res = max; }
            return res;
        }

        //-------------------------------------------------------
        private void pictureOriginal_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left-button drag re-picks a colour; plain moves are ignored.
            if (e.Button != MouseButtons.Left) { return; }
            modifySelectedColor(e.X, e.Y);
        }

        //--------------------------------
        private void modifySelectedColor(int x, int y)
        {
            //----- safety check
            colorConvert CC = new colorConvert();
            // With no image loaded, the image chooser is opened instead and the pick is dropped.
            if (pictureOriginal.Image == null)
            {
                LoadNewImage();
                return;
            }

            int X = x;
            int Y = y;
            Color pix = new Color();
            pix = Color.Black;
            // Coordinates outside the displayed image end the pick with no dialog, so pointColor
            // is only replaced by an in-bounds pixel.
            if ((X >= 0) && (Y >= 0) && (X < imageDisplay.imgDisplayedW) && (Y < imageDisplay.imgDisplayedH))
            {
                pointColor = new byte[3];
                // Sampling is done on the displayed-size bitmap, matching the mouse coordinates of
                // the picture box.
                pix = imageDisplay.getImg(imgType.origDisplayBmp).GetPixel(X, Y);
                pointColor[0] = pix.R; //- set clicked color
                pointColor[1] = pix.G;
                pointColor[2] = pix.B;
                CC.calcLch(pix.R, pix.G, pix.B);
            }
            else
            {
                return;
            }
            double pickedL = CC.getLstar();
            double pickedC = CC.getCstar();
            double pickedH = CC.getHstar();

            //-------------set colors of pickedL, pickedC, pickedH
            FormSelectColor frm = new FormSelectColor();
            // The dialog opens with the mode and L/C/H choices of the last accepted pick.
            frm.SetSelectedRange(rangeFromPoint);
            frm.SetColorsToChanges(channelEnabled);
            frm.setNewColor(pickedL, pickedC, pickedH);


            frm.ShowDialog();
            // Cancelling leaves ranges, history and undo state untouched.
            if (frm.getIsOk() == false) { return; }

            undoAvailable = true;
            // A history entry is stored before the change, holding the current ranges and a copy
            // of the indicator image, so the prior state can be restored.
            ColorRangeData curColHist = new ColorRangeData();
            curColHist.GetColorRangeFromForm(this);
            curColHist.selectedRangeImage = pictureEffectMap.Image.Clone() as Bitmap;
            FrmMask.SetColorPalette(curColHist.selectedRangeImage, false);
            curColHist.rangeType = frm.getModifType();
            curColHist.clickedColor = pix;
            colorRangeHistory.Add(curColHist);

            //------------------------------------
            bool[] mvals = frm.getModifyLch();
            // suppressPreviewUpdate stays true while ranges are set and their change handlers run, and
            // is cleared before the preview refresh.
            suppressPreviewUpdate = true;

            // All range values are set first and the change handlers are called afterwards, so
            // each handler sees the full new set.
            if (mvals[0] == true) { setLightRngs(pickedL, frm.getModifType()); }
            if (mvals[1] == true) { setCstarRngs(pickedC, frm.getModifType()); }
            if (mvals[2] == true) { setHueRngs(pickedH, frm.getModifType()); }

            if (mvals[0] == true) { lightRangeChanged(false); }
            if (mvals[1] == true) { cstarRangeChanged(false); }
            if (mvals[2] == true) { hueRangeChanged(false); }

            // The accepted choices are remembered as the defaults for the next pick.
            channelEnabled = mvals;
            rangeFromPoint = frm.getModifType();
            suppressPreviewUpdate = false;
            refreshAfterRangeChange();
            // A second entry records the state after the change, so each accepted pick adds two
            // entries to colorRangeHistory.
            ColorRangeData curColHist1 = new ColorRangeData();
            curColHist1.GetColorRangeFromForm(this);
            curColHist1.selectedRangeImage = pictureEffectMap.Image.Clone() as Bitmap;
            FrmMask.SetColorPalette(curColHist1.selectedRangeImage, false);
            curColHist1.rangeType = frm.getModifType();
            curColHist1.clickedColor = pix;
            colorRangeHistory.Add(curColHist1);
            SetEffectMapMenuState(true);
        }

        //---------------------------------------
        private void resetPickerCtrlSizeReg()
        {
            // Restores the pick defaults: equal mode, with lightness, chroma and hue all selected.
            rangeFromPoint = RangeFromPoint.equal;
            for (int i = 0; i < 3; i++)
            {
                channelEnabled[i] = true;
            }
        }

        //---------------------------------------
        private void expandHueRngs(ref decimal ctrH, ref decimal rngH, decimal mk_H)
        {
            // Picked hue counts as already inside if it, or it shifted by ±360, lies strictly
            // between the range edges; then nothing is widened.
            decimal userHRangeLow = ctrH - rngH;
            decimal userHRangeHigh = ctrH + rngH;
            if ((mk_H < userHRangeHigh) && (mk_H > userHRangeLow) ||
             ((mk_H - 360) < userHRangeHigh) && ((mk_H - 360) > userHRangeLow) ||
             ((mk_H + 360) < userHRangeHigh) && ((mk_H + 360) > userHRangeLow))
            {
                return;
            }

            // Distances are measured on the hue circle, so negative differences are moved up by
            // 360 before comparing.
            decimal diffLeft = mk_H - hueModRadius;
            if (diffLeft < 0) { diffLeft += 360; }

            decimal diffLowH = ctrH - rngH;
            if (diffLowH < 0) { diffLowH += 360; }

            // getHueRange gives the signed shortest arc; its sign shows on which side of the lower
            // edge the picked hue lies, and the amount to widen is taken from that.
            decimal maxloH = getHueRange(diffLowH, diffLeft);
            if (maxloH > 0)
            {
                maxloH = getHueRange(diffLowH, mk_H + hueModRadius);
                if (maxloH > 0)
                {
                    maxloH = 0;
                }
                else
                {
                    maxloH = 180;
                }
            }
            if (maxloH < 0) { maxloH = -maxloH; }

            decimal orig_upH = mk_H + hueModRadius;
            if (orig_upH > 360) { orig_upH -= 360; }
            decimal userHmaskRangeHigh = ctrH + rngH;
            if (userHmaskRangeHigh > 360) { userHmaskRangeHigh -= 360; }


            decimal maxloH_2 = getHueRange(userHmaskRangeHigh, orig_upH);
            if (maxloH_2 < 0)
            {
                maxloH_2 = getHueRange(userHmaskRangeHigh, mk_H + hueModRadius);
                if (maxloH_2 < 0)
                {
                    maxloH_2 = 0;
                }
                else
                {
                    maxloH_2 = 180;
                }
            }
            // Widening by maxloH on the low side and maxloH_2 on the high side moves the centre by
            // half their difference and grows the half-width by half their sum. Example: centre 100,
            // half-width 20, low growth 10, high 0 gives centre 95, half-width 25.
            decimal tmpctrH = ctrH - (maxloH / 2) + (maxloH_2 / 2);
            decimal tmprngH = rngH + (maxloH / 2) + (maxloH_2 / 2);

            ctrH = tmpctrH;
            if (ctrH < 360) { ctrH += 360; }
            if (ctrH > 360) { ctrH -= 360; }
            rngH = tmprngH;
        }

        //---------------------------------------
        private void shrinkHueRngs(ref decimal ctrH, ref decimal rngH, decimal mk_H)
        {
            // The removal test uses the full extent including transition bands on both sides.
            decimal loH = ctrH - rngH - nudHueFeather.Value;
            decimal upH = ctrH + rngH + nudHueFeather.Value;
            if (!isHueInRange(loH, upH, mk_H)) { return; }

            decimal difLow = getHueRange(loH, mk_H);
            decimal difHigh = getHueRange(upH, mk_H);
            // The side whose outer edge is closer to the picked hue is the one trimmed; ties trim
            // the high side.
            if (Math.Abs(difLow) < Math.Abs(difHigh))
            {
                // New lower edge starts one transition width above the picked hue so the picked
                // colour falls outside the band.
                decimal newLoH = mk_H + nudHueFeather.Value;
                decimal difNewLow = getHueRange(newLoH, ctrH - rngH);
                // A negative arc means the new lower edge still lies below the current upper edge,
                // so a range of half that arc remains; otherwise the range collapses to zero at
                // the upper edge.
                if (difNewLow < 0)
                {
                    ctrH = (ctrH - rngH + newLoH) / 2;
                    rngH = -difNewLow / 2;
                    return;
                }
                ctrH = ctrH + rngH;
                rngH = 0;
                return;
            }

            decimal newUpH = mk_H - nudHueFeather.Value;
            // Mirror case for the upper side: negative arc leaves a narrowed range, otherwise it
            // collapses to zero at the lower edge.
            decimal difNewHigh = getHueRange(ctrH + rngH, newUpH);
            if (difNewHigh < 0)
            {
                ctrH = (ctrH + rngH + newUpH) / 2;
                rngH = -difNewHigh / 2;
                return;
            }
            ctrH = ctrH - rngH;
            rngH = 0;
        }

        //---------------------------------------
        private bool isHueInRange(decimal loH, decimal upH, decimal H)
        {
            if (loH > upH) { loH -= 360; }
            if (loH > upH) { loH -= 360; }
            if (H > upH) { H -= 360; }
            if (H > upH) { H -= 360; }
            return (H >= loH) && (H <= upH);
        }

        //---------------------------------------
        private decimal getHueRange(decimal fromH, decimal toH)
        {
            // Signed shortest arc from fromH to toH, folded into -180..180. Two passes each way
            // cover inputs up to two turns apart. Example: from 350 to 10 gives 20, not -340.
            decimal dif = toH - fromH;
            if (dif > 180) { dif -= 360; }
            if (dif > 180) { dif -= 360; }
            if (dif < -180) { dif += 360; }
            if (dif < -180) { dif += 360; }
            return dif;
        }

        //---------------------------------------
        private void refreshAfterRangeChange()
        {
            if (Preview.Checked)
            {
                UpdateAdjustments();
            }
            // The step-three guide is shown at most once per session, only after a first accepted
            // pick, and not when step help is turned off.
            if (!appSettings.doNotShowStepByStepHelp && undoAvailable && !shownRangeHelp)
            {
                shownRangeHelp = true;
                stepTips.SetStep(3);
                stepTips.ShowDialog();
            }
        }

        #region Dog

        //---------------------------------------
        private void setHueShiftColors(double hue)
        {
            // The two hue-shift control colours are the hues 60 degrees either side of the given
            // hue, wrapped into 0..360, each at its highest chroma.
            double loHue = hue - 60;
            if (loHue < 0) { loHue += 360; }

            double upHue = hue + 60;
            if (upHue > 360) { upHue -= 360; }

            colorConvert cc = new colorConvert();

            Color cLow = cc.getColorFromDoubles(cc.getMaxCstarForH_rgbOut(loHue));
            Color cHigh = cc.getColorFromDoubles(cc.getMaxCstarForH_rgbOut(upHue));
            Color[] clns = new Color[2] { cLow, cHigh };
            hueShiftSlider.setControlColors(clns);
        }
        #endregion
        //---------------------------------------
        private void loadModifsFromFile(object sender, EventArgs e)
        {
            string persistenceFilesFolder = Application.UserAppDataPath;

            OpenFileDialog ofelec = new OpenFileDialog();
            ofelec.Filter = "Prameter files (*.p3m)|*.p3m";
            ofelec.InitialDirectory = persistenceFilesFolder;
            string fn = "";
            DialogResult r = ofelec.ShowDialog();
            if (r == DialogResult.OK)
            {
                fn = ofelec.FileName;
            }
            else { return; }

            // The parameter file holds three lines in order: lightness shift, chroma shift, hue
            // shift. Any read or parse failure shows an error and applies none of them.
            double v_1 = 0;
            double v_2 = 0;
            double v_3 = 0;
            try
            {
                FileInfo fi = new FileInfo(fn);
                using (StreamReader fr = File.OpenText(fi.ToString()))
                {
                    v_1 = Convert.ToDouble(fr.ReadLine());
                    v_2 = Convert.ToDouble(fr.ReadLine());
                    v_3 = Convert.ToDouble(fr.ReadLine());
                    fr.Close();
                }
            }
            catch
            {
                MessageBox.Show("Error reading data file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            lightShiftSlider.SetValue(v_1);
            chromaShiftSlider.SetValue(v_2);
            hueShiftSlider.SetValue(v_3);

            refreshAfterRangeChange();
        }


        private void saveModifsToFile(object sender, EventArgs e)
        {
            string persistenceFilesFolder = Application.UserAppDataPath;

            SaveFileDialog ofelec = new SaveFileDialog();
            ofelec.Filter = "Prameter files (*.p3m)|*.p3m";
            ofelec.InitialDirectory = persistenceFilesFolder;
            // The dialog's own overwrite prompt is off and the question is asked below, so
            // declining keeps the existing file.
            ofelec.OverwritePrompt = false;
            string fn = "";
            DialogResult r = ofelec.ShowDialog();
            if (r == DialogResult.OK)
            {
                fn = ofelec.FileName;
                if (File.Exists(fn) == true)
                {
                    if (MessageBox.Show("File exists. Overwrite?", "File exists",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            != DialogResult.Yes)
                    { return; }
                }
            }
            else { return; }

            string v_1 = lightShiftSlider.GetShiftValue().ToString();
            string v_2 = chromaShiftSlider.GetShiftValue().ToString();
            string v_3 = hueShiftSlider.GetShiftValue().ToString();

            try
            {
                new FileInfo(fn);
                // The file is opened for overwrite, not append.
                StreamWriter bkw = new StreamWriter(fn, false);

                bkw.WriteLine(v_1);
                bkw.WriteLine(v_2);
                bkw.WriteLine(v_3);
                bkw.Close();
            }
            catch
            {
                MessageBox.Show("Error writing data file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        //-------------------------------------------------------
        private LchSrgbTrilinearInterpolator getCtrlDataToInterpolator(bool pre)
        {
            // Builds an interpolator from the current L and C edges, the hue centre, half-width
            // and transition, and the three shift values.
            LchSrgbTrilinearInterpolator lchInter = new LchSrgbTrilinearInterpolator();
            LchLimits lchlims = new LchLimits();
            double[] lumvals = new double[4];
            // Edge order is outer low, inner low, inner high, outer high, in the same order as the
            // range controls.
            lumvals[0] = (double)nudLightOuterLow.Value;
            lumvals[1] = (double)nudLightLow.Value;
            lumvals[2] = (double)nudLightHigh.Value;
            lumvals[3] = (double)nudLightOuterHigh.Value;
            double[] cvals = new double[4];
            cvals[0] = (double)nudChromaOuterLow.Value;
            cvals[1] = (double)nudChromaLow.Value;
            cvals[2] = (double)nudChromaHigh.Value;
            cvals[3] = (double)nudChromaOuterHigh.Value;


            lchlims.setLstarLimitVals(lumvals);
            lchlims.setCstarLimitVals(cvals);

            lchlims.setHstarLimitVals((double)nudHueCenter.Value, (double)nudHueWidth.Value, (double)nudHueFeather.Value);
            lchInter.SetLchLimits(lchlims);

            lchInter.setLshift(lightShiftSlider.GetShiftValue());
            lchInter.setCshift(chromaShiftSlider.GetShiftValue());
            lchInter.setHshift(hueShiftSlider.GetShiftValue());
            int w = 0;
            int h = 0;
            // false works on the full-size image; true works on the screen-fitted preview copy.
            if (pre == false)
            {
                Bitmap b = imageDisplay.getImg(imgType.origBmp);
                w = b.Width;
                h = b.Height;
                lchInter.SetBmpOrig(b);
            }
            else
            {
                Bitmap b = getPreviewBmpForApe();
                w = b.Width;
                h = b.Height;
                lchInter.SetBmpOrig(b);
            }

            // The mask is rescaled to the chosen bitmap's size so it lines up pixel for pixel;
            // null means the whole image is used.
            if (editorMask == null)
            {
                lchInter.SetMask(null);
            }
            else
            {
                lchInter.SetMask(FrmMask.ResizeBoolArray2d(editorMask, w, h));
            }


            return lchInter;
        }


        //--------------------------------
        private Bitmap getPreviewBmpForApe()
        {
            FormPreview f_d = new FormPreview();
            int slackW = f_d.getPicSlackW();
            int slackH = f_d.getPicSlackH();
            // The preview area is the primary screen minus the preview form's frame slack, and is
            // never larger than the image, so images are only scaled down.
            int previewImgW_to_fit = Screen.PrimaryScreen.Bounds.Width - slackW;
            int previewImgH_to_fit = Screen.PrimaryScreen.Bounds.Height - slackH;

            Bitmap rzImg = imageDisplay.getImg(imgType.origBmp).Clone() as Bitmap;

            if (previewImgW_to_fit > rzImg.Width) { previewImgW_to_fit = rzImg.Width; }
            if (previewImgH_to_fit > rzImg.Height) { previewImgH_to_fit = rzImg.Height; }

            // The limiting side is kept and the other follows the image aspect. Example: area
            // 1000x800 and image 2000x1000 give 1000x500.
            double widrat = (double)previewImgW_to_fit / (double)previewImgH_to_fit;
            double ratDif = (double)rzImg.Width / (double)rzImg.Height;

            int newWid = previewImgW_to_fit;
            int newHei = previewImgH_to_fit;
            if (widrat < ratDif)
            {
                newHei = Convert.ToInt32(newWid / ratDif);
            }
            else
            {
                newWid = Convert.ToInt32(newHei * ratDif);
            }

            // Resampling happens only when the size changed; otherwise the clone is returned as
            // is.
            if ((newWid != rzImg.Width) || (newHei != rzImg.Height))
            {
                rzImg = imgUtil.getResized24BitBmp(rzImg, InterpolationMode.High, newWid, newHei);
            }

            return rzImg;
        }

        //--------------------------------
        private Bitmap getPreviewBmpForBmp(Bitmap img)
        {
            FormPreview f_d = new FormPreview();
            int slackW = f_d.getPicSlackW();
            int slackH = f_d.getPicSlackH();
            int previewImgW_to_fit = Screen.PrimaryScreen.Bounds.Width - slackW;
            int previewImgH_to_fit = Screen.PrimaryScreen.Bounds.Height - slackH;

            Bitmap rzImg = img.Clone() as Bitmap;

            if (previewImgW_to_fit > rzImg.Width) { previewImgW_to_fit = rzImg.Width; }
            if (previewImgH_to_fit > rzImg.Height) { previewImgH_to_fit = rzImg.Height; }

            double widrat = (double)previewImgW_to_fit / (double)previewImgH_to_fit;
            double ratDif = (double)rzImg.Width / (double)rzImg.Height;

            int newWid = previewImgW_to_fit;
            int newHei = previewImgH_to_fit;
            if (widrat < ratDif)
            {
                newHei = Convert.ToInt32(newWid / ratDif);
            }
            else
            {
                newWid = Convert.ToInt32(newHei * ratDif);
            }

            if ((newWid != rzImg.Width) || (newHei != rzImg.Height))
            {
                rzImg = imgUtil.getResized24BitBmp(rzImg, InterpolationMode.High, newWid, newHei);
            }

            return rzImg;
        }

        //-------------------------------
        void saveImg(Bitmap savePic, string filename)
        {
            // The extension picks the format; anything besides png, tif, tiff, jpg and jpeg is
            // written as BMP.
            string ext = getNormalizedExt(filename);

            if (ext == ".png")
            {
                savePic.Save(filename, System.Drawing.Imaging.ImageFormat.Png);
            }
            else if (ext == ".tif")
            {
                saveWithConfigCompression(filename, savePic);
            }
            else if (ext == ".tiff")
            {
                saveWithConfigCompression(filename, savePic);
            }
            else if (ext == ".jpg")
            {
                SaveJPGWithCompressionSetting(savePic, filename, getJpgQuality());
            }
            else if (ext == ".jpeg")
            {
                SaveJPGWithCompressionSetting(savePic, filename, getJpgQuality());
            }
            else // ext == ".bmp"
            {
                savePic.Save(filename, System.Drawing.Imaging.ImageFormat.Bmp);
            }
        }//-------------------------------

        //This method saves the image as a Jpeg with
        // the given quality setting
        public void SaveJPGWithCompressionSetting(System.Drawing.Image img, string filename,
        long compression)
        {
            //Set the correct Quality Encoder
            System.Drawing.Imaging.EncoderParameters encoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
            // The JPEG quality encoder parameter takes a long value from 0 to 100.
            encoderParameters.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, compression);

            //Get the Correct Codec
            System.Drawing.Imaging.ImageCodecInfo imageCodecInfo = GetEncoderInfo(System.Drawing.Imaging.ImageFormat.Jpeg);

            //Save the bitmap as a JPG file with given compression setting
            img.Save(filename, imageCodecInfo, encoderParameters);
        }//--------------------------------

        private int getJpgQuality()
        {
            // The stored jpegQuality setting is an index into these four quality steps, not a
            // quality value itself.
            int[] jpgQualityValues = new int[] { 30, 60, 80, 100 };
            settings appSettings = new settings();
            appSettings.read();
            int curJpgQuality = appSettings.jpegQuality;
            return jpgQualityValues[curJpgQuality];
        }

        //Returns the image Codec Info for the given Image Foramt
        System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(System.Drawing.Imaging.ImageFormat format)
        {
            foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders())
            {
                // Encoders are matched by format GUID; null is returned when none is installed.
                if (codec.FormatID.Equals(format.Guid)) { return codec; }
            }
            return null;
        }

        /// <summary>
        /// Save as TIFF with the configured compression.
        /// </summary>
        private void saveWithConfigCompression(string filename, Bitmap savePic)
        {
            settings mySettings = new settings();
            mySettings.read();

            ImageCodecInfo encoderInfo =
                GetImageEncoderInfo("image/tiff");

            EncoderParameters myEncoderParameters =
                    new EncoderParameters(1);

            EncoderParameter myEncoderParameter;
            Encoder myEncoder =
                Encoder.Compression;

            // LZW or no compression is chosen from the setting on each save, since the settings
            // are read afresh.
            if (mySettings.UseLzwForTiff)
            {
                myEncoderParameter = new EncoderParameter(myEncoder, (long)EncoderValue.CompressionLZW);
                myEncoderParameters.Param[0] = myEncoderParameter;
                savePic.Save(filename, encoderInfo,
                    myEncoderParameters);
            }
            else
            {
                myEncoderParameter = new EncoderParameter(myEncoder, (long)EncoderValue.CompressionNone);
                myEncoderParameters.Param[0] = myEncoderParameter;
                savePic.Save(filename, encoderInfo,
                    myEncoderParameters);
            }
        }

        /// <summary>
        /// Returns the image encoder for the given mime type.
        /// </summary>
        /// <param name="mimeType">Mime type.</param>
        private static ImageCodecInfo GetImageEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                // Encoders are matched by exact MIME type string.
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];

            }

            return null;
        }

        //-----------------------
        void openAboutBox()
        {
            frmAbout h = new frmAbout();
            h.ShowDialog();
        }

        private void ShowAbout_Click(object sender, EventArgs e)
        {
            openAboutBox();
        }

        //--------------------------------
        private void menuitemExit_Click(object sender, System.EventArgs e)
        {
            // Application.Exit also ends the message loop, so any other open forms close too.
            Close();
            Application.Exit();
        }

        //--------------------------------

        private void menuitemOpen_Click(object sender, System.EventArgs e)
        {
            LoadNewImage();
        }

        //--------------------------------
        private void MainForm_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
        }

        //--------------------------------
        private void MainForm_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
        }

        //--------------------------------
        private void MainForm_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Only file drops are accepted; other data leaves the drop effect unchanged.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                e.Effect = DragDropEffects.All;
            }
        }

        //-------------------------------

        private void MainForm_DragDrop_1(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            // A single file is required; several files show a message and load nothing.
            if (files.Length == 0)
            {
                return;
            }
            else if (files.Length > 1)
            {
                MessageBox.Show("Only one file at a time.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            LoadNewImageFromPath(files[0]);
        }

        //--------------------------------
        private void fadeInTimer_Tick(object sender, System.EventArgs e)
        {
            // Each tick raises the form opacity by 0.1 and keeps the quick-start form at the same
            // opacity, until 0.9, when both are shown fully opaque.
            double maxopp = this.Opacity;
            stepTips.Opacity = Opacity;
            if (maxopp < 0.9)
            {
                Opacity += 0.1;
                stepTips.Opacity = Opacity;

            }
            if (Opacity >= 0.9)
            {
                Opacity = 1.0;

                //--see if more demo count available
                if (shouldShowMoreDemoInfo())
                {
                    InitStage = InitHelperStages.StepsShown;
                    fadeInTimer.Enabled = false;
                    return;
                }
                //-----

                //- see if user has already gone  thr steps
                if (InitStage == InitHelperStages.StepsShown)
                {
                    fadeInTimer.Enabled = false;
                    return;
                }
                //-----

                //- see if user has clicked quick guide now
                if (InitStage == InitHelperStages.QuickStartGuideVisitedNow)
                {
                    fadeInTimer.Enabled = false;
                    return;
                }
                //-----
                //- see if quick start is shown
                if (InitStage == InitHelperStages.QuickStartGuideBeingShown)
                {
                    return;
                }
                //-----

                //- see if showing quickstart banner is disabled
                if (appSettings.doNotShowStepByStepHelp == true)
                {
                    fadeInTimer.Enabled = false;
                    return;
                }
                //-----

                appInfo.LogDb("guiInitHelperStage: " + InitStage.ToString());
                showQuickTips();
            }
        }
        //------------------
        void showQuickTips()
        {
            // The stage is set before the dialogs open so later ticks do not show the tips a
            // second time.
            InitStage = InitHelperStages.StepsShown;
            string msg = "Welcome to\n" + appInfo.GetDemoMenuCaption(false) + ". Usage and Quick Start Guide.";

            string title = "Message";
            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            stepTips.SetStep(1);
            stepTips.FormClosing += new FormClosingEventHandler(form_FormClosing);
            stepTips.ShowDialog();
        }
        //------------------
        private void setCaption(bool regUser)
        {
            string appTitle = appInfo.appName + " " + appInfo.getAppVerString();
            if (regUser)
            { appTitle += " (Registered)"; }
            else { appTitle += " (Personal Use)"; }
            this.Text = appTitle;
        }


        //-------------------------------------------------------
        private void registrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The status is read before and after the registration dialog so the caption is only
            // rewritten when it changed.
            bool wasPreReg = licenseBitmap.GetPixel(47, 47).G == licenseBitmap.GetPixel(47, 47).R + 100;

            frmReg regForm = new frmReg();
            regForm.ShowDialog(this);
            LoadLicenseImage();

            CheckLicense(false);
            bool nowReg = licenseBitmap.GetPixel(47, 47).G == licenseBitmap.GetPixel(47, 47).R + 100;

            if (wasPreReg != nowReg)
            {
                setCaption(nowReg);
            }
        }
    }
}
