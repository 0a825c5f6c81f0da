using System;
using System.Text;
using System.Windows.Forms;

namespace SelectiveColorAdjust
{
    public class appInfo
    {

        public static string appName = "SelectiveColorAdjust";
        public static int majorVersion = 1;
        public static int minorVersion = 6;
        public static int revisionVersion = 0;
        public static string beta = "";
        public static string purchaseUrl = "http://www.lumenimageworks.example/purchase.html";
        public static int appConst = 7;

        public static string company = "Lumen Image Works";				// for about box
        public static string companyUrl = "http://www.lumenimageworks.example/";				// for about box
        public static string productUrl = "http://www.lumenimageworks.example/product.html";				// for about box
        public static string demoUrl = "http://www.lumenimageworks.example/support/demovideo.html";				// for about box

        public static string supportEmailAddress = "support@lumenimageworks.example";
        public static string helpFileName = "SelectiveColorAdjust.chm";

        public enum FensatorUrls { FensatorMain = 0, FensatorPurchase = 10, FensatorDemo = 20, FensatorContact = 30 }

        public appInfo()
        {
        }

        /// <summary>
        /// The minor and revision numbers are appended with no separator between them, so 1, 6 and
        /// 0 give "1.60". A non-empty beta adds a space and its text, for example "1.60 b2".
        /// </summary>
        public static string getAppVerString()
        {
            string sVer = majorVersion.ToString() + "." + minorVersion.ToString() + revisionVersion.ToString();
            if (beta.Length > 0)
            {
                sVer += " " + beta;
            }
            return sVer;
        }
        /// <summary>
        /// Returns two newline-terminated lines. The first is a fixed name, and the second is the
        /// current year, a space and the company field.
        /// </summary>
        public static string getCopyright()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Lumen Image Works\n");
            sb.Append(System.DateTime.Today.Year.ToString());
            sb.Append(" ");
            sb.Append(appInfo.company);
            sb.Append("\n");
            return sb.ToString();
        }
        #region Demo support

        public static string GetDemoVideoUrl()
        {
            return demoUrl;
        }

        /// <summary>
        /// Passing false returns a fixed heading text. Passing true returns the caption for the
        /// actual menu item.
        /// </summary>
        public static string GetDemoMenuCaption(bool forActualMenu)
        {
            if (!forActualMenu) return "Lumen Image Works";
            return "View demo tutorials on our web site...";
        }

        /// <summary>
        /// The contact target is a mail address rather than a web page, so "mailto:" is added in
        /// front of it for the shell to open a mail handler. All other targets are passed through
        /// as they are.
        /// </summary>
        public static void GotoFensatorPage(FensatorUrls urlTgt)
        {
            string url = string.Empty;
            if (FensatorUrls.FensatorContact != urlTgt)
            {
                url = GetFensatorUrl(urlTgt);
            }
            else
                url = "mailto:" + GetFensatorUrl(urlTgt);

            GotoWebPage(url);
        }

        /// <summary>
        /// Any exception from the shell start is caught and handled by opening a modal FrmLinkMsg
        /// built from the same url.
        /// </summary>
        public static void GotoWebPage(string url)
        {
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch
            {
                FrmLinkMsg linkMsg = new FrmLinkMsg(url);
                linkMsg.ShowDialog();
            }
        }

        /// <summary>
        /// An enum value that matches none of the four cases returns an empty string.
        /// </summary>
        public static string GetFensatorUrl(FensatorUrls urlTgt)
        {
            string retVal = string.Empty;
            switch (urlTgt)
            {
                case FensatorUrls.FensatorMain: retVal = productUrl; break;
                case FensatorUrls.FensatorPurchase: retVal = purchaseUrl; break;
                case FensatorUrls.FensatorDemo: retVal = demoUrl; break;
                case FensatorUrls.FensatorContact: retVal = supportEmailAddress; break;
            }
            return retVal;
        }
        #endregion
        public static void OpenHelpFile()
        {
            // Looks for the help file in the folder of the running executable, not the current
            // working directory.
            string tgtPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), helpFileName);

            // Checking for the file first means a missing install gets its own message and does
            // not surface as a shell start error.
            if (!System.IO.File.Exists(tgtPath))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("HelpFile " + helpFileName);
                sb.Append(" has not been installed.\nWould likely phone home to fetch this file.\n");
                sb.Append("\nPlease ask the " + appName + " vendor for this file.");
                MessageBox.Show(
                    sb.ToString(),
                    "Help not available",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
                return;
            }


            try
            {
                System.Diagnostics.Process.Start(tgtPath);
            }
            catch (Exception caught)
            {
                // The exception message is appended directly after the fixed text.
                MessageBox.Show(
                    "Error while attempting to view help file" + caught.Message,
                    "HelpView problem",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
                return;
            }

        }
        public static void LogDebug(string msg)
        {
        }
    }
}
