/*
 * Keeps one image plus the settings of a selective colour edit in L*C*h* terms, and from them
 * builds a display copy, an 8-bit weight map and an adjusted image. A source comes from a file,
 * from another instance's original or from a passed bitmap, and setting one clears the derived
 * images. updateImages runs three steps in order: it resizes to the fitted display size, then
 * converts each pixel to L*, C* and h* and weights it through L*, C* and hue lookup tables, then
 * shifts each weighted pixel by the stored amounts scaled by its weight. Progress moves from 0
 * through 0.5 and 0.75 to 1 over these steps and is raised through OnProgressUpdate once per row
 * or column. updateLchAdjust supplies the limits and shifts that the map and shift steps read.
 */
using B5kdjj1CkD0yU3T8KUI;

using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace SelectiveColorAdjust {
    public class ImageAdjustDisplay {
        /// <summary>
        /// Size of the panel the image is fitted into; updateDisplaySizeParams derives
        /// imgDisplayedW and imgDisplayedH from it.
        /// </summary>
        private int panelW = 0;
        private int panelH = 0;
        public int imgW = 0;
        public int imgH = 0;
        /// <summary>
        /// Size of the image after fitting its aspect ratio inside the panel; the display copy is
        /// resized to this.
        /// </summary>
        public int imgDisplayedW = 0;
        public int imgDisplayedH = 0;
        private string sourceImgFileName;
        /// <summary>
        /// imgSourceDisp is either this same Bitmap object or a resized copy of it, chosen in
        /// makeNewDisplayImg.
        /// </summary>
        private Bitmap imgSourceOrig;
        private Bitmap imgSourceDisp;
        /// <summary>
        /// Per-pixel L*, C* and h* of the display copy, indexed [col, row].
        /// </summary>
        private double[,] imgLstar;
        private double[,] imgCstar;
        private double[,] imgHstar;
        private bool[,] mask;
        /// <summary>
        /// adjDispMap holds, per pixel, 255 times the product of the L*, C* and hue weights;
        /// adjDispImg is the shifted result.
        /// </summary>
        private Bitmap adjDispMap;
        private Bitmap adjDispImg;
        /// <summary>
        /// Hue boundaries in whole degrees: the weight rises from hueFadeStart to hueFullStart,
        /// stays 1 up to hueFullEnd and falls to 0 at hueFadeEnd; a range may wrap past 360.
        /// </summary>
        private int hueFadeStart;
        private int hueFadeEnd;
        private int hueFullStart;
        private int hueFullEnd;
        /// <summary>
        /// When true, the hue table is filled with 1 and the four hue boundaries are ignored.
        /// </summary>
        private bool isFullHRange = false;
        private double[] lLimits;
        private double[] cLimits;
        /// <summary>
        /// Shifts applied at full weight; each pixel receives them multiplied by its map byte over
        /// 255.
        /// </summary>
        private double lStarAdj = 0.0;
        private double cStarAdj = 0.0;
        private double hStarAdj = 0.0;
        private double imgProgVal = 0.0;
        private bool wasProcessCanceled = false;
        private bool wasProcessCompleted = false;
        /// <summary>
        /// True when the loaded file was 32-bit ARGB; its alpha is then held in aLayerData and the
        /// image is replaced by an RGB copy.
        /// </summary>
        public bool isPng32 = false;
        public byte[,] aLayerData;

        public event ProgressUpdateHandler OnProgressUpdate;

        /// <summary>
        /// Only stores values; nothing is recomputed until updateImages or the separate step
        /// methods run. The limit arrays are kept by reference, so later changes the caller makes
        /// to them are seen here.
        /// </summary>
        public void updateLchAdjust(int fadeStart, int fullStart, int fullEnd, int fadeEnd, double hueShift,
            double[] in_lShiftRange, double[] in_cShiftRange, double in_lStarAdjust, double in_cStarAdjust) {

            hueFadeStart = fadeStart;

            hueFullStart = fullStart;

            hueFullEnd = fullEnd;

            hueFadeEnd = fadeEnd;

            // Hue shift
            hStarAdj = hueShift;

            // L* and C* shift ranges
            lLimits = in_lShiftRange;
            cLimits = in_cShiftRange;

            // L* and C* shift amounts
            lStarAdj = in_lStarAdjust;
            cStarAdj = in_cStarAdjust;
        }



        public void SetIsFullHrange(bool isFullRange) {
            isFullHRange = isFullRange;
        }

        /// <summary>
        /// Shares the limit arrays with the target rather than cloning them; isFullHRange and the
        /// mask are not copied.
        /// </summary>
        public void copyAdjustParamToNewObj(ImageAdjustDisplay adjFull) {
            adjFull.updateLchAdjust(hueFadeStart, hueFullStart, hueFullEnd, hueFadeEnd,
                hStarAdj, lLimits, cLimits, lStarAdj, cStarAdj);
        }

        // constructor
        public ImageAdjustDisplay() {
            // Starts with an empty alpha array so aLayerData is not null before any image is
            // loaded.
            aLayerData = new byte[0, 0];
        }

        public void setSourceImg(string filename) {
            Bitmap loadedImg;

            // Load image, store in file private variables
            try {
                loadedImg = new Bitmap(filename);
            } catch (Exception e) {
                // The message is shown and the exception is then rethrown, so the caller still
                // sees the load fail.
                string fname = new FileInfo(filename).Name;
                MessageBox.Show(y431BD1OGewIPBSAJU3.h83t3rhofl(-203727700 ^ -203700428) + fname
                    + y431BD1OGewIPBSAJU3.h83t3rhofl(-654727810 ^ -654755492) + e.Message, y431BD1OGewIPBSAJU3.h83t3rhofl(-1349361844 << 4 ^ -114988874), MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw e;
            }

            // Check for Grayscale a-layer
            isPng32 = false;
            // Reset before the format check so alpha data from a previous image does not carry
            // over.
            aLayerData = new byte[0, 0];
            // 32-bit ARGB is split into RGB plus alpha; any format other than that or 24-bit RGB
            // is disposed and rejected.
            if (loadedImg.PixelFormat == PixelFormat.Format32bppArgb) {
                Bitmap rgbImg = null;
                imgUtil.ExtractALayer(loadedImg, ref rgbImg, ref aLayerData);
                loadedImg.Dispose();
                loadedImg = rgbImg;
                isPng32 = true;
            } else if (loadedImg.PixelFormat != PixelFormat.Format24bppRgb) {
                loadedImg.Dispose();
                MessageBox.Show(y431BD1OGewIPBSAJU3.h83t3rhofl(1371451891 ^ 1371417943), y431BD1OGewIPBSAJU3.h83t3rhofl(-195786647 ^ -1441750121 ^ 1581561292), MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw new Exception(y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(241758368 - -114720691) ^ 356511285));
            }

            // store bmp
            sourceImgFileName = filename;
            imgSourceOrig = loadedImg;
            imgW = imgSourceOrig.Width;
            imgH = imgSourceOrig.Height;

            // Reset display images
            updateDisplaySizeParams();
            // Cleared so getImg returns null for these until updateImages runs; imgLstar and
            // imgCstar are simply overwritten by the next calcAdjustments.
            imgSourceDisp = null;
            adjDispImg = null;
            imgHstar = null;
            adjDispMap = null;
        }

        /// <summary>
        /// Keeps the current panel size and reruns the whole pipeline at once.
        /// </summary>
        public void SetUpdatedOrigBmp(Bitmap bmpNew) {
            // replace orig and set dims to match
            imgSourceOrig = bmpNew;
            imgW = imgSourceOrig.Width;
            imgH = imgSourceOrig.Height;

            // Reset display images
            updateDisplaySizeParams();
            imgSourceDisp = null;
            adjDispImg = null;
            imgHstar = null;
            adjDispMap = null;

            updateImages();
        }


        // Call this function after load image
        public void setSourceImg(ImageAdjustDisplay disp) {
            // Load image, store in file private variables
            imgSourceOrig = disp.getImg(imgType.origBmp);
            imgW = imgSourceOrig.Width;
            imgH = imgSourceOrig.Height;

            // Panel size is set to the image size so makeNewDisplayImg uses the original
            // unresized; the Bitmap object is shared with the other instance.
            panelW = imgW;
            panelH = imgH;
            imgDisplayedW = imgW;
            imgDisplayedH = imgH;

            // Reset display images
            imgSourceDisp = null;
            adjDispImg = null;
            imgHstar = null;
            adjDispMap = null;
        }

        public void setDisplaySize(int w, int h) {
            panelW = w;
            panelH = h;
            // Without an image there is no aspect ratio to fit, so the new panel size is only
            // stored.
            if (imgSourceOrig != null) {
                updateDisplaySizeParams();
            }
        }

        // Update the displayed image's width and height, handling cases where for pillar/letter boxing
        private void updateDisplaySizeParams() {
            if (imgSourceOrig == null) {
                return;
            }
            // Example: a 4000x3000 image (1.333) in an 800x400 panel (2.0) is pillar boxed to
            // 533x400; a 2000x1000 image (2.0) in an 800x800 panel (1.0) gives 800x400.
            double aspect_orig_image = ((double)imgW) / ((double)imgH);
            double aspect_panel = ((double)panelW) / ((double)panelH);
            imgDisplayedW = panelW;
            imgDisplayedH = panelH;

            // pillar boxed
            if (aspect_orig_image < aspect_panel) {
                imgDisplayedW = System.Convert.ToInt32(panelH * aspect_orig_image);
            } else {
                // A panelH of 0 makes aspect_panel infinite, so this branch runs. A zero-height
                // image divides by an infinite aspect and gives a height of 0.
                imgDisplayedH = System.Convert.ToInt32(panelW / aspect_orig_image);
            }
        }

        /// <summary>
        /// Runs the three steps synchronously; wasProcessCanceled is not reset here, so a previous
        /// cancel stays reported.
        /// </summary>
        public void updateImages() {
            if (imgSourceOrig == null) {
                return;
            }

            updateDisplaySizeParams();
            imgProgVal = 0.0;
            wasProcessCompleted = false;

            // Process the three images
            makeNewDisplayImg();
            calcAdjustments();
            calcFinalDisplayImg();

            // The final event reports progress 1 with completed set.
            imgProgVal = 1.0;
            wasProcessCompleted = true;
            fireProgUpdateEvent();
        }

        /// <summary>
        /// Sets flags only; they reach listeners through the event arguments.
        /// </summary>
        public void setImgProcessCancel() {
            wasProcessCanceled = true;
            wasProcessCompleted = false;
        }

        public void setImgProcessComplete() {
            wasProcessCanceled = false;
            wasProcessCompleted = true;
        }

        public bool getImgProcessWasCanceled() {
            return wasProcessCanceled;
        }

        public bool getImgProcessWasCompleted() {
            return wasProcessCompleted;
        }

        /// <summary>
        /// The same-size case reuses the original object, so the display copy and the original are
        /// one Bitmap.
        /// </summary>
        public void makeNewDisplayImg() {
            imgProgVal = 0;
            fireProgUpdateEvent();

            // Returns a 24-bit RGB Bitmap
            if (imgDisplayedW == imgSourceOrig.Width && imgDisplayedH == imgSourceOrig.Height) {
                imgSourceDisp = imgSourceOrig;
            } else {
                imgSourceDisp = imgUtil.getResized24BitBmp(imgSourceOrig, InterpolationMode.High, imgDisplayedW, imgDisplayedH);
            }
        }

        public void calcAdjustments() {
            // Needs imgSourceDisp to be 24-bit RGB, or get24BitLchVals throws.
            get24BitLchVals(imgSourceDisp, out imgLstar, out imgCstar, out imgHstar);

            adjDispMap = getLchEffectBmp(
                imgHstar,
                imgLstar,
                imgCstar,
                hueFadeStart,
                hueFullStart,
                hueFullEnd,
                hueFadeEnd,
                lLimits,
                cLimits);
        }

        public void calcFinalDisplayImg() {
            adjDispImg = getFinalBmp(imgSourceDisp, adjDispMap, lStarAdj, cStarAdj, hStarAdj);
        }



        public double getProgressVal() {
            return imgProgVal;
        }

        /// <summary>
        /// False when no hue shift is set or when any two neighbouring boundaries (fadeEnd/fullEnd,
        /// fullEnd/fullStart, fullStart/fadeStart) coincide.
        /// </summary>
        private bool doHueAdjust() {
            if (hStarAdj == 0) {
                return false;
            }
            if (hueFadeEnd == hueFullEnd || hueFullEnd == hueFullStart || hueFullStart == hueFadeStart) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Produces the final image through imgUtil from the same inputs that calcFinalDisplayImg
        /// passes to getFinalBmp.
        /// </summary>
        public void makeFinalDisplayImg() {
            adjDispImg = imgUtil.get24BitAfterLchstarDelta(imgSourceDisp, adjDispMap, lStarAdj, cStarAdj, hStarAdj);
        }

        /// <summary>
        /// finalBmp and unknown values return null.
        /// </summary>
        public Bitmap getImg(imgType im) {
            switch (im) {
                case imgType.origBmp:
                    return imgSourceOrig;
                case imgType.origDisplayBmp:
                    return imgSourceDisp;
                case imgType.displayEffectMap:
                    return adjDispMap;
                case imgType.finalDisplayBmp:
                    return adjDispImg;
                case imgType.finalBmp:
                    return null;
                default:
                    return null;
            }
        }

        // Generate 24-bit Image for file save
        public Bitmap processFullImage(Bitmap sourceImg) {
            // Panel size equal to image size means the display copy is the full image, so the
            // result is full resolution; isPng32 and aLayerData are left unchanged.
            imgSourceOrig = sourceImg;
            imgW = imgSourceOrig.Width;
            imgH = imgSourceOrig.Height;
            panelW = imgSourceOrig.Width;
            panelH = imgSourceOrig.Height;

            updateImages();

            return getImg(imgType.finalDisplayBmp);
        }

        /// <summary>
        /// Reruns the pipeline at full resolution on the current original.
        /// </summary>
        public void processFullImage() {
            panelW = imgSourceOrig.Width;
            panelH = imgSourceOrig.Height;

            updateImages();
        }

        // Returns a 24-bit modified Bitmap
        private Bitmap getFinalBmp(Bitmap imgSrc24Rgb, Bitmap imgEffectBw, double lstarSlider, double cstarSlider, double hstarSlider) {

            // Works by reading pixels from the source through a pointer and writing results into a
            // byte array copy; pixels with weight 0 keep their copied values.
            imgUtil imgU = new imgUtil();

            // Get source pixels as array
            byte[,,] newbytes = imgUtil.get24BitImgBytes(imgSrc24Rgb);

            // Get mask as array
            byte[,] BwBytes = imgU.getBwImgBytes(imgEffectBw);

            // Pointer offsets below assume 3 bytes per pixel, so any other format is rejected
            // before LockBits.
            if (imgSrc24Rgb.PixelFormat != PixelFormat.Format24bppRgb) {
                throw new Exception("Messed up on color depth.");
            }

            // Get width and height
            int width = imgSrc24Rgb.Width;
            int height = imgSrc24Rgb.Height;

            colorConvert colorConv = new colorConvert();

            BitmapData bmp24pxData = imgSrc24Rgb.LockBits(
                new Rectangle(0, 0, width, height),
                ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            IntPtr bmp24PtrFirstPixel = bmp24pxData.Scan0;
            // Stride may include row padding, so pixels are addressed as row * stride + col * 3,
            // with bytes stored blue, green, red.
            int bmp24Stride = bmp24pxData.Stride;
            unsafe {
                byte* bmp24Ptr_raw = (byte*)bmp24PtrFirstPixel;

                for (int row = 0; row < height; row++) {
                    // Write progress to display
                    imgProgVal = 0.75 + 0.24 * row / height;
                    fireProgUpdateEvent();

                    for (int col = 0; col < width; col++) {

                        // Example: a weight byte of 128 with an L* shift of 10 gives 128 / 255 *
                        // 10 ≈ 5.02.
                        if (BwBytes[col, row] != 0) {
                            colorConv.calcLch(bmp24Ptr_raw[row * bmp24Stride + col * 3 + 2], bmp24Ptr_raw[row * bmp24Stride + col * 3 + 1], bmp24Ptr_raw[row * bmp24Stride + col * 3 + 0]);

                            colorConv.setLchShift(
                                (BwBytes[col, row] / 255.0) * lstarSlider,
                                (BwBytes[col, row] / 255.0) * cstarSlider,
                                (BwBytes[col, row] / 255.0) * hstarSlider);

                            colorConv.calcRgb();

                            // Convert.ToByte rounds a fractional value and throws
                            // OverflowException outside 0 to 255, so the converter's outputs must
                            // stay in that range.
                            newbytes[0, col, row] = System.Convert.ToByte(colorConv.getRout());
                            newbytes[1, col, row] = System.Convert.ToByte(colorConv.getGout());
                            newbytes[2, col, row] = System.Convert.ToByte(colorConv.getBout());
                        }
                    } // end for col
                } // end for row
            }

            imgSrc24Rgb.UnlockBits(bmp24pxData);

            // The result goes into a new bitmap, so the source pixels are left unchanged.
            Bitmap finalBmp24 = new Bitmap(width, height, PixelFormat.Format24bppRgb);

            // Get 24-bit bytes from 3-dim array
            imgUtil.set24ImgPixels(newbytes, finalBmp24);
            return finalBmp24;
        }

        private void get24BitLchVals(Bitmap img, out double[,] lvals, out double[,] cvals, out double[,] hvals) {
            int W = img.Width;
            int H = img.Height;

            lvals = new double[W, H];
            cvals = new double[W, H];
            hvals = new double[W, H];

            if (img.PixelFormat != PixelFormat.Format24bppRgb) {
                throw new Exception("Yous fucked up on color depth");
            }

            // Get width and height
            int width = img.Width;
            int height = img.Height;

            colorConvert colorConv = new colorConvert();

            // This step fills the first half of the progress range.
            double progMax = 0.5;

            BitmapData bmp24pxData = img.LockBits(
                new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            IntPtr bmp24PtrFirstPixel = bmp24pxData.Scan0;
            int bmp24Stride = bmp24pxData.Stride;
            unsafe {
                byte* bmp24Ptr_raw = (byte*)bmp24PtrFirstPixel;

                for (int row = 0; row < height; row++) {
                    imgProgVal = progMax * row / height;
                    fireProgUpdateEvent();

                    for (int col = 0; col < width; col++) {
                        colorConv.calcLch(bmp24Ptr_raw[row * bmp24Stride + col * 3 + 2], bmp24Ptr_raw[row * bmp24Stride + col * 3 + 1], bmp24Ptr_raw[row * bmp24Stride + col * 3 + 0]);
                        lvals[col, row] = colorConv.getLstar();
                        cvals[col, row] = colorConv.getCstar();
                        hvals[col, row] = colorConv.getHstar();

                    } // end for col
                } // end for row
            }

            img.UnlockBits(bmp24pxData);
        }

        /// <summary>
        /// Reads isFullHRange from the instance rather than from a parameter. The L* and C* tables
        /// are indexed at ten steps per unit, matching the 10 * value lookups below.
        /// </summary>
        public Bitmap getLchEffectBmp(double[,] hstarVals, double[,] lstarVals, double[,] cstarVals, int startL, int fullL, int fullR, int endR, double[] lLimits, double[] cLimits) {
            double[] lLimitsLut = new double[1001];
            double[] cLimitsLut = new double[1501];
            imgUtil imgU = new imgUtil();

            lLimitsLut = imgU.getLimitsLut(100, lLimits);
            cLimitsLut = imgU.getLimitsLut(150, cLimits);

            // Full LUT: 0 through 1 accounts for L* and C*
            // H* bins are 0.1, and counted by sixths
            double[] fullLut = new double[3600 + 1];
            // Outside the hue ranges the weight is 0, unless full range makes every hue count.
            double fillVal = 0d;
            if (isFullHRange) {
                fillVal = 1.0;
            }

            for (int i = 0; i < 3600 + 1; i++) {
                fullLut[i] = fillVal;
            }

            if (!isFullHRange) {
                // Shift to take care of any angular width option
                int fadeInWidth = fullL - startL;
                int fullWidth = fullR - fullL;
                int fadeOutWidth = endR - fullR;
                fadeInWidth = fadeInWidth < 0 ? (fadeInWidth + 360) * 10 : fadeInWidth * 10;
                fullWidth = fullWidth < 0 ? (fullWidth + 360) * 10 : fullWidth * 10;
                fadeOutWidth = fadeOutWidth < 0 ? (fadeOutWidth + 360) * 10 : fadeOutWidth * 10;

                // Loop variables
                int valLookup;
                double newVal = 0d;

                // Left side
                for (int i = 0; i <= fadeInWidth; i++) {
                    // With startL 350 and 200 bins, lookups run from 3500 to 3700; those above
                    // 3600 wrap, so 3601 becomes 1 and 3700 becomes 100.
                    valLookup = (startL * 10) + i;
                    // This is the rising ramp from 0 at startL to 1 at fullL. A fadeInWidth of 0 is
                    // divided as 1, so its one bin gets 0 and the middle section overwrites it.
                    newVal = (double)i / Math.Max(fadeInWidth, 1);

                    if (valLookup > 3600) {
                        valLookup = valLookup - 3600;
                    }

                    fullLut[valLookup] = newVal;
                }

                // Right side
                for (int i = 0; i <= fadeOutWidth; i++) {
                    valLookup = (fullR * 10) + i;
                    // This is the falling ramp from 1 at fullR to 0 at endR. A fadeOutWidth of 0 is
                    // divided as 1, so its one bin gets 1.
                    newVal = 1.0 - (double)i / Math.Max(fadeOutWidth, 1);

                    if (valLookup > 3600) {
                        valLookup = valLookup - 3600;
                    }

                    fullLut[valLookup] = newVal;
                }

                // middle section where hue is full effect
                for (int i = 0; i <= fullWidth; i++) {
                    // The middle loop runs last, so a full-weight bin wins over any ramp value
                    // written to the same index.
                    valLookup = (fullL * 10) + i;
                    newVal = 1.0;

                    if (valLookup > 3600) {
                        valLookup = valLookup - 3601;
                    }

                    fullLut[valLookup] = newVal;
                }
                // Hue 0 and hue 360 are the same colour; a ramp that wraps past 3600 skips slot 0.
                fullLut[0] = Math.Max(fullLut[0], fullLut[3600]);
            }

            // Prepare output
            int width = hstarVals.GetLength(0);
            // All three arrays must share these dimensions, since they are indexed together.
            int height = hstarVals.GetLength(1);
            byte[,] newBytes = new byte[width, height];

            // Column-major loop; this step moves progress from 0.5 towards 0.75.
            for (int col = 0; col < width; col++) {
                imgProgVal = 0.5 + 0.25 * col / width;
                fireProgUpdateEvent();

                for (int row = 0; row < height; row++) {

                    // Hue index: 10 * h + 0.4999 rounds up from .5, so h = 123.45 gives 1235, and
                    // h = 360 maps to 3600. The byte is rounded by Convert.ToByte; a product of
                    // 0.5 gives 127.5, which becomes 128.
                    newBytes[col, row] = System.Convert.ToByte(255d *
                        (lLimitsLut[System.Convert.ToInt32(10d * lstarVals[col, row])]
                        * cLimitsLut[System.Convert.ToInt32(10d * cstarVals[col, row])]
                        * fullLut[System.Convert.ToInt32(10d * hstarVals[col, row] + 0.4999)]));
                }
            }

            // Create new 8 bit image and return it
            Bitmap bmpOut = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            // The stored mask is passed through to set8BitImgPixels.
            imgUtil.set8BitImgPixels(newBytes, bmpOut, mask);

            return bmpOut;
        }




        private void fireProgUpdateEvent() {
            // The event is raised synchronously on the calling thread, with the current flags and
            // progress.
            ImgAdjDisplayProgArgs progArgs = new ImgAdjDisplayProgArgs(getImgProcessWasCompleted(), getImgProcessWasCanceled(), imgProgVal);
            if (OnProgressUpdate != null) {
                OnProgressUpdate(this, progArgs);
            }
        }


        /// <summary>
        /// Leaves wasProcessCompleted as it is, unlike setImgProcessCancel.
        /// </summary>
        public void setCancel() {
            wasProcessCanceled = true;
        }

        public void SetMask(bool[,] mask) {
            // Stored by reference and used the next time the weight map is built.
            this.mask = mask;
        }

        /// <summary>
        /// Receives the instance that raised the event and a snapshot of its progress and flags.
        /// </summary>
        public delegate void ProgressUpdateHandler(ImageAdjustDisplay curImgAdjDisplay,
                                            ImgAdjDisplayProgArgs args);
    }
}
