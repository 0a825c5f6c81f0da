/*
 * Shows a borderless, topmost message window that fades in, stays for a set time and fades out,
 * with an optional picture beside the text. The constructor sizes the window around the text.
 * ShowFlash starts a chain of timers: timerFadeIn raises Opacity to 1 and enables timerHold,
 * timerHold counts holdTicksLeft down and enables timerFadeOut, and timerFadeOut lowers Opacity to
 * 0 and hides the form.
 */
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
		private System.Windows.Forms.PictureBox picOk;
		private System.Windows.Forms.Timer timerHold;
		private System.Windows.Forms.Label LbInfo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Tenths of a second left to hold. timerHold keeps the default 100 ms interval, which is
		/// why ShowFlash multiplies the seconds by 10.
		/// </summary>
		private int holdTicksLeft;
		private double _fadeInSeconds;
		private double _fadeOutSeconds;
		private double opacityStepIn;
		private double opacityStepOut;
		private System.Windows.Forms.Timer timerFadeIn;
		private System.Windows.Forms.Timer timerFadeOut;
      private FormFlashMessage()
		{
         _fadeInSeconds = 0.15;
			_fadeOutSeconds = 0.15;
			opacityStepIn = 0.1;
			opacityStepOut = 0.1;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		public FormFlashMessage(string msg, bool showOkPic)
		{
			_fadeInSeconds = 0.15;
			_fadeOutSeconds = 0.15;
			opacityStepIn = 0.1;
			opacityStepOut = 0.1;
			InitializeComponent();
			LbInfo.Text=msg;
			
			int fla=this.LbInfo.Width;
		    fla=this.LbInfo.Height;
			int margin=picOk.Left;
			int marginCount=3;
			int picWidth=picOk.Width;
			if(showOkPic==false){
				picWidth=0;
				picOk.Visible=false;
				marginCount=2;

			}
			// With the picture, margin is 16 and the picture is 64 wide, so the form is the label
			// width + 112 and the label starts at 96. Without it, the form is the label width + 32
			// and the label starts at 16.
			this.LbInfo.Top=(this.Height/2)-(this.LbInfo.Height/2);
			this.Width=LbInfo.Width+picWidth+(margin*marginCount);
			LbInfo.Left=picOk.Left+picWidth+(((marginCount-2)*margin));
			RecalcStep();
			this.BackColor = System.Drawing.Color.FromArgb(235, 255, 235);
		}
		private void RecalcStep()
		{
			// The fade timers tick every 10 ms, so 0.15 s gives a step of 1/15 and a full fade
			// takes 15 ticks.
			opacityStepIn = 1.0/(_fadeInSeconds*100.0);
			opacityStepOut = 1.0/(_fadeOutSeconds*100.0);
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
		public void ShowFlash(double secondsToShow)
		{			
			// 2.04 s rounds to 20 ticks. The hold ends when the count drops below 0, which is one
			// tick after it reaches 0.
			holdTicksLeft=Convert.ToInt32(secondsToShow*10.0);
			// A message still held or fading out is cut short, so its timers cannot hide this one.
			timerHold.Enabled=false;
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
            this.picOk = new System.Windows.Forms.PictureBox();
            this.timerHold = new System.Windows.Forms.Timer(this.components);
            this.LbInfo = new System.Windows.Forms.Label();
            this.timerFadeIn = new System.Windows.Forms.Timer(this.components);
            this.timerFadeOut = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // picOk
            // 
            this.picOk.Image = ((System.Drawing.Image)(resources.GetObject("Plant.Image")));
            this.picOk.Location = new System.Drawing.Point(16, 12);
            this.picOk.Name = "Plant";
            this.picOk.Size = new System.Drawing.Size(64, 64);
            this.picOk.TabIndex = 0;
            this.picOk.TabStop = false;
            // 
            // timerHold
            // 
            this.timerHold.Tick += new System.EventHandler(this.timerHold_Tick);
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
            this.Controls.Add(this.picOk);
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
		private void timerHold_Tick(object sender, System.EventArgs e)
		{
            holdTicksLeft--;
            if (holdTicksLeft<0)
			{
				timerHold.Enabled=false;
				timerFadeOut.Enabled=true; 
			}
		}

		private void timerFadeIn_Tick(object sender, System.EventArgs e)
		{
			double newOpacity=Opacity+opacityStepIn;
            if (newOpacity>=1.0)
			{
				timerFadeIn.Enabled=false;	
				Opacity=1.0;
				timerHold.Enabled=true;	
			}
			else
				Opacity=newOpacity;
		}

		private void timerFadeOut_Tick(object sender, System.EventArgs e)
		{
			double newOpacity=Opacity-opacityStepOut;
            if (newOpacity<=0.0)
			{
				timerFadeOut.Enabled=false;	
				Opacity=0.0;
				Hide();	
			}
			else
				Opacity=newOpacity;
		}
	}
}
