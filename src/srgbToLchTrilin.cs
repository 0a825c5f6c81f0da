/*
 * Converts 8-bit sRGB to scaled integer L*, C* and H* values through lookup tables built with
 * colorConvert.calcLch. In one mode, setSpacing and then fillMatrix build a coarse grid that
 * GetLch interpolates trilinearly. In the other, fillFullMatrix builds a table of every RGB
 * triple, which GetLchFull reads directly. Values are stored as ushort with L* × 655.35, C* × 468
 * and H* × 182, so a hue of 360° maps to 65520. Both getters write into the one lch array and
 * return it, overwriting the previous result.
 */
namespace SelectiveColorAdjust
{
    public class srgbToLchTrilin
    {
        public srgbToLchTrilin()
        {
            spacing = 4;
            numEntries = 64;
            corners = new long[8];
            lch = new long[3];
        }

        /// <summary>
        /// Coarse grid indexed [r/spacing, g/spacing, b/spacing, channel], where channel 0 is L, 1
        /// is C and 2 is H.
        /// </summary>
        private ushort[, , ,] lut;
        /// <summary>
        /// Full table of 256 × 256 × 256 × 3 ushorts, which is 100,663,296 bytes (96 MiB).
        /// </summary>
        private ushort[, , , ] pixLut; 
        private ushort spacing;
        private ushort numEntries;

        private int Rlow, Rhigh;
        private int Glow, Ghigh;
        private int Blow, Bhigh;
        /// <summary>
        /// M equals the spacing, Rm, Gm and Bm are the offsets inside a grid cell (0..M-1), and
        /// denom = M³ is the sum of the eight corner weights.
        /// </summary>
        private int M, Rm, Gm, Bm;
        private long[] corners;
        private int Rtemp, Gtemp, Btemp;

        private long blended;
        private int denom;
        private long[] lch;

        /// <summary>
        /// Call this before fillMatrix and GetLch, because the constructor leaves M and denom at
        /// zero. Spacing should divide 256. For example, 4 gives 64 entries per axis, M = 4 and
        /// denom = 64.
        /// </summary>
        public void setSpacing(int spacing)
        {
            this.spacing = System.Convert.ToUInt16 (spacing);
            this.numEntries = System.Convert.ToUInt16(256 / spacing); 

            M = spacing;
            denom = M * M * M;
        }

        public void fillMatrix()
        {
            // The grid has numEntries+1 nodes per axis so that GetLch can always read the
            // neighbour; the last node is pinned to 255.
            this.lut = new ushort[this.numEntries + 1, this.numEntries + 1, this.numEntries + 1, 3];
            colorConvert c = new colorConvert();

            // spacing must be at most 255 here, or Convert.ToByte throws.
            byte step = System.Convert.ToByte(spacing);

            for (int r = 0; r <= 256; r += step)
            {
                for (int g = 0; g <= 256; g += step)
                {
                    for (int b = 0; b <= 256; b += step)
                    {
                        // The last node (for example r = 256 with spacing 4, index 64) is computed
                        // from 255, because 256 is not a byte value.
                        byte r1 = System.Convert.ToByte(System.Math.Min(r, 255));
                        byte g1 = System.Convert.ToByte(System.Math.Min(g, 255));
                        byte b1 = System.Convert.ToByte(System.Math.Min(b, 255));
                        c.calcLch(r1, g1, b1);
                        // Convert.ToUInt16 rounds and throws above 65535, so L* must stay within
                        // 0..100 and C* below about 140 (65535 / 468).
                        lut[r / spacing, g / spacing, b / spacing, 0] = System.Convert.ToUInt16(655.35 * c.getLstar());
                        lut[r / spacing, g / spacing, b / spacing, 1] = System.Convert.ToUInt16(468 * c.getCstar());
                        lut[r / spacing, g / spacing, b / spacing, 2] = System.Convert.ToUInt16(182 * c.getHstar());
                    }
                }
            }

        }

        public void fillFullMatrix()
        {
            this.pixLut = new ushort[256, 256, 256, 3];
            colorConvert c = new colorConvert();

            byte step = 1 ;

            for (int r = 0; r < 256; r += step)
            {
                for (int g = 0; g < 256; g += step)
                {
                    for (int b = 0; b < 256; b += step)
                    {
                        byte r1 = System.Convert.ToByte(r);
                        byte g1 = System.Convert.ToByte(g);
                        byte b1 = System.Convert.ToByte(b);
                        c.calcLch(r1, g1, b1);
                        pixLut[r , g , b , 0] = System.Convert.ToUInt16(655.35 * c.getLstar());
                        pixLut[r , g , b , 1] = System.Convert.ToUInt16(468 * c.getCstar());
                        pixLut[r , g , b , 2] = System.Convert.ToUInt16(182 * c.getHstar());
                    }
                }
            }

        }

        public long[] GetLchFull(byte[] rgb)
        {
            for (int i = 0; i < 3; ++i)
            {
                // Requires fillFullMatrix to have run first; the stored values are returned with
                // no interpolation.
                lch[i] = this.pixLut[rgb[0], rgb[1], rgb[2], i];
            }

            return this.lch ;
        }

        public long[] GetLch(byte[] rgb)
        {
            // With spacing 4 and R = 10: Rlow = 2, Rhigh = 3 and Rm = 2, so nodes r = 8 and r = 12
            // each get weight 2 of 4 along this axis.
            Rlow = rgb[0] / spacing;
            Rhigh = Rlow + 1;
            Glow = rgb[1] / spacing;
            Ghigh = Glow + 1;
            Blow = rgb[2] / spacing;
            Bhigh = Blow + 1;
            Rm = rgb[0] % spacing;
            Gm = rgb[1] % spacing;
            Bm = rgb[2] % spacing;
            blended = 0;
            for (int i = 0; i < 3; ++i)
            {
                corners[0] = this.lut[Rlow, Glow, Blow, i];
                corners[1] = this.lut[Rhigh, Glow, Blow, i];
                corners[2] = this.lut[Rlow, Ghigh, Blow, i];
                corners[3] = this.lut[Rhigh, Ghigh, Blow, i];
                corners[4] = this.lut[Rlow, Glow, Bhigh, i];
                corners[5] = this.lut[Rhigh, Glow, Bhigh, i];
                corners[6] = this.lut[Rlow, Ghigh, Bhigh, i];
                corners[7] = this.lut[Rhigh, Ghigh, Bhigh, i];
                // Hues are blended on the near side of 0/360: a corner more than half a circle
                // (32760 = 180 * 182) from the first corner is moved by a full circle first.
                if (i == 2)
                    for (int k = 1; k < 8; ++k)
                    {
                        // For example, corners of 100 (about 0.5°) and 65400 (about 359.3°) differ
                        // by 65300, so 65400 becomes -120 before blending.
                        if (corners[k] - corners[0] > 32760) corners[k] -= 65520;
                        if (corners[0] - corners[k] > 32760) corners[k] += 65520;
                    }
                // Each corner's weight is the product of its distances to the opposite sides of
                // the cell. The eight weights add up to M³ = denom, so the division below gives
                // their weighted mean. With Rm = Gm = Bm = 0, only corners[0] has any weight and
                // the grid value comes back unchanged.
                blended = corners[0] * ((M - Rm) * (M - Gm) * (M - Bm));
                blended = blended + ((corners[1]) * (Rm * (M - Gm) * (M - Bm)));
                blended = blended + ((corners[2]) * ((M - Rm) * Gm * (M - Bm)));
                blended = blended + ((corners[3]) * (Rm * Gm * (M - Bm)));
                blended = blended + ((corners[4]) * ((M - Rm) * (M - Gm) * Bm));
                blended = blended + ((corners[5]) * (Rm * (M - Gm) * Bm));
                blended = blended + ((corners[6]) * ((M - Rm) * Gm * Bm));
                blended = blended + ((corners[7]) * (Rm * Gm * Bm));
                blended = blended / (denom);
                // Brings a blended hue that went below zero back into 0..65519; for example, -60
                // becomes 65460.
                if (i == 2) blended = (blended + 65520) % 65520;
                lch[i] = blended;
            }
            return this.lch;

        }


    }

}
