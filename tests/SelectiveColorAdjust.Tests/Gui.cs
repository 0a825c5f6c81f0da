using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SelectiveColorAdjust.Tests
{
    /// <summary>Drives frmImgTest through its own private handlers and answers its modal dialogs.</summary>
    static class Gui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) return (T)f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, All);
                if (p != null) return (T)p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Calls an event handler (sender, EventArgs) the way its control would.</summary>
        public static void Click(object o, string handler) { Call(o, handler, o, EventArgs.Empty); }

        public static Bitmap Pane(frmImgTest w, string box) { return (Bitmap)Get<PictureBox>(w, box).Image; }

        /// <summary>Sets a spin box as a user would: it is the form's active control while it changes.</summary>
        public static void Spin(frmImgTest w, string nud, decimal value)
        {
            NumericUpDown n = Get<NumericUpDown>(w, nud);
            w.ActiveControl = n;
            n.Value = value;
            w.ActiveControl = null;
        }

        public static void Shift(frmImgTest w, string slider, double v)
        {
            ColorShiftSlider s = Get<ColorShiftSlider>(w, slider);
            s.SetValue(v);
            Call(w, "ShiftSlider_ValueChanged", s, new ColorSliderEventArgs(v));
            Call(w, "UpdateAdjustments");
        }

        /// <summary>Runs a message loop briefly: it raises Application.Idle, as the program's own loop does.</summary>
        public static void RunLoop()
        {
            using (Form pump = new Form { ShowInTaskbar = false })
            using (Timer stop = new Timer { Interval = 300 })
            {
                stop.Tick += (s, e) => pump.Close();
                stop.Start();
                Application.Run(pump);
            }
        }

        public static void Button(Form f, string field) { Get<Button>(f, field).PerformClick(); }

        public static void ButtonText(Form f, string text)
        {
            foreach (Control c in Controls(f))
                if (c is Button b && b.Text.Replace("&", "") == text) { b.PerformClick(); return; }
            throw new InvalidOperationException("no button " + text + " on " + f.GetType().Name);
        }

        public static IEnumerable<Control> Controls(Control c)
        {
            foreach (Control k in c.Controls) { yield return k; foreach (Control g in Controls(k)) yield return g; }
        }

        /// <summary>All label texts of a form (MessageBox under Mono draws its text, so also its fields).</summary>
        public static string Text(Form f)
        {
            string s = f.Text + "|" + string.Join("|", Controls(f).Select(c => c.Text));
            FieldInfo m = f.GetType().GetField("msgbox_text", All);
            return m == null ? s : s + "|" + m.GetValue(f);
        }

        /// <summary>
        /// Answers modal dialogs: a UI-thread timer looks for each visible form whose type name
        /// matches a rule and runs the rule once on it (posted, so nested dialogs get answered too).
        /// </summary>
        public sealed class Answerer : IDisposable
        {
            readonly Timer timer = new Timer { Interval = 50 };
            readonly HashSet<Form> done = new HashSet<Form>();
            public readonly List<string> Seen = new List<string>();

            public Answerer(Dictionary<string, Action<Form>> rules)
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        Action<Form> act;
                        if (!f.Visible || f is frmImgTest || done.Contains(f)) continue;
                        if (!f.IsHandleCreated || !rules.TryGetValue(f.GetType().Name, out act)) continue;
                        done.Add(f);
                        Seen.Add(f.GetType().Name + ":" + Gui.Text(f));
                        f.BeginInvoke(new Action(() => act(f)));
                    }
                };
                timer.Start();
            }

            public bool Saw(string type) { return Seen.Any(s => s.StartsWith(type + ":")); }
            public void Dispose() { timer.Stop(); timer.Dispose(); }
        }

        public static Answerer Answer(params object[] typeThenAction)
        {
            var d = new Dictionary<string, Action<Form>>();
            for (int i = 0; i < typeThenAction.Length; i += 2) d[(string)typeThenAction[i]] = (Action<Form>)typeThenAction[i + 1];
            return new Answerer(d);
        }

        /// <summary>Answers a MessageBox with the given button.</summary>
        public static Action<Form> Reply(DialogResult r) { return f => f.DialogResult = r; }

        /// <summary>Answers FormSelectColor with L, C and H set ("equal") and OK.</summary>
        public static readonly Action<Form> PickLch = f =>
        {
            foreach (string c in new[] { "checkBoxL", "checkBoxC", "checkBoxH" }) Get<CheckBox>(f, c).Checked = true;
            Get<RadioButton>(f, "radioButtonEqual").Checked = true;
            Button(f, "buttonOk");
        };

        /// <summary>Picks the display pixel (x, y) on the original pane with the left button held.</summary>
        public static void Pick(frmImgTest w, int x, int y)
        {
            using (Answer("FormSelectColor", PickLch))
                Call(w, "pictureOriginal_MouseDown", Get<PictureBox>(w, "pictureOriginal"), new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        public static int Bright(Color c) { return c.R + c.G + c.B; }
    }

    /// <summary>
    /// Per-test environment: options.ini with the step help switched off (backed up and
    /// restored), and a temp folder with a sky (blue, top) / soil (brown, bottom) picture.
    /// </summary>
    public abstract class WindowTestBase : IDisposable
    {
        protected static readonly string OptionsFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + "\\SelectiveColorAdjust\\options.ini";
        readonly byte[] savedOptions;
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "sca-" + Guid.NewGuid().ToString("N"));
        protected readonly List<frmImgTest> Windows = new List<frmImgTest>();
        public static readonly Color Sky = Color.FromArgb(60, 110, 210), Soil = Color.FromArgb(150, 70, 40);

        protected WindowTestBase() : this("2", "False", "True") { }

        protected WindowTestBase(params string[] optionLines)
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\SelectiveColorAdjust");
            savedOptions = File.Exists(OptionsFile) ? File.ReadAllBytes(OptionsFile) : null;
            File.WriteAllLines(OptionsFile, optionLines);
            Directory.CreateDirectory(Dir);
        }

        protected string Picture(string name, PixelFormat format, ImageFormat type)
        {
            string path = Path.Combine(Dir, name);
            using (Bitmap b = new Bitmap(120, 80, format))
            {
                for (int y = 0; y < 80; y++)
                    for (int x = 0; x < 120; x++)
                        b.SetPixel(x, y, y < 40 ? Sky : Soil);
                b.Save(path, type);
            }
            return path;
        }

        protected string Jpeg() { return Picture("sky.jpg", PixelFormat.Format24bppRgb, ImageFormat.Jpeg); }

        protected frmImgTest Window()
        {
            frmImgTest w = new frmImgTest();
            Windows.Add(w);
            // A shown window has a handle; without one its debounce timer (SynchronizingObject =
            // the window) would run UpdateAdjustments on a pool thread.
            IntPtr handle = w.Handle;
            return w;
        }

        protected frmImgTest WindowWithImage()
        {
            frmImgTest w = Window();
            Gui.Call(w, "LoadNewImageFromPath", Jpeg());
            return w;
        }

        /// <summary>Display coordinates of a sky pixel and of a soil pixel.</summary>
        protected static readonly Point SkyAt = new Point(10, 8);
        protected static Point SoilAt(frmImgTest w) { return new Point(10, Gui.Get<ImageAdjustDisplay>(w, "imageDisplay").imgDisplayedH - 8); }

        public void Dispose()
        {
            foreach (frmImgTest w in Windows) { try { w.Dispose(); } catch { } }
            if (savedOptions != null) File.WriteAllBytes(OptionsFile, savedOptions); else File.Delete(OptionsFile);
            try { Directory.Delete(Dir, true); } catch { }
        }
    }
}
