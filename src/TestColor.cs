/*
 * Debugging helpers for the color code. GetShiftedLch converts one LCH color plus an LCH shift to
 * RGB and prints the inputs and the result to the console. CheckRampImage runs a gray ramp through
 * the LCH trilinear interpolator with a chroma shift of -30, then writes the limits and each
 * pixel's RGB before and after processing to a text file.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace SelectiveColorAdjust
{
    public class TestColor
    {
        public int printLevel;
        public TestColor()
        {        }

        #region functions

        /// <summary>
        /// Temp function -for DEBUGING
        /// </summary>
        /// <param name="origL">Original L color</param>
        /// <param name="origC">Original C color</param>
        /// <param name="origH">Original H color</param>
        /// <param name="shiftL">L-shift</param>
        /// <param name="shiftC">C-shift</param>
        /// <param name="shiftH">H-shift</param>
        public void GetShiftedLch(double origL , double  origC,  double origH , double shiftL, double shiftC, double shiftH)
        {
            colorConvert cc = new colorConvert();
            cc.setLch(origL, origC, origH);
            cc.setLchShift(shiftL, shiftC, shiftH);
            Console.WriteLine("{0},{1},{2},{3},{4},{5}", origL, origC, origH, shiftL, shiftC, shiftH);
            // Both setters must run before calcRgb, and the output getters are read only after it.
            cc.calcRgb();
            Console.WriteLine("{0},{1},{2}", cc.getRout(), cc.getGout(), cc.getBout());
        }

        /// <summary>
        /// Getting weird images - test LCH mapping...
        /// </summary>
        public void CheckRampImage()
        {
            Bitmap bmpOrig;
            bmpOrig = FillBmpRamp();
            LchLimits limits = new LchLimits();
            // These arrays are passed to LchLimits as given and are also written as the file's
            // first three lines, so the file records the setup that was used.
            double[] Llim = { 0, 0, 100, 100 };
            double[] Clim = { 0, 0, 110, 120 };
            double[] Hlim = { 45, 140, 20 };
            limits.setLstarLimitVals(Llim);
            limits.setCstarLimitVals(Clim);
            limits.setHstarLimitVals(Hlim[0] , Hlim[1], Hlim[2]);
            LchSrgbTrilinearInterpolator interpolator = new LchSrgbTrilinearInterpolator();
            interpolator.SetLchLimits(limits);
            interpolator.setCshift(-30);
            interpolator.SetBmpOrig(bmpOrig);
            interpolator.ProcessBitmap();
            Bitmap bmpNew = interpolator.GetBmpNew();
            // CreateText replaces any existing file but does not create the folder, so the folder
            // must already exist.
            FileInfo logfile = new FileInfo(@"c:\temp\temp.txt");
            TextWriter tw = logfile.CreateText();
            tw.WriteLine("{0},{1},{2},{3}", Llim[0], Llim[1], Llim[2], Llim[3]);
            tw.WriteLine("{0},{1},{2},{3}", Clim[0], Clim[1], Clim[2], Clim[3]);
            tw.WriteLine("{0},{1},{2}", Hlim[0], Hlim[1], Hlim[2]);
            tw.WriteLine("");
            // Each of the 256 lines pairs the original and the processed RGB of pixel x, so output
            // row x corresponds to gray level x.
            for (int i = 0; i < 256; ++i)
            {
                Color cOrig = bmpOrig.GetPixel(i, 0);
                Color cNew = bmpNew.GetPixel(i, 0);
                tw.WriteLine("{0},{1},{2},{3},{4},{5}", cOrig.R, cOrig.G, cOrig.B, cNew.R, cNew.G, cNew.B);
            }
            tw.Close();
        }

        private Bitmap FillBmpRamp()
        {
            // A one-row 24-bit image whose pixel x is gray (x, x, x); for example, x = 128 gives
            // (128, 128, 128), so every 8-bit gray level appears once.
            Bitmap bmp = new Bitmap(256, 1, PixelFormat.Format24bppRgb);
            for (int pos = 0; pos < 256; ++pos)
            {
                bmp.SetPixel(pos, 0, Color.FromArgb(pos, pos, pos));
            }
            return bmp; 
        }

        #endregion
    }
}
