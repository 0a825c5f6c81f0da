/*
 * Turns a left-click on the original image into new lightness, chroma and hue ranges, and also
 * handles the main form's parameter files, preview scaling, image saving and startup help. A click
 * reads one displayed pixel and converts it to L*, C* and h° through colorConvert. FormSelectColor
 * then chooses the channels and a mode: set the range around the point, widen it to take the point
 * in, or narrow it to push the point out. The set...Rngs methods write the results into the
 * numeric controls, and the form records a history snapshot before and after each accepted change.
 * Other methods read and write three shift values as a text file, build an interpolator from the
 * controls, fit images to the primary screen and save by extension.
 */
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
        private void setLightRngs(double pickedL, RangeFromPoint mode)
        {
            // Lightness is kept as four edges (outer low, low, high, outer high) plus a centre,
            // and the inner edges are clamped to 0..100. Each branch fills the five locals; the
            // shared tail writes them to the controls.
            decimal L = (decimal)pickedL;
            decimal transLow = 0;
            decimal Llow = 0;
            decimal Lhigh = 0;
            decimal transHigh = 0;
            decimal ctrL = 0;
            // Equal mode centres a fresh band on the pick. Example: L 50 with lightModRange 10
            // gives low 40, high 60 and centre 50, and the outer edges sit one feather width
            // beyond. The outer edges are not clamped here.
            if (mode == RangeFromPoint.equal)
            {
                Llow = L - lightModRange;
                Llow = inBoundsDecimal(Llow, 0, 100);
                Lhigh = L + lightModRange;
                Lhigh = inBoundsDecimal(Lhigh, 0, 100);
                ctrL = (Llow + Lhigh) / 2;

                transLow = Llow - nudLightFeatherLow.Value;
                transHigh = Lhigh + nudLightFeatherHigh.Value;
            }

            // Add mode moves an edge only when the pick lies within lightModRadius of it or beyond
            // it. Example: low 30, high 70, radius 5, L 72: 72 > 65, so high becomes 77; 72 is not
            // below 35, so low stays 30.
            if (mode == RangeFromPoint.add)
            {
                Lhigh = nudLightHigh.Value;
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
                transLow = Llow - nudLightFeatherLow.Value;
                transHigh = Lhigh + nudLightFeatherHigh.Value;
                ctrL = (Llow + Lhigh) / 2;
            }

            // Remove mode starts from the current four edges. A pick outside the outer edges
            // returns before anything is written, so the controls and sliders stay as they were.
            if (mode == RangeFromPoint.remove)
            {
                transLow = nudLightOuterLow.Value;
                Llow = nudLightLow.Value;
                Lhigh = nudLightHigh.Value;
                transHigh = nudLightOuterHigh.Value;
                if ((L < nudLightOuterLow.Value) || (L > nudLightOuterHigh.Value))
                {
                    return; // can not remove Light here
                }

                // The midpoints of the two feather bands decide which side the pick is nearer. For
                // example, outer low 20 and low 30 give a low midpoint of 25.
                decimal transMidLow = (transLow + Llow) / 2;
                decimal transMidHigh = (Lhigh + transHigh) / 2;

                decimal difLow = L - transMidLow;
                decimal difHigh = transMidHigh - L;
                // Nearer the low side: the lower edge moves up to the picked value plus the old
                // low band width, so the band now ends near the picked value. Example: transLow
                // 20, Llow 30, L 25 gives Llow 35. Ties go to the high side.
                if (difLow < difHigh)
                {
                    Llow = L + (Llow - transLow);
                    // Clamping keeps low at or below high; a pick deep inside can collapse the
                    // band to a single value.
                    if (Llow > Lhigh) { Llow = Lhigh; }
                }
                else
                {
                    // Mirror of the low case: the high edge drops to the pick minus the old high
                    // feather width. Example: high 70, outer high 80, L 75 gives high 65.
                    Lhigh = L - (transHigh - Lhigh);
                    if (Lhigh < Llow) { Lhigh = Llow; }
                }

                // The outer edges are rebuilt from the current feather controls, not from the old
                // outer values.
                transLow = Llow - nudLightFeatherLow.Value;
                transHigh = Lhigh + nudLightFeatherHigh.Value;
                ctrL = (Llow + Lhigh) / 2;
            }

            // Every mode that gets this far writes all five controls. The remove branch's early
            // return is the only path that skips this.
            nudLightOuterLow.Value = transLow;
            nudLightLow.Value = Llow;
            nudLightHigh.Value = Lhigh;
            nudLightOuterHigh.Value = transHigh;
            nudLightCenter.Value = ctrL;

            // The sliders are synchronised from the controls only after all five values are in
            // place.
            SetInputRangeSliderValues();
        }

        //-----------------------------------------------------
        private void setCstarRngs(double pickedC, RangeFromPoint mode)
        {
            // Same rules as setLightRngs, but chroma is clamped to 0..maxChroma instead of 0..100.
            decimal C = (decimal)pickedC;
            decimal transLow = 0;
            decimal Clow = 0;
            decimal Chigh = 0;
            decimal transHigh = 0;
            decimal ctrC = 0;
            if (mode == RangeFromPoint.equal)
            {
                // Example: C 40 with chromaModRange 15 gives low 25 and high 55 unless maxChroma
                // is below 55, in which case high is clamped to it.
                Clow = C - chromaModRange;
                Clow = inBoundsDecimal(Clow, 0, (decimal)maxChroma);
                Chigh = C + chromaModRange;
                Chigh = inBoundsDecimal(Chigh, 0, (decimal)maxChroma);
                ctrC = (Clow + Chigh) / 2;

                transLow = Clow - nudChromaFeatherLow.Value;
                transHigh = Chigh + nudChromaFeatherHigh.Value;
            }

            if (mode == RangeFromPoint.add)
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
                transLow = Clow - nudChromaFeatherLow.Value;
                transHigh = Chigh + nudChromaFeatherHigh.Value;
                ctrC = (Clow + Chigh) / 2;
            }

            if (mode == RangeFromPoint.remove)
            {
                transLow = nudChromaOuterLow.Value;
                Clow = nudChromaLow.Value;
                Chigh = nudChromaHigh.Value;
                transHigh = nudChromaOuterHigh.Value;
                if ((C < nudChromaOuterLow.Value) || (C > nudChromaOuterHigh.Value))
                {
                    return; // can not remove cstar here
                }

                decimal transMidLow = (transLow + Clow) / 2;
                decimal transMidHigh = (Chigh + transHigh) / 2;

                decimal difLow = C - transMidLow;
                decimal difHigh = transMidHigh - C;
                // As with lightness, a tie between the two distances moves the high edge.
                if (difLow < difHigh)
                {
                    Clow = C + (Clow - transLow);
                    if (Clow > Chigh) { Clow = Chigh; }
                }
                else
                {
                    Chigh = C - (transHigh - Chigh);
                    if (Chigh < Clow) { Chigh = Clow; }
                }

                transLow = Clow - nudChromaFeatherLow.Value;
                transHigh = Chigh + nudChromaFeatherHigh.Value;

                ctrC = (Clow + Chigh) / 2;
            }

            nudChromaOuterLow.Value = transLow;
            nudChromaLow.Value = Clow;
            nudChromaHigh.Value = Chigh;
            nudChromaOuterHigh.Value = transHigh;
            nudChromaCenter.Value = ctrC;

            // Chroma edges feed SetOutputRangeSliderValues, while lightness used
            // SetInputRangeSliderValues.
            SetOutputRangeSliderValues();
        }

        //-----------------------------------------------------
        private void setHueRngs(double pickedH, RangeFromPoint mode)
        {
            // Hue is kept as a centre plus the value in nudHueWidth, which expandHueRngs treats as
            // a half-width on each side. ctrH and rngH start from the pick and the current width
            // and are replaced per mode.
            decimal H = (decimal)pickedH;
            decimal ctrH = H;
            decimal rngH = nudHueWidth.Value;
            if (mode == RangeFromPoint.equal)
            {
                // Equal mode writes the pick and hueModRange at once. It then also falls through
                // to the shared tail below, which writes the same values a second time.
                ctrH = H;
                rngH = hueModRange;
                nudHueCenter.Value = ctrH;
                nudHueWidth.Value = rngH;
                UpdateHueDisplay();
            }

            if (mode == RangeFromPoint.add)
            {
                // Add mode passes the current centre and width by ref, and expandHueRngs widens
                // them in place only when the pick is outside the range.
                ctrH = nudHueCenter.Value;
                rngH = nudHueWidth.Value;
                expandHueRngs(ref ctrH, ref rngH, H);
            }

            if (mode == RangeFromPoint.remove)
            {
                decimal center = nudHueCenter.Value;
                decimal range = nudHueWidth.Value;
                decimal trans = nudHueFeather.Value;
                // Remove mode delegates to HueRangeVals, which also takes the feather. It writes
                // its own result and returns, so the wrap and clamp at the end of the method do
                // not apply to the centre here.
                HueRangeVals hueVals = new HueRangeVals(center, range, trans);
                hueVals.shrink(H);
                center = hueVals.getModifCenter();
                range = hueVals.getModifRange();
                nudHueCenter.Value = center;
                // Only the width is capped, at the control's Maximum, before it is assigned.
                if (range > nudHueWidth.Maximum) { range = nudHueWidth.Maximum; }
                nudHueWidth.Value = range;
                UpdateHueDisplay();
                return;
            }

            // A negative centre is wrapped once into the positive range before it reaches the
            // control.
            if (ctrH < 0) { ctrH += 360; }
            nudHueCenter.Value = ctrH;
            if (rngH > nudHueWidth.Maximum) { rngH = nudHueWidth.Maximum; }
            nudHueWidth.Value = rngH;
            UpdateHueDisplay();
        }

        //-----------------------------------------------------
        private decimal inBoundsDecimal(decimal val, decimal min, decimal max)
        {
            // Clamps val into min..max. Example: -3 with bounds 0..100 gives 0, and 104 gives 100.
            // If min exceeds max the result is max, because the upper test runs last.
            decimal res = val;
            if (res < min) { res = min; }
            if (res > max) { res = max; }
            return res;
        }

        //-------------------------------------------------------
        private void pictureOriginal_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a colour pick; other buttons are ignored.
            if (e.Button != MouseButtons.Left) { return; }
            modifySelectedColor(e.X, e.Y);
        }

        //--------------------------------
        private void modifySelectedColor(int x, int y)
        {
            //----- safety check
            colorConvert converter = new colorConvert();
            // With no image loaded, a click opens the image loader instead of picking, and the
            // method stops there.
            if (pictureOriginal.Image == null)
            {
                LoadNewImage();
                return;
            }

            Color pix = new Color();
            // pix is black until a valid pixel is read.
            pix = Color.Black;
            // Coordinates outside the displayed image end the pick with no dialog, so pointColor
            // is only replaced by an in-bounds pixel.
            if ((x >= 0) && (y >= 0) && (x < imageDisplay.imgDisplayedW) && (y < imageDisplay.imgDisplayedH))
            {
                // A new array is created for each pick, so any earlier reference to pointColor
                // keeps the previous colour.
                pointColor = new byte[3];
                pix = imageDisplay.getImg(imgType.origDisplayBmp).GetPixel(x, y);
                pointColor[0] = pix.R; //- set clicked color
                pointColor[1] = pix.G;
                pointColor[2] = pix.B;
                // calcLch stores its result inside converter, and the three getters below read it
                // back.
                converter.calcLch(pix.R, pix.G, pix.B);
            }
            else
            {
                // Coordinates outside the displayed image end the pick before the dialog opens.
                return;
            }
            double pickedL = converter.getLstar();
            double pickedC = converter.getCstar();
            double pickedH = converter.getHstar();

            //-------------set colors of pickedL, pickedC, pickedH
            FormSelectColor colorDlg = new FormSelectColor();
            // The dialog is preset with the previous mode and channel choices, so repeated picks
            // reuse them.
            colorDlg.SetSelectedRange(rangeFromPoint);
            colorDlg.SetColorsToChanges(channelEnabled);
            colorDlg.setNewColor(pickedL, pickedC, pickedH);


            colorDlg.ShowDialog();
            // Cancelling leaves the ranges, the history and undoAvailable untouched.
            if (colorDlg.getIsOk() == false) { return; }

            // The before snapshot captures the form's ranges and a copy of the effect map, so
            // later redraws of pictureEffectMap do not alter it. Each accepted pick adds two
            // history entries, before and after.
            undoAvailable = true;
            ColorRangeData historyBefore = new ColorRangeData();
            historyBefore.GetColorRangeFromForm(this);
            historyBefore.selectedRangeImage = pictureEffectMap.Image.Clone() as Bitmap;
            FrmMask.SetColorPalette(historyBefore.selectedRangeImage, false);
            historyBefore.rangeType = colorDlg.getModifType();
            historyBefore.clickedColor = pix;
            colorRangeHistory.Add(historyBefore);

            //------------------------------------
            bool[] channels = colorDlg.getModifyLch();
            // suppressPreviewUpdate stays true while ranges are set and their change handlers run,
            // and is cleared before the preview refresh.
            suppressPreviewUpdate = true;

            // All chosen ranges are written before any change handler runs, so each handler sees
            // the final values of the other channels.
            if (channels[0] == true) { setLightRngs(pickedL, colorDlg.getModifType()); }
            if (channels[1] == true) { setCstarRngs(pickedC, colorDlg.getModifType()); }
            if (channels[2] == true) { setHueRngs(pickedH, colorDlg.getModifType()); }

            // The change handlers run in lightness, chroma, hue order, each only for a channel the
            // dialog enabled.
            if (channels[0] == true) { lightRangeChanged(false); }
            if (channels[1] == true) { cstarRangeChanged(false); }
            if (channels[2] == true) { hueRangeChanged(false); }

            // The dialog's choices are remembered here and preset the next time it opens.
            channelEnabled = channels;
            rangeFromPoint = colorDlg.getModifType();
            suppressPreviewUpdate = false;
            // The refresh runs only after suppressPreviewUpdate is cleared. The after snapshot is
            // taken once refreshAfterRangeChange returns, so it holds the effect map as it stands
            // at that point.
            refreshAfterRangeChange();
            ColorRangeData historyAfter = new ColorRangeData();
            historyAfter.GetColorRangeFromForm(this);
            historyAfter.selectedRangeImage = pictureEffectMap.Image.Clone() as Bitmap;
            FrmMask.SetColorPalette(historyAfter.selectedRangeImage, false);
            historyAfter.rangeType = colorDlg.getModifType();
            historyAfter.clickedColor = pix;
            colorRangeHistory.Add(historyAfter);
            SetEffectMapMenuState(true);
        }

        //---------------------------------------
        private void resetPickerCtrlSizeReg()
        {
            // Restores equal mode and enables all three channels. This relies on channelEnabled
            // holding at least three entries.
            rangeFromPoint = RangeFromPoint.equal;
            for (int i = 0; i < 3; i++)
            {
                channelEnabled[i] = true;
            }
        }

        //---------------------------------------
        private void expandHueRngs(ref decimal ctrH, ref decimal rngH, decimal pickedH)
        {
            // The range runs from centre minus half-width to centre plus half-width. The pick is
            // also tested shifted by ±360, so a range like 350 ± 20 counts 5 as inside (5 + 360 =
            // 365 lies between 330 and 370). The test uses strict bounds, so a pick exactly on an
            // edge is treated as outside and the range is widened.
            decimal userHRangeLow = ctrH - rngH;
            decimal userHRangeHigh = ctrH + rngH;
            if ((pickedH < userHRangeHigh) && (pickedH > userHRangeLow) ||
             ((pickedH - 360) < userHRangeHigh) && ((pickedH - 360) > userHRangeLow) ||
             ((pickedH + 360) < userHRangeHigh) && ((pickedH + 360) > userHRangeLow))
            {
                return;
            }

            // The pick's low end is pulled back into 0..360, and the range's low edge below it is
            // treated the same way.
            decimal pickLow = pickedH - hueModRadius;
            if (pickLow < 0) { pickLow += 360; }

            decimal rangeLow = ctrH - rngH;
            if (rangeLow < 0) { rangeLow += 360; }

            // getHueRange gives the signed shortest arc, so a negative value means the pick's low
            // end lies below the range's low edge. Example: centre 100, half-width 20, pick 70,
            // radius 5: range low 80, pick low 65, arc -15, so lowGrowth is 15. A positive arc is
            // tested again against the pick's high end and becomes 0 or 180.
            decimal lowGrowth = getHueRange(rangeLow, pickLow);
            if (lowGrowth > 0)
            {
                lowGrowth = getHueRange(rangeLow, pickedH + hueModRadius);
                if (lowGrowth > 0)
                {
                    lowGrowth = 0;
                }
                else
                {
                    lowGrowth = 180;
                }
            }
            // A remaining negative arc is turned into a positive growth distance.
            if (lowGrowth < 0) { lowGrowth = -lowGrowth; }

            decimal pickHigh = pickedH + hueModRadius;
            if (pickHigh > 360) { pickHigh -= 360; }
            decimal rangeHigh = ctrH + rngH;
            if (rangeHigh > 360) { rangeHigh -= 360; }


            // Mirror of the low side. In the example above, range high 120 and pick high 75 give
            // -45, and the second test also gives -45, so highGrowth is 0. The range becomes
            // centre 92.5 with half-width 27.5, covering 65..120.
            decimal highGrowth = getHueRange(rangeHigh, pickHigh);
            if (highGrowth < 0)
            {
                highGrowth = getHueRange(rangeHigh, pickedH + hueModRadius);
                if (highGrowth < 0)
                {
                    highGrowth = 0;
                }
                else
                {
                    highGrowth = 180;
                }
            }
            // Widening by lowGrowth on the low side and highGrowth on the high side moves the centre
            // by half their difference and grows the half-width by half their sum. Example: centre
            // 100, half-width 20, low growth 10, high 0 gives centre 95, half-width 25.
            ctrH = ctrH - (lowGrowth / 2) + (highGrowth / 2);
            rngH = rngH + (lowGrowth / 2) + (highGrowth / 2);

            if (ctrH < 360) { ctrH += 360; }
            if (ctrH > 360) { ctrH -= 360; }
        }

        //---------------------------------------
        private void shrinkHueRngs(ref decimal ctrH, ref decimal rngH, decimal pickedH)
        {
            // The outer edges include the feather; a pick beyond them returns with the range
            // unchanged.
            decimal loH = ctrH - rngH - nudHueFeather.Value;
            decimal upH = ctrH + rngH + nudHueFeather.Value;
            if (!isHueInRange(loH, upH, pickedH)) { return; }

            // These are signed arcs from each outer edge to the pick. The smaller absolute arc
            // chooses which side is pulled in.
            decimal difLow = getHueRange(loH, pickedH);
            decimal difHigh = getHueRange(upH, pickedH);
            if (Math.Abs(difLow) < Math.Abs(difHigh))
            {
                // The new lower inner edge is placed one feather width past the pick, so the
                // feather band starts at the picked hue.
                decimal newLoH = pickedH + nudHueFeather.Value;
                decimal difNewLow = getHueRange(newLoH, ctrH - rngH);
                if (difNewLow < 0)
                {
                    ctrH = (ctrH - rngH + newLoH) / 2;
                    rngH = -difNewLow / 2;
                    return;
                }
                // When the arc test is not negative, the range collapses to zero width at its old
                // upper inner edge.
                ctrH = ctrH + rngH;
                rngH = 0;
                return;
            }

            decimal newUpH = pickedH - nudHueFeather.Value;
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
            // Both loH and H are shifted down by up to 720 so that they lie at or below upH; then
            // a plain interval test works across 0/360. Example: lo 350, up 10 becomes lo -10, and
            // H 355 becomes -5, which is inside.
            if (loH > upH) { loH -= 360; }
            if (loH > upH) { loH -= 360; }
            if (H > upH) { H -= 360; }
            if (H > upH) { H -= 360; }
            return (H >= loH) && (H <= upH);
        }

        //---------------------------------------
        private decimal getHueRange(decimal fromH, decimal toH)
        {
            // Returns the signed shortest arc from fromH to toH, normalised to -180..180 when the
            // raw difference lies within ±540. Example: from 350 to 10 gives -340, then +20. An
            // arc of exactly 180 or -180 is left as it is.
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
            // The adjustments are recalculated only while Preview is checked.
            if (Preview.Checked)
            {
                UpdateAdjustments();
            }
            // The range help appears at most once per form instance, because shownRangeHelp is
            // latched. It also needs undoAvailable, which modifySelectedColor sets on an accepted
            // pick.
            if (!appSettings.doNotShowStepByStepHelp && undoAvailable && !shownRangeHelp)
            {
                shownRangeHelp = true;
                stepTips.SetStep(3);
                stepTips.ShowDialog();
            }
        }

        #region hue shift colours

        //---------------------------------------
        private void setHueShiftColors(double hue)
        {
            // The slider's end colours are the hues 60° either side of the given hue, wrapped into
            // 0..360. Example: hue 30 gives 330 and 90. Each end shows its hue at the highest
            // chroma that colorConvert returns for it.
            double loHue = hue - 60;
            if (loHue < 0) { loHue += 360; }

            double upHue = hue + 60;
            if (upHue > 360) { upHue -= 360; }

            colorConvert cc = new colorConvert();

            Color cLow = cc.getColorFromDoubles(cc.getMaxCstarForH_rgbOut(loHue));
            Color cHigh = cc.getColorFromDoubles(cc.getMaxCstarForH_rgbOut(upHue));
            hueShiftSlider.setControlColors(new Color[2] { cLow, cHigh });
        }
        #endregion
        //---------------------------------------
        private void loadModifsFromFile(object sender, EventArgs e)
        {
            // The open dialog starts in the per-user application data folder.
            string persistenceFilesFolder = Application.UserAppDataPath;

            OpenFileDialog openDlg = new OpenFileDialog();
            openDlg.Filter = "Prameter files (*.p3m)|*.p3m";
            openDlg.InitialDirectory = persistenceFilesFolder;
            string fileName = "";
            if (openDlg.ShowDialog() == DialogResult.OK)
            {
                fileName = openDlg.FileName;
            }
            else { return; }

            double lumShift = 0;
            double chromaShift = 0;
            double hueShift = 0;
            try
            {
                FileInfo fi = new FileInfo(fileName);
                using (StreamReader reader = File.OpenText(fi.ToString()))
                {
                    lumShift = Convert.ToDouble(reader.ReadLine());
                    chromaShift = Convert.ToDouble(reader.ReadLine());
                    hueShift = Convert.ToDouble(reader.ReadLine());
                    reader.Close();
                }
            }
            catch
            {
                MessageBox.Show("Error reading data file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The loaded shifts go to the three sliders, and refreshAfterRangeChange then updates
            // the preview if it is on.
            lightShiftSlider.SetValue(lumShift);
            chromaShiftSlider.SetValue(chromaShift);
            hueShiftSlider.SetValue(hueShift);

            refreshAfterRangeChange();
        }


        private void saveModifsToFile(object sender, EventArgs e)
        {
            string persistenceFilesFolder = Application.UserAppDataPath;

            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.Filter = "Prameter files (*.p3m)|*.p3m";
            saveDlg.InitialDirectory = persistenceFilesFolder;
            // The built-in overwrite prompt is off; the Yes/No box below replaces it, and any
            // answer but Yes abandons the save.
            saveDlg.OverwritePrompt = false;
            string fileName = "";
            if (saveDlg.ShowDialog() == DialogResult.OK)
            {
                fileName = saveDlg.FileName;
                if (File.Exists(fileName) == true)
                {
                    if (MessageBox.Show("File exists. Overwrite?", "File exists",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            != DialogResult.Yes)
                    { return; }
                }
            }
            else { return; }

            string lumShift = lightShiftSlider.GetShiftValue().ToString();
            string chromaShift = chromaShiftSlider.GetShiftValue().ToString();
            string hueShift = hueShiftSlider.GetShiftValue().ToString();

            try
            {
                new FileInfo(fileName);
                // With append false, StreamWriter truncates an existing file before the three
                // lines are written.
                StreamWriter writer = new StreamWriter(fileName, false);

                writer.WriteLine(lumShift);
                writer.WriteLine(chromaShift);
                writer.WriteLine(hueShift);
                writer.Close();
            }
            catch
            {
                // A write failure only shows a message; nothing is retried.
                MessageBox.Show("Error writing data file.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        //-------------------------------------------------------
        private LchSrgbTrilinearInterpolator getCtrlDataToInterpolator(bool forPreview)
        {
            // Builds an interpolator from the current controls. Lightness and chroma go in as four
            // edges in the order outer low, low, high, outer high; hue goes in as centre, width
            // and feather; the three slider shifts are added as well.
            LchSrgbTrilinearInterpolator interpolator = new LchSrgbTrilinearInterpolator();
            LchLimits limits = new LchLimits();
            double[] lumVals = new double[4];
            lumVals[0] = (double)nudLightOuterLow.Value;
            lumVals[1] = (double)nudLightLow.Value;
            lumVals[2] = (double)nudLightHigh.Value;
            lumVals[3] = (double)nudLightOuterHigh.Value;
            double[] chromaVals = new double[4];
            chromaVals[0] = (double)nudChromaOuterLow.Value;
            chromaVals[1] = (double)nudChromaLow.Value;
            chromaVals[2] = (double)nudChromaHigh.Value;
            chromaVals[3] = (double)nudChromaOuterHigh.Value;


            limits.setLstarLimitVals(lumVals);
            limits.setCstarLimitVals(chromaVals);

            limits.setHstarLimitVals((double)nudHueCenter.Value, (double)nudHueWidth.Value, (double)nudHueFeather.Value);
            interpolator.SetLchLimits(limits);

            interpolator.setLshift(lightShiftSlider.GetShiftValue());
            interpolator.setCshift(chromaShiftSlider.GetShiftValue());
            interpolator.setHshift(hueShiftSlider.GetShiftValue());
            int w = 0;
            int h = 0;
            // A final render uses the full-size original, while a preview uses a copy fitted to
            // the screen. w and h follow whichever bitmap is chosen.
            if (forPreview == false)
            {
                Bitmap bmp = imageDisplay.getImg(imgType.origBmp);
                w = bmp.Width;
                h = bmp.Height;
                interpolator.SetBmpOrig(bmp);
            }
            else
            {
                Bitmap bmp = getPreviewBmpForApe();
                w = bmp.Width;
                h = bmp.Height;
                interpolator.SetBmpOrig(bmp);
            }

            // The editor mask is resized to the chosen bitmap's size so the two line up pixel for
            // pixel; without a mask, null is passed through.
            if (editorMask == null)
            {
                interpolator.SetMask(null);
            }
            else
            {
                interpolator.SetMask(FrmMask.ResizeBoolArray2d(editorMask, w, h));
            }


            return interpolator;
        }


        //--------------------------------
        private Bitmap getPreviewBmpForApe()
        {
            // A FormPreview is created only to read its border slack. The fit area is the primary
            // screen minus that slack, capped at the image size so the image is never enlarged.
            FormPreview emptyPreview = new FormPreview();
            int slackW = emptyPreview.getPicSlackW();
            int slackH = emptyPreview.getPicSlackH();
            int previewImgW_to_fit = Screen.PrimaryScreen.Bounds.Width - slackW;
            int previewImgH_to_fit = Screen.PrimaryScreen.Bounds.Height - slackH;

            Bitmap rzImg = imageDisplay.getImg(imgType.origBmp).Clone() as Bitmap;

            if (previewImgW_to_fit > rzImg.Width) { previewImgW_to_fit = rzImg.Width; }
            if (previewImgH_to_fit > rzImg.Height) { previewImgH_to_fit = rzImg.Height; }

            double areaAspect = (double)previewImgW_to_fit / (double)previewImgH_to_fit;
            double imageAspect = (double)rzImg.Width / (double)rzImg.Height;

            int newWid = previewImgW_to_fit;
            int newHei = previewImgH_to_fit;
            // The tighter dimension wins. Example: a 4000x3000 image in a 1800x1000 area has area
            // aspect 1.8 and image aspect 1.333, so the height stays 1000 and the width becomes
            // 1333.
            if (areaAspect < imageAspect)
            {
                newHei = Convert.ToInt32(newWid / imageAspect);
            }
            else
            {
                newWid = Convert.ToInt32(newHei * imageAspect);
            }

            // The image is resized only when the fitted size differs; otherwise the clone is
            // returned as it is.
            if ((newWid != rzImg.Width) || (newHei != rzImg.Height))
            {
                rzImg = imgUtil.getResized24BitBmp(rzImg, InterpolationMode.High, newWid, newHei);
            }

            return rzImg;
        }

        //--------------------------------
        private Bitmap getPreviewBmpForBmp(Bitmap img)
        {
            // Same fitting as getPreviewBmpForApe, but for a bitmap the caller passes in. It works
            // on a clone, so the argument is not modified.
            FormPreview emptyPreview = new FormPreview();
            int slackW = emptyPreview.getPicSlackW();
            int slackH = emptyPreview.getPicSlackH();
            int previewImgW_to_fit = Screen.PrimaryScreen.Bounds.Width - slackW;
            int previewImgH_to_fit = Screen.PrimaryScreen.Bounds.Height - slackH;

            Bitmap rzImg = img.Clone() as Bitmap;

            if (previewImgW_to_fit > rzImg.Width) { previewImgW_to_fit = rzImg.Width; }
            if (previewImgH_to_fit > rzImg.Height) { previewImgH_to_fit = rzImg.Height; }

            double areaAspect = (double)previewImgW_to_fit / (double)previewImgH_to_fit;
            double imageAspect = (double)rzImg.Width / (double)rzImg.Height;

            int newWid = previewImgW_to_fit;
            int newHei = previewImgH_to_fit;
            if (areaAspect < imageAspect)
            {
                newHei = Convert.ToInt32(newWid / imageAspect);
            }
            else
            {
                newWid = Convert.ToInt32(newHei * imageAspect);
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
            // The extension is normalised first. Anything other than png, tif, tiff, jpg or jpeg
            // is saved as BMP.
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
        long quality)
        {
            //Set the correct Quality Encoder
            System.Drawing.Imaging.EncoderParameters encoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
            // The JPEG quality is passed to the encoder as a single long-valued Quality parameter.
            encoderParameters.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);

            //Get the Correct Codec
            System.Drawing.Imaging.ImageCodecInfo imageCodecInfo = GetEncoderInfo(System.Drawing.Imaging.ImageFormat.Jpeg);

            //Save the bitmap as a JPG file with given quality setting
            img.Save(filename, imageCodecInfo, encoderParameters);
        }//--------------------------------

        private int getJpgQuality()
        {
            // The stored setting is used as an index into this table; for example, index 2 gives
            // quality 80. The settings are read again from storage on each call.
            int[] jpgQualityValues = new int[] { 30, 60, 80, 100 };
            settings savedSettings = new settings();
            savedSettings.read();
            int qualityIndex = savedSettings.jpegQuality;
            return jpgQualityValues[qualityIndex];
        }

        //Returns the image Codec Info for the given Image Foramt
        System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(System.Drawing.Imaging.ImageFormat format)
        {
            // Matches an encoder by the format's Guid and returns null when no installed encoder
            // has it.
            foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders())
            {
                if (codec.FormatID.Equals(format.Guid)) { return codec; }
            }
            return null;
        }

        /// <summary>
        /// Save as TIFF with the configured compression.
        /// </summary>
        private void saveWithConfigCompression(string filename, Bitmap savePic)
        {
            // The TIFF compression choice is read from freshly loaded settings on each save.
            settings mySettings = new settings();
            mySettings.read();

            ImageCodecInfo encoderInfo =
                GetImageEncoderInfo("image/tiff");

            EncoderParameters myEncoderParameters =
                    new EncoderParameters(1);

            EncoderParameter myEncoderParameter;
            Encoder myEncoder =
                Encoder.Compression;

            // LZW compression is used when UseLzwForTiff is set; otherwise the TIFF is saved
            // uncompressed.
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
            // Matches the exact MIME string and returns null when no installed encoder uses it.
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];

            }

            return null;
        }

        //-----------------------
        void openAboutBox()
        {
            frmAbout aboutForm = new frmAbout();
            aboutForm.ShowDialog();
        }

        private void ShowAbout_Click(object sender, EventArgs e)
        {
            openAboutBox();
        }

        //--------------------------------
        private void menuitemExit_Click(object sender, System.EventArgs e)
        {
            // The form is closed first, then the application exits.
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
            // Only file drops get an effect assigned; other data types are not given one.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                e.Effect = DragDropEffects.All;
            }
        }

        //-------------------------------

        private void MainForm_DragDrop_1(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            // An empty drop is ignored and more than one file is refused, so exactly one path
            // reaches the loader.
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
            // Each tick raises the form's opacity by 0.1 until it reaches 0.9, then snaps it to
            // 1.0; stepTips follows the same opacity. The checks below then run in a fixed order,
            // and most of them stop the timer.
            double startOpacity = this.Opacity;
            stepTips.Opacity = Opacity;
            if (startOpacity < 0.9)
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
                    // While the quick start guide is being shown, the timer stays enabled, so
                    // later ticks check the stage again.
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

                appInfo.LogDebug("guiInitHelperStage: " + InitStage.ToString());
                // The tips open only when none of the checks above stopped the timer.
                showQuickTips();
            }
        }
        //------------------
        void showQuickTips()
        {
            // The stage is set before the modal message box so that any tick arriving while the
            // box is open stops the timer instead of showing the tips again.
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
            // The caption is the application name and version, with a suffix chosen by regUser.
            string appTitle = appInfo.appName + " " + appInfo.getAppVerString();
            if (regUser)
            { appTitle += " (Registered)"; }
            else { appTitle += " (Personal Use)"; }
            this.Text = appTitle;
        }


        //-------------------------------------------------------
        private void registrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same pixel test runs before the registration dialog and again after
            // LoadLicenseImage reloads licenseBitmap. The caption is rewritten only when the two
            // results differ.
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
