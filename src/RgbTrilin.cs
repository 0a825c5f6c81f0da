/*
 * Recolors a 24-bit bitmap through a three-dimensional lookup grid. Each channel is split by
 * period into a grid cell and an offset, and the output is a trilinear blend of the cell's eight
 * corner nodes. The grid comes from FillDefaultMatrix, or from a derived SetMatrix that
 * ProcessBitmap calls while matrixSet is false; SetNumIndeces changes the spacing and clears that
 * flag. ProcessNewBitmap reads the locked source pixels, blends each one unless the mask keeps it,
 * raises a progress event per row and writes a new bitmap, reading Interpolate's per-instance
 * output buffer right after each call.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;


namespace SelectiveColorAdjust 
{
	public class RgbTrilin 
	{
		// Summary
		// Maps an incoming 24 bit deep RGB bitmap image to a (presumably) different defined RGB bitmap image
        // using a three linear interpolation algorithm.  

        // A three dimensional array: 
        //     redIndex x blueIndex x greenIndex x rgb, 
        // where redIndex, blueIndex, and greenIndex are the number of indeces selected to define the initial RGB image
        // and rgb = 0 for red, 1 for green, 2 for blue (so the size of the array is 3 * redIndex * blueIndex * greenIndex)
        // defines the final RGB image.
        // Also a three dimensional bool array: 
        //     redIndex + 1 x blueIndex + 1 x greenIndex + 1, 
        // contains bools telling whether a matrix element is the identity transform or not.



		public RgbTrilin() 
		{
            // Defaults give 65 nodes per axis, 4 apart. periodCubed must stay period cubed because
            // it is the total of the eight corner weights.
            nIndeces = 64; period = 4; periodCubed = 64;
            interpolatedColor = new byte[3];
        }
        public void SetNumIndeces(int numIndeces)
        {
            // Accepts 1 to 256; 256 gives period 1 and a node for every value.
            if (numIndeces <= 0 || numIndeces > 256)
                throw new Exception("index number must be between 0 and 256");
            // period is found by integer division, so a count that does not divide 256 is raised
            // to cover every value. For example, 100 gives a period of 2 and 128 cells.
            this.period = 256 / numIndeces;
            this.periodCubed = this.period * this.period * this.period;
            nIndeces = 255 / this.period + 1;
            // Clearing the flag makes the next ProcessBitmap call SetMatrix; until a grid is built
            // again, ProcessNewBitmap returns null.
            this.matrixSet = false;
            return;
        }

        public void FillDefaultMatrix()
        {
            // The grid has nIndeces+1 nodes per axis so that Interpolate can always read index+1.
            // The last node is pinned to 255.
            this.matrix = new byte[nIndeces + 1, nIndeces + 1, nIndeces + 1, 3];
            this.MatrixIsChanged = new bool[nIndeces + 1, nIndeces + 1, nIndeces + 1];
            // With every flag false, Interpolate copies each pixel unchanged.
            for (int rindex = 0; rindex <= nIndeces; rindex++)
                for (int gindex = 0; gindex <= nIndeces; gindex++)
                    for (int bindex = 0; bindex <= nIndeces; bindex++)
                    {
                        matrix[rindex, gindex, bindex, 0] = Convert.ToByte(Math.Min(rindex * period, 255));
                        matrix[rindex, gindex, bindex, 1] = Convert.ToByte(Math.Min(gindex * period, 255));
                        matrix[rindex, gindex, bindex, 2] = Convert.ToByte(Math.Min(bindex * period, 255));
                        this.MatrixIsChanged[rindex, gindex, bindex] = false;
                    }
                
            this.matrixSet = true;
            return;
        }

        /// <summary>
        /// Works on the bitmap given to SetBmpOrig and stores the result for GetBmpNew. The base
        /// SetMatrix does nothing, so a plain RgbTrilin needs FillDefaultMatrix first or the result
        /// is null. The completion event is raised whether or not a bitmap was produced.
        /// </summary>
        public void ProcessBitmap()
        {
            if (!this.matrixSet)
                this.SetMatrix();

            this.bmpNew = ProcessNewBitmap(bmpOrig);

            ImageProcessProgressEventArgs completedArgs = new ImageProcessProgressEventArgs(100.0);
            completedArgs.SetIsCompleted(true);
            if (OnImageProcessingProgress != null)
                OnImageProcessingProgress(this, completedArgs);
        }


        public Bitmap ProcessNewBitmap(Bitmap bmpIn)
        {
            // Stored before any check so CancelProcessing can reach the bitmap once it is locked.
            this.lockedBmp = bmpIn;
            if (!matrixSet) { return null; }
            if (bmpIn == null) return null;
            if (bmpIn.PixelFormat != PixelFormat.Format24bppRgb)
                throw new Exception("bitmap must be 24 bit per pixel format.");

            ImageProcessProgressEventArgs progressArgs = new ImageProcessProgressEventArgs(0.0);
            int width = bmpIn.Width;
            int height = bmpIn.Height;
            // At least 1 avoids dividing by zero for a one-row image; for 101 rows, row 50 reports
            // 0.5 and the last row 1.0.
            double lastRow = Math.Max(height - 1, 1);

            // three dimensional byte array to receive old data and return new data...
            byte[,,] data = new byte[3, width, height];
            int stride;
            byte r;
            byte g;
            byte b;

            // The source is only read; results go to a new bitmap, so the source pixels are left
            // as they were.
            this.lockedBmpData = bmpIn.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, bmpIn.PixelFormat);
            IntPtr scan0 = this.lockedBmpData.Scan0;
            stride = this.lockedBmpData.Stride;

            unsafe
            {
                byte* p = (byte*)scan0;
                for (int Row = 0; Row < height; Row++)
                {
                    for (int Col = 0; Col < width; Col++)
                    {
                        // Rows are stride bytes apart, which can exceed width * 3 because of
                        // padding, and each pixel is stored blue, green, red, so red sits at
                        // offset 2.
                        r = p[Row * stride + Col * 3 + 2];
                        g = p[Row * stride + Col * 3 + 1];
                        b = p[Row * stride + Col * 3 + 0];

                        if (this.mask == null) // no masking
                        {
                            Interpolate(new RGB { r = r, g = g, b = b });
                            data[0, Col, Row] = this.interpolatedColor[0];
                            data[1, Col, Row] = this.interpolatedColor[1];
                            data[2, Col, Row] = this.interpolatedColor[2];
                        }
                        else if (this.mask[Col, Row])
                        {
                            // A true mask entry keeps the source pixel; the mask is indexed
                            // [column, row] and must cover the whole image.
                            data[0, Col, Row] = r;
                            data[1, Col, Row] = g;
                            data[2, Col, Row] = b;
                            continue;
                        }
                        else
                        {
                            Interpolate(new RGB { r = r, g = g, b = b });
                            data[0, Col, Row] = this.interpolatedColor[0];
                            data[1, Col, Row] = this.interpolatedColor[1];
                            data[2, Col, Row] = this.interpolatedColor[2];
                        }
                    }
                    if (OnImageProcessingProgress != null)
                    {
                        // Progress is a fraction from 0 to 1, while the completed event uses 100.
                        progressArgs.setProgress(Row / lastRow);
                        OnImageProcessingProgress(this, progressArgs);
                    }
                }
            }
            bmpIn.UnlockBits(this.lockedBmpData);
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            GetNewBmp(data, bmp);
            return bmp;
        }


        /// <summary>
        /// Unlocks the bitmap ProcessNewBitmap last locked. lockedBmpData is not cleared after the
        /// normal unlock, so a later call still reaches UnlockBits, and the empty catch discards
        /// any exception from it.
        /// </summary>
        public void CancelProcessing()
        {
            if (this.lockedBmp != null && this.lockedBmpData != null)
            {
                try
                {
                    this.lockedBmp.UnlockBits(this.lockedBmpData);
                }
                catch { }
            }
        }


        /// <summary>
        /// data holds red, green, blue, while the bitmap stores blue, green, red: offset i takes
        /// channel 2 - i, so data[0] (red) lands at offset 2.
        /// </summary>
        private unsafe void GetNewBmp(byte[,,] data, Bitmap bmp)
        {
            // Assumes that bitmap is 24 bit per pixel...

            
            int width = bmp.Width;
            int height = bmp.Height;
            if (bmp.PixelFormat != PixelFormat.Format24bppRgb)
                throw new Exception("bitmap must be 24 bit per pixel format.");
            BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            IntPtr scan0 = bmpData.Scan0;
            int stride = bmpData.Stride;
            byte* p = (byte*)scan0;
            for (int iy = 0; iy < height; iy++)
                for (int ix = 0; ix < width; ix++)
                    for (int i = 0; i < 3; i++)
                    {
                        p[iy * stride + ix * 3 + i] = data[2 - i, ix, iy];
                    }
            
            bmp.UnlockBits(bmpData);
            return;


		}

        private void Interpolate(RGB color)
        {
            // Integer division picks the cell and the remainder the offset inside it; with period
            // 4, value 130 gives cell 32, offset 2. Value 255 gives cell 63, offset 3, which is
            // why the grid has a node at index nIndeces.
            rIndex = color.r / period;
            gIndex = color.g / period;
            bIndex = color.b / period;
            rRemainder = color.r % period;
            gRemainder = color.g % period;
            bRemainder = color.b % period;

            // When all eight corners are unchanged the input is returned exactly. A blend would
            // not always reproduce it: the last node is 255, not 256, so value 255 blends 252 and
            // 255 into (252·1 + 255·3) / 4, which truncates to 254.
            if (
                !(this.MatrixIsChanged[rIndex, gIndex, bIndex]) &&
                !(this.MatrixIsChanged[rIndex + 1, gIndex, bIndex]) &&
                !(this.MatrixIsChanged[rIndex, gIndex + 1, bIndex]) &&
                !(this.MatrixIsChanged[rIndex + 1, gIndex + 1, bIndex]) &&
                !(this.MatrixIsChanged[rIndex, gIndex, bIndex + 1]) &&
                !(this.MatrixIsChanged[rIndex + 1, gIndex, bIndex + 1]) &&
                !(this.MatrixIsChanged[rIndex, gIndex + 1, bIndex + 1]) &&
                !(this.MatrixIsChanged[rIndex + 1, gIndex + 1, bIndex + 1])
                )
            {
                this.interpolatedColor[0] = color.r;
                this.interpolatedColor[1] = color.g;
                this.interpolatedColor[2] = color.b;
                return;
            }



            long blended = 0;
            for (int c = 0; c < 3; c++)
            {

                // Each corner is weighted by the product of the offsets toward the opposite
                // corner, so the eight weights sum to period cubed; with all offsets 0 the first
                // corner's value comes back unchanged.
                blended =
                matrix[rIndex, gIndex, bIndex, c] * (period - rRemainder) * (period - gRemainder) * (period - bRemainder) +
                    matrix[rIndex + 1, gIndex, bIndex, c] * (rRemainder) * (period - gRemainder) * (period - bRemainder) +
                    matrix[rIndex, gIndex + 1, bIndex, c] * (period - rRemainder) * (gRemainder) * (period - bRemainder) +
                    matrix[rIndex + 1, gIndex + 1, bIndex, c] * (rRemainder) * (gRemainder) * (period - bRemainder) +
                    matrix[rIndex, gIndex, bIndex + 1, c] * (period - rRemainder) * (period - gRemainder) * (bRemainder) +
                    matrix[rIndex + 1, gIndex, bIndex + 1, c] * (rRemainder) * (period - gRemainder) * (bRemainder) +
                    matrix[rIndex, gIndex + 1, bIndex + 1, c] * (period - rRemainder) * (gRemainder) * (bRemainder) +
                    matrix[rIndex + 1, gIndex + 1, bIndex + 1, c] * (rRemainder) * (gRemainder) * (bRemainder);
                // Long division truncates, so results round down.
                blended /= periodCubed;
                interpolatedColor[c] = Convert.ToByte(blended);
            }

            return;
        }



        ///<summary>
        ///A virtual routine that can be used to introduce derived versions of this class.
        ///</summary>
        public virtual void SetMatrix() {}
        /// <summary>
        /// Writes one line per node for indices 0 to nIndeces - 1 on each axis: its three indices,
        /// then its three output bytes. The matrix must already be built.
        /// </summary>
        public void PrintMatrix(string fname)
        {
            FileInfo fl = new FileInfo(fname);
            TextWriter wr = fl.CreateText();
            for (int rindex = 0; rindex < nIndeces; rindex++)
                for (int gindex = 0; gindex < nIndeces; gindex++)
                    for (int bindex = 0; bindex < nIndeces; bindex++)
                    {
                        wr.WriteLine("{0}, {1}, {2}:	{3}    {4}    {5}",
                            rindex, gindex, bindex,
                            this.matrix[rindex, gindex, bindex, 0],
                            this.matrix[rindex, gindex, bindex, 1],
                            this.matrix[rindex, gindex, bindex, 2]);
                    }
            wr.Close();
            return;
        }
        /// <summary>
        /// True entries mark pixels that ProcessNewBitmap leaves as they are; null turns masking
        /// off.
        /// </summary>
        public void SetMask(bool[,] maskNew) { this.mask = maskNew; }
        public delegate void ImageProcessingProgress(object sender, ImageProcessProgressEventArgs args);
        /// <summary>
        /// Raised after each row with the completed fraction, then by ProcessBitmap with 100 and
        /// the completed flag.
        /// </summary>
        public event ImageProcessingProgress OnImageProcessingProgress;

        public void SetBmpOrig(Bitmap bmpIn) { this.bmpOrig = bmpIn; }
        public Bitmap GetBmpNew() { return this.bmpNew; }
        public Bitmap GetBmpOrig() { return this.bmpOrig; }

        /// <summary>
        /// Indexed [red node, green node, blue node, channel] with nIndeces + 1 nodes per axis;
        /// channel 0 is red.
        /// </summary>
        protected byte[,,,] matrix;
        /// <summary>
        /// A false entry promises Interpolate that the node maps to its own color.
        /// </summary>
        protected bool[,,] MatrixIsChanged;
        protected int nIndeces;
        protected int period;
        protected int periodCubed;
        protected bool[,] mask;
        protected Bitmap bmpOrig;
        protected Bitmap bmpNew;
        protected bool matrixSet;
        /// <summary>
        /// Scratch values written by each Interpolate call.
        /// </summary>
        private int rIndex;
        private int gIndex;
        private int bIndex;
        private int rRemainder;
        private int gRemainder;
        private int bRemainder;
        /// <summary>
        /// Red, green and blue of the latest Interpolate result.
        /// </summary>
        private byte[] interpolatedColor;
        private Bitmap lockedBmp;
        private BitmapData lockedBmpData;

        protected struct RGB
        {
            public byte r;
            public byte g;
            public byte b;
        }
    }
}
