using System;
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
    }
}
