/*
 * About dialog that shows the product name, version, links and a registration status. The status
 * comes from a 48x48 bitmap used as a scratch store. On load, readDll fills its row 0 from a
 * three-line file under the local application data folder. checkForKey then rebuilds three strings
 * from that row and validates the third as a 15-character key. It writes a marker colour into
 * pixel (47,47), which frmAbout_Load reads to pick the registered or unregistered display. Link
 * handlers open pages through appInfo.GotoWebPage and catch any failure with a message box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SelectiveColorAdjust
{
	/// <summary>
	/// The dialog's registered and unregistered states are both chosen in frmAbout_Load; btnOK only
	/// hides the form.
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form
	{
	    private System.Windows.Forms.PictureBox pictureBoxIcon;
	    private System.Windows.Forms.Label lblTitle;
	    private System.Windows.Forms.Label lblVersion;
	    private System.Windows.Forms.Button btnOK;
	    private System.Windows.Forms.Label lblName;
	    private System.Windows.Forms.LinkLabel lnkProduct;
	    private System.Windows.Forms.LinkLabel lnkWebsite;
	    private System.Windows.Forms.Label lblUrl;
	    private System.Windows.Forms.GroupBox gpbLic;
	    private System.Windows.Forms.Label lblInstalled;
	    private System.Windows.Forms.LinkLabel lnkPurchase;
	    private System.Windows.Forms.Label lblPurchase;
	    /// <summary>
	    /// Blinks lblTitle in the unregistered state; it is enabled only by frmAbout_Load.
	    /// </summary>
	    private System.Windows.Forms.Timer timerLic;
	    private System.ComponentModel.IContainer components;
	    private System.Windows.Forms.Label lblCopyright;
	    /// <summary>
	    /// Created in frmAbout_Load before readDll and checkForKey run, because both read and write
	    /// its pixels.
	    /// </summary>
	    private System.Drawing.Bitmap myBitmap;
	    private System.Windows.Forms.Label lblCheck;
	    /// <summary>
	    /// Number of blink toggles done so far; frmAbout_Load resets it to 0 before starting
	    /// timerLic.
	    /// </summary>
	    private int streakCount=0;

		public frmAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// set the copyright information for this form and the dll it is in
			lblCopyright.Text = appInfo.getCopyright();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblUrl = new System.Windows.Forms.Label();
            this.lnkProduct = new System.Windows.Forms.LinkLabel();
            this.lnkWebsite = new System.Windows.Forms.LinkLabel();
            this.lblPurchase = new System.Windows.Forms.Label();
            this.gpbLic = new System.Windows.Forms.GroupBox();
            this.lnkPurchase = new System.Windows.Forms.LinkLabel();
            this.lblInstalled = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.timerLic = new System.Windows.Forms.Timer(this.components);
            this.lblCheck = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.gpbLic.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxIcon.Image")));
            this.pictureBoxIcon.Location = new System.Drawing.Point(114, 32);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxIcon.TabIndex = 0;
            this.pictureBoxIcon.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(194, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(234, 32);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "LABEL";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(194, 64);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(234, 16);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "v99.99.99";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(348, 256);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblCopyright
            // 
            this.lblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopyright.Location = new System.Drawing.Point(16, 256);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(328, 24);
            this.lblCopyright.TabIndex = 4;
            this.lblCopyright.Text = "LABEL";
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUrl
            // 
            this.lblUrl.Location = new System.Drawing.Point(50, 104);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(120, 16);
            this.lblUrl.TabIndex = 5;
            this.lblUrl.Text = "Online product info:";
            this.lblUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lnkProduct
            // 
            this.lnkProduct.Location = new System.Drawing.Point(186, 104);
            this.lnkProduct.Name = "lnkEmail";
            this.lnkProduct.Size = new System.Drawing.Size(242, 16);
            this.lnkProduct.TabIndex = 6;
            this.lnkProduct.TabStop = true;
            this.lnkProduct.Text = appInfo.productUrl;
            this.lnkProduct.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkProduct_LinkClicked);
            // 
            // lnkWebsite
            // 
            this.lnkWebsite.Location = new System.Drawing.Point(186, 128);
            this.lnkWebsite.Name = "lnkWebsite";
            this.lnkWebsite.Size = new System.Drawing.Size(242, 16);
            this.lnkWebsite.TabIndex = 8;
            this.lnkWebsite.TabStop = true;
            this.lnkWebsite.Text = "url1";
            this.lnkWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWebsite_LinkClicked);
            // 
            // lblPurchase
            // 
            this.lblPurchase.Location = new System.Drawing.Point(50, 128);
            this.lblPurchase.Name = "lblPurchase";
            this.lblPurchase.Size = new System.Drawing.Size(120, 16);
            this.lblPurchase.TabIndex = 7;
            this.lblPurchase.Text = "Get full version:";
            this.lblPurchase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gpbLic
            // 
            this.gpbLic.Controls.Add(this.lnkPurchase);
            this.gpbLic.Controls.Add(this.lblInstalled);
            this.gpbLic.Controls.Add(this.lblTitle);
            this.gpbLic.Location = new System.Drawing.Point(11, 160);
            this.gpbLic.Name = "gpbLic";
            this.gpbLic.Size = new System.Drawing.Size(417, 72);
            this.gpbLic.TabIndex = 12;
            this.gpbLic.TabStop = false;
            this.gpbLic.Text = "Registration status";
            // 
            // lnkPurchase
            // 
            this.lnkPurchase.Location = new System.Drawing.Point(136, 48);
            this.lnkPurchase.Name = "lnkPurchase";
            this.lnkPurchase.Size = new System.Drawing.Size(232, 16);
            this.lnkPurchase.TabIndex = 14;
            this.lnkPurchase.TabStop = true;
            this.lnkPurchase.Text = "www.bridevio.example";
            this.lnkPurchase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPurchase_LinkClicked);
            // 
            // lblInstalled
            // 
            this.lblInstalled.Location = new System.Drawing.Point(8, 48);
            this.lblInstalled.Name = "lblInstalled";
            this.lblInstalled.Size = new System.Drawing.Size(120, 16);
            this.lblInstalled.TabIndex = 13;
            this.lblInstalled.Text = "Purchase code at:";
            this.lblInstalled.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTitle
            // 
            this.lblTitle.ForeColor = System.Drawing.Color.Red;
            this.lblTitle.Location = new System.Drawing.Point(16, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(352, 16);
            this.lblTitle.TabIndex = 12;
            this.lblTitle.Text = "Registration\'s valid only for PelleVik done customers.";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timerLic
            // 
            this.timerLic.Interval = 300;
            this.timerLic.Tick += new System.EventHandler(this.timerLic_Tick);
            // 
            // lblCheck
            // 
            this.lblCheck.Location = new System.Drawing.Point(24, 80);
            this.lblCheck.Name = "lblCheck";
            this.lblCheck.Size = new System.Drawing.Size(40, 16);
            this.lblCheck.TabIndex = 13;
            this.lblCheck.Text = "check";
            this.lblCheck.Visible = false;
            // 
            // frmAbout
            // 
            this.ClientSize = new System.Drawing.Size(440, 291);
            this.Controls.Add(this.lblCheck);
            this.Controls.Add(this.gpbLic);
            this.Controls.Add(this.lnkWebsite);
            this.Controls.Add(this.lblPurchase);
            this.Controls.Add(this.lnkProduct);
            this.Controls.Add(this.lblUrl);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.pictureBoxIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.Load += new System.EventHandler(this.frmAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.gpbLic.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


		private void frmAbout_Load(object sender, System.EventArgs e)
		{
			lblName.Text = appInfo.appName;
			lblVersion.Text = "Version: " + appInfo.getAppVerString();
			lnkPurchase.Text = appInfo.purchaseUrl;
			lnkProduct.Text = appInfo.productUrl;
			myBitmap = new Bitmap(48,48,System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			readDll();
			checkForKey(false);
			// checkForKey sets the marker to (0,100,0) on success and to black on failure, so G ==
			// R+100 holds only after a passed check. If readDll found no file, the key string
			// comes out empty and the marker is black.
			if (myBitmap.GetPixel(47,47).G ==  myBitmap.GetPixel(47,47).R+100)
			{
				lnkPurchase.Visible = false;
				lblInstalled.Visible = false;
				timerLic.Enabled = false;
				string sR = "";
				string sG = "";
				// Red and green bytes of row 0 are turned back into the two text lines; zero bytes
				// are unused slots past the end of each line and are skipped.
				for (int index =0;index<48;index++)
				{
					byte nR = myBitmap.GetPixel(index,0).R;
					byte nG = myBitmap.GetPixel(index,0).G;
					byte nB = myBitmap.GetPixel(index,0).B;
					if (nR != 0)
					{
						sR = sR + Convert.ToChar(nR).ToString();
					}
					if (nG != 0)
					{
						sG = sG + Convert.ToChar( nG).ToString();
					}
				}
				lblTitle.Text = "Restricted for use with : "+sR+" installed in "+sG;

			}
			else
			{
				lnkPurchase.Visible = true;
				lblInstalled.Visible = true;
				lblTitle.Text ="Registration's valid only for PelleVik done customers.";
				lblTitle.Visible=true;
				// Restarting the count here makes the blink sequence run again from the start each
				// time the form loads.
				streakCount = 0;
				timerLic.Enabled = true;
			}
		}

		/// <summary>
		/// Hide keeps the form object and its fields alive rather than disposing it as Close would
		/// on a modeless form.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		private void timerLic_Tick(object sender, System.EventArgs e)
		{
			// Starting at 0, the else branch toggles visibility on eleven ticks (counts 0 through
			// 10). At 300 ms each, that takes about 3.3 seconds; the next tick forces the title
			// visible and stops the timer.
			if (streakCount > 10)
			{
				lblTitle.Visible = true;
				timerLic.Enabled = false;
			}
			else
			{
				lblTitle.Visible = !lblTitle.Visible;
				streakCount++;
			}
		}

		// Open the address in the e-mail client
		private void lnkWebsite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// need to set linkvisited as shown in example 
				// codes, otherwise the blue link persists
				lnkWebsite.LinkVisited = true; 
				// The link text is used as an e-mail address, so a mailto: prefix is added before
				// it is opened.
				appInfo.GotoWebPage("mailto:" + lnkWebsite.Text);
			}
			catch 
			{
				MessageBox.Show("Could not run your e-mail client");
			}
		}

		private void lnkPurchase_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// need to set linkvisited as shown in example 
				// codes, otherwise the blue link persists
				lnkPurchase.LinkVisited = true; 
				appInfo.GotoWebPage(appInfo.purchaseUrl);
			}
			catch 
			{
				MessageBox.Show("Could not load url");
			}
			
		}

		// Open the url in a browser window
		private void lnkProduct_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// need to set linkvisited as shown in example 
				// codes, otherwise the blue link persists
				lnkProduct.LinkVisited = true; 
				appInfo.GotoWebPage(lnkProduct.Text);
			}
			catch 
			{
				MessageBox.Show("Could not load url");
			}


		}


		private void readDll()
		{
			// The folder and file name both come from the hidden lblCheck text: characters 0, 2
			// and 3 of "check" give "cec". The path is LocalApplicationData\cec\cec, the same path
			// checkForKey writes to.
			string path= lblCheck.Text;
			string spec = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			// add a trailing backslash
			if (spec.Substring(spec.Length-1,1) != "\\" )
			{
				spec += "\\";
			}
			string partpath=path.Substring(0,1)+path.Substring(2,1)+path.Substring(3,1);
			string filepath= spec+ partpath + "\\" + partpath;
			// With no file the bitmap is left untouched, so checkForKey later sees no key.
			if (!System.IO.File.Exists(filepath))
			{
				return;
            }
			// Index 0 of the first dimension selects the channel, and each line fills at most 48
			// slots along the second index with the third index fixed at 0. Lines longer than 48
			// characters are cut off.
			byte[,,] pixels = new byte[3,48,48];
			try
			{
				System.IO.StreamReader sr = System.IO.File.OpenText(filepath);
				partpath = sr.ReadLine();
				partpath = partpath.Trim();
				for (int index = 0; index < (partpath.Length<48?partpath.Length:48); index++)
				{
					pixels[2,index,0] = System.Text.Encoding.ASCII.GetBytes(partpath.Substring(index,1))[0];
				}
				string g = sr.ReadLine();
				g = g.Trim();
				for (int index = 0; index < (g.Length<48?g.Length:48); index++)
				{
					pixels[1,index,0] = System.Text.Encoding.ASCII.GetBytes(g.Substring(index,1))[0];
				}
				string r = sr.ReadLine();
				r = r.Trim();
				for (int index = 0; index < (r.Length<48?r.Length:48); index++)
				{
					pixels[0,index,0] = System.Text.Encoding.ASCII.GetBytes(r.Substring(index,1))[0];
				}
				// imgUtil.set24ImgPixels receives the filled array together with myBitmap.
				imgUtil.set24ImgPixels(pixels,myBitmap);
				sr.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// addRule decides whether a passing key is also saved to the file that readDll reads.
		/// frmAbout_Load passes false, so it only validates.
		/// </summary>
		private void checkForKey(bool addRule)
		{
			string licstrR, licstrG, keystr, keystrMinusK;
			bool kAvailable;
			bool kReasonableTimeHex;
			bool hCtl;
			int k1, k15, k7, k11;

			licstrR="";
			licstrG="";
			keystr="";
			// The three strings are read from a clone, while the result marker is written to
			// myBitmap itself at (47,47).
			Bitmap bmp = (Bitmap)myBitmap.Clone();
			for (int i = 0; i < bmp.Width; i++)
			{
				if (bmp.GetPixel(i,0).R != 0)
				{
					Byte[] b = {bmp.GetPixel(i,0).R};
					licstrR =  licstrR + System.Text.Encoding.ASCII.GetString(b);
				}
				if (bmp.GetPixel(i,0).G != 0)
				{
					Byte[] b = {bmp.GetPixel(i,0).G};
					licstrG =  licstrG + System.Text.Encoding.ASCII.GetString(b);
				}

				if (bmp.GetPixel(i,0).B != 0)
				{
					Byte[] b = {bmp.GetPixel(i,0).B};
					keystr = keystr + System.Text.Encoding.ASCII.GetString(b);
				}
			}

			int[] iPos = {15,51,26,62,37,73,48};


			// A key must be exactly 15 characters; anything else, including the empty key left
			// when no file was read, fails at once.
			if (keystr.Length != 15)
			{
				myBitmap.SetPixel(47,47,Color.Black);
				return;
			}

			keystrMinusK="";
			int alt = -1;
			// keystrMinusK holds 14 hex digits, each the current digit minus the previous one,
			// then plus the previous one, alternating, wrapped into 0..15. For a key starting
			// "3A5": A-3 gives 7, then 5+A = 15 gives F.
			for (int index = 1;index < 15;index++)
			{
				int kpos = Convert.ToInt16(keystr.Substring(index,1),16) +  alt * Convert.ToInt16(keystr.Substring(index-1,1),16);
				if (kpos < 0)
				{
					kpos += 16;
				}
				if (kpos > 15)
				{
					kpos -= 16;
				}
				keystrMinusK += string.Format("{0:X}", kpos);
    			alt = alt * -1;
			}

		kAvailable=false;
		kReasonableTimeHex =false;
		hCtl = false;
		k1 = -1;
		k15 = -1;
		k7 = -1;
		k11 = -1;

		try
		{
			// Hex digits 0-1, 4-5, 8-9 and 12-13 of keystrMinusK are read as bytes. The first test
			// needs k15 == 3*k11-64 and k1 == 6*k7-123, both wrapped into 0..255; for k11 = 10,
			// 30-64 = -34 wraps to 222.
			k1 = Convert.ToInt16(keystrMinusK.Substring(0,2),16);
			k15 = Convert.ToInt16(keystrMinusK.Substring(4,2),16);
			k7 = Convert.ToInt16(keystrMinusK.Substring(8,2),16);
			k11 = Convert.ToInt16(keystrMinusK.Substring(12,2),16);

			int[] tempvals = {k11 * 3 - 64, k7 * 6 - 123};

			for (int tempcnt=0;tempcnt<tempvals.Length; tempcnt++)
			{
				while (tempvals[tempcnt] < 0)
				{
					tempvals[tempcnt] += 256;
				}
				while (tempvals[tempcnt] > 255)
				{
					tempvals[tempcnt] -= 256;
				}
			}
			if (k15 == tempvals[0] && k1 == tempvals[1])
			{
				// The loops reduce the sums modulo 16. Digit 10 must equal (k11+4) mod 16 and
				// digit 6 must equal (k7+11) mod 16.
				int t1 = k11 + 4;
				for( ; t1 > 15; t1 -= 16);
				int t2 = k7 + 11;
				for( ; t2 > 15; t2 -= 16);
				if ( Convert.ToInt16( ( keystrMinusK.Substring(10,1)),16) == t1
				&& Convert.ToInt16(keystrMinusK.Substring(6,1),16) == t2)
				{
					kAvailable=true;

				}
			}
		}
		catch (System.Exception)
		{
		}
				
		if (kAvailable)
		{
			int availableTimeSub=-1;
			int availableTimeAdd=-1;
			int addPairCheck = -1;
			try
			{
				// Second test: digit 11 must be 1..9, digit 7 must be 0..9, and the byte at digits
				// 2-3 must equal their sum plus 125.
				availableTimeSub =  Convert.ToInt16((keystrMinusK.Substring(11,1)),16);
				availableTimeAdd =  Convert.ToInt16(keystrMinusK.Substring(7,1),16) - 0;
				addPairCheck = Convert.ToInt16(keystrMinusK.Substring(2,2),16); 
				kReasonableTimeHex =  availableTimeSub < 10 && availableTimeSub > 0 && availableTimeAdd < 10 && availableTimeAdd > -1 && addPairCheck == (availableTimeSub + availableTimeAdd+125) ;
			}
			catch (System.Exception)
			{
			}
		}
		if (kAvailable & kReasonableTimeHex)
		{
			int tempChecker = -1;
			int tempChecker2 = -1;
			try
			{
				// Repeats the digit 10 and digit 6 test from the first block into hCtl.
				tempChecker = Convert.ToInt16(keystrMinusK.Substring(10,1),16);
				tempChecker2 = Convert.ToInt16(keystrMinusK.Substring(6,1),16);
				int temp13 = k11 + 4;
				for( ; temp13 > 15; temp13 -= 16);
				int temp9 = k7 + 11;
				for( ; temp9 > 15; temp9 -= 16);
				hCtl = temp13 == tempChecker && temp9 == tempChecker2;
			}
			catch (System.Exception)
			{
			}
		}
		// When all three tests pass, the key is accepted without the fallback checks below.
		if (kAvailable & kReasonableTimeHex & hCtl)
		{
			myBitmap.SetPixel(47,47,Color.FromArgb(0,100,0));
			if (!addRule)
			{
				return;
			}
			try
			{
				string dSpec = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				string dirName = lblCheck.Text.Substring(0,1) + lblCheck.Text.Substring(2,1) + lblCheck.Text.Substring(3,1);
				System.IO.FileInfo fi = new System.IO.FileInfo(dSpec + "\\" + dirName + "\\" + dirName);
				if (!System.IO.Directory.Exists(dSpec + "\\" + dirName))
				{
					System.IO.Directory.CreateDirectory(dSpec + "\\" + dirName);
				}
				if (fi.Exists)
				{
					fi.Delete();
				}
				// Writes the lines as red, green, key, overwriting any earlier file.
				System.IO.StreamWriter fWriter = new System.IO.StreamWriter(fi.FullName, false);
				fWriter.WriteLine(licstrR);
				fWriter.WriteLine(licstrG);
				fWriter.WriteLine(keystr);
				fWriter.Close();
			}
			catch (System.Exception)
			{
			}
			return;
		}
		// Fallback check. Four bytes from digit pairs 12-13, 8-9, 4-5 and 0-1 each have an iPos
		// offset subtracted, wrapped into 0..255. They must spell the first four characters of the
		// green string, which is padded with spaces to at least four.
		try
		{
			string accum = "";
			int x = Convert.ToInt16(keystrMinusK.Substring(12,1),16) * 16 + Convert.ToInt16(keystrMinusK.Substring(13,1),16);
			x = x - iPos[6]; if (x < 0) x += 256;
			Convert.ToByte(x);
			accum += Convert.ToChar(x).ToString();

			x = Convert.ToInt16(keystrMinusK.Substring(8,1),16) * 16  + Convert.ToInt16(keystrMinusK.Substring(9,1),16);
			x = x - iPos[4]; if (x < 0) x += 256;
			Convert.ToByte(x);
			accum += Convert.ToChar(x).ToString();

			x = Convert.ToInt16(keystrMinusK.Substring(4,1),16) * 16 + Convert.ToInt16(keystrMinusK.Substring(5,1),16);
			x = x - iPos[2]; if (x < 0) x += 256;
			Convert.ToByte(x);
			accum += Convert.ToChar(x).ToString();

			x = Convert.ToInt16(keystrMinusK.Substring(0,1),16)*16 + Convert.ToInt16(keystrMinusK.Substring(1,1),16);
			x = x - iPos[0]; if (x < 0) x += 256;
			Convert.ToByte(x);
			accum += Convert.ToChar(x).ToString();

			while (licstrG.Length < 4)
			{
				licstrG += " ";
			}

			if (accum != licstrG.Substring(0,4))
			{
				myBitmap.SetPixel(47,47,Color.Black);
				return;
			}
			// The byte at digits 10-11, less 73 and less the length of temp13, must be 0..20 and
			// not below appInfo.majorVersion.
			x = Convert.ToInt16(keystrMinusK.Substring(10,1),16) * 16 + Convert.ToInt16(keystrMinusK.Substring(11,1),16);
			x = x - iPos[5];
			if (x < 0)
			{
				x += 256;
			}
			Convert.ToByte(x);
			string temp13 = "0628YvaPab_054_0521vb_BV";

			int diff = x - temp13.Length;
			if (diff < 0 || diff > 20)
			{
				myBitmap.SetPixel(47,47,Color.Black);
				return;
			}
			if (diff < appInfo.majorVersion) 
			{
				myBitmap.SetPixel(47,47,Color.Black);
				return;
			}

			// The same byte less 62 must also land in 0..20 after subtracting the string length.
			x = Convert.ToInt16(keystrMinusK.Substring(10,1),16) * 16 + Convert.ToInt16(keystrMinusK.Substring(11,1),16);
			x = x - iPos[3];
			if (x < 0)
			{
				x +=  256;
			}
			Convert.ToByte(x);
			diff = x - temp13.Length;
			if (diff < 0 || diff > 20)
			{
				myBitmap.SetPixel(47, 47, Color.Black);
				return;
			}

			// Digits 2-3 less 51 and the string length must land in 0..20 as well.
			x = Convert.ToInt16(keystrMinusK.Substring(2,1),16) * 16 + Convert.ToInt16(keystrMinusK.Substring(3,1),16);
			x = x - iPos[1];
			if (x < 0)
			{ 
				x= x + 256;
			}
			Convert.ToByte(x);
			diff = x - temp13.Length;
			if (diff < 0 || diff > 20)
			{
				myBitmap.SetPixel(47, 47, Color.Black);
				return;
			}

			myBitmap.SetPixel(47,47,Color.FromArgb(0,100,0));
			if (!addRule)
			{
				return;
			}
			string dSpec = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			string dirName = lblCheck.Text.Substring(0,1) + lblCheck.Text.Substring(2,1) + lblCheck.Text.Substring(3,1);
			System.IO.FileInfo fi = new System.IO.FileInfo(dSpec + "\\" + dirName + "\\" + dirName);
			if (!System.IO.Directory.Exists(dSpec + "\\" + dirName))
			{
				System.IO.Directory.CreateDirectory(dSpec + "\\" + dirName);
			}
			if (fi.Exists)
			{
				fi.Delete();
			}
			System.IO.StreamWriter fWriter = new System.IO.StreamWriter(fi.FullName, false);
			fWriter.WriteLine(licstrR);
			fWriter.WriteLine(licstrG);
			fWriter.WriteLine(keystr);
			fWriter.Close();
		}
		catch (System.Exception)
		{
			// Any parse or file error in the fallback path leaves the marker black.
			myBitmap.SetPixel(47,47,Color.Black);
		}

	}


	} // end of class frmAbout
} // end of namespace SelectiveColorAdjust
