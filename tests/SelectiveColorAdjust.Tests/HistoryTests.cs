/*
 * Tests the window's color-range history and its shift files by driving the window through the Gui
 * helpers. Each pick adds entries to colorRangeHistory. AnswerHistory scripts the history dialog
 * and keeps the dialog's row texts in the shared rows field, so assertions about those rows can
 * only come after the click that opened the dialog. FileDialog scripts the save and open dialogs
 * in the same way. In every test the answerer's using scope wraps the click, so it is in place
 * when the dialog appears.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SelectiveColorAdjust.Tests
{
    public class HistoryTests : WindowTestBase
    {
        /// <summary>
        /// The six values come in a fixed order: lightness low and high, chroma low and high, hue
        /// center and hue width. This order matches the ColorRangeData fields compared against it
        /// in the first test.
        /// </summary>
        static decimal[] Ranges(frmImgTest w)
        {
            return Array.ConvertAll(new[] { "nudLightLow", "nudLightHigh", "nudChromaLow", "nudChromaHigh", "nudHueCenter", "nudHueWidth" }, n => Gui.Get<NumericUpDown>(w, n).Value);
        }

        /// <summary>
        /// Picks the sky, then the soil, then a fixed point at 60,20, so the window holds three
        /// different selections.
        /// </summary>
        frmImgTest ThreePicks()
        {
            frmImgTest w = WindowWithImage();
            Gui.Pick(w, SkyAt.X, SkyAt.Y);
            Gui.Pick(w, SoilAt(w).X, SoilAt(w).Y);
            Gui.Pick(w, 60, 20);
            return w;
        }

        /// <summary>
        /// Filled by the history dialog callback while the dialog is open, then read once the click
        /// returns. It holds one string per list row, as the list shows it.
        /// </summary>
        string[] rows;

        /// <summary>
        /// When FormColorRangeClickHistory appears, the callback records every row's text, selects
        /// the row at index and presses the button whose text is given, such as "OK" or "Cancel".
        /// </summary>
        Gui.Answerer AnswerHistory(int index, string button)
        {
            return Gui.Answer("FormColorRangeClickHistory", (Action<Form>)(f =>
            {
                ListBox list = Gui.Get<ListBox>(f, "listRanges");
                rows = list.Items.Cast<object>().Select(list.GetItemText).ToArray();
                list.SelectedIndex = index;
                Gui.ButtonText(f, button);
            }));
        }

        [Fact]
        public void ChoosingSecondPickRestoresItsRanges()
        {
            frmImgTest w = ThreePicks();
            // With two entries per pick, three picks give 6 entries, and index 3 falls in the
            // second pick's pair (2 and 3).
            Assert.Equal(6, w.colorRangeHistory.Count);
            decimal[] third = Ranges(w);
            Assert.True(Gui.Get<MenuItem>(w, "menuRangeHistory").Enabled);
            using (AnswerHistory(3, "OK")) Gui.Click(w, "loadColorRangeHistoryToolStripMenuItem_Click");
            frmImgTest.ColorRangeData second = (frmImgTest.ColorRangeData)w.colorRangeHistory[3];
            // Rows 1 and 3 must differ, so the list does not show the same text for different
            // picks.
            Assert.NotEqual(rows[1], rows[3]);
            // Expected row text, for example "RGB 10,20,30  L 40-55.5". The 0.# format drops a
            // trailing .0, so 40.0 shows as "40".
            Assert.Contains(string.Format("RGB {0},{1},{2}  L {3:0.#}-{4:0.#}", second.clickedColor.R, second.clickedColor.G, second.clickedColor.B, second.lRange_low, second.lRange_high), rows[3]);
            // Loading the entry writes its six stored values back into the spin boxes, in the
            // order that Ranges reads them.
            Assert.Equal(new[] { second.lRange_low, second.lRange_high, second.cRange_low, second.cRange_high, second.hRange_val, second.hRange_plusMinus }, Ranges(w));
            // Proves that the load really changed the values, since the third pick's ranges were
            // showing before.
            Assert.NotEqual(third, Ranges(w));
        }

        [Fact]
        public void CancelledHistoryChangesNothing()
        {
            frmImgTest w = ThreePicks();
            decimal[] now = Ranges(w);
            // The same row is selected as in the first test, but Cancel leaves every range as it
            // was.
            using (AnswerHistory(3, "Cancel")) Gui.Click(w, "loadColorRangeHistoryToolStripMenuItem_Click");
            Assert.Equal(now, Ranges(w));
        }

        [Fact]
        public void HistoryWithoutPicksOnlyShowsMessage()
        {
            frmImgTest w = WindowWithImage();
            // With no picks, the message box is answered OK. If the history dialog appeared
            // anyway, it would be closed, and it would show up in Seen and fail the assertion.
            using (Gui.Answerer a = Gui.Answer("MessageBoxForm", Gui.Reply(DialogResult.OK), "FormColorRangeClickHistory", (Action<Form>)(f => f.Close())))
            {
                Gui.Click(w, "loadColorRangeHistoryToolStripMenuItem_Click");
                // Each Seen entry begins with the form name before a colon, so only the names are
                // compared.
                Assert.Equal(new[] { "MessageBoxForm" }, a.Seen.ConvertAll(s => s.Split(':')[0]));
            }
        }

        /// <summary>
        /// Reads the answered form's "owner" member as the file dialog itself, types the path into
        /// its file name box and presses its open/save button, which completes the dialog without
        /// user input.
        /// </summary>
        static Action<Form> FileDialog(string path)
        {
            return f =>
            {
                object dialog = Gui.Get<object>(f, "owner");
                Gui.Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Gui.Get<Button>(dialog, "openSaveButton").PerformClick();
            };
        }

        /// <summary>
        /// Reads the current shift of the lightness, chroma and hue sliders, in that order.
        /// </summary>
        static double[] Shifts(frmImgTest w)
        {
            return Array.ConvertAll(new[] { "lightShiftSlider", "chromaShiftSlider", "hueShiftSlider" }, n => Gui.Get<ColorShiftSlider>(w, n).GetShiftValue());
        }

        [Fact]
        public void ShiftFileRoundTrip()
        {
            frmImgTest w = WindowWithImage();
            Gui.Shift(w, "lightShiftSlider", 12);
            Gui.Shift(w, "chromaShiftSlider", -7);
            Gui.Shift(w, "hueShiftSlider", 25);
            string p3m = Path.Combine(Dir, "shifts.p3m");
            using (Gui.Answer("DialogForm", FileDialog(p3m))) Gui.Click(w, "saveModifsToFile");
            // The saved file holds one shift per line as plain integer text, in slider order.
            Assert.Equal(new[] { "12", "-7", "25" }, File.ReadAllLines(p3m));
            // Sets every shift back to 0, so only a successful load can bring back 12, -7 and 25.
            foreach (string s in new[] { "lightShiftSlider", "chromaShiftSlider", "hueShiftSlider" }) Gui.Shift(w, s, 0);
            using (Gui.Answer("DialogForm", FileDialog(p3m))) Gui.Click(w, "loadModifsFromFile");
            Assert.Equal(new double[] { 12, -7, 25 }, Shifts(w));
        }

        [Fact]
        public void BadShiftFileGivesErrorAndKeepsShifts()
        {
            frmImgTest w = WindowWithImage();
            Gui.Shift(w, "lightShiftSlider", 12);
            string p3m = Path.Combine(Dir, "bad.p3m");
            // Neither line parses as a number.
            File.WriteAllLines(p3m, new[] { "light", "x" });
            using (Gui.Answerer a = Gui.Answer("DialogForm", FileDialog(p3m), "MessageBoxForm", Gui.Reply(DialogResult.OK)))
            {
                Gui.Click(w, "loadModifsFromFile");
                // The error text is looked for in everything the answerer recorded.
                Assert.Contains("Error reading data file.", string.Join("\n", a.Seen));
            }
            // The failed load keeps the lightness shift of 12 and sets none of the others.
            Assert.Equal(new double[] { 12, 0, 0 }, Shifts(w));
        }
    }
}
