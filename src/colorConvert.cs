/*
 * Converts between 8-bit sRGB and CIE L*C*h* through XYZ, using the D50 white point. An 8-bit tone
 * table linearises input, and a 65536-entry inverse table, built in the constructor, re-encodes
 * output. Two sets of L*C*h* values are kept: lStar, cStar and hStar come from calcLch or setLch,
 * and lStar2, cStar2 and hStar2 are the working values that calcRgb reads; setLchShift derives the
 * second set from the first. calcRgb leaves rOut, gOut and bOut as doubles from 0 to 255 for the
 * getters, getColorOut and isOutOfGamut. Every call overwrites these fields, so one instance holds
 * one conversion at a time.
 */
namespace SelectiveColorAdjust
{
    using System;
    using System.Drawing;

    public class colorConvert
    {
        /// <summary>sRGB TRC (tone response curve) lookup table: maps an 8-bit
        /// gamma-encoded value to a 16-bit linear value.
        /// </summary>
        protected uint[] SrgbTrc;

        /// <summary>The inverse of sRGB TRC provides the ability to transform
        /// linear rgb space back to 8-bit per gun rgb space, very quickly.
        /// </summary>
        protected double[] invSrgbTrc;

        /// <summary>
        /// D50 reference white X.
        /// </summary>
        private double whiteX;

        /// <summary>
        /// The fields from here through zOut are intermediates of the last calcLch or calcRgb call,
        /// kept as members and overwritten on each call.
        /// </summary>
        private double whiteY;
        private double whiteZ;
        private double linR;
        private double linG;
        private double linB;
        private double outLinR;
        private double outLinG;
        private double outLinB;
        private double fy;
        private double fx;
        private double fz;
        private double xVal;
        private double yVal;
        private double zVal;
        private double yRatio;
        private double fyBack;
        private double xRatio;
        private double fxBack;
        private double zRatio;
        private double fzBack;
        private double xOut;
        private double yOut;
        private double zOut;

        /// <summary>lightness, 100 max
        /// </summary>
        private double lStar;

        /// <summary>+redness to -greem  full range = 256
        /// </summary>
        private double aStar;

        /// <summary>+yellowness to -blue, full range = 256
        /// </summary>
        private double bStar;

        /// <summary>Chroma -- distance from neutral
        /// </summary>
        private double cStar;

        /// <summary>"Hue angle in degrees -- it is the only true
        /// measurement of hue that the Space provides
        /// </summary>
        private double hStar;

        /// <summary>used as a temporary while aplying 
        /// manipulations
        /// </summary>
        private double lStar2;

        /// <summary>a temporary while aplying manipulations
        /// </summary>
        private double aStar2;

        /// <summary>a temporary while aplying manipulations.
        /// </summary>
        private double bStar2;

        /// <summary>a temporary while aplying manipulations.
        /// </summary>
        private double cStar2;

        /// <summary>a temporary while aplying manipulations.
        /// </summary>
        private double hStar2;

        /// <summary>Output rgb values after back conversion
        /// </summary>
        private double rOut;

        /// <summary>Output rgb values after back conversion
        /// </summary>
        private double gOut;

        /// <summary>Output rgb values after back conversion
        /// </summary>
        private double bOut;

        /// <summary>
        /// Each construction rebuilds the 65536-entry inverse table, so helpers that create fresh
        /// instances, such as getColorFromLch and both getMaxCstarForH overloads, pay that cost on
        /// every call.
        /// </summary>
        public colorConvert()
        {
            this.SrgbTrc = new uint[] { 0x0, 20, 40, 60, 80, 99, 119, 139, 159, 179,
                        199, 219, 241, 264, 288, 313, 340, 367, 396, 427, 458,
                        491, 526, 562, 599, 637, 677, 718, 761, 805, 851, 898,
                        947, 997, 1048, 1101, 1156, 1212, 1270, 1330, 1391,
                        1453, 1517, 1583, 1651, 1720, 1790, 1863, 1937, 2013,
                        2090, 2170, 2250, 2333, 2418, 2504, 2592, 2681, 2773,
                        2866, 2961, 3058, 3157, 3258, 3360, 3464, 3570, 3678,
                        3788, 3900, 4014, 4129, 4247, 4366, 4488, 4611, 4736,
                        4864, 4993, 5124, 5257, 5392, 5530, 5669, 5810, 5953,
                        6099, 6246, 6395, 6547, 6700, 6856, 7014, 7174, 7335,
                        7500, 7666, 7834, 8004, 8177, 8352, 8528, 8708, 8889,
                        9072, 9258, 9445, 9635, 9828, 10022, 10219, 10417, 10619,
                        10822, 11028, 11235, 11446, 11658, 11873, 12090, 12309,
                        12530, 12754, 12980, 13209, 13440, 13673, 13909, 14146,
                        14387, 14629, 14874, 15122, 15371, 15623, 15878, 16135,
                        16394, 16656, 16920, 17187, 17456, 17727, 18001, 18277,
                        18556, 18837, 19121, 19407, 19696, 19987, 20281, 20577,
                        20876, 21177, 21481, 21787, 22096, 22407, 22721, 23038,
                        23357, 23678, 24002, 24329, 24658, 24990, 25325, 25662,
                        26001, 26344, 26688, 27036, 27386, 27739, 28094, 28452,
                        28813, 29176, 29542, 29911, 30282, 30656, 31033, 31412,
                        31794, 32179, 32567, 32957, 33350, 33745, 34143, 34544,
                        34948, 35355, 35764, 36176, 36591, 37008, 37429, 37852,
                        38278, 38706, 39138, 39572, 40009, 40449, 40891, 41337,
                        41785, 42236, 42690, 43147, 43606, 44069, 44534, 45002,
                        45473, 45947, 46423, 46903, 47385, 47871, 48359, 48850,
                        49344, 49841, 50341, 50844, 51349, 51858, 52369, 52884,
                        53401, 53921, 54445, 54971, 55500, 56032, 56567, 57105,
                        57646, 58190, 58737, 59287, 59840, 60396, 60955, 61517,
                        62082, 62650, 63221, 63795, 64372, 64952, 65535 };
            this.whiteX = 0.964203;
            this.whiteY = 1.0;
            this.whiteZ = 0.824905;
            // Must follow the SrgbTrc assignment, because the inverse is built by interpolating
            // between its entries.
            this.buildInverseTrc();
        }

        /// <summary>
        /// Excursions from nuetral value.
        /// </summary>
        public void setLchShift(double Lshift, double Cshift, double Hshift)
        {
            // L* is clamped to 0–100 and C* is floored at 0; for example, lStar 95 with a shift of
            // +10 gives 100. The hue is not wrapped, but the cosine and sine in calcRgb make hues
            // a full turn apart give the same colour.
            this.lStar2 = this.lStar + Lshift;
            if (this.lStar2 > 100.0)
            {
                this.lStar2 = 100.0;
            }
            if (this.lStar2 < 0.0)
            {
                this.lStar2 = 0.0;
            }
            this.cStar2 = this.cStar + Cshift;
            if (this.cStar2 < 0.0)
            {
                this.cStar2 = 0.0;
            }
            this.hStar2 = this.hStar + Hshift;
        }

        /// <summary>
        /// Looks up each byte in the tone table to get linear 0–1 values, applies the matrix to get
        /// XYZ, and maps each ratio to the white through the CIE function. From that it forms L*,
        /// a* and b*, and then the polar C* and h*. Worked example: for white (255, 255, 255) every
        /// linear value is 1, and each matrix row sums exactly to its white component (0.964203,
        /// 1.0, 0.824905), so every ratio is 1, every f is 1, L* is 100 and a* and b* are 0.
        /// </summary>
        public void calcLch(byte r, byte g, byte b)
        {
            //get XYZ 
            this.linR = this.SrgbTrc[r] / 65535.0;
            this.linG = this.SrgbTrc[g] / 65535.0;
            this.linB = this.SrgbTrc[b] / 65535.0;
            this.xVal = (((this.linR * 0.485077) + (this.linG * 0.348892)) + (this.linB * 0.130234));
            this.yVal = (((this.linR * 0.250122) + (this.linG * 0.697784)) + (this.linB * 0.052094));

            this.zVal = (((this.linR * 0.022736) + (this.linG * 0.116302)) + (this.linB * 0.685867));

            // Ratios at or below the threshold use the linear segment instead of the cube root, as
            // the CIE L*a*b* definition does for very dark values.
            if ((this.yVal / this.whiteY) <= 0.008856)
            {
                this.fy = (7.787 * (this.yVal / this.whiteY)) + (0.13793103448275862);
            }
            else
            {
                this.fy = Math.Pow(this.yVal / this.whiteY, 0.3333333333333333);
            }

            if ((this.xVal / this.whiteX) <= 0.008856)
            {
                this.fx = (7.787 * (this.xVal / this.whiteX)) + (0.13793103448275862);
            }
            else
            {
                this.fx = Math.Pow(this.xVal / this.whiteX, 0.3333333333333333);
            }

            if ((this.zVal / this.whiteZ) <= 0.008856)
            {
                this.fz = (7.787 * (this.zVal / this.whiteZ)) + 0.13793103448275862;
            }
            else
            {
                this.fz = Math.Pow(this.zVal / this.whiteZ, 0.3333333333333333);
            }

            this.lStar = (116.0 * this.fy) - 16.0;
            this.aStar = 500 * (this.fx - this.fy);
            this.bStar = 200 * (this.fy - this.fz);

            this.cStar = Math.Pow((this.aStar * this.aStar) + (this.bStar * this.bStar), 0.5);
            // Chroma under 0.05 is snapped to 0, so near-neutral inputs report C* 0; the hue is
            // still computed from a* and b*.
            if (this.cStar < 0.05)
            {
                this.cStar = 0.0;
            }

            // Atan2 returns −π to π; multiplying converts it to degrees, and negatives are shifted
            // into 0–360.
            this.hStar = (Math.Atan2(bStar, aStar) * 57.29577951308232);
            if (this.hStar < 0.0)
            {
                this.hStar = this.hStar + 360;
            }
        }

        /// <summary>
        /// Reads only lStar2, cStar2 and hStar2, so the working values must be set first by
        /// setLchShift, setLchToGetRgbFrom or setLchRawToGetRgbFrom. Because −cos(180°−h) = cos h
        /// and sin(180°−h) = sin h, the first two lines give a* = C·cos h and b* = C·sin h; for
        /// example, h 90 with C 50 gives a* ≈ 0 and b* = 50.
        /// </summary>
        public void calcRgb()
        {
            this.aStar2 = -Math.Cos((180.0 - this.hStar2) * 0.017453292519943295) * this.cStar2;
            this.bStar2 = Math.Sin((180.0 - this.hStar2) * 0.017453292519943295) * this.cStar2;

            // Dark lightness uses the linear branch. Otherwise the Y ratio is ((L+16)/116)³, and
            // its cube root gives back (L+16)/116 as fyBack.
            if (this.lStar2 <= 8.0)
            {
                this.yRatio = this.lStar2 / 903.3;
                this.fyBack = (7.787 * this.yRatio) + 0.13793103448275862;
            }
            else
            {
                this.yRatio = Math.Pow((this.lStar2 + 16.0) / 116.0, 3.0);
                this.fyBack = Math.Pow(this.yRatio, 0.3333333333333333);
            }

            this.yOut = this.yRatio * this.whiteY;

            this.fxBack = (this.aStar2 / 500.0) + this.fyBack;

            // Compares f itself against the cube root of the forward threshold, so the same CIE
            // split is applied in reverse.
            if (this.fxBack <= Math.Pow(0.008856, 0.3333333333333333))
            {
                this.xRatio = (this.fxBack - 0.13793103448275862) / 7.787;
            }
            else
            {
                this.xRatio = Math.Pow(this.fxBack, 3.0);
            }

            this.xOut = this.xRatio * this.whiteX;

            this.fzBack = this.fyBack - (this.bStar2 / 200.0);

            if (this.fzBack <= Math.Pow(0.008856, 0.3333333333333333))
            {
                this.zRatio = (this.fzBack - 0.13793103448275862) / 7.787;
            }
            else
            {
                this.zRatio = Math.Pow(this.fzBack, 3.0);
            }

            this.zOut = this.zRatio * this.whiteZ;

            // XYZ goes to linear RGB here. Out-of-gamut colours give values below 0 or above 1,
            // and the next lines clip those before the table lookup.
            this.outLinR = ((this.xOut * 2.75533761881863) + (this.yOut * -1.30701303863722)) + (this.zOut * -0.42391761407745);
            this.outLinG = ((this.xOut * -0.99341311976673) + (this.yOut * 1.92271541557919)) + (this.zOut * 0.04259459542523);
            this.outLinB = ((this.xOut * 0.07711491667284) + (this.yOut * -0.28270699686125)) + (this.zOut * 1.46483845153145);

            //clip to 0-1
            this.outLinR = this.outLinR < 0.0 ? 0.0 : this.outLinR;
            this.outLinG = this.outLinG < 0.0 ? 0.0 : this.outLinG;
            this.outLinB = this.outLinB < 0.0 ? 0.0 : this.outLinB;
            this.outLinR = this.outLinR > 1.0 ? 1.0 : this.outLinR;
            this.outLinG = this.outLinG > 1.0 ? 1.0 : this.outLinG;
            this.outLinB = this.outLinB > 1.0 ? 1.0 : this.outLinB;

            // After clipping, the index lies from 0 to 65535: 1.0 gives 65535.4999, which rounds
            // to 65535, and 0.0 gives 0.4999, which rounds to 0. Multiplying the 0–1 table value
            // by 255 gives a double from 0 to 255; 1.0 maps to 255.
            this.rOut = 255.0 * this.invSrgbTrc[Convert.ToInt32((this.outLinR * 65535.0) + 0.49990)];
            this.gOut = 255.0 * this.invSrgbTrc[Convert.ToInt32((this.outLinG * 65535.0) + 0.49990)];
            this.bOut = 255.0 * this.invSrgbTrc[Convert.ToInt32((this.outLinB * 65535.0) + 0.49990)];
        }

        /// <summary>Builds the inverse sRGB TRC table, mapping 16-bit linear values
        /// back to gamma-encoded values in the range 0-1.
        /// </summary>
        private void buildInverseTrc()
        {
            double f0, f1;

            // Generate an inverse TRC
            int x0, x1;

            this.invSrgbTrc = new double[65536];
            // Each pair of neighbouring table entries x0 < x1 fills indexes x0 to x1−1 by linear
            // interpolation between (sb−1)/255 and sb/255. For neighbours 100 and 120 at sb 10,
            // index 110 gets 9.5/255. Equal neighbours leave the inner loop empty, so no division
            // by zero occurs. The loop never writes the final entry's own index, which is why
            // index 65535 is set to 1 after the loop.
            for (int sb = 1; sb < 256; sb++)
            {
                x0 = (int)this.SrgbTrc[sb - 1];

                x1 = (int)this.SrgbTrc[sb];

                f0 = ((Convert.ToDouble(sb) - 1) / 255);

                f1 = Convert.ToDouble(sb) / 255;
                for (int s = x0; s < x1; s++)
                {
                    this.invSrgbTrc[s] = f0 + (((s - x0) / Convert.ToDouble(x1 - x0)) * (f1 - f0));
                }
            }

            // Max!
            this.invSrgbTrc[65535] = 1;
        }

        /// <summary>Converts an L*c*h* value to an RGB color.
        /// </summary>
        public Color getColorFromLch(double lch_l, double lch_c, double lch_h)
        {
            // A separate instance does the work, so this instance's fields are left untouched. The
            // zero shift copies the values into the working set with L* clamped to 0–100 and C*
            // floored at 0, and Convert.ToByte rounds halves to even.
            colorConvert cc = new colorConvert();
            cc.setLch(lch_l, lch_c, lch_h);
            cc.setLchShift(0.0, 0.0, 0.0);
            cc.calcRgb();
            return Color.FromArgb(Convert.ToByte(cc.rOut),
                                    Convert.ToByte(cc.gOut),
                                    Convert.ToByte(cc.bOut));
        }

        /// <summary>Set the L*c*h* Color space coordinates,
        /// usually calculated by an RGB to Lab* method.
        /// </summary>
        public void setLch(double newL, double newC, double newH)
        {
            this.lStar = newL;
            this.cStar = newC;
            this.hStar = newH;
        }

        /// <summary>Set the L*c*h* coordinates to be transformed to 
        /// RGB by calling calcRgb.
        /// </summary>
        public void setLchToGetRgbFrom(double newL, double newC, double newH)
        {
            this.lStar2 = newL;
            this.cStar2 = newC;
            this.hStar2 = newH;
        }

        /// <summary>Set the L*c*h* coordinates to be transformed to 
        /// RGB by calling calcRgb, with the hue wrapped into range.
        /// </summary>
        public void setLchRawToGetRgbFrom(double newL, double newC, double newH)
        {
            // Wraps the hue by up to two turns in each direction: −400 becomes −40 and then 320,
            // and 720 becomes 360 and then 0. Because the upper test is at 359.5, a hue of 359.7
            // becomes −0.3.
            double hue = newH;
            if (hue < 0.0)
            {
                hue = hue + 360;
            }
            if (hue < 0.0)
            {
                hue = hue + 360;
            }
            if (hue >= 359.5)
            {
                hue = hue - 360;
            }
            if (hue >= 359.5)
            {
                hue = hue - 360;
            }
            this.lStar2 = newL;
            this.cStar2 = newC;
            this.hStar2 = hue;
        }

        /// <summary>
        /// Searches L 75, 65, 55, 45 and 35 for the largest in-gamut chroma, then leaves the best
        /// L/C/h converted in the returned instance. When no step finds any chroma, the result has
        /// L 0 and C 0.
        /// </summary>
        public colorConvert getMaxCstarForH(double givenH)
        {
            // Tries L* 75, 65, 55, 45 and 35. The strict comparison keeps the first, higher L* on
            // ties, so if L* 65 and L* 55 both reach C* 118, L* 65 is kept.
            double cMax = 0.0;
            double bestL = 0.0;

            colorConvert cc1 = new colorConvert();
            colorConvert ccRes = new colorConvert();
            for (double trialL = 75.0; trialL > 25.0; trialL -= 10.0)
            {
                ccRes = cc1.getMaxCstarForH(givenH, trialL);
                if (ccRes.getCstar2() > cMax)
                {
                    cMax = ccRes.getCstar2();
                    bestL = ccRes.getLstar2();
                }
            }
            // The helper instance cc1 is reused to hold the final conversion, and its getters then
            // report the best L*, C*, hue and RGB.
            cc1.setLchToGetRgbFrom(bestL, cMax, givenH);
            cc1.calcRgb();
            return cc1;
        }

        public colorConvert getMaxCstarForH(double givenH, double givenL)
        {
            colorConvert cc = new colorConvert();
            double[] lch = new double[3];
            lch[0] = givenL;
            lch[2] = givenH;
            // Tries C* 128, 118, … down to 8 and returns the first in-gamut step, which is the
            // largest chroma on this 10-unit grid at the given L* and hue.
            for (double trialC = 128.0; trialC > 2.0; trialC -= 10.0)
            {
                lch[1] = trialC;
                cc.setLchToGetRgbFrom(givenL, trialC, givenH);
                cc.calcRgb();
                if (!cc.isOutOfGamut())
                {
                    return cc;
                }
            }
            // Returned when none of the thirteen chroma steps is in gamut.
            return null;
        }

        /// <summary>
        /// Uses this instance's own working and output fields, so it overwrites any earlier
        /// conversion held here. It tries L* from 75 down to 25 in steps of 5, inclusive, with the
        /// same chroma steps at each L*. It returns the RGB of the first combination that reaches
        /// the highest in-gamut chroma, or {0, 0, 0} if none is in gamut.
        /// </summary>
        public double[] getMaxCstarForH_rgbOut(double givenH)
        {
            double cMax = 0.0;

            double[] rgbOut = new double[] { 0.0, 0, 0 };
            this.hStar2 = givenH;
            for (double trialL = 75.0; trialL >= 25.0; trialL -= 5.0)
            {
                this.lStar2 = trialL;
                for (double trialC = 128.0; trialC > 2.0; trialC -= 10)
                {
                    this.cStar2 = trialC;
                    this.calcRgb();
                    if (!this.isOutOfGamut())
                    {
                        if (trialC > cMax)
                        {
                            rgbOut[0] = this.rOut;
                            rgbOut[1] = this.gOut;
                            rgbOut[2] = this.bOut;
                            cMax = trialC;
                        }
                    }
                }
            }
            return rgbOut;
        }

        private bool isOutOfGamut()
        {
            // Both ends count as out of gamut: calcRgb clips linear values, so a clipped channel
            // lands exactly on 0 or 255, and only channels strictly inside that range pass.
            return (this.rOut <= 0.0 || this.rOut >= 255.0 || this.gOut <= 0.0 || this.gOut >= 255.0 || this.bOut <= 0.0) || this.bOut >= 255.0;
        }

        /// <summary>Return a color from the rgb double members.  
        /// </summary>
        public System.Drawing.Color getColorOut()
        {
            // Math.Round rounds halves to even, and each channel is then clamped to 0–255.
            int r = Convert.ToInt32(Math.Round(this.rOut, 0));
            if (r < 0) { r = 0; }
            if (r > 255) { r = 255; }
            int g = Convert.ToInt32(Math.Round(this.gOut, 0));
            if (g < 0) { g = 0; }
            if (g > 255) { g = 255; }
            int b = Convert.ToInt32(Math.Round(this.bOut, 0));
            if (b < 0) { b = 0; }
            if (b > 255) { b = 255; }

            return Color.FromArgb(r, g, b);
        }

        public System.Drawing.Color getColorFromDoubles(double[] vals)
        {
            // Needs at least three values, read as red, green and blue, each rounded and clamped
            // like getColorOut.
            int r = Convert.ToInt32(Math.Round(vals[0], 0));
            if (r < 0) { r = 0; }
            if (r > 255) { r = 255; }
            int g = Convert.ToInt32(Math.Round(vals[1], 0));
            if (g < 0) { g = 0; }
            if (g > 255) { g = 255; }
            int b = Convert.ToInt32(Math.Round(vals[2], 0));
            if (b < 0) { b = 0; }
            if (b > 255) { b = 255; }
            return Color.FromArgb(r, g, b);
        }

        public byte[] clipDoubleRgbTriplet(double[] dRgb)
        {
            double clamped;
            byte[] bytes = new byte[3]; for (int i = 0; i < 3; i++)
            {
                // Each channel is clamped first, so Convert.ToByte cannot overflow; it rounds
                // halves to even, so 254.5 becomes 254, 300 becomes 255 and −3 becomes 0.
                clamped = dRgb[i] > 255.0 ? 255.0 : dRgb[i]; clamped = clamped < 0.0 ? 0.0 : clamped; bytes[i] = Convert.ToByte(clamped);
            }
            return bytes;
        }

        // *** ACCESSORS ***
        public double getLstar()
        {
            // The getters through getHstar report the values last produced by calcLch or setLch.
            return this.lStar;
        }

        public double getAstar()
        {
            return this.aStar;
        }

        public double getBstar()
        {
            return this.bStar;
        }

        public double getCstar()
        {
            return this.cStar;
        }

        public double getHstar()
        {
            return this.hStar;
        }

        public double getLstar2()
        {
            // The getters through getHstar2 report the working values that calcRgb read; aStar2
            // and bStar2 are filled only by calcRgb.
            return this.lStar2;
        }

        public double getAstar2()
        {
            return this.aStar2;
        }

        public double getBstar2()
        {
            return this.bStar2;
        }

        public double getCstar2()
        {
            return this.cStar2;
        }

        public double getHstar2()
        {
            return this.hStar2;
        }

        public double getRout()
        {
            // The output getters return unrounded doubles from 0 to 255 set by the last calcRgb.
            return this.rOut;
        }

        public double getGout()
        {
            return this.gOut;
        }

        public double getBout()
        {
            return this.bOut;
        }
    }
}
