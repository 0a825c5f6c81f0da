/*
 * Holds the program's saved options and stores them one value per line in an options.ini file
 * under the user's application data folder. The constructor loads the accepted ranges from a
 * FormPrefs instance. read() then fills each option from the file, using a FormPrefs default for
 * any integer line that is missing, blank or outside its range, and falls back to setDefaults()
 * for every option when a line cannot be parsed. write() deletes the file and writes the nine
 * values back in the order read() expects, so the two methods must change together.
 */
using System;
using System.Runtime.CompilerServices;

namespace SelectiveColorAdjust
{
    /// <summary>
    /// Marked serializable, so the protected option fields and the private range fields below all
    /// take part in serialization.
    /// </summary>
    [Serializable]
    public class settings
    {
        // getters and setter function only
        // these variable can not be accessed from outside

        protected int _jpegQuality;
        /// <summary>
        /// The edge and plus/minus values are kept per channel; index 0, 1 and 2 of the FormPrefs
        /// arrays map to L, C and H in that order.
        /// </summary>
        protected int _lEdge      ;
        protected int _cEdge      ;
        protected int _hEdge      ;
        protected int _lDefaultPlusMinus;
        protected int _cDefaultPlusMinus;
        protected int _hDefaultPlusMinus;
        protected bool _doNotShowStepByStepHelp;
        protected bool _UseLzwForTiff;

        /// <summary>
        /// These are accepted [min, max] ranges that read() uses to reject values from the file. The
        /// first three pairs bound the L, C and H edges, the last three the default plus/minus values.
        /// </summary>
        private int lEdgeMin, lEdgeMax;
        private int cEdgeMin, cEdgeMax;
        private int hEdgeMin, hEdgeMax;
        private int lPlusMinusMin, lPlusMinusMax;
        private int cPlusMinusMin, cPlusMinusMax;
        private int hPlusMinusMin, hPlusMinusMax;
        /// <summary>
        /// Bounds for the jpeg quality number read from the file; a value within them still passes
        /// through the jpegQuality setter, which clamps it to 0..3.
        /// </summary>
        private int jpegMin, jpegMax;

        public int jpegQuality 
        {
            get
            {
                return _jpegQuality;
            }
            // Clamps to 0..3: for example 5 is stored as 3 and -2 as 0. read() assigns through
            // this setter, while setDefaults() writes the field directly.
            set  
            {
                _jpegQuality = value ;
                if (_jpegQuality < 0)
                {
                    _jpegQuality = 0 ;
                }
                if (_jpegQuality > 3)
                {
                    _jpegQuality = 3 ;
                }
            }
	    }

        /// <summary>
        /// Stored as given; range checks on the edge and plus/minus values happen only in read().
        /// </summary>
        public int lEdge
        {
            get
            {
                return _lEdge;
            }
            set
            {
                _lEdge = value;
            }
        }

        public int cEdge
        {
            get
            {
                return _cEdge;
            }
            set
            {
                _cEdge = value;
            }
        }
        public int hEdge
        {
            get
            {
                return _hEdge;
            }
            set
            {
                _hEdge = value;
            }
        }
        public int lDefaultPlusMinus
        {
            get
            {
                return _lDefaultPlusMinus;
            }
            set
            {
                _lDefaultPlusMinus = value;
            }
        }
        public int cDefaultPlusMinus
        {
            get
            {
                return _cDefaultPlusMinus;
            }
            set
            {
                _cDefaultPlusMinus = value;
            }
        }
        public int hDefaultPlusMinus
        {
            get
            {
                return _hDefaultPlusMinus;
            }
            set
            {
                _hDefaultPlusMinus = value;
            }
        }
        public bool doNotShowStepByStepHelp
        {
            get
            {
                return _doNotShowStepByStepHelp;
            }
            set
            {
                _doNotShowStepByStepHelp = value;
            }
        }

        /// <summary>
        /// Both flags are written by bool.ToString as True or False, which is the text
        /// Convert.ToBoolean accepts when read() parses them back.
        /// </summary>
        public bool UseLzwForTiff
        {
            get
            {
                return _UseLzwForTiff;
            }
            set
            {
                _UseLzwForTiff = value;
            }
        }


        /// <summary>
        /// Sets only the validation ranges; the option values stay at zero or false until read() or
        /// a setter fills them.
        /// </summary>
        public settings()
        {
            // Wide provisional bounds that hold only until the values from
            // FormPrefs below replace them.
            lEdgeMin = -1000;
            lEdgeMax = 1000;
            cEdgeMin = -1000;
            cEdgeMax = 1000;
            hEdgeMin = -1000;
            hEdgeMax = 1000;
            lPlusMinusMin = -1000;
            lPlusMinusMax = 1000;
            cPlusMinusMin = -1000;
            cPlusMinusMax = 1000;
            hPlusMinusMin = -1000;
            hPlusMinusMax = 1000;
            jpegMin = -100;
            jpegMax = 1000;

            FormPrefs prefs = new FormPrefs(true);
            prefs.GetDefaultRangeVals();
            prefs.GetDefaultEdgeVals();
            // Each limit table has one row per channel (0 = L, 1 = C, 2 = H), with column 0
            // holding the minimum and column 1 the maximum.
            int[,] edgeLimitVal = prefs.GetEdgeLimitVals ();
            int[,] lchLimitVal = prefs.GetRangeLimitVals ();
            lEdgeMin = edgeLimitVal[0, 0];
            lEdgeMax = edgeLimitVal[0, 1];
            cEdgeMin = edgeLimitVal[1, 0];
            cEdgeMax = edgeLimitVal[1, 1];
            hEdgeMin = edgeLimitVal[2, 0];
            hEdgeMax = edgeLimitVal[2, 1];
            lPlusMinusMin = lchLimitVal[0, 0];
            lPlusMinusMax = lchLimitVal[0, 1];
            cPlusMinusMin = lchLimitVal[1, 0];
            cPlusMinusMax = lchLimitVal[1, 1];
            hPlusMinusMin = lchLimitVal[2, 0];
            hPlusMinusMax = lchLimitVal[2, 1];
            // Element 1 of this array becomes the minimum and element 0 the maximum.
            int[] jpegLimits = prefs.GetJpegMaxMin();
            jpegMin = jpegLimits[1];
            jpegMax = jpegLimits[0];
        }

        // Methods here
        public  void write()
        {
            // The delete runs outside the try, so an exception from it reaches the caller; errors
            // while creating or writing the file are caught and can leave a partial file.
            string filename;
            filename = GetFileName();
            System.IO.FileInfo optionsFile = new System.IO.FileInfo(GetFileName());
            if (optionsFile.Exists )
            {
                optionsFile.Delete();
            }
            System.IO.StreamWriter objWriter = null;
            try
            {
                objWriter = System.IO.File.CreateText(filename);
                // The order of these nine lines is the file format: jpeg quality, the two flags,
                // the L, C and H edges, then the L, C and H plus/minus values.
                objWriter.WriteLine(this.jpegQuality.ToString());
                objWriter.WriteLine(this.UseLzwForTiff.ToString());
                objWriter.WriteLine(this.doNotShowStepByStepHelp.ToString());
                objWriter.WriteLine(this.lEdge.ToString());
                objWriter.WriteLine(this.cEdge.ToString());
                objWriter.WriteLine(this.hEdge.ToString());
                objWriter.WriteLine(this.lDefaultPlusMinus.ToString());
                objWriter.WriteLine(this.cDefaultPlusMinus.ToString());
                objWriter.WriteLine(this.hDefaultPlusMinus.ToString());
                objWriter.Close();
            }
            catch
            {
                // A failed write closes the file too, so that it is not left locked; closing can
                // fail again on the unwritten rest, and that is swallowed as well.
                try { if (objWriter != null) objWriter.Close(); } catch { }
            }
        }

        /// <summary>
        /// Builds the path of options.ini in a SelectiveColorAdjust folder under the roaming
        /// application data folder, and creates that folder if needed so that read() and write()
        /// can open the file without a further check.
        /// </summary>
        private string GetFileName()
        {
            string pathstring;
            pathstring = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            pathstring = pathstring + "\\SelectiveColorAdjust";
            if ((!System.IO.Directory.Exists(pathstring)))
            {
                System.IO.Directory.CreateDirectory(pathstring);
            }
            pathstring = pathstring + "\\options.ini";
            return pathstring;
        }

        /// <summary>
        /// Reads the options in write()'s order. An integer line that is missing, blank or out of
        /// range takes that option's FormPrefs default, and a missing flag line takes the FormPrefs
        /// flag default.
        /// </summary>
        public  void read()
        {
            string filename;
            filename = GetFileName();
            System.IO.FileInfo optionsFile = new System.IO.FileInfo (GetFileName());
            // The defaults come from a fresh FormPrefs, while the ranges checked below were set by
            // the constructor.
            FormPrefs prefs = new FormPrefs(true);
            int[] defaultEdgeLevels = prefs.GetDefaultEdgeVals();
            int[] defaultLchLevels = prefs.GetDefaultRangeVals();
            int     defaultJpegq   = prefs.GetJpegDefault();
            // Without a file, setDefaults() supplies every value, and nothing is written here.
            if (!(optionsFile.Exists))
            {
                setDefaults();
                return;
            }
            System.IO.StreamReader objReader = null;
            try
            {
                objReader = System.IO.File.OpenText (filename);
                string strLine;

                strLine = objReader.ReadLine();
                // ReadLine returns null past the end of the file, so a file with fewer lines gives
                // defaults for the options that follow.
                if (!isValidString (strLine))
                {
                    this.jpegQuality = defaultJpegq;
                }
                else
                {
				    // Convert.ToInt32 throws on non-numeric text such as "abc"; the catch then
				    // replaces every option with setDefaults() values, including those already
				    // read.
				    int jqval = System.Convert.ToInt32(strLine);
				    // If the range were 0 to 100, a line of 150 would take the default, while 50
				    // would pass the check but be stored as 3 by the setter.
				    if (jqval < jpegMin || jqval > jpegMax)
				    {
					    this.jpegQuality = defaultJpegq;
				    }
				    else
				    {
                        this.jpegQuality = jqval;
				    }
                }

                strLine = objReader.ReadLine();
                // Only null is checked here. Blank text, or text other than True or False (case
                // ignored), makes Convert.ToBoolean throw, so the whole file falls back to
                // setDefaults().
                if (strLine != null)
                    this.UseLzwForTiff = System.Convert.ToBoolean(strLine);
                else
                    this.UseLzwForTiff = prefs.GetDefaultUseLzw();

                strLine = objReader.ReadLine();
                if (strLine != null)
                    this.doNotShowStepByStepHelp = System.Convert.ToBoolean(strLine);
                else
                    this.doNotShowStepByStepHelp = prefs.GetDefaultDoNotShowStepHelp();

                strLine = objReader.ReadLine();
                if (!isValidString(strLine))
                {
                    this.lEdge = defaultEdgeLevels[0];
                }
                else
                {
                    int ledge = System.Convert.ToInt32(strLine);
                    // A value equal to a bound is kept; only a value strictly outside [lEdgeMin,
                    // lEdgeMax] takes the default.
                    if (ledge < lEdgeMin || ledge > lEdgeMax)
                    {
                        this.lEdge = defaultEdgeLevels[0];
                    }
                    else
                    {
                        this.lEdge = ledge ;
                    }
                }
                strLine = objReader.ReadLine();
                if (!isValidString(strLine))
                {
                    this.cEdge = defaultEdgeLevels[1];
                }
                else
                {
                    int cedge = System.Convert.ToInt32(strLine);
                    if (cedge < cEdgeMin || cedge > cEdgeMax)
                    {
                        this.cEdge = defaultEdgeLevels[1];
                    }
                    else
                    {
                        this.cEdge = cedge ;
                    }
                }
                strLine = objReader.ReadLine();
                if (!isValidString(strLine))
                {
                    this.hEdge = defaultEdgeLevels[2];
                }
                else
                {
                    int hedge = System.Convert.ToInt32(strLine);
                    if (hedge < hEdgeMin || hedge > hEdgeMax)
                    {
                        this.hEdge = defaultEdgeLevels[2];
                    }
                    else
                    {
                        this.hEdge = hedge ;
                    }
                }
                // The plus/minus values follow the same pattern, but they are checked against the
                // range limits rather than the edge limits.
                strLine = objReader.ReadLine();
                if (!isValidString(strLine))
                {
                    this.lDefaultPlusMinus = defaultLchLevels[0];
                }
                else
                {
                    int ldefpm = System.Convert.ToInt32(strLine);
                    if (ldefpm < lPlusMinusMin || ldefpm > lPlusMinusMax)
                    {
                        this.lDefaultPlusMinus = defaultLchLevels[0];
                    }
                    else
                    {
                        this.lDefaultPlusMinus = ldefpm ;
                    }
                }
                strLine = objReader.ReadLine();
                if (!isValidString(strLine))
                {
                    this.cDefaultPlusMinus = defaultLchLevels[1];
                }
                else
                {
                    int cdefpm = System.Convert.ToInt32(strLine);
                    if (cdefpm < cPlusMinusMin || cdefpm > cPlusMinusMax)
                    {
                        this.cDefaultPlusMinus = defaultLchLevels[1];
                    }
                    else
                    {
                        this.cDefaultPlusMinus = cdefpm ;
                    }
                }
                strLine = objReader.ReadLine();
                if (!isValidString(strLine))
                {
                    this.hDefaultPlusMinus = defaultLchLevels[2];
                }
                else
                {
                    int hdefpm = System.Convert.ToInt32(strLine);
                    if (hdefpm < hPlusMinusMin || hdefpm > hPlusMinusMax)
                    {
                        this.hDefaultPlusMinus = defaultLchLevels[2];
                    }
                    else
                    {
                        this.hDefaultPlusMinus = hdefpm ;
                    }
                }
                objReader.Close();
            }
            catch
            {
                // A damaged file is closed here too, so that it can be written again.
                if (objReader != null) objReader.Close();
                setDefaults();
            }
        }

        /// <summary>
        /// True only for a line with at least one non-whitespace character; null means the end of
        /// the file was reached.
        /// </summary>
        private bool isValidString(string strVal)
        {
            if (strVal == null)
            {
                return false;
            }
            if (strVal.Trim().Length == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the fields directly, with fixed values for jpeg quality (2) and the two flags
        /// (false), and FormPrefs values for the edges and plus/minus values.
        /// </summary>
        private  void setDefaults()
        {

            // setup default values here
            this._jpegQuality = 2 ;
            this._doNotShowStepByStepHelp = false;
            this._UseLzwForTiff = false;
            FormPrefs prefs = new FormPrefs(true);
            int[] defaultEdgeLevels = prefs.GetDefaultEdgeVals();
            int[] defaultLchLevels = prefs.GetDefaultRangeVals();
            this._lEdge = defaultEdgeLevels[0];
            this._cEdge = defaultEdgeLevels[1];
            this._hEdge = defaultEdgeLevels[2];
            this._lDefaultPlusMinus = defaultLchLevels[0];
            this._cDefaultPlusMinus = defaultLchLevels[1];
            this._hDefaultPlusMinus = defaultLchLevels[2];
        }

    }
}
