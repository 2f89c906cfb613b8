using System;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class AGETests
    {
        // Child: the AutoCAD stand-in's command line in this process (so that message boxes are answered and printed),
        // running the installed intcad.scr and then the lines on standard input.
        static int Drive_AGEHost(string[] args)
        {
            Child.CloseDialogs(null, text => Console.WriteLine("BOX: " + text));
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        // Child: as above, but the engine's number box (AGE_PROMPT) is answered as a user would: the first time by its
        // pick button, then by typing 5 more than it shows and OK. Other boxes are printed and closed.
        static int Drive_AGEPrompt(string[] args)
        {
            int shown = 0;
            var t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Controls.Find("num", false).FirstOrDefault() is NumericUpDown num)
                    {
                        Console.WriteLine("PROMPT: " + f.Text + " = " + num.Value.ToString(CultureInfo.InvariantCulture));
                        if (shown++ == 0) ((Button)f.Controls.Find("pick", false)[0]).PerformClick();
                        else { num.Value += 5; ((Button)f.Controls.Find("ok", false)[0]).PerformClick(); }
                        continue;
                    }
                    Console.WriteLine("BOX: " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f));
                    f.Close();
                }
            };
            t.Start();
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        internal static string Host(string input, string driver = "AGEHost")
        {
            string home = Child.NewFolder(), bin = AppDomain.CurrentDomain.BaseDirectory;
            Child.SetupHost(home, "003_AGE");
            var (code, output) = Child.Run(Child.Exe, driver, home, input: input);
            Assert.True(code == 0, output);
            return output;
        }

        // The add-in loads through intcad.scr (Initialize: licence start, options, texts) with all its commands; AGK-CON,
        // which needs no licence, joins the two segments that share an end into one polyline; GORPT stops at the login.
        [Fact]
        public void LoadsRunsAFreeCommandAndStopsALicensedOneAtTheLogin()
        {
            string output = Host("PLINE\n0,0\n10,0\n\nPLINE\n10,0\n10,5\n\nAGK-CON\nALL\n\nLIST\nGORPT\nQUIT\n");
            Assert.Contains("Loaded AGE: 115 commands.", output);
            Assert.Contains("Options Loaded.", output);
            string joined = output.Split(new[] { "LWPOLYLINE" }, StringSplitOptions.None).Last();
            Assert.Contains("length  15.0000", joined);
            Assert.Contains("at point  X=   10.0000  Y=    5.0000", joined);
            string login = output.Substring(output.IndexOf("Command: GORPT"));
            Assert.Contains("Login failed", login);
            Assert.DoesNotContain("Select objects", login);
        }

        // GOCEN marks the centroid (AGE_CENTROID) of a closed outline: for this L shape the area's centre, which is
        // neither a vertex nor the centre of its vertices or of its box.
        [Fact]
        public void CentroidOfAnLShapedFieldIsTheAreaCentre()
        {
            string output = Host("PLINE\n0,0\n10,0\n10,2\n2,2\n2,10\n0,10\nC\nGOCEN\nALL\n\nLIST\nQUIT\n");
            string point = output.Split(new[] { "POINT  Layer" }, StringSplitOptions.None).Last();
            Assert.Contains("X=    3.2222  Y=    3.2222", point);
        }

        // CCX colours each tested polyline by AGE_CHECK against the picked limit (1 m tolerance, 80 %): green (3) when at
        // least 80 % of its area (closed) or length (open) lies inside, red (1) otherwise.
        [Fact]
        public void CheckColoursWhatLiesMostlyInsideTheLimit()
        {
            string output = Host("PLINE\n0,0\n100,0\n100,100\n0,100\nC\n" +
                "PLINE\n10,10\n50,10\n50,50\n10,50\nC\n" +     // closed, all inside
                "PLINE\n90,20\n130,20\n130,60\n90,60\nC\n" +   // closed, a quarter inside
                "PLINE\n10,80\n95,80\n\n" +                     // open, all inside
                "PLINE\n50,90\n150,90\n\n" +                    // open, half inside
                "CCX\n0,50\nALL\n\nLIST\nQUIT\n");
            string[] polylines = output.Substring(output.LastIndexOf("Command: LIST")).Split(new[] { "LWPOLYLINE" }, StringSplitOptions.None).Skip(1).ToArray();
            Assert.Equal(5, polylines.Length);
            string[] colours = polylines.Select(p => p.Substring(p.IndexOf("Color: ") + 7).Split('\n')[0].Trim()).ToArray();
            Assert.Equal(new[] { "3", "3", "1", "3", "1" }, colours);
        }

        // AETST asks a number through AGE_PROMPT: its pick button goes back to the drawing for a distance (25), which the
        // box then shows; the typed value comes back to the command, which shows it.
        [Fact]
        public void PromptTakesAPickedDistanceAndReturnsTheTypedValue()
        {
            string output = Host("AETST\n25\nQUIT\n", "AGEPrompt");
            Assert.Contains("= 300", output);
            Assert.Contains("= 25", output);
            Assert.Contains("BOX: 30", output);
        }

        // ITAB lays its example table out with PolarPoints from the picked corner: 200 wide to the right (angle 0) and
        // 100 high downwards (-90 degrees).
        [Fact]
        public void TableFrameRunsRightAndDownFromThePick()
        {
            string output = Host("ITAB\n10,20\nLIST\nQUIT\n");
            string frame = output.Split(new[] { "LWPOLYLINE" }, StringSplitOptions.None)[1];
            Assert.Contains("X=   10.0000  Y=   20.0000", frame);
            Assert.Contains("X=  210.0000  Y=   20.0000", frame);
            Assert.Contains("X=  210.0000  Y=  -80.0000", frame);
            Assert.Contains("X=   10.0000  Y=  -80.0000", frame);
        }

        // Child: opens 002's FUN dialog twice as a user would, with the program's texts loaded: reads the distance and
        // the apply button it shows, types 7.5 and applies; the second time it only reads what it shows.
        static int Drive_AGEKeys(string[] args)
        {
            AGK_Translation_Loader.I18n.Load();
            var age = Assembly.LoadFrom(args[0]);
            for (int pass = 0; pass < 2; pass++)
            {
                var fun = (Form)Activator.CreateInstance(age.GetType("AGE.FUN"));
                fun.Shown += (s, e) =>
                {
                    var dist = (NumericUpDown)fun.Controls.Find("nrDist", true)[0];
                    Console.WriteLine("SHOWN: " + dist.Value.ToString("0.00", CultureInfo.InvariantCulture) + " " + fun.Controls.Find("btnApply", true)[0].Text);
                    dist.Value = 7.5m;
                    ((Button)fun.Controls.Find("btnApply", true)[0]).PerformClick();
                };
                fun.ShowDialog();
            }
            return 0;
        }

        // The FUN dialog keeps its distance in the engine's key store (AGE_SETKEY when it changes, AGE_GETKEY with the
        // default 3 when it opens): the value typed once is the one shown next time. Its button shows its designer's text.
        [Fact]
        public void KeyStoreKeepsTheDialogsValueBetweenOpenings()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
            var (code, output) = Child.Run(Child.Exe, "AGEKeys \"" + Path.Combine(root, "003_AGE", "bin", "Debug", "AGE.dll") + "\"", Child.NewFolder());
            Assert.True(code == 0, output);
            Assert.Contains("SHOWN: 3.00 Desenhar", output);
            Assert.Contains("SHOWN: 7.50", output);
        }
    }
}
