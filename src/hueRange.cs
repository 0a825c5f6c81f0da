/*
 * Draws a horizontal hue strip and lays markers over it for a band of hues around the centre hue.
 * The constructor fills a per-degree colour table, paints the strip into colRangeBmp and copies it
 * with markers into markedBmp. setRangeVals repaints the strip only when the centre hue changes
 * and redraws the markers on any change. getFinalBmp hands the marked strip to the caller, adding
 * a red line at lineToShow on a copy when that value is not negative. All drawing state lives in
 * the fields, so setRangeVals or setLineToShow must run before getFinalBmp for new values to show.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Imaging;

namespace SelectiveColorAdjust {
    /// <summary>
    /// Renders a strip w by h pixels wide and high whose horizontal axis spans 360 degrees of hue,
    /// with the current hue, centreHue, at the centre column.
    /// </summary>
    public class hueRange {

        /// <summary>
        /// Strip size in pixels; both bitmaps and the pixel array use it, and marker columns are
        /// scaled by w / 360.
        /// </summary>
        int w;
        int h;

        /// <summary>
        /// Colour table: the first index is the channel 0 to 2, in the order written into the pixel
        /// array, and the second is a hue in whole degrees.
        /// </summary>
        byte[,] colWheel;
        /// <summary>
        /// All in degrees. range and transition start at 0, so the first markers drawn by the
        /// constructor all fall on the centre column.
        /// </summary>
        double centreHue, range, transition;

        /// <summary>
        /// Strip without markers; it is rebuilt in place only when centreHue changes.
        /// </summary>
        Bitmap colRangeBmp;
        /// <summary>
        /// Copy of the strip with markers; a new bitmap is made on every marker redraw.
        /// </summary>
        Bitmap markedBmp;

        /// <summary>
        /// Hue of the red line drawn by getFinalBmp; any negative value means no line, and -100 is
        /// the value used for that.
        /// </summary>
        double lineToShow;
        Color lineColor;

        /// <summary>
        /// The three build steps run in this order because each reads what the one before it made:
        /// the table, then the strip, then its marked copy.
        /// </summary>
        public hueRange(int newW, int newH) {
            lineToShow = -100;
            lineColor = Color.Green;

            w = newW;
            h = newH;
            // The strip bitmap must exist before calcColRange writes into it. The first strip is
            // built with centreHue at its default of 0.
            colRangeBmp = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            ensureColWheel();
            calcColRange();
            OverlayMarkingShapes();
        }

        /// <summary>
        /// Fills colWheel with a fixed table; it must run before calcColRange, which indexes it
        /// once per column.
        /// </summary>
        private void ensureColWheel() {
            colorConvert conv = new colorConvert();
            byte[,] wheel = new byte[,] {{246, 246, 247, 248, 249, 249, 250, 250, 251, 251, 251, 251, 252, 252, 253, 254, 254, 254, 254, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 254, 254, 253, 252, 250, 249, 248, 246, 244, 243, 241, 240, 238, 237, 235, 234, 232, 230, 229, 228, 226, 225, 224, 222, 221, 219, 218, 217, 216, 214, 213, 212, 211, 209, 208, 207, 206, 204, 203, 202, 201, 200, 199, 197, 196, 195, 194, 192, 191, 190, 189, 187, 186, 185, 184, 182, 181, 180, 179, 177, 176, 174, 173, 172, 171, 169, 167, 166, 165, 163, 162, 160, 158, 157, 155, 153, 151, 150, 148, 146, 144, 142, 140, 138, 136, 134, 132, 129, 127, 125, 123, 120, 118, 115, 113, 110, 107, 105, 102, 99, 96, 94, 92, 89, 86, 84, 81, 79, 76, 74, 72, 69, 68, 65, 63, 62, 59, 58, 57, 55, 53, 52, 50, 49, 48, 47, 46, 45, 44, 43, 42, 41, 40, 39, 39, 38, 37, 36, 36, 36, 35, 35, 34, 33, 33, 33, 32, 32, 32, 31, 31, 31, 31, 30, 30, 30, 29, 29, 29, 29, 29, 29,
28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 29, 29, 29, 29, 30, 30, 30, 30, 30, 31, 31, 31, 32, 32, 32, 33, 33, 33, 34, 34, 34, 35, 35, 36, 36, 37, 38, 39, 40, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 50, 52, 53, 54, 56, 58, 59, 60, 62, 64, 66, 68, 69, 71, 73, 76, 78, 80, 82, 85, 88, 90, 93, 96, 99, 102, 106, 109, 113, 117, 121, 125, 129, 133, 137, 141, 144, 148, 152, 156, 159, 163, 167, 170, 174, 177, 180, 184, 186, 190, 192, 195, 199, 201, 204, 206, 209, 212, 214, 217, 219, 222, 224, 226, 229, 231, 234, 236, 238, 241, 243, 245, 247, 249, 252, 254, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255},
{42, 42, 43, 43, 44, 44, 45, 45, 46, 46, 47, 47, 48, 48, 49, 50, 51, 52, 52, 53, 54, 54, 55, 56, 57, 58, 59, 61, 62, 63, 64, 65, 67, 68, 70, 72, 73, 75, 77, 79, 81, 84, 86, 89, 92, 94, 97, 100, 102, 105, 108, 110, 113, 115, 117, 120, 122, 124, 126, 128, 130, 131, 133, 135, 136, 138, 140, 141, 143, 144, 145, 147, 148, 149, 150, 152, 153, 154, 155, 157, 158, 159, 160, 161, 162, 163, 164, 165, 166, 168, 168, 169, 170, 172, 173, 174, 175, 176, 177, 178, 179, 180, 181, 182, 183, 184, 185, 186, 187, 188, 189, 190, 191, 192, 193, 194, 195, 196, 198, 199, 200, 201, 202, 203, 205, 206, 207, 208, 209, 210, 211, 212, 214, 215, 215, 217, 218, 219, 220, 221, 221, 223, 224, 224, 225, 226, 226, 227, 227, 228, 228, 228, 228, 229, 229, 229, 229, 229, 228, 228, 228, 228, 228, 227, 227, 226, 226, 226, 225, 225, 224, 223, 223, 222, 222, 221, 221, 220, 219, 219, 219, 218, 217, 217, 216, 215, 215, 214, 214, 213, 213, 212, 211, 210, 210, 209, 208, 208, 207, 206, 206, 205, 205, 204, 203, 203, 202, 201, 201, 200,
200, 199, 199, 198, 197, 197, 196, 195, 194, 194, 193, 192, 192, 191, 190, 190, 189, 188, 187, 187, 186, 185, 184, 184, 183, 182, 181, 180, 179, 179, 178, 177, 176, 175, 174, 174, 173, 172, 171, 170, 169, 168, 167, 166, 165, 164, 163, 161, 160, 159, 158, 156, 155, 153, 151, 150, 148, 147, 145, 143, 141, 140, 138, 136, 135, 133, 131, 129, 127, 125, 123, 121, 119, 117, 115, 113, 111, 109, 107, 104, 102, 100, 98, 95, 93, 90, 88, 86, 83, 81, 78, 76, 73, 70, 68, 66, 64, 61, 59, 57, 55, 54, 52, 50, 49, 47, 46, 45, 43, 42, 42, 41, 40, 39, 38, 38, 37, 36, 36, 35, 35, 34, 34, 34, 34, 33, 33, 33, 33, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 32, 33, 33, 34, 34, 35, 35, 36, 37, 38, 39},
{144, 142, 140, 138, 136, 133, 131, 129, 127, 125, 122, 120, 118, 115, 113, 111, 109, 106, 104, 101, 99, 96, 94, 91, 89, 86, 83, 81, 78, 75, 73, 70, 67, 64, 61, 58, 55, 53, 49, 46, 43, 40, 37, 34, 31, 28, 26, 23, 22, 20, 18, 17, 15, 14, 13, 12, 11, 11, 10, 10, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 10, 10, 10, 10, 11, 11, 12, 12, 12, 13, 13, 13, 14, 15, 15, 15, 16, 16, 17, 18, 18, 18, 19, 20, 20, 21, 22, 23, 23, 24, 25, 26, 27, 28, 29, 30, 30, 31, 32, 34, 35, 36, 37, 38, 39, 41, 43, 44, 46, 47, 49, 51, 52, 54, 55, 58, 60, 62, 64, 66, 69, 71, 74, 76, 79, 82, 85, 88, 91, 94, 97, 100, 103, 106, 109, 113, 116, 119, 122, 125, 129, 132, 135, 138, 140, 143, 146, 149, 151, 154, 156, 159, 161, 163, 165, 167, 169, 172, 173, 175, 177, 179, 181, 183, 184, 186, 187, 189, 190, 192, 193, 195, 196, 197, 198, 200, 201, 202, 203, 205, 206, 207, 208,
209, 210, 211, 212, 212, 214, 214, 215, 216, 217, 218, 219, 220, 221, 222, 223, 223, 224, 225, 226, 227, 227, 228, 228, 229, 230, 231, 232, 233, 233, 234, 234, 235, 236, 237, 237, 238, 238, 239, 240, 240, 241, 242, 242, 243, 244, 244, 245, 246, 246, 247, 247, 248, 249, 249, 250, 251, 251, 252, 253, 253, 253, 254, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 253, 251, 250, 249, 247, 245, 243, 242, 240, 238, 237, 234, 233, 231, 229, 228, 226, 224, 223, 221, 219, 218, 216, 214, 212, 211, 209, 207, 206, 204, 203, 201, 199, 198, 197, 195, 194, 192, 191, 189, 188, 186, 185, 183, 182, 179, 176, 173, 171, 168, 165, 162, 159, 157, 154, 151, 149}};

            this.colWheel = wheel;
        }

        /// <summary>
        /// Column x shows hue centreHue - 180 + 360 * x / w, wrapped back into 0..360. Example:
        /// centreHue = 90 and w = 360 give -90, wrapped to 270, at x = 0, and give 90, the centre,
        /// at x = 180.
        /// </summary>
        private void calcColRange() {
            // The left edge is half a turn before the centre, so the centre hue lands at column w
            // / 2.
            double firstHue = centreHue - 180;
            byte[,,] pixels = new byte[3, w, h];

            for (int x = 0; x < w; x++) {
                // Casting x to double keeps the fraction; integer division would give 0 for every
                // x below w.
                double hue = firstHue + 360 * ((double)x / w);

                // hue lies between centreHue - 180 and centreHue + 180, so with centreHue within 0
                // to 360 one wrap in each direction brings it back into 0 to 360.
                if (hue < 0) {
                    hue = hue + 360;
                }

                if (hue > 360) {
                    hue = hue - 360;
                }

                // Convert.ToInt32 rounds the hue to the nearest whole degree, with ties to even,
                // to pick the table column; only row 0 is looked up, and the loop below copies it
                // down.
                for (int ch = 0; ch < 3; ch++) {
                    pixels[ch, x, 0] = colWheel[ch, Convert.ToInt32(hue)];
                }

                // Every row of a column gets the same colour, so the strip changes only from left
                // to right.
                for (int y = 0; y < h; y++) {
                    for (int ch = 0; ch < 3; ch++) {
                        pixels[ch, x, y] = pixels[ch, x, 0];
                    }
                }
            }

            // Writes the channel-first array into colRangeBmp, which the constructor made with the
            // same w and h.
            imgUtil.set24ImgPixels(pixels, this.colRangeBmp);
        }

        /// <summary>
        /// Doubles are compared exactly, so any difference counts as a change. The strip depends
        /// only on centreHue and is rebuilt only for a hue change, while the markers are redrawn
        /// after any change, a hue change included, because markedBmp is copied from the rebuilt
        /// strip.
        /// </summary>
        public void setRangeVals(double newHue, double newRange, double newTrans) {
            bool hueChg = !(newHue == centreHue);
            bool otherChg = (!(newRange == range) || !(newTrans == transition));

            centreHue = newHue;
            range = newRange;
            transition = newTrans;

            if (hueChg) {
                this.calcColRange();
            }
            if ((otherChg | hueChg)) {
                this.OverlayMarkingShapes();
            }
        }

        /// <summary>
        /// Markers are placed relative to 180 because the strip is always centred on centreHue. The
        /// inner pair at 180 ± range bounds the fully affected band; the outer pair at 180 ± (range
        /// + transition) bounds the fading edges. Example: range = 30, transition = 20 and w = 360
        /// give x = 130, 150, 210 and 230.
        /// </summary>
        private void OverlayMarkingShapes() {
            double fullTurn = 360;
            double[] lines = new double[] { 180 - range - transition, 180 - range, 180 + range, 180 + range + transition };

            int posX;
            double widthF = Convert.ToDouble(w);
            double heightF = Convert.ToDouble(h);

            // A 2-pixel pen straddles its line by one pixel each side, so offset and bottom keep
            // the top and bottom strokes inside the bitmap.
            int lineWidth = 2;
            int offset = lineWidth / 2;
            int bottom = h - offset;

            // Convert.ToInt32 rounds each marker position to the nearest column. The outer points
            // sit only on the bottom edge and the inner points on both edges, which gives a
            // trapezoid wider at the bottom.
            posX = Convert.ToInt32(lines[0] / fullTurn * widthF);
            Point outerLeft = new Point(posX, bottom);

            posX = Convert.ToInt32(lines[3] / fullTurn * widthF);
            Point outerRight = new Point(posX, bottom);

            posX = Convert.ToInt32(lines[1] / fullTurn * widthF);
            Point innerLeftTop = new Point(posX, offset);
            Point innerLeftBottom = new Point(posX, bottom);

            posX = Convert.ToInt32(lines[2] / fullTurn * widthF);
            Point innerRightTop = new Point(posX, offset);
            Point innerRightBottom = new Point(posX, bottom);

            Pen pen = new Pen(lineColor, lineWidth);
            // Markings go onto a clone so colRangeBmp stays unmarked and can be marked again when
            // the values change.
            // A 32-bpp copy: Mono's PictureBox does not paint a 24-bpp image that exactly fills it.
            markedBmp = new Bitmap(colRangeBmp);
            Graphics graphics = Graphics.FromImage(markedBmp);
            // Two strokes run along the bottom from each outer point to its inner one, then two
            // slopes run from each outer point up to the inner top.
            graphics.DrawLine(pen, outerLeft, innerLeftBottom);
            graphics.DrawLine(pen, outerRight, innerRightBottom);
            graphics.DrawLine(pen, outerRight, innerRightTop);
            graphics.DrawLine(pen, outerLeft, innerLeftTop);

            // The rectangle spans the full band from the inner left to the inner right column; its
            // top is at offset and its height of h - lineWidth puts its lower edge at bottom.
            Rectangle rect = new Rectangle(innerLeftTop.X, innerRightTop.Y, innerRightTop.X - innerLeftTop.X, h - lineWidth);
            graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);

            // The hatch has a transparent background, so the strip colours still show between the
            // dots.
            Brush hatchBrush = new HatchBrush(HatchStyle.DottedDiamond, lineColor, Color.Transparent);
            // The path traces the trapezoid: along the bottom from outer left to outer right, up
            // to the inner right top, across the top, and back down to outer left.
            GraphicsPath path = new GraphicsPath();
            path.AddLine(outerLeft.X, outerLeft.Y, outerRight.X, outerRight.Y);
            path.AddLine(outerRight.X, outerRight.Y, innerRightTop.X, innerRightTop.Y);
            path.AddLine(innerRightTop.X, innerRightTop.Y, innerLeftTop.X, innerLeftTop.Y);
            path.AddLine(innerLeftTop.X, innerLeftTop.Y, outerLeft.X, outerLeft.Y);
            graphics.FillPath(hatchBrush, path);

            // Releases the drawing objects made here; markedBmp is kept because getFinalBmp reads
            // it.
            graphics.Dispose();
            pen.Dispose();
            hatchBrush.Dispose();
            path.Dispose();
        }

        /// <summary>
        /// With no highlight line this returns markedBmp itself, shared with this object; otherwise
        /// a new bitmap.
        /// </summary>
        public Bitmap getFinalBmp() {
            if (lineToShow >= 0) {
                // Drawing on a clone keeps the red line out of markedBmp, so the next call, with
                // another line or none, starts from the clean markers.
                Bitmap finalBmp = markedBmp.Clone() as Bitmap;
                Graphics graphics = Graphics.FromImage(finalBmp);
                Pen pen = new Pen(Color.Red, 3);

                // Converts an absolute hue to a fraction of the strip width with centreHue at 0.5.
                // Example: lineToShow = 300 and centreHue = 90 give 390 / 360, about 1.083, wrapped to
                // 0.083, which is x = 30 when w = 360.
                double pos = lineToShow + 180 - centreHue;
                pos = pos / 360.0;
                // With lineToShow and centreHue both within 0 to 360, pos lies between -0.5 and
                // 1.5, so one step in each direction brings it back into 0 to 1.
                if (pos > 1) {
                    pos--;
                }
                if (pos < 0) {
                    pos++;
                }
                int posInt = Convert.ToInt32(pos * w);
                // The line spans the full height, from row 0 to the last row.
                int yMax = markedBmp.Height - 1;

                Point start = new Point(posInt, 0);
                Point end = new Point(posInt, yMax);

                graphics.DrawLine(pen, start, end);
                graphics.Dispose();
                pen.Dispose();

                return finalBmp;
            } else {
                return markedBmp;
            }
        }

        /// <summary>
        /// Takes an absolute hue in degrees; the stored value is used only when getFinalBmp next
        /// runs.
        /// </summary>
        public void setLineToShow(double newVal) {
            lineToShow = newVal;
        }

        /// <summary>
        /// Restores the constructor's negative value, which getFinalBmp treats as no line.
        /// </summary>
        public void setLineToShowNone() {
            lineToShow = -100;
        }
    }
}
