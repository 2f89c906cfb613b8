using System;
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
    /// <summary>Commands the B6 host test loads: the drawings that TREA and EITOS work on, EITOS itself (no command opens
    /// it) and the rows' AGKFRONTS tags.</summary>
    public class MelB6TestCommands
    {
        /// <summary>Three tanker stops (REABAST blocks; attributes: code, distance in m, volume, name).</summary>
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
                foreach (var v in new[] { new[] { "10", "20", "12500", "30", "alfa" }, new[] { "30", "40", "6000", "20", "beta" }, new[] { "50", "60", "30000", "10", "gama" } })
                {
                    var br = new BlockReference(new Point3d(double.Parse(v[0]), double.Parse(v[1]), 7), blockId);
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
        public void Eitos()
        {
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var apps = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForWrite);
                var app = new RegAppTableRecord { Name = "AGKFRONTS" };
                apps.Add(app);
                tr.AddNewlyCreatedDBObject(app, true);
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
                foreach (double y in new[] { 0, 1.5, 3 })
                {
                    var pl = new Polyline();
                    pl.AddVertexAt(0, new Point2d(0, y), 0, 0, 0);
                    pl.AddVertexAt(1, new Point2d(1000, y), 0, 0, 0);
                    ms.AppendEntity(pl);
                    tr.AddNewlyCreatedDBObject(pl, true);
                    pl.XData = new ResultBuffer(new TypedValue(1001, "AGKFRONTS"), new TypedValue(1000, "1;0;0;0;2;5;0;80"));
                }
                tr.Commit();
            }
            var eitos = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "MELROVAN").GetType("MELROVAN.EITOS");
            CoreApp.ShowModalDialog((Form)Activator.CreateInstance(eitos));
        }

        /// <summary>Plot 1 of property 1168: its outline on layer T11681.</summary>
        [CommandMethod("TESTPLOT")]
        public void Plot()
        {
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var layers = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
                var layer = new LayerTableRecord { Name = "T11681" };
                layers.Add(layer);
                tr.AddNewlyCreatedDBObject(layer, true);
                var pl = new Polyline { Layer = "T11681", Closed = true };
                foreach (var p in new[] { new Point2d(0, 0), new Point2d(100, 0), new Point2d(100, 100) }) pl.AddVertexAt(pl.NumberOfVertices, p, 0, 0, 0);
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
                ms.AppendEntity(pl);
                tr.AddNewlyCreatedDBObject(pl, true);
                tr.Commit();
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

    // Batch B6 of MELROVAN: the ERP database (PostgreSQL) and harvest logistics.
    public class MelB6Tests
    {
        // Child: the host as intcad.scr starts it, fed the lines of args[0]; the B6 dialogs are answered as a user would
        // (TEMPOREA: 30 km/h, half an hour a turnaround, start 08:00, OK; EITOS: first the start rows, then the strips),
        // other boxes are printed and closed.
        static int Drive_MelB6Host(string[] args)
        {
            Console.SetIn(new StringReader(File.ReadAllText(args[0])));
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
                    else if (type == "EITOS") ((Button)f.Controls.Find(eitos++ == 0 ? "btnEntrada" : "btnEitos", true)[0]).PerformClick();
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

        static string Host(string input, string home)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string root = Path.GetFullPath(Path.Combine(bin, "..", "..", ".."));
            string builds = string.Join(" ", new[] { "003_AGE", "040_MELROVAN" }.Select(p => "\"" + Path.Combine(root, p, "bin", "Debug") + "\""));
            var (setup, installed) = Child.Run(Path.Combine(bin, "acad.exe"), "/setup \"" + Path.Combine(root, "015_IntCAD", "intcad.scr") + "\" " + builds, home);
            Assert.True(setup == 0, installed);
            File.WriteAllText(Path.Combine(home, "input.txt"), input.Replace("NETLOAD", "NETLOAD " + Path.Combine(bin, "Tests.exe")));
            var (code, output) = Child.Run(Child.Exe, "MelB6Host input.txt", home);
            Assert.True(code == 0, output);
            return output.Replace("\r", "");
        }

        // What each command printed: from its prompt to the next.
        static string Run(string output, string command)
        {
            string run = output.Substring(output.IndexOf("Command: " + command + "\n"));
            return run.Substring(0, run.IndexOf("Command:", 5));
        }

        [Fact]
        public void LicensedLogisticsCommandsStopAtTheLogin()
        {
            string[] licensed = { "VANTM", "NALOG", "cxr" };
            string output = Host(string.Join("\n", licensed) + "\nQUIT\n", Child.NewFolder());
            foreach (string c in licensed)
            {
                string run = Run(output, c);
                Assert.Contains("Login", run);
                Assert.DoesNotContain("BOX: VANTM", run);
                Assert.DoesNotContain("Select", run);
            }
        }

        // TREA: the stops in order of their travel time, each one's time counting one turnaround per earlier trip, and
        // the start and end of the round (08:00 plus a turnaround per stop and the last stop's trip: 10:30).
        [Fact]
        public void TreaTimesTheStopsIntoATable()
        {
            string output = Host("NETLOAD\nTESTREABAST\nTREA\nALL\n\n200,0\nLIST\nQUIT\n", Child.NewFolder());
            Assert.False(output.Contains("Exception in command"), output);
            var rows = Regex.Matches(output, @"\| (.*) \|").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Equal("BETA | 30.00 | 40.00 | 6000 | 20 | 00 h 12 min", rows[2]);
            Assert.Equal("ALFA | 10.00 | 20.00 | 12500 | 30 | 00 h 55 min", rows[3]);
            Assert.Equal("GAMA | 50.00 | 60.00 | 30000 | 10 | 02 h 00 min", rows[4]);
            Assert.Matches(@"08:00 \|.*10:30", rows[5]);
        }

        // EITOS: the start row picked near (0,3); the three rows, in order from it, split between the two harvesters by
        // time (the row that overflows the first one's share opens the second strip); the tables of the strips.
        [Fact]
        public void EitosSplitsTheBlockIntoStripsFromItsStartRow()
        {
            string output = Host("NETLOAD\nTESTEITOS\n500,3\n0,3.2\n\n100,100\nTESTEITOSTAGS\nLIST\nQUIT\n", Child.NewFolder());
            Assert.False(output.Contains("Exception in command"), output);
            var tags = Regex.Matches(output, "TAG (.*)").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(s => s).ToList();
            Assert.Equal(new[] { "y=0 1;2;0;0;2;5.00;0.00;80.00 0,0 1000,0", "y=1.5 1;2;0;1;2;5.00;0.00;80.00 0,1.5 1000,1.5", "y=3 1;1;1;1;2;5.00;0.00;80.00 0,3 1000,3" }, tags);
            var rows = Regex.Matches(output, @"\| (.*) \|").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Contains("0.30 | 24.00 | 1 | 00:24", rows);
            Assert.Contains("TOTAL | 0.30 | 24.00 | 00:24", rows);
            Assert.Contains("1 | 0.15 | 12.00 | 00:12", rows);
            Assert.Contains("2 | 0.15 | 12.00 | 00:12", rows);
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
            string home = Child.NewFolder();
            Directory.CreateDirectory(Path.Combine(home, "c:", "teltano", "agrocad", "config"));
            using (var pg = new Postgres())
            {
                pg.Sql("weltetra", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "040_MELROVAN", "config", "weltetra.sql")) +
                    "INSERT INTO sc10t1 VALUES (1,1168,1,1,'A',1,1,10,5,'',  'S'), (1,1168,1,2,'A',1,1,10,5,'','N'), (1,1168,1,3,'A',1,1,10,5,'','S'), (22,1168,1,4,'A',1,1,10,5,'','S');" +
                    "INSERT INTO sc10t3 VALUES (1,1168,1,1,'A',2025,1,1,'2020-01-01',2,10), (1,1168,1,1,'A',2025,2,1,'2020-01-01',2,10), (1,1168,1,2,'A',2025,1,1,'2020-01-01',2,10)," +
                    " (1,1168,1,3,'A',2024,1,1,'2020-01-01',2,10), (22,1168,1,4,'A',2025,1,1,'2020-01-01',2,10);");
                Environment.SetEnvironmentVariable("WELTETRA_PGPORT", pg.Port.ToString());
                try
                {
                    string output = Host("NETLOAD\nTESTPLOT\nVCK\n1\n2025\nQUIT\n", home);
                    Assert.True(output.Contains("Command: VCK\n") && Run(output, "VCK").Contains("BOX:  Todos os talhões do sistema estão no projeto."), output);
                }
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
