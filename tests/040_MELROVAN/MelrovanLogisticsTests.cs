using System;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Xunit;
using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Tests
{
    /// <summary>Commands the logistics host test loads: the drawings that TREA and EITOS work on, EITOS itself (no command opens
    /// it) and the rows' AGKFRONTS tags.</summary>
    public class MelrovanLogisticsTestCommands
    {
        /// <summary>Three tanker stops (REABAST blocks; attributes: code, distance in m, volume, name) and an OUTRO block
        /// with the same attributes.</summary>
        [CommandMethod("TESTREABAST")]
        public void Reabast()
        {
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForWrite);
                var block = new BlockTableRecord { Name = "REABAST" };
                var blockId = bt.Add(block);
                tr.AddNewlyCreatedDBObject(block, true);
                var ms = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                var other = new BlockTableRecord { Name = "OUTRO" };
                bt.Add(other);
                tr.AddNewlyCreatedDBObject(other, true);
                foreach (var v in new[] { new[] { "10", "20", "12500", "30", "alfa" }, new[] { "30", "40", "6000", "20", "beta" }, new[] { "50", "60", "30000", "10", "gama" }, new[] { "70", "80", "1000", "5", "delta" } })
                {
                    var br = new BlockReference(new Point3d(double.Parse(v[0]), double.Parse(v[1]), 7), v[4] == "delta" ? other.ObjectId : blockId);
                    ms.AppendEntity(br);
                    tr.AddNewlyCreatedDBObject(br, true);
                    foreach (string s in new[] { "R" }.Concat(v.Skip(2)))
                    {
                        var att = new AttributeReference { TextString = s };
                        br.AttributeCollection.AppendAttribute(att);
                        tr.AddNewlyCreatedDBObject(att, true);
                    }
                }
                tr.Commit();
            }
        }

        /// <summary>Three rows 1000 long, 1.5 apart, of block 1 (two harvesters at 5 km/h, no turning time, 80 t/ha), then EITOS.</summary>
        [CommandMethod("TESTEITOS")]
        public void Eitos() => Rows(new[] { 0, 0, 1000, 0.0 }, new[] { 0, 1.5, 1000, 1.5 }, new[] { 0, 3, 1000, 3.0 });

        /// <summary>The same block with its first row in two pieces 5 apart, then EITOS.</summary>
        [CommandMethod("TESTEITOSCLA")]
        public void EitosPieces() => Rows(new[] { 0, 0, 495, 0.0 }, new[] { 500, 0, 1000, 0.0 }, new[] { 0, 1.5, 1000, 1.5 }, new[] { 0, 3, 1000, 3.0 });

        static void Rows(params double[][] rows)
        {
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var apps = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForWrite);
                var app = new RegAppTableRecord { Name = "AGKFRONTS" };
                apps.Add(app);
                tr.AddNewlyCreatedDBObject(app, true);
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
                foreach (var r in rows)
                {
                    var pl = new Polyline();
                    pl.AddVertexAt(0, new Point2d(r[0], r[1]), 0, 0, 0);
                    pl.AddVertexAt(1, new Point2d(r[2], r[3]), 0, 0, 0);
                    ms.AppendEntity(pl);
                    tr.AddNewlyCreatedDBObject(pl, true);
                    pl.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKFRONTS"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, "1;0;0;0;2;5;0;80"));
                }
                tr.Commit();
            }
            CoreApp.ShowModalDialog((Form)Activator.CreateInstance(Melrovan("EITOS")));
        }

        static Type Melrovan(string type) => AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "MELROVAN").GetType("MELROVAN." + type);

        /// <summary>VANTM behind its login: its dialog, then the centre line (MidLin) of each pair of rows picked one after
        /// the other, with the widths the dialog kept; prints each pair's result.</summary>
        [CommandMethod("TESTVANTM")]
        public void Vantm()
        {
            Type vantm = Melrovan("VANTM");
            CoreApp.ShowModalDialog((Form)Activator.CreateInstance(vantm));
            if (!(bool)vantm.GetField("RET").GetValue(null)) return;
            var ids = CoreApp.DocumentManager.MdiActiveDocument.Editor.GetSelection().Value.GetObjectIds();
            var midLin = Melrovan("PARALELISMO").GetMethod("MidLin");
            for (int i = 1; i < ids.Length; i++)
                Console.WriteLine("LANE " + i + " " + !((ObjectId)midLin.Invoke(null, new object[] { ids[i - 1], ids[i], vantm.GetField("ALMAX").GetValue(null), vantm.GetField("ALMIN").GetValue(null), false, vantm.GetField("SINGLESIDE").GetValue(null) })).IsNull);
        }

        /// <summary>A plot's outline: a rectangle between two corners on the layer asked for (T + property + plot).</summary>
        [CommandMethod("TESTPLOT")]
        public void Plot()
        {
            var db = HostApplicationServices.WorkingDatabase;
            var ed = CoreApp.DocumentManager.MdiActiveDocument.Editor;
            string name = ed.GetString("Layer:").StringResult;
            Point3d a = ed.GetPoint("Corner:").Value, b = ed.GetPoint("Corner:").Value;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var layers = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
                var layer = new LayerTableRecord { Name = name };
                layers.Add(layer);
                tr.AddNewlyCreatedDBObject(layer, true);
                var pl = new Polyline { Layer = name, Closed = true };
                foreach (var p in new[] { new Point2d(a.X, a.Y), new Point2d(b.X, a.Y), new Point2d(b.X, b.Y), new Point2d(a.X, b.Y) }) pl.AddVertexAt(pl.NumberOfVertices, p, 0, 0, 0);
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
                ms.AppendEntity(pl);
                tr.AddNewlyCreatedDBObject(pl, true);
                tr.Commit();
            }
        }

        /// <summary>MontaSelect's query (no fields, no plot) of unit 1 (company 1) and harvest 2025, its parameters bound as
        /// numbers, on the ERP database the last ERP command opened; prints each row's plot key.</summary>
        [CommandMethod("TESTMONTASELECT")]
        public void MontaSelect()
        {
            Type p = Melrovan("PARALELISMO");
            var npgsql = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "Npgsql");
            using (var cn = (DbConnection)Activator.CreateInstance(npgsql.GetType("Npgsql.NpgsqlConnection"), p.GetField("STRCONEXAO_WELTETRA").GetValue(null)))
            {
                cn.Open();
                var cmd = cn.CreateCommand();
                cmd.CommandText = (string)p.GetMethod("MontaSelect").Invoke(null, new object[] { "", "1", "", "2025" });
                foreach (var (name, value) in new[] { ("coduni", 1), ("codsaf", 2025) })
                {
                    var prm = cmd.CreateParameter();
                    prm.ParameterName = name;
                    prm.Value = value;
                    cmd.Parameters.Add(prm);
                }
                using (var rd = cmd.ExecuteReader())
                    while (rd.Read()) Console.WriteLine("PLOTKEY " + rd[0]);
            }
        }

        [CommandMethod("TESTEITOSTAGS")]
        public void Tags()
        {
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            foreach (ObjectId id in (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead))
                if (tr.GetObject(id, OpenMode.ForRead) is Polyline pl)
                    Console.WriteLine((pl.GetXDataForApplication("AGKFRONTS") is ResultBuffer rb ? "TAG y=" + pl.GetPoint2dAt(0).Y + " " + rb.AsArray()[1].Value : "PL " + pl.Layer)
                        + " " + string.Join(" ", Enumerable.Range(0, pl.NumberOfVertices).Select(i => pl.GetPoint2dAt(i).X.ToString("0.##") + "," + pl.GetPoint2dAt(i).Y.ToString("0.##"))));
        }
    }

    // MELROVAN's ERP database (PostgreSQL) and harvest logistics.
    public class MelrovanLogisticsTests
    {
        // Child: the host as intcad.scr starts it, fed the lines of args[0]; the logistics dialogs are answered as a user would
        // (TEMPOREA: 30 km/h, half an hour a turnaround, start 08:00, OK; VANTM: lanes 0.5 to 3 wide, OK; EITOS: the
        // buttons of args[1] in turn), other boxes are printed and closed.
        static int Drive_MelrovanLogisticsHost(string[] args)
        {
            Console.SetIn(new StringReader(File.ReadAllText(args[0])));
            string[] buttons = args[1].Split(',');
            int eitos = 0;
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    string type = f.GetType().Name;
                    if (type == "PARALELISMO" || !f.Visible) continue;
                    if (type == "TEMPOREA")
                    {
                        ((NumericUpDown)f.Controls.Find("nrVel", true)[0]).Value = 30;
                        ((NumericUpDown)f.Controls.Find("nrTRB", true)[0]).Value = 0.5m;
                        ((DateTimePicker)f.Controls.Find("dtInicio", true)[0]).Value = DateTime.Today.AddHours(8);
                        ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
                    }
                    else if (type == "VANTM")
                    {
                        ((NumericUpDown)f.Controls.Find("nrALMAX", true)[0]).Value = 3;
                        ((NumericUpDown)f.Controls.Find("nrALMIN", true)[0]).Value = 0.5m;
                        ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
                    }
                    else if (type == "EITOS") ((Button)f.Controls.Find(buttons[Math.Min(eitos++, buttons.Length - 1)], true)[0]).PerformClick();
                    else
                    {
                        Console.WriteLine("BOX: " + (f.Text + " " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f)).Replace("\n", " "));
                        f.Close();
                    }
                }
            };
            t.Start();
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        static string Host(string input, string home, string eitosButtons = "btnEntrada,btnEitos")
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Child.SetupHost(home, "003_AGE", "040_MELROVAN");
            File.WriteAllText(Path.Combine(home, "input.txt"), input.Replace("NETLOAD", "NETLOAD " + Path.Combine(bin, "Tests.exe")));
            var (code, output) = Child.Run(Child.Exe, "MelrovanLogisticsHost input.txt " + eitosButtons, home);
            Assert.True(code == 0, output);
            return output.Replace("\r", "");
        }

        // What each command printed: from its prompt to the next.
        static string Run(string output, string command)
        {
            string run = output.Substring(output.IndexOf("Command: " + command + "\n"));
            return run.Substring(0, run.IndexOf("Command:", 5));
        }

        // VANTM, NALOG and cxr stop at the login. Behind it, VANTM's dialog keeps the lane widths, and a lane is drawn midway
        // between two rows 2 apart (from 0.1 inside their ends) but not between rows closer than the narrowest lane.
        [Fact]
        public void LicensedLogisticsCommandsStopAtTheLoginAndVantmDrawsLanesBehindIt()
        {
            string[] licensed = { "VANTM", "NALOG", "cxr" };
            string output = Host(string.Join("\n", licensed) + "\nPLINE 0,0 100,0\n\nPLINE 0,2 100,2\n\nPLINE 0,2.3 100,2.3\n\n" +
                "NETLOAD\nTESTVANTM\n0,0\n0,2\n0,2.3\n\nTESTEITOSTAGS\nQUIT\n", Child.NewFolder());
            foreach (string c in licensed)
            {
                string run = Run(output, c);
                Assert.Contains("Login", run);
                Assert.DoesNotContain("BOX: VANTM", run);
                Assert.DoesNotContain("Select", run);
            }
            Assert.False(output.Contains("Exception in command"), output);
            Assert.Contains("LANE 1 True", output);
            Assert.Contains("LANE 2 False", output);
            var lines = Regex.Matches(output, "PL (.*)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(new[] { "0 0,0 100,0", "0 0,2 100,2", "0 0,2.3 100,2.3", "0 0.1,1 99.9,1" }, lines);
        }

        // TREA: the stops (REABAST blocks only, through the selection's block-name filter) in order of their travel time, each one's time counting one turnaround per earlier trip, and
        // the start and end of the round (08:00 plus a turnaround per stop and the last stop's trip: 10:30).
        [Fact]
        public void TreaTimesTheStopsIntoATable()
        {
            string output = Host("NETLOAD\nTESTREABAST\nTREA\nALL\n\n200,0\nLIST\nQUIT\n", Child.NewFolder());
            Assert.False(output.Contains("Exception in command"), output);
            var rows = Regex.Matches(output, @"\| (.*) \|").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.DoesNotContain(rows, r => r.StartsWith("DELTA"));
            Assert.Equal("BETA | 30.00 | 40.00 | 6000 | 20 | 00 h 12 min", rows[2]);
            Assert.Equal("ALFA | 10.00 | 20.00 | 12500 | 30 | 00 h 55 min", rows[3]);
            Assert.Equal("GAMA | 50.00 | 60.00 | 30000 | 10 | 02 h 00 min", rows[4]);
            Assert.Matches(@"08:00 \|.*10:30", rows[5]);
        }

        // EITOS: the start row picked near (0,3); the three rows, in order from it, split between the two harvesters by
        // time (the row that overflows the first one's share opens the second strip and counts in it); the tables of the strips.
        [Fact]
        public void EitosSplitsTheBlockIntoStripsFromItsStartRow()
        {
            string output = Host("NETLOAD\nTESTEITOS\n500,3\n0,3.2\n\n100,100\nTESTEITOSTAGS\nLIST\nQUIT\n", Child.NewFolder());
            Assert.False(output.Contains("Exception in command"), output);
            var tags = Regex.Matches(output, "TAG (.*)").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(s => s).ToList();
            Assert.Equal(new[] { "y=0 1;2;0;0;2;5.00;0.00;80.00 0,0 1000,0", "y=1.5 1;2;0;1;2;5.00;0.00;80.00 0,1.5 1000,1.5", "y=3 1;1;1;1;2;5.00;0.00;80.00 0,3 1000,3" }, tags);
            var rows = Regex.Matches(output, @"\| (.*) \|").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Contains("0.45 | 36.00 | 1 | 00:36", rows);
            Assert.Contains("TOTAL | 0.45 | 36.00 | 00:36", rows);
            Assert.Contains("1 | 0.15 | 12.00 | 00:12", rows);
            Assert.Contains("2 | 0.30 | 24.00 | 00:24", rows);
        }

        // EITOS's regrouping (btnCla): the row picked gives the block, whose rows are joined where their ends meet (the first
        // row's two pieces become one line) and take the first row's tag; the point picked after it makes the nearest row
        // the block's start row.
        [Fact]
        public void EitosRegroupingJoinsTheBlocksRowPiecesAndSetsItsStart()
        {
            string output = Host("NETLOAD\nTESTEITOSCLA\n250,0\n0,3.2\n\nTESTEITOSTAGS\nQUIT\n", Child.NewFolder(), "btnCla,btnSair");
            Assert.False(output.Contains("Exception in command"), output);
            var tags = Regex.Matches(output, "TAG (.*)").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(s => s).ToList();
            Assert.Equal(new[] { "y=0 1;0;0;0;2;5.00;0.00;80.00 0,0 495,0 500,0 1000,0", "y=1.5 1;0;0;0;2;5.00;0.00;80.00 0,1.5 1000,1.5", "y=3 1;0;1;0;2;5.00;0.00;80.00 0,3 1000,3" }, tags);
        }

        // k601211n: the centre line of each pair of rows picked one after the other (STEP 0: no row skipped), found within
        // the distance, from 0.1 inside their ends; the rows stay.
        [Fact]
        public void K601211nDrawsTheCentreLineOfEachPairOfRows()
        {
            string output = Host("(setq STEP 0)\nPLINE 0,0 100,0\n\nPLINE 0,2 100,2\n\nk601211n\nALL\n\n3\nNETLOAD\nTESTEITOSTAGS\nQUIT\n", Child.NewFolder());
            Assert.False(output.Contains("Exception in command"), output);
            var lines = Regex.Matches(output, "PL (.*)").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.True(3 == lines.Count, output);
            Assert.Matches(@"^0 0.1,1( [\d.]+,1)* 99.9,1$", lines[2]);
        }

        // VCK: the plots of the harvest that are active in the ERP database, of the unit's company, against the drawing's
        // plot outlines (layer T + property + plot); the unit (1: company 1), not yet registered, is asked for. The database
        // is this machine's (a cluster of the test's own).
        [Fact]
        public void VckFindsEveryActivePlotOfTheHarvestInTheDrawing()
        {
            string output = Erp("INSERT INTO sc10t1 VALUES (1,1168,1,1,'A',1,1,10,5,'',  'S'), (1,1168,1,2,'A',1,1,10,5,'','N'), (1,1168,1,3,'A',1,1,10,5,'','S'), (22,1168,1,4,'A',1,1,10,5,'','S');" +
                "INSERT INTO sc10t3 VALUES (1,1168,1,1,'A',2025,1,1,'2020-01-01',2,10), (1,1168,1,1,'A',2025,2,1,'2020-01-01',2,10), (1,1168,1,2,'A',2025,1,1,'2020-01-01',2,10)," +
                " (1,1168,1,3,'A',2024,1,1,'2020-01-01',2,10), (22,1168,1,4,'A',2025,1,1,'2020-01-01',2,10);",
                "NETLOAD\nTESTPLOT\nT11681\n0,0\n100,100\nVCK\n1\n2025\nQUIT\n");
            Assert.True(output.Contains("Command: VCK\n") && Run(output, "VCK").Contains("BOX:  Todos os talhões do sistema estão no projeto."), output);
        }

        // The ERP commands on plots 10 (1 ha) and 11 (1.2 ha) of property 12345 (layers T1234510, T1234511; CODPROP 12345),
        // unit 1 (asked by each command: under Mono File.Exists misses the file a Windows path names), harvest 2025.
        // k57851r: the table of the plots, a line per plot with its parts' varieties, planting years and cuts, the
        // drawing's area, distance, soil and the difference to the ERP's area; for unit 2 (company 22) the table drawn
        // in lines and texts, a line per part (a plot's first part standing for its others); k51951r: the legend's texts of the plot
        // drawn last, from the ERP's property, supplier and sector; TCORTES: its SQL does not parse on PostgreSQL 15 whatever
        // the schema (given SQL: a second FROM list), the server's error ends the command and no table is drawn.
        [Fact]
        public void ErpPlotTableAndLegendOfTheDrawingsPlots()
        {
            string output = Erp("INSERT INTO sc10t1 VALUES (1,12345,1,10,'A',3,7,2.5,12,'ARGILOSO','S'), (1,12345,1,11,'A',3,7,1.2,14,'ARGILOSO','S');" +
                "INSERT INTO sc10t3 VALUES (1,12345,1,10,'A',2025,1,5,'2021-03-01',3,1.5), (1,12345,1,10,'A',2025,2,6,'2023-04-01',1,1), (1,12345,1,11,'A',2025,1,5,'2022-03-01',2,1.2);" +
                "INSERT INTO sc23t VALUES (1,5,'RB867515'), (1,6,'CTC4'); INSERT INTO sc31t VALUES (1,7,4); INSERT INTO sc30t VALUES (1,4,'AMBIENTE B');" +
                "INSERT INTO sc07t VALUES (1,3,'SETOR NORTE'); INSERT INTO cn02t VALUES (1,12345,1,'FAZENDA BOA VISTA','PITANGUEIRAS','P','',9,100,1,'F');" +
                "INSERT INTO fi15t VALUES (100,1,'F','JOSE DA SILVA','PITANGUEIRAS','','',''), (9,1,'F','ESCRITORIO','RIBEIRAO PRETO','','','');",
                "NETLOAD\nTESTPLOT\nT1234510\n0,0\n100,100\nTESTPLOT\nT1234511\n200,0\n300,120\n(setq CODPROP 12345)\n" +
                "k57851r\n1\n2025\n\n400,0\nk57851r\n2\n2025\n\n1000,0\nk51951r\n1\n2025\n(setq A LEG_FU)\n(setq A LEG_FA)\n(setq A LEG_PR)\n(setq A LEG_TIP)\n(setq A LEG_ACAN)\n(setq A LEG_UTM)\n(setq A LEG_UNI)\n" +
                "TCORTES\n1\n2025\nTESTMONTASELECT\nLIST\nQUIT\n");
            Assert.False(output.Replace("Exception in command TCORTES", "").Contains("Exception in command"), output);
            Assert.Contains("| TALHÃO | ÁREA | VARIEDADE | PL. | CORTE | DIST. | SOLO | DIVERGÊNCIA |\n" +
                "    | 10 | 1.00 | CTC4\nRB867515 | 2023\n2021 | 1\n3 | 12 | B | -1.50 |\n" +
                "    | 11 | 1.20 | RB867515 | 2022 | 2 | 14 | B | 0.00 |\n    | TOTAL GERAL: 2.20 ha |", output);
            var drawn = Regex.Matches(output, "  Text (.*)").Cast<Match>().Select(m => m.Groups[1].Value);
            Assert.Equal(new[] { "RELAÇÃO DE TALHÕES", "TALHÃO", "ÁREA", "VARIEDADE", "PLANTIO", "CORTE", "T10", "1.00", "RB867515", "2021", "3", "-1.50",
                "T10", "1.00", "RB867515", "2021", "3", "-1.50", "T11", "1.20", "RB867515", "2022", "2", "ÁREA TOTAL: 3.20 ha" }, drawn);
            string legend = Run(output, "k51951r");
            Assert.Contains("BOX:  RETORNO VLG:", legend);
            Assert.Contains("AND sc10t1.sc10cod = 11", legend);
            var texts = Regex.Matches(output, @"Command: \(setq A LEG_\w+\)\n(.*)").Cast<Match>().Select(m => m.Groups[1].Value);
            Assert.Equal(new[] { "\"12345\"", "\"FAZENDA BOA VISTA\"", "\"JOSE DA SILVA\"", "\"PRÓPRIA\"", "\"2.20\"", "\"200.00,0.00\"", "\"Pitangueiras\"" }, texts);
            Assert.Contains("Exception in command TCORTES: Npgsql.PostgresException (0x80004005): 42601: syntax error at or near \"case\"", Run(output, "TCORTES"));
            Assert.DoesNotContain("CICLO", output);
            // MontaSelect filters by the unit's company and the harvest it is given: the property's two plots.
            Assert.Equal(new[] { "1234510", "1234511" }, Regex.Matches(output, "PLOTKEY (.*)").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(k => k));
        }

        static string Erp(string rows, string input)
        {
            string home = Child.NewFolder();
            Directory.CreateDirectory(Path.Combine(home, "c:", "teltano", "agrocad", "config"));
            using (var pg = new Postgres())
            {
                pg.Sql("weltetra", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "040_MELROVAN", "config", "weltetra.sql")) + rows);
                Environment.SetEnvironmentVariable("WELTETRA_PGPORT", pg.Port.ToString());
                try { return Host(input, home); }
                finally { Environment.SetEnvironmentVariable("WELTETRA_PGPORT", null); }
            }
        }

        /// <summary>A throw-away PostgreSQL cluster on 127.0.0.1 and a free port (run as nobody when the tests run as root),
        /// with the databases weltetra and quavalor owned by app_user; stopped and deleted on Dispose.</summary>
        sealed class Postgres : IDisposable
        {
            const string Bin = "/usr/lib/postgresql/15/bin/";
            readonly string dir = Path.Combine(Path.GetTempPath(), "pg" + Guid.NewGuid().ToString("N"));
            public readonly int Port;

            public Postgres()
            {
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                Port = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                Directory.CreateDirectory(dir);
                Exec("chmod", "777 " + dir);
                As(Bin + "initdb", "-D " + dir + "/data -A trust -U app_user");
                As(Bin + "pg_ctl", "-D " + dir + "/data -l " + dir + "/log -w -o \"-p " + Port + " -k " + dir + " -c listen_addresses=127.0.0.1\" start");
                Sql("postgres", "CREATE DATABASE weltetra; CREATE DATABASE quavalor;");
            }

            public void Sql(string database, string sql)
            {
                File.WriteAllText(dir + "/in.sql", sql);
                Exec("psql", "-h 127.0.0.1 -p " + Port + " -U app_user -d " + database + " -v ON_ERROR_STOP=1 -q -f " + dir + "/in.sql");
            }

            static void As(string exe, string args)
            {
                if (Environment.UserName == "root") Exec("runuser", "-u nobody -- " + exe + " " + args);
                else Exec(exe, args);
            }

            static void Exec(string exe, string args)
            {
                var psi = new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                using (var p = Process.Start(psi))
                {
                    string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    Assert.True(p.ExitCode == 0, exe + " " + args + "\n" + output);
                }
            }

            public void Dispose()
            {
                As(Bin + "pg_ctl", "-D " + dir + "/data -m immediate -w stop");
                Directory.Delete(dir, true);
            }
        }
    }
}
