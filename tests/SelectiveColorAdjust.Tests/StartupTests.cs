/*
 * Starts frmImgTest as on a first run and checks what the user sees. The Answerer clicks through
 * each start-up dialog while the test pumps messages until the window has faded in. The first test
 * then checks that the window is usable, that the title marks personal use and that the panes and
 * sliders are visible. The second test switches the window's logger on through reflection, before
 * it is shown, and checks the log file it writes.
 */
using System;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SelectiveColorAdjust.Tests
{
    public class StartupTests : WindowTestBase
    {
        // Step help on, so the demo question is asked as on a first start.
        public StartupTests() : base("2", "False", "False") { }

        /// <summary>Continues past the splash and the reminder, answers No to the demo question and closes the tips.</summary>
        static Gui.Answerer AnswerStartDialogs()
        {
            // Keys are form type names. The Answerer runs each action once on each visible form of
            // that type. Any message box met during start-up is answered OK.
            return Gui.Answer(
                "frmSplash", (Action<Form>)(f => Gui.Button(f, "btnContinue")),
                "frmUnreg", (Action<Form>)(f => Gui.Button(f, "btnContinue")),
                "FormDemoVideo", (Action<Form>)(f => Gui.ButtonText(f, "No")),
                "MessageBoxForm", Gui.Reply(DialogResult.OK),
                "FormHelper", (Action<Form>)(f => f.Close()));
        }

        [Fact]
        public void UnregisteredStartShowsSplashNagAndDemoQuestionThenFadesIn()
        {
            frmImgTest w = Window();
            using (Gui.Answerer a = AnswerStartDialogs())
            {
                w.Show();
                Stopwatch sw = Stopwatch.StartNew();
                // DoEvents lets the Answerer's timer and the fade-in run on this thread. After 15
                // seconds it gives up, so a dialog nobody answered fails the asserts instead of
                // hanging the run.
                while (w.Opacity < 1 && sw.ElapsedMilliseconds < 15000) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                // On failure, the message lists every dialog the Answerer saw.
                Assert.True(a.Saw("frmSplash") && a.Saw("frmUnreg") && a.Saw("FormDemoVideo"), string.Join("\n", a.Seen));
            }
            Assert.Equal(1.0, w.Opacity);
            Assert.True(w.Visible);
            // A real message loop raises Application.Idle, so idle-time work runs before Enabled
            // is checked.
            Gui.RunLoop();
            Assert.True(w.Enabled, "the window stays usable after the start-up dialogs");
            Assert.EndsWith("(Personal Use)", w.Text);
            foreach (string c in new[] { "pictureOriginal", "pictureEffectMap", "pictureResult", "lightShiftSlider", "chromaShiftSlider", "hueShiftSlider" })
                Assert.True(Gui.Get<Control>(w, c).Visible, c);
        }

        // The window logs its sizes at start-up when logging is on; the log file is new, and is
        // named with or without a folder.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void StartWithLoggingOnWritesANewLogFile(bool bareName)
        {
            string cwd = Environment.CurrentDirectory, log = Path.Combine(Dir, "debug.csv");
            // With the temp folder as current directory, the bare name "debug.csv" resolves to the
            // same path as the full one. The finally block puts the directory back.
            Environment.CurrentDirectory = Dir;
            try
            {
                frmImgTest w = Window();
                object logger = Gui.Get<object>(w, "debugLog");
                logger.GetType().GetProperty("Filename").SetValue(logger, bareName ? "debug.csv" : log);
                // IsEnabled is set with a nullable bool value.
                logger.GetType().GetProperty("IsEnabled").SetValue(logger, (bool?)true);
                using (AnswerStartDialogs())
                    w.Show();
                Assert.True(File.Exists(log), "no log file");
                Assert.Contains("Width=", File.ReadAllText(log));
            }
            finally { Environment.CurrentDirectory = cwd; }
        }
    }
}
