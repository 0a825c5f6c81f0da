using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using B5kdjj1CkD0yU3T8KUI;

namespace SelectiveColorAdjust
{
	/// <summary>
	/// Registration dialog: takes the three lines of the key file and writes them where the license
	/// readers (frmSplash.LoadLicense, frmImgTest.LoadLicenseImage) look for it, in the order they
	/// read it. The callers read and check the file again once the dialog closes.
	/// </summary>
	public class frmReg : Form
	{
		private TextBox[] lines = new TextBox[3];

		public frmReg()
		{
			Text = "Registration";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(380, 150);
			string[] captions = { "Registration code:", "Second line:", "Third line:" };
			for (int i = 0; i < 3; i++)
			{
				Controls.Add(new Label { Text = captions[i], Location = new Point(10, 14 + i * 30), AutoSize = true });
				lines[i] = new TextBox { Location = new Point(130, 10 + i * 30), Width = 240 };
				Controls.Add(lines[i]);
			}
			Button btnOk = new Button { Text = "OK", Location = new Point(214, 110) };
			Button btnCancel = new Button { Text = "Cancel", Location = new Point(295, 110), DialogResult = DialogResult.Cancel };
			btnOk.Click += btnOk_Click;
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			AcceptButton = btnOk;
			CancelButton = btnCancel;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			string label = y431BD1OGewIPBSAJU3.h83t3rhofl(18538);
			string name = label.Substring(0, 1) + label.Substring(2, 1) + label.Substring(3, 1);
			string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			try
			{
				// frmImgTest joins the parts with the directory separator, frmSplash with its own string.
				foreach (string separator in new string[] { Path.DirectorySeparatorChar.ToString(), y431BD1OGewIPBSAJU3.h83t3rhofl(18854) })
				{
					string path = (root.EndsWith(separator) ? root : root + separator) + name + separator + name;
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					File.WriteAllLines(path, new string[] { lines[0].Text.Trim(), lines[1].Text.Trim(), lines[2].Text.Trim() });
				}
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message);
			}
		}
	}
}
