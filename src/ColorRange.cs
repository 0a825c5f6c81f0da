/*
 * Draws a horizontal ramp bitmap for either an L* range or a C* range and overlays a green hatched
 * trapezoid that marks a selected range, plus an optional red vertical marker. The constructor
 * renders the ramp into baseBmp once: a gray lightness ramp, or four chroma bands at fixed hues.
 * setRangeVals copies baseBmp into rangeBmp and draws the trapezoid there. getFinalBmp returns
 * rangeBmp, or a clone of it carrying the marker, so setRangeVals must run before getFinalBmp.
 * Every horizontal position is the value divided by maxVal times the width, and maxVal is 150 for
 * chroma and 100 otherwise.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace SelectiveColorAdjust
{

    public class ColorRange
    {
        private int width;
        private int height;
        private rangeType type;
        private double hue; // constant hue for 2D region
        private double maxVal;
        private double maxChroma;    // richer C for variable lightness shots
        private System.Drawing.Bitmap baseBmp;
        private System.Drawing.Bitmap rangeBmp;
        private bool isChroma;
        /// <summary>
        /// Indexes 0 and 3 give the bottom corners and indexes 1 and 2 give the top corners of the
        /// trapezoid, in the same units as maxVal; the array is kept by reference.
        /// </summary>
        private double[] rangeVals; // l, c, l, c only!
        /// <summary>
        /// Any negative value hides the marker, because getFinalBmp draws it only when the value is
        /// zero or more.
        /// </summary>
        private double lineVal;    // line set to -100.0 for not showing the marker
        /// <summary>
        /// Shared by every instance and set by the static constructor; it colours both the outline
        /// and the hatch.
        /// </summary>
        public static Color rangeColor;

        public ColorRange(rangeType newRangeType, int newW, int newH)
        {
            maxVal = 100.0;
            maxChroma = 150.0;
            lineVal = -100.0;
            width = newW;
            height = newH;
            type = newRangeType;
            // Chroma positions scale against 150, so a C* of 75 lands at mid-width, while L*
            // positions scale against 100.
            if (type == rangeType.c_star)
                maxVal = maxChroma;
            else
                maxVal = 100.0;
            baseBmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            isChroma = newRangeType == rangeType.c_star;
            // A chroma range gets only the four hue bands and returns early, so the lightness ramp
            // is drawn only for the other range types.
            if (isChroma)
            {
                drawChromaRamps();
                return;
            }

            drawLightnessRamp();
        }

        /// <summary>
        /// Each column i gets its own L*, computed once for row 0 and then copied down every row,
        /// which yields vertical stripes. C* is 0, so the hue has no effect and every column is a
        /// neutral gray. With a width of 200, column 100 gets L* = 100/200 × 100.499 ≈ 50.25.
        /// </summary>
        private void drawLightnessRamp()
        {
            // The buffer is indexed as [channel, x, y].
            byte[,,] pixels = new byte[3, width, height];
            colorConvert converter = new colorConvert();
            //l, c, h
            double[] lch = new double[3];
            lch[2] = this.hue;
            lch[0] = 50.0;
            lch[1] = 0.0;
            double w = width;
            for (int i = 0; i < width; i++)
            {
                // Through the constructor this method runs only when isChroma is false, so the
                // else branch is the one that sets L*.
                if (this.isChroma)
                {
                    lch[1] = i / w * (this.maxChroma + 0.499);
                }
                else
                {
                    lch[0] = i / w * (100.0 + 0.499);
                }
                converter.setLchToGetRgbFrom(lch[0], lch[1], lch[2]);
                converter.calcRgb();
                // calcRgb yields values from 0 to 255, so Convert.ToByte always fits; it rounds
                // halves to even.
                pixels[0, i, 0] = Convert.ToByte(converter.getRout());
                pixels[1, i, 0] = Convert.ToByte(converter.getGout());
                pixels[2, i, 0] = Convert.ToByte(converter.getBout());
                for (int j = 0; j < height; j++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        pixels[k, i, j] = pixels[k, i, 0];
                    }
                }
            }
            imgUtil.set24ImgPixels(pixels, this.baseBmp);
        }

        /// <summary>
        /// Splits the height into four horizontal bands with hues 30, 120, 210 and 300 at L* 50,
        /// and ramps C* from 0 up to about 150.5 across the width. For a height of 10, the band
        /// starts are 0, 2, 5 and 8, because Convert.ToInt32 rounds 2.5 to 2 and 7.5 to 8.
        /// </summary>
        private void drawChromaRamps()
        {
            byte[,,] pixels = new byte[3, this.width, this.height];
            colorConvert converter = new colorConvert();
            //l, c, h
            double[] lch = new double[3];
            lch[2] = this.hue;
            lch[0] = 50.0;
            lch[1] = 0.0;
            double[] hues = new double[4];
            hues[0] = 30.0;
            hues[1] = 120.0;
            hues[2] = 210.0;
            hues[3] = 300.0;
            double w = this.width;
            double h = this.height;
            int[] bands = new int[5];
            for (int i = 0; i < 4; i++)
            {
                bands[i] = Convert.ToInt32(h * i / 4);
            }
            // The last boundary is the full height, so the bottom band reaches the last row
            // whatever the rounding of the others.
            bands[4] = this.height;
            for (int j = 0; j < 4; j++)
            {
                for (int k = 0; k < this.width; k++)
                {
                    lch[1] = k / w * (this.maxChroma + 0.499);
                    converter.setLchToGetRgbFrom(lch[0], lch[1], hues[j]);
                    converter.calcRgb();
                    pixels[0, k, bands[j]] = Convert.ToByte(converter.getRout());
                    pixels[1, k, bands[j]] = Convert.ToByte(converter.getGout());
                    pixels[2, k, bands[j]] = Convert.ToByte(converter.getBout());
                    // The first row of the band was just written at bands[j], and the copy then
                    // fills the band down to the next boundary.
                    for (int l = bands[j]; l < bands[j + 1]; l++)
                    {
                        for (int m = 0; m < 3; m++)
                        {
                            pixels[m, k, l] = pixels[m, k, bands[j]];
                        }
                    }
                }
            }
            imgUtil.set24ImgPixels(pixels, this.baseBmp);
        }

        /// <summary>
        /// Needs at least four values. With a width of 200 on a lightness range and values {20, 40,
        /// 60, 80}, the x positions are 40, 80, 120 and 160. Bottom points sit at height−1 and top
        /// points at y = 1, half the pen width, so the 2-pixel strokes stay inside the image. Each
        /// call replaces rangeBmp with a fresh copy of baseBmp, so earlier overlays do not
        /// accumulate.
        /// </summary>
        public void setRangeVals(double[] newRangeVals)
        {
            this.rangeVals = newRangeVals;
            int x = 0;
            double w = this.width;
            int lineWidth = 2;
            int halfWidth = lineWidth / 2;
            int y = this.height - halfWidth;
            x = Convert.ToInt32(this.rangeVals[0] / this.maxVal * w);
            Point bottom0 = new Point(x, y);
            x = Convert.ToInt32(this.rangeVals[3] / this.maxVal * w);
            Point bottom3 = new Point(x, y);
            x = Convert.ToInt32(this.rangeVals[1] / this.maxVal * w);
            Point top1 = new Point(x, halfWidth);
            Point bottom1 = new Point(x, y);
            x = Convert.ToInt32(this.rangeVals[2] / this.maxVal * w);
            Point top2 = new Point(x, halfWidth);
            Point bottom2 = new Point(x, y);
            Pen pen = new Pen(rangeColor, 2f);
            // The overlay is drawn on a copy so baseBmp stays clean for the next call.
            // A 32-bpp copy: Mono's PictureBox does not paint a 24-bpp image that exactly fills it.
            this.rangeBmp = new Bitmap(this.baseBmp);
            Graphics graphics = Graphics.FromImage(this.rangeBmp);
            // The first two lines run along the bottom edge from the outer corners to the inner
            // ones, and the next two are the slanted sides.
            graphics.DrawLine(pen, bottom0, bottom1);
            graphics.DrawLine(pen, bottom3, bottom2);
            graphics.DrawLine(pen, bottom3, top2);
            graphics.DrawLine(pen, bottom0, top1);
            // The rectangle spans from the top-left x to the top-right x and covers the full
            // height less the pen width.
            Rectangle rectangle = new Rectangle(top1.X, top2.Y, top2.X - top1.X, this.height - lineWidth);
            graphics.DrawRectangle(pen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
            // The transparent background lets the ramp show between the hatch dots.
            Brush brush = new HatchBrush(HatchStyle.DottedDiamond, rangeColor, Color.Transparent);
            // The path traces the trapezoid: bottom-left, bottom-right, top-right, top-left and
            // back.
            GraphicsPath path = new GraphicsPath();
            path.AddLine(bottom0.X, bottom0.Y, bottom3.X, bottom3.Y);
            path.AddLine(bottom3.X, bottom3.Y, top2.X, top2.Y);
            path.AddLine(top2.X, top2.Y, top1.X, top1.Y);
            path.AddLine(top1.X, top1.Y, bottom0.X, bottom0.Y);
            graphics.FillPath(brush, path);
            graphics.Dispose();
            pen.Dispose();
            brush.Dispose();
            path.Dispose();
        }

        /// <summary>
        /// With a marker set, returns a new clone with a 3-pixel red line at x = round(width ×
        /// lineVal / maxVal); with a width of 200 and lineVal 50 on a lightness range, x is 100.
        /// Without a marker it returns the rangeBmp instance itself, not a copy, so drawing on the
        /// result alters the stored overlay. Math.Round rounds halves to even.
        /// </summary>
        public Bitmap getFinalBmp()
        {
            if (this.lineVal >= 0.0)
            {
                Bitmap bitmap = this.rangeBmp.Clone() as Bitmap;
                Graphics graphics = Graphics.FromImage(bitmap);
                Pen pen = new Pen(Color.Red, 3f);
                int x = Convert.ToInt32(Math.Round(this.width * (this.lineVal / this.maxVal), 0));
                int lineHeight = this.rangeBmp.Height - 1;
                Point start = new Point(x, 0);
                Point end = new Point(x, lineHeight);
                graphics.DrawLine(pen, start, end);
                graphics.Dispose();
                pen.Dispose();
                return bitmap;
            }
            return this.rangeBmp;
        }

        /// <summary>
        /// Any negative value behaves the same as setLineToShowNone.
        /// </summary>
        public void setLineToShow(double newLine)
        {
            this.lineVal = newLine;
        }

        public void setLineToShowNone()
        {
            this.lineVal = -100.0;
        }

        static ColorRange()
        {
            // Runs once before first use of the class, giving rangeColor its green before any
            // instance draws.
            rangeColor = Color.FromArgb(0, 228, 0);
        }
    }
}
