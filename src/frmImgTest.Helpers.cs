using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SelectiveColorAdjust
{
    /// <summary>
    /// Members of the main window that its other parts call and that no part defined.
    /// </summary>
    public partial class frmImgTest
    {
        private bool suppressPreviewUpdate;
        private bool undoAvailable;
        private bool shownRangeHelp;
        // Set once the pane layout has been recorded (CaptureBackgroundLayout, StoreBackgroundLayout).
        private bool layoutStored;

        // No error-reporting dialogs are hooked on this platform.
        private void DisableErrorReportingDialogs()
        {
        }

        // Draws the lightness and chroma bars and gives the range controls their edge menus.
        private void SetupRangeControls()
        {
            SetInputRangeSliderValues();
            SetOutputRangeSliderValues();
            AssignEdgeContextMenus();
        }

        private void SetupHueRange()
        {
            UpdateHueDisplay();
        }

        // Shows the verdict that CheckLicense left in pixel (47,47) in the window title.
        private void UpdateLicenseState()
        {
            Color verdict = licenseBitmap.GetPixel(47, 47);
            setCaption(verdict.G == verdict.R + 100);
        }

        private void InitStepTips()
        {
            stepTips.SetDontShowCheckBox(appSettings.doNotShowStepByStepHelp);
        }

        private void frmImgTest_Shown(object sender, EventArgs e)
        {
            Application.Idle += EnableAfterHiddenDialog;
            positionHighLitePanels();
            isFormInitFinished = true;
            // An image named on the command line is the first step done, as Activated marks it
            // once an image exists, so the opening tips do not also show over its step tip.
            if (Environment.GetCommandLineArgs().Length > 1)
            {
                InitStage = InitHelperStages.StepsShown;
            }
            checkStartupOptions();
        }

        // Mono leaves this window disabled when a modal dialog ends by hiding itself, as the
        // program's dialogs do, rather than by closing; it is enabled again once none is open.
        private void EnableAfterHiddenDialog(object sender, EventArgs e)
        {
            if (IsDisposed)
            {
                Application.Idle -= EnableAfterHiddenDialog;
                return;
            }
            foreach (Form form in Application.OpenForms)
            {
                if (form != this && form.Modal && form.Visible)
                {
                    return;
                }
            }
            Enabled = true;
        }

        private void showDebugInfo(bool show)
        {
        }

        private void showShrinkingInfoWindow()
        {
        }

        private void ShowStepInformation()
        {
        }

        // There is no count of demo views to use up, so the fade-in always goes on to the tips.
        private bool shouldShowMoreDemoInfo()
        {
            return false;
        }

        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        // Restarts the pause timer; the preview is recomputed once edits stop for its interval.
        private void ResetTimers()
        {
            updateTimer1.Stop();
            updateTimer1.Start();
        }

        private void updateTimer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            updateTimer1.Stop();
            UpdateAdjustments();
        }

        private void UpdateRangeDisplays()
        {
            UpdateRangeOverview();
        }

        private void UpdateHelpers()
        {
            UpdateShiftedRangeOverview();
        }

        private void UpdateInputRangeQaulity(bool now)
        {
            ResetTimers();
        }

        private void UpdateOutputRangeQaulity(bool now)
        {
            ResetTimers();
        }

        private void RefreshHueBar(bool now)
        {
        }

        private void RefreshChromaBar(bool now)
        {
        }

        private void RefreshAll()
        {
            UpdateAdjustments();
        }

        private void lightRangeChanged(bool now)
        {
            UpdateRangeOverview();
        }

        private void cstarRangeChanged(bool now)
        {
            UpdateRangeOverview();
        }

        private void hueRangeChanged(bool now)
        {
            UpdateRangeOverview();
        }

        private void ShowHelperWindows()
        {
            UpdateScreenIfRequired();
        }

        private void UpdateScreenIfRequired()
        {
            panelPickedColor.Refresh();
            lblPixelInfo.Refresh();
        }

        private void imagePane_MouseLeave(object sender, EventArgs e)
        {
            pointColor = null;
            UpdateUserSelectionInfo();
        }

        private void pictureLightBar_MouseLeave(object sender, EventArgs e)
        {
            pictureLightBar.Cursor = Cursors.Default;
            lightBarDrag = DragItem.Nothing;
        }

        private void PushHistoryRing_PixelColorPicked()
        {
            calcSelectedLch();
        }

        private void BackColorDisplayUpdate()
        {
            UpdateUserSelectionInfo();
        }

        private void SetTitleToFileName()
        {
            UpdateLicenseState();
            Text = currentFile.Name + " - " + Text;
        }

        private void EnableMaskMode(bool hasMask)
        {
            SetMaskContextMenus(hasMask);
        }

        // A newly opened file starts with no undo or revert state.
        private void UpdateHistoryButtons()
        {
            ResetUndoState();
        }

        private string getNormalizedExt(string fileName)
        {
            return Path.GetExtension(fileName).ToLowerInvariant();
        }

        // Redraws the lightness and chroma bars after the original image was replaced.
        private void EditApply_ColorSensitivity()
        {
            SetInputRangeSliderValues();
            SetOutputRangeSliderValues();
        }

        // The shifts were reset: the panes are computed again from the new original.
        private void EditApply_ColorShift()
        {
            UpdateAdjustments();
        }

        private void EditApply_HueSensitivity()
        {
            UpdateHueDisplay();
        }

        private void ShowEditUpdateImg()
        {
            UpdateAdjustments();
        }

        private void PreciseHsKeyboardRef_ShowHelp()
        {
            MessageBox.Show("Click a number box and use the Up and Down arrow keys to change a range by one step, or type a value and press Tab.", appInfo.appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Shows the effect map around the clicked point four times enlarged.
        private void ShowMagnifiedView(int x, int y)
        {
            Bitmap source = pictureEffectMap.Image as Bitmap;
            if (source == null)
            {
                return;
            }
            const int size = 64;
            Rectangle area = Rectangle.Intersect(new Rectangle(x - size / 2, y - size / 2, size, size), new Rectangle(Point.Empty, source.Size));
            if (area.Width <= 0 || area.Height <= 0)
            {
                return;
            }
            Bitmap zoomed = new Bitmap(area.Width * 4, area.Height * 4);
            using (Graphics g = Graphics.FromImage(zoomed))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                g.DrawImage(source, new Rectangle(0, 0, zoomed.Width, zoomed.Height), area, GraphicsUnit.Pixel);
            }
            Form view = new Form { Text = appInfo.appName, ClientSize = zoomed.Size, FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.CenterParent };
            view.Controls.Add(new PictureBox { Image = zoomed, Dock = DockStyle.Fill });
            view.ShowDialog(this);
            view.Dispose();
        }
    }
}
