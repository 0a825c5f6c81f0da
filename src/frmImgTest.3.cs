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
        private void colorSlider3_SliderChanged(object sender, ColorSliderEventArgs e)
        {

            ResetTimers();           
            UpdateHelpers();
            UpdateButtonState();

            if ((appSettings.doNotShowStepByStepHelp == false) && (bFirstUseSelection))
            {
                bFirstUseSelection = false;
                frmStepByStepHelp.SetStepNumber(4);
                frmStepByStepHelp.ShowDialog();
            
            }
            
        }

        private void UpdateToggleButtonState()
        {
            bool bTitlesButtonState = false;
            // The titles buttons are enabled only when at least one shift is non-zero and a
            // display image exists.
            if ((RangeValChanger.GetShiftValue() != 0)
                || (RangeDotChanger.GetShiftValue() != 0)
                || (CrosshairsValue.GetShiftValue() != 0))
            {
                bTitlesButtonState = true;
            }
            if (imgData.getImg(ImageDataStore.imgType.origDisplayBmp) == null)
            {
                bTitlesButtonState = false;
            }

            lToggleAnimations.Enabled = bTitlesButtonState;
            lToggleValueLabels.Enabled = bTitlesButtonState;


            // The graph buttons also come on when an effect map has points, even if no shift is
            // set.
            bool helperWindowsState = bTitlesButtonState;
            if (effectMapGetCount > 0)
            {
                helperWindowsState = true;
            }
            lShowGraphs.Enabled = helperWindowsState;
            lShowAdjustmentGraph.Enabled = helperWindowsState;
        }   
   

        private void UpdateAdjustments()
        {            
            // Without a loaded source image there is nothing to adjust, so the wait cursor is
            // never shown.
            if (imgData.getImg(ImageDataStore.imgType.origBmp) == null) { return; }
                
            this.Cursor = Cursors.WaitCursor;

            // Order matters: the display images are rebuilt first, the current slider values are
            // pushed next, and only then are the adjustment and final images calculated from them.
            imgData.updateImages();
            
            SetValues();

            imgData.calcAdjustments();
            imgData.calcFinalDisplayImg();

            
            pictureBoxMainImage.Image = imgData.getImg(ImageDataStore.imgType.origDisplayBmp);
            pictureBoxEffectImg.Image = imgData.getImg(ImageDataStore.imgType.displayEffectMap);

            pictureBoxTransformed.Image = imgData.getImg(ImageDataStore.imgType.finalDisplayBmp);

            // The cursor is restored before the refreshes, so the repaint of the three boxes is
            // not done under the wait cursor.
            this.Cursor = Cursors.Arrow;
            pictureBoxMainImage.Refresh();
            pictureBoxEffectImg.Refresh();
            pictureBoxTransformed.Refresh();
        }        
               

        private void menuItem8_Click(object sender, System.EventArgs e)
        {
            pictureBoxMainImage.Image = imgData.getImg(ImageDataStore.imgType.origDisplayBmp);
        }

        private void menuItem9_Click(object sender, System.EventArgs e)
        {
            pictureBoxMainImage.Image = imgData.getImg(ImageDataStore.imgType.displayEffectMap);
        }

        private void menuItem11_Click(object sender, System.EventArgs e)
        {
            pictureBoxMainImage.Image = imgData.getImg(ImageDataStore.imgType.finalDisplayBmp);
        }

        private void SetValues()
        {       
            double[] inputRangeVal = new double[4];
            // Packed in slider order: outer fade start, solid start, solid end, outer fade end.
            // SetInputRangeSliderValues and the mouse handlers build the same four-value layout.
            inputRangeVal[0] = Convert.ToDouble(inputRangeMinTrans.Value);
            inputRangeVal[1] = Convert.ToDouble(inputRangeMinRam.Value);
            inputRangeVal[2] = Convert.ToDouble(inputRangeMaxRam.Value);
            inputRangeVal[3] = Convert.ToDouble(inputRangeMaxTrans.Value);

            double[] outputRangeVal = new double[4];
            outputRangeVal[0] = Convert.ToDouble(outputRangeMinTrans.Value);
            outputRangeVal[1] = Convert.ToDouble(outputRangeMinRam.Value);
            outputRangeVal[2] = Convert.ToDouble(outputRangeMaxRam.Value);
            outputRangeVal[3] = Convert.ToDouble(outputRangeMaxTrans.Value);


            double LightnessVal = RangeValChanger.GetShiftValue();
            double SaturationVal = CrosshairsValue.GetShiftValue();
            
            int newMinDis;
            // Each hue boundary is wrapped back into the circle by adding or subtracting 360 only
            // once. With hue 10, range 30 and transitions 20, 10 - 30 - 20 = -40 becomes 320. A
            // value of exactly 360 is kept as 360, not folded to 0.
            newMinDis = Convert.ToInt32(Math.Round(HueVal.Value - HueRangeVal.Value - OutsideTransitionsVal.Value, 0));
            newMinDis = (newMinDis < 0) ? newMinDis + 360 : newMinDis;
            newMinDis = (newMinDis > 360) ? newMinDis - 360 : newMinDis;
            // The variable names run opposite to their use: this value is the outer start of the
            // selection, and newMaxRam below is the solid start.
            int newMinRam = newMinDis; 

            newMinDis = Convert.ToInt32(Math.Round(HueVal.Value - HueRangeVal.Value, 0));
            newMinDis = (newMinDis < 0) ? newMinDis + 360 : newMinDis;
            newMinDis = (newMinDis > 360) ? newMinDis - 360 : newMinDis;
            int newMaxRam = newMinDis;             

            newMinDis = Convert.ToInt32(Math.Round(HueVal.Value + HueRangeVal.Value, 0));
            newMinDis = (newMinDis < 0) ? newMinDis + 360 : newMinDis;
            newMinDis = (newMinDis > 360) ? newMinDis - 360 : newMinDis;
            int newMaxDis = newMinDis;

            newMinDis = Convert.ToInt32(Math.Round(HueVal.Value + HueRangeVal.Value + OutsideTransitionsVal.Value, 0));
            newMinDis = (newMinDis < 0) ? newMinDis + 360 : newMinDis;
            newMinDis = (newMinDis > 360) ? newMinDis - 360 : newMinDis;
            int newMaxDis1 = newMinDis;
            
            // Hue boundaries are passed in circle order: outer start, solid start, solid end,
            // outer end. The dot shift is rounded to an int here, while the two other shifts stay
            // as doubles.
            imgData.updateLchAdjust(newMinRam, newMaxRam, newMaxDis, newMaxDis1,
                Convert.ToInt32(RangeDotChanger.GetShiftValue()), inputRangeVal,
                outputRangeVal, SaturationVal, LightnessVal);

            // A range of 180 on either side of the centre covers the whole 360 degree circle.
            // Wrapped boundaries alone cannot show that, because the start and end then land on
            // the same hue.
            imgData.SetIsFullHrange((HueRangeVal.Value == 180));
        }
        
        private void LoadImgBtn_Click(object sender, System.EventArgs e)
        {            
            LoadNewImage();
        }

        private void LoadNewImage()
        {
            OpenFileDialog OpenFileDialog = new OpenFileDialog();

            string newFilter = ApplicationResourceManager.GetString("File_Open_File_Filter");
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
            PictureBoxProgress.Visible = true;
            // Invalidate plus Update repaints at once, so the progress picture shows before the
            // blocking load starts.
            this.Invalidate();
            this.Update();

            try
            {
                labelPath.Text = FilePath;
                imgData.setSourceImg(labelPath.Text);
                // A copy of the source is kept in orgImgBufferBmp, so later changes to the image
                // held by imgData do not reach it.
                orgImgBufferBmp = imgData.getImg(ImageDataStore.imgType.origBmp).Clone() as Bitmap;
                initialImg = null;
            }
            catch
            {
                this.Cursor = Cursors.Default;
                PictureBoxProgress.Visible = false;

                UpdateButtonState();
                this.Invalidate();
                this.Update();
                return;
            }

            FileInfo fileInfo = new FileInfo(labelPath.Text);
            labelFileName.Text = fileInfo.Name;

            currentDir = fileInfo.Directory;
                       
            imgFileInfo = fileInfo;

            // Values are pushed before the mask is cleared and the images are rebuilt, so the
            // first preview uses the current slider positions.
            SetValues();
            


            SetTitleToFileName();



            btnSaveAs.Enabled = true;
            menuItem12.Enabled = true;
            imgData.SetMask(null);
            btnToggleMask.Enabled = false;
            menuItem41.Enabled = false;

            EnableMaskMode(false);
            ToggleFeature(false);
            imgData.updateImages();
            pictureBoxMainImage.Image = imgData.getImg(ImageDataStore.imgType.origDisplayBmp);

            this.UpdateAdjustments();

            this.Cursor = Cursors.Default;
            PictureBoxProgress.Visible = false;

            UpdateButtonState();

            this.Invalidate();
            this.Update();            

            UpdateHistoryButtons();
            colorRangeHistory = new System.Collections.ArrayList();

            if (appSettings.doNotShowStepByStepHelp == false)
            {
                frmStepByStepHelp.SetStepNumber(2);
                frmStepByStepHelp.ShowDialog();
            }

            originalInputRangeOptionsMe = originalInputRangeOptions;
            originalOutputRangeOptionsMe = originalOutputRangeOptions;

            ShowStepInformation();

            // The three shift controls are zeroed after the first preview is drawn, so that
            // preview may still include the shifts left over from the previous image.
            CrosshairsValue.SetValue(0);
            RangeValChanger.SetValue(0);
            RangeDotChanger.SetValue(0);

            ResetTimers();
            // A freshly loaded image counts as unchanged and unsaved.
            bAdjustmentsChanged = false;
            bImageSaved = false;
        }
        
        private void UpdateButtonState()
        {
            // An image counts as loaded once imgFileInfo is set, and that only happens after a
            // load succeeds.
            bool isImageLoaded = (imgFileInfo != null);
            bool noAdjustments = (RangeValChanger.GetShiftValue() == 0)
                && (RangeDotChanger.GetShiftValue() == 0)
                && (CrosshairsValue.GetShiftValue() == 0);

            // In colour mode CorrectGraph keeps whatever enabled state it had before.
            if (optionColorMode.Checked == false)
            {
                CorrectGraph.Enabled = isImageLoaded;
            }

            bool bTitlesButtonState = isImageLoaded && !noAdjustments;
            lToggleAnimations.Enabled = bTitlesButtonState;
            lToggleValueLabels.Enabled = bTitlesButtonState;

            bool effectMapState = isImageLoaded && (effectMapGetCount != 0);
            menuItem18.Enabled = effectMapState;
            menuItem50.Enabled = effectMapState;

            bool helperWindowsState = isImageLoaded && ((effectMapGetCount > 0) || !noAdjustments);
            lShowGraphs.Enabled = helperWindowsState;
            lShowAdjustmentGraph.Enabled = helperWindowsState;

            effectMapReset.Enabled = (effectMapGetCount > 0);

            btnMaskMode.Enabled = isImageLoaded;
            menuItemMaskMode.Enabled = isImageLoaded;
        }

        private void EnableAdjustmentControls()
        {
            lShowGraphs.Enabled = true;
            btnMaskMode.Enabled = true;
            CorrectGraph.Enabled = true;

            UpdateAdjustments();
            Invalidate();
        }

        private void SetEffectMapMenuState(bool newState)
        {
            menuItem18.Enabled = newState;
            menuItem50.Enabled = newState;
        }

        private void menuItem5_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Reloads the file at the path shown in labelPath. If that fails, the current
                // images are kept.
                imgData.setSourceImg(labelPath.Text);
            }
            catch
            {
                return;
            }

            SetValues();
            imgData.updateImages();

            pictureBoxMainImage.Image = imgData.getImg(ImageDataStore.imgType.origDisplayBmp);
            UpdateAdjustments();
        }

        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            Close();
            Application.Exit();
        }

        private void menuItem18_Click(object sender, System.EventArgs e)
        {
            SetValues();
            imgData.calcAdjustments();
            MessageBox.Show("Saved as mapLchAdjust.png to program directory.");
        }

        private void menuItem19_Click(object sender, System.EventArgs e)
        {
        }

        private void menuItem6_Click(object sender, System.EventArgs e)
        {
            imgData.calcFinalDisplayImg();
            MessageBox.Show("Saved as OpacityMap.png to C:\\temp\\.");
        }
        
        private void menuItem2_Click_1(object sender, System.EventArgs e)
        {
            if (imgFileInfo == null)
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
            System.Drawing.Color tcolor = splashBmp.GetPixel(47, 47);
            if(tcolor.G != tcolor.R + 100)
            {
                frmSplash firmSplash = new frmSplash();
                firmSplash.ShowDialog();
                if(firmSplash.IsExit)
                {
                    // If the user quits from the splash, the rest of setup is skipped.
                    this.InitStage = InitHelperStages.SplashShown;
                    return;
                }

                // splashBmp is replaced with a new 48x48 bitmap and splashBmp_Setup runs on it, so
                // the second pixel check below reads the new bitmap.
                splashBmp = new Bitmap(48, 48, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                splashBmp_Setup();

                showDebugInfo(false);

                debugInfo.EvaluationValueA(String.Format("Width={0},Height={1},PictureBoxTransformed Left={2},Top={3},Width={4},Height={5}",
                                             Width, Height,
                                             panelTransformed.Left, panelTransformed.Top, 
                                             panelTransformed.Width, panelTransformed.Height)
                                            );

            }
            this.InitStage = InitHelperStages.SplashShown;  

            // This handler is attached only once loading has got this far, and it also does
            // nothing until IsFormInitFinished is set.
            this.SizeChanged += new System.EventHandler(this.frmImgTest_SizeChanged);

            tcolor = splashBmp.GetPixel(47, 47);                

            Setup(tcolor.G == tcolor.R + 100);

            labelOrig.Focus();

            // The form starts fully transparent and the opening animation timer brings it into
            // view.
            Opacity = 0.0;
            timerFormOpeningAnimation.Enabled = true;
            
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
                        if (imgData.getImg(ImageDataStore.imgType.origBmp) != null)                        
                        {
                            InitStage = InitHelperStages.StepsShown;
                        }
                        else
                        {
                            // With no image loaded yet, the start stage is left to the LostFocus
                            // handler.
                            this.LostFocus += new System.EventHandler(this.frmImgTest_LostFocus);                              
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
            imgData.setDisplaySize(pictureBoxMainImage.Width, pictureBoxMainImage.Height);
             
            ToggleFeature(true);
            Show_Histograms(true);   

        }
                
        private void frmImgTest_SizeChanged(object sender, System.EventArgs e)
        {
            if (IsFormInitFinished == false) { return; }

            // A minimized window is skipped, so the images are not rebuilt for a tiny client area.
            if(this.WindowState == FormWindowState.Minimized) { return; }

            InitUpdateDisplayImage();

            imgData.updateImages();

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
        
        private void pictureBoxTransformed_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (pictureBoxMainImage.Image == null)
            {
                return;
            }

            int xUser = e.X;
            int yUser = e.Y;
            imgUtil iu = new imgUtil();

            // The click is limited to the displayed image size rather than the control size,
            // because the picture box can be larger than the image drawn in it.
            if ((xUser >= 0) && (xUser < imgData.imgDisplayedW))
            {
                if ((yUser >= 0) && (yUser < imgData.imgDisplayedH))
                {                    
                    userSelectedRGBValue = new byte[3];
                    // The pixel is read from the main picture box, whatever the main box is
                    // showing at the moment, not from the transformed box that raised the event.
                    Color tempColor = ((Bitmap)pictureBoxMainImage.Image).GetPixel(xUser, yUser);
                    userSelectedRGBValue[0] = tempColor.R;
                    userSelectedRGBValue[1] = tempColor.G;
                    userSelectedRGBValue[2] = tempColor.B;

                    // dSelectedLch is filled only on this branch. UpdateUserSelectionInfo reads it
                    // only when userSelectedRGBValue is not null, and both are set together here.
                    calcSelectedLch();
                }
                else
                {
                    userSelectedRGBValue = null;
                }
            }
            else
            {
                userSelectedRGBValue = null;
            }
            
            UpdateUserSelectionInfo();

        }

        private void calcSelectedLch()
        {          
            colorCalc.calcLch(userSelectedRGBValue[0], userSelectedRGBValue[1], userSelectedRGBValue[2]);
            if (dSelectedLch == null)
            {
                dSelectedLch = new double[3];
            }
            dSelectedLch[0] = colorCalc.getLstar();
            dSelectedLch[1] = colorCalc.getCstar();
            dSelectedLch[2] = colorCalc.getHstar();
        }

        private void UpdateUserSelectionInfo()
        {

            string mytext = "";
            if (userSelectedRGBValue != null)
            {
                mytext = "RGB:" + userSelectedRGBValue[0].ToString() + "," + userSelectedRGBValue[1].ToString() + "," + userSelectedRGBValue[2].ToString();
                mytext = mytext + " L:" + dSelectedLch[0].ToString("#") + " C:" + dSelectedLch[1].ToString("#") + " H:" + dSelectedLch[2].ToString("#");
                // The L, C and H markers go to the input, output and hue sliders in that order.
                colorSliderInputRangeMe.setLineToShow(dSelectedLch[0]);
                colorSliderOutputRangeMe.setLineToShow(dSelectedLch[1]);
                colorSliderHueMe.setLineToShow(dSelectedLch[2]);
                pictureBoxCurrentColor.BackColor = Color.FromArgb(userSelectedRGBValue[0], userSelectedRGBValue[1], userSelectedRGBValue[2]);                                
                pictureBoxCurrentColor.Visible = true;
                ShowHelperWindows();
            }
            else
            {
                mytext = "";
                colorSliderInputRangeMe.setLineToShowNone();
                colorSliderOutputRangeMe.setLineToShowNone();
                colorSliderHueMe.setLineToShowNone();
                pictureBoxCurrentColor.Visible = false;
                ShowHelperWindows();
            }
            this.ColorInformation.Text = mytext;

            pictureBoxInputRangeSliderGraph.Image = colorSliderInputRangeMe.getFinalBmp();
            pictureBoxOutputRangeSlider.Image = colorSliderOutputRangeMe.getFinalBmp();
            pictureBoxEffectOnColor.Image = colorSliderHueMe.getFinalBmp();
        }
        
        private void SetInputRangeSliderValues()
        {
            SetValues();
            double[] vals = new double[4];
            vals[0] = Convert.ToDouble(inputRangeMinTrans.Value);
            vals[1] = Convert.ToDouble(inputRangeMinRam.Value);
            vals[2] = Convert.ToDouble(inputRangeMaxRam.Value);
            vals[3] = Convert.ToDouble(inputRangeMaxTrans.Value);
            
            colorSliderInputRangeMe.setRangeVals(vals);
            this.pictureBoxInputRangeSliderGraph.Image = colorSliderInputRangeMe.getFinalBmp();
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
            vals[0] = Convert.ToDouble(outputRangeMinTrans.Value);
            vals[1] = Convert.ToDouble(outputRangeMinRam.Value);
            vals[2] = Convert.ToDouble(outputRangeMaxRam.Value);
            vals[3] = Convert.ToDouble(outputRangeMaxTrans.Value);
            
            colorSliderOutputRangeMe.setRangeVals(vals);
            this.pictureBoxOutputRangeSlider.Image = colorSliderOutputRangeMe.getFinalBmp();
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
            if (ActiveControl.Name != "inputRangeMinTrans") { return; }

            /* The RAMP-TO-SOLID minimum must not be greater than the
             * RAMP-TO-SOLID maximum; if it is, it is reduced to it.
             */
            if(inputRangeMinRam.Value > inputRangeMaxRam.Value)
            {
                inputRangeMinRam.Value = inputRangeMaxRam.Value;
            }

            inputRangeCenterVal.Value = 
                (inputRangeMaxRam.Value + inputRangeMinRam.Value) / 2;
            
            // The left edge uses inputRangeValSpread, but the right edge below uses
            // inputRangeValSpreadValue.
            inputRangeMinTrans.Value = inputRangeMinRam.Value - inputRangeValSpread.Value;
            
            inputRangeMaxTrans.Value = inputRangeMaxRam.Value + inputRangeValSpreadValue.Value;

            UpdateInputRangeQaulity(false);
            
            SetInputRangeSliderValues();
        }

        private void inputRangeMaxRam_ValueChanged(object sender, System.EventArgs e)
        {
            if (ActiveControl == null) { return;}
            if (ActiveControl.Name != "inputRangeMaxRam") { return; }

            /* The RAMP-TO-SOLID maximum must not be less than the
             * RAMP-TO-SOLID minimum; if it is, it is raised to it.
             */
            if(inputRangeMinRam.Value > inputRangeMaxRam.Value)
            {
                inputRangeMaxRam.Value = inputRangeMinRam.Value;
            }

           inputRangeCenterVal.Value = 
                (inputRangeMaxRam.Value + inputRangeMinRam.Value) / 2;

            inputRangeMinTrans.Value = inputRangeMinRam.Value - inputRangeValSpread.Value;

            inputRangeMaxTrans.Value = inputRangeMaxRam.Value + inputRangeValSpreadValue.Value;
            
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
            if (ActiveControl.Name != "inputRangeCenterVal") { return; }

            decimal inputRangeCenterLen;
            inputRangeCenterLen = inputRangeMaxRam.Value - inputRangeMinRam.Value;
            
            decimal inputRangeLowVal;
            // The solid width is kept while the centre moves, and each end is clamped to 0..100.
            // Near an edge this narrows the range. For example, centre 95 with width 20 gives
            // 85..100.
            inputRangeLowVal = inputRangeCenterVal.Value - (inputRangeCenterLen / 2);
            inputRangeLowVal = (inputRangeLowVal > 100) ? 100 : inputRangeLowVal;
            inputRangeLowVal = (inputRangeLowVal < 0) ? 0 : inputRangeLowVal;
            inputRangeMinRam.Value = inputRangeLowVal;

            decimal inputRangeHighVal;            
            inputRangeHighVal = inputRangeCenterVal.Value + (inputRangeCenterLen / 2);
            inputRangeHighVal = (inputRangeHighVal > 100) ? 100 : inputRangeHighVal;
            inputRangeHighVal = (inputRangeHighVal < 0) ? 0 : inputRangeHighVal;                
            inputRangeMaxRam.Value = inputRangeHighVal;

            inputRangeMinTrans.Value = inputRangeMinRam.Value - inputRangeValSpread.Value;

            inputRangeMaxTrans.Value = inputRangeMaxRam.Value + inputRangeValSpreadValue.Value;

            UpdateInputRangeQaulity(false);

            SetInputRangeSliderValues();
        }

        private void colorSliderInputRange_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            double[] vals = new double[4];
            vals[0] = Convert.ToDouble(inputRangeMinTrans.Value);
            vals[1] = Convert.ToDouble(inputRangeMinRam.Value);
            vals[2] = Convert.ToDouble(inputRangeMaxRam.Value);
            vals[3] = Convert.ToDouble(inputRangeMaxTrans.Value);

            mInputDragStatus = CheckSliderClickLocation(e.X,
                pictureBoxInputRangeSliderGraph.Width, 100, vals);

            if (mInputDragStatus == DragItem.Center)
            { mLastMouseX = e.X; }
        }
        
        private DragItem CheckSliderClickLocation(int mouseClickLocationInWindow, int windowWidthInPix, double arrowValue2ColorStrength, double[] vals)
        {       

            // Each arrow hot zone is ARROW_HOT_ZONE pixels on either side of its mark, with +0.499
            // rounding to the nearest pixel. The left arrow is tested first, so it wins where the
            // two zones overlap.
            int hotz0 = Convert.ToInt32(((double)windowWidthInPix * (vals[1] / arrowValue2ColorStrength)) - ARROW_HOT_ZONE + 0.499);
            int hotz1 = Convert.ToInt32(((double)windowWidthInPix * (vals[1] / arrowValue2ColorStrength)) + ARROW_HOT_ZONE + 0.4999);
            if ((mouseClickLocationInWindow <= hotz1) && (mouseClickLocationInWindow >= hotz0))
            { return DragItem.LeftLimit; }
            
            hotz0 = Convert.ToInt32((double)windowWidthInPix * (vals[2] / arrowValue2ColorStrength) - ARROW_HOT_ZONE + 0.4999);
            hotz1 = Convert.ToInt32((double)windowWidthInPix * (vals[2] / arrowValue2ColorStrength) + ARROW_HOT_ZONE + 0.4999);
            if ((mouseClickLocationInWindow <= hotz1) && (mouseClickLocationInWindow >= hotz0))
            { return DragItem.RightLimit; }

            // The centre grab area runs from the left hot zone to the right hot zone, so it is
            // reached only between the two arrows.
            hotz0 = Convert.ToInt32((double)windowWidthInPix * (vals[1] / arrowValue2ColorStrength) - ARROW_HOT_ZONE + 0.4999);
            hotz1 = Convert.ToInt32((double)windowWidthInPix * (vals[2] / arrowValue2ColorStrength) + ARROW_HOT_ZONE);
            if ((mouseClickLocationInWindow <= hotz1) && (mouseClickLocationInWindow >= hotz0))
            { return DragItem.Center; }                     

            return DragItem.Nothing;
        }

        private HueDragItem CheckHueRangeDotClickLocation(int mouseClickLocationInWindow)
        {
            int sliderW = pictureBoxEffectOnColor.Width;
            int sliderW2 = sliderW / 2;
            // The dot zone reaches hueRangeInSliderWidth pixels out from the middle. For example,
            // width 360 and range 90 gives edges at 90 and 270.
            int hueRangeInSliderWidth = Convert.ToInt32(Math.Round((Decimal)sliderW * HueRangeVal.Value / 360,0));

            // Check if mouse is near the left edge of dot zone
            int hotz0 = sliderW2 - hueRangeInSliderWidth - ARROW_HOT_ZONE;
            int hotz1 = sliderW2 - hueRangeInSliderWidth + ARROW_HOT_ZONE;
            if ((mouseClickLocationInWindow <= hotz1) && (mouseClickLocationInWindow >= hotz0))
             { return HueDragItem.LeftLimit; }

            // Check if mouse is near the right edge of dot zone
            hotz0 = sliderW2 + hueRangeInSliderWidth - ARROW_HOT_ZONE;
            hotz1 = sliderW2 + hueRangeInSliderWidth + ARROW_HOT_ZONE;
            if ((mouseClickLocationInWindow <= hotz1) && (mouseClickLocationInWindow >= hotz0))
             { return HueDragItem.RightLimit; }
            
            /* The following are needed to fix a rounding/HotZone issue when at the dot
             * zone is 180 and +-ARROW_HOT_ZONE does not cover the graph.
             */
            if (HueRangeVal.Value > 177)
            {
                if (mouseClickLocationInWindow < 2)
                    return HueDragItem.LeftLimit;

                // At a full range the edges fall at or beyond the picture bounds, so the outermost
                // pixels are mapped to the edge grips instead.
                if (mouseClickLocationInWindow > pictureBoxEffectOnColor.Width - 4)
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
            vals[0] = Convert.ToDouble(inputRangeMinTrans.Value);
            vals[1] = Convert.ToDouble(inputRangeMinRam.Value);
            vals[2] = Convert.ToDouble(inputRangeMaxRam.Value);
            vals[3] = Convert.ToDouble(inputRangeMaxTrans.Value);

            DragItem tempDrag = CheckSliderClickLocation(e.X,
                pictureBoxInputRangeSliderGraph.Width, 100, vals);

            // With no drag in progress, or no button held, the move only updates the cursor shape.
            if (mInputDragStatus == DragItem.Nothing || e.Button == MouseButtons.None)
            {
                SetCursorAccordingToLocation(tempDrag);
                mInputDragStatus = DragItem.Nothing;
                return;
            }

            double newValSliderPos = (double)e.X / (double)pictureBoxInputRangeSliderGraph.Width;

            if (mInputDragStatus == DragItem.RightLimit)
            {
                SetInputRangeRightLimit(newValSliderPos * 100);
                return;
            }else if(mInputDragStatus == DragItem.LeftLimit)
            {
                SetInputRangeLeftLimit(newValSliderPos * 100);
                return;
            }
                        
            double newInputRangeCenterValue 
                = Convert.ToDouble(inputRangeCenterVal.Value) 
                + ((double)(e.X - mLastMouseX)/ (double)pictureBoxInputRangeSliderGraph.Width * 100);
            // The centre is rounded to the nearest half step. mLastMouseX is then advanced, so
            // each move adds only its own pixel delta.
            newInputRangeCenterValue = Math.Round(newInputRangeCenterValue * 2 , 0) / 2;
            SetInputRangeCenter(newInputRangeCenterValue);
            mLastMouseX = e.X;
             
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
            mInputDragStatus = DragItem.Nothing;
        }

        private void SetInputRangeRightLimit(double newValSliderPos)
        {
            double inputRangeMinRamSpot = Convert.ToDouble(inputRangeMinRam.Value);
            // The right limit cannot go below the solid start, and it is clamped to 0..100 and
            // rounded to a whole number. The outer fade edge moves with it so the transition width
            // stays the same.
            double newInputRangeCenterVal 
                = (inputRangeMinRamSpot > newValSliderPos) ? inputRangeMinRamSpot : newValSliderPos;

            decimal inputRangeSpreadValueTemp = 
                inputRangeMaxTrans.Value - inputRangeMaxRam.Value;
            
            
            newInputRangeCenterVal = (0 > newInputRangeCenterVal) ? 0 : newInputRangeCenterVal;
            newInputRangeCenterVal = (100 < newInputRangeCenterVal) ? 100 : newInputRangeCenterVal;
            newInputRangeCenterVal = Math.Round(newInputRangeCenterVal,0);
            inputRangeMaxRam.Value = (Decimal)newInputRangeCenterVal;
            inputRangeCenterVal.Value = (inputRangeMaxRam.Value + inputRangeMinRam.Value) / 2;
            // The outer edge is not clamped here, so the maximum of that control limits it.
            inputRangeMaxTrans.Value = inputRangeMaxRam.Value + inputRangeSpreadValueTemp;                        
            
            UpdateInputRangeQaulity(false);
            SetInputRangeSliderValues();
        }

        private void SetOutputRangeRightLimit(double newValSliderPos)
        {
            double outputRangeMinRamSpot = Convert.ToDouble(outputRangeMinRam.Value);
            double newInputRangeCenterVal 
                = (outputRangeMinRamSpot > newValSliderPos) ? outputRangeMinRamSpot : newValSliderPos;
            
            decimal outputRangeSpreadValueTemp = 
                outputRangeMaxTrans.Value - outputRangeMaxRam.Value;
                    
            newInputRangeCenterVal = (0 > newInputRangeCenterVal) ? 0 : newInputRangeCenterVal;
            // Output values are limited by OUTPUT_RANGE_MAX rather than 100.
            newInputRangeCenterVal = (OUTPUT_RANGE_MAX < newInputRangeCenterVal) ? OUTPUT_RANGE_MAX : newInputRangeCenterVal;
            newInputRangeCenterVal = Math.Round(newInputRangeCenterVal,0);
            outputRangeMaxRam.Value = (Decimal)newInputRangeCenterVal;
            outputRangeCenterVal.Value = (outputRangeMaxRam.Value + outputRangeMinRam.Value) / 2;
            outputRangeMaxTrans.Value = outputRangeMaxRam.Value + outputRangeSpreadValueTemp;

            UpdateOutputRangeQaulity(false);
            SetOutputRangeSliderValues();
        }

        private void SetInputRangeLeftLimit(double newValSliderPos)
        {
            double inputRangeMaxRamSpot = Convert.ToDouble(inputRangeMaxRam.Value);
            // The left limit cannot go above the solid end. The fade width on the left is kept.
            double newInputRangeCenterVal 
                = (inputRangeMaxRamSpot < newValSliderPos) ? inputRangeMaxRamSpot : newValSliderPos;
        
            decimal inputRangeSpreadValueTemp = 
                inputRangeMinRam.Value - inputRangeMinTrans.Value;
                    
            newInputRangeCenterVal = (0 > newInputRangeCenterVal) ? 0 : newInputRangeCenterVal;
            newInputRangeCenterVal = (100 < newInputRangeCenterVal) ? 100 : newInputRangeCenterVal;
            newInputRangeCenterVal = Math.Round(newInputRangeCenterVal,0);
            inputRangeMinRam.Value = (Decimal)newInputRangeCenterVal;

            inputRangeCenterVal.Value = (inputRangeMaxRam.Value + inputRangeMinRam.Value) / 2;
            inputRangeMinTrans.Value = inputRangeMinRam.Value - inputRangeSpreadValueTemp;
            
            UpdateInputRangeQaulity(false);
            SetInputRangeSliderValues();
        }

        private void SetOutputRangeLeftLimit(double newValSliderPos)
        {
            double outputRangeMaxRamSpot = Convert.ToDouble(outputRangeMaxRam.Value);
            double newInputRangeCenterVal
                = (outputRangeMaxRamSpot < newValSliderPos) ? outputRangeMaxRamSpot : newValSliderPos;
            
            decimal outputRangeSpreadValueTemp = 
                outputRangeMinRam.Value - outputRangeMinTrans.Value;
                    
            newInputRangeCenterVal = (0 > newInputRangeCenterVal) ? 0 : newInputRangeCenterVal;
            // The output left limit has its own upper bound, OUTPUT_RANGE_LEFT_MAX.
            newInputRangeCenterVal = (OUTPUT_RANGE_LEFT_MAX < newInputRangeCenterVal) ? OUTPUT_RANGE_LEFT_MAX : newInputRangeCenterVal;
            newInputRangeCenterVal = Math.Round(newInputRangeCenterVal,0);
            outputRangeMinRam.Value = (Decimal)newInputRangeCenterVal;

            outputRangeCenterVal.Value = (outputRangeMaxRam.Value + outputRangeMinRam.Value) / 2;
            outputRangeMinTrans.Value = outputRangeMinRam.Value - outputRangeSpreadValueTemp;
            
            UpdateOutputRangeQaulity(false);
            SetOutputRangeSliderValues();
        }
    }
}
