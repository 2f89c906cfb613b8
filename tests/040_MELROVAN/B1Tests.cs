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
    /// <summary>Commands the B1 host tests load to make their drawing: the selected entities go to a layer; the selected
    /// polylines get thickness 0.1 (the designed lines that the adherence analysis reads); the host waits.</summary>
    public class MelB1TestCommands
    {
        [CommandMethod("TESTLAYER")]
        public void Layer()
        {
            var ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            string name = ed.GetString("Layer: ").StringResult;
            var sel = ed.GetSelection();
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
                if (!lt.Has(name)) lt.Add(new LayerTableRecord { Name = name });
                foreach (ObjectId id in sel.Value.GetObjectIds()) ((Entity)tr.GetObject(id, OpenMode.ForWrite)).Layer = name;
                tr.Commit();
            }
        }

        // The user at the command line for a while: the modeless dialogs get their events.
        [CommandMethod("TESTWAIT")]
        public void Wait()
        {
            for (int i = 0; i < 15; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
        }

        [CommandMethod("TESTTHICK")]
        public void Thick()
        {
            var ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            var sel = ed.GetSelection();
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in sel.Value.GetObjectIds()) ((Polyline)tr.GetObject(id, OpenMode.ForWrite)).Thickness = 0.1;
                tr.Commit();
            }
        }
    }

    // Batch B1 of the MELROVAN add-in: planting and guidance layout (offsets, manoeuvres, crossings, trampling, adherence,
    // vinasse lines, comma curves, the simulator).
    public class MelB1Tests
    {
        // Child: the host with the add-ins of intcad.scr, fed the lines of input.txt. The B1 dialogs named in args are
        // used as a user would: "DIALOG:control=value;...;button" fills the controls (numbers, texts, ticks) and clicks
        // the buttons in that order. Other boxes are printed and closed (the progress window is left alone).
        static int Drive_MelB1Host(string[] args)
        {
            Console.SetIn(new StringReader(File.ReadAllText("input.txt")));
            var steps = args.Select(a => a.Split(new[] { ':' }, 2)).ToDictionary(a => a[0], a => a[1].Split(';'));
            var done = new HashSet<Form>();
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (done.Contains(f) || !f.Visible || f.GetType().Name == "PARALELISMO") continue;
                    done.Add(f);
                    if (steps.TryGetValue(f.GetType().Name, out string[] acts))
                    {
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

        internal static string Host(string input, params string[] dialogs)
        {
            string home = Child.NewFolder(), bin = AppDomain.CurrentDomain.BaseDirectory;
            string root = Path.GetFullPath(Path.Combine(bin, "..", "..", ".."));
            var (setup, installed) = Child.Run(Path.Combine(bin, "acad.exe"), "/setup \"" + Path.Combine(root, "015_IntCAD", "intcad.scr") + "\" \"" +
                Path.Combine(root, "003_AGE", "bin", "Debug") + "\" \"" + Path.Combine(root, "040_MELROVAN", "bin", "Debug") + "\"", home);
            Assert.True(setup == 0, installed);
            Directory.CreateDirectory(Path.Combine(home, "c:", "teltano", "agrocad", "data"));
            File.WriteAllText(Path.Combine(home, "input.txt"), input.Replace("TESTS.EXE", Path.Combine(bin, "Tests.exe")) + "\nQUIT\n");
            var (code, output) = Child.Run(Child.Exe, "MelB1Host " + string.Join(" ", dialogs.Select(d => "\"" + d + "\"")), home);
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
            Assert.Equal(19, lines.Length);
            Assert.All(lines, p => Assert.Contains("length  100.0000", p));
        }

        // k51961145 (VIRGULAS) hands the comma's measures to the Lisp side as its variables and calls (vi2) there.
        [Fact]
        public void CommaMeasuresGoToTheLispSide()
        {
            string output = Host("k51961145\n(setq X RAIO Y DEC)\n", "VIRGULAS:nrRaio=12;nrDeclividade=3;btnPontos");
            Assert.Contains("(vi2)", output);
            Assert.Contains("Command: (setq X RAIO Y DEC)\n3", output);
        }

        // k46373 (ADERENCIA) measures, every step along the designed lines (thickness 0.1 on the designed layer), the
        // executed line across them: within the largest deviation (0.2 off) it adheres, beyond it (1 off) but within
        // reach it does not; the ends, where the executed line stops, find none. The shares go to the Lisp side, which
        // draws the legend.
        [Fact]
        public void AdherenceSharesTheStationsByDeviation()
        {
            string output = Host("NETLOAD TESTS.EXE\nPLINE\n0,0\n100,0\n\nPLINE\n0,50\n100,50\n\nTESTTHICK\nALL\n\nTESTLAYER\nPRO\nALL\n\n" +
                "PLINE\n0,0.2\n100,0.2\n\nPLINE\n0,51\n100,51\n\nTESTLAYER\nEXE\n50,0.2\n50,51\n\nk46373\n(setq A PCT_AC)\n(setq B PCT_IN)\n(setq C TOT_AMO)\n",
                "ADERENCIA:cbLayPro=PRO;cbLayExe=EXE;nrAlcance=3;nrDesvio=0.3;nrPasso=10;btnOK");
            Assert.Contains("Command: (LEGENDA_ADERE)", output);
            Assert.Contains("Command: (setq A PCT_AC)\n45.45", output);
            Assert.Contains("Command: (setq B PCT_IN)\n45.45", output);
            Assert.Contains("Command: (setq C TOT_AMO)\n22", output);
        }

        // Child: the simulator as the SIM command leaves it behind its login (the drawing's one TIN surface picked), in
        // a drawing of a 100 x 100 field on a surface rising 2 % to the east. The user picks the field's boundary
        // (btnSelBnd on the scenarios tab, which reopens the window), sets the spacing to 10, ticks the longitudinal
        // slope and keeps the parameters as the default (btnPadrao). Boxes are printed and closed.
        static int Drive_MelB1Simulator(string[] args)
        {
            AGK_Translation_Loader.I18n.Load();
            // The engine's layers, which AGE's options give in the host.
            AGE.AGENGINE.LAY_COVERED = "COBERTURA";
            AGE.AGENGINE.LAY_GUIDELINES = "LINHAS";
            Console.SetIn(new StringReader("ALL\n\n"));
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Add("");
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
                var field = new Polyline { Closed = true };
                foreach (var (x, y) in new[] { (0, 0), (100, 0), (100, 100), (0, 100) }) field.AddVertexAt(field.NumberOfVertices, new Point2d(x, y), 0, 0, 0);
                ms.AppendEntity(field);
                tr.AddNewlyCreatedDBObject(field, true);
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
            Control Find(Form f, string name) => f.Controls.Find(name, true)[0];
            Console.WriteLine("FIELD GROUP ENABLED: " + Find(sim, "grpParalelas").Enabled);
            ((TabControl)Find(sim, "tabSimulador")).SelectedIndex = 1;
            ((Button)Find(sim, "btnSelBnd")).PerformClick();
            Form sim2 = Application.OpenForms.Cast<Form>().Single(f => f.GetType() == simulador);
            Console.WriteLine("FIELD GROUP ENABLED: " + Find(sim2, "grpParalelas").Enabled);
            ((NumericUpDown)Find(sim2, "nrEntre")).Value = 10;
            ((CheckBox)Find(sim2, "chkLong")).Checked = true;
            ((Button)Find(sim2, "btnPadrao")).PerformClick();
            return 0;
        }

        // The simulator (SIM, behind its login): its groups wait for the field's boundary, which the scenarios tab picks;
        // the parameters typed are kept as the default parameter file, in the order its window reads them back.
        [Fact]
        public void SimulatorTakesTheFieldAndKeepsItsParameters()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..")), home = Child.NewFolder();
            string config = Directory.CreateDirectory(Path.Combine(home, "c:", "teltano", "agrocad", "config", "SIM")).FullName;
            var (code, output) = Child.Run(Child.Exe, "MelB1Simulator \"" + Path.Combine(root, "040_MELROVAN", "bin", "Debug", "MELROVAN.dll") + "\"", home);
            Assert.True(code == 0, output);
            Assert.Contains("FIELD GROUP ENABLED: False", output);
            Assert.Contains("FIELD GROUP ENABLED: True", output);
            string[] saved = File.ReadAllText(Path.Combine(config, "DEFAULT.SIM")).Split(';');
            Assert.Equal(13, saved.Length);
            Assert.Equal("10.0000", saved[0]);
            Assert.Equal("1", saved[6]);
        }

        // SIM and NAL first ask for the login, which is refused: the simulator does not open, NAL selects nothing;
        // k1061571c4 stops at its access code when the code typed is not its own.
        [Fact]
        public void GuardedCommandsStopAtTheLoginOrTheAccessCode()
        {
            string output = Host("SIM\nNAL\nk1061571c4\nnada\n");
            string sim = output.Substring(output.IndexOf("Command: SIM"), output.IndexOf("Command: NAL") - output.IndexOf("Command: SIM"));
            Assert.Contains("Login failed", sim);
            Assert.DoesNotContain("Simulador", output);
            string nal = output.Substring(output.IndexOf("Command: NAL"), output.IndexOf("Command: k1061571c4") - output.IndexOf("Command: NAL"));
            Assert.Contains("Login failed", nal);
            Assert.DoesNotContain("Select objects", nal);
            string code = output.Substring(output.IndexOf("Command: k1061571c4"));
            Assert.Contains("Access Nr:  nada", code);
            Assert.DoesNotContain("Type:", code);
        }

        // The entities after the last LIST, one string each.
        static string[] Listed(string output, string kind = "LWPOLYLINE") =>
            output.Substring(output.LastIndexOf("Command: LIST")).Split(new[] { kind }, StringSplitOptions.None).Skip(1).ToArray();
    }
}
