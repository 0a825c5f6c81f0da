/*
 * Shows a multi-step help window in which each step has a header, a body text and an arrow picture
 * read from an embedded resource. The buttons never change the step themselves. Next and Back
 * raise OnRequestHelpFormChange with currentStep plus or minus one, and the display moves only
 * when SetStep or ShowStep is called. The don't-show checkbox reports its state through
 * OnHelpFormOptionsChange. Both events carry a HelpFormEvents.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Text;

namespace SelectiveColorAdjust
{
	/// <summary>
	/// Summary description for FormHelper.
	/// </summary>
	public class FormHelper : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnGotIt;
		private System.Windows.Forms.Button btnPrevious;
		private System.Windows.Forms.CheckBox chkDontShow;
		private System.Windows.Forms.Label lbCounter;
		private System.Windows.Forms.Panel PnlLine;
		private System.Windows.Forms.Label lbHeader;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		string[] arrowResourceNames;
		/// <summary>
		/// [i, 0] is the header text and [i, 1] the body text of step i + 1.
		/// </summary>
		string[,] stepTexts;
		private int stepCount;
		/// <summary>
		/// Arrow for each step, at the same index as the first dimension of stepTexts.
		/// </summary>
		ArrowType[] stepArrows;
		private System.Windows.Forms.PictureBox picArrow;
		private System.Windows.Forms.Label lbBody;
		private System.Windows.Forms.Button btnAnother;
		private System.Windows.Forms.PictureBox picArrow2;
		
		private int currentStep;
		/// <summary>
		/// Stream the current arrow Bitmap was built from. It stays open because a GDI+ Bitmap made
		/// from a stream needs that stream for its whole life.
		/// </summary>
		private Stream arrowStream;

		public event RequestHelpFormChangeHandler OnRequestHelpFormChange;
		public event HelpFormOptionsChangeHandler OnHelpFormOptionsChange; 

		public FormHelper()
		{
      // Indexed by the ArrowType value; Right_2 (3) has no entry.
      arrowResourceNames=new string[]{"SelectiveColorAdjust.img.scaG_ArrowLeft1.png","SelectiveColorAdjust.img.scaG_ArrowLeft2.png","SelectiveColorAdjust.img.scaG_ArrowRight1.png"};
      // InitializeRecords overwrites this value.
      stepCount=1;
      currentStep=1;
			InitializeComponent();
			InitializeRecords();
			// The header, body and counter keep their designer text until ShowStep first runs.
			SetArrow(ArrowType.Left_2);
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
		private void SetArrow(ArrowType arrowType)
		{
			// For left arrows the picture sits at the header's left edge and the body is aligned
			// to the header's right edge. For other arrows the two swap. With the designer sizes
			// (header from 19 to 547, body 384 wide, picture 120 wide), the body goes to 163 or
			// the picture goes to 427.
			if (arrowType==ArrowType.Left_1 ||(arrowType==ArrowType.Left_2)){
				picArrow.Left=lbHeader.Left;
				lbBody.Left=lbHeader.Left+lbHeader.Width-lbBody.Width;
			}
			else{
				lbBody.Left=lbHeader.Left;
				picArrow.Left=lbHeader.Left+lbHeader.Width-picArrow.Width;
			}
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(arrowResourceNames[((int)arrowType)]);
			// The previous picture and the stream it was read from are released once replaced.
			Image oldImage = picArrow.Image;
			picArrow.Image=new Bitmap(stream);
			if (oldImage != null)
			{
				oldImage.Dispose();
			}
			if (arrowStream != null)
			{
				arrowStream.Dispose();
			}
			arrowStream = stream;
		}
		private void InitializeRecords()
		{
			// Both arrays must keep the same length; stepCount is the step total shown to the
			// user.
			stepCount=6;
			stepTexts = new string[stepCount, 2];
			stepArrows = new ArrowType[stepCount];

			stepTexts[0, 0] = "Строка 'Цвет'";
			stepTexts[0, 1]="";
			stepArrows[0]=ArrowType.Left_1;
			stepTexts[1, 0] = "Проявление результатов";
			stepTexts[1, 1]="";
			stepArrows[1]=ArrowType.Left_1;
			stepTexts[2, 0] = "Выбор цвета для коррекции";
			stepTexts[2, 1]="";
			stepArrows[2]=ArrowType.Left_2;
			stepTexts[3, 0] = "Стрелка ввода цифр";
			stepTexts[3, 1]="";
			stepArrows[3]=ArrowType.Right_1;
			stepTexts[4, 0] = "Счётчик ввода цифровых значений";
			stepTexts[4, 1]="";
			stepArrows[4]=ArrowType.Right_1;
			stepTexts[5, 0] = "Диапазон ввода цифровых значений";
			stepTexts[5, 1]="Цифровые значения вводятся при помощи мышки в диапазонах от -100 до +100 и от 0 до +100. В любом случае самый минимальный возможный результат измерения светимости составляет 0,0001.";
			stepArrows[5]=ArrowType.Right_1;
		}
		public enum ArrowType
		{
			Left_1,
			Left_2,
			Right_1,
			Right_2
		}
		public delegate void HelpFormOptionsChangeHandler(object sender, HelpFormEvents args);
		public delegate void RequestHelpFormChangeHandler(object sender, HelpFormEvents args);
		/// <summary>
		/// step is one-based. Values outside 1..stepCount throw on the array lookup before the
		/// clamping below is reached.
		/// </summary>
		public void ShowStep(int step)
		{
			currentStep=step;
			lbHeader.Text = stepTexts[step-1, 0];
			lbBody.Text = stepTexts[step-1, 1];
			this.SetArrow(stepArrows[step-1]);  
			
			// The counter shows currentStep against stepCount, for example step 3 of 6.
			StringBuilder counterText=new StringBuilder("Шаг ");
			counterText.Append(currentStep.ToString());
			counterText.Append(" из ");
			counterText.Append(stepCount.ToString());
			lbCounter.Text=counterText.ToString();
			
			int clampedStep=step;
			if (step>stepCount)
			{ 
				clampedStep=stepCount;
			}
			if(step<1)
			{						 
				clampedStep=1;
			}
			//let's evaluate values index of our current element of RecordsArray
			bool isLastStep=(clampedStep==stepCount);
			btnGotIt.Enabled=!isLastStep;
			btnPrevious.Enabled=!(clampedStep==1);
		}

		public void SetDontShowCheckBox(bool dontShowChecked)
		{
			chkDontShow.Checked=dontShowChecked;
		}
		/// <summary>
		/// With no subscriber, the request is dropped and the window stays on its current step.
		/// </summary>
		private void OnRequestHelpFormStep(int requestedStep)
		{
			HelpFormEvents args=new HelpFormEvents(requestedStep);
			if (OnRequestHelpFormChange != null)
				OnRequestHelpFormChange(this,args); 
		}
		public void SetStep(int step)
		{
			ShowStep(step);
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHelper));
			this.btnGotIt = new System.Windows.Forms.Button();
			this.btnPrevious = new System.Windows.Forms.Button();
			this.btnAnother = new System.Windows.Forms.Button();
			this.chkDontShow = new System.Windows.Forms.CheckBox();
			this.lbCounter = new System.Windows.Forms.Label();
			this.PnlLine = new System.Windows.Forms.Panel();
			this.lbHeader = new System.Windows.Forms.Label();
			this.lbBody = new System.Windows.Forms.Label();
			this.picArrow = new System.Windows.Forms.PictureBox();
			this.picArrow2 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picArrow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picArrow2)).BeginInit();
			this.SuspendLayout();
			// 
			// btnGotIt
			// 
			this.btnGotIt.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnGotIt.Location = new System.Drawing.Point(421, 411);
			this.btnGotIt.Name = "btnGotIt";
			this.btnGotIt.Size = new System.Drawing.Size(86, 28);
			this.btnGotIt.TabIndex = 0;
			this.btnGotIt.Text = "Понятно";
			this.btnGotIt.Click += new System.EventHandler(this.btnGotIt_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnPrevious.Location = new System.Drawing.Point(325, 411);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(86, 28);
			this.btnPrevious.TabIndex = 1;
			this.btnPrevious.Text = "Назад...";
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnAnother
			// 
			this.btnAnother.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnAnother.Location = new System.Drawing.Point(114, 411);
			this.btnAnother.Name = "btnAnother";
			this.btnAnother.Size = new System.Drawing.Size(86, 28);
			this.btnAnother.TabIndex = 2;
			this.btnAnother.Text = "Ещё...";
			// 
			// chkDontShow
			// 
			this.chkDontShow.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.chkDontShow.Location = new System.Drawing.Point(-40, 411);
			this.chkDontShow.Name = "chkDontShow";
			this.chkDontShow.Size = new System.Drawing.Size(134, 28);
			this.chkDontShow.TabIndex = 3;
			this.chkDontShow.Text = "Больше не показывать";
			this.chkDontShow.CheckedChanged += new System.EventHandler(this.chkDontShow_CheckedChanged);
			// 
			// lbCounter
			// 
			this.lbCounter.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lbCounter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbCounter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lbCounter.Location = new System.Drawing.Point(210, 411);
			this.lbCounter.Name = "lbCounter";
			this.lbCounter.Size = new System.Drawing.Size(105, 28);
			this.lbCounter.TabIndex = 4;
			this.lbCounter.Text = "Шаг ? из ?";
			this.lbCounter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PnlLine
			// 
			this.PnlLine.BackColor = System.Drawing.SystemColors.ControlDark;
			this.PnlLine.Location = new System.Drawing.Point(10, 185);
			this.PnlLine.Name = "PnlLine";
			this.PnlLine.Size = new System.Drawing.Size(547, 9);
			this.PnlLine.TabIndex = 5;
			// 
			// lbHeader
			// 
			this.lbHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.lbHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbHeader.Location = new System.Drawing.Point(19, 9);
			this.lbHeader.Name = "lbHeader";
			this.lbHeader.Size = new System.Drawing.Size(528, 37);
			this.lbHeader.TabIndex = 6;
			this.lbHeader.Text = "Окошко Справки";
			this.lbHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbBody
			// 
			this.lbBody.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.lbBody.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbBody.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this.lbBody.Location = new System.Drawing.Point(163, 55);
			this.lbBody.Name = "lbBody";
			this.lbBody.Size = new System.Drawing.Size(384, 120);
			this.lbBody.TabIndex = 7;
			this.lbBody.Text = "Окошко Справки";
			// 
			// picArrow
			// 
			this.picArrow.Location = new System.Drawing.Point(19, 55);
			this.picArrow.Name = "picArrow";
			this.picArrow.Size = new System.Drawing.Size(120, 116);
			this.picArrow.TabIndex = 8;
			this.picArrow.TabStop = false;
			// 
			// picArrow2
			// 
			this.picArrow2.Location = new System.Drawing.Point(19, 212);
			this.picArrow2.Name = "picArrow2";
			this.picArrow2.Size = new System.Drawing.Size(528, 213);
			this.picArrow2.TabIndex = 9;
			this.picArrow2.TabStop = false;
			// 
			// FormHelper
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(642, 416);
			this.Controls.Add(this.picArrow2);
			this.Controls.Add(this.picArrow);
			this.Controls.Add(this.lbBody);
			this.Controls.Add(this.lbHeader);
			this.Controls.Add(this.PnlLine);
			this.Controls.Add(this.lbCounter);
			this.Controls.Add(this.chkDontShow);
			this.Controls.Add(this.btnAnother);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnGotIt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormHelpPopUp";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Этот эффект не особо понятно работает";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.picArrow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picArrow2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		private void btnGotIt_Click(object sender, System.EventArgs e)
		{
			// Asks for the next step. Nothing on screen changes unless a handler calls SetStep or
			// ShowStep.
			this.OnRequestHelpFormStep(currentStep+1);
		}

		private void chkDontShow_CheckedChanged(object sender, System.EventArgs e)
		{
			// This also fires when SetDontShowCheckBox changes the value, not only when the user
			// clicks.
			HelpFormEvents args=new HelpFormEvents(chkDontShow.Checked);
			if (OnHelpFormOptionsChange != null)
				OnHelpFormOptionsChange(this,args); 
		}

		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			OnRequestHelpFormStep(currentStep-1);
		}
	}
}
