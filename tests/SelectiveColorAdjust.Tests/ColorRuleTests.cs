using System;
using System.Drawing;
using System.Drawing.Imaging;
using Xunit;

namespace SelectiveColorAdjust.Tests
{
    public class ColorRuleTests
    {
        [Fact]
        public void SrgbToLchAndBackKeepsEveryChannel()
        {
            colorConvert cc = new colorConvert();
            for (int r = 0; r < 256; r += 5)
                for (int g = 0; g < 256; g += 5)
                    for (int b = 0; b < 256; b += 5)
                    {
                        cc.calcLch((byte)r, (byte)g, (byte)b);
                        cc.setLchShift(0.0, 0.0, 0.0);
                        cc.calcRgb();
                        Assert.InRange(cc.getRout(), r - 0.1, r + 0.1);
                        Assert.InRange(cc.getGout(), g - 0.1, g + 0.1);
                        Assert.InRange(cc.getBout(), b - 0.1, b + 0.1);
                    }
        }

        // CIE L*C*h (D50) hues of the sRGB primaries and secondaries, give or take 6 degrees.
        [Theory]
        [InlineData(255, 0, 0, 40.9)]
        [InlineData(255, 255, 0, 99.6)]
        [InlineData(0, 255, 0, 134.4)]
        [InlineData(0, 255, 255, 196.4)]
        [InlineData(0, 0, 255, 301.4)]
        [InlineData(255, 0, 255, 327.1)]
        public void PrimaryHuesLieWhereLabPutsThem(int r, int g, int b, double hue)
        {
            colorConvert cc = new colorConvert();
            cc.calcLch((byte)r, (byte)g, (byte)b);
            Assert.InRange(cc.getHstar(), hue - 6.0, hue + 6.0);
            cc.calcLch(255, 255, 255);
            Assert.Equal(100.0, cc.getLstar(), 2);
            Assert.Equal(0.0, cc.getCstar());
        }

        // The coarse table must agree with the exact conversion: a channel of 255 uses the last
        // cell, a colour between nodes takes its place in the cell, and a red whose cell corners
        // lie on both sides of hue 0 keeps its hue.
        [Theory]
        [InlineData(255, 200, 0)]
        [InlineData(131, 70, 33)]
        [InlineData(102, 2, 54)]
        public void CoarseLchTableMatchesTheExactConversion(int r, int g, int b)
        {
            srgbToLchTrilin table = new srgbToLchTrilin();
            table.setSpacing(4);
            table.fillMatrix();
            long[] lch = table.GetLch(new byte[] { (byte)r, (byte)g, (byte)b });
            colorConvert cc = new colorConvert();
            cc.calcLch((byte)r, (byte)g, (byte)b);
            Assert.InRange(lch[0] / 655.35, cc.getLstar() - 0.2, cc.getLstar() + 0.2);
            Assert.InRange(lch[1] / 468.0, cc.getCstar() - 0.5, cc.getCstar() + 0.5);
            double dh = Math.Abs(lch[2] / 182.0 - cc.getHstar());
            Assert.InRange(Math.Min(dh, 360 - dh), 0.0, 1.0);
        }

        // The identity grid passes every pixel through, bright ones included, also with a node
        // count that does not divide 256.
        [Theory]
        [InlineData(64)]
        [InlineData(100)]
        public void DefaultGridKeepsBrightPixels(int nodes)
        {
            RgbTrilin grid = new RgbTrilin();
            grid.SetNumIndeces(nodes);
            grid.FillDefaultMatrix();
            Bitmap bmp = new Bitmap(2, 1, PixelFormat.Format24bppRgb);
            bmp.SetPixel(0, 0, Color.FromArgb(255, 254, 253));
            bmp.SetPixel(1, 0, Color.FromArgb(10, 128, 252));
            grid.SetBmpOrig(bmp);
            grid.ProcessBitmap();
            for (int x = 0; x < 2; x++)
                Assert.Equal(bmp.GetPixel(x, 0).ToArgb(), grid.GetBmpNew().GetPixel(x, 0).ToArgb());
        }
    }
}
