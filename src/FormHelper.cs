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
		string[] aPicsNames;
		string[,] records;
		private int vNumRecords;
		ArrowType[] _aTypes;
		private System.Windows.Forms.PictureBox picArrow;
		private System.Windows.Forms.Label lbBody;
		private System.Windows.Forms.Button btnAnother;
		private System.Windows.Forms.PictureBox picArrow2;
		
		private int _nCurrentIndex;
		private Stream arrowStream;

		public event RequestHelpFormChangeHandler OnRequestHelpFormChange;
		public event HelpFormOptionsChangeHandler OnHelpFormOptionsChange; 

		public FormHelper()
		{
      // Indexed by the ArrowType value; Right_2 (3) has no entry.
      aPicsNames=new string[]{"SelectiveColorAdjust.img.scaG_ArrowLeft1.png","SelectiveColorAdjust.img.scaG_ArrowLeft2.png","SelectiveColorAdjust.img.scaG_ArrowRight1.png"};
      vNumRecords=1;
      _nCurrentIndex=1;
			InitializeComponent();
			InitializeRecords();
			// Runs after InitializeComponent because it moves designer-created controls.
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
		private void SetArrow(ArrowType t)
		{
			// Left arrows sit at the header's left edge with the body text right-aligned under the
			// header; right arrows swap the two.
			if (t==ArrowType.Left_1 ||(t==ArrowType.Left_2)){
				picArrow.Left=lbHeader.Left;
				lbBody.Left=lbHeader.Left+lbHeader.Width-lbBody.Width;
			}
			else{
				lbBody.Left=lbHeader.Left;
				picArrow.Left=lbHeader.Left+lbHeader.Width-picArrow.Width;
			}
			Stream strm = Assembly.GetExecutingAssembly().GetManifestResourceStream(aPicsNames[((int)t)]);
			// The previous picture and the stream it was read from are released once replaced.
			Image oldImage = picArrow.Image;
			picArrow.Image=new Bitmap(strm);
			if (oldImage != null)
			{
				oldImage.Dispose();
			}
			if (arrowStream != null)
			{
				arrowStream.Dispose();
			}
			arrowStream = strm;
		}
		private void InitializeRecords()
		{
			// Both arrays must keep the same length; vNumRecords is the step count shown to the
			// user.
			vNumRecords=6;
			records = new string[vNumRecords, 2];
			_aTypes = new ArrowType[6];

			records[0, 0] = "Строка 'Цвет'";
			records[0, 1]="";
			_aTypes[0]=ArrowType.Left_1;
			records[1, 0] = "Проявление результатов";
			records[1, 1]="";
			_aTypes[1]=ArrowType.Left_1;
			records[2, 0] = "Выбор цвета для коррекции";
			records[2, 1]="";
			_aTypes[2]=ArrowType.Left_2;
			records[3, 0] = "Стрелка ввода цифр";
			records[3, 1]="";
			_aTypes[3]=ArrowType.Right_1;
			records[4, 0] = "Счётчик ввода цифровых значений";
			records[4, 1]="";
			_aTypes[4]=ArrowType.Right_1;
			records[5, 0] = "Диапазон ввода цифровых значений";
			records[5, 1]="Цифровые значения вводятся при помощи мышки в диапазонах от -100 до +100 и от 0 до +100. В любом случае самый минимальный возможный результат измерения светимости составляет 0,0001.";
			_aTypes[5]=ArrowType.Right_1;
		}
		public enum ArrowType
		{
			Left_1,
			Left_2,
			Right_1,
			Right_2
		}
		public delegate void HelpFormOptionsChangeHandler(object FormHelper, HelpFormEvents args);
		public delegate void RequestHelpFormChangeHandler(object FormHelper, HelpFormEvents args);
		/// <summary>
		/// cur is one-based. Values outside 1..vNumRecords throw on the array lookup before the
		/// clamping below is reached.
		/// </summary>
		public void SelectValue(int cur)
		{
			_nCurrentIndex=cur;
			lbHeader.Text = records[cur-1, 0];
			lbBody.Text = records[cur-1, 1];
			this.SetArrow(_aTypes[cur-1]);  
			
			StringBuilder strB=new StringBuilder("Шаг ");
			strB.Append(_nCurrentIndex.ToString());
			strB.Append(" из ");
			strB.Append(vNumRecords.ToString());
			lbCounter.Text=strB.ToString();
			
			int num=cur;
			// The clamping only drives the button states: next is disabled on the last step and
			// back on the first.
			if (cur>vNumRecords)
			{ 
				num=vNumRecords;
			}
			if(cur<1)
			{						 
				num=1;
			}
			//let's evaluate values index of our current element of RecordsArray
			bool eqv=(num==vNumRecords);
			btnGotIt.Enabled=!eqv;
			btnPrevious.Enabled=!(num==1);
		}

		public void SetDontShowCheckBox(bool DontShowChecked)
		{
			chkDontShow.Checked=DontShowChecked;
		}
		/// <summary>
		/// The form does not change its own step; a subscriber decides and calls SetStep. With no
		/// subscriber the buttons do nothing.
		/// </summary>
		private void OnRequestHelpFormStep(int nRequetedStep)
		{
			HelpFormEvents hfe=new HelpFormEvents(nRequetedStep);
			if (OnRequestHelpFormChange != null)
				OnRequestHelpFormChange(this,hfe); 
		}
		public void SetStep(int step)
		{
			SelectValue(step);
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
			this.OnRequestHelpFormStep(_nCurrentIndex+1);
		}

		/// <summary>
		/// Raised on every change, including changes made through SetDontShowCheckBox.
		/// </summary>
		private void chkDontShow_CheckedChanged(object sender, System.EventArgs e)
		{
			HelpFormEvents hfe=new HelpFormEvents(chkDontShow.Checked);
			if (OnHelpFormOptionsChange != null)
				OnHelpFormOptionsChange(this,hfe); 
		}

		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			OnRequestHelpFormStep(_nCurrentIndex-1);
		}
	}
}
