/*
 * Shows a fixed-size, screen-centered message dialog with either a check-mark or a warning
 * picture, closed by its OK button. Both constructors build the designer controls first and then
 * pick the picture through setGraphic. The five-argument constructor also shows a link, moves the
 * link and OK button below the message, and stores the target that a link click passes to
 * appInfo.GotoWebPage.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelectiveColorAdjust {
  public class frmSimpleMsg : System.Windows.Forms.Form {
    private PictureBox pbWarnIcon;
    private Button btnOK;
    private LinkLabel lnkTarget;
    private PictureBox pbCheck;
    private Label messageLabel;
    private System.ComponentModel.Container components = null;
    private string gotoAddr;

    /// <summary>
    /// Hides the link, so the designer layout stays as set: OK button at top 93 and client height
    /// 128.
    /// </summary>
    public frmSimpleMsg(bool showCheck, string msg, string title) {
      InitializeComponent();
      setGraphic(showCheck);
      Text = title;
      messageLabel.Text = msg;
      lnkTarget.Visible = false;
    }
    public frmSimpleMsg(bool showCheck, string msg, string title,
                        string linkText, string target) {
      InitializeComponent();
      setGraphic(showCheck);
      Text = title;
      lnkTarget.Visible = true;
      messageLabel.Text = msg;
      // Places the link half a message-label height below the message, pushes the OK button two
      // link heights below that, then sizes the form to leave half a button height under it. With
      // the designer sizes (label top 32, height 40; link height 16; button height 24) that gives
      // link top 92, button top 124 and client height 160.
      lnkTarget.Top = messageLabel.Top + messageLabel.Height + messageLabel.Height/2;
      btnOK.Top = lnkTarget.Top + 2 * lnkTarget.Height;
      ClientSize = new Size(ClientSize.Width, btnOK.Top + btnOK.Height + btnOK.Height/2);
      lnkTarget.Text = linkText;
      gotoAddr = target;
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if(components != null) {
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
    private void InitializeComponent() {
      ComponentResourceManager resources = new
          System.ComponentModel.ComponentResourceManager(typeof(frmSimpleMsg));
      this.pbWarnIcon = new System.Windows.Forms.PictureBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.lnkTarget = new System.Windows.Forms.LinkLabel();
      this.messageLabel = new System.Windows.Forms.Label();
      this.pbCheck = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.pbWarnIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbCheck)).BeginInit();
      this.SuspendLayout();
      //
      // pbWarnIcon
      //
      this.pbWarnIcon.Image = ((System.Drawing.Image)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-42051725 ^ -42018627))));
      this.pbWarnIcon.Location = new System.Drawing.Point(24, 24);
      this.pbWarnIcon.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(469063903 ^ 469096249);
      this.pbWarnIcon.Size = new System.Drawing.Size(48, 48);
      this.pbWarnIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pbWarnIcon.TabIndex = 0;
      this.pbWarnIcon.TabStop = false;
      //
      // btnOK
      //
      this.btnOK.Location = new System.Drawing.Point(247, 93);
      this.btnOK.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(700831577 ^ 700831671);
      this.btnOK.Size = new System.Drawing.Size(72, 24);
      this.btnOK.TabIndex = 0;
      this.btnOK.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(764669909 ^ 764664451);
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      //
      // lnkTarget
      //
      this.lnkTarget.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(700831577 ^ 700831331), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lnkTarget.Location = new System.Drawing.Point(120, 200);
      this.lnkTarget.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(700831577 ^ 700799147);
      this.lnkTarget.Size = new System.Drawing.Size(240, 16);
      this.lnkTarget.TabIndex = 2;
      this.lnkTarget.TabStop = true;
      this.lnkTarget.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1942000521 >> 6 ^ 30379442);
      this.lnkTarget.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTarget_LinkClicked);
      //
      // messageLabel
      //
      this.messageLabel.Font = new System.Drawing.Font(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(774350 ^ 774644), 9.75F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.messageLabel.Location = new System.Drawing.Point(80, 32);
      this.messageLabel.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1114638490 >> 3 ^ 139333147);
      this.messageLabel.Size = new System.Drawing.Size(240, 40);
      this.messageLabel.TabIndex = 3;
      this.messageLabel.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(983649749 ^ -1014627633 ^ -114866130);
      this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // pbCheck
      //
      this.pbCheck.Image = ((System.Drawing.Image)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1768248445 ^ 1768277061))));
      this.pbCheck.Location = new System.Drawing.Point(24, 24);
      this.pbCheck.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(357393677 - 1341687492 ^ -984330725);
      this.pbCheck.Size = new System.Drawing.Size(48, 48);
      this.pbCheck.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pbCheck.TabIndex = 4;
      this.pbCheck.TabStop = false;
      //
      // frmSimpleMsg
      //
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(330, 128);
      this.Controls.Add(this.pbCheck);
      this.Controls.Add(this.messageLabel);
      this.Controls.Add(this.lnkTarget);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.pbWarnIcon);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject(B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1768248445 ^ 1768248957))));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(1054136443 ^ 1054099483);
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = B5kdjj1CkD0yU3T8KUI.y431BD1OGewIPBSAJU3.h83t3rhofl(-947430545 ^ 932956872 ^ -266599993);
      this.Load += new System.EventHandler(this.frmSimpleMsg_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pbWarnIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbCheck)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    private void frmSimpleMsg_Load(object sender, System.EventArgs e) {
    }

    /// <summary>
    /// Only one of the two 48x48 pictures at the same spot is visible: true shows the check mark
    /// and false the warning icon.
    /// </summary>
    public void setGraphic(bool checkMarkGraphic) {
      pbCheck.Visible = checkMarkGraphic;
      pbWarnIcon.Visible = !checkMarkGraphic;
    }

    /// <summary>
    /// Marks the link visited, then opens gotoAddr. Only the five-argument constructor sets
    /// gotoAddr, and only that constructor makes the link visible.
    /// </summary>
    private void lnkTarget_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
      lnkTarget.LinkVisited = true;
      appInfo.GotoWebPage(gotoAddr);
    }

    /// <summary>
    /// Close ends the dialog without setting a DialogResult here.
    /// </summary>
    private void btnOK_Click(object sender, System.EventArgs e) {
      Close();
    }
  }
}
