using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelectiveColorAdjust
{
    public partial class frmImgTest : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles progress events from the display control; the form's images are replaced only
        /// when the event reports completion.
        /// </summary>
        private void imageDisplay_ProgressUpdate(ImageAdjustDisplay sender, ImgAdjDisplayProgArgs e)
        {
            if ((sender != null) && e.GetIsComplete())
            {
                // Get a copy of the images to be displayed.
                var origDisplayBmp = sender.getImg(imgType.origDisplayBmp);
                var displayEffectBmp = sender.getImg(imgType.displayEffectMap);
                var finalDisplayBmp = sender.getImg(imgType.finalDisplayBmp);
                // Display the images to the form.
                if (origDisplayBmp != null && displayEffectBmp != null && finalDisplayBmp != null)
                {
                    pictureOriginal.Image = origDisplayBmp;
                    pictureEffectMap.Image = displayEffectBmp;
                    pictureResult.Image = finalDisplayBmp;
                }
            }
        }

        private void btnHelpOn_Click(object sender, EventArgs e)
        {
            showQuickTips();
        }

        private void stepTips_HelpFormOptionsChange(object sender, HelpFormEvents e)
        {
            // The "don't show" choice of the step tips is kept in the program settings.

            appSettings.doNotShowStepByStepHelp = e.DontShowHelpForm;
            // Writing right away keeps the "don't show help" choice even if the form closes
            // without saving.
            appSettings.write();
        }

        // Sets the display size to that of the original pane and updates the images.

        private void loadImageToViewWindow()
        {
            // Set the display size.
            imageDisplay.setDisplaySize(pictureOriginal.Width, pictureOriginal.Height);
            imageDisplay.updateImages();
        }

        // Places the highlight panels around their buttons and hides them.
        private void positionHighLitePanels()
        {
            // Each frame is the button's bounds grown by this margin on every side. For example, a
            // 75x23 button at (10,10) gets a 79x27 frame at (8,8).
            int margin = 2;
            panelHighlight1.Left = btnApplyEdit.Left - margin;
            panelHighlight1.Top = btnApplyEdit.Top - margin;
            panelHighlight1.Width = btnApplyEdit.Width + margin * 2;
            panelHighlight1.Height = btnApplyEdit.Height + margin * 2;
            panelHighlight2.Left = btnSave.Left - margin;
            panelHighlight2.Top = btnSave.Top - margin;
            panelHighlight2.Width = btnSave.Width + margin * 2;
            panelHighlight2.Height = btnSave.Height + margin * 2;
            panelHighlight3.Left = btnUndo.Left - margin;
            panelHighlight3.Top = btnUndo.Top - margin;
            panelHighlight3.Width = btnUndo.Width + margin * 2;
            panelHighlight3.Height = btnUndo.Height + margin * 2;
            // The frames are sized here but start hidden; they are meant to be shown one at a time
            // later.
            panelHighlight1.Visible = false;
            panelHighlight2.Visible = false;
            panelHighlight3.Visible = false;
            this.Invalidate();
        }

        private void stepTips_RequestHelpFormChange(object sender, HelpFormEvents e)
        {
            // Get the next step from the help form and display the appropriate step for the user.
            // The sender must be a FormHelper; any other sender makes the cast yield null, and
            // this call then throws.
            (sender as FormHelper).SetStep(e.NextStep);
        }

        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // The base class must run even when nothing was disposed here, so the form's own
            // components are released.
            base.Dispose(disposing);
        }
    }
}
