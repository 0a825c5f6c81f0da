namespace SelectiveColorAdjust
{
    partial class frmImgTest
    {

    }
}
