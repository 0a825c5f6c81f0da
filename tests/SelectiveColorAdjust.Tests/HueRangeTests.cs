/*
 * Checks that three separate implementations weight hue the same way for a band that wraps past 0
 * degrees: LchLimits.GetWeight, the preview's effect map and the imgUtil mask builders. The Hues
 * table feeds two theories. Its weights fall linearly across each feather, so 345 lies halfway
 * through 340..350 and gets 0.5, and 342.5 lies a quarter of the way and gets 0.25. Hue 360 gets
 * the full weight that hue 0 gets. The last theory checks single-pixel maps at feather ends, with
 * zero-width feathers and with chroma above 128.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Xunit;

namespace SelectiveColorAdjust.Tests
{
    // One hue band that crosses 0 degrees: full from 350 to 10, feathered 340..350 and 10..20.
    public class HueRangeTests
    {
        /// <summary>
        /// Each pair is a hue in degrees and the weight it should get from the band.
        /// </summary>
        public static readonly object[][] Hues =
        {
            new object[] { 355.0, 1.0 }, new object[] { 5.0, 1.0 }, new object[] { 360.0, 1.0 },
            new object[] { 345.0, 0.5 }, new object[] { 342.5, 0.25 }, new object[] { 15.0, 0.5 },
            new object[] { 25.0, 0.0 }, new object[] { 180.0, 0.0 }, new object[] { 335.0, 0.0 },
        };

        [Theory]
        [MemberData(nameof(Hues))]
        public void LchLimitsWeightsABandAcrossZero(double hue, double weight)
        {
            LchLimits lim = new LchLimits();
            // The lightness and chroma limits cover the whole scale, so the test point at L 50, C
            // 40 gets full weight from both, and only hue changes the result.
            lim.setLstarLimitVals(new double[] { 0, 0, 100, 100 });
            lim.setCstarLimitVals(new double[] { 0, 0, 150, 150 });
            // These three hue values stand for the same band as the edges 340, 350, 10 and 20 that
            // the effect map test passes.
            lim.setHstarLimitVals(0, 10, 10);
            // The weight must match to 6 decimal places.
            Assert.Equal(weight, lim.GetWeight(50, 40, hue), 6);
        }

        [Theory]
        [MemberData(nameof(Hues))]
        public void EffectMapWeightsABandAcrossZero(double hue, double weight)
        {
            ImageAdjustDisplay disp = new ImageAdjustDisplay();
            double[,] h = { { hue } }, l = { { 50.0 } }, c = { { 40.0 } };
            Bitmap map = disp.getLchEffectBmp(h, l, c, 340, 350, 10, 20,
                new double[] { 0, 0, 100, 100 }, new double[] { 0, 0, 150, 150 });
            // The map is a one-pixel, 8-bit image, so its first byte at Scan0 is the weight scaled
            // to 0..255.
            BitmapData data = map.LockBits(new Rectangle(0, 0, 1, 1), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            byte value = System.Runtime.InteropServices.Marshal.ReadByte(data.Scan0);
            map.UnlockBits(data);
            // One step either way allows for rounding, so a weight of 0.5 accepts 126.5 to 128.5.
            Assert.InRange(value, 255 * weight - 1, 255 * weight + 1);
        }

        // Builder 0 is the hue-only mask, 1 the preview's effect map and 2 the other effect map:
        // a feather falls from the full band's end, a feather of width 0 is taken, and a chroma
        // past 128 is looked up.
        [Theory]
        [InlineData(0, 100, 110, 130, 140, 132.0, 40.0, 204)]
        [InlineData(0, 110, 110, 130, 130, 120.0, 40.0, 255)]
        [InlineData(1, 350, 350, 10, 10, 10.0, 40.0, 255)]
        [InlineData(2, 100, 110, 130, 140, 120.0, 131.0, 255)]
        public void HueMasksTakeTheirBands(int builder, int startL, int fullL, int fullR, int endR, double hue, double chroma, int value)
        {
            // Case one: hue 132 lies 2 degrees into the 130..140 feather, which gives a weight of
            // 0.8 and 255 × 0.8 = 204. Case two has feathers of width 0, and hue 120 lies inside
            // 110..130. Case three sits exactly on the band's end at 10. Case four uses chroma
            // 131, inside the 0..150 limits.
            double[,] h = { { hue } }, l = { { 50.0 } }, c = { { chroma } };
            double[] lLims = { 0, 0, 100, 100 }, cLims = { 0, 0, 150, 150 };
            Bitmap map = builder == 0 ? new imgUtil().getHstarEffectBmp(h, startL, fullL, fullR, endR)
                : builder == 1 ? new ImageAdjustDisplay().getLchEffectBmp(h, l, c, startL, fullL, fullR, endR, lLims, cLims)
                : new imgUtil().getLchEffectBmp(h, l, c, startL, fullL, fullR, endR, lLims, cLims);
            // getBwImgBytes turns the map into a byte grid, and [0,0] is its single pixel.
            Assert.Equal(value, new imgUtil().getBwImgBytes(map)[0, 0]);
        }
    }
}
