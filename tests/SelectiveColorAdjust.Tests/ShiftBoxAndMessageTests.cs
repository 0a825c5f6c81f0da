/*
 * Three small checks. A value typed into a shift box raises exactly one change event and changes
 * the result, a link message shows its OK button fully, and a hue strip with no range can still be
 * drawn.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace SelectiveColorAdjust.Tests
{
    public class ShiftBoxAndMessageTests : WindowTestBase
    {
        [Fact]
        public void ShiftBoxTypedValueChangesResultOnce()
        {
            frmImgTest w = WindowWithImage();
            Gui.Pick(w, SkyAt.X, SkyAt.Y);
            Color sky0 = Gui.Pane(w, "pictureResult").GetPixel(SkyAt.X, SkyAt.Y);
            ColorShiftSlider slider = Gui.Get<ColorShiftSlider>(w, "lightShiftSlider");
            NumericUpDown box = Gui.Get<NumericUpDown>(slider, "updnVal");
            // Counts every change event the slider raises from here on.
            int heard = 0;
            slider.OnValueChange += (s, a) => heard++;
            // Typed into the box, then the box is left; a second leave without typing tells nothing new.
            box.Text = "20";
            Gui.Call(slider, "updnVal_Leave", box, EventArgs.Empty);
            Gui.Call(slider, "updnVal_Leave", box, EventArgs.Empty);
            Stopwatch sw = Stopwatch.StartNew();
            while (Gui.Pane(w, "pictureResult").GetPixel(SkyAt.X, SkyAt.Y) == sky0 && sw.ElapsedMilliseconds < 3000) Application.DoEvents();
            // The second leave, made without new typing, must not raise another event.
            Assert.Equal(1, heard);
            Assert.NotEqual(sky0, Gui.Pane(w, "pictureResult").GetPixel(SkyAt.X, SkyAt.Y));
        }

        [Fact]
        public void LinkMessageShowsItsOkButtonWhole()
        {
            using (frmSimpleMsg m = new frmSimpleMsg(true, "Saved.", "Save", "Open the folder", "file:///tmp"))
            {
                Button ok = Gui.Get<Button>(m, "btnOK");
                // The button's bottom edge must lie within the form's client area, so the button
                // is not cut off.
                Assert.InRange(ok.Bottom, 0, m.ClientSize.Height);
            }
        }

        [Fact]
        public void HueStripWithNoRangeIsDrawn()
        {
            hueRange strip = new hueRange(244, 20);
            // Center, width and feather are all 0.
            strip.setRangeVals(0, 0, 0);
            Assert.NotNull(strip.getFinalBmp());
        }
    }
}
