using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SelectiveColorAdjust
{
	/// <summary>
	/// Lists the colour ranges recorded by the picks on the image; OK hands back the chosen one.
	/// </summary>
	public class FormColorRangeClickHistory : Form
	{
		private ListBox listRanges = new ListBox();
		private frmImgTest.ColorRangeData selected;

		public FormColorRangeClickHistory(ArrayList history)
		{
			Text = appInfo.appName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 260);
			listRanges.SetBounds(10, 10, 400, 200);
			// The rows are drawn by the Format handler below, which is raised only with formatting on.
			listRanges.FormattingEnabled = true;
			foreach (frmImgTest.ColorRangeData range in history)
			{
				listRanges.Items.Add(range);
			}
			listRanges.Format += (sender, e) =>
			{
				frmImgTest.ColorRangeData item = (frmImgTest.ColorRangeData)e.ListItem;
				e.Value = string.Format("{0}: RGB {1},{2},{3}  L {4:0.#}-{5:0.#}  C {6:0.#}-{7:0.#}  H {8:0.#} +/-{9:0.#}", listRanges.Items.IndexOf(item) + 1,
					item.clickedColor.R, item.clickedColor.G, item.clickedColor.B, item.lRange_low, item.lRange_high, item.cRange_low, item.cRange_high, item.hRange_val, item.hRange_plusMinus);
			};
			Button btnOk = new Button { Text = "OK", Location = new Point(254, 222) };
			Button btnCancel = new Button { Text = "Cancel", Location = new Point(335, 222), DialogResult = DialogResult.Cancel };
			btnOk.Click += (sender, e) =>
			{
				selected = listRanges.SelectedItem as frmImgTest.ColorRangeData;
				DialogResult = DialogResult.OK;
			};
			Controls.Add(listRanges);
			Controls.Add(btnOk);
			Controls.Add(btnCancel);
			AcceptButton = btnOk;
			CancelButton = btnCancel;
		}

		public frmImgTest.ColorRangeData GetSelectedColorRangeData()
		{
			return selected;
		}
	}
}
