using System.Drawing;
using System.Windows.Forms;

namespace SelectiveColorAdjust
{
	/// <summary>
	/// Asks at start whether to open the demo tutorials on the web site. It asks only while the
	/// step-by-step help is on.
	/// </summary>
	public class FormDemoVideo : Form
	{
		public FormDemoVideo()
		{
			Text = appInfo.appName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(360, 100);
			Controls.Add(new Label { Text = appInfo.GetDemoMenuCaption(true), Location = new Point(10, 15), Size = new Size(340, 40) });
			Button btnYes = new Button { Text = "Yes", Location = new Point(194, 64), DialogResult = DialogResult.Yes };
			Button btnNo = new Button { Text = "No", Location = new Point(275, 64), DialogResult = DialogResult.No };
			Controls.Add(btnYes);
			Controls.Add(btnNo);
			AcceptButton = btnYes;
			CancelButton = btnNo;
		}

		public bool GetAskAboutVideo()
		{
			settings userSettings = new settings();
			userSettings.read();
			return !userSettings.doNotShowStepByStepHelp;
		}

		public bool GetShowVideo()
		{
			return DialogResult == DialogResult.Yes;
		}
	}
}
