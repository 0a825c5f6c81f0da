/*
 * Runs whole edits on a frmImgTest through its private handlers. It uses the 120 by 80 picture
 * from WindowTestBase, in which rows 0 to 39 are sky and the rest soil. Most tests start from
 * SkyLightened, then check single pixels of the original bitmap, the preview or the mask. Dialogs
 * that a handler opens are answered by Gui.Answer rules, which must be in force while that handler
 * runs. The last two tests drive the mask editor and the processing dialog directly.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SelectiveColorAdjust.Tests
{
    public class EditTests : WindowTestBase
    {
        /// <summary>
        /// Reads the original bitmap held by the image display; Apply and Undo change its pixels,
        /// so the tests compare them here.
        /// </summary>
        static Bitmap Orig(frmImgTest w) { return Gui.Get<ImageAdjustDisplay>(w, "imageDisplay").getImg(imgType.origBmp); }

        /// <summary>Window with the sky picked and lightened, ready to apply.</summary>
        frmImgTest SkyLightened()
        {
            frmImgTest w = WindowWithImage();
            // The pick opens FormSelectColor, which Gui.Pick answers with L, C and H chosen; the
            // slider then gets +30 and UpdateAdjustments runs at once instead of after the
            // debounce timer.
            Gui.Pick(w, SkyAt.X, SkyAt.Y);
            Gui.Shift(w, "lightShiftSlider", 30);
            return w;
        }

        static void Apply(frmImgTest w)
        {
            // frmProcessingImage closes itself when the worker is done; the flash form is modeless.
            Gui.Click(w, "ApplyEdit_Click");
        }

        [Fact]
        public void ApplyChangesSkyOnlyAndUndoRestoresPixels()
        {
            frmImgTest w = SkyLightened();
            Bitmap b = Orig(w);
            // Row 10 lies in the sky band and row 70 in the soil band, so only the first pixel may
            // change.
            Color sky = b.GetPixel(10, 10), soil = b.GetPixel(10, 70);
            Apply(w);
            Assert.NotEqual(sky, Orig(w).GetPixel(10, 10));
            Assert.Equal(soil, Orig(w).GetPixel(10, 70));
            // Apply resets the shift to 0, and Undo brings back both the sky pixel and the value
            // 30.
            Assert.Equal(0, Gui.Get<ColorShiftSlider>(w, "lightShiftSlider").GetShiftValue());
            Gui.Click(w, "UndoButton_Click");
            Assert.Equal(sky, Orig(w).GetPixel(10, 10));
            Assert.Equal(30, Gui.Get<ColorShiftSlider>(w, "lightShiftSlider").GetShiftValue());
        }

        [Fact]
        public void SaveOnUnregisteredCopyShowsNagAndWritesNothing()
        {
            frmImgTest w = SkyLightened();
            int files = Directory.GetFiles(Dir).Length;
            // Each Seen entry is the type name, a colon and the form text; splitting at the colon
            // leaves only the types, so any second dialog fails the check.
            using (Gui.Answerer a = Gui.Answer("frmUnreg", (Action<Form>)(f => Gui.Button(f, "btnContinue"))))
            {
                Gui.Click(w, "SaveImage_Click");
                Assert.Equal(new[] { "frmUnreg" }, a.Seen.ConvertAll(s => s.Split(':')[0]));
            }
            // No file may have been added to the picture folder, and the title must end with the
            // personal-use marker.
            Assert.Equal(files, Directory.GetFiles(Dir).Length);
            Assert.EndsWith("(Personal Use)", w.Text);
        }

        [Fact]
        public void PreviewShowsSkyChangedAndSoilKept()
        {
            frmImgTest w = SkyLightened();
            Bitmap pre = null, post = null;
            using (Gui.Answer("FormPreview", (Action<Form>)(f =>
            {
                // Both bitmaps are kept before the form closes, and closing lets cmdPreview_Click
                // return.
                pre = Gui.Get<Bitmap>(f, "bmPreFx"); post = Gui.Get<Bitmap>(f, "bmPostFx"); f.Close();
            })))
                Gui.Click(w, "cmdPreview_Click");
            Assert.NotNull(post);
            Assert.NotEqual(pre.GetPixel(5, 5), post.GetPixel(5, 5));
            // Five pixels from the top is sky and five from the bottom is soil, measured in the
            // preview's own height.
            Assert.Equal(pre.GetPixel(5, post.Height - 5), post.GetPixel(5, post.Height - 5));
        }

        /// <summary>Answers the mask editor: one brush click in the picture's top-left corner, then OK.</summary>
        static readonly Action<Form> PaintCornerAndOk = f =>
        {
            Rectangle r = Gui.Get<Rectangle>(f, "ImgRect");
            // Two pixels inside ImgRect keeps the press and release on the picture, giving one
            // brush stroke at a single point.
            Gui.Call(f, "pictureMask_MouseDown", f, new MouseEventArgs(MouseButtons.Left, 1, r.Left + 2, r.Top + 2, 0));
            Gui.Call(f, "pictureMask_MouseUp", f, new MouseEventArgs(MouseButtons.Left, 0, r.Left + 2, r.Top + 2, 0));
            Gui.Click(f, "cmdOk_Click");
        };

        [Fact]
        public void MaskedSkyIsKeptByApply()
        {
            frmImgTest w = SkyLightened();
            Color sky = Orig(w).GetPixel(5, 5);
            using (Gui.Answer("FrmMask", PaintCornerAndOk))
                Gui.Click(w, "EditMaskButton_Click");
            Assert.NotNull(Gui.Get<bool[,]>(w, "editorMask"));
            Apply(w);
            // (5,5) lies under the brush and keeps its colour, while (115,10) is sky far from that
            // corner and is lightened.
            Assert.Equal(sky, Orig(w).GetPixel(5, 5));
            Assert.NotEqual(sky, Orig(w).GetPixel(115, 10));
        }

        [Fact]
        public void MaskIsKeptWhenTheEditorIsClosedWithOkUnpainted()
        {
            frmImgTest w = SkyLightened();
            using (Gui.Answer("FrmMask", PaintCornerAndOk))
                Gui.Click(w, "EditMaskButton_Click");
            // Reopening the editor and pressing OK without painting must not drop the mask from
            // the first session.
            using (Gui.Answer("FrmMask", (Action<Form>)(f => Gui.Click(f, "cmdOk_Click"))))
                Gui.Click(w, "EditMaskButton_Click");
            Assert.NotNull(Gui.Get<bool[,]>(w, "editorMask"));
        }

        [Fact]
        public void MaskEditorTakesAPictureWhenSmallerAndThenGrows()
        {
            using (Bitmap pic = new Bitmap(120, 80, PixelFormat.Format24bppRgb))
            using (FrmMask f = new FrmMask(pic, null))
            {
                f.WindowState = FormWindowState.Normal;
                f.Size = new Size(600, 450);
                // The window is grown and shrunk, the picture is set while it is smaller, and then
                // it grows again; afterwards the mask array's width must still equal W.
                f.Size = new Size(900, 650);
                f.Size = new Size(500, 400);
                f.SetBmp(pic);
                f.Size = new Size(700, 520);
                Assert.Equal(Gui.Get<int>(f, "W"), Gui.Get<byte[,,]>(f, "MaskValues").GetLength(0));
            }
        }

        [Fact]
        public void ProgressDialogStaysOpenAtOnePercent()
        {
            frmImgTest w = WindowWithImage();
            ImageAdjustDisplay d = Gui.Get<ImageAdjustDisplay>(w, "imageDisplay");
            using (frmProcessingImage dlg = new frmProcessingImage(frmProcessingImage.WaitType.finalImage, d))
            {
                bool? disposedAtOne = null;
                ImageAdjustDisplay.ProgressUpdateHandler tick = (s, a) =>
                {
                    // Convert.ToInt32 rounds, so this fires between about 0.5 and 1.5 percent, and
                    // the null check lets it fire only once.
                    if (disposedAtOne != null || Convert.ToInt32(100.0 * a.GetProgress()) != 1) return;
                    Gui.Click(dlg, "progressTimer_Tick");
                    disposedAtOne = dlg.IsDisposed;
                };
                d.OnProgressUpdate += tick;
                d.updateImages();
                d.OnProgressUpdate -= tick;
                // A null, meaning progress never read 1 percent, fails here as well as a disposed
                // dialog does.
                Assert.False(disposedAtOne);
            }
        }

        [Fact]
        public void FinalImageDialogOnAnInterpolatorClosesWhenDone()
        {
            frmImgTest w = SkyLightened();
            LchSrgbTrilinearInterpolator interp = (LchSrgbTrilinearInterpolator)Gui.Call(w, "getCtrlDataToInterpolator", false);
            frmProcessingImage dlg = new frmProcessingImage(Path.Combine(Dir, "out.png"), interp);
            // Creates the handle although the dialog is never shown.
            IntPtr handle = dlg.Handle;
            dlg.processImageInBgThreadInterpolator();
            Gui.Click(dlg, "progressTimer_Tick");
            Stopwatch sw = Stopwatch.StartNew();
            while (!dlg.IsDisposed && sw.ElapsedMilliseconds < 5000) Application.DoEvents();
            Assert.True(dlg.GetIsCompleted() && dlg.IsDisposed);
        }
    }
}
