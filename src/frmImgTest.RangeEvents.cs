/*
 * Event handlers for a form with three colour range selectors (lightness, chroma, hue), plus
 * saving and preview of the output. Each selector can be edited through numeric spin boxes or by
 * dragging on a picture bar. Every edit keeps the inner edges, the center and the outer
 * (feathered) edges in step, then redraws the bars, sliders and overview images. Drag state lives
 * in shared fields (lightBarDrag, chromaBarDrag, hueBarDrag and the last X positions): MouseDown
 * sets them, MouseMove reads them, and MouseUp or MouseLeave clears them. The output part picks
 * file names and formats, saves a finished image, and runs preview processing on a worker thread
 * behind a modal wait dialog.
 */
namespace SelectiveColorAdjust {
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;

    public partial class frmImgTest:Form {
        #region events

        #region events - lum

        /// <summary>
        /// Moves the lightness band to a new center while keeping its width and both feather gaps.
        /// The band is pushed back inside 0..100 as a whole, so its width survives. For example,
        /// center 5 with width 20 gives left -5, which becomes left 0, right 20 and center 10.
        /// </summary>
        private void SetLumCenter(double center) {
            decimal newCenter;
            decimal width;
            decimal left;
            decimal right;
            decimal centerPos;
            decimal featherLeft;
            decimal featherRight;

            newCenter = (decimal)center;
            width = nudLightHigh.Value - nudLightLow.Value;
            right = newCenter + width / 2;
            left = newCenter - width / 2;
            centerPos = newCenter;

            if (left < 0) {
                left = 0;
                right = left + width;
                centerPos = left + width / 2;
            }

            if (right > 100) {
                right = 100;
                left = right - width;
                centerPos = right - width / 2;
            }

            // The feather gaps are read before the inner edges are overwritten. Read afterwards,
            // they would be measured against the new edges and the old gaps would be lost.
            featherLeft = nudLightLow.Value - nudLightOuterLow.Value;
            featherRight = nudLightOuterHigh.Value - nudLightHigh.Value;

            nudLightLow.Value = left;
            nudLightHigh.Value = right;
            nudLightCenter.Value = centerPos;

            // The outer edges are rebuilt from the new inner edges plus the saved gaps, so the
            // feather zones travel with the band.
            nudLightOuterLow.Value = nudLightLow.Value - featherLeft;
            nudLightOuterHigh.Value = nudLightHigh.Value + featherRight;

            SetInputRangeSliderValues();
        }

        /// <summary>
        /// Ends any lightness drag and only then recomputes the adjustments, so the preview is
        /// refreshed once on release.
        /// </summary>
        private void pic_lum_bar_MouseUp(object sender, MouseEventArgs e) {
            this.Cursor = Cursors.Default;
            lightBarDrag = frmImgTest.DragItem.Nothing;
            UpdateAdjustments();
        }

        // feather left
        private void num_lum_feather_left_value_changed(object sender, EventArgs e) {
            // Setting a spin box Value from code also raises ValueChanged. This handler goes on
            // only when a control has focus and its name matches the one returned by the
            // h83t3rhofl call, so changes made by code while another control is focused are
            // ignored.
            if (this.ActiveControl == null) {
                return;
            }

            if (this.ActiveControl.Name != B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(676591260 ^ 676570878)) {
                return;
            }

            // Outer edges are recomputed for both lightness and chroma before the input slider is
            // redrawn from them.
            UpdateFeatherPositions();
            SetInputRangeSliderValues();
        }

        // feather right
        private void num_lum_feather_right_value_changed(object sender, EventArgs e) {
            if (this.ActiveControl == null) {
                return;
            }

            // Same focus-name guard as the other spin box handlers; only edits made in the
            // matching focused control get through.
            if (this.ActiveControl.Name != B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(657568817 << 2 ^ -1664712628)) {
                return;
            }

            UpdateFeatherPositions();
            SetInputRangeSliderValues();
        }
        #endregion events - lum

        #region events - chroma

        /// <summary>
        /// Chroma counterpart of SetLumCenter: it shifts the band to the new center, keeps its
        /// width and feather gaps, and clamps it as a whole to 0..maxChroma. It then redraws the
        /// chroma bar and the output range slider.
        /// </summary>
        private void SetChromaCenter(double center) {
            decimal newCenter;
            decimal width;
            decimal left;
            decimal right;
            decimal centerPos;
            decimal featherLeft;
            decimal featherRight;

            newCenter = (decimal)center;
            width = nudChromaHigh.Value - nudChromaLow.Value;
            right = newCenter + width / 2;
            left = newCenter - width / 2;
            centerPos = newCenter;

            if (left < 0) {
                left = 0;
                right = left + width;
                centerPos = left + width / 2;
            }

            if (right > (decimal)maxChroma) {
                right = (decimal)maxChroma;
                left = right - width;
                centerPos = right - width / 2;
            }

            // As in the lightness version, the gaps are captured before the inner edges change so
            // the outer edges can be rebuilt at the same distances.
            featherLeft = nudChromaLow.Value - nudChromaOuterLow.Value;
            featherRight = nudChromaOuterHigh.Value - nudChromaHigh.Value;

            nudChromaLow.Value = left;
            nudChromaHigh.Value = right;
            nudChromaCenter.Value = centerPos;

            nudChromaOuterLow.Value = nudChromaLow.Value - featherLeft;
            nudChromaOuterHigh.Value = nudChromaHigh.Value + featherRight;

            RefreshChromaBar(false);
            SetOutputRangeSliderValues();
        }

        // Lch Hue
        // left
        private void num_chroma_pos_left_value_changed(object sender, EventArgs e) {
            if (this.ActiveControl == null) {
                return;
            }

            // Only a change made while the matching named control has focus is acted on; values
            // set by code elsewhere return here.
            if (this.ActiveControl.Name != B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1043660602 ^ 1043640806)) {
                return;
            }

            // If the low edge is pushed past the high edge, the high edge is dragged up with it.
            // For example, low 60 against high 50 gives high 60 and center 60.
            if (nudChromaLow.Value > nudChromaHigh.Value) {
                nudChromaHigh.Value = nudChromaLow.Value;
            }

            // The center is always the midpoint of the two inner edges, and the outer edges are
            // the inner edges widened by the feather spin boxes.
            nudChromaCenter.Value = (nudChromaHigh.Value + nudChromaLow.Value) / 2;

            nudChromaOuterLow.Value = nudChromaLow.Value - nudChromaFeatherLow.Value;
            nudChromaOuterHigh.Value = nudChromaHigh.Value + nudChromaFeatherHigh.Value;

            SetOutputRangeSliderValues();
        }

        // right
        private void num_chroma_pos_right_value_changed(object sender, EventArgs e) {
            if (this.ActiveControl == null) {
                return;
            }

            if (this.ActiveControl.Name != B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(1087060714 + 2014453975) ^ -1193470719)) {
                return;
            }


            // Mirror of the left handler: a high edge moved below the low edge pulls the low edge
            // down to meet it.
            if (nudChromaLow.Value > nudChromaHigh.Value) {
                nudChromaLow.Value = nudChromaHigh.Value;
            }

            nudChromaCenter.Value = (nudChromaHigh.Value + nudChromaLow.Value) / 2;

            nudChromaOuterLow.Value = nudChromaLow.Value - nudChromaFeatherLow.Value;
            nudChromaOuterHigh.Value = nudChromaHigh.Value + nudChromaFeatherHigh.Value;

            SetOutputRangeSliderValues();
        }

        // width (range)
        private void num_chroma_center_value_changed(object sender, EventArgs e) {
            if (this.ActiveControl == null) {
                return;
            }

            if (this.ActiveControl.Name != B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(528182123 ^ -1213951245 ^ -1461737162)) {
                return;
            }

            decimal edge;
            decimal width;

            edge = 0;

            // The width is taken from the current edges. Each edge is then placed around the
            // center and clamped to 0..maxChroma on its own. For example, center 140 and width 30
            // give left 125 and right 155, which is clamped to 150. The band shrinks at the ends.
            width = nudChromaHigh.Value - nudChromaLow.Value;
            edge = (nudChromaCenter.Value - width / 2);
            edge = edge > (decimal)maxChroma ? (decimal)maxChroma : edge;
            edge = edge < 0 ? 0 : edge;
            nudChromaLow.Value = edge;

            edge = nudChromaCenter.Value + width / 2;
            edge = edge > (decimal)maxChroma ? (decimal)maxChroma : edge;
            edge = edge < 0 ? 0 : edge;
            nudChromaHigh.Value = edge;


            nudChromaOuterLow.Value = nudChromaLow.Value - nudChromaFeatherLow.Value;
            nudChromaOuterHigh.Value = nudChromaHigh.Value + nudChromaFeatherHigh.Value;

            SetOutputRangeSliderValues();
        }

        /// <summary>
        /// Hit-tests the click against the four edges, passed in the order outer low, low, high,
        /// outer high. CheckSliderClickLocation decides which part is grabbed.
        /// </summary>
        private void pic_chroma_bar_MouseDown(object sender, MouseEventArgs e) {
            double[] positions = new double[4];

            positions[0] = (double)nudChromaOuterLow.Value;
            positions[1] = (double)nudChromaLow.Value;
            positions[2] = (double)nudChromaHigh.Value;
            positions[3] = (double)nudChromaOuterHigh.Value;

            chromaBarDrag = CheckSliderClickLocation(e.X, pictureChromaBar.Width, maxChroma, positions);

            // The X position is stored only for a center drag, because MouseMove moves the center
            // by the distance from this anchor.
            if (chromaBarDrag == frmImgTest.DragItem.Center) {
                chromaBarLastX = e.X;
            }
        }

        /// <summary>
        /// Leaving the bar cancels any drag, so moving back in with the button held does not resume
        /// it.
        /// </summary>
        private void pic_chroma_bar_MouseLeave(object sender, EventArgs e) {
            this.Cursor = Cursors.Default;
            chromaBarDrag = frmImgTest.DragItem.Nothing;
        }

        private void pic_chroma_bar_MouseMove(object sender, MouseEventArgs e) {
            double[] positions = new double[4];
            frmImgTest.DragItem item;
            double ratio;
            double center;

            // The edge positions are rebuilt on every move because earlier moves may have changed
            // them. The hit-test result is used only to choose the hover cursor.
            positions[0] = (double)nudChromaOuterLow.Value;
            positions[1] = (double)nudChromaLow.Value;
            positions[2] = (double)nudChromaHigh.Value;
            positions[3] = (double)nudChromaOuterHigh.Value;

            item = CheckSliderClickLocation(e.X, pictureChromaBar.Width, maxChroma, positions);

            // With no drag active, or with no button held (for example after the release happened
            // outside the bar), the handler only updates the cursor and clears the drag state.
            if (chromaBarDrag == frmImgTest.DragItem.Nothing || e.Button == MouseButtons.None) {
                SetCursorAccordingToLocation(item);
                chromaBarDrag = frmImgTest.DragItem.Nothing;
                return;
            }

            // The pointer position as a fraction of the bar width; x 150 on a 300-pixel bar gives
            // 0.5.
            ratio = (double)e.X / (double)pictureChromaBar.Width;

            if (chromaBarDrag == frmImgTest.DragItem.RightLimit) {
                // For edge drags the limit is set directly from the pointer: the ratio times
                // maxChromaLeft. A ratio of 0.5 gives half of maxChromaLeft.
                SetOutputRangeRightLimit(ratio * maxChromaLeft);
                return;
            }

            if (chromaBarDrag == frmImgTest.DragItem.LeftLimit) {
                SetOutputRangeLeftLimit(ratio * maxChromaLeft);
                return;
            }

            // A center drag converts the pixel movement since the last event into chroma units. On
            // a 300-pixel bar with maxChroma 150, moving 10 pixels right adds 5 to the center.
            center = Convert.ToDouble(nudChromaCenter.Value) + (double)(e.X - chromaBarLastX) / (double)pictureChromaBar.Width * maxChroma;
            // Rounds the center to steps of 0.5: 45.3 becomes 90.6, which rounds to 91 and halves
            // to 45.5.
            center = Math.Round(center * 2, 0) / 2;

            SetChromaCenter(center);
            // The anchor moves with each step, so the next event adds only the new movement.
            chromaBarLastX = e.X;
        }

        private void pic_chroma_bar_MouseUp(object sender, MouseEventArgs e) {
            this.Cursor = Cursors.Default;
            chromaBarDrag = frmImgTest.DragItem.Nothing;
        }

        // feather left
        private void num_chroma_feather_right_value_changed(object sender, EventArgs e) {
            if (this.ActiveControl == null) {
                return;
            }

            if (this.ActiveControl.Name != B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(163984670 ^ 163997156)) {
                return;
            }

            // Both feather handlers share the same path: rebuild all outer edges from the feather
            // spin boxes, then redraw the output slider.
            UpdateFeatherPositions();
            SetOutputRangeSliderValues();
        }

        // feather right
        private void num_chroma_feather_left_value_changed(object sender, EventArgs e) {
            if (this.ActiveControl == null) {
                return;
            }

            if (this.ActiveControl.Name != B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1077364313 ^ 1077352077)) {
                return;
            }

            UpdateFeatherPositions();
            SetOutputRangeSliderValues();
        }

        // feather positions of lum and chroma
        private void UpdateFeatherPositions() {
            nudLightOuterLow.Value = nudLightLow.Value - nudLightFeatherLow.Value;
            nudLightOuterHigh.Value = nudLightHigh.Value + nudLightFeatherHigh.Value;
            nudChromaOuterLow.Value = nudChromaLow.Value - nudChromaFeatherLow.Value;
            nudChromaOuterHigh.Value = nudChromaHigh.Value + nudChromaFeatherHigh.Value;
        }

        private void num_chl_hue_input_value_changed(object sender, EventArgs e) {
        }
        #endregion events - chroma

        #region events - hue

        /// <summary>
        /// Setting the spin box Value is followed by an explicit redraw, because the value-changed
        /// handler ignores changes made by code unless the matching control has focus.
        /// </summary>
        private void SetHueWidth(int width) {
            nudHueWidth.Value = width;
            RefreshHueBar(false);
            UpdateHueDisplay();
        }

        private void SetHueCenter(int center) {
            nudHueCenter.Value = center;
            RefreshHueBar(false);
            UpdateHueDisplay();
        }

        // center
        private void num_hue_center_value_changed(object sender, EventArgs e) {
            if (this.ActiveControl == null) {
                return;
            }

            if (this.ActiveControl.Name != B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(~-976453968 ^ 976474223)) {
                return;
            }

            // Wraps the hue around the circle: stepping below 0 gives 359 and stepping above 359
            // gives 0.
            if (nudHueCenter.Value < 0) {
                nudHueCenter.Value = 359;
            }

            if (nudHueCenter.Value > 359) {
                nudHueCenter.Value = 0;
            }

            RefreshHueBar(false);
            UpdateHueDisplay();
        }

        /// <summary>
        /// Pushes center, width and feather into hueRangeInfo and swaps in its freshly built
        /// bitmap. Invalidate followed by Update repaints the bar at once instead of waiting for
        /// the message loop.
        /// </summary>
        private void UpdateHueDisplay() {
            hueRangeInfo.setRangeVals((double)nudHueCenter.Value, (double)nudHueWidth.Value, (double)nudHueFeather.Value);

            pictureHueBar.Image = hueRangeInfo.getFinalBmp();
            pictureHueBar.Invalidate();
            pictureHueBar.Update();

            // The image adjustment is skipped while suppressPreviewUpdate is set. The hue shift
            // colours and both overview images are still refreshed.
            if (!suppressPreviewUpdate) {
                UpdateAdjustments();
            }

            setHueShiftColors(Convert.ToDouble(nudHueCenter.Value));
            UpdateRangeOverview();
            UpdateShiftedRangeOverview();
        }

        private void num_hue_input_value_changed(object sender, EventArgs e) {
        }

        // width
        private void num_hue_width_value_changed(object sender, EventArgs e) {
            if (this.ActiveControl == null) {
                return;
            }

            if (this.ActiveControl.Name != B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2141675926 >> 3 ^ 267697412)) {
                return;
            }

            RefreshHueBar(false);
            UpdateHueDisplay();
        }

        // feather
        private void num_hue_feather_value_changed(object sender, EventArgs e) {
            if (this.ActiveControl == null) {
                return;
            }

            if (this.ActiveControl.Name != B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1111359504 ^ -1111380350)) {
                return;
            }

            UpdateHueDisplay();
        }

        private void pic_hue_bar_MouseDown(object sender, MouseEventArgs e) {
            // Hit-tests the hue bar, shows the matching cursor and records which part is being
            // dragged. The X anchor is kept only when the main window is grabbed.
            frmImgTest.HueDragItem item = CheckHueRangeDotClickLocation(e.X);

            SetCursorAccordingToLocation(item);

            if (item == frmImgTest.HueDragItem.MainWindow) {
                hueBarLastX = e.X;
            }

            hueBarDrag = item;
        }

        /// <summary>
        /// Leaving the hue bar ends the drag and redraws the hue display and overviews.
        /// </summary>
        private void pic_hue_bar_MouseLeave(object sender, EventArgs e) {
            this.Cursor = Cursors.Default;
            hueBarDrag = frmImgTest.HueDragItem.Nothing;
            UpdateHueDisplay();
        }

        private void pic_hue_bar_MouseMove(object sender, MouseEventArgs e) {
            frmImgTest.HueDragItem item = CheckHueRangeDotClickLocation(e.X);

            // Without an active drag, movement only updates the cursor.
            if (hueBarDrag == frmImgTest.HueDragItem.Nothing) {
                SetCursorAccordingToLocation(item);
                return;
            }

            if (hueBarDrag == frmImgTest.HueDragItem.LeftLimit || hueBarDrag == frmImgTest.HueDragItem.RightLimit) {
                // Edge drags set the width from the distance between the pointer and the bar's
                // middle, so both edges move together. On a 360-pixel bar, x 270 gives |0.5 -
                // 0.75| * 360 = 90.
                int width = Convert.ToInt32(Math.Round(Math.Abs(0.5 - (double)e.X / (double)pictureHueBar.Width) * 360, 0));

                // Inside the bar the formula tops out at 180. A pointer beyond the ends can exceed
                // it: x -36 on a 360-pixel bar gives 216, which is clamped to 180.
                if (width > 180) {
                    width = 180;
                }

                SetHueWidth(width);
                return;
            }

            if (hueBarDrag == frmImgTest.HueDragItem.MainWindow) {
                decimal center = nudHueCenter.Value;
                int x = e.X;
                // Dragging right lowers the center by 360 degrees per bar width. Convert.ToInt32
                // on a decimal rounds to the nearest whole number. With center 10, width 360 and a
                // 20-pixel move right, the result is -10.
                int newCenter = Convert.ToInt32(center - 360m * ((decimal)(x - hueBarLastX) / (decimal)pictureHueBar.Width));

                // Wraps by one turn, so -10 becomes 350 and 365 becomes 5.
                if (newCenter < 0) {
                    newCenter += 360;
                }

                if (newCenter > 359) {
                    newCenter -= 360;
                }

                SetHueCenter(newCenter);
                UpdateHueDisplay();
                hueBarLastX = x;
            }
        }

        private void pic_hue_bar_MouseUp(object sender, MouseEventArgs e) {
            this.Cursor = Cursors.Default;
            hueBarDrag = frmImgTest.HueDragItem.Nothing;
        }
        #endregion events - hue

        #region events - selection and overview

        /// <summary>
        /// Forgets the picked colour and tells each range to stop showing its marker line. The
        /// three bar images are then regenerated so the marker disappears.
        /// </summary>
        private void cmdClearColor_Click(object sender, EventArgs e) {
            pointColor = null;
            pointValues = null;

            lightnessRange.setLineToShowNone();
            chromaRange.setLineToShowNone();
            hueRangeInfo.setLineToShowNone();
            panelPickedColor.Visible = false;
            panelPickedColor.BackColor = this.BackColor;
            UpdateUserSelectionInfo();

            lblPixelInfo.Text = "";
            pictureLightBar.Image = lightnessRange.getFinalBmp();
            pictureChromaBar.Image = chromaRange.getFinalBmp();
            pictureHueBar.Image = hueRangeInfo.getFinalBmp();
        }

        private void UpdateRangeOverview() {
            // Row 0 holds the lower values and row 1 the upper ones. In the hue column the rows
            // hold center and width rather than two bounds.
            double[,] ranges = new double[2, 3];

            ranges[0, 0] = Convert.ToDouble(nudLightLow.Value);
            ranges[1, 0] = Convert.ToDouble(nudLightHigh.Value);
            ranges[0, 1] = Convert.ToDouble(nudChromaLow.Value);
            ranges[1, 1] = Convert.ToDouble(nudChromaHigh.Value);
            ranges[0, 2] = Convert.ToDouble(nudHueCenter.Value);
            ranges[1, 2] = Convert.ToDouble(nudHueWidth.Value);

            pnlPreviewBefore.BackgroundImage = imgUtil.getLchRangeBmp(ranges, pnlPreviewBefore.Width, pnlPreviewBefore.Height);
        }

        private void UpdateShiftedRangeOverview() {
            double[,] ranges = new double[2, 3];
            double lumShift;
            double chromaShift;
            double hueShift;

            // lum 0 .. 100
            lumShift = lightShiftSlider.GetShiftValue();
            // Each shifted bound is clamped to 0..100 on its own, so a shift can squeeze the band.
            // Low 90 and high 98 shifted by +10 both end at 100.
            ranges[0, 0] = Convert.ToDouble(nudLightLow.Value) + lumShift;
            ranges[1, 0] = Convert.ToDouble(nudLightHigh.Value) + lumShift;

            if (ranges[0, 0] < 0) {
                ranges[0, 0] = 0;
            }
            if (ranges[0, 0] > 100) {
                ranges[0, 0] = 100;
            }
            if (ranges[1, 0] < 0) {
                ranges[1, 0] = 0;
            }
            if (ranges[1, 0] > 100) {
                ranges[1, 0] = 100;
            }

            // chroma 0 .. 150
            chromaShift = chromaShiftSlider.GetShiftValue();
            // Same per-bound clamping as lightness, but over 0..150.
            ranges[0, 1] = Convert.ToDouble(nudChromaLow.Value) + chromaShift;
            ranges[1, 1] = Convert.ToDouble(nudChromaHigh.Value) + chromaShift;

            if (ranges[0, 1] < 0) {
                ranges[0, 1] = 0;
            }
            if (ranges[0, 1] > 150) {
                ranges[0, 1] = 150;
            }
            if (ranges[1, 1] < 0) {
                ranges[1, 1] = 0;
            }
            if (ranges[1, 1] > 150) {
                ranges[1, 1] = 150;
            }

            // hue 0 .. 360
            hueShift = hueShiftSlider.GetShiftValue();
            // Only the hue center is shifted, and it wraps by one turn: center 350 shifted by +20
            // gives 370, which becomes 10. The width is kept as it is.
            ranges[0, 2] = Convert.ToDouble(nudHueCenter.Value) + hueShift;

            if (ranges[0, 2] < 0) {
                ranges[0, 2] += 360;
            }
            if (ranges[0, 2] > 360) {
                ranges[0, 2] -= 360;
            }

            ranges[1, 2] = Convert.ToDouble(nudHueWidth.Value);

            pnlPreviewAfter.BackgroundImage = imgUtil.getLchRangeBmp(ranges, pnlPreviewBefore.Width, pnlPreviewBefore.Height);
        }

        private void pnl_range_overview_Paint(object sender, PaintEventArgs e) {
        }

        /// <summary>
        /// Rebuilds the overview image so it matches the panel's new size.
        /// </summary>
        private void pnl_range_overview_Resize(object sender, EventArgs e) {
            UpdateRangeOverview();
        }

        private void cmdRefresh_Click(object sender, EventArgs e) {
            RefreshAll();
        }
        #endregion events - selection and overview

        #region events - Main input
        private void main_input_changed(object sender, EventArgs e) {
        }

        private void main_input_selected(object sender, EventArgs e) {
        }
        #endregion events - Main input

        #region events - output - general

        /// <summary>
        /// Returns the lower-cased text after the last occurrence of the separator returned by
        /// h83t3rhofl. For example, if the separator sits at index 5 of a 9-character path,
        /// Substring(6, 3) returns the last three characters.
        /// </summary>
        private string GetExtension(string path) {
            int pos = path.LastIndexOf(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-797888079 ^ -797887519));

            // If there is no separator, or it is the final character, an empty string is returned,
            // which matches no known format.
            if (pos == -1 || pos == path.Length - 1) {
                return "";
            }

            return path.Substring(pos + 1, path.Length - pos - 1).ToLower();
        }

        private void cmdTest_Click(object sender, EventArgs e) {
            // Convert.ToInt32 rounds to the nearest whole number, so 0.51 converts to 1. Both
            // values are shown through the format string from h83t3rhofl.
            double value = 0.51;
            int converted = Convert.ToInt32(value);

            MessageBox.Show(string.Format(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(241758368 - -114720691) ^ 356455253), value, converted));
        }

        private void tmrSaveCheck_Elapsed(object sender, ElapsedEventArgs e) {
            // Polls the preview processor. It keeps waiting while the processing is neither
            // canceled nor completed.
            if (!previewDisplay.getImgProcessWasCanceled() && !previewDisplay.getImgProcessWasCompleted()) {
                return;
            }

            // The timer is stopped as soon as either state is reached, so the result is handled
            // only once.
            saveCheckTimer.Enabled = false;

            if (previewDisplay.getImgProcessWasCanceled()) {
                saveCheckTimer.Enabled = false;
                // On cancel the processor is dropped and nothing is saved.
                previewDisplay = null;
                return;
            }

            Bitmap bmp = previewDisplay.getImg(imgType.finalDisplayBmp);
            string path = txtFileName.Text;
            string ext = GetExtension(path);

            // The format is chosen from the extension of the name in txtFileName. Any other
            // extension shows a message and returns without saving or confirming.
            if (ext == B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1959290168 ^ -1959265798)) {
                bmp.Save(path, ImageFormat.Bmp);
            } else if (ext == B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(657568817 << 2 ^ -1664699398)) {
                bmp.Save(path, ImageFormat.Tiff);
            } else if (ext == B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1041005641 ^ 1040981763)) {
                bmp.Save(path, ImageFormat.Jpeg);
            } else {
                MessageBox.Show(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-257212098 ^ -257219992));
                return;
            }

            MessageBox.Show(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2064725571 >> 4 ^ 129069072));
        }

        private string GetSaveFilePath() {
            string filename = GetFreeOutFileName();
            SaveFileDialog saveDlg = new SaveFileDialog();

            // The extensions array below must list the formats in the same order as the filter
            // entries, because the chosen FilterIndex is used to look up the extension.
            saveDlg.Filter = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-791311952)) ^ 791287254);

            string[] extensions = { B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1062206478 ^ -1062180974), B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1942000521 >> 6 ^ 30369316), B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1149646523 ^ 1149653711), B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1114638490 >> 3 ^ 139355501) };
            string initialDir = "";

            // Starts the dialog in the output directory if one is set, and otherwise in the
            // current directory.
            if (outputDirectory == null) {
                initialDir = currentDirectory.ToString();
            } else {
                initialDir = outputDirectory.ToString();
            }

            saveDlg.InitialDirectory = initialDir;
            saveDlg.AddExtension = true;

            FileInfo outFile = new FileInfo(txtFilePath.Text);
            string outExt = outFile.Extension;

            // FileInfo.Extension can carry a leading separator. One character is removed when it
            // matches the value from h83t3rhofl and something follows it.
            if (outExt.StartsWith(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1768248445 ^ 1768248877)) && outExt.Length > 1) {
                outExt = outExt.Substring(1, outExt.Length - 1);
            }
            outExt = outExt.ToLower();

            // These checks are independent ifs, so if more than one matches, the last one wins.
            // With no match the dialog keeps its default filter.
            if (outExt == B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1054136443 ^ 1054129169)) {
                saveDlg.FilterIndex = 2;
            }
            if (outExt.StartsWith(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1700447523 >> 5 ^ -53129822))) {
                saveDlg.FilterIndex = 3;
            }
            if (outExt.StartsWith(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-305313892 ^ -305323038))) {
                saveDlg.FilterIndex = 4;
            }

            // Drops the extension, whatever its length.
            filename = Path.GetFileNameWithoutExtension(filename);
            saveDlg.FileName = filename;

            if (saveDlg.ShowDialog() == DialogResult.OK) {
                string chosenPath;
                string chosenExt;

                chosenPath = saveDlg.FileName;
                // FilterIndex is 1-based, hence the minus one.
                chosenExt = extensions[saveDlg.FilterIndex - 1].ToLower();

                // If the chosen name does not already end with the selected format's extension, a
                // separator and the extension are appended.
                if (!chosenPath.ToLower().EndsWith(chosenExt)) {
                    chosenPath = chosenPath + B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1205486682 ^ -1205487114) + chosenExt;
                }

                saveDlg.Dispose();
                return chosenPath;
            } else {
                saveDlg.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Counts up from 1 until no file with the numbered name exists in the current folder.
        /// Returns the file name only, without a folder.
        /// </summary>
        private string GetFreeOutFileName() {
            int i = 1;
            // Each candidate is the current directory, a separator and the numbered name; i goes
            // up until File.Exists reports no such file.
            while (File.Exists(currentDirectory.ToString() + B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-203727700 ^ -203746038) + GetNumberedFileName(i, currentFile)) == true) {
                //searching for a file name that is not there		
                i++;
            }

            return GetNumberedFileName(i, currentFile);
        }

        private string ToTwoDigits(int number) {
            string digits;
            digits = number.ToString();

            // Negative numbers and numbers above 99 return fixed strings instead of digits.
            if (number < 0) {
                return B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(212343224 ^ 212368688);
            }

            if (number > 99) {
                return B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1604478596 << 4 ^ 98169680);
            }

            // A single digit gets a prefix and two digits are returned as they are. Every number
            // from 0 to 99 returns in one of these two branches.
            if (digits.Length == 1) {
                return B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1942000521 >> 6 ^ 30369494) + digits;
            }

            if (digits.Length == 2) {
                return digits;
            }

            return B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(146734628 ^ 146709172);

        }

        private string GetNumberedFileName(int num, FileInfo file) {
            // Numbers outside 0..99 keep this default text. Numbers from 0 to 9 get a prefix, and
            // 10 to 99 are used as they are.
            string numberText = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1037147957 ^ -1037171621);
            if ((num > -1 && num < 10)) {
                numberText = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-1604478596 << 4 ^ 98169688) + num.ToString();
            }

            if (((num > 9) && (num < 100))) {
                numberText = num.ToString();
            }

            // The base name is the file name with its extension cut off by length.
            string baseName = file.Name.Substring(0, (file.Name.Length - file.Extension.Length));
            int baseLength = baseName.Length;

            // If the base name already ends with the marker and two digits, that suffix is removed
            // first, so renumbering replaces it instead of stacking a second one. The baseLength > 2
            // check keeps the Substring calls in range.
            if (baseLength > 2 && baseName.Substring(baseLength - 3, 1) == B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(2141675926 >> 3 ^ 267684012) && IsDigit(baseName.Substring(baseLength - 2, 1)) && IsDigit(baseName.Substring(baseLength - 1, 1))) {
                baseName = baseName.Substring(0, baseLength - 3);
            }

            // Result: base name, a marker, the number text and the original extension.
            return baseName + B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1111916155 >> 1 ^ 555965347) + numberText + file.Extension;
        }

        private bool IsDigit(string s) {
            // A pattern from h83t3rhofl is applied, and the result is true only when it matches
            // exactly once. Callers pass one-character strings.
            Regex reNum = new Regex(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(212343224 ^ 212368668));

            MatchCollection mc = reNum.Matches(s);

            if (mc.Count == 1) {
                return true;
            }

            return false;
        }

        private void cmdPreview_Click(object sender, EventArgs e) {
            this.Cursor = Cursors.WaitCursor;

            // The interpolator gets its settings from the current control values, and its progress
            // events feed the wait dialog.
            LchSrgbTrilinearInterpolator interpolator = getCtrlDataToInterpolator(true);
            frmProcessingImage frmWaitDlg = new frmProcessingImage(frmProcessingImage.WaitType.previewImage);
            interpolator.OnImageProcessingProgress += new RgbTrilin.ImageProcessingProgress(frmWaitDlg.HandleImgProcProgress);

            Thread worker = new Thread(new ThreadStart(interpolator.ProcessBitmap));
            // As a background thread, the worker does not keep the process alive if the form
            // closes.
            worker.IsBackground = true;
            worker.Start();

            this.Cursor = Cursors.Default;
            this.Invalidate();
            this.Update();

            // ShowDialog blocks here until the wait dialog closes, either through cancel or when
            // processing ends.
            frmWaitDlg.ShowDialog();

            if (frmWaitDlg.GetIsCancelled()) {
                // On cancel, processing is asked to stop, the thread is aborted, and no preview is
                // shown.
                interpolator.CancelProcessing();
                worker.Abort();
                frmWaitDlg.Dispose();
                this.Cursor = Cursors.Default;
                return;
            }
            frmWaitDlg.Dispose();

            // The preview form gets a preview-size copy of the source plus the interpolator's
            // original and new bitmaps.
            DigitalPhotoFinalizer.FormPreview frmPrev = new DigitalPhotoFinalizer.FormPreview(getPreviewBmpForBmp(sourceBitmap), interpolator.GetBmpOrig(), interpolator.GetBmpNew());
            frmPrev.UpdateImage();
            frmPrev.ShowDialog();
            frmPrev.Dispose();
        }

        private void ImgAdjustDisplay_Progress(ImageAdjustDisplay display, ImgAdjDisplayProgArgs args) {
            // On cancel, only the preview button is re-enabled.
            if (args.GetIsCancelled()) {
                btnPreview.Enabled = true;
                return;
            }

            if (args.GetIsComplete()) {
                Bitmap bmpOrig = display.getImg(imgType.origDisplayBmp);
                Bitmap bmpEffect = display.getImg(imgType.displayEffectMap);
                Bitmap bmpFinal = display.getImg(imgType.finalDisplayBmp);

                // On completion the processing form is closed and its reference cleared before the
                // maximized preview opens modally.
                processingForm.Close();
                processingForm = null;

                previewForm = new FormPreview(bmpOrig, bmpEffect, bmpFinal);
                previewForm.WindowState = FormWindowState.Maximized;
                previewForm.ShowDialog();
            }
        }
        #endregion events - output - general

        #endregion events
    }
}
