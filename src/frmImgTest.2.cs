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
        private void ImageAdjustDisplay1_ImageAdjDisplayProgEvent(ImageAdjustDisplay sender, ImgAdjDisplayProgArgs e)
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
                    IKMgwctBqb.Image = origDisplayBmp;
                    D8ZgGFaGEZ.Image = displayEffectBmp;
                    o68gFoOSyj.Image = finalDisplayBmp;
                }
            }
        }

        private void btnHelpOn_Click(object sender, EventArgs e)
        {
            doStepByStepHelp();
        }

        private void ImageAdjustDisplay1_ToggleEvent(object sender, ToggleEventArgs e)
        {
            // Almaceno preferencias de los ajustes de configuración de los controles en los formularios con la clase settings 

            dyC8xk8mno.doNotShowStepByStepHelp = e.DontShowHelpForm;
            // Writing right away keeps the "don't show help" choice even if the form closes
            // without saving.
            dyC8xk8mno.write();
        }

        // Ajusta el tamaño de visualización al del contenedor del preview.
        // Updates the images

        private void loadImageToViewWindow()
        {
            // Set the display size.
            z8qK8H7ydU.setDisplaySize(IKMgwctBqb.Width, IKMgwctBqb.Height);
            z8qK8H7ydU.updateImages();
        }

        // Coloca los paneles de resaltado alrededor de los botones y los oculta.
        private void positionHighLitePanels()
        {
            // Each frame is the button's bounds grown by this margin on every side. For example, a
            // 75x23 button at (10,10) gets a 79x27 frame at (8,8).
            int margin = 2;
            Ltgx53kVpK.Left = oJqxuqVrZL.Left - margin;
            Ltgx53kVpK.Top = oJqxuqVrZL.Top - margin;
            Ltgx53kVpK.Width = oJqxuqVrZL.Width + margin * 2;
            Ltgx53kVpK.Height = oJqxuqVrZL.Height + margin * 2;
            y2oxrqDOX5.Left = aX9xKdETQt.Left - margin;
            y2oxrqDOX5.Top = aX9xKdETQt.Top - margin;
            y2oxrqDOX5.Width = aX9xKdETQt.Width + margin * 2;
            y2oxrqDOX5.Height = aX9xKdETQt.Height + margin * 2;
            ko1x8U55UH.Left = hT2gIMVnTB.Left - margin;
            ko1x8U55UH.Top = hT2gIMVnTB.Top - margin;
            ko1x8U55UH.Width = hT2gIMVnTB.Width + margin * 2;
            ko1x8U55UH.Height = hT2gIMVnTB.Height + margin * 2;
            // The frames are sized here but start hidden; they are meant to be shown one at a time
            // later.
            Ltgx53kVpK.Visible = false;
            y2oxrqDOX5.Visible = false;
            ko1x8U55UH.Visible = false;
            this.Invalidate();
        }

        private void ImageAdjustDisplay1_HelpFormEvents(object sender, HelpFormEvents e)
        {
            // Get the next step from the help form and display the appropriate step for the user.
            var tmpFormHelper = sender as FormHelper;
            // The sender must be a FormHelper; any other sender makes the cast yield null, and
            // this call then throws.
            tmpFormHelper.SetStep(e.NextStep);
        }

        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing && dONgn2Pv36 != null)
            {
                dONgn2Pv36.Dispose();
            }

            // The base class must run even when nothing was disposed here, so the form's own
            // components are released.
            base.Dispose(disposing);
        }
    }
}
