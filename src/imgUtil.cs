/*
 * Moves pixel data between System.Drawing bitmaps and plain arrays, and builds greyscale weight
 * masks and colour swatch images from L*, C* and h* values. The 24-bit readers and writers lock
 * the bitmap, walk each row through its stride, and swap between the B, G, R byte order in memory
 * and R, G, B channel order in [3, w, h] arrays. The 8-bit helpers do the same with one index byte
 * per pixel. The methods form a chain: get24BitImgLchStar yields L*, C* and h* planes,
 * getHstarEffectBmp or getLchEffectBmp turns them into an 8bpp weight mask, and
 * get24BitAfterLchstarDelta shifts each pixel by deltas scaled by that mask, with all colour
 * conversion done by colorConvert. ExtractALayer and InsertALayer split a 32-bit image into a
 * 24-bit image plus an alpha array and join them back.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace SelectiveColorAdjust
{
    /// <summary>
    /// The class has no fields, so its instance methods hold no state; the static methods here
    /// create a new imgUtil on the spot when they need one.
    /// </summary>
    public class imgUtil
    {
        public imgUtil()
        {
        }

        /// <summary>
        /// Copies a 24bpp bitmap into a new [channel, x, y] array in R, G, B order. The bitmap's
        /// pixels are not changed. Any other pixel format throws before the bitmap is locked.
        /// </summary>
        public static byte[,,] get24BitImgBytes(Bitmap bmp)
        {

            int w = bmp.Width;
            int h = bmp.Height;

            if (bmp.PixelFormat != PixelFormat.Format24bppRgb)
            {
                throw new Exception("Format must be Format24bppRgb");
            }

            Byte[,,] bytes = new Byte[3, w, h];

            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            IntPtr data0 = data.Scan0;

            // Rows are addressed through Stride rather than w * 3, because GDI+ pads each row to a
            // multiple of four bytes. For w = 5 a row holds 15 pixel bytes but Stride is 16.
            int stride = data.Stride;

            unsafe
            {
                byte* ptr = (byte*)data0;
                for (int j = 0; j < h; j++)
                {
                    for (int i = 0; i < w; i++)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            // Memory holds each pixel as B, G, R, so channel k is read from offset
                            // 2 - k. For k = 0 that is byte 2 (red), and for k = 2 it is byte 0
                            // (blue).
                            bytes[k, i, j] = ptr[j * stride + i * 3 + 2 - k];
                        }
                    }
                }
            }

            bmp.UnlockBits(data);

            return bytes;
        }

        /// <summary>
        /// Writes an R, G, B [3, w, h] array into an existing 24bpp bitmap, the inverse of
        /// get24BitImgBytes. The bitmap's own size sets the loop bounds, so the array must be at
        /// least [3, bmp.Width, bmp.Height].
        /// </summary>
        public static void set24ImgPixels(byte[,,] imgBytes, Bitmap bmp)
        {
            int w = bmp.Width;
            int h = bmp.Height;

            if (bmp.PixelFormat != PixelFormat.Format24bppRgb)
            {
                throw new Exception("Format must be Format24bppRgb");
            }

            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            IntPtr data0 = data.Scan0;

            int stride = data.Stride;

            unsafe
            {
                byte* ptr = (byte*)data0;
                for (int j = 0; j < h; j++)
                {
                    for (int i = 0; i < w; i++)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            // Memory byte k receives channel 2 - k, turning R, G, B back into B,
                            // G, R. A pixel (R 200, G 100, B 50) is stored as bytes 50, 100, 200.
                            ptr[j * stride + i * 3 + k] = imgBytes[2 - k, i, j];
                        }
                    }
                }
            }

            bmp.UnlockBits(data);
        }

        /// <summary>
        /// Writes an [x, y] byte array into an 8bpp indexed bitmap and gives it a grey palette, so
        /// index v displays as grey level v. The array size, not the bitmap size, sets the locked
        /// rectangle, so the bitmap must be at least that large.
        /// </summary>
        public static void set8BitImgPixels(byte[,] imgBytes, Bitmap bmp)
        {

            int w = imgBytes.GetUpperBound(0) + 1;
            int h = imgBytes.GetUpperBound(1) + 1;

            if (bmp == null)
            {
                bmp = new Bitmap(w, h, PixelFormat.Format8bppIndexed);
            }

            if (bmp.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                throw new Exception("Format must be Format8bppIndexed");
            }

            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

            IntPtr data0 = data.Scan0;

            int stride = data.Stride;

            ColorPalette pal;

            unsafe
            {
                byte* ptr = (byte*)data0;
                for (int j = 0; j < h; j++)
                {
                    for (int i = 0; i < w; i++)
                    {
                        // One byte per pixel, so the column offset is just i, while Stride still
                        // accounts for row padding.
                        ptr[j * stride + i] = imgBytes[i, j];
                    }
                }
            }

            bmp.UnlockBits(data);

            // Palette returns a copy, so the entries are edited on that copy and then assigned
            // back. Without the assignment the bitmap would keep its old palette.
            pal = bmp.Palette;

            for (int i = 0; i < 256; i++)
            {
                // Entry i becomes (i, i, i), a linear grey ramp from black at 0 to white at 255.
                pal.Entries[i] = Color.FromArgb(i, i, i);
            }

            bmp.Palette = pal;

        }

        /// <summary>
        /// Works like the two-argument overload, except that pixels whose mask value is true are
        /// written as index 1 instead of their image value. The palette comes from
        /// FrmMask.SetColorPalette rather than the grey ramp.
        /// </summary>
        public static void set8BitImgPixels(byte[,] imgBytes, Bitmap bmp, bool[,] mask)
        {          

            int w = imgBytes.GetUpperBound(0) + 1;
            int h = imgBytes.GetUpperBound(1) + 1;

            // A null mask, or one whose size differs from the image in either dimension, falls
            // back to the plain greyscale write. The marker index and the FrmMask palette are
            // therefore used only with a matching mask.
            if (mask == null)
            {
                set8BitImgPixels(imgBytes, bmp);
                return;
            }
            if (mask.GetLength(0) != w || mask.GetLength(1) != h)
            {
                set8BitImgPixels(imgBytes, bmp);
                return;
            }

            if (bmp == null)
            {
                bmp = new Bitmap(w, h, PixelFormat.Format8bppIndexed);
            }

            if (bmp.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                throw new Exception("Format must be Format8bppIndexed");
            }

            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

            IntPtr data0 = data.Scan0;

            int stride = data.Stride;


            unsafe
            {
                byte* ptr = (byte*)data0;
                for (int j = 0; j < h; j++)
                {
                    for (int i = 0; i < w; i++)
                    {
                        if (mask[i, j])
                        {
                            ptr[j * stride + i] = 1;
                        }
                        else
                        {
                            ptr[j * stride + i] = imgBytes[i, j];
                        }
                    }
                }
            }

            bmp.UnlockBits(data);

            FrmMask.SetColorPalette(bmp, true);
        }


        /// <summary>
        /// Expands an 8bpp indexed image to 24bpp by copying each raw index into all three
        /// channels. The palette is not consulted, so index 80 becomes (80, 80, 80) whatever colour
        /// the palette gives it.
        /// </summary>
        public Bitmap ConvertFrom8to24(Bitmap bmp8)
        {
            byte[,] bw = getBwImgBytes(bmp8);
            int w = bmp8.Width;
            int h = bmp8.Height;

            Bitmap bmpOut = new Bitmap(w, h, PixelFormat.Format24bppRgb);

            byte[,,] imgBytes = new byte[3, w, h];

            for (int i = 0; i < w; i++)
            {
                for (int j = 0; j < h; j++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        imgBytes[k, i, j] = bw[i, j];
                    }
                }
            }

            set24ImgPixels(imgBytes, bmpOut);

            return bmpOut;
        }

        /// <summary>
        /// Scales source into a new 24bpp bitmap of newW by newH using the given interpolation, so
        /// the result is 24bpp whatever the source format. The Graphics is disposed before
        /// returning so it no longer holds the new bitmap.
        /// </summary>
        public static Bitmap getResized24BitBmp(Bitmap source, InterpolationMode mode, int newW, int newH)
        {
            Bitmap bmp = new Bitmap(newW, newH, PixelFormat.Format24bppRgb);

            Graphics g = Graphics.FromImage(bmp);
            g.InterpolationMode = mode;
            g.DrawImage(source, 0, 0, newW, newH);
            g.Dispose();

            return bmp;

        }

        /// <summary>
        /// Converts every pixel of a 24bpp bitmap into L*, C* and h* planes, each indexed [x, y]. A
        /// single colorConvert is reused: calcLch computes the values for one pixel and the three
        /// getters read them back, so the getters must follow calcLch for the same pixel.
        /// </summary>
        public static void get24BitImgLchStar(Bitmap bmp, out double[,] lvals, out double[,] cvals, out double[,] hvals)
        {
            int w = bmp.Width;
            int h = bmp.Height;

            lvals = new double[w, h];
            cvals = new double[w, h];
            hvals = new double[w, h];

            if (bmp.PixelFormat != PixelFormat.Format24bppRgb)
            {
                throw new Exception("Format must be Format24bppRgb");
            }

            colorConvert cc = new colorConvert();

            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            IntPtr data0 = data.Scan0;

            int stride = data.Stride;

            unsafe
            {
                byte* ptr = (byte*)data0;
                for (int j = 0; j < h; j++)
                {
                    for (int i = 0; i < w; i++)
                    {
                        // Offsets 2, 1 and 0 pass the memory bytes to calcLch as red, green and
                        // blue.
                        cc.calcLch(ptr[j * stride + i * 3 + 2], ptr[j * stride + i * 3 + 1], ptr[j * stride + i * 3]);
                        lvals[i, j] = cc.getLstar();
                        cvals[i, j] = cc.getCstar();
                        hvals[i, j] = cc.getHstar();
                    }
                }
            }

            bmp.UnlockBits(data);


        }

        /// <summary>
        /// Returns a new 24bpp copy of bmp in which each pixel is shifted in L*, C* and h* by the
        /// deltas, scaled by the matching byte of bmpEffect. bmpEffect is an 8bpp indexed weight
        /// mask that must be at least as large as bmp. The source bitmap's pixels are only read.
        /// </summary>
        public static Bitmap get24BitAfterLchstarDelta(Bitmap bmp, Bitmap bmpEffect, double dLstar, double dCstar, double dhstar)
        {
            int w = bmp.Width;
            int h = bmp.Height;
            imgUtil iUtil = new imgUtil();

            byte[,,] imgBytes = imgUtil.get24BitImgBytes(bmp);
            byte[,] effectBytes = iUtil.getBwImgBytes(bmpEffect);

            if (bmp.PixelFormat != PixelFormat.Format24bppRgb)
            {
                throw new Exception("Format must be Format24bppRgb");
            }

            colorConvert cc = new colorConvert();

            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            IntPtr data0 = data.Scan0;

            int stride = data.Stride;
            unsafe
            {
                byte* ptr = (byte*)data0;
                for (int j = 0; j < h; j++)
                {
                    for (int i = 0; i < w; i++)
                    {
                        // A weight of 0 skips the colour conversion and leaves the pixel's
                        // original bytes in imgBytes.
                        if (effectBytes[i, j] != 0)
                        {
                            cc.calcLch(ptr[j * stride + i * 3 + 2], ptr[j * stride + i * 3 + 1], ptr[j * stride + i * 3]);
                            // Each delta is multiplied by weight / 255, so a weight of 255 applies
                            // it in full. With a weight of 102 and dLstar = 10, the lightness
                            // shift is 4.
                            cc.setLchShift(effectBytes[i, j] / 255.0 * dLstar, effectBytes[i, j] / 255.0 * dCstar, effectBytes[i, j] / 255.0 * dhstar);
                            cc.calcRgb();
                            // imgBytes keeps R, G, B order with red at index 0. Convert.ToByte
                            // rounds each channel and throws OverflowException when the value
                            // falls outside the byte range, whereas clipToByte clamps.
                            imgBytes[0, i, j] = System.Convert.ToByte(cc.getRout());
                            imgBytes[1, i, j] = System.Convert.ToByte(cc.getGout());
                            imgBytes[2, i, j] = System.Convert.ToByte(cc.getBout());
                        }
                    }
                }
            }

            bmp.UnlockBits(data);

            Bitmap bmpOut = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            // set24ImgPixels turns the R, G, B array back into B, G, R memory order in the fresh
            // bitmap.
            imgUtil.set24ImgPixels(imgBytes, bmpOut);

            return bmpOut;

        }

        /// <summary>
        /// Builds a greyscale hue mask. The lookup table has 10 entries per degree (0..3600), with
        /// a ramp from startL to fullL, 255 from fullL to fullR, and a ramp down to endR. Arguments
        /// are whole degrees, and each gap is measured counter-clockwise with wrap at 360.
        /// </summary>
        public Bitmap getHstarEffectBmp(double[,] hstarVals, int startL, int fullL, int fullR, int endR)
        {
            //Assumption: all circular. So, difference is counter-clockwise from L to R

            byte[] lut = new byte[3600 + 1];
            for (int i = 0; i < (3600 + 1); i++) { lut[i] = 0; }

            int fullL2fadeInStart = fullL - startL;
            int fullL2fullR = fullR - fullL;
            int fullR2fadeEnd = endR - fullR;

            // Each gap becomes tenths of a degree, with 360 added first when it is negative. For
            // example, startL 350 and fullL 10 give -340, then 20 degrees, then 200 slots. A gap
            // of 0 stays 0 and does not become a full turn.
            fullL2fadeInStart = fullL2fadeInStart < 0 ? (fullL2fadeInStart + 360) * 10 : (fullL2fadeInStart) * 10;
            fullL2fullR = fullL2fullR < 0 ? (fullL2fullR + 360) * 10 : (fullL2fullR) * 10;
            fullR2fadeEnd = fullR2fadeEnd < 0 ? (fullR2fadeEnd + 360) * 10 : (fullR2fadeEnd) * 10;


            byte weight = 0;
            int lutIndex;

            // Rising edge: slot i of the gap gets i / gap * 255, starting at 0 at startL and
            // reaching 255 at fullL. Math.Max keeps a zero gap from dividing by zero.
            for (int i = 0; i <= fullL2fadeInStart; i++)
            {
                lutIndex = startL * 10 + i;
                weight = Convert.ToByte((i / Convert.ToDouble(Math.Max(fullL2fadeInStart, 1))) * 255);
                // Indexes past 3600 wrap by subtracting 3600. Continuing the example, slots 3601
                // to 3700 land on 1 to 100, while slot 3600 itself (hue 360) is kept.
                if (lutIndex > 3600) { lutIndex = lutIndex - 3600; }
                lut[lutIndex] = weight;
            }
            // Falling edge: slot i after fullR gets (1 - i / gap) * 255, going from 255 at fullR
            // down to 0 at endR.
            for (int i = 0; i <= fullR2fadeEnd; i++)
            {
                lutIndex = fullR * 10 + i;
                weight = Convert.ToByte((1.0 - i / Convert.ToDouble(Math.Max(fullR2fadeEnd, 1))) * 255);
                if (lutIndex > 3600) { lutIndex = lutIndex - 3600; }
                lut[lutIndex] = weight;

            }
            // The plateau is written last, so wherever an edge range overlaps it the weight ends
            // up as 255.
            for (int i = 0; i <= fullL2fullR; i++)
            {
                lutIndex = fullL * 10 + i;
                weight = 255;
                if (lutIndex > 3600) { lutIndex = lutIndex - 3600; }
                lut[lutIndex] = weight;
            }
            // Hue 0 and hue 360 are the same colour, so a band that wraps past 3600 marks slot 0 too.
            lut[0] = Math.Max(lut[0], lut[3600]);


            //Now make an image
            int W = hstarVals.GetLength(0);
            int H = hstarVals.GetLength(1);

            byte[,] imgBytes = new byte[W, H];

            int iHstar = 0;

            for (int i = 0; i < W; i++)
            {
                for (int j = 0; j < H; j++)
                {
                    // Hue is scaled to tenths and rounded, with 0.499 added before
                    // Convert.ToInt32, which rounds too. h* = 123.46 gives 1235.099 and slot 1235.
                    // h* must lie within 0 to 360 so the index stays inside the table.
                    iHstar = Convert.ToInt32(hstarVals[i, j] * 10.0 + 0.499);
                    imgBytes[i, j] = lut[iHstar];
                }
            }

            Bitmap bmp = new Bitmap(W, H, PixelFormat.Format8bppIndexed);
            // The grey palette lets this mask be read back with getBwImgBytes, which is how
            // get24BitAfterLchstarDelta consumes it.
            imgUtil.set8BitImgPixels(imgBytes, bmp);

            return bmp;
        }

        /// <summary>
        /// Builds an 8bpp weight mask from three tables. The first two are trapezoids over L* and
        /// C* from getLimitsLut, each given four corner values by lLimits or cLimits. The third is
        /// the same circular hue band as getHstarEffectBmp, stored as fractions from 0 to 1. A
        /// pixel's byte is the product of its three weights times 255, so it is non-zero only when
        /// all three are.
        /// </summary>
        public Bitmap getLchEffectBmp(double[,] hstarVals, double[,] lstarVals, double[,] cstarVals, int startL, int fullL, int fullR, int endR, double[] lLimits, double[] cLimits)
        {
            //Assumption: all circular. So, difference is counter-clockwise from L to R

            double[] l_Lut = new double[1000 + 1];
            double[] c_Lut = new double[1280 + 1];

            // These results replace the arrays allocated just above. The lightness table has 1001
            // entries (L* 0..100 in tenths) and the chroma table has 1501 entries (C* 0..150).
            l_Lut = getLimitsLut(100, lLimits);
            c_Lut = getLimitsLut(150, cLimits);

            double[] h_Lut = new double[3600 + 1];

            for (int i = 0; i < (3600 + 1); i++) { h_Lut[i] = 0; }

            //Do 0 to 1 for the fadein, 1 from fullL to fullR, 1 to 0 for fadeout. 
            int fullL2fadeInStart = fullL - startL;
            int fullL2fullR = fullR - fullL;
            int fullR2fadeEnd = endR - fullR;

            fullL2fadeInStart = fullL2fadeInStart < 0 ? (fullL2fadeInStart + 360) * 10 : (fullL2fadeInStart) * 10;
            fullL2fullR = fullL2fullR < 0 ? (fullL2fullR + 360) * 10 : (fullL2fullR) * 10;
            fullR2fadeEnd = fullR2fadeEnd < 0 ? (fullR2fadeEnd + 360) * 10 : (fullR2fadeEnd) * 10;


            double weight = 0;
            int lutIndex;

            // The hue edges repeat getHstarEffectBmp's arithmetic, but the weights stay fractional
            // until the final product.
            for (int i = 0; i <= fullL2fadeInStart; i++)
            {
                lutIndex = startL * 10 + i;
                weight = i / Convert.ToDouble(Math.Max(fullL2fadeInStart, 1));
                if (lutIndex > 3600) { lutIndex = lutIndex - 3600; }
                h_Lut[lutIndex] = weight;
            }
            for (int i = 0; i <= fullR2fadeEnd; i++)
            {
                lutIndex = fullR * 10 + i;
                weight = 1.00 - i / Convert.ToDouble(Math.Max(fullR2fadeEnd, 1));
                if (lutIndex > 3600) { lutIndex = lutIndex - 3600; }
                h_Lut[lutIndex] = weight;

            }
            for (int i = 0; i <= fullL2fullR; i++)
            {
                lutIndex = fullL * 10 + i;
                weight = 1;
                if (lutIndex > 3600) { lutIndex = lutIndex - 3600; }
                h_Lut[lutIndex] = weight;
            }
            // Wrapped indexes never reach 0, so slot 0 takes the larger of itself and slot 3600,
            // since hue 0 and hue 360 are the same.
            h_Lut[0] = Math.Max(h_Lut[0], h_Lut[3600]);


            //Now make an image
            int W = hstarVals.GetLength(0);
            int H = hstarVals.GetLength(1);

            byte[,] imgBytes = new byte[W, H];

            // Weights of 1.0 for L*, 0.5 for C* and 0.5 for h* give 255 * 0.25 = 63.75, stored as
            // 64. L* must be within 0 to 100 and C* within 0 to 150 for the indexes to fit their
            // tables.
            for (int i = 0; i < W; i++)
            {
                for (int j = 0; j < H; j++)
                {
                    // L* and C* are scaled by 10 and rounded to table indexes.
                    imgBytes[i, j] = Convert.ToByte(255.0 * (l_Lut[Convert.ToInt32(10.0 * lstarVals[i, j])] * c_Lut[Convert.ToInt32(10.0 * cstarVals[i, j])] * h_Lut[Convert.ToInt32(10.00F * hstarVals[i, j] + 0.4999)]));
                }
            }

            Bitmap bmp = new Bitmap(W, H, PixelFormat.Format8bppIndexed);
            imgUtil.set8BitImgPixels(imgBytes, bmp);

            return bmp;
        }

        /// <summary>
        /// Turns four limits into a table of maxInd * 10 + 1 weights, one per tenth. The weight is
        /// 0 below lim[0], rises linearly to lim[1], stays at 1 up to lim[2], falls to lim[3], and
        /// is 0 beyond. For maxInd 100 and lim {20, 30, 60, 70}, slots 0 to 199 are 0, slot 250 is
        /// 0.5, slots 300 to 599 are 1, slot 650 is 0.5, and slots 700 to 1000 are 0.
        /// </summary>
        public double[] getLimitsLut(int maxInd, double[] lim)
        {
            int[] rounded = new int[4];
            int[] corners = new int[4];

            int maxIndex = maxInd * 10 + 1;


            // Each limit is scaled by 10, rounded, and clamped to 0..maxIndex. The loops use these
            // values only as exclusive ends, so a limit above maxInd (120 becomes 1001) still
            // keeps every index inside the table.
            for (int z = 0; z < 4; z++) { rounded[z] = Convert.ToInt32(Math.Round(lim[z] * 10.0, 0)); corners[z] = (rounded[z] < 0) ? 0 : rounded[z]; corners[z] = (corners[z] > maxIndex) ? maxIndex : corners[z]; }

            double[] lut = new double[maxIndex];

            for (int i = 0; i < corners[0]; i++) { lut[i] = 0.0f; }
            for (int i = corners[3]; i < maxIndex; i++) { lut[i] = 0.0f; }
            // With ascending limits, the three fills and the two ramps cover disjoint slots, so
            // their order does not affect the result.
            for (int i = corners[1]; i < corners[2]; i++) { lut[i] = 1.0f; }

            double riseLength = corners[1] - corners[0];
            double fallLength = corners[3] - corners[2];
            int riseStart = corners[0] < 0 ? 0 : corners[0];
            int fallEnd = (corners[3] > (maxIndex - 1)) ? maxIndex : corners[3];


            // Slot i gets 1 - (corners[1] - i) / riseLength, which is 0 at corners[0] and just
            // under 1 before corners[1]. When the two corners are equal, the loop runs no
            // iterations, so a riseLength of 0 is never divided by.
            for (int i = riseStart; i < corners[1]; i++) { lut[i] = 1.0f - (corners[1] - i) / riseLength; }
            // The falling edge runs backward from the lim[3] index to the lim[2] index and gets
            // (corners[3] - i) / fallLength.
            for (int i = fallEnd - 1; i >= corners[2]; i--) { lut[i] = (corners[3] - i) / fallLength; }

            return lut;

        }
        /// <summary>
        /// Copies an 8bpp indexed bitmap's raw index bytes into an [x, y] array without looking at
        /// the palette. Any other format throws.
        /// </summary>
        public byte[,] getBwImgBytes(Bitmap bmp)
        {

            int w = bmp.Width;
            int h = bmp.Height;

            if (bmp.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                throw new Exception("Format must be Format8bppIndexed");
            }

            Byte[,] bytes = new Byte[w, h];

            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

            IntPtr data0 = data.Scan0;

            int stride = data.Stride;

            unsafe
            {
                byte* ptr = (byte*)data0;
                for (int j = 0; j < h; j++)
                {
                    for (int i = 0; i < w; i++)
                    {
                        bytes[i, j] = ptr[j * stride + i];
                    }
                }
            }

            bmp.UnlockBits(data);

            return bytes;
        }

        /// <summary>
        /// Builds a 27-colour swatch image: 3 lightness values by 3 chroma values by 3 hues. Row 0
        /// of lims holds the low limits and row 1 the high limits for L and C, in columns 0 and 1.
        /// Column 2 holds the hue centre in row 0 and the hue half-width in row 1.
        /// </summary>
        public static Bitmap getLchRangeBmp(double[,] lims, int bmpW, int bmpH)
        {
            double hueCenter = lims[0, 2];
            // The hues are hueCenter, hueCenter + hueStep and hueCenter + 2 * hueStep, where
            // hueStep is half of lims[1, 2]. For lims[0, 2] = 10 and lims[1, 2] = 40, the hues are
            // 10, 30 and 50.
            double hueStep = lims[1, 2] / 2;

            byte[,] colors = new byte[3, 27];

            int colorIndex = 0;

            colorConvert cc = new colorConvert();

            // L and C are each sampled at the low limit, the midpoint and the high limit. For L
            // limits of 20 and 80 the samples are 20, 50 and 80.
            double[] lValues = new double[3] { lims[0, 0], (lims[0, 0] + lims[1, 0]) / 2, lims[1, 0] };
            double[] cValues = new double[3] { lims[0, 1], (lims[0, 1] + lims[1, 1]) / 2, lims[1, 1] };

            double lightness;

            for (int i = 0; i < 3; i++)
            {
                //Lightness
                for (int j = 0; j < 3; j++)
                {
                    //Chroma
                    for (int k = 0; k < 3; k++)
                    {
                        //hue
                        double hue = hueCenter + k * hueStep;
                        // Only lightness is clamped to 0..100 before conversion. Chroma and hue
                        // are passed as given, and clipToByte clamps whatever RGB comes out.
                        lightness = (lValues[i] < 0.0) ? 0.0 : lValues[i];
                        lightness = (lightness > 100.0) ? 100.0 : lightness;

                        cc.setLchRawToGetRgbFrom(lightness, cValues[j], hue);
                        cc.calcRgb();
                        colors[0, colorIndex] = clipToByte(cc.getRout());
                        colors[1, colorIndex] = clipToByte(cc.getGout());
                        colors[2, colorIndex] = clipToByte(cc.getBout());

                        // colorIndex equals 9 * i + 3 * j + k, so within a column, row 3 * j + k
                        // holds chroma j and hue k. For example, row 4 is the middle chroma at
                        // hueCenter + hueStep.
                        colorIndex++;
                    }
                }
            }

            // The colours were filled hue-fastest, and the grid fills each column top to
            // bottom, so each of the 3 columns is one lightness value.
            return MakeBmpColorGrid(3, 9, bmpW, bmpH, colors);
        }

        /// <summary>
        /// Clamps the value to 0..255, then rounds with Math.Round's default round-half-to-even
        /// rule. So 300.2 gives 255, -4 gives 0, 127.5 gives 128, and 126.5 gives 126.
        /// </summary>
        public static byte clipToByte(double inVal)
        {
            double val = inVal;
            if (val < 0.0) { val = 0.0; }
            if (val > 255.0) { val = 255.0; }
            val = Math.Round(val, 0);

            return Convert.ToByte(val);
        }

        /// <summary>
        /// Paints a cols by rows grid of flat colour cells into a new 24bpp bitmap. colors is
        /// indexed [channel, cell] in R, G, B order and needs at least cols * rows cells, which are
        /// used column by column, top to bottom.
        /// </summary>
        public static Bitmap MakeBmpColorGrid(int cols, int rows, int bmpW, int bmpH, byte[,] colors)
        {
            Bitmap bmp = new Bitmap(bmpW, bmpH, PixelFormat.Format24bppRgb);

            int startX = 0;
            int startY = 0;
            // Cell sizes are rounded, and the last column and last row take whatever space
            // remains. bmpW 100 with 3 columns gives widths 33, 33 and 34, while bmpW 101 gives
            // 34, 34 and 33.
            int sizeX = Convert.ToInt32(bmpW / (double)(cols));
            int sizeY = Convert.ToInt32(bmpH / (double)(rows));

            int iSizeX = 0;
            int iSizeY = 0;
            int ind = 0;

            for (int i = 0; i < cols; i++)
            {
                iSizeX = sizeX;
                if (i == (cols - 1)) { iSizeX = bmpW - (cols - 1) * sizeX; }
                for (int j = 0; j < rows; j++)
                {
                    iSizeY = sizeY;
                    if (j == (rows - 1)) { iSizeY = bmpH - (rows - 1) * sizeY; }

                    startX = i * sizeX;
                    startY = j * sizeY;
                    byte[] vals = new byte[3] { colors[0, ind], colors[1, ind], colors[2, ind] };
                    imgUtil.setBmpBlockRgb(bmp, startX, startY, iSizeX, iSizeY, vals);
                    ind++;
                }
            }

            return bmp;
        }

        /// <summary>
        /// Fills a rectangle of a 24bpp bitmap with one colour given as R, G, B. The rectangle is
        /// not bounds-checked, so callers must keep it inside the bitmap. Each call locks the whole
        /// bitmap.
        /// </summary>
        public static void setBmpBlockRgb(Bitmap bmp, int startX, int startY, int sizeX, int sizeY, byte[] setCol)
        {
            int w = bmp.Width;
            int h = bmp.Height;

            if (bmp.PixelFormat != PixelFormat.Format24bppRgb)
            {
                throw new Exception("Format must be Format24bppRgb");
            }

            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            IntPtr data0 = data.Scan0;

            int stride = data.Stride;
            unsafe
            {
                byte* ptr = (byte*)data0;

                for (int j = startY; j < (startY + sizeY); j++)
                {
                    for (int i = startX; i < (startX + sizeX); i++)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            // setCol[k] goes to byte 2 - k, so red is stored in the last byte of
                            // each pixel, matching B, G, R memory order.
                            ptr[j * stride + i * 3 + 2 - k] = setCol[k];
                        }
                    }
                }
            }

            bmp.UnlockBits(data);

        }

        /// <summary>
        /// Draws a grid of flat colours from lch, indexed [column, row, component], with L*, C* and
        /// h* as components 0, 1 and 2. The colours go into a new 24bpp bitmap of the given total
        /// size, and colorConvert.getColorFromLch supplies each cell's colour.
        /// </summary>
        public static Bitmap GetLchGridBmp(int totalImgW, int totalImgH, double[,,] lch)
        {
            Bitmap bmp = new Bitmap(totalImgW, totalImgH, PixelFormat.Format24bppRgb);

            int colN = lch.GetLength(0);
            int rowN = lch.GetLength(1);
            int wBlock = Convert.ToInt32(totalImgW / (double)colN);
            int hBlock = Convert.ToInt32(totalImgH / (double)rowN);

            colorConvert cc = new colorConvert();

            Color c;
            int[] channels;
            byte[] rgb;
            int channel;
            int xStart, yStart;
            int blockXSize, blockYSize;

            for (int i = 0; i < colN; i++)
            {
                for (int j = 0; j < rowN; j++)
                {
                    c = cc.getColorFromLch(lch[i, j, 0], lch[i, j, 1], lch[i, j, 2]);
                    channels = new int[3] { c.R, c.G, c.B };

                    rgb = new byte[3];

                    channel = 0;
                    for (int k = 0; k < 3; k++)
                    {
                        channel = channels[k];
                        if (channel < 0) { channel = 0; }
                        if (channel > 255) { channel = 255; }
                        rgb[k] = Convert.ToByte(channel);
                    }


                    // Each cell starts at a rounded fraction of the total size, and each block is
                    // cut to the space left so it stays inside the bitmap. With a width of 90 and
                    // 3 columns, the cells start at 0, 30 and 60 and each is 30 wide.
                    xStart = Convert.ToInt32(i / Convert.ToDouble(colN) * totalImgW);
                    yStart = Convert.ToInt32(j / Convert.ToDouble(rowN) * totalImgH);
                    blockXSize = (wBlock > (totalImgW - xStart)) ? totalImgW - xStart : wBlock;
                    blockYSize = (hBlock > (totalImgH - yStart)) ? totalImgH - yStart : hBlock;
                    imgUtil.setBmpBlockRgb(bmp, xStart, yStart, blockXSize, blockYSize, rgb);
                }
            }


            return bmp;
        }

        /// <summary>
        /// Returns a 24bpp copy of orig with a red cross of arm length 10 centred at (x, y),
        /// leaving orig itself undrawn. A 24bpp source is cloned; any other source goes through
        /// ConvertFrom8to24, which accepts only 8bpp indexed images.
        /// </summary>
        public Bitmap GetBmpWithMarker(Bitmap orig, int x, int y)
        {
            Bitmap orig24 = null;

            if (orig.PixelFormat == PixelFormat.Format24bppRgb)
            {
                orig24 = orig.Clone() as Bitmap;
            }

            else
            {
                imgUtil iu = new imgUtil();
                orig24 = iu.ConvertFrom8to24(orig);
            }

            int markSize = 10;
            int maxW = orig24.Width;
            int maxH = orig24.Height;

            // The horizontal arm covers x - 10 to x + 9 on row y and skips columns outside the
            // image. Row y is not checked here, nor is column x in the vertical arm, so the centre
            // must lie within the image.
            for (int i = x - markSize; i < x + markSize; i++)
            {
                if (i > 0 && i < maxW)
                {
                    orig24.SetPixel(i, y, Color.Red);
                }
            }

            for (int j = y - markSize; j < y + markSize; j++)
            {
                if (j > 0 && j < maxH)
                {
                    orig24.SetPixel(x, j, Color.Red);
                }
            }

            return orig24;
        }

        /// <summary>
        /// Splits a 32bpp ARGB bitmap into a new 24bpp bitmap with the same colour bytes plus an
        /// alpha array. The alpha array is indexed [y, x], the reverse of the [x, y] arrays
        /// elsewhere here, and InsertALayer reads it in that same order.
        /// </summary>
        public static void ExtractALayer(Bitmap bmpOrig, ref Bitmap bmp24Bit, ref byte[,] aLayerData)
        {
            //converts to 24 bit but outputs the alpha layer separately

            if (bmpOrig.PixelFormat != PixelFormat.Format32bppArgb)
            {
                throw new Exception("Image must be Format32bppArgb");
            }

            bmp24Bit = new Bitmap(bmpOrig.Width, bmpOrig.Height, PixelFormat.Format24bppRgb);

            int w = bmpOrig.Width;
            int h = bmpOrig.Height;

            aLayerData = new byte[h, w];

            BitmapData origData = bmpOrig.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            // The source is locked read-only and the new bitmap write-only, and both are unlocked
            // once the loop finishes.
            BitmapData data = bmp24Bit.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);


            IntPtr origData0 = origData.Scan0;
            IntPtr data0 = data.Scan0;

            int origStride = origData.Stride;
            int newStride = data.Stride;

            unsafe
            {
                byte* origPtr = (byte*)origData0;
                byte* ptr = (byte*)data0;

                for (int j = 0; j < h; j++)
                {
                    for (int i = 0; i < w; i++)
                    {
                        // Each source pixel is four bytes: B, G, R, A. Byte 3 is alpha, and bytes
                        // 0 to 2 copy straight across because the 24bpp layout uses the same B, G,
                        // R order.
                        aLayerData[j, i] = origPtr[j * origStride + i * 4 + 3];

                        for (int k = 0; k < 3; k++)
                        {
                            ptr[j * newStride + i * 3 + k] = origPtr[j * origStride + i * 4 + k];
                        }
                    }
                }
            }

            bmpOrig.UnlockBits(origData);
            bmp24Bit.UnlockBits(data);

        }

        /// <summary>
        /// Rebuilds a 32bpp ARGB bitmap from a 24bpp image and the alpha array produced by
        /// ExtractALayer. aLayerData is read as [y, x] and must cover bmpOrig's height and width.
        /// </summary>
        public static void InsertALayer(Bitmap bmpOrig, ref Bitmap bmp32Bit, byte[,] aLayerData)
        {
            //converts to 32 bit and puts the alpha layer back in

            if (bmpOrig.PixelFormat != PixelFormat.Format24bppRgb)
            {
                throw new Exception("Image must be Format24bppRgb");
            }

            bmp32Bit = new Bitmap(bmpOrig.Width, bmpOrig.Height, PixelFormat.Format32bppArgb);

            int w = bmpOrig.Width;
            int h = bmpOrig.Height;

            BitmapData origData = bmpOrig.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            BitmapData data = bmp32Bit.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);


            IntPtr origData0 = origData.Scan0;
            IntPtr data0 = data.Scan0;

            int origStride = origData.Stride;
            int newStride = data.Stride;

            unsafe
            {
                byte* origPtr = (byte*)origData0;
                byte* ptr = (byte*)data0;

                for (int j = 0; j < h; j++)
                {
                    for (int i = 0; i < w; i++)
                    {

                        for (int k = 0; k < 3; k++)
                        {
                            ptr[j * newStride + i * 4 + k] = origPtr[j * origStride + i * 3 + k];
                        }

                        // Alpha goes into byte 3 after the three colour bytes, restoring the B, G,
                        // R, A layout that ExtractALayer read.
                        ptr[j * newStride + i * 4 + 3] = aLayerData[j, i];
                    }
                }
            }

            bmpOrig.UnlockBits(origData);
            bmp32Bit.UnlockBits(data);

        }

    }
}
