/*
 * Declares five enumerations; several set their first value explicitly so that numbering starts at
 * 1 rather than 0.
 */
namespace SelectiveColorAdjust
{
    public enum rangeType
    {
        l_star,
        c_star
    }
    public enum LogPriority
    {
        /// <summary>
        /// Error is 1, so the rest follow implicitly as Warning 2, Info 3, Verbose 4 and Debug 5.
        /// </summary>
        Error = 1, Warning, Info, Verbose, Debug
    }
    public enum imgType
    {
        origBmp = 1,
        origDisplayBmp,
        displayEffectMap,
        finalDisplayBmp,
        finalBmp
    }
    public enum RangeFromPoint
    {
        equal=0,add,remove
    }
    public enum StepByStepTips
    {
        OpenImage_1=1,
        ClickColorRange_2,
        FineTuneColorRange_3,
        SetColorFix_4,
        ApplyFixOrSaveImage_5
    }
}
