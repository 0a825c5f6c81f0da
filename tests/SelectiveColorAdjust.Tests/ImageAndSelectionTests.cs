/*
 * Tests image loading and range selection in the main window. Most checks read pixels at the sky
 * and soil points in the effect map pane and the result pane. Hue converts a color to its L*C*h
 * hue in degrees, and several tests use it to place the hue band on the sky or the soil. PickSky
 * answers FormSelectColor with a mode and a set of channels, and the tests then compare spin box
 * values before and after to see which range edges moved.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SelectiveColorAdjust.Tests
{
    public class ImageAndSelectionTests : WindowTestBase
    {
        /// <summary>
        /// calcLch has to run before getHstar, which reads the hue from the converted color.
        /// </summary>
        static double Hue(Color c) { colorConvert cc = new colorConvert(); cc.calcLch(c.R, c.G, c.B); return cc.getHstar(); }

        void AssertSkySelectedOnly(frmImgTest w)
        {
            Bitmap map = Gui.Pane(w, "pictureEffectMap");
            // The sky must show bright in the effect map and the soil dark, which shows that the
            // sky is selected and the soil is not.
            int sky = Gui.Bright(map.GetPixel(SkyAt.X, SkyAt.Y)), soil = Gui.Bright(map.GetPixel(SoilAt(w).X, SoilAt(w).Y));
            Assert.True(sky > 400 && soil < 100, "effect map sky " + sky + ", soil " + soil);
        }

        [Theory]
        [InlineData("sky.jpg", PixelFormat.Format24bppRgb, "Jpeg")]
        [InlineData("sky.png", PixelFormat.Format32bppArgb, "Png")]
        public void OpenedImageFillsAllThreePanesAndTitle(string name, PixelFormat format, string type)
        {
            frmImgTest w = Window();
            // Attribute arguments must be constants, so the theory passes the file format as a
            // string and maps it here.
            ImageFormat f = type == "Jpeg" ? ImageFormat.Jpeg : ImageFormat.Png;
            Gui.Call(w, "LoadNewImageFromPath", Picture(name, format, f));
            foreach (string pane in new[] { "pictureOriginal", "pictureEffectMap", "pictureResult" })
                Assert.NotNull(Gui.Pane(w, pane));
            Color shown = Gui.Pane(w, "pictureResult").GetPixel(SkyAt.X, SkyAt.Y);
            // The blue channel may differ from the source sky by up to 8, which allows for JPEG
            // loss.
            Assert.InRange(shown.B - Sky.B, -8, 8);
            // The title starts with the file name and " - ".
            Assert.StartsWith(name + " - ", w.Text);
        }

        [Fact]
        public void EightBitImageIsRejectedAndWindowKept()
        {
            frmImgTest w = WindowWithImage();
            string grey = Path.Combine(Dir, "grey.png");
            // A blank 8-bit indexed picture is saved as a PNG, and the window should refuse it.
            new Bitmap(20, 20, PixelFormat.Format8bppIndexed).Save(grey, ImageFormat.Png);
            ImageAdjustDisplay display = Gui.Get<ImageAdjustDisplay>(w, "imageDisplay");
            // The reference is kept so that Assert.Same can show the displayed bitmap object was
            // not replaced.
            Bitmap before = display.getImg(imgType.origBmp);
            string title = w.Text;
            using (Gui.Answerer a = Gui.Answer("MessageBoxForm", Gui.Reply(DialogResult.OK)))
            {
                Gui.Call(w, "LoadNewImageFromPath", grey);
                Assert.True(a.Saw("MessageBoxForm"));
            }
            Assert.Same(before, display.getImg(imgType.origBmp));
            // The pane's width must still match the display width of the kept image.
            Assert.Equal(display.imgDisplayedW, Gui.Pane(w, "pictureOriginal").Width);
            Assert.Equal(title, w.Text);
            Assert.Equal("sky.jpg", Gui.Get<TextBox>(w, "txtFileName").Text);
            // The window's current file still points at the first image.
            Assert.Equal(Path.Combine(Dir, "sky.jpg"), Gui.Get<FileInfo>(w, "currentFile").FullName);
        }

        [Fact]
        public void PickOnSkySelectsSkyAndRecordsTwoHistoryEntries()
        {
            frmImgTest w = WindowWithImage();
            Gui.Pick(w, SkyAt.X, SkyAt.Y);
            // One pick adds two history entries.
            Assert.Equal(2, w.colorRangeHistory.Count);
            AssertSkySelectedOnly(w);
        }

        [Fact]
        public void HueSpinBoxesSelectSky()
        {
            frmImgTest w = WindowWithImage();
            Gui.Spin(w, "nudChromaHigh", 140);   // the default chroma range stops below the sky's
            // The sky's hue is rounded for the spin box, and a band width of 15 with a feather of
            // 5 keeps the hue band narrow enough to leave out the soil.
            Gui.Spin(w, "nudHueWidth", 15);
            Gui.Spin(w, "nudHueFeather", 5);
            Gui.Spin(w, "nudHueCenter", (decimal)Math.Round(Hue(Sky)));
            AssertSkySelectedOnly(w);
        }

        [Fact]
        public void DraggingHueBarMovesSelectionOntoSky()
        {
            frmImgTest w = WindowWithImage();
            Gui.Spin(w, "nudChromaHigh", 140);   // the default chroma range stops below the sky's
            Gui.Spin(w, "nudHueWidth", 15);
            Gui.Spin(w, "nudHueFeather", 5);
            // The band starts on the soil, so the drag has to carry it to the sky.
            Gui.Spin(w, "nudHueCenter", (decimal)Math.Round(Hue(Soil)));
            PictureBox bar = Gui.Get<PictureBox>(w, "pictureHueBar");
            // Turns the hue gap into bar pixels. For example, with a bar 360 wide, soil at 40 and
            // sky at 220, dx is -180, and the test expects that drag to raise the center by 180
            // degrees.
            int x0 = bar.Width / 2, dx = (int)Math.Round((Hue(Soil) - Hue(Sky)) / 360 * bar.Width);
            // Down, move and up are sent in that order, as a real drag would send them, with a
            // click count of 1 only on the press.
            Gui.Call(w, "pic_hue_bar_MouseDown", bar, new MouseEventArgs(MouseButtons.Left, 1, x0, 5, 0));
            Gui.Call(w, "pic_hue_bar_MouseMove", bar, new MouseEventArgs(MouseButtons.Left, 0, x0 + dx, 5, 0));
            Gui.Call(w, "pic_hue_bar_MouseUp", bar, new MouseEventArgs(MouseButtons.Left, 0, x0 + dx, 5, 0));
            // Three degrees either way allows for the rounding of the pixel distance and of the
            // center.
            Assert.InRange((double)Gui.Get<NumericUpDown>(w, "nudHueCenter").Value, Hue(Sky) - 3, Hue(Sky) + 3);
            AssertSkySelectedOnly(w);
        }

        [Theory]
        [InlineData("lightShiftSlider", 30)]
        [InlineData("chromaShiftSlider", -30)]
        [InlineData("hueShiftSlider", 60)]
        public void ShiftChangesResultInsideSelectedRangeOnly(string slider, double value)
        {
            frmImgTest w = WindowWithImage();
            Gui.Pick(w, SkyAt.X, SkyAt.Y);
            // Both pixels are captured after the pick and before the shift.
            Color sky0 = Gui.Pane(w, "pictureResult").GetPixel(SkyAt.X, SkyAt.Y);
            Color soil0 = Gui.Pane(w, "pictureResult").GetPixel(SoilAt(w).X, SoilAt(w).Y);
            Gui.Shift(w, slider, value);
            Bitmap after = Gui.Pane(w, "pictureResult");
            Assert.NotEqual(sky0, after.GetPixel(SkyAt.X, SkyAt.Y));
            // The soil lies outside the selected range, so its result pixel must stay exactly the
            // same.
            Assert.Equal(soil0, after.GetPixel(SoilAt(w).X, SoilAt(w).Y));
        }

        [Fact]
        public void ShiftBoxUpArrowChangesResult()
        {
            frmImgTest w = WindowWithImage();
            // Shown, as the program shows it, so that the spin box can hold the focus.
            using (Gui.Answer("frmSplash", (Action<Form>)(f => Gui.Button(f, "btnContinue")), "frmUnreg", (Action<Form>)(f => Gui.Button(f, "btnContinue")),
                "MessageBoxForm", Gui.Reply(DialogResult.OK)))
                w.Show();
            Gui.Pick(w, SkyAt.X, SkyAt.Y);
            Color sky0 = Gui.Pane(w, "pictureResult").GetPixel(SkyAt.X, SkyAt.Y);
            Gui.RunLoop();   // the window is usable again once its dialogs are gone
            NumericUpDown box = Gui.Get<NumericUpDown>(Gui.Get<ColorShiftSlider>(w, "lightShiftSlider"), "updnVal");
            // A click on the arrow as Mono delivers it: the value goes up on the press, the arrow
            // buttons raise Click on the release.
            box.UpButton();
            Gui.Call(box.Controls[0], "OnClick", EventArgs.Empty);
            // The result follows once the window's debounce timer has run on its message loop.
            Stopwatch sw = Stopwatch.StartNew();
            while (Gui.Pane(w, "pictureResult").GetPixel(SkyAt.X, SkyAt.Y) == sky0 && sw.ElapsedMilliseconds < 3000) Application.DoEvents();
            Assert.NotEqual(sky0, Gui.Pane(w, "pictureResult").GetPixel(SkyAt.X, SkyAt.Y));
        }

        static decimal[] Values(frmImgTest w, params string[] nuds) { return Array.ConvertAll(nuds, n => Gui.Get<NumericUpDown>(w, n).Value); }

        /// <summary>Picks the sky pixel, answering FormSelectColor with the given mode and channels.</summary>
        static void PickSky(frmImgTest w, string mode, string channels)
        {
            // The answerer's scope wraps the mouse-down on the original picture, which is the call
            // that opens FormSelectColor.
            using (Gui.Answer("FormSelectColor", (Action<Form>)(f =>
            {
                // Each of L, C and H is checked only if it appears in channels, so "LC" checks
                // lightness and chroma and clears hue.
                foreach (char c in "LCH") Gui.Get<CheckBox>(f, "checkBox" + c).Checked = channels.IndexOf(c) >= 0;
                // Selects the radio button named from the mode, such as radioButtonRemove.
                Gui.Get<RadioButton>(f, "radioButton" + mode).Checked = true;
                Gui.Button(f, "buttonOk");
            })))
                Gui.Call(w, "pictureOriginal_MouseDown", Gui.Get<PictureBox>(w, "pictureOriginal"), new MouseEventArgs(MouseButtons.Left, 1, SkyAt.X, SkyAt.Y, 0));
        }

        [Fact]
        public void RemovePickOutsideBandsLeavesLightnessAndChroma()
        {
            frmImgTest w = WindowWithImage();
            Gui.Spin(w, "nudLightHigh", 90);    // the sky's lightness (46) and chroma (58) lie below these bands
            Gui.Spin(w, "nudLightLow", 80);
            Gui.Spin(w, "nudChromaHigh", 120);
            Gui.Spin(w, "nudChromaLow", 100);
            // Values are captured after all four spins so that the comparison covers the final
            // bands.
            decimal[] before = Values(w, "nudLightLow", "nudLightHigh", "nudChromaLow", "nudChromaHigh");
            // Removing a color that lies outside the bands must leave both the lightness and the
            // chroma edges as they were.
            PickSky(w, "Remove", "LC");
            Assert.Equal(before, Values(w, "nudLightLow", "nudLightHigh", "nudChromaLow", "nudChromaHigh"));
        }

        [Fact]
        public void AddPickBelowHueRangeMovesOnlyTheLowEdge()
        {
            frmImgTest w = WindowWithImage();
            // The hue is taken from the displayed original pane, so it is the hue that the pick
            // itself will see.
            double h = Hue(Gui.Pane(w, "pictureOriginal").GetPixel(SkyAt.X, SkyAt.Y));
            Gui.Spin(w, "nudHueWidth", 10);
            // The width acts as a half-width, so the band spans center ± width. With h = 200 the
            // band is 230..250, and the sky lies below its low edge.
            Gui.Spin(w, "nudHueCenter", (decimal)Math.Round(h) + 40);
            decimal[] c = Values(w, "nudHueCenter", "nudHueWidth");
            // The private radius that an added pick extends the hue edge by.
            double radius = (double)Gui.Get<decimal>(w, "hueModRadius");
            PickSky(w, "Add", "H");
            decimal[] n = Values(w, "nudHueCenter", "nudHueWidth");
            // The high edge, center plus width, must stay the same to 3 decimal places.
            Assert.Equal((double)(c[0] + c[1]), (double)(n[0] + n[1]), 3);
            // The low edge moves to the sky hue minus the radius, give or take half a degree.
            Assert.InRange((double)(n[0] - n[1]), h - radius - 0.5, h - radius + 0.5);
        }

        [Fact]
        public void ChromaCentreAbove100KeepsBandWidth()
        {
            frmImgTest w = WindowWithImage();
            Gui.Spin(w, "nudChromaHigh", 130);
            Gui.Spin(w, "nudChromaLow", 110);
            Gui.Spin(w, "nudChromaCenter", 125);
            // Low 110 and high 130 give a width of 20, so moving the center to 125 gives 115..135
            // and keeps the width.
            Assert.Equal(new decimal[] { 115, 135 }, Values(w, "nudChromaLow", "nudChromaHigh"));
        }
    }
}
