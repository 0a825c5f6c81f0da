/*
 * Turns L*, C* and h* limit settings into three weight tables at 0.1-unit resolution, and
 * multiplies one entry from each to weight a color. Each setter copies its values and rebuilds
 * only its own table. The L* and C* tables are trapezoids built by generateMatrix, and the hue
 * table is a plateau with fade ramps on a circle that may wrap past 360. GetWeight only reads the
 * tables, so the setters must run before its weights mean anything.
 */
using System;



namespace SelectiveColorAdjust
{
	public class LchLimits
	{
        /// <summary>
        /// Until the setters run, all three tables are zero, so GetWeight gives 0 for any color
        /// whose slots fall inside them.
        /// </summary>
        public LchLimits() {
            lLimits = new double[4];
            cLimits = new double[4];
            lmatrix = new double[1001];
            cmatrix = new double[1281];
            hmatrix = new double[3601];
        }



        /// <summary>
        /// Each coordinate times 10 is rounded by Convert.ToInt32 to a table slot, so L 50.04 reads
        /// slot 500. Weights of L 0.5, C 1 and H 0.5 give 0.25, and the early returns skip the
        /// later lookups once one weight is zero.
        /// </summary>
        public double GetWeight(double L, double C, double H)
        {
            int lseg = Convert.ToInt32(L * 10.0);
            double lweight = this.lmatrix[lseg];
            if (lweight == 0.0)
                return 0.0;

            int cseg = Convert.ToInt32(C * 10.0);
            double cweight = this.cmatrix[cseg];
            if (cweight == 0.0)
                return 0.0;

            int hseg = Convert.ToInt32(H * 10.0);
            double hweight = this.hmatrix[hseg];
            if (hweight == 0.0)
                return 0.0;

            return lweight * cweight * hweight;
        }







        public void SetIsLfullRange(bool isFull) { isLfullRange = isFull; }
        public void SetIsCfullRange(bool isFull) { isCfullRange = isFull; }
        public void SetIsHfullRange(bool isFull) { isHfullRange = isFull; }

        /// <summary>
        /// Only the first four entries are read, in L* units: where the weight leaves zero, reaches
        /// one, leaves one and returns to zero.
        /// </summary>
        public void setLstarLimitVals(double[] lvals)
        {
            for (int i = 0; i < 4; i++)
                this.lLimits[i] = lvals[i];

            deriveLimMatrix();
        }

        /// <summary>
        /// Same rule as for L*, but the table spans 0 to 150.
        /// </summary>
        public void setCstarLimitVals(double[] cvals)
        {
            for (int i = 0; i < 4; i++)
                this.cLimits[i] = cvals[i];
            deriveCstarLimMatrix();
        }

        /// <summary>
        /// hval is the hue centre in degrees, hPlusMinus the half-width of full weight and hTrans
        /// the fade width on each side. A half-width of exactly 180 overrides any earlier
        /// SetIsHfullRange value and fills the table with 1.
        /// </summary>
        public void setHstarLimitVals(double hval, double hPlusMinus, double hTrans)
        {
            this.hstar = hval;
            this.hstarPlusMinus = hPlusMinus;
            this.hstarTrans = hTrans;
            this.isHfullRange = (hPlusMinus == 180d);
            deriveHstarLimMatrix();
        }


        public double getLlimVal(int i) { return this.lLimits[i]; }
        public double getClimVal(int i) { return this.cLimits[i]; }
        public double getHval() { return hstar; }
        public double getHvalPlusMinus() { return hstarPlusMinus; }
        public double getHvalTrans() { return this.hstarTrans; }


        /// <summary>
        /// Scales the values by 10, rounds them and clamps them to 0..nmax as slot corners, then
        /// writes zeros outside, ones on the plateau and linear ramps between. For vals {10, 20,
        /// 30, 40} and num 100 the corners are 100, 200, 300, 400, so slot 150 gets 1 - 50/100 =
        /// 0.5 and slot 350 gets 50/100 = 0.5.
        /// </summary>
        private double[] generateMatrix(int num, double[] vals)
        {
            int[] rounded = new int[4];
            int[] corners ={ 0, 0, 0, 0 };
            int nmax = (10 * num) + 1;
            for (int i = 0; i < 4; i++)
            {
                rounded[i] = Convert.ToInt32(Math.Round(vals[i] * 10.0, 0));
                corners[i] = (rounded[i] < 0) ? 0 : rounded[i];
                corners[i] = (corners[i] > nmax) ? nmax : corners[i];
            }
            double[] matrix = new double[nmax];
            for (int i = 0; i < corners[0]; i++) matrix[i] = 0.0;
            for (int i = corners[3]; i < nmax; i++) matrix[i] = 0.0;
            for (int i = corners[1]; i < corners[2]; i++) matrix[i] = 1.0;

            // riseLength and fallLength are the lengths of the two ramps in table steps. A zero length is
            // never divided by, because its ramp loop runs no iterations.
            double riseLength = corners[1] - corners[0];
            double fallLength = corners[3] - corners[2];
            int start = (corners[0] < 0) ? 0 : corners[0];
            int end = (corners[3] > nmax - 1) ? nmax : corners[3];
            
            // riseLength is length of first segment in plateau...
            // fallLength is length of last segment in plateau...
            for (int i = start; i < corners[1]; i++)
                matrix[i] = 1.0 - ((corners[1] - i) / riseLength);
            for (int i = end - 1; i >= corners[2]; i--)
                matrix[i] = (corners[3] - i) / fallLength;
            
            return matrix;
        }

        private void deriveLimMatrix()
        {
            this.lmatrix = generateMatrix(100, this.lLimits);
        }

        private void deriveCstarLimMatrix()
        {
            this.cmatrix = generateMatrix(150, this.cLimits);
        }

        /// <summary>
        /// Edges are first rounded to whole degrees, and starts below 0 move up by 360. Span
        /// lengths become tenth-degree steps, adding 360 when a span crosses 0. For centre 30,
        /// half-width 10 and fade 5, slots 150-200 ramp up (175 is 0.5), 200-400 are 1 and 400-450
        /// ramp down.
        /// </summary>
        private void deriveHstarLimMatrix()
        {
            this.hmatrix = new double[3601];
            if (this.isHfullRange)
            {
                for (int i = 0; i < 3601; i++) hmatrix[i] = 1.0;
                return;
            }
            int fadeStart = Convert.ToInt32(this.hstar - this.hstarPlusMinus - this.hstarTrans);
            if (fadeStart < 0) fadeStart += 360;
            int firstPlateauStart = Convert.ToInt32(this.hstar - this.hstarPlusMinus);
            if (firstPlateauStart < 0) firstPlateauStart += 360;
            int firstPlateauEnd = Convert.ToInt32(this.hstar + this.hstarPlusMinus);
            int fadeEnd = Convert.ToInt32(firstPlateauEnd + this.hstarTrans);
            // in units of resolution of 0.1 degrees, so * 10 to convert to ints
            int preTransition = firstPlateauStart - fadeStart;
            int plateauRange = firstPlateauEnd - firstPlateauStart;
            int postTransition = fadeEnd - firstPlateauEnd;
            preTransition = (preTransition < 0) ? (preTransition + 360) * 10 : preTransition * 10;
            plateauRange = (plateauRange < 0) ? (plateauRange + 360) * 10 : plateauRange * 10;
            postTransition = (postTransition < 0) ? (postTransition + 360) * 10 : postTransition * 10;
            // negative values can be wrapped around 360...

            double weight = 0.0;
            // Each loop subtracts 3600 once when a slot passes 3600, so a span crossing 0
            // continues from slot 1. For centre 5, half-width 10 and fade 5, the plateau runs from
            // 3550 to 3750, landing on 3550-3600 and 1-150.
            for (int i = 0; i <= preTransition; i++)
            {
                int n = fadeStart * 10 + i;
                weight = (double)i / preTransition;
                if (n > 3600) n -= 3600;
                this.hmatrix[n] = weight;
            }
            for (int i = 0; i <= postTransition; i++)
            {
                int n = firstPlateauEnd * 10 + i;
                weight = 1.0 - (double)i / postTransition;
                if (n > 3600) n -= 3600;
                this.hmatrix[n] = weight;
            }
            // The plateau is written last so its 1.0 replaces the ramp values at the slots they
            // share.
            for (int i = 0; i <= plateauRange; i++)
            {
                int n = firstPlateauStart * 10 + i;
                weight = 1.0;
                if (n > 3600) n -= 3600;
                this.hmatrix[n] = weight;
            }
            // Hue 0 and hue 360 are the same colour, so a span that wraps past 3600 marks slot 0 too.
            this.hmatrix[0] = Math.Max(this.hmatrix[0], this.hmatrix[3600]);
            return;
        }

        private double[] lLimits;
        private double[] cLimits;
        private double hstar;
        private double hstarPlusMinus;
        private double hstarTrans;
        private bool isLfullRange;
        private bool isCfullRange;
        private bool isHfullRange;
        /// <summary>
        /// Indexed by value times 10: 1001 L* slots, 3601 hue slots, and 1501 C* slots once
        /// setCstarLimitVals has run.
        /// </summary>
        private double[] lmatrix;
        private double[] cmatrix;
        private double[] hmatrix;
    }
 }
