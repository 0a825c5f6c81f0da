/*
 * Lets the user paint a true/false selection over a scaled copy of a bitmap and hands that
 * selection back to the caller. The first Resize with no scaled bitmap fits W by H to the form at
 * the raw aspect ratio and builds BmpScaled, BmpArea, the hatch blend in MaskValues and MaskBool;
 * each later Resize rebuilds them at the new size. Mouse down and move convert picture box
 * coordinates to image coordinates, PaintBrush sets MaskBool and writes the blend colour into
 * BmpArea, and the Paint handler redraws only the changed rectangle. W and H size every array and
 * bitmap, so any step that changes them must be followed by rebuilding the arrays before a redraw.
 * After the form closes, the caller reads isOk and GetMask, which gives null for an empty
 * selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SelectiveColorAdjust
{
    public class FrmMask : Form
    {
        /// <summary>
        /// Shows BmpArea; ShiftPictureBox and the resize code set its position and size so that its
        /// client origin matches the image origin.
        /// </summary>
        DoubleBufferPictureBox pictureMask;
        Button cmdLoad;
        Container components = null;
        TrackBar trackBrushSize;
        Label lblBrushSize;
        /// <summary>
        /// Starts as square although optCircle is checked in the designer; the constructor's
        /// UpdateBrushSize call brings it in line with the radio buttons.
        /// </summary>
        MaskBrushShape _brushShape = MaskBrushShape.square;
        Button cmdInvertMask;
        Button cmdResetMask;
        GroupBox frameBrushSize;
        Label Label2;
        Label Label1;
        GroupBox frameBrushShape;
        RadioButton optSquare;
        RadioButton optCircle;
        Button cmdCancel;
        Button cmdOk;
        Label Label3;
        Label Label4;
        Button cmdAbout;
        Panel lineTop;
        Panel lineBottom;
        Panel lineLeft;
        Panel lineRight;
        Label lblInvert;
        Button cmdInvert;
        Label lblReset;
        Button cmdReset;
        Panel invertHighlight;
        Panel resetHighlight;
        /// <summary>
        /// Full size source picture; it is scaled again to W by H on every resize, so it is never
        /// changed here.
        /// </summary>
        Bitmap BmpRaw;
        /// <summary>
        /// W by H copy of BmpRaw; unselected pixels of BmpArea are copied from it and MaskValues is
        /// blended from it.
        /// </summary>
        Bitmap BmpScaled;
        /// <summary>
        /// Bitmap that is actually displayed: MaskValues colours where MaskBool is true, BmpScaled
        /// pixels elsewhere.
        /// </summary>
        Bitmap BmpArea;
        /// <summary>
        /// Hatch pattern colours indexed [x, y, channel] with channel 0 = R; its size may exceed W
        /// by H after the image shrinks, but never falls below it.
        /// </summary>
        byte[,,] hatchValues;
        /// <summary>
        /// Image blended with the hatch, W by H by 3 in R, G, B order; rebuilt by UpdateMixMask
        /// whenever BmpScaled changes.
        /// </summary>
        byte[,,] MaskValues;
        /// <summary>
        /// Current selection indexed [x, y]; true marks a selected pixel, and its size has to equal
        /// W by H whenever a redraw or paint runs.
        /// </summary>
        bool[,] MaskBool;
        /// <summary>
        /// Holds the mask handed to the constructor until the first resize, and later the fixed
        /// source that repeated resizes resample from.
        /// </summary>
        bool[,] MaskBoolOld;
        int _brushRadius = 10;
        /// <summary>
        /// Half height of each brush column, built by UpdateLineSizes; PaintBrush reads it relative
        /// to the brush centre.
        /// </summary>
        int[] sizesOfLines;
        /// <summary>
        /// Current image width in pixels; every mask, blend array and working bitmap is this wide.
        /// </summary>
        int W;
        int H;
        /// <summary>
        /// Largest W and H for which hatchValues was built; both start at 0, so the first resize
        /// after the initial sizing always rebuilds the hatch.
        /// </summary>
        int oldImgMaxW = 0;
        int oldImgMaxH = 0;

        /// <summary>
        /// Distances between the picture box and the form edges, recorded by SaveMarginsForResize
        /// on the first sizing and reused on every later resize.
        /// </summary>
        int marginTop = 10;
        int marginRight = 10;
        int marginBottom = 10;
        int marginLeft = 10;

        /// <summary>
        /// Weight of the hatch in the blend, out of 255; at 150 the image keeps 105/255 of its
        /// colour.
        /// </summary>
        byte Alpha = 150;
        Color HatchColor = Color.Red;
        /// <summary>
        /// Image area in picture box coordinates; after ShiftPictureBox its offset is zero, so
        /// picture box and image coordinates coincide.
        /// </summary>
        Rectangle ImgRect;
        /// <summary>
        /// True between a mouse down on the image and the next mouse up or leave; only then does
        /// MouseMove paint.
        /// </summary>
        bool painting;
        /// <summary>
        /// Bounding box of the pixels newly set by the last PaintBrush call, in image coordinates;
        /// consumed once by the Paint handler.
        /// </summary>
        Rectangle modifiedRect;
        bool hasModifiedRect;
        /// <summary>
        /// Set only by the OK button; Cancel leaves it false.
        /// </summary>
        bool _ok = false;
        /// <summary>
        /// Backs GetMask returning null; cleared by painting or SetMask, set by ClearSelection and
        /// by an invert that leaves nothing selected.
        /// </summary>
        bool _maskIsEmpty = true;

        /// <summary>
        /// Stores the picture and optional starting mask; the bitmaps and arrays are not built here
        /// but on the first Resize, when the form size is known.
        /// </summary>
        public FrmMask(Bitmap rawImg, bool[,] inMask)
        {
            InitializeComponent();

            BmpRaw = rawImg;
            MaskBoolOld = inMask;
            // A mask handed in is kept when OK is pressed without painting.
            _maskIsEmpty = (inMask == null);
            PlaceHighlightPanels();
            AddToolTips();
            // Computes the brush radius from the slider; with no scaled image yet it measures
            // against the picture box size.
            UpdateBrushSize();
            pictureMask.SetBitmap(BmpArea);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fits the picture into the current picture box, keeping its aspect ratio, and rebuilds
        /// every size-dependent array. Example: box 394 by 314 (ratio 1.255) and raw 800 by 400
        /// (ratio 2): the else branch gives h_new = 394 / 2 = 197 and cutY = (314 - 197) / 2 = 58.
        /// </summary>
        public void SetBmp(Bitmap rawBmp)                                 // can only be used with Format24bppRgb Images
        {
            if(rawBmp.PixelFormat != PixelFormat.Format24bppRgb)
            {
                throw new Exception("Error of SetBmp 41711xx42");
            }

            BmpRaw = rawBmp;

            // BmpArea is the Image that is displayed
            int rawImgW = rawBmp.Width;
            int rawImgH = rawBmp.Height;
            int cutX = 0;
            int cutY = 0;

            // The ratio of width to height decides which side of the box limits the image; the
            // other side is shrunk and the image is centred along it.
            double imgRatio = (double)rawImgW / rawImgH;
            int w_new = pictureMask.Width;
            int h_new = pictureMask.Height;

            // adapt the width of the image to the size of the picture box
            double boxRatio = (double)pictureMask.Width / pictureMask.Height;
            if (imgRatio < boxRatio)
            {                                                               // slim raw image --> higher then the picture box
                w_new = Convert.ToInt32(h_new * imgRatio);                          // make the available picture part slimmer to avoid having not shown parts
                cutX = (pictureMask.Width - w_new) / 2;                           // --> shift the image to the middle
            }
            else
            {                                                               // flat raw image --> broader then the picture box
                h_new = Convert.ToInt32(w_new / imgRatio);                          // make the available picture part flatter to avoid having not shown parts                                              
                cutY = (pictureMask.Height - h_new) / 2;                          // --> shift the image to the middle
            }

            BmpScaled = new Bitmap(rawBmp, w_new, h_new);                   // scaled copy of the raw image
            // Made as a separate copy so that painting into BmpArea never alters BmpScaled, which
            // RedrawMaskedImage reads for unselected pixels.
            BmpArea = new Bitmap(BmpScaled, w_new, h_new);
            W = w_new;                                                           // this is the width definition off all masks (masks have the image-size and not the shown part)
            H = h_new;                                                           // this is the height definition off all masks (masks have the image-size and not the shown part)
            // hatchValues has to be built at the new W and H before UpdateMixMask reads it.
            MakeHatchValues();
            // Records the size the hatch was just built for, so that UpdateOldMaxWH only rebuilds
            // it once a later size goes beyond this one.
            oldImgMaxW = W;
            oldImgMaxH = H;
            // The offset here is used by ShiftPictureBox to move the picture box onto the centred
            // image area.
            ImgRect = new Rectangle(cutX, cutY, BmpScaled.Width, BmpScaled.Height);           // locate the image where it is on the form

            UpdateMixMask();

            // set size for masks
            if (MaskBool == null)
            {
                MaskBool = new bool[W, H];
            }
            else
            {
                // An existing mask is resampled to the new size so the selection keeps its
                // relative position in the picture.
                MaskBool = ResizeBoolArray2d(MaskBool, W, H);
            }
            RedrawMaskedImage();

            UpdateBrushSize();
            ShiftPictureBox();
            PlaceFormElements();

            // show the image
            ImgRect = new Rectangle(0, 0, W, H);
            pictureMask.BackgroundImage = BmpScaled;
        }

        /// <summary>
        /// The passed array is kept by reference, not copied, and has to be W by H because
        /// RedrawMaskedImage indexes it with W and H.
        /// </summary>
        public void SetMask(bool[,] mask)                                     // used to get the old mask from mothe form
        {
            if(BmpScaled == null)
            {
                MessageBox.Show("mask size not known (SetMask)");
                return;
            }

            if(mask == null)
            {                                                               // clean mask
                // ClearMask only swaps in a fresh all-false array; the displayed BmpArea is not
                // redrawn on this path.
                ClearMask();
                return;
            }

            MaskBool = mask;                                                          // set mask
            _maskIsEmpty = false;
            RedrawMaskedImage();
        }

        /// <summary>
        /// Returns null in place of an all-false array when no mask was handed in or painted, or when the
        /// last clear or invert left no pixel selected.
        /// </summary>
        public bool[,] GetMask()
        {
            if(_maskIsEmpty)
            {
                return null;
            }
            else
            {
                return MaskBool;
            }            
        }

        /// <summary>
        /// Nearest-neighbour resample of the current selection to w by h; unlike GetMask() it
        /// returns an array even when the selection is empty.
        /// </summary>
        public bool[,] GetMask(int w,int h)
        {
            return ResizeBoolArray2d(MaskBool, w, h);
        }

        public bool isOk()
        {
            return _ok;
        }

        /// <summary>
        /// Nearest-neighbour resampling that maps the first and last new index onto the first and
        /// last old one. Example: wOld = 5, wNew = 9 gives wFactor = 2; new index 3 maps to 1.5,
        /// which Convert.ToInt32 rounds to even, giving 2, and index 8 maps to 4.
        /// </summary>
        public static bool[,] ResizeBoolArray2d(bool[,] orig, int wNew, int hNew)
        {
            int wOld = orig.GetLength(0);
            int hOld = orig.GetLength(1);

            bool[,] resized = new bool[wNew, hNew];

            // With wOld = 1 the divisor is zero, the factor becomes positive infinity and every
            // new index maps to 0, so the single column is repeated.
            double wFactor = ((double)wNew - 1) / (wOld - 1);
            double hFactor = ((double)hNew - 1) / (hOld - 1);

            int[] relatedIndices_w = new int[wNew];                        // decide for every new index to which old index it corresponds (stretching problem)
            int[] relatedIndices_h = new int[hNew];

            for(int i = 0; i < wNew; i++)
            {
                relatedIndices_w[i] = Convert.ToInt32(i / wFactor);
            }
            for (int i = 0; i < hNew; i++)
            {
                relatedIndices_h[i] = Convert.ToInt32(i / hFactor);
            }

            for (int iW = 0; iW < wNew; iW++)
            {
                for (int iH = 0; iH < hNew; iH++)
                {
                    resized[iW, iH] = orig[relatedIndices_w[iW], relatedIndices_h[iH]];
                }
            }

            return resized;
        }

        public bool IsClear()
        {
            return _maskIsEmpty;
        }

        /// <summary>
        /// bmp has to be an indexed bitmap with at least 256 palette entries; Bitmap.Palette
        /// returns a copy, so the edited palette only takes effect when it is assigned back at the
        /// end.
        /// </summary>
        public static void SetColorPalette(Bitmap bmp, bool maskOn)                    // use a zero to 255-GreyscalePalette and add the mask colot to it
        {                              
            System.Drawing.Imaging.ColorPalette cp = bmp.Palette;
            for (int i = 0; i < 256; i++)
            {
                cp.Entries[i] = Color.FromArgb(i, i, i);
            }
            if(maskOn)
            {
                // Replaces grey level 1 with the mask colour, so pixels holding index 1 show as
                // the mask while all other indices stay grey.
                cp.Entries[1] = GetMaskColor();
            }
            bmp.Palette = cp;
        }

        public static Color GetMaskColor()
        {
            return Color.FromArgb(90, 0, 0);
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged only when the value changes, so UpdateBrushShape
        /// is called directly as well to cover the case where the option was already set.
        /// </summary>
        public void SetNewBrushShape(MaskBrushShape shape)
        {
            if(shape == MaskBrushShape.circle)
            {
                optCircle.Checked = true;
            }
            else
            {
                optSquare.Checked = true;
            }

            UpdateBrushShape();
        }

        /// <summary>
        /// Clamps to 1..100, the slider's Minimum and Maximum, because TrackBar.Value throws
        /// outside that range; setting Value in code does not raise Scroll, hence the direct
        /// UpdateBrushSize call.
        /// </summary>
        public void SetNewBrushSize(int size)
        {
            if(size < 1)
            {
                size = 1;
            }
            if(size > 100)
            {
                size = 100;
            }
            trackBrushSize.Value = size;
            UpdateBrushSize();
        }

        public MaskBrushShape GetBrushShape()
        {
            return _brushShape;
        }

        /// <summary>
        /// Returns the slider value from 1 to 100, not the radius in pixels derived from it.
        /// </summary>
        public int GetBrushSize()
        {
            return trackBrushSize.Value;
        }

        /// <summary>
        /// Renders a red and white diagonal cross hatch at W by H and copies it into hatchValues in
        /// R, G, B order; it has to be rebuilt whenever W or H changes, because UpdateMixMask
        /// indexes it with W and H.
        /// </summary>
        void MakeHatchValues()                                     // update hatchValues (hatch pattern in the mask colour)
        {
            // make array
            Bitmap hatchBmp = new Bitmap(W, H, PixelFormat.Format24bppRgb);
            // Fills the whole W by H bitmap with the cross hatch, which is then read back byte by
            // byte below.
            Graphics g = Graphics.FromImage(hatchBmp);

            HatchBrush hatchBrush = new HatchBrush(HatchStyle.DiagonalCross, HatchColor, Color.White);
            g.FillRectangle(hatchBrush, 0, 0, W, H);

            hatchBrush.Dispose();
            g.Dispose();

            hatchValues = new byte[W, H, 3];

            // Locked in 24bpp, so each pixel is 3 bytes and each row starts at a multiple of
            // stride, which can exceed W * 3 because rows are padded.
            BitmapData hatchData = hatchBmp.LockBits(new Rectangle(0, 0, W, H), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            int stride = hatchData.Stride;

            unsafe
            {
                byte* pixelPtr = (byte*)hatchData.Scan0;
                for (int j = 0; j < H; j++)
                {
                    for (int i = 0; i < W; i++)
                    {
                        // (BGR)
                        hatchValues[i, j, 2] = pixelPtr[(j * stride) + (i * 3)];
                        hatchValues[i, j, 1] = pixelPtr[(j * stride) + (i * 3) + 1];
                        hatchValues[i, j, 0] = pixelPtr[(j * stride) + (i * 3) + 2];
                    }
                }
            }
            // The temporary bitmap is only used to render the pattern; after unlocking, only the
            // byte array is kept.
            hatchBmp.UnlockBits(hatchData);
        }
        /// <summary>
        /// Weighted average of image and hatch per channel. Example with Alpha 150: image 200 and
        /// hatch 255 give (200 * 105 + 255 * 150) / 255 = 59250 / 255, which integer division cuts
        /// to 232.
        /// </summary>
        void UpdateMixMask()                                       // MaskValues = image mixed with the hatch pattern
        {
            // Built lazily here on the first sizing, where no earlier step has created it.
            if(hatchValues == null)
            {
                MakeHatchValues();
            }
            // Bmp2Values returns R, G, B order, matching hatchValues, so channel k of both arrays
            // refers to the same colour.
            byte[,,] currentValues = Bmp2Values(BmpScaled);
            byte[,,] MixMaskValues = new byte[W, H, 3];
            byte a = Alpha;
            for(int i = 0; i < W; i++)
            {
                for(int j = 0; j < H; j++)
                {
                    for(int k = 0; k < 3; k++)
                    {
                        // The sum is at most 255 * 255, so the integer result after dividing by
                        // 255 always fits in a byte.
                        MixMaskValues[i, j, k] = Convert.ToByte(((currentValues[i, j, k] * (255 - a)) + (hatchValues[i, j, k] * a)) / 255);
                    }
                }
            }
            MaskValues = MixMaskValues;
        }
        /// <summary>
        /// The top and bottom panels are two pixels wider than the box so they also cover the
        /// corners; it has to run after ShiftPictureBox so it frames the box's final position.
        /// </summary>
        void PlaceFormElements()                                   // draws a one pixel frame around the picture box
        {
            int thickness = 1;
            Color frameColor = Color.Black;

            lineTop.Top = pictureMask.Top - thickness;
            lineTop.Left = pictureMask.Left - thickness;
            lineTop.Width = pictureMask.Width + (2 * thickness);
            lineTop.Height = thickness;

            lineBottom.Top = pictureMask.Top + pictureMask.Height;
            lineBottom.Left = pictureMask.Left - thickness;
            lineBottom.Width = pictureMask.Width + (2 * thickness);
            lineBottom.Height = thickness;

            lineLeft.Top = pictureMask.Top - thickness;
            lineLeft.Left = pictureMask.Left - thickness;
            lineLeft.Width = thickness;
            lineLeft.Height = pictureMask.Height + (2 * thickness);

            lineRight.Top = pictureMask.Top - thickness;
            lineRight.Left = pictureMask.Left + pictureMask.Width;
            lineRight.Width = thickness;
            lineRight.Height = pictureMask.Height + (2 * thickness);

            lineTop.BackColor = frameColor;
            lineBottom.BackColor = frameColor;
            lineLeft.BackColor = frameColor;
            lineRight.BackColor = frameColor;
        }
        /// <summary>
        /// Moves the picture box by the offset in ImgRect and gives it the image size.
        /// </summary>
        void ShiftPictureBox()
        {
            // The ImgRect offset is added to the current position, so a call with a nonzero offset
            // moves the box each time; on the resize path the offset is zero and only the size
            // changes.
            int newTop = pictureMask.Top + ImgRect.Top;
            int newLeft = pictureMask.Left + ImgRect.Left;
            pictureMask.Top = newTop;    // shift
            pictureMask.Left = newLeft; // shift
            pictureMask.Width = W;                          // resize
            pictureMask.Height = H;                         // resize
        }
        unsafe void RedrawMaskedImage()                            // BmpArea gets the mask colour where the mask is set and the image elsewhere
        {
            // Both bitmaps are W by H in 24bpp, so the stride taken from BmpArea also fits the
            // rows of BmpScaled.
            BitmapData areaData = BmpArea.LockBits(new Rectangle(0, 0, W, H), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            BitmapData scaledData = BmpScaled.LockBits(new Rectangle(0, 0, W, H), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            int stride = areaData.Stride;

            byte* areaPtr = (byte*)areaData.Scan0;
            byte* scaledPtr = (byte*)scaledData.Scan0;

            for (int i = 0; i < W; i++)
            {
                for (int j = 0; j < H; j++)
                {
                    // Every pixel is rewritten, so this call also restores the image under pixels
                    // that are no longer selected after a clear or invert.
                    if (MaskBool[i, j])
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            // MaskValues holds R, G, B while memory holds B, G, R, so channel k is
                            // written at byte offset 2 - k.
                            areaPtr[(j * stride) + ((i * 3) + (2 - k))] = MaskValues[i, j, k];
                        }
                    }
                    else
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            areaPtr[(j * stride) + ((i * 3) + (2 - k))] = scaledPtr[(j * stride) + ((i * 3) + (2 - k))];
                        }
                    }
                }
            }

            BmpScaled.UnlockBits(scaledData);
            BmpArea.UnlockBits(areaData);
            // Any redraw outside a resize drops the fixed resize source, so the next resize
            // resamples from the current MaskBool.
            MaskBoolOld = null;
            pictureMask.SetBitmap(BmpArea);
            pictureMask.Invalidate();
        }

        void AddToolTips()
        {
            // Each tip gets its own ToolTip object through AddToolTip; the button and label of a
            // pair share one text.
            string tip = "";

            tip = "select the brush shape";
            AddToolTip(frameBrushShape, tip);

            tip = "brush  size";
            AddToolTip(frameBrushSize, tip);

            tip = "invert selection";
            AddToolTip(cmdInvert, tip);
            AddToolTip(lblInvert, tip);

            tip = "delete selection";
            AddToolTip(cmdReset, tip);
            AddToolTip(lblReset, tip);

            tip = "recover everything";
            AddToolTip(cmdCancel, tip);

            tip = "accept";
            AddToolTip(cmdOk, tip);
        }
        /// <summary>
        /// Does nothing before an image exists; otherwise selects nothing, redraws the whole image
        /// and marks the mask empty, so GetMask then returns null.
        /// </summary>
        void ClearSelection()
        {
            if(BmpScaled == null)
            {
                return;
            }

            for (int i = 0; i < W; i++)
            {
                for (int j = 0; j < H; j++)
                {
                    MaskBool[i, j] = false;
                }
            }

            RedrawMaskedImage();
            _maskIsEmpty = true;
        }
        void InvertSelection()
        {
            if (BmpScaled == null)
            {
                return;
            }

            for (int i = 0; i < W; i++)
            {
                for (int j = 0; j < H; j++)
                {
                    MaskBool[i, j] = !MaskBool[i, j];
                }
            }

            // After the flip, the scan stops at the first selected pixel; the mask counts as empty
            // only when every pixel was selected before the invert.
            RedrawMaskedImage();
            for (int i = 0; i < W; i++)
            {
                for(int j = 0;j < H; j++)
                {
                    if(MaskBool[i,j] == true)
                    {
                        _maskIsEmpty = false;
                        return;
                    }
                }
            }
            _maskIsEmpty = true;
        }
        /// <summary>
        /// Counted with a long and divided by W * H as a double so large images do not overflow
        /// int. Example: 50 selected pixels in 200 by 100 give 0.0025.
        /// </summary>
        double MaskRate()                                          // share of selected pixels
        {
            long count = 0;
            for (int i = 0; i < W; i++)
            {
                for (int j = 0; j < H; j++)
                {
                    if (MaskBool[i, j])
                    {
                        count++;
                    }
                }
            }
            return count / ((double)W * H);
        }

        void UpdateBrushShape()
        {
            if (optCircle.Checked)
            {
                _brushShape = MaskBrushShape.circle;
            }
            else
            {
                _brushShape = MaskBrushShape.square;
            }

            // The shape changes the column heights, so sizesOfLines has to be rebuilt before the
            // next PaintBrush call.
            UpdateLineSizes();                 // gets sizesOfLines[]
        }
        /// <summary>
        /// Stretches a one pixel bitmap to fill the box with its back colour, then draws BmpScaled
        /// into ImgRect and sets the result as the background image.
        /// </summary>
        void ShowScaledImage()                                    // draws the scaled image on a background-coloured Bitmap
        {
            if (BmpScaled == null) return;

            int w = pictureMask.ClientRectangle.Width;
            int h = pictureMask.ClientRectangle.Height;
            Color bgCol = pictureMask.BackColor;
            Bitmap bgPixel = new Bitmap(1, 1, PixelFormat.Format24bppRgb);
            bgPixel.SetPixel(0, 0, bgCol);

            Bitmap bmp = new Bitmap(bgPixel, w, h);

            Graphics graphics = Graphics.FromImage(bmp);
            graphics.DrawImage(BmpScaled, ImgRect, new Rectangle(0, 0, W, H), GraphicsUnit.Pixel);
            graphics.Dispose();
            pictureMask.BackgroundImage = bmp;

        }
        /// <summary>
        /// Builds the half height of each brush column for the current _brushRadius and shape.
        /// Index _brushRadius is the centre column, and the array has 2 * _brushRadius + 1
        /// entries.
        /// </summary>
        void UpdateLineSizes()                                       // update sizesOfLines[]
        {
            // Example for a circle with radius 3: i = 0 gives 3, i = 1 gives sqrt(8) = 2.83
            // rounded to 3, i = 2 gives sqrt(5) = 2.24 rounded to 2 and i = 3 gives 0, so the
            // array is 0, 2, 3, 3, 3, 2, 0. A square sets every entry to 3, giving a 7 by 7 block.
            int radius = _brushRadius;             // the given brush size as radius ( Double )
            int lineCount = 2 * _brushRadius + 1;      // number of lines of the brush
            sizesOfLines = new int[lineCount];                  // store size of lines

            double r = radius;                             // brush size as double
            double lineSize = 0;                                // size of single line

            for (int i = 0; i <= radius; i++)
            {                                                   // go from the center to the noncentral lines --> fill all lines together 
                switch (_brushShape)
                {
                    case MaskBrushShape.circle:
                        lineSize = Math.Sqrt(Math.Pow(r, 2.0) - (Math.Pow(i, 2.0)));
                        break;

                    case MaskBrushShape.square:
                        lineSize = r;
                        break;
                }

                // Each pass fills the two columns mirrored around the centre, so running i from 0
                // to radius covers all 2 * radius + 1 entries.
                sizesOfLines[radius - i] = Convert.ToInt32(lineSize);
                sizesOfLines[radius + i] = sizesOfLines[radius - i];
            }
        }
        /// <summary>
        /// Scales the slider value to a radius relative to the shorter image side. Example: slider
        /// 25 of 100 on a 400 by 300 image gives 0.25 * 300 / 2 = 37.5, which Convert.ToInt32
        /// rounds to even, 38.
        /// </summary>
        void UpdateBrushSize()                                       // update _brushRadius                  
        {
            // Reads the shape from the radio buttons before UpdateLineSizes, so the column heights
            // match the selected shape even if CheckedChanged has not run yet.
            _brushShape = optCircle.Checked ? MaskBrushShape.circle : MaskBrushShape.square;

            double val = Convert.ToDouble(trackBrushSize.Value);
            double max = Convert.ToDouble(trackBrushSize.Maximum);

            double currRate = val / max;                        // this describes how big the brush is relative to its valid maximum
                                                                // relative to the image size
            double w = pictureMask.Width;
            double h = pictureMask.Height;
            double shorterSide = Math.Min(w, h);

            // Before an image exists the picture box size is the only reference, so the radius is
            // recomputed once W and H are known.
            if (BmpScaled != null)
            {
                shorterSide = Math.Min(W, H);
            }

            int newRadius = Convert.ToInt32((currRate * shorterSide) / 2.0);
            // A radius below 1 is raised to 1, so a tiny slider value on a small image still
            // paints a brush with columns.
            if (newRadius < 1)
            {
                newRadius = 1;
            }
            _brushRadius = newRadius;

            UpdateLineSizes();

            // String number at the right of the slider
            lblBrushSize.Text = string.Format("{0}", trackBrushSize.Value);
        }
        /// <summary>
        /// Marks every pixel under the brush centred at (x_mouse, y_mouse) in image coordinates,
        /// writes the mixed mask colour straight into BmpArea, and records the bounding box of
        /// changed pixels in modifiedRect. Expects MaskValues, MaskBool and sizesOfLines to match W,
        /// H and _brushRadius.
        /// </summary>
        void PaintBrush(int x_mouse, int y_mouse)
        {
            // Marked non-empty at once, whether or not this call selects any new pixel.
            _maskIsEmpty = false;

            // get two lines with Mask is activated to mark an area for tinting
            int from = x_mouse - _brushRadius;
            int to = x_mouse + _brushRadius;

            // The column range is clamped to 0..W - 1, so near an edge fewer columns are walked
            // than the brush has.
            int iFrom = (from < 0) ? 0 : from;
            int iTo = (to >= W) ? (W - 1) : to;

            // Holds the clamped top and bottom row of each walked column, both inclusive.
            int[,] rowRange = new int[iTo - iFrom + 1, 2];

            int top = 0;
            int bottom = 0;
            // shift_i is the number of brush columns cut off at the left edge, so sizesOfLines
            // stays aligned with the brush centre; with x_mouse = 3 and _brushRadius = 10, from =
            // -7, iFrom = 0 and shift_i = 7.
            int shift_i = iFrom - from;
            BitmapData areaData = BmpArea.LockBits(new Rectangle(0, 0, W, H), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            int stride = areaData.Stride;

            // Start values outside any real coordinate, so if no pixel changes the computed width
            // and height stay below 1.
            int drawLoc_x_min = 100000;
            int drawLoc_y_min = 100000;
            int drawLoc_x_max = -1;
            int drawLoc_y_max = -1;
            int drawRec_w = 0;
            int drawRec_h = 0;

            unsafe
            {
                byte* areaPtr = (byte*)areaData.Scan0;

                for (int i = iFrom; i < iTo+1; i++)
                {
                    // Half height of this brush column; sizesOfLines has 2 * _brushRadius + 1
                    // entries, so the index stays within range while iTo - iFrom is at most that
                    // count minus one.
                    top = y_mouse - sizesOfLines[shift_i + (i - iFrom)];
                    rowRange[i - iFrom, 0] = (top < 0) ? 0 : top;
                    bottom = y_mouse + sizesOfLines[shift_i + (i - iFrom)];
                    // Rows are clamped to 0..H - 1, so a brush near the top or bottom edge only
                    // touches rows inside the image.
                    rowRange[i - iFrom, 1] = (bottom >= H) ? (H - 1) : bottom;

                    for (int j = rowRange[i - iFrom, 0]; j < rowRange[i - iFrom, 1] + 1; j++)
                    {
                        // Only pixels not yet selected are written and counted, so going over an
                        // already selected area leaves the bounding box empty and avoids useless
                        // redraw.
                        if (MaskBool[i, j] == false)
                        {                                                       
                            // draw rect                                       // get the max area where mouse-painted stuff appears (much faster)
                            if (drawLoc_y_max < j)
                            {
                                drawLoc_y_max = j;
                            }
                            if (drawLoc_y_min > j)
                            {
                                drawLoc_y_min = j;
                            }
                            if (drawLoc_x_min > i)
                            {
                                drawLoc_x_min = i;
                            }
                            if (drawLoc_x_max < i)
                            {
                                drawLoc_x_max = i;
                            }
                            // end draw rect

                            for (int channel = 0; channel < 3; channel++)
                            {
                                // MaskValues holds R, G, B while memory holds B, G, R, hence the 2
                                // - channel byte offset.
                                areaPtr[(j * stride) + ((i * 3) + (2 - channel))] = MaskValues[i, j, channel];
                            }
                            MaskBool[i, j] = true;                          // update selection array
                        }
                    }
                }                
            }

            BmpArea.UnlockBits(areaData);

            // With no change the maximum stays -1 and the minimum 100000, giving a negative width,
            // which the check below treats as no drawing.
            drawRec_w = drawLoc_x_max - drawLoc_x_min + 1;
            drawRec_h = drawLoc_y_max - drawLoc_y_min + 1;

            // No new pixel was selected: the flag stays clear, so the caller repaints the brush
            // square instead.
            if (drawRec_w < 1 || drawRec_h < 1)                  // default for no drawing
            {
                modifiedRect = new Rectangle(x_mouse, y_mouse, 0, 0);
            }
            else
            {
                modifiedRect = new Rectangle(drawLoc_x_min, drawLoc_y_min, (drawLoc_x_max - drawLoc_x_min + 1), (drawLoc_y_max - drawLoc_y_min + 1));      // is used to get a clearly defined redraw area
            }
            hasModifiedRect = drawRec_w >= 1 && drawRec_h >= 1;
        }
        /// <summary>
        /// Each highlight panel is two pixels larger than its button on every side and sits behind
        /// it in the z-order, so it shows as a coloured border; both start hidden until the mouse
        /// enters.
        /// </summary>
        void PlaceHighlightPanels()
        {
            int d = 2;
            invertHighlight.Left = cmdInvert.Left - d;
            invertHighlight.Top = cmdInvert.Top - d;
            invertHighlight.Width = cmdInvert.Width + (d * 2);
            invertHighlight.Height = cmdInvert.Height + (d * 2);

            resetHighlight.Left = cmdReset.Left - d;
            resetHighlight.Top = cmdReset.Top - d;
            resetHighlight.Width = cmdReset.Width + (d * 2);
            resetHighlight.Height = cmdReset.Height + (d * 2);

            invertHighlight.Visible = false;
            resetHighlight.Visible = false;

            this.Invalidate();
        }
        /// <summary>
        /// Only replaces MaskBool with a new all-false array of the current size; it neither
        /// redraws nor changes _maskIsEmpty.
        /// </summary>
        void ClearMask()
        {
            if(BmpScaled == null)
            {
                MessageBox.Show("Image not loaded", "Information", MessageBoxButtons.OK);
                return;
            }
            
            MaskBool = new bool[W, H];
        }
        /// <summary>
        /// With w or h zero it returns the largest image area that fits MaximumSize once the
        /// current margins around the picture box are taken off; otherwise it fits the w:h ratio
        /// inside MaximumSize itself. Example: MaximumSize 1000 by 800 (ratio 1.25) with w = h =
        /// 400 (ratio 1) limits the width to 800 * 1 = 800, giving 800 by 800.
        /// </summary>
        public Size GetMaxSizeOfImgRect(int w, int h)
        {
            Size maxFormSize = this.MaximumSize;

            int maxImgW = maxFormSize.Width - pictureMask.Left - (this.Width - (pictureMask.Left + pictureMask.Width));
            int maxImgH = maxFormSize.Height - pictureMask.Top - (this.Height - (pictureMask.Top + pictureMask.Height));

            if (w == 0 || h == 0)
            {
                return new Size(maxImgW, maxImgH);
            }

            // else get the maximized Image size in realtion to the img-raw-ratio
            double quotientRaw = (double)w / h;
            double quotientForm = (double)maxFormSize.Width / maxFormSize.Height;
            Size maxImgSize = new Size(maxFormSize.Width, maxFormSize.Height);

            if (quotientRaw < quotientForm)
            {
                // raw img is slimmer then form img --> limit the height
                maxImgSize.Width = Convert.ToInt32(maxFormSize.Height * quotientRaw);
            }
            else
            {
                // raw img is flatter then form img --> limit the width         
                maxImgSize.Height = Convert.ToInt32(maxFormSize.Width / quotientRaw);
            }

            return maxImgSize;
        }
        /// <summary>
        /// Called only on the first sizing, so later resizes keep the picture box at the same
        /// distances from the form edges.
        /// </summary>
        void SaveMarginsForResize()
        {
            marginLeft = pictureMask.Left;
            marginTop = pictureMask.Top;
            marginRight = this.Width - marginLeft - pictureMask.Width;
            marginBottom = this.Height - marginTop - pictureMask.Height;
        }
        /// <summary>
        /// Fits the largest picture of the raw aspect ratio into the space between the saved
        /// margins, with at least 120 pixels per side before fitting. Example: space 800 by 500
        /// (ratio 1.6) and raw 640 by 480 (ratio 1.333): height limits, so H = 500 and W = 500 *
        /// 1.333 rounded to 667.
        /// </summary>
        void UpdateVariablesForResize_WH()
        {
            int formW = this.Width - marginLeft - marginRight;            // calculate actual dims
            int formH = this.Height - marginTop - marginBottom;

            int w = formW;                                              // init sizes for updating
            int h = formH;
            int minSide = 120;
            if (w < minSide)
            {
                w = minSide;
            }
            if (h < minSide)
            {
                h = minSide;
            }

            double rate = (double)w / h;
            double rawRate = (double)BmpRaw.Width / BmpRaw.Height;

            W = w;
            H = h;

            if (rate < rawRate)
            {
                H = Convert.ToInt32(W / rawRate);
            }
            else
            {
                W = Convert.ToInt32(H * rawRate);
            }

            // Offset zero, because on the resize path the picture box itself is placed at the
            // image position.
            ImgRect = new Rectangle(0, 0, W, H);
        }
        /// <summary>
        /// hatchValues is only rebuilt when W or H grows beyond the largest size seen so far; a
        /// smaller size keeps the larger array, which still covers every index below W and H.
        /// </summary>
        void UpdateOldMaxWH()                                      // updates oldImgMaxW and oldImgMaxH if the current value is higher
        {
            if (W <= oldImgMaxW && H <= oldImgMaxH)
            {
                return;
            }

            oldImgMaxW = W;
            oldImgMaxH = H;

            // rebuild the hatchValues with new size !!!
            MakeHatchValues();                                         // update hatchValues with new size        
        }
        /// <summary>
        /// Resizes from MaskBoolOld while it exists, so repeated resizes always start from one
        /// fixed source and do not lose more detail with each step. MaskBoolOld is cleared on paint
        /// or on a redraw outside a resize.
        /// </summary>
        void ResizeMaskToWH()                                   // does resize MaskBool to W and H
        {
            if (MaskBoolOld == null)
            {
                MaskBoolOld = MaskBool;
            }
            MaskBool = ResizeBoolArray2d(MaskBoolOld, W, H);
        }

        /// <summary>
        /// Builds a new bold Font on each call and adds underline while highlighted, so the label
        /// text keeps its size and family.
        /// </summary>
        void HighlightInvert(bool highlight)
        {                                                                   // the text is printed in bold, underlined while the mouse is over it
            FontStyle fontstyle = FontStyle.Bold;
            if(highlight)
            {
                fontstyle |= FontStyle.Underline;
            }
            var font = new Font(lblInvert.Font.FontFamily, lblInvert.Font.Size, fontstyle);
            lblInvert.Font = font;
            invertHighlight.Visible = highlight;
        }
        void HighlightReset(bool highlight)                              // this function is the same as above for the reset label
        {
            FontStyle fontstyle = FontStyle.Bold;
            if(highlight)
            {
                fontstyle |= FontStyle.Underline;
            }
            Font newFont = new Font(lblReset.Font.FontFamily, lblReset.Font.Size, fontstyle);
            lblReset.Font = newFont;
            resetHighlight.Visible = highlight;
        }
        /// <summary>
        /// The ToolTip object is not stored in a field; it stays attached to the control through
        /// SetToolTip.
        /// </summary>
        void AddToolTip(Control control, string text)
        {
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(control, text);
        }
        /// <summary>
        /// Returns pixels indexed [x, y, channel] in R, G, B order; the locked rectangle and the
        /// loops use W and H, so b is expected to be W by H.
        /// </summary>
        unsafe byte[,,] Bmp2Values(Bitmap b)                          // makes byte size array [Format24bppRgb]
        {
            int w = b.Width;
            int h = b.Height;
            byte[,,] values = new byte[w, h, 3];                      // 0 --> rgb

            BitmapData bmpData = b.LockBits(new Rectangle(0, 0, W, H), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            int stride = bmpData.Stride;

            byte* pixelPtr = (byte*)bmpData.Scan0;

            for (int i = 0; i < H; i++)
            {
                for (int j = 0; j < W; j++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        values[j, i, (2 - k)] = pixelPtr[(i * stride) + ((j * 3) + k)];
                    }
                }
            }
            b.UnlockBits(bmpData);
            return values;
        }
        /// <summary>
        /// Inverse of Bmp2Values: writes R, G, B from the array into B, G, R memory order; the
        /// loops use W and H, so b is expected to be W by H.
        /// </summary>
        unsafe Bitmap Values2Bmp(byte[,,] b)                          // Makes [Format24bppRgb]-Bitmap from a byte size array
        {
            int w = b.GetLength(0);
            int h = b.GetLength(1);

            Bitmap bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, W, H), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            int stride = bmpData.Stride;

            byte* pixelPtr = (byte*)bmpData.Scan0;

            for (int j = 0; j < H; j++)
            {
                for (int i = 0; i < W; i++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        pixelPtr[(j * stride) + ((i * 3) + k)] = b[i, j, (2 - k)];
                    }
                }
            }
            bmp.UnlockBits(bmpData);

            return bmp;
        }

        /// <summary>
        /// target has to be at least as large as source; colour bytes are copied but alpha is set
        /// to 0, so every pixel keeps its colour while being fully transparent.
        /// </summary>
        unsafe void CopyToTransparent(Bitmap source, Bitmap target)           // copies a 24bpp Bitmap into a fully transparent [Format32bppArgb] Bitmap
        {
            int w = source.Width;

            int h = source.Height;

            BitmapData sourceData = source.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            BitmapData targetData = target.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            int sourceStride = sourceData.Stride;
            int targetStride = targetData.Stride;

            byte* sourcePtr = (byte*)sourceData.Scan0;         // source
            byte* targetPtr = (byte*)targetData.Scan0;       // target

            for (int j = 0; j < h; j++)
            {
                for (int i = 0; i < w; i++)
                {
                    targetPtr[(j * targetStride) + ((i * 4) + 2)] = sourcePtr[(j * sourceStride) + ((i * 3) + 2)];       // R
                    targetPtr[(j * targetStride) + ((i * 4) + 1)] = sourcePtr[(j * sourceStride) + ((i * 3) + 1)];       // G
                    targetPtr[(j * targetStride) + ((i * 4) + 0)] = sourcePtr[(j * sourceStride) + ((i * 3) + 0)];       // B

                    targetPtr[(j * targetStride) + ((i * 4) + 3)] = 0;                       // A --> transparent
                }
            }

            source.UnlockBits(sourceData);
            target.UnlockBits(targetData);
        }

        /// <summary>
        /// The slider runs from 1 to 100 and starts at 25, and the circle option starts checked;
        /// the Resize handler is attached last, after ClientSize and WindowState are set.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMask));
            pictureMask = new DoubleBufferPictureBox();
            cmdLoad = new Button();
            trackBrushSize = new TrackBar();
            lblBrushSize = new Label();
            cmdAbout = new Button();
            cmdInvertMask = new Button();
            cmdResetMask = new Button();
            frameBrushSize = new GroupBox();
            Label1 = new Label();
            Label2 = new Label();
            frameBrushShape = new GroupBox();
            optSquare = new RadioButton();
            optCircle = new RadioButton();
            cmdCancel = new Button();
            cmdOk = new Button();
            Label3 = new Label();
            Label4 = new Label();
            lineTop = new Panel();
            lineBottom = new Panel();
            lineLeft = new Panel();
            lineRight = new Panel();
            lblInvert = new Label();
            cmdInvert = new Button();
            invertHighlight = new Panel();
            lblReset = new Label();
            cmdReset = new Button();
            resetHighlight = new Panel();
            ((ISupportInitialize)trackBrushSize).BeginInit();
            frameBrushSize.SuspendLayout();
            frameBrushShape.SuspendLayout();
            this.SuspendLayout();
            // 
            // PictureBox1
            // 
            pictureMask.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pictureMask.BackColor = SystemColors.Control;
            pictureMask.Location = new Point(176, 56);
            pictureMask.Name = "PictureBox1";
            pictureMask.Size = new Size(394, 314);
            pictureMask.TabIndex = 0;
            pictureMask.MouseLeave += new EventHandler(pictureMask_MouseLeave);
            pictureMask.Paint += new PaintEventHandler(pictureMask_Paint);
            pictureMask.MouseMove += new MouseEventHandler(pictureMask_MouseMove);
            pictureMask.MouseDown += new MouseEventHandler(pictureMask_MouseDown);
            pictureMask.MouseUp += new MouseEventHandler(pictureMask_MouseUp);
            // 
            // cmdLoad
            // 
            cmdLoad.Location = new Point(56, 368);
            cmdLoad.Name = "cmdLoad";
            cmdLoad.Size = new Size(32, 16);
            cmdLoad.TabIndex = 1;
            cmdLoad.TabStop = false;
            cmdLoad.Text = "";
            cmdLoad.Visible = false;
            cmdLoad.Click += new EventHandler(cmdLoad_Click);
            // 
            // TrackBar1
            // 
            trackBrushSize.LargeChange = 25;
            trackBrushSize.Location = new Point(8, 24);
            trackBrushSize.Maximum = 100;
            trackBrushSize.Minimum = 1;
            trackBrushSize.Name = "TrackBar1";
            trackBrushSize.Size = new Size(96, 45);
            trackBrushSize.SmallChange = 5;
            trackBrushSize.TabIndex = 0;
            trackBrushSize.TickFrequency = 25;
            trackBrushSize.Value = 25;
            trackBrushSize.Scroll += new EventHandler(trackBrushSize_Scroll);
            // 
            // Label5
            // 
            lblBrushSize.BorderStyle = BorderStyle.Fixed3D;
            lblBrushSize.ForeColor = Color.Blue;
            lblBrushSize.Location = new Point(104, 29);
            lblBrushSize.Name = "Label5";
            lblBrushSize.Size = new Size(40, 16);
            lblBrushSize.TabIndex = 3;
            lblBrushSize.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmdAbout
            // 
            cmdAbout.Location = new Point(16, 368);
            cmdAbout.Name = "cmdAbout";
            cmdAbout.Size = new Size(32, 24);
            cmdAbout.TabIndex = 4;
            cmdAbout.TabStop = false;
            cmdAbout.Text = "";
            cmdAbout.Visible = false;
            cmdAbout.Click += new EventHandler(cmdAbout_Click);
            // 
            // cmdInvertMask
            // 
            cmdInvertMask.Location = new Point(176, 384);
            cmdInvertMask.Name = "cmdInvertMask";
            cmdInvertMask.Size = new Size(88, 24);
            cmdInvertMask.TabIndex = 9;
            cmdInvertMask.TabStop = false;
            cmdInvertMask.Text = "";
            cmdInvertMask.Visible = false;
            cmdInvertMask.Click += new EventHandler(cmdInvertMask_Click);
            // 
            // cmdResetMask
            // 
            cmdResetMask.Location = new Point(272, 384);
            cmdResetMask.Name = "cmdResetMask";
            cmdResetMask.Size = new Size(88, 24);
            cmdResetMask.TabIndex = 10;
            cmdResetMask.TabStop = false;
            cmdResetMask.Text = "";
            cmdResetMask.Visible = false;
            cmdResetMask.Click += new EventHandler(cmdResetMask_Click);
            // 
            // Frame1
            // 
            frameBrushSize.Controls.Add(Label1);
            frameBrushSize.Controls.Add(Label2);
            frameBrushSize.Controls.Add(trackBrushSize);
            frameBrushSize.Controls.Add(lblBrushSize);
            frameBrushSize.Location = new Point(16, 144);
            frameBrushSize.Name = "Frame1";
            frameBrushSize.Size = new Size(152, 80);
            frameBrushSize.TabIndex = 1;
            frameBrushSize.TabStop = false;
            frameBrushSize.Text = "";
            // 
            // Label1
            // 
            Label1.Location = new Point(8, 56);
            Label1.Name = "Label1";
            Label1.Size = new Size(24, 16);
            Label1.TabIndex = 5;
            Label1.Text = "";
            Label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Label2
            // 
            Label2.Location = new Point(72, 56);
            Label2.Name = "Label2";
            Label2.Size = new Size(32, 16);
            Label2.TabIndex = 4;
            Label2.Text = "";
            Label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Frame2
            // 
            frameBrushShape.Controls.Add(optSquare);
            frameBrushShape.Controls.Add(optCircle);
            frameBrushShape.Location = new Point(16, 56);
            frameBrushShape.Name = "Frame2";
            frameBrushShape.Size = new Size(152, 80);
            frameBrushShape.TabIndex = 0;
            frameBrushShape.TabStop = false;
            frameBrushShape.Text = "";
            // 
            // Option1
            // 
            optSquare.Location = new Point(16, 48);
            optSquare.Name = "Option1";
            optSquare.Size = new Size(72, 24);
            optSquare.TabIndex = 1;
            optSquare.Text = "";
            // 
            // Option0
            // 
            optCircle.Checked = true;
            optCircle.Location = new Point(16, 24);
            optCircle.Name = "Option0";
            optCircle.Size = new Size(72, 24);
            optCircle.TabIndex = 0;
            optCircle.TabStop = true;
            optCircle.Text = "";
            optCircle.CheckedChanged += new EventHandler(optCircle_CheckedChanged);
            // 
            // cmdCancel
            // 
            cmdCancel.BackColor = SystemColors.Control;
            cmdCancel.Font = new Font(FontFamily.GenericSansSerif, 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            cmdCancel.ForeColor = Color.FromArgb(192, 0, 0);
            cmdCancel.Location = new Point(96, 344);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(72, 24);
            cmdCancel.TabIndex = 4;
            cmdCancel.Text = "";
            cmdCancel.UseVisualStyleBackColor = false;
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            // 
            // cmdOk
            // 
            cmdOk.BackColor = SystemColors.Control;
            cmdOk.Font = new Font(FontFamily.GenericSansSerif, 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            cmdOk.ForeColor = Color.Green;
            cmdOk.Location = new Point(16, 344);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(72, 24);
            cmdOk.TabIndex = 5;
            cmdOk.Text = "";
            cmdOk.UseVisualStyleBackColor = false;
            cmdOk.Click += new EventHandler(cmdOk_Click);
            // 
            // Label3
            // 
            Label3.ForeColor = Color.FromArgb(0, 0, 192);
            Label3.Location = new Point(8, 392);
            Label3.Name = "Label3";
            Label3.Size = new Size(64, 24);
            Label3.TabIndex = 17;
            Label3.Text = "";
            Label3.TextAlign = ContentAlignment.MiddleLeft;
            Label3.Visible = false;
            // 
            // Label4
            // 
            Label4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Label4.BackColor = Color.FromArgb(192, 192, 255);
            Label4.Font = new Font(FontFamily.GenericSansSerif, 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Label4.Location = new Point(16, 16);
            Label4.Name = "Label4";
            Label4.Size = new Size(554, 32);
            Label4.TabIndex = 18;
            Label4.Text = "";
            Label4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tL
            // 
            lineTop.Location = new Point(352, 240);
            lineTop.Name = "tL";
            lineTop.Size = new Size(16, 8);
            lineTop.TabIndex = 19;
            // 
            // bL
            // 
            lineBottom.Location = new Point(384, 240);
            lineBottom.Name = "bL";
            lineBottom.Size = new Size(32, 8);
            lineBottom.TabIndex = 20;
            // 
            // tRh
            // 
            lineLeft.Location = new Point(352, 256);
            lineLeft.Name = "tRh";
            lineLeft.Size = new Size(24, 8);
            lineLeft.TabIndex = 21;
            // 
            // tRv
            // 
            lineRight.Location = new Point(392, 256);
            lineRight.Name = "tRv";
            lineRight.Size = new Size(24, 16);
            lineRight.TabIndex = 22;
            // 
            // Label6
            // 
            lblInvert.Font = new Font(FontFamily.GenericSansSerif, 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblInvert.ForeColor = Color.Navy;
            lblInvert.Location = new Point(64, 248);
            lblInvert.Name = "Label6";
            lblInvert.Size = new Size(80, 24);
            lblInvert.TabIndex = 167;
            lblInvert.Text = "";
            lblInvert.TextAlign = ContentAlignment.MiddleLeft;
            lblInvert.MouseLeave += new EventHandler(lblInvert_MouseLeave);
            lblInvert.Click += new EventHandler(lblInvert_Click);
            lblInvert.MouseEnter += new EventHandler(lblInvert_MouseEnter);
            // 
            // cmdInvert
            // 
            cmdInvert.BackColor = SystemColors.Control;
            cmdInvert.Font = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            cmdInvert.Image = (Image)resources.GetObject("cmdInvert.Image");
            cmdInvert.Location = new Point(24, 248);
            cmdInvert.Name = "cmdInvert";
            cmdInvert.Size = new Size(32, 28);
            cmdInvert.TabIndex = 2;
            cmdInvert.TextAlign = ContentAlignment.TopCenter;
            cmdInvert.UseVisualStyleBackColor = false;
            cmdInvert.MouseLeave += new EventHandler(cmdInvert_MouseLeave);
            cmdInvert.Click += new EventHandler(cmdInvert_Click);
            cmdInvert.MouseEnter += new EventHandler(cmdInvert_MouseEnter);
            // 
            // invertHighlight
            // 
            invertHighlight.BackColor = Color.FromArgb(128, 128, 255);
            invertHighlight.Location = new Point(16, 240);
            invertHighlight.Name = "invertHighlight";
            invertHighlight.Size = new Size(44, 36);
            invertHighlight.TabIndex = 168;
            // 
            // Label7
            // 
            lblReset.Font = new Font(FontFamily.GenericSansSerif, 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblReset.ForeColor = Color.Maroon;
            lblReset.Location = new Point(64, 296);
            lblReset.Name = "Label7";
            lblReset.Size = new Size(80, 24);
            lblReset.TabIndex = 170;
            lblReset.Text = "";
            lblReset.TextAlign = ContentAlignment.MiddleLeft;
            lblReset.MouseLeave += new EventHandler(lblReset_MouseLeave);
            lblReset.Click += new EventHandler(lblReset_Click);
            lblReset.MouseEnter += new EventHandler(lblReset_MouseEnter);
            // 
            // cmdReset
            // 
            cmdReset.BackColor = SystemColors.Control;
            cmdReset.Font = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            cmdReset.Image = (Image)resources.GetObject("cmdReset.Image");
            cmdReset.ImageAlign = ContentAlignment.MiddleRight;
            cmdReset.Location = new Point(24, 296);
            cmdReset.Name = "cmdReset";
            cmdReset.Size = new Size(32, 28);
            cmdReset.TabIndex = 3;
            cmdReset.TextAlign = ContentAlignment.TopCenter;
            cmdReset.UseVisualStyleBackColor = false;
            cmdReset.MouseLeave += new EventHandler(cmdReset_MouseLeave);
            cmdReset.Click += new EventHandler(cmdReset_Click);
            cmdReset.MouseDown += new MouseEventHandler(cmdReset_MouseDown);
            cmdReset.MouseEnter += new EventHandler(cmdReset_MouseEnter);
            // 
            // resetHighlight
            // 
            resetHighlight.BackColor = Color.FromArgb(255, 128, 128);
            resetHighlight.Location = new Point(16, 288);
            resetHighlight.Name = "resetHighlight";
            resetHighlight.Size = new Size(44, 36);
            resetHighlight.TabIndex = 171;
            // 
            // FrmMask
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(586, 392);
            this.Controls.Add(lblReset);
            this.Controls.Add(cmdReset);
            this.Controls.Add(resetHighlight);
            this.Controls.Add(lblInvert);
            this.Controls.Add(cmdInvert);
            this.Controls.Add(invertHighlight);
            this.Controls.Add(lineRight);
            this.Controls.Add(lineLeft);
            this.Controls.Add(lineBottom);
            this.Controls.Add(lineTop);
            this.Controls.Add(Label4);
            this.Controls.Add(Label3);
            this.Controls.Add(cmdOk);
            this.Controls.Add(cmdCancel);
            this.Controls.Add(frameBrushShape);
            this.Controls.Add(frameBrushSize);
            this.Controls.Add(cmdInvertMask);
            this.Controls.Add(cmdAbout);
            this.Controls.Add(cmdLoad);
            this.Controls.Add(pictureMask);
            this.Controls.Add(cmdResetMask);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimizeBox = false;
            this.Name = "FrmMask";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "";
            this.WindowState = FormWindowState.Maximized;
            this.Resize += new EventHandler(FrmMask_Resize);
            ((ISupportInitialize)trackBrushSize).EndInit();
            frameBrushSize.ResumeLayout(false);
            frameBrushSize.PerformLayout();
            frameBrushShape.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        void cmdLoad_Click(object sender, EventArgs e)
        {
            Bitmap bmp = new Bitmap("test.bmp");
            SetBmp(bmp);
            pictureMask.Invalidate();
            pictureMask.Refresh();
        }

        /// <summary>
        /// Skips drawing until the scaled image, mask and hatch exist, which is the case only after
        /// the first sizing.
        /// </summary>
        void pictureMask_Paint(object sender, PaintEventArgs e)
        {
            if (BmpScaled == null || MaskBool == null || hatchValues == null)
            {
                return;
            }

            Rectangle destRect;
            Rectangle srcRect;
            // A clip smaller than the box means a partial invalidate; the area drawn is cut down
            // to the image and to the last modified rectangle, and the flag is cleared so that
            // rectangle limits only one paint.
            if (e.ClipRectangle.Width != pictureMask.Width || e.ClipRectangle.Height != pictureMask.Height)
            {                                                               // only a part has to be redrawn
                destRect = e.ClipRectangle;
                destRect.Intersect(ImgRect);
                if (hasModifiedRect)
                {
                    destRect.Intersect(modifiedRect);
                    hasModifiedRect = false;
                }
                // Source and destination are the same because the image starts at the picture box
                // origin.
                srcRect = destRect;
            }
            else
            {
                destRect = ImgRect;
                srcRect = new Rectangle(0, 0, W, H);
            }
            e.Graphics.DrawImage(BmpArea, destRect, srcRect, GraphicsUnit.Pixel);
        }

        void trackBrushSize_Scroll(object sender, EventArgs e)
        {
            UpdateBrushSize();
        }

        /// <summary>
        /// Clicks outside the image area are ignored and do not start painting.
        /// </summary>
        void pictureMask_MouseDown(object sender, MouseEventArgs e)
        {
            if (!ImgRect.Contains(e.X, e.Y))
            {
                return;
            }

            // Converts picture box coordinates to image coordinates; with a zero ImgRect offset
            // these are equal.
            int x = e.X - ImgRect.Left;
            int y = e.Y - ImgRect.Top;
            painting = true;
            PaintBrush(x, y);
            // Painting drops the fixed resize source, so the next resize resamples from the mask
            // just painted.
            MaskBoolOld = null;

            // Rectangle spanning the whole brush square (2 * _brushRadius + 1 on each side) in
            // picture box coordinates, clipped to the image; it is invalidated only when
            // PaintBrush reports no modified area.
            Rectangle brushRect = new Rectangle(ImgRect.Left + x - _brushRadius, ImgRect.Top + y - _brushRadius, 2 * _brushRadius + 1, 2 * _brushRadius + 1);
            brushRect.Intersect(ImgRect);
            // Only the changed pixels are redrawn when there are any; otherwise the brush square
            // is refreshed.
            if (hasModifiedRect)
            {
                pictureMask.Invalidate(modifiedRect);
                pictureMask.Update();
            }
            else
            {
                pictureMask.Invalidate(brushRect);
                pictureMask.Update();
            }
            pictureMask.Update();
        }

        /// <summary>
        /// Paints only while the button pressed on the image is still held and the pointer stays
        /// inside the image.
        /// </summary>
        void pictureMask_MouseMove(object sender, MouseEventArgs e)
        {
            if (BmpScaled == null || !painting)
            {
                return;
            }
            if (!ImgRect.Contains(e.X, e.Y))
            {
                return;
            }

            int x = e.X - ImgRect.Left;
            int y = e.Y - ImgRect.Top;

            // Built from picture box coordinates and clipped to the image; used only when
            // PaintBrush reports no newly set pixel.
            Rectangle brushRect = new Rectangle(e.X - _brushRadius, e.Y - _brushRadius, _brushRadius * 2 + 1, _brushRadius * 2 + 1);
            brushRect.Intersect(ImgRect);
            PaintBrush(x, y);
            if (hasModifiedRect)
            {
                pictureMask.Invalidate(modifiedRect);
                pictureMask.Update();
            }
            else
            {
                pictureMask.Invalidate(brushRect);
                pictureMask.Update();
            }
            MaskBoolOld = null;
        }

        /// <summary>
        /// Leaving the box ends the stroke, so moving back in with the button still held does not
        /// paint until a new mouse down.
        /// </summary>
        void pictureMask_MouseLeave(object sender, EventArgs e)
        {
            painting = false;
        }

        void pictureMask_MouseUp(object sender, MouseEventArgs e)
        {
            painting = false;
        }

        void cmdAbout_Click(object sender, EventArgs e)
        {
        }

        void cmdResetMask_Click(object sender, EventArgs e)
        {
            ClearSelection();
        }

        void cmdInvertMask_Click(object sender, EventArgs e)
        {
            InvertSelection();
        }

        void optCircle_CheckedChanged(object sender, EventArgs e)
        {
            UpdateBrushShape();
        }

        /// <summary>
        /// Closes with _ok still false, so the caller can tell the selection was not accepted.
        /// </summary>
        void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sets the flag before closing so isOk reports true once the form has closed.
        /// </summary>
        void cmdOk_Click(object sender, EventArgs e)
        {
            _ok = true;
            Close();
        }

        /// <summary>
        /// The first call, with no scaled bitmap yet, builds everything from scratch; later calls
        /// rebuild at the new size and resample the mask.
        /// </summary>
        void FrmMask_Resize(object sender, EventArgs e)
        {
            if (BmpScaled == null)
            {                                                               // first sizing of the form
                SaveMarginsForResize();
                UpdateVariablesForResize_WH();
                BmpScaled = new Bitmap(BmpRaw, W, H);
                BmpArea = new Bitmap(BmpRaw, W, H);
                // A mask handed to the constructor is resampled to the first size; without one,
                // both arrays start all false.
                if (MaskBoolOld == null)
                {
                    MaskBoolOld = new bool[W, H];
                    MaskBool = new bool[W, H];
                }
                else
                {
                    MaskBool = ResizeBoolArray2d(MaskBoolOld, W, H);
                }
                // hatchValues is still null here, so UpdateMixMask builds it at this size, while
                // oldImgMaxW stays 0.
                UpdateMixMask();
                ShiftPictureBox();
                PlaceFormElements();
                // This redraw also clears MaskBoolOld, so later resizes resample from the current
                // MaskBool.
                RedrawMaskedImage();
                UpdateLineSizes();
                UpdateBrushSize();
                return;
            }

            // W and H are recomputed first, because every step after it builds arrays and bitmaps
            // at the new size.
            UpdateVariablesForResize_WH();
            // Has to run before UpdateMixMask, which reads hatchValues for every pixel of the new
            // size.
            UpdateOldMaxWH();
            BmpScaled = new Bitmap(BmpRaw, W, H);
            BmpArea = new Bitmap(BmpRaw, W, H);
            UpdateMixMask();
            // Has to come before RedrawMaskedImage, which indexes MaskBool with the new W and H.
            ResizeMaskToWH();
            ShiftPictureBox();
            PlaceFormElements();
            // The redraw drops the fixed source, which the next resize still needs.
            bool[,] source = MaskBoolOld;
            RedrawMaskedImage();
            MaskBoolOld = source;
            UpdateLineSizes();
            // The radius depends on the shorter image side, so it is recomputed after every size
            // change.
            UpdateBrushSize();
        }

        void cmdInvert_Click(object sender, EventArgs e)
        {
            InvertSelection();
        }

        void cmdInvert_MouseEnter(object sender, EventArgs e)
        {
            HighlightInvert(true);
        }

        void cmdInvert_MouseLeave(object sender, EventArgs e)
        {
            HighlightInvert(false);
        }

        void cmdReset_MouseDown(object sender, MouseEventArgs e)
        {
        }

        void cmdReset_MouseEnter(object sender, EventArgs e)
        {
            HighlightReset(true);
        }

        void cmdReset_MouseLeave(object sender, EventArgs e)
        {
            HighlightReset(false);
        }

        void lblInvert_Click(object sender, EventArgs e)
        {
            InvertSelection();
        }

        void lblReset_Click(object sender, EventArgs e)
        {
            ClearSelection();
        }

        void cmdReset_Click(object sender, EventArgs e)
        {
            ClearSelection();
        }

        void lblInvert_MouseEnter(object sender, EventArgs e)
        {
            HighlightInvert(true);
        }

        void lblInvert_MouseLeave(object sender, EventArgs e)
        {
            HighlightInvert(false);
        }

        void lblReset_MouseEnter(object sender, EventArgs e)
        {
            HighlightReset(true);
        }

        void lblReset_MouseLeave(object sender, EventArgs e)
        {
            HighlightReset(false);
        }

        /// <summary>
        /// circle gives round column heights in UpdateLineSizes and square gives equal heights for
        /// every column.
        /// </summary>
        public enum MaskBrushShape
        {
            circle = 0,
            square = 1,
        }
    }
}
