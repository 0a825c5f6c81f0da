/*
 * Shows colour conversions in a Windows Forms window: three spinners give an RGB triple, which one
 * shared colorConvert turns into Lstar, Astar, Bstar, Cstar and Hstar values and then back into
 * RGB, with each stage shown in text boxes. A hue spinner paints the colour that getMaxCstarForH
 * returns for that hue. One button prints a tab-separated table of such colours to the console,
 * and another opens frmImgTest as a modal dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelectiveColorAdjust
{
	public class Form1 : Form
	{
		private NumericUpDown numRed;
		private NumericUpDown numGreen;
		private NumericUpDown numBlue;
		private Label lblOutput;
		private TextBox txtLstar;
		private TextBox txtAstar;
		private TextBox txtBstar;
		private Button btnCalculate;
		private TextBox txtCstar;
		private TextBox txtHstar;
		private Panel pnlColor;
		private TextBox txtHstar2;
		private TextBox txtCstar2;
		private TextBox txtBstar2;
		private TextBox txtAstar2;
		private TextBox txtLstar2;
		private TextBox txtBout;
		private TextBox txtGout;
		private TextBox txtRout;
		private Button btnRainbow;
		private Label label1;
		private Panel pnlHueColor;
		private NumericUpDown numHue;
		private Label lblStatus;
		private Button btnRainbow2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		/// <summary>
		/// Reused by every UpdateColor call, so each call overwrites the previous results; it is
		/// created in the constructor after InitializeComponent.
		/// </summary>
		private colorConvert converter;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			converter = new colorConvert();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.numRed = new System.Windows.Forms.NumericUpDown();
			this.numGreen = new System.Windows.Forms.NumericUpDown();
			this.numBlue = new System.Windows.Forms.NumericUpDown();
			this.lblOutput = new System.Windows.Forms.Label();
			this.txtLstar = new System.Windows.Forms.TextBox();
			this.txtAstar = new System.Windows.Forms.TextBox();
			this.txtBstar = new System.Windows.Forms.TextBox();
			this.btnCalculate = new System.Windows.Forms.Button();
			this.txtCstar = new System.Windows.Forms.TextBox();
			this.txtHstar = new System.Windows.Forms.TextBox();
			this.pnlColor = new System.Windows.Forms.Panel();
			this.txtHstar2 = new System.Windows.Forms.TextBox();
			this.txtCstar2 = new System.Windows.Forms.TextBox();
			this.txtBstar2 = new System.Windows.Forms.TextBox();
			this.txtAstar2 = new System.Windows.Forms.TextBox();
			this.txtLstar2 = new System.Windows.Forms.TextBox();
			this.txtBout = new System.Windows.Forms.TextBox();
			this.txtGout = new System.Windows.Forms.TextBox();
			this.txtRout = new System.Windows.Forms.TextBox();
			this.btnRainbow = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlHueColor = new System.Windows.Forms.Panel();
			this.numHue = new System.Windows.Forms.NumericUpDown();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnRainbow2 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numRed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numGreen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBlue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHue)).BeginInit();
			this.SuspendLayout();
			// 
			// numRed
			// 
			this.numRed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.numRed.Location = new System.Drawing.Point(32, 40);
			this.numRed.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.numRed.Name = "numRed";
			this.numRed.Size = new System.Drawing.Size(64, 20);
			this.numRed.TabIndex = 0;
			this.numRed.ValueChanged += new System.EventHandler(this.numRed_ValueChanged);
			// 
			// numGreen
			// 
			this.numGreen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.numGreen.Location = new System.Drawing.Point(104, 40);
			this.numGreen.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.numGreen.Name = "numGreen";
			this.numGreen.Size = new System.Drawing.Size(64, 20);
			this.numGreen.TabIndex = 1;
			this.numGreen.ValueChanged += new System.EventHandler(this.numGreen_ValueChanged);
			// 
			// numBlue
			// 
			this.numBlue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.numBlue.Location = new System.Drawing.Point(176, 40);
			this.numBlue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.numBlue.Name = "numBlue";
			this.numBlue.Size = new System.Drawing.Size(64, 20);
			this.numBlue.TabIndex = 2;
			this.numBlue.ValueChanged += new System.EventHandler(this.numBlue_ValueChanged);
			// 
			// lblOutput
			// 
			this.lblOutput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.lblOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOutput.Location = new System.Drawing.Point(32, 80);
			this.lblOutput.Name = "lblOutput";
			this.lblOutput.Size = new System.Drawing.Size(120, 16);
			this.lblOutput.TabIndex = 3;
			this.lblOutput.Text = "Output";
			this.lblOutput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtLstar
			// 
			this.txtLstar.Location = new System.Drawing.Point(32, 104);
			this.txtLstar.Name = "txtLstar";
			this.txtLstar.Size = new System.Drawing.Size(56, 20);
			this.txtLstar.TabIndex = 4;
			this.txtLstar.Text = "Lstar";
			// 
			// txtAstar
			// 
			this.txtAstar.Location = new System.Drawing.Point(104, 104);
			this.txtAstar.Name = "txtAstar";
			this.txtAstar.Size = new System.Drawing.Size(56, 20);
			this.txtAstar.TabIndex = 5;
			this.txtAstar.Text = "Astar";
			// 
			// txtBstar
			// 
			this.txtBstar.Location = new System.Drawing.Point(176, 104);
			this.txtBstar.Name = "txtBstar";
			this.txtBstar.Size = new System.Drawing.Size(56, 20);
			this.txtBstar.TabIndex = 6;
			this.txtBstar.Text = "Bstar";
			// 
			// btnCalculate
			// 
			this.btnCalculate.Location = new System.Drawing.Point(160, 72);
			this.btnCalculate.Name = "btnCalculate";
			this.btnCalculate.Size = new System.Drawing.Size(72, 24);
			this.btnCalculate.TabIndex = 7;
			this.btnCalculate.Text = "Calculate";
			this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
			// 
			// txtCstar
			// 
			this.txtCstar.Location = new System.Drawing.Point(248, 104);
			this.txtCstar.Name = "txtCstar";
			this.txtCstar.Size = new System.Drawing.Size(56, 20);
			this.txtCstar.TabIndex = 8;
			this.txtCstar.Text = "Cstar";
			// 
			// txtHstar
			// 
			this.txtHstar.Location = new System.Drawing.Point(320, 104);
			this.txtHstar.Name = "txtHstar";
			this.txtHstar.Size = new System.Drawing.Size(56, 20);
			this.txtHstar.TabIndex = 9;
			this.txtHstar.Text = "Hstar";
			// 
			// pnlColor
			// 
			this.pnlColor.Location = new System.Drawing.Point(264, 24);
			this.pnlColor.Name = "pnlColor";
			this.pnlColor.Size = new System.Drawing.Size(64, 40);
			this.pnlColor.TabIndex = 10;
			// 
			// txtHstar2
			// 
			this.txtHstar2.Location = new System.Drawing.Point(320, 192);
			this.txtHstar2.Name = "txtHstar2";
			this.txtHstar2.Size = new System.Drawing.Size(56, 20);
			this.txtHstar2.TabIndex = 15;
			this.txtHstar2.Text = "Hstar2";
			// 
			// txtCstar2
			// 
			this.txtCstar2.Location = new System.Drawing.Point(248, 192);
			this.txtCstar2.Name = "txtCstar2";
			this.txtCstar2.Size = new System.Drawing.Size(56, 20);
			this.txtCstar2.TabIndex = 14;
			this.txtCstar2.Text = "Cstar2";
			// 
			// txtBstar2
			// 
			this.txtBstar2.Location = new System.Drawing.Point(176, 192);
			this.txtBstar2.Name = "txtBstar2";
			this.txtBstar2.Size = new System.Drawing.Size(56, 20);
			this.txtBstar2.TabIndex = 13;
			this.txtBstar2.Text = "Bstar2";
			// 
			// txtAstar2
			// 
			this.txtAstar2.Location = new System.Drawing.Point(104, 192);
			this.txtAstar2.Name = "txtAstar2";
			this.txtAstar2.Size = new System.Drawing.Size(56, 20);
			this.txtAstar2.TabIndex = 12;
			this.txtAstar2.Text = "Astar2";
			// 
			// txtLstar2
			// 
			this.txtLstar2.Location = new System.Drawing.Point(32, 192);
			this.txtLstar2.Name = "txtLstar2";
			this.txtLstar2.Size = new System.Drawing.Size(56, 20);
			this.txtLstar2.TabIndex = 11;
			this.txtLstar2.Text = "Lstar2";
			// 
			// txtBout
			// 
			this.txtBout.Location = new System.Drawing.Point(176, 232);
			this.txtBout.Name = "txtBout";
			this.txtBout.Size = new System.Drawing.Size(56, 20);
			this.txtBout.TabIndex = 18;
			this.txtBout.Text = "Bout r";
			// 
			// txtGout
			// 
			this.txtGout.Location = new System.Drawing.Point(104, 232);
			this.txtGout.Name = "txtGout";
			this.txtGout.Size = new System.Drawing.Size(56, 20);
			this.txtGout.TabIndex = 17;
			this.txtGout.Text = "Gout r";
			// 
			// txtRout
			// 
			this.txtRout.Location = new System.Drawing.Point(32, 232);
			this.txtRout.Name = "txtRout";
			this.txtRout.Size = new System.Drawing.Size(56, 20);
			this.txtRout.TabIndex = 16;
			this.txtRout.Text = "Rout r";
			// 
			// btnRainbow
			// 
			this.btnRainbow.Location = new System.Drawing.Point(32, 304);
			this.btnRainbow.Name = "btnRainbow";
			this.btnRainbow.Size = new System.Drawing.Size(80, 24);
			this.btnRainbow.TabIndex = 19;
			this.btnRainbow.Text = "Rainbow";
			this.btnRainbow.Click += new System.EventHandler(this.btnRainbow_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(160, 288);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 20;
			this.label1.Text = "label1";
			// 
			// pnlHueColor
			// 
			this.pnlHueColor.Location = new System.Drawing.Point(368, 280);
			this.pnlHueColor.Name = "pnlHueColor";
			this.pnlHueColor.Size = new System.Drawing.Size(40, 32);
			this.pnlHueColor.TabIndex = 21;
			// 
			// numHue
			// 
			this.numHue.Location = new System.Drawing.Point(304, 288);
			this.numHue.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
			this.numHue.Name = "numHue";
			this.numHue.Size = new System.Drawing.Size(56, 20);
			this.numHue.TabIndex = 22;
			this.numHue.ValueChanged += new System.EventHandler(this.numHue_ValueChanged);
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(216, 320);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(192, 16);
			this.lblStatus.TabIndex = 23;
			// 
			// btnRainbow2
			// 
			this.btnRainbow2.Location = new System.Drawing.Point(320, 232);
			this.btnRainbow2.Name = "btnRainbow2";
			this.btnRainbow2.Size = new System.Drawing.Size(80, 24);
			this.btnRainbow2.TabIndex = 24;
			this.btnRainbow2.Text = "Rainbow2";
			this.btnRainbow2.Click += new System.EventHandler(this.btnRainbow2_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(432, 342);
			this.Controls.Add(this.btnRainbow2);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.numHue);
			this.Controls.Add(this.pnlHueColor);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnRainbow);
			this.Controls.Add(this.txtBout);
			this.Controls.Add(this.txtGout);
			this.Controls.Add(this.txtRout);
			this.Controls.Add(this.txtHstar2);
			this.Controls.Add(this.txtCstar2);
			this.Controls.Add(this.txtBstar2);
			this.Controls.Add(this.txtAstar2);
			this.Controls.Add(this.txtLstar2);
			this.Controls.Add(this.txtHstar);
			this.Controls.Add(this.txtCstar);
			this.Controls.Add(this.txtBstar);
			this.Controls.Add(this.txtAstar);
			this.Controls.Add(this.txtLstar);
			this.Controls.Add(this.pnlColor);
			this.Controls.Add(this.btnCalculate);
			this.Controls.Add(this.lblOutput);
			this.Controls.Add(this.numBlue);
			this.Controls.Add(this.numGreen);
			this.Controls.Add(this.numRed);
			this.Name = "Form1";
			this.Text = "Form1";
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.numRed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numGreen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBlue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHue)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			String startupPath = Application.StartupPath;
			// Run uses frmImgTest as the main form, not Form1.
			Application.Run(new frmImgTest());
		}

		private void UpdateColor()
		{
			// The spinners range from 0 to 255, so ToByte on their decimal values stays in range.
			byte red = System.Convert.ToByte( numRed.Value );
			byte green = System.Convert.ToByte( numGreen.Value );
			byte blue = System.Convert.ToByte( numBlue.Value );
			// On the shared converter the calls go calcLch from the bytes, then setLchShift with
			// zero shift, then calcRgb; the getters below are read only after all three.
			converter.calcLch( red, green, blue );
			converter.setLchShift( 0, 0, 0 );
			converter.calcRgb();
			txtLstar.Text = converter.getLstar().ToString( "f0" );
			txtAstar.Text = converter.getAstar().ToString( "f0" );
			txtBstar.Text = converter.getBstar().ToString( "f0" );
			txtCstar.Text = converter.getCstar().ToString( "f0" );
			txtHstar.Text = converter.getHstar().ToString( "f2" );

			txtHstar2.Text = converter.getHstar2().ToString( "f2" );
			txtCstar2.Text = converter.getCstar2().ToString( "f0" );

			txtLstar2.Text = converter.getLstar2().ToString( "f0" );
			txtAstar2.Text = converter.getAstar2().ToString( "f0" );
			txtBstar2.Text = converter.getBstar2().ToString( "f0" );

			// "f10" shows the calcRgb results to ten decimal places.
			txtRout.Text = converter.getRout().ToString( "f10" );
			txtGout.Text = converter.getGout().ToString( "f10" );
			txtBout.Text = converter.getBout().ToString( "f10" );

			// The panel shows the input bytes, not the converted output.
			pnlColor.BackColor = Color.FromArgb(
				System.Convert.ToInt32( red ),
				System.Convert.ToInt32( green ),
				System.Convert.ToInt32( blue )
			);
		}

		private void btnCalculate_Click( object sender, System.EventArgs e )
		{
			UpdateColor();
		}

		private void numRed_ValueChanged( object sender, System.EventArgs e )
		{
			UpdateColor();
		}

		private void numGreen_ValueChanged( object sender, System.EventArgs e )
		{
			UpdateColor();
		}

		private void numBlue_ValueChanged( object sender, System.EventArgs e )
		{
			UpdateColor();
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			// Convert.ToInt32 rounds to the nearest integer rather than truncating, so 2.6 gives 3
			// and the label reads "3".
			int i = System.Convert.ToInt32( 2.6 );
			label1.Text = i.ToString();
		}

		private void btnRainbow_Click(object sender, EventArgs e)
		{
            frmImgTest imageWindow = new frmImgTest();
			imageWindow.ShowDialog();
		}

		private void numHue_ValueChanged(object sender, EventArgs e)
		{
			double hue = System.Convert.ToDouble( numHue.Value );
			// A fresh colorConvert is used here, so the shared converter and its results are left
			// untouched.
			colorConvert baseConvert = new colorConvert();
			colorConvert maxChroma = baseConvert.getMaxCstarForH( hue );
			pnlHueColor.BackColor = maxChroma.getColorOut();
		}

		private void btnRainbow2_Click(object sender, EventArgs e)
		{
			colorConvert conv = new colorConvert();
			byte[] rgb = new byte[ 3 ];
			String table = "";
			// i runs from 0 through 360 inclusive, giving 361 rows; each row is the hue and a tab,
			// then the three clipped byte values, each followed by a tab.
			for (int i = 0; i <= 360; i++)
			{
				rgb = conv.clipDoubleRgbTriplet( conv.getMaxCstarForH_rgbOut( i ) );
				table += i.ToString() + "\t";
				for ( int j = 0; j< 3; j++ )
				{	
					table += rgb[j].ToString() + "\t";
				}
				table += "\n";
			}
			// The whole table is built as one string and written once.
			Console.Write( table );
		}
	}
}
