using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Xunit;
using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Tests
{
    /// <summary>Commands the logged-in dialogs host test loads: NALOG and cxr behind their login (the steps after the check), and a
    /// print of the drawing's polylines and points.</summary>
    public class MelrovanLoggedInDialogsTestCommands
    {
        static Type Melrovan(string type) => AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "MELROVAN").GetType("MELROVAN." + type);

        /// <summary>NALOG behind its login: the traffic lines, the tipping line (one pick), their total length (less the
        /// tipping line's) handed to the TRANSBD dialog, which is shown.</summary>
        [CommandMethod("TESTLOGINNALOG")]
        public void Nalog()
        {
            var ed = CoreApp.DocumentManager.MdiActiveDocument.Editor;
            var filter = new SelectionFilter(new[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") });
            SelectionSet traffic = ed.GetSelection(filter).Value, tipping = ed.GetSelection(new PromptSelectionOptions { SingleOnly = true }, filter).Value;
            Type transbd = Melrovan("TRANSBD");
            double total = 0;
            using (var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                foreach (ObjectId id in traffic.GetObjectIds().Where(i => i != tipping.GetObjectIds()[0]))
                    total += ((Polyline)tr.GetObject(id, OpenMode.ForRead)).Length;
            transbd.GetField("acSSet0").SetValue(null, traffic);
            transbd.GetField("acSSet1").SetValue(null, tipping);
            transbd.GetField("TOTLIN").SetValue(null, total);
            using (var f = (Form)Activator.CreateInstance(transbd)) CoreApp.ShowModalDialog(f);
        }

        /// <summary>cxr behind its login: the CAIXAS dialog (disposed here: Mono's finalizer of an undisposed one can crash the host at exit).</summary>
        [CommandMethod("TESTLOGINCXR")]
        public void Caixas()
        {
            using (var f = (Form)Activator.CreateInstance(Melrovan("CAIXAS"))) CoreApp.ShowModalDialog(f);
        }

        /// <summary>Each polyline (layer, colour, vertices, first vertex, second and twentieth, area, XData) and point.</summary>
        [CommandMethod("TESTLOGINLIST")]
        public void List()
        {
            var db = HostApplicationServices.WorkingDatabase;
            string P(Autodesk.AutoCAD.Geometry.Point2d p) => p.X.ToString("0.##", CultureInfo.InvariantCulture) + "," + p.Y.ToString("0.##", CultureInfo.InvariantCulture);
            using (var tr = db.TransactionManager.StartTransaction())
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead))
                {
                    var e = tr.GetObject(id, OpenMode.ForRead);
                    if (e is Polyline pl)
                        Console.WriteLine("PL " + pl.Layer + " c" + pl.ColorIndex + " n" + pl.NumberOfVertices + (pl.Closed ? " closed " : " ") + P(pl.GetPoint2dAt(0))
                            + (pl.NumberOfVertices > 19 ? " " + P(pl.GetPoint2dAt(1)) + " " + P(pl.GetPoint2dAt(19)) : "") + " a" + pl.Area.ToString("0.#", CultureInfo.InvariantCulture)
                            + (pl.XData == null ? "" : " " + string.Join(" ", pl.XData.AsArray().Select(v => v.Value))));
                    else if (e is DBPoint pt) Console.WriteLine("PT c" + pt.ColorIndex + " " + P(new Autodesk.AutoCAD.Geometry.Point2d(pt.Position.X, pt.Position.Y)));
                }
            Console.WriteLine("PDMODE " + db.Pdmode + " " + db.Pdsize);
        }
    }

    // MELROVAN's dialogs TRANSBD (NALOG) and CAIXAS (cxr), behind their login (MelrovanLogisticsTests shows the stop).
    public class MelrovanLoggedInDialogsTests
    {
        // Child: the host as intcad.scr starts it, fed the lines of args[0]; each MELROVAN dialog, in turn, gets the steps
        // of args[1] (dialogs split by ';', steps by ','): name=value sets a box or ticks a check or radio button, a plain
        // name prints the dialog's numbers and labels and clicks that button (after the tick: what it opens gets ticks); other boxes are printed and closed.
        static int Drive_MelrovanLoggedInDialogsHost(string[] args)
        {
            Console.SetIn(new StringReader(File.ReadAllText(args[0])));
            var dialogs = new System.Collections.Generic.Queue<string>(args[1].Split(';'));
            var done = new System.Collections.Generic.HashSet<Form>();
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "PARALELISMO" || !f.Visible || !done.Add(f)) continue;
                    if (f.GetType().Assembly.GetName().Name != "MELROVAN")
                    {
                        Console.WriteLine("BOX: " + (f.Text + " " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f)).Replace("\n", " "));
                        f.Close();
                        continue;
                    }
                    foreach (string step in dialogs.Dequeue().Split(','))
                    {
                        string[] kv = step.Split('=');
                        Control c = f.Controls.Find(kv[0], true)[0];
                        if (c is NumericUpDown n) n.Value = decimal.Parse(kv[1], CultureInfo.InvariantCulture);
                        else if (c is CheckBox k) k.Checked = true;
                        else if (c is RadioButton r) r.Checked = true;
                        else
                        {
                            foreach (Control x in f.Controls.Find("nrPontos", true).Concat(new[] { "lblMLPT", "lblHaPPT", "lblTonPP" }.SelectMany(l => f.Controls.Find(l, true))))
                                Console.WriteLine("DIALOG " + x.Name + ": " + x.Text);
                            f.BeginInvoke((Action)((Button)c).PerformClick);
                        }
                    }
                }
            };
            t.Start();
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        static string Host(string input, string dialogs)
        {
            string home = Child.NewFolder(), bin = AppDomain.CurrentDomain.BaseDirectory;
            Child.SetupHost(home, "003_AGE", "040_MELROVAN");
            File.WriteAllText(Path.Combine(home, "input.txt"), "NETLOAD " + Path.Combine(bin, "Tests.exe") + "\n" + input + "\nTESTLOGINLIST\nQUIT\n");
            var (code, output) = Child.Run(Child.Exe, "MelrovanLoggedInDialogsHost input.txt \"" + dialogs + "\"", home);
            Assert.True(code == 0, output);
            Assert.False(output.Contains("Exception in command"), output);
            return output.Replace("\r", "");
        }

        static string[] Listed(string output, string prefix) => Regex.Matches(output, "^" + prefix + " .*$", RegexOptions.Multiline).Cast<Match>().Select(m => m.Value).ToArray();

        // TRANSBD: the traffic lines' 1600 m (the tipping line, also picked, left out) at 100 t/ha and 15 t a point need 2
        // points of 800 m, 0.12 ha, 12 t; "Posicionar Pontos" walks the lines in order along the tipping line from their
        // nearest vertex (x 50, 100, 300), closing a group once its length reaches the mean (the overshoot carried on),
        // puts each group's point on the tipping line at its length-weighted centre and colours the point and its lines alike.
        [Fact]
        public void TransbdPlacesTippingPointsForEqualLoads()
        {
            string output = Host("PLINE 300,10 300,410\n\nPLINE 100,810 100,10\n\nPLINE 50,10 50,410\n\nPLINE 0,0 400,0\n\nTESTLOGINNALOG\nALL\n\n200,0\nTESTLOGINNALOG\nALL\n\n200,0",
                "nrTCH=100,nrCarga=15,btnCalcular;nrTCH=300,nrCarga=1,btnSair");
            // At 1 t a point the lines would need 73 points: the box shows its most, 30.
            Assert.Contains("DIALOG nrPontos: 30\n", output);
            Assert.Contains("DIALOG nrPontos: 2\nDIALOG lblMLPT: 800.00 metros lineares por ponto.\nDIALOG lblHaPPT: 0.12 hectares por ponto.\nDIALOG lblTonPP: 12.00 toneladas efetivas por ponto.", output);
            Assert.Equal(new[] { "PL 0 c2 n2 300,10 a0", "PL 0 c1 n2 100,810 a0", "PL 0 c1 n2 50,10 a0", "PL 0 c256 n2 0,0 a0" }, Listed(output, "PL"));
            Assert.Equal(new[] { "PT c1 83.33,0", "PT c2 300,0" }, Listed(output, "PT"));
            Assert.Contains("PDMODE 34 3", output);
        }

        // CAIXAS: boxes (half discs, centre first, radius half the box size, on CAIXAS, tagged CXR) along the picked line
        // where it crosses the picked plot, every spacing + half a box from the spacing on, with the strip (3 each side) and
        // road (2 x 2 more) outlines cut by the plot; a box at a picked point facing the second pick; a flipped box moved a
        // radius forward, facing back. The line stays; the dialog is not reopened (its login is refused).
        [Fact]
        public void CaixasDrawsBoxesAlongLinesAtPointsAndFlipsThem()
        {
            string output = Host("PLINE 0,0 100,0 100,60 0,60 C\nPLINE -20,30 120,30\n\nTESTLOGINCXR\n-10,30\n\n50,0\n\n\nTESTLOGINCXR\n200,200\n200,250\n\nTESTLOGINCXR\n200,200\n\n",
                "nrLCaixas=4,nrECaixas=10,nrLCarr=2,nrLFaixa=3,chkCutTal,chkGCarr,btnOK;nrLCaixas=6,rbPontos,btnOK;chkInvert,btnOK");
            string[] lines = Listed(output, "PL");
            Assert.Equal(new[] { "PL 0 c256 n4 closed 0,0 a6000", "PL 0 c256 n2 -20,30 a0" }, lines.Take(2));
            Assert.Equal(new[] { "a600", "a1400" }, lines.Where(l => l.StartsWith("PL 0 c256 n5 closed")).Select(l => l.Split(' ').Last()));
            var boxes = lines.Where(l => l.StartsWith("PL CAIXAS")).ToArray();
            Assert.Equal(new[] { 10, 22, 34, 46, 58, 70, 82, 94 }.Select(x => "PL CAIXAS c256 n39 closed " + x + ",30 " + x + ",28 " + (x + 2) + ",30 a6.3 CXR CXR")
                .Concat(new[] { "PL CAIXAS c256 n39 closed 200,203 197,203 200,200 a14.1 CXR CXR" }), boxes);
            Assert.Equal(3, Regex.Matches(output, "BOX: .*Login").Count);
        }
    }
}
