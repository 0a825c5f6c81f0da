/*
 * Handles the form's apply, undo, revert and save flow for selective colour edits, along with
 * picked-pixel display, help launching and tooltips. An apply builds an interpolator from the
 * controls and runs it on a background thread behind a modal progress dialog. The result then
 * becomes the new original bitmap, and the previous bitmap, the range controls and the three shift
 * slider values are kept as one undo snapshot. undoBitmap, undoRanges and undoShifts are set
 * together after a successful apply and cleared together on undo, revert or reset, while
 * undoLevels counts applies and decides the header graphic. Saving runs the same processing and
 * writes the result to a file the user picks, after a check against a pixel of licenseBitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Threading;

namespace SelectiveColorAdjust {
    public partial class frmImgTest : Form
    {
        #region Form

        // FORM CONTROLS


        // CUMULATIVE EDITS form
        private void Edge_ShowEditForm()
        {
            // Shows the preferences dialog modally. Settings are re-read afterwards because the
            // dialog may have written them, and the preview is refreshed before any question about
            // edges is asked.
            FormPrefs prefsForm = new FormPrefs();
            prefsForm.ShowDialog();
            appSettings.read();     // refresh userPrefs if it has been changed thru frmPrefs
            stepTips.SetDontShowCheckBox(appSettings.doNotShowStepByStepHelp);
            ShowEditUpdateImg();
            // The user is asked to apply only when the edge values changed and the dialog was
            // closed through OK; answering No or Cancel leaves the edges as they are.
            if ((prefsForm.WereEdgeValsChanged() == true) && (prefsForm.WasOkClicked() == true))
            {
                string displStr = "edit settings were changed in \"Cumulative Edits\"  form.\n\ndo you want to apply the changes ?";
                string caption = "Apply or Cancel ?";
                if (MessageBox.Show(displStr, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ResetEdges(true, true, true);
                }
            }
            // Every branch above falls through to here, so the dialog is disposed on each path.
            prefsForm.Dispose();
            prefsForm = null;
        }

        private void cmdCumulativeEdits_Click(object sender, EventArgs e)
        {
            Edge_ShowEditForm();
        }

        #endregion

        #region undo support

        /// <summary>
        /// Takes a fresh snapshot of the thirteen range controls and the three shift sliders,
        /// replacing any earlier one, so only the state before the latest apply can be restored.
        /// The apply calls it before zeroing the sliders, so the stored shifts are the ones that
        /// went into that apply.
        /// </summary>
        private void SaveColorRangeForUndo()
        {
            undoRanges = new ColorRangeData();
            undoShifts = new DoubleTriple();
            undoRanges.lRange_low = nudLightLow.Value;
            undoRanges.lRange_mid = nudLightCenter.Value;
            undoRanges.lRange_high = nudLightHigh.Value;
            undoRanges.lRange_tranLow = nudLightFeatherLow.Value;
            undoRanges.lRange_tranHigh = nudLightFeatherHigh.Value;
            undoRanges.cRange_low = nudChromaLow.Value;
            undoRanges.cRange_mid = nudChromaCenter.Value;
            undoRanges.cRange_high = nudChromaHigh.Value;
            undoRanges.cRange_tranLow = nudChromaFeatherLow.Value;
            undoRanges.cRange_tranHigh = nudChromaFeatherHigh.Value;
            undoRanges.hRange_val = nudHueCenter.Value;
            undoRanges.hRange_plusMinus = nudHueWidth.Value;
            undoRanges.hRange_trans = nudHueFeather.Value;
            undoShifts.LRY = lightShiftSlider.GetShiftValue();
            undoShifts.CRY = chromaShiftSlider.GetShiftValue();
            undoShifts.HRY = hueShiftSlider.GetShiftValue();
        }

        /// <summary>
        /// Writes the snapshot back into the controls. undoRanges and undoShifts are dereferenced
        /// without checks, so a snapshot must exist; UndoLastApply makes sure of this through
        /// undoBitmap, which is set alongside them.
        /// </summary>
        private void RestoreColorRangeFromUndo()
        {
            nudLightLow.Value = undoRanges.lRange_low;
            nudLightCenter.Value = undoRanges.lRange_mid;
            nudLightHigh.Value = undoRanges.lRange_high;
            nudLightFeatherLow.Value = undoRanges.lRange_tranLow;
            nudLightFeatherHigh.Value = undoRanges.lRange_tranHigh;
            nudChromaLow.Value = undoRanges.cRange_low;
            nudChromaCenter.Value = undoRanges.cRange_mid;
            nudChromaHigh.Value = undoRanges.cRange_high;
            nudChromaFeatherLow.Value = undoRanges.cRange_tranLow;
            nudChromaFeatherHigh.Value = undoRanges.cRange_tranHigh;
            nudHueCenter.Value = undoRanges.hRange_val;
            nudHueWidth.Value = undoRanges.hRange_plusMinus;
            nudHueFeather.Value = undoRanges.hRange_trans;
            lightShiftSlider.SetValue(undoShifts.LRY);
            chromaShiftSlider.SetValue(undoShifts.CRY);
            hueShiftSlider.SetValue(undoShifts.HRY);
        }

        #endregion

        #region draw graphs and default settings

        /// <summary>
        /// Chooses the embedded header image from the flag: false shows the OK graphic and true
        /// shows the histogram-test header. If LoadEmbeddedImage returns null, the current header
        /// image stays.
        /// </summary>
        private void histogram_Display_or_Hide_with_OK_message(bool visibleStatus)
        {
            string fname;
            if (visibleStatus == false)
            {
                fname = "SelectiveColorAdjust.uiGraphics.graphicOk.png";
            }
            else
            {
                fname = "SelectiveColorAdjust.uiGraphics.hTestHdrGraphic.png";
            }
            Image img = LoadEmbeddedImage(fname);
            if (img != null)
            {
                pictureHeader1.Image = img;
            }
        }

        /// <summary>
        /// Makes the same choice with the flag read the other way: showOk true selects the OK
        /// graphic. The resource stream goes straight to the Bitmap constructor, so a wrong
        /// resource name surfaces as an exception there.
        /// </summary>
        private void histogram_SetHeaderGraphic(bool showOk)
        {
            string fname = "hTestHdrGraphic.png";
            if (showOk)
            {
                fname = "graphicOk.png";
            }
            fname = "SelectiveColorAdjust.uiGraphics." + fname;
            System.IO.Stream myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fname);
            pictureHeader1.Image = new System.Drawing.Bitmap(myStream);
        }

        /// <summary>
        /// Returns the undo machinery to its starting state for the loaded file. That file's full
        /// path becomes the target of Revert, the snapshot is dropped, the count goes to zero and
        /// the header shows the histogram graphic again.
        /// </summary>
        private void ResetUndoState()
        {
            currentFileName = currentFile.FullName;
            undoBitmap = null;
            undoRanges = null;
            undoShifts = null;
            histogram_Display_or_Hide_with_OK_message(true);

            undoLevels = 0;
            menuRevert.Enabled = false;
            menuUndo.Enabled = false;
        }

        /// <summary>
        /// Applies the current selective colour settings to the original bitmap. If the user
        /// cancels the progress dialog, the method returns before it touches the image or any undo
        /// state, so a cancelled apply leaves nothing to undo.
        /// </summary>
        private void PerformPrimarySelectiveColorAdjustAndUpdateImage()
        {
            Bitmap previousBmp;
            LchSrgbTrilinearInterpolator rgbTrillProcessor;

            // keep copy of existing bmp for undo
            previousBmp = imageDisplay.getImg(imgType.origBmp);

            // create RgbTrill object
            rgbTrillProcessor = getCtrlDataToInterpolator(false);
            // The dialog subscribes to the processor's progress event before the thread starts, so
            // it receives every report. ShowDialog then blocks this handler until the dialog
            // closes.
            frmProcessingImage waitDlg = new frmProcessingImage(frmProcessingImage.WaitType.finalImage);
            rgbTrillProcessor.OnImageProcessingProgress += new RgbTrilin.ImageProcessingProgress(waitDlg.HandleImgProcProgress);
            Thread processImageThread = new Thread(new ThreadStart(rgbTrillProcessor.ProcessBitmap));
            processImageThread.IsBackground = true;  // since user can cancel we need this to avoid a "hang"
            processImageThread.Start();
            waitDlg.ShowDialog();
            if (waitDlg.GetIsCancelled() == true)
            {
                rgbTrillProcessor.CancelProcessing();
                processImageThread.Abort();
                waitDlg.Dispose();
                return;
            }
            waitDlg.Dispose();

            // Update actual orig image to be used by operatations that occur later. Update graphics next.
            imageDisplay.SetUpdatedOrigBmp(rgbTrillProcessor.GetBmpNew());
            // The image captured before processing becomes the undo image only after the new
            // result is in place. SaveColorRangeForUndo has to run here, before the shift sliders
            // are set to zero below, or the snapshot would hold zero shifts.
            undoBitmap = previousBmp;    // so user can drop processing
            SaveColorRangeForUndo();

            // The shifts have been used by this apply, so they go back to zero for the next one;
            // their old values survive in undoShifts.
            lightShiftSlider.SetValue(0d);
            chromaShiftSlider.SetValue(0d);
            hueShiftSlider.SetValue(0d);

            // undoLevels counts successful applies, but only one bitmap is held. For example,
            // after two applies undoLevels is 2 and undoBitmap is the image from before the second
            // apply. One undo restores it and leaves undoLevels at 1, and a further undo returns
            // at once because undoBitmap is then null.
            undoLevels++;        // keep record of how many undo levels should be available. 
            // The header switches to the OK graphic on the first apply only; later applies leave
            // it as it is.
            if (undoLevels == 1)
            {
                histogram_Display_or_Hide_with_OK_message(false);
            }
            menuRevert.Enabled = true;
            menuUndo.Enabled = true;
            btnUndo.Enabled = true;

            // These calls run after SetUpdatedOrigBmp and the slider reset, so they work from the
            // new original and the zeroed shifts.
            EditApply_ColorSensitivity();
            EditApply_ColorShift();
            EditApply_HueSensitivity();
            EditResetSelectiveColorLightSensitivity();

            FormFlashMessage flash = new FormFlashMessage("applying edit.", true);
            flash.ShowFlash(1.5);
        }

        /// <summary>
        /// Restores the single snapshot taken by the last apply. Two guards must pass: a snapshot
        /// must exist and at least one apply must be counted. After the restore the snapshot is
        /// cleared and the undo controls are disabled, so each apply can be undone once. The header
        /// goes back to the histogram graphic only when the count reaches zero.
        /// </summary>
        private void UndoLastApply()
        {
            if (undoBitmap == null)
            {
                return;
            }
            if (undoLevels == 0)
            {
                return;
            }
            RestoreColorRangeFromUndo();
            imageDisplay.SetUpdatedOrigBmp(undoBitmap);
            undoLevels--;
            if (undoLevels == 0)
            {
                histogram_Display_or_Hide_with_OK_message(true);
            }
            undoBitmap = null;
            undoRanges = null;
            undoShifts = null;
            menuUndo.Enabled = false;
            btnUndo.Enabled = false;
            EditApply_ColorSensitivity();
            EditApply_ColorShift();
            EditApply_HueSensitivity();
        }

        private void cmd_RevertToOriginal_Click(object sender, EventArgs e)
        {
            string displStr = "revert to the original image ?";
            string caption = "Revert ?";
            // Only an explicit Yes reverts; No and Cancel both return.
            if (MessageBox.Show(displStr, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation) != DialogResult.Yes)
            {
                return;
            }
            Revert();
        }

        /// <summary>
        /// Reloads the image from currentFileName, the path that ResetUndoState stored. If loading
        /// throws, the last apply is undone instead and the undo state is left as UndoLastApply set
        /// it. On success the snapshot is dropped and revert stays available.
        /// </summary>
        private void Revert()
        {
            try
            {
                LoadNewImageFromPath(currentFileName);
            }
            catch
            {
                UndoLastApply();
                return;
            }
            histogram_Display_or_Hide_with_OK_message(true);
            undoBitmap = null;
            undoRanges = null;
            undoShifts = null;
            menuRevert.Enabled = true;
            EditApply_HueSensitivity();
        }

        private void cmd_Undo_Click(object sender, EventArgs e)
        {
            UndoLastApply();
        }

        private void cmd_Apply_Click(object sender, EventArgs e)
        {
            PerformPrimarySelectiveColorAdjustAndUpdateImage();
        }

        private void nud_LightTranLo_Leave(object sender, EventArgs e)
        {
            nudLightFeatherLow.Validate();
        }

        private void Command3_Click(object sender, EventArgs e)
        {

        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UndoLastApply();
        }

        #endregion

        #region reset button functions

        /// <summary>
        /// The button and its label forward to the same highlight method, so hovering over either
        /// one emphasises both; the same pairing holds for save and undo below.
        /// </summary>
        private void btnApplyEdit_MouseEnter(object sender, EventArgs e)
        {
            HighlightApplyEdit(true);
        }

        private void btnApplyEdit_MouseLeave(object sender, EventArgs e)
        {
            HighlightApplyEdit(false);
        }

        /// <summary>
        /// Emphasis underlines the label and shows its hint. The font is rebuilt on each call from
        /// the label's own family and size, so only the style changes. A disabled button is never
        /// emphasised: a request to emphasise returns with no change, while a request to remove
        /// emphasis still goes ahead.
        /// </summary>
        private void HighlightApplyEdit(bool emphasize)
        {
            if ((btnApplyEdit.Enabled == false) && (emphasize == true))
            {
                return;
            }
            else if ((btnApplyEdit.Enabled == false) && (emphasize == false))
            {
                emphasize = false;
            }
            System.Drawing.FontStyle underline = System.Drawing.FontStyle.Regular;
            if (emphasize)
            {
                underline = System.Drawing.FontStyle.Underline;
            }
            // The label is always bold, and also underlined while it is emphasised.
            System.Drawing.FontStyle fs = System.Drawing.FontStyle.Bold | underline;
            System.Drawing.Font f = new System.Drawing.Font(lblApplyEdit.Font.FontFamily, lblApplyEdit.Font.Size, fs);
            lblApplyEdit.Font = f;
            lblApplyEditHint.Visible = emphasize;
        }

        /// <summary>
        /// Follows the same scheme as HighlightApplyEdit, for the undo label and its hint.
        /// </summary>
        private void HighlightUndo(bool emphasize)
        {
            if ((btnUndo.Enabled == false) && (emphasize == true))
            {
                return;
            }
            else if ((btnUndo.Enabled == false) && (emphasize == false))
            {
                emphasize = false;
            }
            System.Drawing.FontStyle underline = System.Drawing.FontStyle.Regular;
            if (emphasize)
            {
                underline = System.Drawing.FontStyle.Underline;
            }
            System.Drawing.FontStyle fs = System.Drawing.FontStyle.Bold | underline;
            System.Drawing.Font f = new System.Drawing.Font(lblUndo.Font.FontFamily, lblUndo.Font.Size, fs);
            lblUndo.Font = f;
            lblUndoHint.Visible = emphasize;
        }

        /// <summary>
        /// Follows the same scheme as HighlightApplyEdit, for the save label and its hint.
        /// </summary>
        private void HighlightSave(bool emphasize)
        {
            if ((btnSave.Enabled == false) && (emphasize == true))
            {
                return;
            }
            else if ((btnSave.Enabled == false) && (emphasize == false))
            {
                emphasize = false;
            }
            System.Drawing.FontStyle underline = System.Drawing.FontStyle.Regular;
            if (emphasize)
            {
                underline = System.Drawing.FontStyle.Underline;
            }
            System.Drawing.FontStyle fs = System.Drawing.FontStyle.Bold | underline;
            System.Drawing.Font f = new System.Drawing.Font(lblSave.Font.FontFamily, lblSave.Font.Size, fs);
            lblSave.Font = f;
            lblSaveHint.Visible = emphasize;
        }

        private void lblApplyEdit_MouseEnter(object sender, EventArgs e)
        {
            HighlightApplyEdit(true);
        }

        private void lblApplyEdit_MouseLeave(object sender, EventArgs e)
        {
            HighlightApplyEdit(false);
        }

        private void btnSave_MouseEnter(object sender, EventArgs e)
        {
            HighlightSave(true);
        }

        private void btnSave_MouseLeave(object sender, EventArgs e)
        {
            HighlightSave(false);
        }

        private void lblSave_MouseLeave(object sender, EventArgs e)
        {
            HighlightSave(false);
        }

        private void lblSave_MouseEnter(object sender, EventArgs e)
        {
            HighlightSave(true);
        }

        private void btnUndo_MouseEnter(object sender, EventArgs e)
        {
            HighlightUndo(true);
        }

        private void lblUndo_MouseEnter(object sender, EventArgs e)
        {
            HighlightUndo(true);
        }

        private void btnUndo_MouseLeave(object sender, EventArgs e)
        {
            HighlightUndo(false);
        }

        private void lblUndo_MouseLeave(object sender, EventArgs e)
        {
            HighlightUndo(false);
        }

        private void ApplyEdit_Click(object sender, EventArgs e)
        {
            // The enabled check makes this handler do nothing whenever the apply button is
            // disabled, whichever control raised the click.
            if (btnApplyEdit.Enabled == false)
            {
                return;
            }
            PerformPrimarySelectiveColorAdjustAndUpdateImage();
        }

        /// <summary>
        /// Acts only while the undo button is enabled, which holds only between an apply
        /// and the next undo.
        /// </summary>
        private void UndoButton_Click(object sender, EventArgs e)
        {
            if (btnUndo.Enabled == false)
            {
                return;
            }
            UndoLastApply();
        }

        #endregion

        #region tool strip menu

        #region 1-2-3 Aggregate

        private void toolStripMenuItem_Aggregate_Click(object sender, EventArgs e)
        {
            Aggregate_PerformProcessing();
        }

        /// <summary>
        /// Writes the processed image to a file. It first checks the pixel at (47, 47) of
        /// licenseBitmap. When its green value is not its red value plus 100, the license image is
        /// reloaded and checked once more. If the test still fails, the unregistered dialog is
        /// shown and nothing is saved.
        /// </summary>
        private void Aggregate_PerformProcessing()
        {
            Color regPixel = licenseBitmap.GetPixel(47, 47);
            if (regPixel.G != regPixel.R + 100)
            {
                LoadLicenseImage();
                CheckLicense(false);
                regPixel = licenseBitmap.GetPixel(47, 47);
            }

            string sourcePath;
            LchSrgbTrilinearInterpolator rgbTrillProcessor;
            frmProcessingImage frmTxt;
            Thread processImageThread;

            if (regPixel.G != regPixel.R + 100)
            {
                frmUnreg frmU = new frmUnreg();
                frmU.ShowDialog();
                if (frmU.OpenRegDialogAfterClose())
                {
                    // The state is read before and after the registration dialog, and the caption
                    // is redrawn only when the two differ.
                    bool wasRegistered = licenseBitmap.GetPixel(47, 47).G == licenseBitmap.GetPixel(47, 47).R + 100;
                    frmReg frmR = new frmReg();
                    frmR.ShowDialog(this);
                    LoadLicenseImage();
                    CheckLicense(false);
                    bool isRegistered = licenseBitmap.GetPixel(47, 47).G == licenseBitmap.GetPixel(47, 47).R + 100;
                    if (wasRegistered != isRegistered)
                    {
                        setCaption(isRegistered);
                    }
                }
                // This returns without saving even after a successful registration, so the user
                // must start the save again.
                return;
            }

            sourcePath = GetSaveFilePath();
            // A null path means no file was chosen, and nothing is processed.
            if (sourcePath == null)
            {
                return;
            }

            // prepare to support auto position of FileOpenDialog
            try
            {
                // Remembers the output folder for the next file dialog; if the path cannot be
                // parsed, the folder is simply cleared.
                DirectoryInfo di = new DirectoryInfo(Path.GetDirectoryName(sourcePath));
                outputDirectory = di;
            }
            catch
            {
                outputDirectory = null;
            }

            // create RgbTrill object 
            rgbTrillProcessor = getCtrlDataToInterpolator(false);
            // Uses the same background-thread and modal progress pattern as an apply.
            frmTxt = new frmProcessingImage(frmProcessingImage.WaitType.finalImage);
            rgbTrillProcessor.OnImageProcessingProgress += new RgbTrilin.ImageProcessingProgress(frmTxt.HandleImgProcProgress);
            processImageThread = new Thread(new ThreadStart(rgbTrillProcessor.ProcessBitmap));
            processImageThread.IsBackground = true;  // since user can cancel we need this to avoid a "hang"
            processImageThread.Start();
            frmTxt.ShowDialog();
            // Cancelling returns before the cursor change or any file write, so imageSaved keeps
            // its value.
            if (frmTxt.GetIsCancelled() == true)
            {
                rgbTrillProcessor.CancelProcessing();
                processImageThread.Abort();
                frmTxt.Dispose();
                return;
            }
            frmTxt.Dispose();

            this.Cursor = Cursors.WaitCursor;
            try
            {
                Bitmap finalImage = rgbTrillProcessor.GetBmpNew();

                // is there Alpha-chnannel contained in source file ? Then get it from the steps object.
                if ((imageDisplay.isPng32 == true) &&
                    (imageDisplay.aLayerData.GetLength(0) == finalImage.Height) &&
                    (imageDisplay.aLayerData.GetLength(1) == finalImage.Width))
                {
                    Bitmap tmpBmp = null;
                    // InsertALayer returns the merged image through tmpBmp, which then replaces
                    // finalImage.
                    imgUtil.InsertALayer(finalImage, ref tmpBmp, imageDisplay.aLayerData);
                    finalImage = tmpBmp;
                }

                saveImg(finalImage, sourcePath);
            }
            catch (Exception ex)
            {
                // Any exception from fetching, merging or saving is reported and ends the method,
                // so imageSaved stays unchanged and the channel toggles are not reset. The finally
                // block still restores the cursor.
                string displStr, caption;
                displStr = "The file could not be written:\n" + ex.Message;
                caption = appInfo.appName;
                MessageBox.Show(displStr, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            EditResetSelectiveColorLightSensitivity();
            FormFlashMessage frmF = new FormFlashMessage("aggregate applied...", true);
            frmF.ShowFlash(0.5);
            // imageSaved is set only after a successful write.
            imageSaved = true;
        }

        #endregion

        // Light Color sensitivity
        private void EditResetSelectiveColorLightSensitivity()
        {
            // Re-enables each of the three channels and sets the range-from-point mode back to
            // equal. It is called after an apply and after a save.
            for (int i = 0; i < 3; i++)
            {
                channelEnabled[i] = true;
            }
            rangeFromPoint = RangeFromPoint.equal;
        }

        private void SaveImage_Click(object sender, EventArgs e)
        {
            // Saving runs the full aggregate processing, and only while the save button is
            // enabled.
            if (btnSave.Enabled == false)
            {
                return;
            }
            Aggregate_PerformProcessing();
        }

        private void pb_HistHeader_Click(object sender, EventArgs e)
        {

        }

        private void Label_LightSens_Click(object sender, EventArgs e)
        {
            PreciseHsKeyboardRef_ShowHelp();
        }

        private void loadColorRangeHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormColorRangeClickHistory historyDlg = new FormColorRangeClickHistory(colorRangeHistory);
            string msg = "No color range history data. Use the \"color range history\" button to collect color range data for this image.";
            string caption = appInfo.appName;
            // When the history is empty, a message is shown and the method returns. That message
            // box offers only OK, which never equals Yes, so the empty case always ends here.
            if ((colorRangeHistory.Count == 0) && (MessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Information) != DialogResult.Yes))
            {
                historyDlg.Dispose();
                return;
            }
            historyDlg.ShowDialog();
            ColorRangeData chosenRange = historyDlg.GetSelectedColorRangeData();
            // A null selection leaves the form untouched. Otherwise the range is written into the
            // controls, and the sliders and hue display are rebuilt from them.
            if (chosenRange != null)
            {
                chosenRange.SetColorRangeToForm(this);
                SetInputRangeSliderValues();
                SetOutputRangeSliderValues();
                UpdateHueDisplay();
            }
            historyDlg.Dispose();

        }

        #endregion

        #region display color picked

        /// <summary>
        /// A click inside the displayed image area picks the colour at that point from the display
        /// bitmap, records it in the history ring and draws a marker; a click outside that area
        /// clears the marker. Mouse coordinates index the display bitmap directly, with no scaling
        /// or offset.
        /// </summary>
        private void imgDisplayed_MouseDown(object sender, MouseEventArgs e)
        {
            if (pictureOriginal.Image == null)
            {
                return;
            }
            int x = e.X;
            int y = e.Y;
            imgUtil iu = new imgUtil();
            if ((x < imageDisplay.imgDisplayedW) && (y < imageDisplay.imgDisplayedH))
            {
                pointColor = new byte[3];
                Color c = imageDisplay.getImg(imgType.origDisplayBmp).GetPixel(x, y);
                pointColor[0] = c.R;
                pointColor[1] = c.G;
                pointColor[2] = c.B;

                // The history ring is pushed after pointColor already holds the new colour.
                PushHistoryRing_PixelColorPicked();

                pictureOriginal.Image = iu.GetBmpWithMarker(imageDisplay.getImg(imgType.origDisplayBmp), x, y);
            }
            else
            {
                RemovePixelMarker();
                pointColor = null;
            }
            // The background colour display is refreshed in both cases.
            BackColorDisplayUpdate();
        }

        private void btn_ClearPixelColor_Click(object sender, EventArgs e)
        {
            RemovePixelMarker();
        }

        /// <summary>
        /// Clears the picked colour and its values, hides the colour swatch, removes the marker
        /// lines from the three range bars and puts the unmarked display bitmap back into the
        /// picture box.
        /// </summary>
        private void RemovePixelMarker()
        {
            String info = "";
            pointColor = null;
            pointValues = null;
            if (pointColor != null)
            {
                info = "RGB: " + pointColor[0].ToString() + " " + pointColor[1].ToString() + " " + pointColor[2].ToString();
                info = info + " HSL: " +
                    pointValues[0].ToString("###.0") + " " +
                    pointValues[1].ToString("###.0") + " " +
                    pointValues[2].ToString("###.0");
                lightnessRange.setLineToShow(info[0]);    // setLineToShow() is defined in rangeTestHistogram class
                chromaRange.setLineToShow(info[1]);
                panelPickedColor.BackColor = Color.FromArgb(pointColor[0], pointColor[1], pointColor[2]);
                panelPickedColor.Visible = true;
                UpdateScreenIfRequired();
            }
            else
            {
                info = "";
                lightnessRange.setLineToShowNone();
                chromaRange.setLineToShowNone();
                hueRangeInfo.setLineToShowNone();
                panelPickedColor.BackColor = this.BackColor;
                panelPickedColor.Visible = false;
                UpdateScreenIfRequired();
            }
            lblPixelInfo.Text = info;
            // The bar bitmaps are fetched again after their marker lines are cleared. Invalidate
            // followed by Update repaints the picture box at once rather than on the next paint
            // cycle.
            pictureLightBar.Image = lightnessRange.getFinalBmp();
            pictureChromaBar.Image = chromaRange.getFinalBmp();
            pictureHueBar.Image = hueRangeInfo.getFinalBmp();
            pictureOriginal.Image = imageDisplay.getImg(imgType.origDisplayBmp);
            pictureOriginal.Invalidate();
            pictureOriginal.Update();
        }


        private void imgMagnify_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button opens the magnified view at the clicked point.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            ShowMagnifiedView(e.X, e.Y);
        }

        #endregion

        #region help file

        /// <summary>
        /// Copies the embedded help resource to the given path, creating the folder first if
        /// needed. The resource name is the assembly name plus ".resource." and the help file name.
        /// The whole stream is read in one call sized by its length, and errors, including a
        /// resource that cannot be found, are rethrown for the caller to report.
        /// </summary>
        private void HelpFile_DecompressAndSaveToDrive(string fileNameWithPath)
        {
            // extract help file from resources
            string dir = Path.GetDirectoryName(fileNameWithPath);
            if (Directory.Exists(dir) == false)
            {
                Directory.CreateDirectory(dir);
            }
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            Stream input = myAssembly.GetManifestResourceStream(myAssembly.GetName().Name + ".resource." + appInfo.helpFileName);
            string strResourceNames = "";
            foreach (string resourceName in myAssembly.GetManifestResourceNames())
            {
                strResourceNames = strResourceNames + resourceName + " :: ";
            }
            try
            {
                FileStream fs = System.IO.File.Create(fileNameWithPath);

                BinaryReader br = new BinaryReader(input);
                BinaryWriter bw = new BinaryWriter(fs);

                bw.Write(br.ReadBytes((int)input.Length));
                bw.Flush();
                bw.Close();
                br.Close();

            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Builds the per-user extraction path: the local application data folder, a trailing
        /// separator if it lacks one, then sCAhelp and the help file name.
        /// </summary>
        private string HelpFile_GetUserHelpFileNameWithPath()
        {
            // user's local appdata directory - generally c:\Users\user name\AppData\Local\AppName -
            // Directory for storing application-local data.
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            string sep;
            sep = System.IO.Path.DirectorySeparatorChar.ToString();
            if (path.EndsWith(sep) == false)
            {
                path = path + sep;
            }
            path = path + "sCAhelp" + sep + appInfo.helpFileName;
            return path;
        }

        private void toolStripMenu_Help_Click(object sender, EventArgs e)
        {
            Help_ShowHelpDialog();
        }

        /// <summary>
        /// Opens the help file through the shell from the folder of the assembly that holds this
        /// form. If the file is missing an error box is shown, and any exception from building the
        /// path or launching is reported in a message box.
        /// </summary>
        private void Help_ShowHelpDialog()
        {
            try
            {
                string appFolderHelpPathFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(frmImgTest)).Location), appInfo.helpFileName);
                if (File.Exists(appFolderHelpPathFileName) == true)
                {
                    System.Diagnostics.Process.Start(appFolderHelpPathFileName);
                }
                else
                {
                    MessageBox.Show("Selective color adjust help file is located on your hard drive at:\n\n" + appInfo.appName + "\n\nThe file does not exist at: " + appFolderHelpPathFileName + "\nDid you delete it? Try re-installing.", appInfo.appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("error: " + ex.Message, appInfo.appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps the extracted help copy in the user folder in step with the program. The copy is
        /// deleted if it was created before the executable's creation or last-write time, whichever
        /// is later, and is then extracted again. For example, an executable written after the copy
        /// was created gives helpCreateTicks &lt; appCreateTicks, so the file is replaced. A failed
        /// extraction is reported and ends the method; a failed launch is ignored.
        /// </summary>
        private void Help_ShowHelpDialog_BKUP()
        {
            this.Cursor = Cursors.WaitCursor;

            string helpFileNameWithPath = HelpFile_GetUserHelpFileNameWithPath();
            if (File.Exists(helpFileNameWithPath) == true)
            {
                long helpCreateTicks = File.GetCreationTime(helpFileNameWithPath).Ticks;
                long appCreateTicks = File.GetCreationTime(Application.ExecutablePath).Ticks;
                if (File.GetLastWriteTime(Application.ExecutablePath).Ticks > appCreateTicks)
                {
                    appCreateTicks = File.GetLastWriteTime(Application.ExecutablePath).Ticks;
                }
                if (helpCreateTicks < appCreateTicks)
                {
                    File.Delete(helpFileNameWithPath);
                }
            }
            if (File.Exists(helpFileNameWithPath) == false)
            {
                try
                {
                    HelpFile_DecompressAndSaveToDrive(helpFileNameWithPath);
                }
                catch
                {
                    string msg = "Cannot extract help file to your hard drive.";
                    string appLabel = appInfo.appName;
                    MessageBox.Show(msg, appLabel, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                finally
                {
                    // The finally block restores the cursor on the error return too; the line
                    // after this block covers the path that skipped extraction.
                    this.Cursor = Cursors.Default;
                }
            }
            this.Cursor = Cursors.Default;
            try
            {
                System.Diagnostics.Process.Start(helpFileNameWithPath);
            }
            catch
            {
            }
        }

        private void btn_HiddenLogo_Click(object sender, EventArgs e)
        {

        }

        #endregion


        #region tooltip set functions

        private void tooltip_SetTooltipText(Control ctrl, string text)
        {
            // Each call creates its own ToolTip component for the one control it is given.
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(ctrl, text);
        }

        private void tooltip_wrap_SetTooltipText()
        {
            tooltip_SetTooltipText(pictureLightBar, "Currently propagating color range for Light Histogram test. More on this later.");
            tooltip_SetTooltipText(nudLightFeatherLow, "Lower end of Transition range.");
            tooltip_SetTooltipText(nudLightFeatherHigh, "Higher end of Transition range.");
            tooltip_SetTooltipText(nudLightLow, "Lower end of the color range for the Light Histogram test.");
            tooltip_SetTooltipText(nudLightCenter, "Select center of the selected color range.");
            tooltip_SetTooltipText(nudLightHigh, "Highter end of the color range being selected.");
            tooltip_SetTooltipText(pictureChromaBar, "Currently propagating color range for Chroma Histogram test. More on this later.");
            tooltip_SetTooltipText(pictureHueBar, "Currently propagating color range for Hue Histogram test. More on this later.");
            tooltip_SetTooltipText(lightShiftSlider, "Drag left or right to effect this graph.");
            tooltip_SetTooltipText(chromaShiftSlider, "Drag left or right to effect this graph.");
            tooltip_SetTooltipText(hueShiftSlider, "Drag left or right to effect this graph.");
            tooltip_SetTooltipText(Preview, "This sets white-out for the output image.");
            tooltip_SetTooltipText(nudWhiteOutSensitivity, "White-out sensitivity.");
        }

        private void lblWhiteOut_Click(object sender, EventArgs e)
        {
        }

        private void chk_WhiteOut_CheckedChanged(object sender, EventArgs e)
        {
            // The sensitivity control can be used only while preview is off. Switching preview on
            // triggers a colour sensitivity refresh; switching it off does not.
            nudWhiteOutSensitivity.Enabled = !Preview.Checked;
            if (Preview.Checked)
            {
                EditApply_ColorSensitivity();
            }
        }

        private void nud_WhiteOutSens_ValueChanged(object sender, EventArgs e)
        {
        }

        #endregion


    }

}
