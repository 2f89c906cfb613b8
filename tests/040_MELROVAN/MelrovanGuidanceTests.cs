using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Xunit;

namespace Tests
{
    /// <summary>Commands the guidance host tests load to make their drawing: the selected entities (if any) go to a layer; the selected
    /// polylines get the thickness given (0.1 the designed lines that the adherence analysis reads, 0.2 the executed ones); the host waits.</summary>
    public class MelrovanGuidanceTestCommands
    {
        [CommandMethod("TESTLAYER")]
        public void Layer()
        {
            var ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            string name = ed.GetString(new Autodesk.AutoCAD.EditorInput.PromptStringOptions("Layer: ") { AllowSpaces = true }).StringResult;
            var sel = ed.GetSelection();
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
                if (!lt.Has(name)) lt.Add(new LayerTableRecord { Name = name });
                if (sel.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK) foreach (ObjectId id in sel.Value.GetObjectIds()) ((Entity)tr.GetObject(id, OpenMode.ForWrite)).Layer = name;
                tr.Commit();
            }
        }

        // The user at the command line for a while: the modeless dialogs get their events.
        [CommandMethod("TESTWAIT")]
        public void Wait()
        {
            for (int i = 0; i < 15; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
        }

        // The selected polylines get constant width 4 (wide passes).
        [CommandMethod("TESTGUIDEWIDTH")]
        public void Width()
        {
            var sel = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.GetSelection();
            using (var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in sel.Value.GetObjectIds()) ((Polyline)tr.GetObject(id, OpenMode.ForWrite)).ConstantWidth = 4;
                tr.Commit();
            }
        }

        // Each polyline's first vertex, lineweight and extended data, a line each (the host's LIST shows neither).
        [CommandMethod("TESTGUIDEWEIGHTS")]
        public void Weights()
        {
            using (var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(HostApplicationServices.WorkingDatabase), OpenMode.ForRead);
                foreach (ObjectId id in ms)
                    if (tr.GetObject(id, OpenMode.ForRead) is Polyline p)
                        Console.WriteLine(FormattableString.Invariant($"WEIGHT {p.GetPoint2dAt(0).X:0},{p.GetPoint2dAt(0).Y:0} {p.LineWeight}") +
                            string.Concat((p.XData?.AsArray() ?? new TypedValue[0]).Select(v => " " + v.Value)));
                tr.Commit();
            }
        }

        [CommandMethod("TESTTHICK")]
        public void Thick()
        {
            var ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            double thickness = ed.GetDouble("Thickness: ").Value;
            var sel = ed.GetSelection();
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in sel.Value.GetObjectIds()) ((Polyline)tr.GetObject(id, OpenMode.ForWrite)).Thickness = thickness;
                tr.Commit();
            }
        }
    }

    // The MELROVAN add-in's planting and guidance layout (offsets, manoeuvres, crossings, trampling, adherence,
    // vinasse lines, comma curves, the simulator).
    public class MelrovanGuidanceTests
    {
        // Child: the host with the add-ins of intcad.scr, fed the lines of input.txt. The dialogs named in args are
        // used as a user would: "DIALOG:control=value;...;button" fills the controls (numbers, texts, ticks, options) and
        // clicks the buttons in that order, once per such argument. Other boxes are printed and closed (the progress window
        // is left alone).
        static int Drive_MelrovanGuidanceHost(string[] args)
        {
            Console.SetIn(new StringReader(File.ReadAllText("input.txt")));
            var steps = args.Select(a => a.Split(new[] { ':' }, 2)).GroupBy(a => a[0]).ToDictionary(g => g.Key, g => new Queue<string[]>(g.Select(a => a[1].Split(';'))));
            var done = new HashSet<Form>();
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (done.Contains(f) || !f.Visible || f.GetType().Name == "PARALELISMO") continue;
                    done.Add(f);
                    if (steps.TryGetValue(f.GetType().Name, out var queue) && queue.Count > 0)
                    {
                        string[] acts = queue.Dequeue();
                        Console.WriteLine("DIALOG: " + f.Text);
                        // Out of the tick, so that the timer answers the boxes that the dialog's work opens.
                        f.BeginInvoke(new Action(() =>
                        {
                            foreach (string act in acts)
                            {
                                string[] kv = act.Split('=');
                                Control c = f.Controls.Find(kv[0], true)[0];
                                if (kv.Length == 1) ((Button)c).PerformClick();
                                else if (c is NumericUpDown n) n.Value = decimal.Parse(kv[1], CultureInfo.InvariantCulture);
                                else if (c is CheckBox k) k.Checked = kv[1] == "1";
                                else if (c is RadioButton r) r.Checked = kv[1] == "1";
                                else c.Text = kv[1];
                            }
                        }));
                        continue;
                    }
                    Console.WriteLine("BOX: " + f.Text + " " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f));
                    f.Close();
                }
            };
            t.Start();
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        internal static string Host(string input, params string[] dialogs) => Host(null, input, dialogs);

        // As above, with files the host finds in its data folder (c:\teltano\agrocad\data): name and text.
        internal static string Host((string name, string text)[] data, string input, params string[] dialogs)
        {
            string home = Child.NewFolder(), bin = AppDomain.CurrentDomain.BaseDirectory;
            Child.SetupHost(home, "003_AGE", "040_MELROVAN");
            string folder = Directory.CreateDirectory(Path.Combine(home, "c:", "teltano", "agrocad", "data")).FullName;
            foreach (var (name, text) in data ?? new (string, string)[0]) File.WriteAllText(Path.Combine(folder, name), text);
            File.WriteAllText(Path.Combine(home, "input.txt"), input.Replace("TESTS.EXE", Path.Combine(bin, "Tests.exe")) + "\nQUIT\n");
            var (code, output) = Child.Run(Child.Exe, "MelrovanGuidanceHost " + string.Join(" ", dialogs.Select(d => "\"" + d + "\"")), home);
            Assert.True(code == 0, output);
            Assert.DoesNotContain("Exception in command", output);
            return output;
        }

        // k967 fits a circle through three points along each curve (chords SEG2 then SEG1, a metre apart): round the
        // right-angle bend the radius is under the least one, so that stretch is drawn red, 3 wide, and its length told;
        // along the straight parts the points give no circle (circum refuses them) and nothing is drawn.
        [Fact]
        public void TranshipmentMarksTheBendTighterThanTheRadius()
        {
            string output = Host("PLINE\n0,0\n50,0\n50,50\n\nk967\nALL\n\nLIST\n", "TRANSBORDO:nrSeg1=5;nrSeg2=5;nrRaioMin=15;btnOK");
            Assert.Contains("DIALOG: Pisoteio do transbordo", output);
            Assert.Contains("BOX: PISOTEIO DO TRANSBORDO Comprimento Total do Pisoteio:", output);
            Assert.Contains("BOX: PISOTEIO DO TRANSBORDO Comprimento Total do Pisoteio: 7.00 metros.", output);
            string red = Listed(output).Single(p => p.Contains("Color: 255,0,0"));
            Assert.Contains("at point  X=   47.0000  Y=    0.0000", red);
            Assert.Contains("at point  X=   50.0000  Y=    3.0000", red);
        }

        // k166ru2433 marks where lines of different layers cross, coloured by the angle class ticked in its dialog (a
        // right angle: over 80 degrees, ACI 12); lines of one layer count only when the dialog says so.
        [Fact]
        public void CrossingsAreMarkedByTheirAngleClass()
        {
            const string drawing = "NETLOAD TESTS.EXE\nPLINE\n0,0\n100,0\n\nPLINE\n50,-50\n50,50\n\nPLINE\n20,-50\n20,50\n\nTESTLAYER\nB\n50,20\n\n";
            string output = Host(drawing + "k166ru2433\nALL\n\n200,0\nLIST\n", "CROSSING:btnOK");
            string[] points = Listed(output, "POINT  Layer").Where(p => p.Contains("Color: 12")).ToArray();
            Assert.Single(points);
            Assert.Contains("X=   50.0000  Y=    0.0000", points[0]);
            output = Host(drawing + "k166ru2433\nALL\n\n200,0\nLIST\n", "CROSSING:chkMsmLay=1;btnOK");
            Assert.Equal(2, Listed(output, "POINT  Layer").Count(p => p.Contains("Color: 12")));
        }

        // K51N4464 joins the planting curves whose ends lie within the gap and in line (VINHACA dialog) into one line of
        // the layer VINHACA, green as its length lies between the least and the largest.
        [Fact]
        public void VinasseLinesJoinCurvesInLine()
        {
            string output = Host("NETLOAD TESTS.EXE\n(setq NOM_LAY_PLANTIO \"0\" NOM_LAY_MATACAO \"M\")\nPLINE\n0,0\n100,0\n\nPLINE\n110,0\n200,0\n\nK51N4464\nALL\n\nTESTWAIT\nLIST\n",
                "VINHACA:nrMaxDis=30;nrMinAng=150;nrMaxLen=1000;nrMinLen=100;btnOK");
            string joined = Listed(output).Single(p => p.Contains("Layer: \"VINHACA\""));
            Assert.Contains("length  200.0000", joined);
            // Three curves in a row and one apart: one line through the three and the one apart, each drawn once.
            output = Host("NETLOAD TESTS.EXE\n(setq NOM_LAY_PLANTIO \"0\" NOM_LAY_MATACAO \"M\")\nPLINE\n0,0\n100,0\n\nPLINE\n110,0\n200,0\n\nPLINE\n210,0\n300,0\n\n" +
                "PLINE\n0,500\n100,500\n\nK51N4464\nALL\n\nTESTWAIT\nLIST\n", "VINHACA:nrMaxDis=30;nrMinAng=150;nrMaxLen=1000;nrMinLen=100;btnOK");
            Assert.Equal(new[] { "300.0000", "100.0000" }, Listed(output).Where(p => p.Contains("Layer: \"VINHACA\"")).Select(p => Regex.Match(p, @"length\s+(\S+)").Groups[1].Value));
        }

        // COLPV colours red the polylines reached from the picked one through neighbours 1.5 apart; a far one stays.
        [Fact]
        public void ParallelNeighboursAreColoured()
        {
            string output = Host("PLINE\n0,0\n100,0\n\nPLINE\n0,1.5\n100,1.5\n\nPLINE\n0,3\n100,3\n\nPLINE\n0,50\n100,50\n\nCOLPV\n50,0\n\nLIST\n", "COLPV:btnOK");
            string[] lines = Listed(output);
            Assert.Equal(4, lines.Length);
            Assert.Equal(3, lines.Count(p => p.Contains("Color: 1")));
            Assert.DoesNotContain("Color: 1", lines[3]);
        }

        // k0754r14531 lays, from the curve towards the clicked side, the dialog's rows of lines (3 lines 2 apart, repeated:
        // 19 up to the click 40 away) on their layer, each clipped to the selected plot.
        [Fact]
        public void VariableOffsetFillsThePlotUpToTheClick()
        {
            string output = Host("(setq NOM_LAY_PLANTIO \"0\" NOM_LAY_COLHEITA \"C\")\nPLINE\n0,0\n100,0\n100,100\n0,100\nC\nPLINE\n0,10\n100,10\n\n" +
                "k0754r14531\n50,100\n\n50,10\n50,50\nLIST\n", "OFFSET_VARIAVEL:cbLayer=LIN;nrQtd=3;nrEsp=2;chkRepetir=1;btnAdicionar;btnOK");
            string[] lines = Listed(output).Where(p => p.Contains("Layer: \"LIN\"")).ToArray();
            Assert.All(lines, p => Assert.Contains("length  100.0000", p));
            Assert.Equal(Enumerable.Range(6, 19).Select(k => 2 * k), lines.Select(p => (int)Y(p)));
        }

        // k51961145 (VIRGULAS) hands the comma's measures to the Lisp side as its variables and calls (vi2) there.
        [Fact]
        public void CommaMeasuresGoToTheLispSide()
        {
            string output = Host("k51961145\n(setq X RAIO Y DEC)\n", "VIRGULAS:nrRaio=12;nrDeclividade=3;btnPontos");
            Assert.Contains("(vi2)", output);
            Assert.Contains("Command: (setq X RAIO Y DEC)\n3", output);
        }

        // k46373 (ADERENCIA) measures, every step along the designed lines (thickness 0.1), the executed line (thickness 0.2,
        // on the same layer: only the thickness tells them apart) across them: within the largest deviation (0.2 off) it
        // adheres, beyond it (1 off) but within reach it does not; the ends, where the executed line stops, find none. A second
        // executed line across each, farther off (1 and 2) and drawn later, leaves the mean deviations those of the nearest
        // (0.2, 1). The shares go to the Lisp side, which draws the legend.
        [Fact]
        public void AdherenceSharesTheStationsByDeviation()
        {
            string output = Host("NETLOAD TESTS.EXE\nPLINE\n0,0\n100,0\n\nPLINE\n0,50\n100,50\n\nTESTTHICK\n0.1\nALL\n\n" +
                "PLINE\n0,0.2\n100,0.2\n\nPLINE\n0,51\n100,51\n\nPLINE\n0,-1\n100,-1\n\nPLINE\n0,48\n100,48\n\nTESTTHICK\n0.2\n50,0.2\n50,51\n50,-1\n50,48\n\nTESTLAYER\nL\nALL\n\nk46373\n(setq A PCT_AC)\n(setq B PCT_IN)\n(setq C TOT_AMO)\n(setq D DSV_AC)\n(setq E DSV_IN)\n",
                "ADERENCIA:cbLayPro=L;cbLayExe=L;nrAlcance=3;nrDesvio=0.3;nrPasso=10;btnOK");
            Assert.Contains("Command: (LEGENDA_ADERE)", output);
            Assert.Contains("Command: (setq A PCT_AC)\n45.45", output);
            Assert.Contains("Command: (setq B PCT_IN)\n45.45", output);
            Assert.Contains("Command: (setq C TOT_AMO)\n22", output);
            Assert.Contains("Command: (setq D DSV_AC)\n0.2\n", output);
            Assert.Contains("Command: (setq E DSV_IN)\n1\n", output);
        }

        // Child: the simulator as the SIM command leaves it behind its login (the drawing's one TIN surface picked, the
        // guidelines' layer made), in a drawing of a 100 x 100 field on a surface rising 2 % to the east, a line inside
        // it. The user picks the field's boundary (btnSelBnd on the scenarios tab, which reopens the window), sets
        // the spacing to 10, ticks the longitudinal slope and keeps the parameters as the default (btnPadrao), then lays
        // arbitrary lines from that line (btnArb). Boxes are printed and closed.
        static int Drive_MelrovanSimulator(string[] args)
        {
            AGK_Translation_Loader.I18n.Load();
            // The engine's layers, which AGE's options give in the host.
            AGE.AGENGINE.LAY_COVERED = "COBERTURA";
            AGE.AGENGINE.LAY_GUIDELINES = "LINHAS";
            Console.SetIn(new StringReader("ALL\n\nALL\n\n\n"));
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Add("");
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
                var field = new Polyline { Closed = true };
                foreach (var (x, y) in new[] { (0, 0), (100, 0), (100, 100), (0, 100) }) field.AddVertexAt(field.NumberOfVertices, new Point2d(x, y), 0, 0, 0);
                ms.AppendEntity(field);
                tr.AddNewlyCreatedDBObject(field, true);
                ((LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite)).Add(new LayerTableRecord { Name = "LINHAS" });
                var line = new Polyline();
                foreach (var (x, y) in new[] { (20, 50), (80, 50) }) line.AddVertexAt(line.NumberOfVertices, new Point2d(x, y), 0, 0, 0);
                ms.AppendEntity(line);
                tr.AddNewlyCreatedDBObject(line, true);
                var tin = (TinSurface)TinSurface.Create("TERRENO", CivilApplication.ActiveDocument.Styles.SurfaceStyles[0]).GetObject(OpenMode.ForWrite);
                var pts = new Point3dCollection();
                for (int x = -20; x <= 120; x += 20) for (int y = -20; y <= 120; y += 20) pts.Add(new Point3d(x, y, 100 + 0.02 * x));
                tin.AddVertices(pts);
                tr.Commit();
            }
            Type simulador = Assembly.LoadFrom(args[0]).GetType("MELROVAN.SIMULN");
            simulador.GetField("SFID", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, CivilApplication.ActiveDocument.GetSurfaceIds()[0]);
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType() != simulador).ToList())
                {
                    Console.WriteLine("BOX: " + f.Text + " " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f));
                    f.Close();
                }
            };
            t.Start();
            var sim = (Form)Activator.CreateInstance(simulador);
            sim.Show();
            // With a second argument, one other step instead: a scenario (one guide) restored whose boundary is no longer in
            // the drawing, or, once the field is picked, the border curves picked at x 30 and 70 (contours, sampled every 10),
            // then rebuilt without new picks.
            if (args.Length > 1 && args[1] == "restore")
            {
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    ((LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite)).Add(new LayerTableRecord { Name = "AGK-C1", Description = "ARBITRARIAS;1;10;0;50;50;FFFF" });
                    ((RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForWrite)).Add(new RegAppTableRecord { Name = "AGKCENARIO" });
                    var guide = new Polyline { Layer = "AGK-C1" };
                    foreach (var (x, y) in new[] { (20, 40), (80, 40) }) guide.AddVertexAt(guide.NumberOfVertices, new Point2d(x, y), 0, 0, 0);
                    guide.XData = new ResultBuffer(new TypedValue(1001, "AGKCENARIO"), new TypedValue(1000, "SVID1#0"));
                    ((BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite)).AppendEntity(guide);
                    tr.AddNewlyCreatedDBObject(guide, true);
                    tr.Commit();
                }
                simulador.GetMethod("RestauraCenario").Invoke(sim, new object[] { "AGK-C1" });
                using (var tr = db.TransactionManager.StartTransaction())
                    Console.WriteLine("RESTORED: " + ((BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead)).Count(id => ((Entity)tr.GetObject(id, OpenMode.ForRead)).Layer == "0"
                        && ((Entity)tr.GetObject(id, OpenMode.ForRead)).ColorIndex == 8));
                return 0;
            }
            Control Find(Form f, string name) => f.Controls.Find(name, true)[0];
            Console.WriteLine("FIELD GROUP ENABLED: " + Find(sim, "grpParalelas").Enabled);
            ((TabControl)Find(sim, "tabSimulador")).SelectedIndex = 1;
            ((Button)Find(sim, "btnSelBnd")).PerformClick();
            Form sim2 = Application.OpenForms.Cast<Form>().Single(f => f.GetType() == simulador);
            Console.WriteLine("FIELD GROUP ENABLED: " + Find(sim2, "grpParalelas").Enabled);
            if (args.Length > 1 && args[1] == "curves")
            {
                Console.SetIn(new StringReader("30,50\n70,50\n"));
                simulador.GetField("ESPAMO", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 10.0); // the sampling step
                foreach (bool change in new[] { true, false })
                {
                    var curves = (List<ObjectId>)simulador.GetMethod("SelectCurves").Invoke(sim2, new object[] { change });
                    using (var tr = db.TransactionManager.StartTransaction())
                        Console.WriteLine("CURVES " + string.Join(" ", curves.Select(id => ((Curve)tr.GetObject(id, OpenMode.ForRead)).StartPoint.X.ToString("0", CultureInfo.InvariantCulture))));
                }
                return 0;
            }
            ((NumericUpDown)Find(sim2, "nrEntre")).Value = 10;
            ((CheckBox)Find(sim2, "chkLong")).Checked = true;
            ((Button)Find(sim2, "btnPadrao")).PerformClick();
            // The line picked, no strip: its guide meets no edge of the field, so no lines are laid.
            ((Button)Find(sim2, "btnArb")).PerformClick();
            using (var tr = db.TransactionManager.StartTransaction())
                Console.WriteLine("GUIDES: " + ((BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead)).Count(id => ((Entity)tr.GetObject(id, OpenMode.ForRead)).Layer == "LINHAS"));
            return 0;
        }

        // Runs Drive_MelrovanSimulator in a child with the built MELROVAN.dll and, if given, its other step.
        static (int, string) RunSimulator(string home, string step = "")
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
            return Child.Run(Child.Exe, "MelrovanSimulator \"" + Path.Combine(root, "040_MELROVAN", "bin", "Debug", "MELROVAN.dll") + "\" " + step, home);
        }

        // The simulator (SIM, behind its login): its groups wait for the field's boundary, which the scenarios tab picks;
        // the parameters typed are kept as the default parameter file, in the order its window reads them back.
        [Fact]
        public void SimulatorTakesTheFieldAndKeepsItsParameters()
        {
            string home = Child.NewFolder();
            string config = Directory.CreateDirectory(Path.Combine(home, "c:", "teltano", "agrocad", "config", "SIM")).FullName;
            var (code, output) = RunSimulator(home);
            Assert.True(code == 0, output);
            Assert.Contains("FIELD GROUP ENABLED: False", output);
            Assert.Contains("FIELD GROUP ENABLED: True", output);
            string[] saved = File.ReadAllText(Path.Combine(config, "DEFAULT.SIM")).Split(';');
            Assert.Equal(13, saved.Length);
            Assert.Equal("10.0000", saved[0]);
            Assert.Equal("1", saved[6]);
            // The guide drawn for a picked line that meets no edge of the field stays.
            Assert.Contains("GUIDES: 1", output);
        }

        // The simulator's border curves, picked and then rebuilt without new picks: each is rebuilt from its own pick.
        [Fact]
        public void SimulatorRebuildsEachBorderCurveFromItsPick()
        {
            var (code, output) = RunSimulator(Child.NewFolder(), "curves");
            Assert.True(code == 0, output);
            Assert.Contains("CURVES 30 70\nCURVES 30 70\n", output);
        }

        // A scenario whose boundary is no longer in the drawing is restored without it: its guide comes back.
        [Fact]
        public void SimulatorRestoresAScenarioWithoutItsBoundary()
        {
            var (code, output) = RunSimulator(Child.NewFolder(), "restore");
            Assert.True(code == 0, output);
            Assert.Contains("RESTORED: 1", output);
        }

        // SIM and NAL first ask for the login, which is refused: the simulator does not open, NAL selects nothing;
        // k1061571c4 stops at its access code when the code typed is not its own; so does ZLOC's automatic mode.
        [Fact]
        public void GuardedCommandsStopAtTheLoginOrTheAccessCode()
        {
            string output = Host("SIM\nNAL\nk1061571c4\nnada\nNETLOAD TESTS.EXE\nPLINE\n0,0\n100,0\n\nPLINE\n0,10\n100,10\n\nPLINE\n0,20\n100,20\n\n" +
                "ZLOC\nTESTWAIT\nZLOC\nTESTWAIT\n0,0\n0,10\n0,20\n\nTESTWAIT\nTESTGUIDEWEIGHTS\n", "ZLOC:btnSel", "ZLOC:rbManual=1;nrStep=2;btnSel");
            string sim = output.Substring(output.IndexOf("Command: SIM"), output.IndexOf("Command: NAL") - output.IndexOf("Command: SIM"));
            Assert.Contains("Login failed", sim);
            Assert.DoesNotContain("Simulador", output);
            string nal = output.Substring(output.IndexOf("Command: NAL"), output.IndexOf("Command: k1061571c4") - output.IndexOf("Command: NAL"));
            Assert.Contains("Login failed", nal);
            Assert.DoesNotContain("Select objects", nal);
            int k = output.IndexOf("Command: k1061571c4");
            string code = output.Substring(k, output.IndexOf("Command: NETLOAD", k) - k);
            Assert.Contains("Access Nr:  nada", code);
            Assert.DoesNotContain("Type:", code);
            // ZLOC's automatic references stop at the login; its manual ones weight every second picked line.
            Assert.Contains("BOX: Login Login failed", output.Substring(output.IndexOf("Command: ZLOC")));
            Assert.Equal(new[] { "WEIGHT 0,0 LineWeight050", "WEIGHT 0,10 ByLineWeightDefault", "WEIGHT 0,20 LineWeight050" }, Regex.Matches(output, "WEIGHT .*").Cast<Match>().Select(m => m.Value));
        }

        // k31399 fills the outline between two guides (CAN_EIXOS apart; the narrowest gap lies past the first one's end): the first guide's rows up to half the narrowest gap,
        // the second's beyond them; the outline goes. k07753751 lays rows both ways from the guide crossing the outline,
        // every PULAORI-th heavier, its prompts telling the spacing. k0513 makes square-ended tracks LAR wide at each spacing
        // from the lines, GAP inside the outline they cross; k076037 offsets the planting line every 3 across the plot (rows
        // extended to its sides); k6662
        // offsets the outline inwards.
        [Fact]
        public void PlantingRowsFillTheOutlines()
        {
            string output = Host("NETLOAD TESTS.EXE\nTESTLAYER\nPLANTIO\n\nTESTLAYER\nTRACKS\n\n(setq CAN_EIXOS 10 NOM_LAY_PLANTIO \"plantio\" PULAORI 2 LAR 3 GAP 1)\n" +
                "PLINE\n0,0\n100,0\n100,60\n0,60\nC\nPLINE\n-10,-3\n50,-3\n90,-3\n\nPLINE\n0,65\n100,64\n\nk31399\n100,30\n\n-10,-3\n0,65\n\n" +
                "PLINE\n1000,0\n1100,0\n1100,95\n1000,95\nC\nPLINE\n990,47\n1110,47\n\nk07753751\n1100,30\n\n990,47\n\n*Cancel*\n*Cancel*\n" +
                "PLINE\n0,1000\n100,1000\n100,1100\n0,1100\nC\nPLINE\n-10,1050\n110,1050\n\nPLINE\n-10,1020\n110,1020\n\nk0513\n100,1030\n-10,1050\n-10,1020\n\n5\n" +
                "PLINE\n1000,1000\n1100,1000\n1100,1100\n1000,1100\nC\nPLINE\n990,1050\n1110,1050\n\nk076037\n1100,1030\n\n990,1050\n\n" +
                "PLINE\n-1000,1000\n-950,1000\n-950,1100\n-1000,1100\nC\nPLINE\n-990,1050\n-960,1050\n\nk076037\n-950,1030\n\n-990,1050\n\n" +
                "PLINE\n2000,0\n2100,0\n2100,100\n2000,100\nC\nk6662\n2100,50\n\n4\n3\nTESTGUIDEWEIGHTS\nLIST\n");
            string[] lw = Listed(output), rows = lw.Where(p => p.Contains("Layer: \"plantio\"")).ToArray();
            Assert.DoesNotContain(lw, p => p.Contains("area   6000.0000"));
            Assert.Equal(new[] { 7, 17, 27, 54, 44, 34 }, rows.Where(p => X(p) <= 100).Select(p => (int)Math.Round(Y(p))));
            Assert.Equal(new[] { 7, 17, 27, 37, 47, 57, 67, 77, 87 }, rows.Where(p => X(p) >= 1000).Select(p => (int)Y(p)).OrderBy(y => y));
            Assert.Equal(4, Regex.Matches(output, @"WEIGHT 1,10\d\d\.?\d* \w+ AGKTRACKS TRACKS AGKDATA 0#S#-501#TRACKS\n").Count);
            Assert.Contains("\nEspaçamento entre linhas atual: 10.00\nSelecione os contornos fechados (Enter para mudar o espaçamento): ", output);
            Assert.Equal(new[] { 7, 27, 47, 67, 87 }, Regex.Matches(output, @"WEIGHT 1[01]00,(\d+) LineWeight050").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).OrderBy(y => y));
            string[] tracks = lw.Where(p => p.Contains("Layer: \"TRACKS\"")).ToArray();
            Assert.Equal(4, tracks.Count(p => p.Contains("area   294.0000") && X(p) == 1));
            Assert.Equal(new[] { 1013.5, 1023.5, 1043.5, 1053.5 }, tracks.Select(Y).OrderBy(y => y));
            var offsets = Listed(output, "POLYLINE  Layer").Where(p => p.Contains("Layer: \"PLANTIO\"") && p.Contains("length  100.0000")).Select(Y);
            Assert.Equal(Enumerable.Range(0, 33).Where(k => k != 16).Select(k => 1002.0 + 3 * k), offsets.OrderBy(y => y));
            // A planting line shorter than its plot: the rows reach the plot's sides.
            Assert.Equal(32, Listed(output, "POLYLINE  Layer").Count(p => p.Contains("Layer: \"PLANTIO\"") && p.Contains("length  50.0000")));
            Assert.Equal(new[] { "10000.0000", "9216.0000", "7744.0000", "6400.0000" }, lw.Where(p => X(p) >= 2000).Select(p => Regex.Match(p, @"area\s+(\S+)").Groups[1].Value));
        }

        // mam (MANOBRAS) chains the picked cuts from the clicked start, each from its nearer end; k70342 copies passes to the
        // manoeuvre layer; k9933 rebuilds the broken row between two neighbours in one polyline on its layer; k94635 closes
        // neighbours within reach, not touching the short stub, into one pass pair; k60545a puts points every ESP along
        // the lines from the clicked side, every second line VDES in; k1N59 turns a wide pass across its middle; mnb joins
        // two passes by a turn of its radius.
        [Fact]
        public void ManoeuvresJoinCopyAndTurnThePasses()
        {
            string output = Host("PLINE\n4000,0\n4100,0\n\nPLINE\n4000,10\n4100,10\n\nmnb\n4050,0\n4050,10\n\n5\n4000,0\n" +
                "NETLOAD TESTS.EXE\nTESTLAYER\nMAN\n\nTESTLAYER\nAGROCAD PLL\n\n(setq NOM_LAY_MANOBRAS \"man\" VDES 5 ESP 10)\n" +
                "PLINE\n0,0\n100,0\n\nPLINE\n0,10\n100,10\n\nmam\n0,0\n0,10\n\n0,0\nPLINE\n0,700\n100,700\n\nk70342\n0,700\n\n" +
                "PLINE\n0,1000\n100,1000\n\nPLINE\n0,1010\n100,1010\n\nPLINE\n0,1005\n40,1005\n\nPLINE\n60,1005\n100,1005\n\nTESTLAYER\nMEIO\n20,1005\n80,1005\n\nk9933\n0,1000\n0,1010\n\n" +
                "PLINE\n1000,0\n1050,0\n1100,0\n\nPLINE\n1000,3\n1050,3\n1100,3\n\nk94635\n1050,0\n1050,3\n\n1\n5\n" +
                "PLINE\n2000,0\n2100,0\n\nPLINE\n2100,10\n2000,10\n\nk60545a\n2000,0\n2100,10\n\n2000,0\n(setq ESP 0)\nk60545a\n2000,0\n2100,10\n\n2000,0\n(setq ESP 10)\n" +
                "PLINE\n3000,0\n3010,0\n\nPLINE\n3000,50\n3010,50\n\nTESTLAYER\nAGROCAD PLL\n3005,0\n\nTESTGUIDEWIDTH\n3005,0\n3005,50\n\nk1N59\n3005,0\n3005,50\n\nLIST\n", "MANOBRAS:btnDesenhar");
            string path = Listed(output, "POLYLINE  Layer").Single();
            Assert.Contains("length  210.0000", path);
            Assert.Equal(new[] { "0,0", "100,0", "100,10", "0,10" }, Points(path));
            string[] lw = Listed(output);
            Assert.Contains(lw, p => p.Contains("Layer: \"MAN\"") && Y(p) == 700);
            string row = lw.Single(p => p.Contains("Layer: \"MEIO\""));
            Assert.Equal(("100,1005", "0,1005"), (Points(row).First(), Points(row).Last()));
            Assert.Equal(new[] { "1000,0", "1050,0", "1100,0", "1100,3", "1050,3", "1000,3" }, Points(lw.Single(p => p.Contains("Closed") && p.Contains("area   300.0000"))));
            var points = Listed(output, "POINT  Layer").Select(p => Points(p).Single()).ToArray();
            Assert.Equal(Enumerable.Range(0, 11).Select(k => (2000 + 10 * k) + ",0").Concat(Enumerable.Range(0, 10).Select(k => (2005 + 10 * k) + ",10")), points);
            string[] turned = lw.Where(p => p.Contains("Layer: \"AGROCAD PLL\"")).ToArray();
            Assert.Equal(2, turned.Length);
            Assert.All(turned, p => Assert.Equal(new[] { "3005,2", "3005,-2" }, Points(p)));
            // mnb: the first pass, a half circle of radius 5 and the second pass back.
            Assert.Contains(lw, p => p.Contains("length  215.6434") && Points(p).Last() == "4000,10");
            // A spacing of 0 puts no point; a wide pass off the layer AGROCAD PLL stays.
            Assert.Contains(lw, p => p.Contains("Layer: \"0\"") && Points(p).SequenceEqual(new[] { "3000,50", "3010,50" }));
        }

        // k70342 with no manoeuvre layer named (NOM_LAY_MANOBRAS unset) says so in a box and copies nothing.
        [Fact]
        public void ManoeuvreCopyWithoutItsLayerSaysSo()
        {
            string output = Host("PLINE\n0,700\n100,700\n\nk70342\n0,700\n\nLIST\n");
            Assert.Contains("BOX:  Object reference not set", output);
            Assert.Single(Listed(output));
        }

        // agkespmin ties each stake (every 10) to the neighbour within reach (agkpllism.txt); xcarr draws the road axis
        // midway between two plots; k736 stakes a line every 25 from the clicked end; agkdesvp ties the samples where the
        // second line is 2 or more away; cflu colours segments by the lines sharing their vertices; k6512 draws the
        // coverages' centre line; LLLI links points no farther than 20 apart; k791311n clips a line to the outline.
        [Fact]
        public void StakesTiesAndAxesAlongThePasses()
        {
            string output = Host(new[] { ("agkpllism.txt", "5;4;10;20;1\n") }, "NETLOAD TESTS.EXE\nTESTLAYER\nAXS COVERAGES\n\nTESTLAYER\nTEMP\n\n" +
                "PLINE\n0,0\n50,0\n100,0\n\nPLINE\n0,3\n50,3\n100,3\n\nagkespmin\n50,0\n50,3\n\n" +
                "PLINE\n1000,0\n1100,0\n1100,100\n1000,100\nC\nPLINE\n1106,0\n1206,0\n1206,100\n1106,100\nC\nxcarr\n1000,50\n1206,50\n\n" +
                "PLINE\n0,1000\n100,1000\n\nk736\n50,1000\n\n25\n4\n100,1000\n" +
                "PLINE\n1000,1000\n1100,1000\n\nPLINE\n1000,1001\n1100,1005\n\nagkdesvp\n1050,1000\n1000,1001\n\n2\n10\n" +
                "PLINE\n2010,10\n2020,10\n2030,10\n\nPLINE\n2020,10\n2020,20\n\ncflu\n2030,10\n2020,20\n\n" +
                "PLINE\n3000,0\n3100,0\n3100,10\n3000,10\nC\nPLINE\n3100,0\n3200,0\n3200,10\n3100,10\nC\nk6512\n3000,5\n3200,5\n\n" +
                "POINT\n4000,0\nPOINT\n4005,0\nPOINT\n4010,0\nPOINT\n4050,0\nPOINT\n4055,0\nLLLI\n4000,0\n4005,0\n4010,0\n4050,0\n4055,0\n\n20\n" +
                "PLINE\n5000,0\n5100,0\n5100,100\n5000,100\nC\nPLINE\n4990,50\n5110,50\n\nk791311n\n5100,30\n\n4990,50\n\nLIST\n");
            string[] lw = Listed(output);
            string[] Coloured(string rgb, int x0, int x1) => lw.Where(p => p.Contains("Color: " + rgb) && X(p) >= x0 && X(p) <= x1).ToArray();
            Assert.Equal(Enumerable.Range(1, 10).Select(k => new[] { 10 * k + ",0", 10 * k + ",3" }), Coloured("255,0,0", 0, 100).Select(Points));
            Assert.All(Points(Coloured("255,255,0", 1000, 1206).Single()), p => Assert.StartsWith("1103,", p));
            Assert.Equal(new[] { 75, 50, 25, 0 }, Coloured("0,255,0", 0, 100).Select(p => (int)X(p)));
            Assert.Equal(new[] { 1030, 1040, 1050, 1060, 1070, 1080, 1090, 1100 }, Coloured("255,0,0", 1000, 1100).Select(p => (int)X(p)));
            Assert.Equal(new[] { "2010,10", "2020,10" }, Points(Coloured("0,255,0", 2000, 2100).Single()));
            Assert.Equal(new[] { "2020,10|2030,10", "2020,10|2020,20" }, Coloured("0,0,255", 2000, 2100).Select(p => string.Join("|", Points(p))));
            Assert.Equal(new[] { "3000,5", "3100,5", "3100,5", "3200,5" }, Points(lw.Single(p => p.Contains("Layer: \"AXS COVERAGES\""))));
            Assert.Equal(new[] { "4000,0|4005,0|4010,0", "4050,0|4055,0" }, lw.Where(p => X(p) >= 4000 && X(p) < 4990).Select(p => string.Join("|", Points(p))));
            Assert.Equal(new[] { "5000,50", "5100,50" }, Points(lw.Single(p => !p.Contains("Closed") && X(p) >= 4990)));
        }

        // The entities after the last LIST, one string each.
        static string[] Listed(string output, string kind = "LWPOLYLINE") =>
            Regex.Split(output.Substring(output.LastIndexOf("Command: LIST")), @"\n(?=\s+[A-Z]+\s+Layer: )").Skip(1).Where(p => p.TrimStart().StartsWith(kind)).ToArray();

        // The points of a listed entity ("x,y", rounded to 0.01).
        static string[] Points(string listed) => Regex.Matches(listed, @"X=\s*(-?[\d.]+)\s+Y=\s*(-?[\d.]+)").Cast<Match>()
            .Select(m => string.Join(",", new[] { 1, 2 }.Select(g => Math.Round(double.Parse(m.Groups[g].Value, CultureInfo.InvariantCulture), 2).ToString(CultureInfo.InvariantCulture)))).ToArray();

        // The first point of a listed entity.
        static double X(string listed) => double.Parse(Regex.Match(listed, @"X=\s*(-?[\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
        static double Y(string listed) => double.Parse(Regex.Match(listed, @"Y=\s*(-?[\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
    }
}
