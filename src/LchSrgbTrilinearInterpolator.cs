/*
 * Builds the RgbTrilin lookup grid so that only colors inside an LCh selection are shifted. For
 * each grid node, myColorConvert turns the node's RGB into L*, C* and h* and lchLimits gives a
 * weight. A nonzero weight scales the three shifts before the color is converted back, while
 * zero-weight nodes keep their own color and are flagged unchanged so Interpolate passes nearby
 * pixels through. Limits and shifts must be set before SetMatrix runs, since changing them leaves
 * matrixSet as it was.
 */
using System;




namespace SelectiveColorAdjust
{
    public class LchSrgbTrilinearInterpolator:RgbTrilin
	{

        public LchSrgbTrilinearInterpolator()
        {
            this.lchLimits = new LchLimits();
            myColorConvert = new colorConvert();
        }


        public void SetLchLimits(LchLimits newLimits) { this.lchLimits = newLimits; }
        public void SetLchShifts(double l, double c, double h)
        { lshift = l; cshift = c; hshift = h; }
        public void setLshift(double l) { this.lshift = l; }
        public void setCshift(double c) { this.cshift = c; }
        public void setHshift(double h) { this.hshift = h; }

        public override void SetMatrix()
        {
            
            this.matrix = new byte[nIndeces + 1, nIndeces+1, nIndeces+1, 3];
            this.MatrixIsChanged = new bool[nIndeces + 1, nIndeces + 1, nIndeces+1];
            // Nodes are period apart with the last one pinned to 255, matching FillDefaultMatrix;
            // with period 4 they are 0, 4, ..., 252, 255.
            int[] rNodes = new int[nIndeces + 1];
            int[] gNodes = new int[nIndeces + 1];
            int[] bNodes = new int[nIndeces + 1];
            for (int node = 0; node < nIndeces; node++) { rNodes[node] = node * period; gNodes[node] = node * period; bNodes[node] = node * period; }
            rNodes[nIndeces] = 255; gNodes[nIndeces] = 255; bNodes[nIndeces] = 255;
            double weight = 0.0;

            for (int rindex = 0; rindex <= nIndeces; rindex++)
                for (int gindex = 0; gindex <= nIndeces; gindex++)
                    for (int bindex = 0; bindex <= nIndeces; bindex++)
                    {
                        myColorConvert.calcLch(Convert.ToByte(rNodes[rindex]), Convert.ToByte(gNodes[gindex]), Convert.ToByte(bNodes[bindex]));
                        weight = this.lchLimits.GetWeight(myColorConvert.getLstar(), myColorConvert.getCstar(), myColorConvert.getHstar());
                        if (weight == 0.0)
                        {
                            this.matrix[rindex, gindex, bindex, 0] = Convert.ToByte(rNodes[rindex]);
                            this.matrix[rindex, gindex, bindex, 1] = Convert.ToByte(gNodes[gindex]);
                            this.matrix[rindex, gindex, bindex, 2] = Convert.ToByte(bNodes[bindex]);
                            this.MatrixIsChanged[rindex, gindex, bindex] = false;
                        }
                        else
                        {
                            // The weight scales all three shifts, so a node with weight 0.5 and an
                            // h shift of 20 moves by 10. calcLch, setLchShift and calcRgb run on
                            // the same object in that order, so the shift applies to the node just
                            // converted.
                            myColorConvert.setLchShift(weight * this.lshift, weight * this.cshift, weight * this.hshift);
                            myColorConvert.calcRgb();
                            this.matrix[rindex, gindex, bindex, 0] = Convert.ToByte(myColorConvert.getRout());
                            this.matrix[rindex, gindex, bindex, 1] = Convert.ToByte(myColorConvert.getGout());
                            this.matrix[rindex, gindex, bindex, 2] = Convert.ToByte(myColorConvert.getBout());
                            // Flagged even when the shift leaves the color the same, which sends
                            // nearby pixels through full interpolation.
                            this.MatrixIsChanged[rindex, gindex, bindex] = true;

                        }
                    }
            matrixSet = true;
            return;
        }



        private colorConvert myColorConvert;
        private LchLimits lchLimits;
        private double lshift;
        private double cshift;
        private double hshift;


    }




}
