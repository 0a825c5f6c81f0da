/*
 * Checks several separate cases. LchLimits must clamp lightness limits outside 0..100 and match
 * the preview's lookup table entry for entry. ImageAdjustDisplay must report completion only at
 * the end of a run and must process a full image at that image's own size. A saved JPEG quality
 * must read back from the options file. DisplayOnce builds a display from a temporary blank
 * bitmap, shown once at its own size. The settings test works on the user's real options file, so
 * it saves the file's bytes first and restores them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Xunit;

namespace SelectiveColorAdjust.Tests
{
    public class SlipTests
    {
        // Limits below 0 or past L* 100 are clamped; the weights must match the preview's table.
        [Theory]
        [InlineData(-2, 3, 60, 70)]
        [InlineData(-5, -1, 60, 70)]
        [InlineData(20, 105, 106, 110)]
        public void LightnessLimitsOutsideTheScaleAreClamped(double a, double b, double c, double d)
        {
            double[] lims = { a, b, c, d };
            LchLimits lim = new LchLimits();
            lim.setLstarLimitVals(lims);
            lim.setCstarLimitVals(new double[] { 0, 0, 150, 150 });
            // Hue and chroma limits take in every color, so only the lightness limits affect the
            // weight.
            lim.setHstarLimitVals(0, 180, 0);
            // The table has one entry per 0.1 of L*, so index i stands for L i/10. For example,
            // index 505 is L 50.5, and indexes 0 to 1000 cover the scale.
            double[] preview = new imgUtil().getLimitsLut(100, lims);
            for (int i = 0; i <= 1000; i++)
                Assert.Equal(preview[i], lim.GetWeight(i / 10.0, 0, 0), 9);
        }

        /// <summary>A display of a w x h picture file, shown at its own size once.</summary>
        static ImageAdjustDisplay DisplayOnce(int w, int h)
        {
            ImageAdjustDisplay disp = new ImageAdjustDisplay();
            disp.updateLchAdjust(0, 10, 50, 60, 5, new double[] { 0, 0, 100, 100 },
                new double[] { 0, 0, 150, 150 }, 0, 0);
            // The file is deleted right after setSourceImg, so the display must already hold the
            // picture it needs.
            string file = Path.GetTempFileName();
            new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format24bppRgb).Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
            disp.setSourceImg(file);
            File.Delete(file);
            // The display size equals the picture's size, so it is shown at its own size.
            disp.setDisplaySize(w, h);
            disp.updateImages();
            return disp;
        }

        [Fact]
        public void SecondRunReportsCompletionOnlyAtItsEnd()
        {
            ImageAdjustDisplay disp = DisplayOnce(4, 4);
            List<bool> done = new List<bool>();
            // Collects the completion flag from every progress event of the second run.
            disp.OnProgressUpdate += (d, e) => done.Add(e.GetIsComplete());
            disp.updateImages();
            Assert.True(done[done.Count - 1]);
            // Every event before the last must report the run as not complete.
            Assert.DoesNotContain(true, done.GetRange(0, done.Count - 1));
        }

        [Fact]
        public void FullImageIsProcessedAtItsOwnSize()
        {
            ImageAdjustDisplay disp = DisplayOnce(8, 4);
            // The image passed in is 4 by 8, unlike the 8 by 4 display, and the result must keep
            // the 4 by 8 size.
            Bitmap full = disp.processFullImage(new Bitmap(4, 8, System.Drawing.Imaging.PixelFormat.Format24bppRgb));
            Assert.Equal(new Size(4, 8), full.Size);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(3)]
        public void SavedJpegQualityIsReadBack(int quality)
        {
            // The same path string that settings builds, so a real file is kept and restored.
            string file = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                + "\\SelectiveColorAdjust\\options.ini";
            // The existing file's bytes are kept so that finally can restore them. If there was no
            // file, it is deleted instead.
            byte[] saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
            try
            {
                settings s = new settings();
                // Reading before writing means that the other options written with the quality
                // keep the values the file already had.
                s.read();
                s.jpegQuality = quality;
                s.write();
                // A fresh settings object has to get the quality back from the file itself.
                settings back = new settings();
                back.read();
                Assert.Equal(quality, back.jpegQuality);
            }
            finally
            {
                if (saved != null) File.WriteAllBytes(file, saved);
                else File.Delete(file);
            }
        }
    }
}
