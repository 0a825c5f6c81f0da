/*
 * Tests the main window's menu commands by calling their click handlers directly: range show and
 * hide, resetting the lightness edges, preferences, help, the step-by-step tips, the demo page,
 * the about box and registration. Dialogs are answered through Gui.Answer. Some assertions read
 * the options file by line: line index 2 holds the "don't show tips" flag and line index 3 holds
 * the lightness edge width. DamagedOptionsTests starts the window with a broken options file and
 * checks that it falls back to defaults.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SelectiveColorAdjust.Tests
{
    public class MenuTests : WindowTestBase
    {
        static NumericUpDown Nud(frmImgTest w, string n) { return Gui.Get<NumericUpDown>(w, n); }

        /// <summary>
        /// Gives a lambda the type Action&lt;Form&gt; so that it can be passed to Gui.Answer among
        /// its other arguments. A cast does the same job elsewhere.
        /// </summary>
        static Action<Form> Act(Action<Form> a) { return a; }

        [Fact]
        public void ShowFullLumRangeSpansScaleAndHideRestores()
        {
            frmImgTest w = WindowWithImage();
            decimal low = Nud(w, "nudLightLow").Value, high = Nud(w, "nudLightHigh").Value;
            Gui.Click(w, "ShowLumRange_Click");
            // Showing the full range moves the low edge to the spin box's Minimum and the high
            // edge to its Maximum.
            Assert.Equal(Nud(w, "nudLightLow").Minimum, Nud(w, "nudLightLow").Value);
            Assert.Equal(Nud(w, "nudLightHigh").Maximum, Nud(w, "nudLightHigh").Value);
            Gui.Click(w, "HideLumRange_Click");
            // Hiding puts back the exact low and high values that were there before.
            Assert.Equal(new[] { low, high }, new[] { Nud(w, "nudLightLow").Value, Nud(w, "nudLightHigh").Value });
        }

        [Fact]
        public void MainMenuToggleShowsFullHueAndHideAllRestores()
        {
            frmImgTest w = WindowWithImage();
            decimal width = Nud(w, "nudHueWidth").Value;
            Gui.Click(w, "ToggleHueRange_Click");
            // With the width counted on each side of the center, 180 covers the whole hue circle.
            Assert.Equal(180, Nud(w, "nudHueWidth").Value);
            Gui.Click(w, "HideAllRanges_Click");
            Assert.Equal(width, Nud(w, "nudHueWidth").Value);
        }

        [Fact]
        public void ResetLumEdgesSetsPreferenceWidthAndMovesFeathers()
        {
            frmImgTest w = WindowWithImage();
            Gui.Spin(w, "nudLightFeatherLow", 25);
            Gui.Click(w, "ResetLumEdges_Click");
            // The expected feather width comes from the lightness edge value in the preferences.
            int edge = new FormPrefs().GetEdgeVals()[0];
            Assert.Equal(new decimal[] { edge, edge }, new[] { Nud(w, "nudLightFeatherLow").Value, Nud(w, "nudLightFeatherHigh").Value });
            // The outer low edge sits one feather below the low edge. For example, a low edge of
            // 20 and an edge width of 5 give 15.
            Assert.Equal(Nud(w, "nudLightLow").Value - edge, Nud(w, "nudLightOuterLow").Value);
        }

        [Fact]
        public void PreferencesOkWritesOptionsAndFeathersFollow()
        {
            frmImgTest w = WindowWithImage();
            // The preferences dialog is given an edge width of 17 and confirmed, and the message
            // box that follows is answered Yes.
            using (Gui.Answer(
                "FormPrefs", Act(f => { Gui.Get<NumericUpDown>(f, "numLEdge").Value = 17; Gui.Button(f, "buttonOk"); }),
                "MessageBoxForm", Gui.Reply(DialogResult.Yes)))
                Gui.Click(w, "cmdCumulativeEdits_Click");
            // The new edge width is written as line index 3 of the options file.
            Assert.Equal("17", File.ReadAllLines(OptionsFile)[3]);
            Assert.Equal(17, Nud(w, "nudLightFeatherLow").Value);
            Assert.Equal(17, Nud(w, "nudLightFeatherHigh").Value);
        }

        [Fact]
        public void HelpFileMissingGivesMessage()
        {
            // No help file exists next to the test program, so the window reports it.
            frmImgTest w = Window();
            using (Gui.Answerer a = Gui.Answer("MessageBoxForm", Gui.Reply(DialogResult.OK)))
            {
                Gui.Click(w, "toolStripMenu_Help_Click");
                Assert.Contains("does not exist", string.Join("\n", a.Seen));
            }
        }

        [Fact]
        public void StepTipsMoveOnAndDontShowIsSavedAtOnce()
        {
            frmImgTest w = Window();
            FormHelper tips = Gui.Get<FormHelper>(w, "stepTips");
            // Starting from step 2, "got it" moves to step 3 and "previous" goes back to 2.
            tips.SetStep(2);
            Gui.Click(tips, "btnGotIt_Click");
            Assert.Equal(3, Gui.Get<int>(tips, "currentStep"));
            Gui.Click(tips, "btnPrevious_Click");
            Assert.Equal(2, Gui.Get<int>(tips, "currentStep"));
            // Checking the box alone writes "True" to the options file, with no dialog closing.
            Gui.Get<CheckBox>(tips, "chkDontShow").Checked = true;
            Assert.Equal("True", File.ReadAllLines(OptionsFile)[2]);
        }

        [Fact]
        public void DemoPageWithoutBrowserShowsLinkDialog()
        {
            frmImgTest w = Window();
            using (Gui.Answerer a = Gui.Answer("FrmLinkMsg", Act(f => Gui.Button(f, "buttonClose"))))
            {
                Gui.Click(w, "DemoPage_Click");
                Assert.True(a.Saw("FrmLinkMsg"));
            }
        }

        [Fact]
        public void AboutItemOpensAboutBox()
        {
            frmImgTest w = Window();
            using (Gui.Answerer a = Gui.Answer("frmAbout", Act(f => Gui.Button(f, "btnOK"))))
            {
                Gui.Click(w, "ShowAbout_Click");
                Assert.True(a.Saw("frmAbout"));
            }
        }

        [Fact]
        public void CancelledRegistrationLeavesCopyUnregistered()
        {
            frmImgTest w = Window();
            string title = w.Text;
            // The registration dialog is closed through its Cancel button.
            using (Gui.Answerer a = Gui.Answer("frmReg", Act(f => Gui.ButtonText(f, "Cancel"))))
            {
                Gui.Click(w, "registrationToolStripMenuItem_Click");
                Assert.True(a.Saw("frmReg"));
            }
            System.Drawing.Color flag = Gui.Get<System.Drawing.Bitmap>(w, "licenseBitmap").GetPixel(47, 47);
            Assert.NotEqual(flag.R + 100, flag.G);
            // The cancelled registration leaves the title unchanged.
            Assert.Equal(title, w.Text);
        }

        [Fact]
        public void HideAllKeepsRangesThatWereNotWidened()
        {
            frmImgTest w = WindowWithImage();
            decimal low = Nud(w, "nudLightLow").Value, width = Nud(w, "nudHueWidth").Value;
            // Only the lightness range is widened, while the chroma high edge is set by hand
            // afterwards.
            Gui.Click(w, "ToggleLumRange_Click");
            Gui.Spin(w, "nudChromaHigh", 140);
            Gui.Click(w, "HideAllRanges_Click");
            // Hide-all restores only the widened lightness range, so the hand-set chroma of 140
            // and the hue width stay.
            Assert.Equal(new[] { low, 140m, width }, new[] { Nud(w, "nudLightLow").Value, Nud(w, "nudChromaHigh").Value, Nud(w, "nudHueWidth").Value });
        }
    }

    public class DamagedOptionsTests : WindowTestBase
    {
        // A valid start, then a line that does not parse: read() must fall back to defaults for all.
        public DamagedOptionsTests() : base("0", "True", "True", "twelve") { }

        [Fact]
        public void DamagedOptionsFallBackToDefaults()
        {
            frmImgTest w = Window();
            settings s = Gui.Get<settings>(w, "appSettings");
            // A FormPrefs built with true supplies the default values to compare against.
            FormPrefs p = new FormPrefs(true);
            Assert.Equal(p.GetJpegDefault(), s.jpegQuality);
            Assert.False(s.doNotShowStepByStepHelp);
            // The lightness feather falls back to the default edge value too, not only the stored
            // settings.
            Assert.Equal(p.GetDefaultEdgeVals()[0], (int)Gui.Get<NumericUpDown>(w, "nudLightFeatherLow").Value);
            File.AppendAllText(OptionsFile, ""); // the damaged file was closed, so it can be written
        }
    }
}
