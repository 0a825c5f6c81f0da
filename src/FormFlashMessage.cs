using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace SelectiveColorAdjust
{
	/// <summary>
	/// Summary description for FormFlashMessage.
	/// </summary>
	public class FormFlashMessage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox Plant;
		private System.Windows.Forms.Timer TimerFlash;
		private System.Windows.Forms.Label LbInfo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private int vCount;
		private double _dOpacityFadeIn;
		private double _dOpacityFadeOut;
		private double dcOpacityInc;
		private double dcOpacityDec;
		private System.Windows.Forms.Timer timerFadeIn;
		private System.Windows.Forms.Timer timerFadeOut;
      /// <summary>
      /// Fade durations are in seconds; the step fields are only placeholders until RecalcStep
      /// derives them from the durations.
      /// </summary>
      private FormFlashMessage()
		{
         _dOpacityFadeIn = 0.15;
			_dOpacityFadeOut = 0.15;
			dcOpacityInc = 0.1;
			dcOpacityDec = 0.1;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		public FormFlashMessage(string msg, bool showOkPic)
		{
			_dOpacityFadeIn = 0.15;
			_dOpacityFadeOut = 0.15;
			dcOpacityInc = 0.1;
			dcOpacityDec = 0.1;
			InitializeComponent();
			LbInfo.Text=msg;
			
			int fla=this.LbInfo.Width;
		    fla=this.LbInfo.Height;
			int dLeftShift=Plant.Left;
			int dwLeftShiftCount=3;
			int dwPicWidth=Plant.Width;
			if(showOkPic==false){
				dwPicWidth=0;
				Plant.Visible=false;
				dwLeftShiftCount=2;

			}
			// Layout: the form width covers the label, the picture if shown, and three margins
			// equal to the picture's left offset (two without the picture). With the picture, 16 +
			// 64 + 16 puts the label at x = 96.
			this.LbInfo.Top=(this.Height/2)-(this.LbInfo.Height/2);
			this.Width=LbInfo.Width+dwPicWidth+(dLeftShift*dwLeftShiftCount);
			LbInfo.Left=Plant.Left+dwPicWidth+(((dwLeftShiftCount-2)*dLeftShift));
			// Must run after the durations are set; with 0.15 s each step is 1 / 15, about 0.067,
			// so a full fade takes about 15 ticks of the 10 ms timers.
			RecalcStep();
			this.BackColor = System.Drawing.Color.FromArgb(235, 255, 235);
		}
		private void RecalcStep()
		{
			// A zero duration divides to infinity, which makes a fade finish on its first tick.
			dcOpacityInc = 1.0/(_dOpacityFadeIn*100.0);
			dcOpacityDec = 1.0/(_dOpacityFadeOut*100.0);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Counts down in tenths of a second: 2.5 seconds gives 25. The hold phase starts only
		/// after the fade-in reaches full opacity.
		/// </summary>
		public void ShowFlash(double secondsToShow)
		{			
			int num=Convert.ToInt32(secondsToShow*10.0);
			vCount=num;
			// A message still held or fading out is cut short, so its timers cannot hide this one.
			TimerFlash.Enabled=false;
			timerFadeOut.Enabled=false;
			this.Opacity=0;
			timerFadeIn.Enabled=true;
			Show();
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFlashMessage));
            this.Plant = new System.Windows.Forms.PictureBox();
            this.TimerFlash = new System.Windows.Forms.Timer(this.components);
            this.LbInfo = new System.Windows.Forms.Label();
            this.timerFadeIn = new System.Windows.Forms.Timer(this.components);
            this.timerFadeOut = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // Plant
            // 
            this.Plant.Image = ((System.Drawing.Image)(resources.GetObject("Plant.Image")));
            this.Plant.Location = new System.Drawing.Point(16, 12);
            this.Plant.Name = "Plant";
            this.Plant.Size = new System.Drawing.Size(64, 64);
            this.Plant.TabIndex = 0;
            this.Plant.TabStop = false;
            // 
            // TimerFlash
            // 
            this.TimerFlash.Tick += new System.EventHandler(this.TimerFlash_Tick);
            // 
            // LbInfo
            // 
            this.LbInfo.AutoSize = true;
            this.LbInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LbInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.LbInfo.Location = new System.Drawing.Point(96, 40);
            this.LbInfo.Name = "LbInfo";
            this.LbInfo.Size = new System.Drawing.Size(127, 23);
            this.LbInfo.TabIndex = 1;
            this.LbInfo.Text = "Еще балду...";
            this.LbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timerFadeIn
            // 
            this.timerFadeIn.Interval = 10;
            this.timerFadeIn.Tick += new System.EventHandler(this.timerFadeIn_Tick);
            // 
            // timerFadeOut
            // 
            this.timerFadeOut.Interval = 10;
            this.timerFadeOut.Tick += new System.EventHandler(this.timerFadeOut_Tick);
            // 
            // FormFlashMessage
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(240, 88);
            this.Controls.Add(this.LbInfo);
            this.Controls.Add(this.Plant);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFlashMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Flash";
            this.TopMost = true;
            this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Runs one tick past zero before starting the fade-out, so the hold lasts count + 1 ticks.
		/// </summary>
		private void TimerFlash_Tick(object sender, System.EventArgs e)
		{
            vCount--;
            if (vCount<0)
			{
				TimerFlash.Enabled=false;
				timerFadeOut.Enabled=true; 
			}
		}

		private void timerFadeIn_Tick(object sender, System.EventArgs e)
		{
			double dTmp=Opacity+dcOpacityInc;
            // Clamps to 1.0 and hands over to the hold timer, so exactly one phase timer runs at a
            // time.
            if (dTmp>=1.0)
			{
				timerFadeIn.Enabled=false;	
				Opacity=1.0;
				TimerFlash.Enabled=true;	
			}
			else
				Opacity=dTmp;
		}

		private void timerFadeOut_Tick(object sender, System.EventArgs e)
		{
			double dTmp=Opacity-dcOpacityDec;
            // The form is hidden, not closed, so ShowFlash can be called again on the same
            // instance.
            if (dTmp<=0.0)
			{
				timerFadeOut.Enabled=false;	
				Opacity=0.0;
				Hide();	
			}
			else
				Opacity=dTmp;
		}
	}
}
