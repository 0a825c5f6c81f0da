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
        private void ShiftSlider_ValueChanged(object sender, ColorSliderEventArgs e)
        {

            ResetTimers();           
            UpdateHelpers();
            UpdateButtonState();

            if ((appSettings.doNotShowStepByStepHelp == false) && (showShiftStepTip))
            {
                showShiftStepTip = false;
                stepTips.SetStep(4);
                stepTips.ShowDialog();
            
            }
            
        }

        private void UpdateToggleButtonState()
        {
            bool bTitlesButtonState = false;
            // The titles buttons are enabled only when at least one shift is non-zero and a
            // display image exists.
            if ((lightShiftSlider.GetShiftValue() != 0)
                || (hueShiftSlider.GetShiftValue() != 0)
                || (chromaShiftSlider.GetShiftValue() != 0))
            {
                bTitlesButtonState = true;
            }
            if (imageDisplay.getImg(imgType.origDisplayBmp) == null)
            {
                bTitlesButtonState = false;
            }

            btnApplyEdit.Enabled = bTitlesButtonState;
            lblApplyEdit.Enabled = bTitlesButtonState;


            // The graph buttons also come on when an effect map has points, even if no shift is
            // set.
            bool helperWindowsState = bTitlesButtonState;
            if (colorRangeHistory.Count > 0)
            {
                helperWindowsState = true;
            }
            menuSaveShifts.Enabled = helperWindowsState;
            menuLoadShifts.Enabled = helperWindowsState;
        }   
   

        private void UpdateAdjustments()
        {            
            // Without a loaded source image there is nothing to adjust, so the wait cursor is
            // never shown.
            if (imageDisplay.getImg(imgType.origBmp) == null) { return; }
                
            this.Cursor = Cursors.WaitCursor;

            // Order matters: the display images are rebuilt first, the current slider values are
            // pushed next, and only then are the adjustment and final images calculated from them.
            imageDisplay.updateImages();
            
            SetValues();

            imageDisplay.calcAdjustments();
            imageDisplay.calcFinalDisplayImg();

            
            pictureOriginal.Image = imageDisplay.getImg(imgType.origDisplayBmp);
            pictureEffectMap.Image = imageDisplay.getImg(imgType.displayEffectMap);

            pictureResult.Image = imageDisplay.getImg(imgType.finalDisplayBmp);

            // The cursor is restored before the refreshes, so the repaint of the three boxes is
            // not done under the wait cursor.
            this.Cursor = Cursors.Arrow;
            pictureOriginal.Refresh();
            pictureEffectMap.Refresh();
            pictureResult.Refresh();
        }        
               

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

        private void SetValues()
        {       
            double[] inputRangeVal = new double[4];
            // Packed in slider order: outer fade start, solid start, solid end, outer fade end.
            // SetInputRangeSliderValues and the mouse handlers build the same four-value layout.
            inputRangeVal[0] = Convert.ToDouble(nudLightOuterLow.Value);
            inputRangeVal[1] = Convert.ToDouble(nudLightLow.Value);
            inputRangeVal[2] = Convert.ToDouble(nudLightHigh.Value);
            inputRangeVal[3] = Convert.ToDouble(nudLightOuterHigh.Value);

            double[] outputRangeVal = new double[4];
            outputRangeVal[0] = Convert.ToDouble(nudChromaOuterLow.Value);
            outputRangeVal[1] = Convert.ToDouble(nudChromaLow.Value);
            outputRangeVal[2] = Convert.ToDouble(nudChromaHigh.Value);
            outputRangeVal[3] = Convert.ToDouble(nudChromaOuterHigh.Value);


            double LightnessVal = lightShiftSlider.GetShiftValue();
            double SaturationVal = chromaShiftSlider.GetShiftValue();
            
            int newMinDis;
            // Each hue boundary is wrapped back into the circle by adding or subtracting 360 only
            // once. With hue 10, range 30 and transitions 20, 10 - 30 - 20 = -40 becomes 320. A
            // value of exactly 360 is kept as 360, not folded to 0.
            newMinDis = Convert.ToInt32(Math.Round(nudHueCenter.Value - nudHueWidth.Value - nudHueFeather.Value, 0));
            newMinDis = (newMinDis < 0) ? newMinDis + 360 : newMinDis;
            newMinDis = (newMinDis > 360) ? newMinDis - 360 : newMinDis;
            // The variable names run opposite to their use: this value is the outer start of the
            // selection, and newMaxRam below is the solid start.
            int newMinRam = newMinDis; 

            newMinDis = Convert.ToInt32(Math.Round(nudHueCenter.Value - nudHueWidth.Value, 0));
            newMinDis = (newMinDis < 0) ? newMinDis + 360 : newMinDis;
            newMinDis = (newMinDis > 360) ? newMinDis - 360 : newMinDis;
            int newMaxRam = newMinDis;             

            newMinDis = Convert.ToInt32(Math.Round(nudHueCenter.Value + nudHueWidth.Value, 0));
            newMinDis = (newMinDis < 0) ? newMinDis + 360 : newMinDis;
            newMinDis = (newMinDis > 360) ? newMinDis - 360 : newMinDis;
            int newMaxDis = newMinDis;

            newMinDis = Convert.ToInt32(Math.Round(nudHueCenter.Value + nudHueWidth.Value + nudHueFeather.Value, 0));
            newMinDis = (newMinDis < 0) ? newMinDis + 360 : newMinDis;
            newMinDis = (newMinDis > 360) ? newMinDis - 360 : newMinDis;
            int newMaxDis1 = newMinDis;
            
            // Hue boundaries are passed in circle order: outer start, solid start, solid end,
            // outer end. The dot shift is rounded to an int here, while the two other shifts stay
            // as doubles.
            imageDisplay.updateLchAdjust(newMinRam, newMaxRam, newMaxDis, newMaxDis1,
                Convert.ToInt32(hueShiftSlider.GetShiftValue()), inputRangeVal,
                outputRangeVal, LightnessVal, SaturationVal);

            // A range of 180 on either side of the centre covers the whole 360 degree circle.
            // Wrapped boundaries alone cannot show that, because the start and end then land on
            // the same hue.
            imageDisplay.SetIsFullHrange((nudHueWidth.Value == 180));
        }
        
        private void LoadImgBtn_Click(object sender, System.EventArgs e)
        {            
            LoadNewImage();
        }

        private void LoadNewImage()
        {
            OpenFileDialog OpenFileDialog = new OpenFileDialog();

            string newFilter = resImages.ResourceManager.GetString("File_Open_File_Filter");
            OpenFileDialog.Filter = newFilter;

            if (OpenFileDialog.ShowDialog() == DialogResult.OK)
            {                               
                LoadNewImageFromPath(OpenFileDialog.FileName);                
            }
            return;    
            
        }

        private void LoadNewImageFromPath(string FilePath)
        {
            this.Cursor = Cursors.WaitCursor;
            lblBusy.Visible = true;
            // Invalidate plus Update repaints at once, so the progress picture shows before the
            // blocking load starts.
            this.Invalidate();
            this.Update();

            try
            {
                imageDisplay.setSourceImg(FilePath);
                txtFilePath.Text = FilePath;
                // A copy of the source is kept in sourceBitmap, so later changes to the image
                // held by imageDisplay do not reach it.
                sourceBitmap = imageDisplay.getImg(imgType.origBmp).Clone() as Bitmap;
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

            FileInfo fileInfo = new FileInfo(txtFilePath.Text);
            txtFileName.Text = fileInfo.Name;

            currentDirectory = fileInfo.Directory;
                       
            currentFile = fileInfo;

            // Values are pushed before the mask is cleared and the images are rebuilt, so the
            // first preview uses the current slider positions.
            SetValues();
            


            SetTitleToFileName();



            btnSave.Enabled = true;
            menuSaveImage.Enabled = true;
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
            colorRangeHistory = new System.Collections.ArrayList();

            if (appSettings.doNotShowStepByStepHelp == false)
            {
                stepTips.SetStep(2);
                stepTips.ShowDialog();
            }


            ShowStepInformation();

            // The three shift controls are zeroed after the first preview is drawn, so that
            // preview may still include the shifts left over from the previous image.
            chromaShiftSlider.SetValue(0);
            lightShiftSlider.SetValue(0);
            hueShiftSlider.SetValue(0);

            ResetTimers();
            // A freshly loaded image counts as unchanged and unsaved.
            imageChanged = false;
            imageSaved = false;
        }
        
        private void UpdateButtonState()
        {
            // An image counts as loaded once currentFile is set, and that only happens after a
            // load succeeds.
            bool isImageLoaded = (currentFile != null);
            bool noAdjustments = (lightShiftSlider.GetShiftValue() == 0)
                && (hueShiftSlider.GetShiftValue() == 0)
                && (chromaShiftSlider.GetShiftValue() == 0);

            btnPreview.Enabled = isImageLoaded;

            bool bTitlesButtonState = isImageLoaded && !noAdjustments;
            btnApplyEdit.Enabled = bTitlesButtonState;
            lblApplyEdit.Enabled = bTitlesButtonState;

            bool effectMapState = isImageLoaded && (colorRangeHistory.Count != 0);
            menuRangeHistory.Enabled = effectMapState;
            menuRangeHistory.Enabled = effectMapState;

            bool helperWindowsState = isImageLoaded && ((colorRangeHistory.Count > 0) || !noAdjustments);
            menuSaveShifts.Enabled = helperWindowsState;
            menuLoadShifts.Enabled = helperWindowsState;

            menuRangeHistory.Enabled = (colorRangeHistory.Count > 0);

            btnEditMask.Enabled = isImageLoaded;
            menuEditMask.Enabled = isImageLoaded;
        }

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
            Close();
            Application.Exit();
        }

        private void CalcAdjustments_Click(object sender, System.EventArgs e)
        {
            SetValues();
            imageDisplay.calcAdjustments();
            MessageBox.Show("Saved as mapLchAdjust.png to program directory.");
        }

        private void menuItem19_Click(object sender, System.EventArgs e)
        {
        }

        private void CalcFinalImage_Click(object sender, System.EventArgs e)
        {
            imageDisplay.calcFinalDisplayImg();
            MessageBox.Show("Saved as OpacityMap.png to C:\\temp\\.");
        }
        
        private void RefreshPreview_Click(object sender, System.EventArgs e)
        {
            if (currentFile == null)
            {
                string message = "No image has been loaded.";
                string caption = "Information";
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            UpdateAdjustments();
        }
                
        private void frmImgTest_Load(object sender, System.EventArgs e)
        {
            this.Visible = false;
            // The pixel at (47, 47) of splashBmp acts as a flag: G equal to R + 100 means the
            // splash step has already been passed. The same test is repeated below to choose the
            // Setup mode.
            System.Drawing.Color tcolor = licenseBitmap.GetPixel(47, 47);
            if(tcolor.G != tcolor.R + 100)
            {
                frmSplash firmSplash = new frmSplash();
                firmSplash.ShowDialog();
                if(firmSplash.IsExit)
                {
                    // If the user quits from the splash, the rest of setup is skipped.
                    this.InitStage = InitHelperStages.SplashShown;
                    // Under Mono, the splash's Application.Exit ends only the splash's loop and
                    // disposes this window while it is still being created, which then throws.
                    Environment.Exit(0);
                    return;
                }

                // splashBmp is replaced with a new 48x48 bitmap and splashBmp_Setup runs on it, so
                // the second pixel check below reads the new bitmap.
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

            tcolor = licenseBitmap.GetPixel(47, 47);                

            setCaption(tcolor.G == tcolor.R + 100);

            pictureHeader1.Focus();

            // The form starts fully transparent and the opening animation timer brings it into
            // view.
            Opacity = 0.0;
            fadeInTimer.Enabled = true;
            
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
                            // With no image loaded yet, the start stage is left to the LostFocus
                            // handler.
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

            // The display size must be set before ToggleFeature and Show_Histograms run.
            imageDisplay.setDisplaySize(pictureOriginal.Width, pictureOriginal.Height);
             
            SetCheckeredBackground(true);
            histogram_Display_or_Hide_with_OK_message(true);   

        }
                
        private void frmImgTest_SizeChanged(object sender, System.EventArgs e)
        {
            if (isFormInitFinished == false) { return; }

            // A minimized window is skipped, so the images are not rebuilt for a tiny client area.
            if(this.WindowState == FormWindowState.Minimized) { return; }

            loadImageToViewWindow();

            imageDisplay.updateImages();

        }

        private bool checkStartupOptions()
        {
            String[] args1 = Environment.GetCommandLineArgs();

            // The first argument is the program path, so the last one is a file only when there
            // are at least two. That length check is the one that decides.
            String fileName = args1[args1.Length-1];
            

            if ((fileName != null) && (args1.Length > 1))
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
        
        private void imagePane_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (pictureOriginal.Image == null)
            {
                return;
            }

            int xUser = e.X;
            int yUser = e.Y;
            imgUtil iu = new imgUtil();

            // The click is limited to the displayed image size rather than the control size,
            // because the picture box can be larger than the image drawn in it.
            if ((xUser >= 0) && (xUser < imageDisplay.imgDisplayedW))
            {
                if ((yUser >= 0) && (yUser < imageDisplay.imgDisplayedH))
                {                    
                    pointColor = new byte[3];
                    // The pixel is read from the main picture box, whatever the main box is
                    // showing at the moment, not from the transformed box that raised the event.
                    Color tempColor = ((Bitmap)pictureOriginal.Image).GetPixel(xUser, yUser);
                    pointColor[0] = tempColor.R;
                    pointColor[1] = tempColor.G;
                    pointColor[2] = tempColor.B;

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

        private void UpdateUserSelectionInfo()
        {

            string mytext = "";
            if (pointColor != null)
            {
                mytext = "RGB:" + pointColor[0].ToString() + "," + pointColor[1].ToString() + "," + pointColor[2].ToString();
                mytext = mytext + " L:" + pointValues[0].ToString("#") + " C:" + pointValues[1].ToString("#") + " H:" + pointValues[2].ToString("#");
                // The L, C and H markers go to the input, output and hue sliders in that order.
                lightnessRange.setLineToShow(pointValues[0]);
                chromaRange.setLineToShow(pointValues[1]);
                hueRangeInfo.setLineToShow(pointValues[2]);
                panelPickedColor.BackColor = Color.FromArgb(pointColor[0], pointColor[1], pointColor[2]);                                
                panelPickedColor.Visible = true;
                ShowHelperWindows();
            }
            else
            {
                mytext = "";
                lightnessRange.setLineToShowNone();
                chromaRange.setLineToShowNone();
                hueRangeInfo.setLineToShowNone();
                panelPickedColor.Visible = false;
                ShowHelperWindows();
            }
            this.lblPixelInfo.Text = mytext;

            pictureLightBar.Image = lightnessRange.getFinalBmp();
            pictureChromaBar.Image = chromaRange.getFinalBmp();
            pictureHueBar.Image = hueRangeInfo.getFinalBmp();
        }
        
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
            // While ignoreUIEvents is set, the timers are left running and the graph is redrawn
            // only.
            if (ignoreUIEvents == false)
            {
                ResetTimers();
            }
            UpdateRangeDisplays();
            UpdateHelpers();
        }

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

        private void inputRangeMinTrans_ValueChanged(object sender, System.EventArgs e)
        {
            // The handler reacts only when this control itself has focus. Changes made in code
            // from other handlers are ignored this way, which stops the handlers from feeding back
            // into each other.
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

        private void inputRangeCenterVal_ValueChanged(object sender, System.EventArgs e)
        {
            if (ActiveControl == null) { return;}
            if (ActiveControl != nudLightCenter) { return; }

            decimal inputRangeCenterLen;
            inputRangeCenterLen = nudLightHigh.Value - nudLightLow.Value;
            
            decimal inputRangeLowVal;
            // The solid width is kept while the centre moves, and each end is clamped to 0..100.
            // Near an edge this narrows the range. For example, centre 95 with width 20 gives
            // 85..100.
            inputRangeLowVal = nudLightCenter.Value - (inputRangeCenterLen / 2);
            inputRangeLowVal = (inputRangeLowVal > 100) ? 100 : inputRangeLowVal;
            inputRangeLowVal = (inputRangeLowVal < 0) ? 0 : inputRangeLowVal;
            nudLightLow.Value = inputRangeLowVal;

            decimal inputRangeHighVal;            
            inputRangeHighVal = nudLightCenter.Value + (inputRangeCenterLen / 2);
            inputRangeHighVal = (inputRangeHighVal > 100) ? 100 : inputRangeHighVal;
            inputRangeHighVal = (inputRangeHighVal < 0) ? 0 : inputRangeHighVal;                
            nudLightHigh.Value = inputRangeHighVal;

            nudLightOuterLow.Value = nudLightLow.Value - nudLightFeatherLow.Value;

            nudLightOuterHigh.Value = nudLightHigh.Value + nudLightFeatherHigh.Value;

            UpdateInputRangeQaulity(false);

            SetInputRangeSliderValues();
        }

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
        
        private DragItem CheckSliderClickLocation(int mouseClickLocationInWindow, int windowWidthInPix, double arrowValue2ColorStrength, double[] vals)
        {       

            // Each arrow hot zone is arrowHotZone pixels on either side of its mark, with +0.499
            // rounding to the nearest pixel. The left arrow is tested first, so it wins where the
            // two zones overlap.
            int hotz0 = Convert.ToInt32(((double)windowWidthInPix * (vals[1] / arrowValue2ColorStrength)) - arrowHotZone + 0.499);
            int hotz1 = Convert.ToInt32(((double)windowWidthInPix * (vals[1] / arrowValue2ColorStrength)) + arrowHotZone + 0.4999);
            if ((mouseClickLocationInWindow <= hotz1) && (mouseClickLocationInWindow >= hotz0))
            { return DragItem.LeftLimit; }
            
            hotz0 = Convert.ToInt32((double)windowWidthInPix * (vals[2] / arrowValue2ColorStrength) - arrowHotZone + 0.4999);
            hotz1 = Convert.ToInt32((double)windowWidthInPix * (vals[2] / arrowValue2ColorStrength) + arrowHotZone + 0.4999);
            if ((mouseClickLocationInWindow <= hotz1) && (mouseClickLocationInWindow >= hotz0))
            { return DragItem.RightLimit; }

            // The centre grab area runs from the left hot zone to the right hot zone, so it is
            // reached only between the two arrows.
            hotz0 = Convert.ToInt32((double)windowWidthInPix * (vals[1] / arrowValue2ColorStrength) - arrowHotZone + 0.4999);
            hotz1 = Convert.ToInt32((double)windowWidthInPix * (vals[2] / arrowValue2ColorStrength) + arrowHotZone);
            if ((mouseClickLocationInWindow <= hotz1) && (mouseClickLocationInWindow >= hotz0))
            { return DragItem.Center; }                     

            return DragItem.Nothing;
        }

        private HueDragItem CheckHueRangeDotClickLocation(int mouseClickLocationInWindow)
        {
            int sliderW = pictureHueBar.Width;
            int sliderW2 = sliderW / 2;
            // The dot zone reaches hueRangeInSliderWidth pixels out from the middle. For example,
            // width 360 and range 90 gives edges at 90 and 270.
            int hueRangeInSliderWidth = Convert.ToInt32(Math.Round((Decimal)sliderW * nudHueWidth.Value / 360,0));

            // Check if mouse is near the left edge of dot zone
            int hotz0 = sliderW2 - hueRangeInSliderWidth - arrowHotZone;
            int hotz1 = sliderW2 - hueRangeInSliderWidth + arrowHotZone;
            if ((mouseClickLocationInWindow <= hotz1) && (mouseClickLocationInWindow >= hotz0))
             { return HueDragItem.LeftLimit; }

            // Check if mouse is near the right edge of dot zone
            hotz0 = sliderW2 + hueRangeInSliderWidth - arrowHotZone;
            hotz1 = sliderW2 + hueRangeInSliderWidth + arrowHotZone;
            if ((mouseClickLocationInWindow <= hotz1) && (mouseClickLocationInWindow >= hotz0))
             { return HueDragItem.RightLimit; }
            
            /* The following are needed to fix a rounding/HotZone issue when at the dot
             * zone is 180 and +-arrowHotZone does not cover the graph.
             */
            if (nudHueWidth.Value > 177)
            {
                if (mouseClickLocationInWindow < 2)
                    return HueDragItem.LeftLimit;

                // At a full range the edges fall at or beyond the picture bounds, so the outermost
                // pixels are mapped to the edge grips instead.
                if (mouseClickLocationInWindow > pictureHueBar.Width - 4)
                    return HueDragItem.RightLimit;
            }

            // Check if mouse is over the graph            
            hotz0 = 0;
            hotz1 = sliderW - 1;
            if ((mouseClickLocationInWindow <= hotz1) && (mouseClickLocationInWindow >= hotz0))
             { return HueDragItem.MainWindow; }

            return HueDragItem.Nothing;

        }

        private void colorSliderInputRange_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            double[] vals = new double[4];
            vals[0] = Convert.ToDouble(nudLightOuterLow.Value);
            vals[1] = Convert.ToDouble(nudLightLow.Value);
            vals[2] = Convert.ToDouble(nudLightHigh.Value);
            vals[3] = Convert.ToDouble(nudLightOuterHigh.Value);

            DragItem tempDrag = CheckSliderClickLocation(e.X,
                pictureLightBar.Width, 100, vals);

            // With no drag in progress, or no button held, the move only updates the cursor shape.
            if (lightBarDrag == DragItem.Nothing || e.Button == MouseButtons.None)
            {
                SetCursorAccordingToLocation(tempDrag);
                lightBarDrag = DragItem.Nothing;
                return;
            }

            double newValSliderPos = (double)e.X / (double)pictureLightBar.Width;

            if (lightBarDrag == DragItem.RightLimit)
            {
                SetInputRangeRightLimit(newValSliderPos * 100);
                return;
            }else if(lightBarDrag == DragItem.LeftLimit)
            {
                SetInputRangeLeftLimit(newValSliderPos * 100);
                return;
            }
                        
            double newInputRangeCenterValue 
                = Convert.ToDouble(nudLightCenter.Value) 
                + ((double)(e.X - lightBarLastX)/ (double)pictureLightBar.Width * 100);
            // The centre is rounded to the nearest half step. lightBarLastX is then advanced, so
            // each move adds only its own pixel delta.
            newInputRangeCenterValue = Math.Round(newInputRangeCenterValue * 2 , 0) / 2;
            SetLumCenter(newInputRangeCenterValue);
            lightBarLastX = e.X;
             
        }

        private void SetCursorAccordingToLocation(DragItem tTempDrag)
        {
            Cursor tempCur = Cursors.Default;
            switch (tTempDrag)
            {
                case DragItem.Nothing: tempCur = Cursors.Default; break;
                case DragItem.LeftLimit: tempCur = Cursors.SizeWE; break;
                case DragItem.RightLimit: tempCur = Cursors.SizeWE; break;
                case DragItem.Center: tempCur = Cursors.Hand; break;
            }

            this.Cursor = tempCur;

            
        }

        private void SetCursorAccordingToLocation(HueDragItem tTempDrag)
        {
            Cursor tempCur = Cursors.Default;
            switch (tTempDrag)
            {
                case HueDragItem.Nothing: tempCur = Cursors.Default; break;
                case HueDragItem.LeftLimit: tempCur = Cursors.SizeWE; break;
                case HueDragItem.RightLimit: tempCur = Cursors.SizeWE; break;
                case HueDragItem.MainWindow: tempCur = Cursors.Hand; break;
            }

            this.Cursor = tempCur;
        }

        private void colorSliderInput_MouseUp(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Default;
            lightBarDrag = DragItem.Nothing;
        }

        private void SetInputRangeRightLimit(double newValSliderPos)
        {
            double inputRangeMinRamSpot = Convert.ToDouble(nudLightLow.Value);
            // The right limit cannot go below the solid start, and it is clamped to 0..100 and
            // rounded to a whole number. The outer fade edge moves with it so the transition width
            // stays the same.
            double newInputRangeCenterVal 
                = (inputRangeMinRamSpot > newValSliderPos) ? inputRangeMinRamSpot : newValSliderPos;

            decimal inputRangeSpreadValueTemp = 
                nudLightOuterHigh.Value - nudLightHigh.Value;
            
            
            newInputRangeCenterVal = (0 > newInputRangeCenterVal) ? 0 : newInputRangeCenterVal;
            newInputRangeCenterVal = (100 < newInputRangeCenterVal) ? 100 : newInputRangeCenterVal;
            newInputRangeCenterVal = Math.Round(newInputRangeCenterVal,0);
            nudLightHigh.Value = (Decimal)newInputRangeCenterVal;
            nudLightCenter.Value = (nudLightHigh.Value + nudLightLow.Value) / 2;
            // The outer edge is not clamped here, so the maximum of that control limits it.
            nudLightOuterHigh.Value = nudLightHigh.Value + inputRangeSpreadValueTemp;                        
            
            UpdateInputRangeQaulity(false);
            SetInputRangeSliderValues();
        }

        private void SetOutputRangeRightLimit(double newValSliderPos)
        {
            double outputRangeMinRamSpot = Convert.ToDouble(nudChromaLow.Value);
            double newInputRangeCenterVal 
                = (outputRangeMinRamSpot > newValSliderPos) ? outputRangeMinRamSpot : newValSliderPos;
            
            decimal outputRangeSpreadValueTemp = 
                nudChromaOuterHigh.Value - nudChromaHigh.Value;
                    
            newInputRangeCenterVal = (0 > newInputRangeCenterVal) ? 0 : newInputRangeCenterVal;
            // Output values are limited by maxChroma rather than 100.
            newInputRangeCenterVal = (maxChroma < newInputRangeCenterVal) ? maxChroma : newInputRangeCenterVal;
            newInputRangeCenterVal = Math.Round(newInputRangeCenterVal,0);
            nudChromaHigh.Value = (Decimal)newInputRangeCenterVal;
            nudChromaCenter.Value = (nudChromaHigh.Value + nudChromaLow.Value) / 2;
            nudChromaOuterHigh.Value = nudChromaHigh.Value + outputRangeSpreadValueTemp;

            UpdateOutputRangeQaulity(false);
            SetOutputRangeSliderValues();
        }

        private void SetInputRangeLeftLimit(double newValSliderPos)
        {
            double inputRangeMaxRamSpot = Convert.ToDouble(nudLightHigh.Value);
            // The left limit cannot go above the solid end. The fade width on the left is kept.
            double newInputRangeCenterVal 
                = (inputRangeMaxRamSpot < newValSliderPos) ? inputRangeMaxRamSpot : newValSliderPos;
        
            decimal inputRangeSpreadValueTemp = 
                nudLightLow.Value - nudLightOuterLow.Value;
                    
            newInputRangeCenterVal = (0 > newInputRangeCenterVal) ? 0 : newInputRangeCenterVal;
            newInputRangeCenterVal = (100 < newInputRangeCenterVal) ? 100 : newInputRangeCenterVal;
            newInputRangeCenterVal = Math.Round(newInputRangeCenterVal,0);
            nudLightLow.Value = (Decimal)newInputRangeCenterVal;

            nudLightCenter.Value = (nudLightHigh.Value + nudLightLow.Value) / 2;
            nudLightOuterLow.Value = nudLightLow.Value - inputRangeSpreadValueTemp;
            
            UpdateInputRangeQaulity(false);
            SetInputRangeSliderValues();
        }

        private void SetOutputRangeLeftLimit(double newValSliderPos)
        {
            double outputRangeMaxRamSpot = Convert.ToDouble(nudChromaHigh.Value);
            double newInputRangeCenterVal
                = (outputRangeMaxRamSpot < newValSliderPos) ? outputRangeMaxRamSpot : newValSliderPos;
            
            decimal outputRangeSpreadValueTemp = 
                nudChromaLow.Value - nudChromaOuterLow.Value;
                    
            newInputRangeCenterVal = (0 > newInputRangeCenterVal) ? 0 : newInputRangeCenterVal;
            // The output left limit has its own upper bound, maxChromaLeft.
            newInputRangeCenterVal = (maxChromaLeft < newInputRangeCenterVal) ? maxChromaLeft : newInputRangeCenterVal;
            newInputRangeCenterVal = Math.Round(newInputRangeCenterVal,0);
            nudChromaLow.Value = (Decimal)newInputRangeCenterVal;

            nudChromaCenter.Value = (nudChromaHigh.Value + nudChromaLow.Value) / 2;
            nudChromaOuterLow.Value = nudChromaLow.Value - outputRangeSpreadValueTemp;
            
            UpdateOutputRangeQaulity(false);
            SetOutputRangeSliderValues();
        }
    }
}
