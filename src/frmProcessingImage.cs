/*
 * Shows a progress dialog for an image job and closes it when the job finishes or is cancelled.
 * Progress arrives in one of two ways: events from an ImageAdjustDisplay, or events from an
 * LchSrgbTrilinearInterpolator that runs on a background thread. The event handlers and the Cancel
 * button set the isCompleted and isCancelled flags. A UI-thread timer then reads those flags to
 * tear the form down, and in display mode it also polls the display for progress.
 */
using RuntimeSupport;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using B5kdjj1CkD0yU3T8KUI;

namespace SelectiveColorAdjust
{
	public class frmProcessingImage : Form
	{
		public enum WaitType
		{
			finalImage,
			previewImage
		}

		public delegate void CancelProcessingHandler(object obj, EventArgs args);

		public delegate void HandleImgProcProgressDelegate(object interp, ImageProcessProgressEventArgs args);

		private ProgressBar progressBar;

		private Label lblStatus;

		private Button btnCancel;

		private IContainer components;

		private System.Windows.Forms.Timer progressTimer;

		private ImageAdjustDisplay imageAdjustDisplay;

		private bool isCancelled;

		private bool isCompleted;

		private WaitType currentWaitType;

		private LchSrgbTrilinearInterpolator interpolator;

		private bool cancelHandled;

		private Thread processingThread;

		private string saveFileName;

		/// <summary>
		/// Interpolator events may come from the worker thread. When they do, the call re-posts
		/// itself to the UI thread with BeginInvoke. The fraction is scaled to the bar's 0..100
		/// range, so 0.37 becomes 37. On completion the form only hides; the timer closes it on its
		/// next tick.
		/// </summary>
		public void HandleImgProcProgress(object interp, ImageProcessProgressEventArgs args)
		{
			if (!InvokeRequired)
			{
				if (!args.GetIsCompleted())
				{
					progressBar.Value = Convert.ToInt32(100.0 * args.m_ProgressValue);
					return;
				}
				isCompleted = true;
				Hide();
				return;
			}
			BeginInvoke(new HandleImgProcProgressDelegate(HandleImgProcProgress), interp, args);
		}

		/// <summary>
		/// Writes the interpolator's current bitmap to saveFileName. Any failure is shown in a
		/// message box instead of being thrown.
		/// </summary>
		private void SaveImage()
		{
			try
			{
				interpolator.GetBmpNew().Save(saveFileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(y431BD1OGewIPBSAJU3.h83t3rhofl(43551878 ^ -956957377 ^ -999425143) + ex.Message, y431BD1OGewIPBSAJU3.h83t3rhofl(-1604478596 << 4 ^ 98114970), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		public frmProcessingImage(WaitType wait, ImageAdjustDisplay display)
		{
			RuntimeInitializer.Initialize();
			saveFileName = "";
			InitializeComponent();
			switch (wait)
			{
			case WaitType.finalImage:
				lblStatus.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(-1964117574 ^ -1964147954);
				currentWaitType = WaitType.finalImage;
				break;
			case WaitType.previewImage:
				lblStatus.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(1300020098 ^ 1299984892);
				currentWaitType = WaitType.previewImage;
				break;
			}
			imageAdjustDisplay = display;
			// Dispose removes this subscription so the display stops calling a disposed form.
			display.OnProgressUpdate += OnImageAdjustProgress;
		}

		public frmProcessingImage(string saveFileName, LchSrgbTrilinearInterpolator srgb)
		{
			RuntimeInitializer.Initialize();
			this.saveFileName = "";
			InitializeComponent();
			SetWaitType(WaitType.finalImage);
			interpolator = srgb;
			SubscribeToInterpolator();
			// The real file name is stored only after the wait type and subscription are set up.
			this.saveFileName = saveFileName;
		}

		public frmProcessingImage(WaitType curWait)
		{
			RuntimeInitializer.Initialize();
			saveFileName = "";
			InitializeComponent();
			SetWaitType(curWait);
		}

		public frmProcessingImage(LchSrgbTrilinearInterpolator srgb)
		{
			RuntimeInitializer.Initialize();
			saveFileName = "";
			InitializeComponent();
			SetWaitType(WaitType.previewImage);
			interpolator = srgb;
			SubscribeToInterpolator();
			// A preview run has no file to save, so the name is cleared to null.
			saveFileName = null;
		}

		private void SubscribeToInterpolator()
		{
			interpolator.OnImageProcessingProgress += HandleImgProcProgress;
		}

		public void SetSaveFilename(string saveFilename)
		{
			saveFileName = saveFilename;
		}

		private void SetWaitType(WaitType waitType)
		{
			switch (waitType)
			{
			case WaitType.finalImage:
				lblStatus.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(-42051725 ^ -42017337);
				currentWaitType = WaitType.finalImage;
				break;
			case WaitType.previewImage:
				lblStatus.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-628108507 - 252380390) ^ -880524223);
				currentWaitType = WaitType.previewImage;
				break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Unhooking here stops a long-lived display from keeping references to this closed
			// dialog.
			if (disposing && imageAdjustDisplay != null)
			{
				imageAdjustDisplay.OnProgressUpdate -= OnImageAdjustProgress;
			}
			base.Dispose(disposing);
		}

		private void OnImageAdjustProgress(ImageAdjustDisplay display, ImgAdjDisplayProgArgs progressArgs)
		{
			// A cancelled or completed run closes the form at once, without going through the
			// timer.
			if (progressArgs.GetIsCancelled() || progressArgs.GetIsComplete())
			{
				display = null;
				Close();
				return;
			}
			if (progressArgs.GetProgress() == 1.0 || progressArgs.GetIsComplete())
			{
				isCompleted = true;
				Hide();
			}
			progressBar.Value = Convert.ToInt32(100.0 * progressArgs.GetProgress());
		}

		/// <summary>
		/// The thread is marked background so it cannot keep the process alive. The timer is
		/// enabled before the start so that ticks can watch for cancel and completion. This needs a
		/// dialog built with an interpolator, because ProcessImage uses it.
		/// </summary>
		public void processImageInBgThread()
		{
			processingThread = new Thread(ProcessImage);
			processingThread.IsBackground = true;
			progressTimer.Enabled = true;
			processingThread.Start();
		}

		public void processImageInBgThreadInterpolator()
		{
			processingThread = new Thread(ProcessImage);
			processingThread.IsBackground = true;
			progressTimer.Enabled = true;
			processingThread.Start();
		}

		private void ProcessImage()
		{
			interpolator.SetMatrix();
			interpolator.ProcessBitmap();
		}

		/// <summary>
		/// The timer is created inside the components container, so disposing the container also
		/// disposes the timer.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmProcessingImage));
			progressBar = new ProgressBar();
			lblStatus = new Label();
			btnCancel = new Button();
			progressTimer = new System.Windows.Forms.Timer(components);
			SuspendLayout();
			progressBar.Location = new Point(16, 64);
			progressBar.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(212343224 ^ 212374362);
			progressBar.Size = new Size(440, 24);
			progressBar.TabIndex = 0;
			lblStatus.Font = new Font(y431BD1OGewIPBSAJU3.h83t3rhofl(1049215676 ^ 1049216414), 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblStatus.ForeColor = Color.Blue;
			lblStatus.Location = new Point(16, 32);
			lblStatus.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(288694135 + 1233223972) ^ 1521921939);
			lblStatus.Size = new Size(440, 24);
			lblStatus.TabIndex = 1;
			lblStatus.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(-1062206478 ^ -1062172404);
			lblStatus.TextAlign = ContentAlignment.MiddleCenter;
			btnCancel.Location = new Point(204, 112);
			btnCancel.Name = y431BD1OGewIPBSAJU3.h83t3rhofl(-1416122908 ^ -1416124470);
			btnCancel.Size = new Size(64, 24);
			btnCancel.TabIndex = 0;
			btnCancel.Text = y431BD1OGewIPBSAJU3.h83t3rhofl(-910054411 ^ -910057039);
			btnCancel.Click += btnCancel_Click;
			progressTimer.Tick += progressTimer_Tick;
			AutoScaleBaseSize = new Size(5, 13);
			ClientSize = new Size(472, 158);
			ControlBox = false;
			Controls.Add(btnCancel);
			Controls.Add(lblStatus);
			Controls.Add(progressBar);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = (Icon)resources.GetObject(y431BD1OGewIPBSAJU3.h83t3rhofl(-434153679 >> 2 ^ -108537908));
			Name = y431BD1OGewIPBSAJU3.h83t3rhofl(~1076273787 ^ -1076242770);
			StartPosition = FormStartPosition.CenterScreen;
			Text = y431BD1OGewIPBSAJU3.h83t3rhofl(774350 ^ 744348);
			ResumeLayout(false);
		}

		private void progressTimer_Tick(object sender, EventArgs e)
		{
			// Preview dialogs stop polling on their first tick and rely on progress events alone.
			if (currentWaitType == WaitType.previewImage)
			{
				progressTimer.Enabled = false;
				return;
			}
			// cancelHandled makes sure the cancel teardown runs once, even if another tick fires.
			if (cancelHandled)
			{
				progressTimer.Enabled = false;
				return;
			}
			if (isCancelled)
			{
				cancelHandled = true;
				// The abort is wrapped because processingThread is null for dialogs that never
				// started a worker.
				try
				{
					processingThread.Abort();
				}
				catch
				{
				}
				if (imageAdjustDisplay != null)
				{
					imageAdjustDisplay.setImgProcessCancel();
				}
				MessageBox.Show(y431BD1OGewIPBSAJU3.h83t3rhofl(unchecked(-(-2025669645)) ^ 2025705339), y431BD1OGewIPBSAJU3.h83t3rhofl(1371451891 ^ 1371454391), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				progressTimer.Enabled = false;
				Close();
				Dispose();
				return;
			}
			if (isCompleted)
			{
				progressTimer.Enabled = false;
				Close();
				Dispose();
				return;
			}
			// A dialog built on an interpolator has no display to poll; its progress events drive
			// the bar.
			if (imageAdjustDisplay == null)
			{
				return;
			}
			double progressVal = imageAdjustDisplay.getProgressVal();
			progressBar.Value = Convert.ToInt32(100.0 * progressVal);
			Invalidate();
			Update();
			// The display reports a fraction 0..1, so 1 means the run is finished.
			if (progressVal == 1.0)
			{
				Dispose();
			}
		}

		/// <summary>
		/// Only flags the cancel and hides the form. The thread is stopped and the form closed on
		/// the next timer tick.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			isCancelled = true;
			Hide();
		}

		/// <summary>
		/// Callers can query these flags after the dialog has hidden itself to learn how the run
		/// ended.
		/// </summary>
		public bool GetIsCancelled()
		{
			return isCancelled;
		}

		public bool GetIsCompleted()
		{
			return isCompleted;
		}
	}
}
