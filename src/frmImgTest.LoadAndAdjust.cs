/*
 * Drives the main form's image-editing workflow. It loads a picture, passes the lightness, chroma
 * and hue range values from the numeric controls to imageDisplay, recomputes the effect map and
 * the result, and keeps buttons and menus in step with what is loaded and set. Most edits end in
 * SetValues, which reads every range and shift control and hands them to
 * imageDisplay.updateLchAdjust; UpdateAdjustments then fetches the recomputed bitmaps for the
 * three panes. Mouse handlers on the lightness bar turn pixel positions into 0..100 values and
 * route them through the SetInputRange* methods, which rewrite the numeric controls and redraw the
 * bar. Hovering over the main pane samples a pixel, converts it to L, C and H, and marks those
 * values on the range bars.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using System.IO;
using System.Resources;

namespace SelectiveColorAdjust
{
	/// <summary>
	/// Summary description for frmImgTest.
	/// </summary>
	public partial class frmImgTest: System.Windows.Forms.Form
	{
        /// <summary>
        /// Handles any of the three shift sliders. It restarts the timers, refreshes the helper
        /// windows and button states, and opens the fourth step tip only while showShiftStepTip is
        /// true. That flag is cleared before the dialog opens, so later slider moves do not show
        /// the tip again.
        /// </summary>
        private void ShiftSlider_ValueChanged(object sender, ColorSliderEventArgs e)
        {

            ResetTimers();           
            UpdateHelpers();
            UpdateButtonState();

            if ((appSettings.doNotShowStepByStepHelp == false) && (showShiftStepTip))
            {
                showShiftStepTip = false;
                stepTips.SetStep((int)StepByStepTips.SetColorFix_4);
                stepTips.ShowDialog();
            
            }
            
        }

        /// <summary>
        /// Unlike UpdateButtonState, this method decides from the display bitmap in imageDisplay
        /// rather than from currentFile. It leaves the preview, mask and range-history controls
        /// untouched.
        /// </summary>
        private void UpdateToggleButtonState()
        {
            bool applyEditEnabled = false;
            // The apply buttons are enabled only when at least one shift is non-zero and a
            // display image exists.
            if ((lightShiftSlider.GetShiftValue() != 0)
                || (hueShiftSlider.GetShiftValue() != 0)
                || (chromaShiftSlider.GetShiftValue() != 0))
            {
                applyEditEnabled = true;
            }
            if (imageDisplay.getImg(imgType.origDisplayBmp) == null)
            {
                applyEditEnabled = false;
            }

            btnApplyEdit.Enabled = applyEditEnabled;
            lblApplyEdit.Enabled = applyEditEnabled;


            // The shift file menus also come on when the range history has entries, even if no
            // shift is set.
            bool shiftFilesEnabled = applyEditEnabled;
            if (colorRangeHistory.Count > 0)
            {
                shiftFilesEnabled = true;
            }
            menuSaveShifts.Enabled = shiftFilesEnabled;
            menuLoadShifts.Enabled = shiftFilesEnabled;
        }   
   

        /// <summary>
        /// Recomputes and shows all three panes. The order matters: updateImages runs first,
        /// SetValues hands the current control values to imageDisplay, calcAdjustments builds the
        /// effect map from them, and calcFinalDisplayImg builds the result from that map. With no
        /// source bitmap the method returns at once and the panes keep what they show.
        /// </summary>
        private void UpdateAdjustments()
        {            
            if (imageDisplay.getImg(imgType.origBmp) == null) { return; }
                
            this.Cursor = Cursors.WaitCursor;

            imageDisplay.updateImages();
            
            SetValues();

            imageDisplay.calcAdjustments();
            imageDisplay.calcFinalDisplayImg();

            
            // The large pane goes back to the original here, even if a MainPane click had switched
            // it to the map or the result.
            pictureOriginal.Image = imageDisplay.getImg(imgType.origDisplayBmp);
            pictureEffectMap.Image = imageDisplay.getImg(imgType.displayEffectMap);

            pictureResult.Image = imageDisplay.getImg(imgType.finalDisplayBmp);

            this.Cursor = Cursors.Arrow;
            // Refresh repaints the panes at once, so the new images appear before the handler
            // returns.
            pictureOriginal.Refresh();
            pictureEffectMap.Refresh();
            pictureResult.Refresh();
        }        
               

        /// <summary>
        /// These three handlers change only what the large pane shows. The small panes and the
        /// images held by imageDisplay stay as they are.
        /// </summary>
        private void MainPaneOriginal_Click(object sender, System.EventArgs e)
        {
            pictureOriginal.Image = imageDisplay.getImg(imgType.origDisplayBmp);
        }

        private void MainPaneEffectMap_Click(object sender, System.EventArgs e)
        {
            pictureOriginal.Image = imageDisplay.getImg(imgType.displayEffectMap);
        }

        private void MainPaneResult_Click(object sender, System.EventArgs e)
        {
            pictureOriginal.Image = imageDisplay.getImg(imgType.finalDisplayBmp);
        }

        /// <summary>
        /// Collects every range and shift control into one call to imageDisplay.updateLchAdjust.
        /// Lightness and chroma edges are passed in the order outer-low, low, high, outer-high.
        /// Callers run this before any calculation so that imageDisplay works from the current
        /// controls.
        /// </summary>
        private void SetValues()
        {       
            double[] lightEdges = new double[4];
            lightEdges[0] = Convert.ToDouble(nudLightOuterLow.Value);
            lightEdges[1] = Convert.ToDouble(nudLightLow.Value);
            lightEdges[2] = Convert.ToDouble(nudLightHigh.Value);
            lightEdges[3] = Convert.ToDouble(nudLightOuterHigh.Value);

            double[] chromaEdges = new double[4];
            chromaEdges[0] = Convert.ToDouble(nudChromaOuterLow.Value);
            chromaEdges[1] = Convert.ToDouble(nudChromaLow.Value);
            chromaEdges[2] = Convert.ToDouble(nudChromaHigh.Value);
            chromaEdges[3] = Convert.ToDouble(nudChromaOuterHigh.Value);


            double lightShift = lightShiftSlider.GetShiftValue();
            double chromaShift = chromaShiftSlider.GetShiftValue();
            
            int boundary;
            // Each hue edge is the centre minus or plus the width, with the feather added for the
            // outer edges, rounded to whole degrees and wrapped once into 0..360. Example: centre
            // 10, width 20 and feather 15 give outerStart -25 → 335, solidStart -10 → 350,
            // solidEnd 30 and outerEnd 45, a range that crosses 0. A result of exactly 360 stays
            // 360. Math.Round on decimal rounds halves to even.
            boundary = Convert.ToInt32(Math.Round(nudHueCenter.Value - nudHueWidth.Value - nudHueFeather.Value, 0));
            boundary = (boundary < 0) ? boundary + 360 : boundary;
            boundary = (boundary > 360) ? boundary - 360 : boundary;
            int outerStart = boundary; 

            boundary = Convert.ToInt32(Math.Round(nudHueCenter.Value - nudHueWidth.Value, 0));
            boundary = (boundary < 0) ? boundary + 360 : boundary;
            boundary = (boundary > 360) ? boundary - 360 : boundary;
            int solidStart = boundary;             

            boundary = Convert.ToInt32(Math.Round(nudHueCenter.Value + nudHueWidth.Value, 0));
            boundary = (boundary < 0) ? boundary + 360 : boundary;
            boundary = (boundary > 360) ? boundary - 360 : boundary;
            int solidEnd = boundary;

            boundary = Convert.ToInt32(Math.Round(nudHueCenter.Value + nudHueWidth.Value + nudHueFeather.Value, 0));
            boundary = (boundary < 0) ? boundary + 360 : boundary;
            boundary = (boundary > 360) ? boundary - 360 : boundary;
            int outerEnd = boundary;
            
            // The hue shift is converted to a whole number, while the lightness and chroma shifts
            // are passed as doubles.
            imageDisplay.updateLchAdjust(outerStart, solidStart, solidEnd, outerEnd,
                Convert.ToInt32(hueShiftSlider.GetShiftValue()), lightEdges,
                chromaEdges, lightShift, chromaShift);

            // A width of exactly 180 needs this separate flag because its wrapped edges coincide.
            // For example, centre 90 gives a solid start of -90 → 270 and a solid end of 270,
            // which alone would look like an empty range.
            imageDisplay.SetIsFullHrange((nudHueWidth.Value == 180));
        }
        
        private void LoadImgBtn_Click(object sender, System.EventArgs e)
        {            
            LoadNewImage();
        }

        /// <summary>
        /// Loading happens only when the dialog returns OK, so a cancel leaves the current image
        /// and all settings untouched.
        /// </summary>
        private void LoadNewImage()
        {
            OpenFileDialog dialog = new OpenFileDialog();

            dialog.Filter = resImages.ResourceManager.GetString("File_Open_File_Filter");

            if (dialog.ShowDialog() == DialogResult.OK)
            {                               
                LoadNewImageFromPath(dialog.FileName);                
            }
            return;    
            
        }

        private void LoadNewImageFromPath(string filePath)
        {
            // The busy cursor and label are painted at once with Invalidate plus Update, because
            // the load runs on the UI thread and the form would not otherwise repaint until it
            // ends.
            this.Cursor = Cursors.WaitCursor;
            lblBusy.Visible = true;
            this.Invalidate();
            this.Update();

            // Any exception from setSourceImg or the Clone ends the load in the catch block. The
            // busy state is undone and the method returns, so currentFile and everything set
            // further down keep their previous values.
            try
            {
                imageDisplay.setSourceImg(filePath);
                txtFilePath.Text = filePath;
                // A copy of the source is kept in sourceBitmap, so later changes to the image
                // held by imageDisplay do not reach it.
                sourceBitmap = imageDisplay.getImg(imgType.origBmp).Clone() as Bitmap;
                // A new image drops the undo bitmap, so undo cannot bring back a picture from the
                // previous file.
                undoBitmap = null;
            }
            catch
            {
                this.Cursor = Cursors.Default;
                lblBusy.Visible = false;

                UpdateButtonState();
                this.Invalidate();
                this.Update();
                return;
            }

            // The file name, directory and currentFile all come from txtFilePath, which now holds
            // the path just loaded. Setting currentFile is what UpdateButtonState later treats as
            // an image being loaded.
            FileInfo fileInfo = new FileInfo(txtFilePath.Text);
            txtFileName.Text = fileInfo.Name;

            currentDirectory = fileInfo.Directory;
                       
            currentFile = fileInfo;

            SetValues();
            


            SetTitleToFileName();



            btnSave.Enabled = true;
            menuSaveImage.Enabled = true;
            // The previous image's mask is removed, and mask mode and the checkered background are
            // switched off before the new display images are built.
            imageDisplay.SetMask(null);
            btnClearMask.Enabled = false;
            menuClearMask.Enabled = false;

            EnableMaskMode(false);
            SetCheckeredBackground(false);
            imageDisplay.updateImages();
            pictureOriginal.Image = imageDisplay.getImg(imgType.origDisplayBmp);

            this.UpdateAdjustments();

            this.Cursor = Cursors.Default;
            lblBusy.Visible = false;

            UpdateButtonState();

            this.Invalidate();
            this.Update();            

            UpdateHistoryButtons();
            // The range history starts empty for each newly loaded image.
            colorRangeHistory = new System.Collections.ArrayList();

            if (appSettings.doNotShowStepByStepHelp == false)
            {
                stepTips.SetStep((int)StepByStepTips.ClickColorRange_2);
                stepTips.ShowDialog();
            }


            ShowStepInformation();

            // The three shift sliders return to zero, and imageChanged and imageSaved are cleared,
            // so the fresh image counts as unedited and unsaved.
            chromaShiftSlider.SetValue(0);
            lightShiftSlider.SetValue(0);
            hueShiftSlider.SetValue(0);

            ResetTimers();
            imageChanged = false;
            imageSaved = false;
        }
        
        /// <summary>
        /// Enables or disables buttons and menus from three facts: whether an image is loaded,
        /// whether any shift is non-zero, and whether the range history has entries. Example: an
        /// image loaded, all shifts 0 and two history entries give preview and mask editing on,
        /// apply off, and the shift file menus on.
        /// </summary>
        private void UpdateButtonState()
        {
            // An image counts as loaded once currentFile is set, and that only happens after a
            // load succeeds.
            bool isImageLoaded = (currentFile != null);
            bool noAdjustments = (lightShiftSlider.GetShiftValue() == 0)
                && (hueShiftSlider.GetShiftValue() == 0)
                && (chromaShiftSlider.GetShiftValue() == 0);

            btnPreview.Enabled = isImageLoaded;

            bool applyEditEnabled = isImageLoaded && !noAdjustments;
            btnApplyEdit.Enabled = applyEditEnabled;
            lblApplyEdit.Enabled = applyEditEnabled;

            bool rangeHistoryEnabled = isImageLoaded && (colorRangeHistory.Count != 0);
            menuRangeHistory.Enabled = rangeHistoryEnabled;
            menuRangeHistory.Enabled = rangeHistoryEnabled;

            bool shiftFilesEnabled = isImageLoaded && ((colorRangeHistory.Count > 0) || !noAdjustments);
            menuSaveShifts.Enabled = shiftFilesEnabled;
            menuLoadShifts.Enabled = shiftFilesEnabled;

            // This last assignment decides the range history menu. It is enabled whenever the
            // history has entries, whatever isImageLoaded is.
            menuRangeHistory.Enabled = (colorRangeHistory.Count > 0);

            btnEditMask.Enabled = isImageLoaded;
            menuEditMask.Enabled = isImageLoaded;
        }

        /// <summary>
        /// Turns on shift saving, mask editing and preview without checking any state, then
        /// recomputes and repaints the panes.
        /// </summary>
        private void EnableAdjustmentControls()
        {
            menuSaveShifts.Enabled = true;
            btnEditMask.Enabled = true;
            btnPreview.Enabled = true;

            UpdateAdjustments();
            Invalidate();
        }

        private void SetEffectMapMenuState(bool newState)
        {
            menuRangeHistory.Enabled = newState;
            menuRangeHistory.Enabled = newState;
        }

        /// <summary>
        /// Reloads the source from the path in the text box, pushes the control values and
        /// recomputes. This handler itself does not clear the mask, the history, the shifts or the
        /// undo bitmap.
        /// </summary>
        private void ReloadImage_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Reloads the file at the path shown in txtFilePath. If that fails, the current
                // images are kept.
                imageDisplay.setSourceImg(txtFilePath.Text);
            }
            catch
            {
                return;
            }

            SetValues();
            imageDisplay.updateImages();

            pictureOriginal.Image = imageDisplay.getImg(imgType.origDisplayBmp);
            UpdateAdjustments();
        }

        private void ExitApplication_Click(object sender, System.EventArgs e)
        {
            // Close shuts the form, and Application.Exit then ends the application's message
            // loops.
            Close();
            Application.Exit();
        }

        /// <summary>
        /// Pushes the current values and runs only calcAdjustments. The panes are not refreshed; a
        /// message box follows.
        /// </summary>
        private void CalcAdjustments_Click(object sender, System.EventArgs e)
        {
            SetValues();
            imageDisplay.calcAdjustments();
            MessageBox.Show("Saved as mapLchAdjust.png to program directory.");
        }

        private void menuItem19_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Runs calcFinalDisplayImg on whatever adjustment state imageDisplay already holds,
        /// without calling SetValues first.
        /// </summary>
        private void CalcFinalImage_Click(object sender, System.EventArgs e)
        {
            imageDisplay.calcFinalDisplayImg();
            MessageBox.Show("Saved as OpacityMap.png to C:\\temp\\.");
        }
        
        private void RefreshPreview_Click(object sender, System.EventArgs e)
        {
            // currentFile is set only by a successful load, so this guard blocks a preview until
            // one has happened.
            if (currentFile == null)
            {
                MessageBox.Show("No image has been loaded.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UpdateAdjustments();
        }
                
        /// <summary>
        /// Startup sequence. The form stays hidden while pixel (47,47) of licenseBitmap is tested.
        /// When its green value is not red plus 100, the splash dialog runs, and choosing exit
        /// there ends the process. The same test is repeated afterwards to choose the caption. Then
        /// the fade-in starts, the range bars are drawn, the demo dialog may be offered, and the
        /// display size is set.
        /// </summary>
        private void frmImgTest_Load(object sender, System.EventArgs e)
        {
            this.Visible = false;
            System.Drawing.Color tcolor = licenseBitmap.GetPixel(47, 47);
            if(tcolor.G != tcolor.R + 100)
            {
                frmSplash firmSplash = new frmSplash();
                firmSplash.ShowDialog();
                if(firmSplash.IsExit)
                {
                    this.InitStage = InitHelperStages.SplashShown;
                    // Under Mono, the splash's Application.Exit ends only the splash's loop and
                    // disposes this window while it is still being created, which then throws.
                    Environment.Exit(0);
                    return;
                }

                // licenseBitmap is replaced by a blank 48x48 24-bit bitmap before LoadLicenseImage
                // and CheckLicense(false) run.
                licenseBitmap = new Bitmap(48, 48, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                LoadLicenseImage(); CheckLicense(false);

                showDebugInfo(false);

                debugLog.DebugLog(String.Format("Width={0},Height={1},PictureBoxTransformed Left={2},Top={3},Width={4},Height={5}",
                                             Width, Height,
                                             pictureResult.Left, pictureResult.Top, 
                                             pictureResult.Width, pictureResult.Height)
                                            );

            }
            this.InitStage = InitHelperStages.SplashShown;  

            // This handler is attached only once loading has got this far, and it also does
            // nothing until isFormInitFinished is set.
            this.SizeChanged += new System.EventHandler(this.frmImgTest_SizeChanged);

            // The pixel is read again because the block above may have replaced licenseBitmap. The
            // result of the test goes to setCaption.
            tcolor = licenseBitmap.GetPixel(47, 47);                

            setCaption(tcolor.G == tcolor.R + 100);

            pictureHeader1.Focus();

            // The form starts fully transparent, and fadeInTimer brings it in.
            Opacity = 0.0;
            fadeInTimer.Enabled = true;
            
            // Draws both range bars from the numeric controls. Each of these calls SetValues, so
            // imageDisplay receives the starting values.
            SetInputRangeSliderValues();
            SetOutputRangeSliderValues();
            
            UpdateButtonState();

            showShrinkingInfoWindow();

            FormDemoVideo formDemoVideo = new FormDemoVideo();
            if(formDemoVideo.GetAskAboutVideo())
            {
                InitStage = InitHelperStages.QuickStartGuideBeingShown;
                formDemoVideo.ShowDialog();
                if(formDemoVideo.GetShowVideo())
                {                    
                    try
                    {                        
                        if (imageDisplay.getImg(imgType.origBmp) != null)                        
                        {
                            InitStage = InitHelperStages.StepsShown;
                        }
                        else
                        {
                            // With no image loaded, the form's LostFocus is hooked to
                            // QuickStartGuide_Click instead of moving InitStage to StepsShown.
                            this.LostFocus += new System.EventHandler(this.QuickStartGuide_Click);                              
                        }
                        
                        appInfo.GotoFensatorPage(appInfo.FensatorUrls.FensatorDemo);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    InitStage = InitHelperStages.QuickStartGuideShown;
                }
            }

            // The display size must be set before the pane background and the header graphic are
            // set.
            imageDisplay.setDisplaySize(pictureOriginal.Width, pictureOriginal.Height);
             
            SetCheckeredBackground(true);
            histogram_Display_or_Hide_with_OK_message(true);   

        }
                
        /// <summary>
        /// Resize handler. It does nothing during initialisation or while the window is minimised;
        /// otherwise it reloads the view window and rebuilds the display images for the new size.
        /// </summary>
        private void frmImgTest_SizeChanged(object sender, System.EventArgs e)
        {
            if (isFormInitFinished == false) { return; }

            if(this.WindowState == FormWindowState.Minimized) { return; }

            loadImageToViewWindow();

            imageDisplay.updateImages();

        }

        /// <summary>
        /// Uses the last command-line argument as an image path. Example: for "app.exe photo.jpg"
        /// args has length 2 and photo.jpg is loaded; with only the program name, args.Length is 1
        /// and the method returns false. It returns true once a load has been attempted, so true
        /// does not mean the image loaded.
        /// </summary>
        private bool checkStartupOptions()
        {
            String[] args = Environment.GetCommandLineArgs();

            String fileName = args[args.Length-1];
            

            if ((fileName != null) && (args.Length > 1))
            {
                if (fileName != String.Empty)
                {
                    if (fileName.Length > 0)
                    {
                        LoadNewImageFromPath(fileName);
                        return true;
                    }
                }
            }   

            return false;
        }

        private void pictureBoxMaskCreate_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }
        
        /// <summary>
        /// Samples the pixel under the mouse from whatever the large pane shows. After a MainPane
        /// click this can be the effect map or the result rather than the original. Points outside
        /// imgDisplayedW by imgDisplayedH clear the selection.
        /// </summary>
        private void imagePane_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (pictureOriginal.Image == null)
            {
                return;
            }

            int x = e.X;
            int y = e.Y;
            imgUtil iu = new imgUtil();

            if ((x >= 0) && (x < imageDisplay.imgDisplayedW))
            {
                if ((y >= 0) && (y < imageDisplay.imgDisplayedH))
                {                    
                    pointColor = new byte[3];
                    // The pane image is cast to Bitmap so that GetPixel can be used on it.
                    Color pixel = ((Bitmap)pictureOriginal.Image).GetPixel(x, y);
                    pointColor[0] = pixel.R;
                    pointColor[1] = pixel.G;
                    pointColor[2] = pixel.B;

                    // pointValues is filled only on this branch. UpdateUserSelectionInfo reads it
                    // only when pointColor is not null, and both are set together here.
                    calcSelectedLch();
                }
                else
                {
                    pointColor = null;
                }
            }
            else
            {
                pointColor = null;
            }
            
            UpdateUserSelectionInfo();

        }

        /// <summary>
        /// Converts pointColor to L*, C* and H* through colorConverter. pointColor must already be
        /// set before this is called. The pointValues array is created once and reused on later
        /// calls.
        /// </summary>
        private void calcSelectedLch()
        {          
            colorConverter.calcLch(pointColor[0], pointColor[1], pointColor[2]);
            if (pointValues == null)
            {
                pointValues = new double[3];
            }
            pointValues[0] = colorConverter.getLstar();
            pointValues[1] = colorConverter.getCstar();
            pointValues[2] = colorConverter.getHstar();
        }

        /// <summary>
        /// Builds the status text and marks the sampled L, C and H on the three range bars, or
        /// clears the marks when nothing is sampled. The bar images are reassigned in both cases so
        /// the change shows. The "#" format prints no digits for zero, so an L of 0 appears as "L:"
        /// with nothing after it.
        /// </summary>
        private void UpdateUserSelectionInfo()
        {

            string text = "";
            if (pointColor != null)
            {
                text = "RGB:" + pointColor[0].ToString() + "," + pointColor[1].ToString() + "," + pointColor[2].ToString();
                text = text + " L:" + pointValues[0].ToString("#") + " C:" + pointValues[1].ToString("#") + " H:" + pointValues[2].ToString("#");
                lightnessRange.setLineToShow(pointValues[0]);
                chromaRange.setLineToShow(pointValues[1]);
                hueRangeInfo.setLineToShow(pointValues[2]);
                panelPickedColor.BackColor = Color.FromArgb(pointColor[0], pointColor[1], pointColor[2]);                                
                panelPickedColor.Visible = true;
                ShowHelperWindows();
            }
            else
            {
                text = "";
                lightnessRange.setLineToShowNone();
                chromaRange.setLineToShowNone();
                hueRangeInfo.setLineToShowNone();
                panelPickedColor.Visible = false;
                ShowHelperWindows();
            }
            this.lblPixelInfo.Text = text;

            pictureLightBar.Image = lightnessRange.getFinalBmp();
            pictureChromaBar.Image = chromaRange.getFinalBmp();
            pictureHueBar.Image = hueRangeInfo.getFinalBmp();
        }
        
        /// <summary>
        /// Pushes all values to imageDisplay, then redraws the lightness bar from the four
        /// lightness controls. ResetTimers is skipped while ignoreUIEvents is set, so changes made
        /// from code do not restart the timers.
        /// </summary>
        private void SetInputRangeSliderValues()
        {
            SetValues();
            double[] vals = new double[4];
            vals[0] = Convert.ToDouble(nudLightOuterLow.Value);
            vals[1] = Convert.ToDouble(nudLightLow.Value);
            vals[2] = Convert.ToDouble(nudLightHigh.Value);
            vals[3] = Convert.ToDouble(nudLightOuterHigh.Value);
            
            lightnessRange.setRangeVals(vals);
            this.pictureLightBar.Image = lightnessRange.getFinalBmp();
            if (ignoreUIEvents == false)
            {
                ResetTimers();
            }
            UpdateRangeDisplays();
            UpdateHelpers();
        }

        /// <summary>
        /// The chroma counterpart of SetInputRangeSliderValues, redrawing the chroma bar from the
        /// four chroma controls.
        /// </summary>
        private void SetOutputRangeSliderValues()
        {            
            SetValues();
            double[] vals = new double[4];
            vals[0] = Convert.ToDouble(nudChromaOuterLow.Value);
            vals[1] = Convert.ToDouble(nudChromaLow.Value);
            vals[2] = Convert.ToDouble(nudChromaHigh.Value);
            vals[3] = Convert.ToDouble(nudChromaOuterHigh.Value);
            
            chromaRange.setRangeVals(vals);
            this.pictureChromaBar.Image = chromaRange.getFinalBmp();
            if (ignoreUIEvents == false)
            {
                ResetTimers();
            }
            UpdateRangeDisplays();
            UpdateHelpers();
        }

        private void inputRangeMaxTrans_ValueChanged(object sender, System.EventArgs e)
        {
        }

        private void inputRangeValSpread_ValueChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Acts only when nudLightLow itself has focus, so values set from code while the bar or
        /// another control has focus do not rerun this logic. After the low edge is limited, the
        /// centre becomes the midpoint and both outer edges are rebuilt from the feather controls.
        /// Example: low 30, high 50 and feathers 10 and 5 give centre 40, outer-low 20 and
        /// outer-high 55.
        /// </summary>
        private void inputRangeMinTrans_ValueChanged(object sender, System.EventArgs e)
        {
            if (ActiveControl == null) { return;}
            if (ActiveControl != nudLightLow) { return; }

            /* The RAMP-TO-SOLID minimum must not be greater than the
             * RAMP-TO-SOLID maximum; if it is, it is reduced to it.
             */
            if(nudLightLow.Value > nudLightHigh.Value)
            {
                nudLightLow.Value = nudLightHigh.Value;
            }

            nudLightCenter.Value = 
                (nudLightHigh.Value + nudLightLow.Value) / 2;
            
            // The left edge uses nudLightFeatherLow, but the right edge below uses
            // nudLightFeatherHigh.
            nudLightOuterLow.Value = nudLightLow.Value - nudLightFeatherLow.Value;
            
            nudLightOuterHigh.Value = nudLightHigh.Value + nudLightFeatherHigh.Value;

            UpdateInputRangeQaulity(false);
            
            SetInputRangeSliderValues();
        }

        /// <summary>
        /// The same rebuild for the high edge. Here a high edge below the low edge is raised to it,
        /// and the method acts only when nudLightHigh has focus.
        /// </summary>
        private void inputRangeMaxRam_ValueChanged(object sender, System.EventArgs e)
        {
            if (ActiveControl == null) { return;}
            if (ActiveControl != nudLightHigh) { return; }

            /* The RAMP-TO-SOLID maximum must not be less than the
             * RAMP-TO-SOLID minimum; if it is, it is raised to it.
             */
            if(nudLightLow.Value > nudLightHigh.Value)
            {
                nudLightHigh.Value = nudLightLow.Value;
            }

           nudLightCenter.Value = 
                (nudLightHigh.Value + nudLightLow.Value) / 2;

            nudLightOuterLow.Value = nudLightLow.Value - nudLightFeatherLow.Value;

            nudLightOuterHigh.Value = nudLightHigh.Value + nudLightFeatherHigh.Value;
            
            UpdateInputRangeQaulity(false);

            SetInputRangeSliderValues();

        }

        private void inputRangeValSpreadValue_ValueChanged(object sender, System.EventArgs e)
        {
        }

        private void inputRangeMinTrans_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// Moves the low and high edges together around the new centre, keeping their distance.
        /// Each edge is clamped to 0..100 on its own, so near an end the range narrows. Example:
        /// low 20 and high 60 with the centre moved to 90 give low 70 and high 110 → 100.
        /// </summary>
        private void inputRangeCenterVal_ValueChanged(object sender, System.EventArgs e)
        {
            if (ActiveControl == null) { return;}
            if (ActiveControl != nudLightCenter) { return; }

            decimal width;
            width = nudLightHigh.Value - nudLightLow.Value;
            
            decimal low;
            low = nudLightCenter.Value - (width / 2);
            low = (low > 100) ? 100 : low;
            low = (low < 0) ? 0 : low;
            nudLightLow.Value = low;

            decimal high;            
            high = nudLightCenter.Value + (width / 2);
            high = (high > 100) ? 100 : high;
            high = (high < 0) ? 0 : high;                
            nudLightHigh.Value = high;

            nudLightOuterLow.Value = nudLightLow.Value - nudLightFeatherLow.Value;

            nudLightOuterHigh.Value = nudLightHigh.Value + nudLightFeatherHigh.Value;

            UpdateInputRangeQaulity(false);

            SetInputRangeSliderValues();
        }

        /// <summary>
        /// On mouse press, decides from the click position what a drag will move, with the bar
        /// scaled 0..100 across its width. For a centre drag it also records x, so MouseMove can
        /// work in per-move deltas.
        /// </summary>
        private void colorSliderInputRange_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            double[] vals = new double[4];
            vals[0] = Convert.ToDouble(nudLightOuterLow.Value);
            vals[1] = Convert.ToDouble(nudLightLow.Value);
            vals[2] = Convert.ToDouble(nudLightHigh.Value);
            vals[3] = Convert.ToDouble(nudLightOuterHigh.Value);

            lightBarDrag = CheckSliderClickLocation(e.X,
                pictureLightBar.Width, 100, vals);

            if (lightBarDrag == DragItem.Center)
            { lightBarLastX = e.X; }
        }
        
        /// <summary>
        /// Converts the low and high values to pixel marks as barWidth * value / scaleMax. Example:
        /// on a 200-pixel bar with scale 100, a low edge of 25 puts the left mark at 50, with a hot
        /// zone from about 50 - arrowHotZone to 50 + arrowHotZone. The outer values vals[0] and
        /// vals[3] are not used here.
        /// </summary>
        private DragItem CheckSliderClickLocation(int x, int barWidth, double scaleMax, double[] vals)
        {       

            // Each arrow hot zone is arrowHotZone pixels on either side of its mark, with +0.499
            // rounding to the nearest pixel. The left arrow is tested first, so it wins where the
            // two zones overlap.
            int hotz0 = Convert.ToInt32((barWidth * (vals[1] / scaleMax)) - arrowHotZone + 0.499);
            int hotz1 = Convert.ToInt32((barWidth * (vals[1] / scaleMax)) + arrowHotZone + 0.4999);
            if ((x <= hotz1) && (x >= hotz0))
            { return DragItem.LeftLimit; }
            
            hotz0 = Convert.ToInt32(barWidth * (vals[2] / scaleMax) - arrowHotZone + 0.4999);
            hotz1 = Convert.ToInt32(barWidth * (vals[2] / scaleMax) + arrowHotZone + 0.4999);
            if ((x <= hotz1) && (x >= hotz0))
            { return DragItem.RightLimit; }

            // This zone runs from just left of the low mark to just right of the high mark. Both
            // arrow zones are tested first, so it only catches clicks between them.
            hotz0 = Convert.ToInt32(barWidth * (vals[1] / scaleMax) - arrowHotZone + 0.4999);
            hotz1 = Convert.ToInt32(barWidth * (vals[2] / scaleMax) + arrowHotZone);
            if ((x <= hotz1) && (x >= hotz0))
            { return DragItem.Center; }                     

            return DragItem.Nothing;
        }

        /// <summary>
        /// Treats the hue bar as 360 degrees wide, with its limits at the bar centre plus or minus
        /// the scaled width. Example: on a 360-pixel bar with width 45, the limits sit at pixels
        /// 135 and 225. Any other point on the bar counts as MainWindow.
        /// </summary>
        private HueDragItem CheckHueRangeDotClickLocation(int x)
        {
            int barWidth = pictureHueBar.Width;
            int barCenter = barWidth / 2;
            int hueRangeInSliderWidth = Convert.ToInt32(Math.Round(barWidth * nudHueWidth.Value / 360,0));

            // Check if mouse is near the left edge of dot zone
            int hotz0 = barCenter - hueRangeInSliderWidth - arrowHotZone;
            int hotz1 = barCenter - hueRangeInSliderWidth + arrowHotZone;
            if ((x <= hotz1) && (x >= hotz0))
             { return HueDragItem.LeftLimit; }

            // Check if mouse is near the right edge of dot zone
            hotz0 = barCenter + hueRangeInSliderWidth - arrowHotZone;
            hotz1 = barCenter + hueRangeInSliderWidth + arrowHotZone;
            if ((x <= hotz1) && (x >= hotz0))
             { return HueDragItem.RightLimit; }
            
            /* The following are needed to fix a rounding/HotZone issue when at the dot
             * zone is 180 and +-arrowHotZone does not cover the graph.
             */
            if (nudHueWidth.Value > 177)
            {
                // Near width 180 the limit marks fall at the bar ends, so x values 0 and 1 count
                // as the left limit and the last three pixels as the right limit.
                if (x < 2)
                    return HueDragItem.LeftLimit;

                if (x > pictureHueBar.Width - 4)
                    return HueDragItem.RightLimit;
            }

            // Check if mouse is over the graph            
            hotz0 = 0;
            hotz1 = barWidth - 1;
            if ((x <= hotz1) && (x >= hotz0))
             { return HueDragItem.MainWindow; }

            return HueDragItem.Nothing;

        }

        /// <summary>
        /// When no drag is under way or no button is held, this only sets the hover cursor and
        /// forgets any drag. Otherwise x becomes a 0..100 value; for example, x 50 on a 200-pixel
        /// bar gives 25.
        /// </summary>
        private void colorSliderInputRange_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            double[] vals = new double[4];
            vals[0] = Convert.ToDouble(nudLightOuterLow.Value);
            vals[1] = Convert.ToDouble(nudLightLow.Value);
            vals[2] = Convert.ToDouble(nudLightHigh.Value);
            vals[3] = Convert.ToDouble(nudLightOuterHigh.Value);

            DragItem item = CheckSliderClickLocation(e.X,
                pictureLightBar.Width, 100, vals);

            if (lightBarDrag == DragItem.Nothing || e.Button == MouseButtons.None)
            {
                SetCursorAccordingToLocation(item);
                lightBarDrag = DragItem.Nothing;
                return;
            }

            double ratio = (double)e.X / (double)pictureLightBar.Width;

            if (lightBarDrag == DragItem.RightLimit)
            {
                SetInputRangeRightLimit(ratio * 100);
                return;
            }else if(lightBarDrag == DragItem.LeftLimit)
            {
                SetInputRangeLeftLimit(ratio * 100);
                return;
            }
                        
            // Example: a 200-pixel bar, centre 40, lightBarLastX 100 and x 103 give 40 + 3 / 200 *
            // 100 = 41.5, which the half-step rounding keeps as 41.5.
            double newCenter 
                = Convert.ToDouble(nudLightCenter.Value) 
                + ((double)(e.X - lightBarLastX)/ (double)pictureLightBar.Width * 100);
            // The centre is rounded to the nearest half step. lightBarLastX is then advanced, so
            // each move adds only its own pixel delta.
            newCenter = Math.Round(newCenter * 2 , 0) / 2;
            SetLumCenter(newCenter);
            lightBarLastX = e.X;
             
        }

        /// <summary>
        /// The arrow zones show a sizing cursor, the span between them a hand, and anywhere else
        /// the default cursor.
        /// </summary>
        private void SetCursorAccordingToLocation(DragItem item)
        {
            Cursor cursor = Cursors.Default;
            switch (item)
            {
                case DragItem.Nothing: cursor = Cursors.Default; break;
                case DragItem.LeftLimit: cursor = Cursors.SizeWE; break;
                case DragItem.RightLimit: cursor = Cursors.SizeWE; break;
                case DragItem.Center: cursor = Cursors.Hand; break;
            }

            this.Cursor = cursor;

            
        }

        private void SetCursorAccordingToLocation(HueDragItem item)
        {
            Cursor cursor = Cursors.Default;
            switch (item)
            {
                case HueDragItem.Nothing: cursor = Cursors.Default; break;
                case HueDragItem.LeftLimit: cursor = Cursors.SizeWE; break;
                case HueDragItem.RightLimit: cursor = Cursors.SizeWE; break;
                case HueDragItem.MainWindow: cursor = Cursors.Hand; break;
            }

            this.Cursor = cursor;
        }

        /// <summary>
        /// Releasing the mouse ends any drag, so the next MouseMove only updates the hover cursor.
        /// </summary>
        private void colorSliderInput_MouseUp(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Default;
            lightBarDrag = DragItem.Nothing;
        }

        /// <summary>
        /// The new high edge is kept at or above the low edge, clamped to 0..100 and rounded to a
        /// whole number. The outer-high edge keeps its previous distance from the high edge.
        /// Example: low 30, high 60, outer-high 70 and slider 25 give high 30, centre 30 and
        /// outer-high 40.
        /// </summary>
        private void SetInputRangeRightLimit(double sliderValue)
        {
            double lowEdge = Convert.ToDouble(nudLightLow.Value);
            double newEdge 
                = (lowEdge > sliderValue) ? lowEdge : sliderValue;

            decimal featherWidth = 
                nudLightOuterHigh.Value - nudLightHigh.Value;
            
            
            newEdge = (0 > newEdge) ? 0 : newEdge;
            newEdge = (100 < newEdge) ? 100 : newEdge;
            newEdge = Math.Round(newEdge,0);
            nudLightHigh.Value = (Decimal)newEdge;
            nudLightCenter.Value = (nudLightHigh.Value + nudLightLow.Value) / 2;
            nudLightOuterHigh.Value = nudLightHigh.Value + featherWidth;                        
            
            UpdateInputRangeQaulity(false);
            SetInputRangeSliderValues();
        }

        /// <summary>
        /// The chroma version of SetInputRangeRightLimit: the high edge is kept at or above the low
        /// edge and capped at maxChroma, and the outer-high edge keeps its distance.
        /// </summary>
        private void SetOutputRangeRightLimit(double sliderValue)
        {
            double lowEdge = Convert.ToDouble(nudChromaLow.Value);
            double newEdge 
                = (lowEdge > sliderValue) ? lowEdge : sliderValue;
            
            decimal featherWidth = 
                nudChromaOuterHigh.Value - nudChromaHigh.Value;
                    
            newEdge = (0 > newEdge) ? 0 : newEdge;
            // Output values are limited by maxChroma rather than 100.
            newEdge = (maxChroma < newEdge) ? maxChroma : newEdge;
            newEdge = Math.Round(newEdge,0);
            nudChromaHigh.Value = (Decimal)newEdge;
            nudChromaCenter.Value = (nudChromaHigh.Value + nudChromaLow.Value) / 2;
            nudChromaOuterHigh.Value = nudChromaHigh.Value + featherWidth;

            UpdateOutputRangeQaulity(false);
            SetOutputRangeSliderValues();
        }

        /// <summary>
        /// Mirror of SetInputRangeRightLimit: the low edge is kept at or below the high edge, and
        /// the outer-low edge keeps its distance. Example: high 60, low 30, outer-low 20 and slider
        /// 75 give low 60, centre 60 and outer-low 50.
        /// </summary>
        private void SetInputRangeLeftLimit(double sliderValue)
        {
            double highEdge = Convert.ToDouble(nudLightHigh.Value);
            double newEdge 
                = (highEdge < sliderValue) ? highEdge : sliderValue;
        
            decimal featherWidth = 
                nudLightLow.Value - nudLightOuterLow.Value;
                    
            newEdge = (0 > newEdge) ? 0 : newEdge;
            newEdge = (100 < newEdge) ? 100 : newEdge;
            newEdge = Math.Round(newEdge,0);
            nudLightLow.Value = (Decimal)newEdge;

            nudLightCenter.Value = (nudLightHigh.Value + nudLightLow.Value) / 2;
            nudLightOuterLow.Value = nudLightLow.Value - featherWidth;
            
            UpdateInputRangeQaulity(false);
            SetInputRangeSliderValues();
        }

        /// <summary>
        /// Chroma low edge: kept at or below the high edge and capped at maxChromaLeft. The
        /// outer-low edge keeps its previous distance from it.
        /// </summary>
        private void SetOutputRangeLeftLimit(double sliderValue)
        {
            double highEdge = Convert.ToDouble(nudChromaHigh.Value);
            double newEdge
                = (highEdge < sliderValue) ? highEdge : sliderValue;
            
            decimal featherWidth = 
                nudChromaLow.Value - nudChromaOuterLow.Value;
                    
            newEdge = (0 > newEdge) ? 0 : newEdge;
            // The output left limit has its own upper bound, maxChromaLeft.
            newEdge = (maxChromaLeft < newEdge) ? maxChromaLeft : newEdge;
            newEdge = Math.Round(newEdge,0);
            nudChromaLow.Value = (Decimal)newEdge;

            nudChromaCenter.Value = (nudChromaHigh.Value + nudChromaLow.Value) / 2;
            nudChromaOuterLow.Value = nudChromaLow.Value - featherWidth;
            
            UpdateOutputRangeQaulity(false);
            SetOutputRangeSliderValues();
        }
    }
}
