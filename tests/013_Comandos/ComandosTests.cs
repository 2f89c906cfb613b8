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
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Xunit;
using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Tests
{
    /// <summary>Commands the host test loads to make its drawing: a surface from the drawing's points, an object data
    /// table, the surface's layer switched off.</summary>
    public class ComandosTestCommands
    {
        [CommandMethod("TESTTIN")]
        public void Tin()
        {
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var s = (TinSurface)TinSurface.Create("TESTE", CivilApplication.ActiveDocument.Styles.SurfaceStyles[0]).GetObject(OpenMode.ForWrite);
                s.AddVertices(ComandosTests.Points(db));
                tr.Commit();
            }
        }

        [CommandMethod("TESTODTABLE")]
        public void OdTable() => Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables.Add("coverage", new Autodesk.Gis.Map.ObjectData.FieldDefinitions(), "", true);

        [CommandMethod("TESTODPOINTS")]
        public void OdPoints()
        {
            var tables = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;
            var fields = new Autodesk.Gis.Map.ObjectData.FieldDefinitions();
            fields.Add("LARGURA", "", Autodesk.Gis.Map.Constants.DataType.Real, 0);
            tables.Add("LARGURAS", fields, "", true);
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead))
                    if (id.GetObject(OpenMode.ForRead) is DBPoint)
                    {
                        var record = Autodesk.Gis.Map.ObjectData.Record.Create();
                        tables["LARGURAS"].InitRecord(record);
                        record[0].Assign(2.0);
                        tables["LARGURAS"].AddRecord(record, id);
                    }
                tr.Commit();
            }
        }

        [CommandMethod("TESTLAYEROFF")]
        public void LayerOff()
        {
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                ((LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite)).Add(new LayerTableRecord { Name = "DESLIGADA", IsOff = true });
                ((Entity)CivilApplication.ActiveDocument.GetSurfaceIds()[0].GetObject(OpenMode.ForWrite)).Layer = "DESLIGADA";
                tr.Commit();
            }
        }
    }

    public class ComandosTests
    {
        internal static Point3dCollection Points(Database db)
        {
            var pts = new Point3dCollection();
            foreach (ObjectId id in (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead))
                if (id.GetObject(OpenMode.ForRead) is DBPoint p) pts.Add(p.Position);
            return pts;
        }

        // Child: the host as intcad.scr starts it (after the setup step), fed the lines of args[0]; boxes are answered.
        static int Drive_ComandosHost(string[] args)
        {
            Console.SetIn(new StringReader(File.ReadAllText(args[0])));
            Child.CloseDialogs(null, text => Console.WriteLine("BOX: " + text.Replace("\n", " ")));
            return Autodesk.AutoCAD.Host.CommandLine.Main(new[] { "/b", @"c:\teltano\agrocad\temp\intcad.scr" });
        }

        static readonly string[] Free = { "RemoveTable", "k9611", "k9611b", "HASURFACES" };

        [Fact]
        public void HostLoadsComandosFreeCommandsWorkAndTheOthersStopAtTheLogin()
        {
            string home = Child.NewFolder(), bin = AppDomain.CurrentDomain.BaseDirectory;
            Child.SetupHost(home, "013_Comandos");
            Directory.CreateDirectory(Path.Combine(home, "c:", "teltano", "agrocad", "data"));
            var gated = typeof(Comandos.Comandos).Assembly.GetTypes().SelectMany(t => t.GetMethods()).SelectMany(m => m.GetCustomAttributes<CommandMethodAttribute>())
                .Select(c => c.GlobalName).Except(Free).ToList();
            Assert.Equal(35, gated.Count);
            string input = string.Join("\n", new[]
            {
                "HASURFACES", "(setq A HASURF)", "RemoveTable", "NETLOAD " + Path.Combine(bin, "Tests.exe"), "TESTODTABLE", "RemoveTable", "RemoveTable",
                "PLINE 0,0 100,0", "", "k9611b ALL", "", "4", "30", "k9611b ALL", "", "4", "0",
                "POINT 0,0,1", "POINT 10,0,2", "POINT 20,5,3", "TESTODPOINTS", "k9611 ALL", "", "0", "50", "0", "LIST",
                "TESTTIN", "HASURFACES", "(setq B HASURF)", "TESTLAYEROFF", "HASURFACES", "(setq C HASURF)",
            }.Concat(gated).Concat(new[] { "QUIT", "" }));
            File.WriteAllText(Path.Combine(home, "input.txt"), input);
            var (code, output) = Child.Run(Child.Exe, "ComandosHost input.txt", home);
            Assert.True(code == 0, output);
            Assert.Contains("Loaded Comandos: 39 commands.", output);
            Assert.Contains("Command: (setq A HASURF)\n\"0\"", output);
            Assert.Contains("Command: (setq B HASURF)\n\"1\"", output);
            Assert.Contains("Command: (setq C HASURF)\n\"0\"", output);
            Assert.Equal(2, Regex.Matches(output, "The table doesn't exist").Count);
            Assert.Single(Regex.Matches(output, "The table is removed successfully"));
            // k9611b: the 100 long line in 3 steps of 33.33, a strip 4 wide round each (a distance of 0 adds none); k9611: from point to point a strip as wide
            // as the object data of the points says (2).
            Assert.Contains("at point  X=   33.3333  Y=    2.0000", output);
            Assert.Contains("at point  X=  100.0000  Y=   -2.0000", output);
            Assert.Contains("at point  X=   19.5528  Y=    5.8944", output);
            Assert.Equal(1 + 3 + 2, Regex.Matches(output, "LWPOLYLINE").Count);
            var handles = File.ReadAllLines(Path.Combine(home, "c:", "teltano", "agrocad", "data", "handles.txt"));
            Assert.Equal("2", handles[0]);
            Assert.Equal(3, handles.Length);
            Assert.All(handles.Skip(1), h => Assert.Matches("^[0-9A-F]+;[0-9A-F]+$", h));
            Assert.Equal(35, Regex.Matches(output, "BOX: Login.*Login failed").Count);
            Assert.DoesNotContain("Exception in command", output);
        }

        // Child: a job of 013 behind its licence check, in a drawing of its own; answers to prompts in args[1], "|" between.
        static int Drive_ComandosJob(string[] args)
        {
            AGK_Translation_Loader.I18n.Load();
            Console.SetIn(new StringReader((args.Length > 1 ? args[1].Replace('|', '\n') : "") + "\n"));
            CoreApp.DocumentManager.Add("");
            var db = HostApplicationServices.WorkingDatabase;
            var c = new Comandos.Comandos();
            Func<string, object[], object> call = (name, a) => typeof(Comandos.Comandos).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(c, a);
            using (var tr = db.TransactionManager.StartTransaction())
            {
                TinSurface First() => (TinSurface)CivilApplication.ActiveDocument.GetSurfaceIds()[0].GetObject(OpenMode.ForWrite);
                switch (args[0])
                {
                    case "tin": // AgkTxv: the rates typed in TxVar, then ModeloTX
                        var form = new Comandos.TxVar();
                        var grid = (DataGridView)typeof(Comandos.TxVar).GetField("grid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        foreach (var (x, y) in Grid(5, 10)) grid.Rows.Add(x.ToString(), y.ToString(), (100 + 0.1 * x + 0.05 * y).ToString());
                        typeof(Comandos.TxVar).GetMethod("Accept", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                        Console.WriteLine("RESULT " + form.DialogResult + " " + Comandos.TxVar.AGK_TXVAR_POINTS.Count);
                        Comandos.Comandos.ModeloTX(ref Comandos.TxVar.AGK_TXVAR_POINTS);
                        Console.WriteLine("SURFACE " + First().Name + " " + First().GetTinProperties().NumberOfTriangles + " " + Num(First().FindElevationAtXY(15, 15)));
                        break;
                    case "smooth": // AgkSmKgg
                        Surface(db, (x, y) => 100 + 0.1 * x + 0.05 * y);
                        c.AgkSmKgg();
                        var z = First().Vertices.Select(v => v.Location).ToList();
                        Console.WriteLine("VERTICES " + z.Count + " OFFPLANE " + Num(z.Max(p => Math.Abs(p.Z - (100 + 0.1 * p.X + 0.05 * p.Y)))));
                        break;
                    case "slopes": // AgkQSlo's classes: CustomSlopes (DEFAULT_SLOPES.TXT), CalculateSlopeRegions; AgkElv's bands
                    case "slopes-pt": // the same on a machine whose decimals are commas, on slopes of 12.5%
                        if (args[0] == "slopes-pt") CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
                        Surface(db, (x, y) => (args[0] == "slopes" ? 0.1 : 0.125) * x);
                        foreach (var d in ((SurfaceAnalysisSlopeData[])call("CustomSlopes", new object[] { First() })).Concat((SurfaceAnalysisSlopeData[])call("CalculateSlopeRegions", new object[] { First(), 2, (short)100 })))
                            Console.WriteLine("CLASS " + Num(d.MinimumSlope) + " " + Num(d.MaximumSlope) + " " + d.Scheme.ColorIndex);
                        foreach (var d in Comandos.Comandos.CalculateElevationRegions(First(), 2, 100))
                            Console.WriteLine("BAND " + Num(d.MinimumElevation) + " " + Num(d.MaximumElevation) + " " + d.Scheme.ColorIndex);
                        break;
                    case "waterdrop": // QCHUVA's paths and sinks (AgkSChu_old), on a bowl or on a plane (z = 0.5x)
                    case "plane":
                        if (args[0] == "plane") Surface(db, (x, y) => 0.5 * x);
                        else Surface(db, (x, y) => ((x - 20) * (x - 20) + (y - 20) * (y - 20)) / 10);
                        c.AgkSChu_old();
                        var sinks = ((BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead)).Cast<ObjectId>().Select(i => i.GetObject(OpenMode.ForRead)).OfType<DBPoint>().ToList();
                        Console.WriteLine("SINKS " + sinks.Count + " " + string.Join(" ", sinks.Select(p => p.Color.ToString()).Distinct()) + " FARTHEST " + Num(sinks.Max(p => Math.Sqrt((p.Position.X - 20) * (p.Position.X - 20) + (p.Position.Y - 20) * (p.Position.Y - 20)))) + " MAX X " + Num(sinks.Max(p => p.Position.X)));
                        if (args[0] == "plane") break;
                        Comandos.Comandos.oSurface_Shared = First(); // K56h354: the gradual rain of SCHUVA, 100 triangles a click
                        var chuva = new Comandos.SCHUVA();
                        Console.WriteLine("GRADUAL " + typeof(Comandos.SCHUVA).GetMethod("Chover", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(chuva, null) + " OF " + First().Triangles.Count);
                        break;
                    case "volume": // AgkVolBag: base and comparison surfaces from the points picked, then the volume surface
                        AddPoints(db, Grid(3, 5).Select(p => new Point3d(p.Item1, p.Item2, 0)));
                        var first = c.AgkSupBase();
                        foreach (ObjectId id in (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead))
                            if (id.GetObject(OpenMode.ForWrite) is DBPoint p) p.Erase();
                        AddPoints(db, Grid(3, 5).Select(q => new Point3d(q.Item1, q.Item2, q.Item1 / 5 - 1)));
                        var second = c.AgkSupComparison();
                        var vol = ((TinVolumeSurface)TinVolumeSurface.Create(Comandos.Comandos.TXT("@cmd_string37"), first, second).GetObject(OpenMode.ForWrite)).GetVolumeProperties();
                        Console.WriteLine("FILL " + Num(vol.AdjustedFillVolume) + " CUT " + Num(vol.AdjustedCutVolume) + " " + Comandos.Comandos.TXT("@cmd_string37"));
                        break;
                    case "grid": // AgkMATV's cells: its layer, and the elevation found at each cell (false off the surface)
                        Surface(db, (x, y) => 100 + 0.1 * x);
                        Comandos.Comandos.CriaLayer("TEMP");
                        Console.WriteLine("TEMP " + ((LayerTable)db.LayerTableId.GetObject(OpenMode.ForRead)).Has("TEMP"));
                        foreach (var (x, y) in new[] { (15.0, 15.0), (45.0, 15.0) }) Console.WriteLine("CELL " + x + " " + c.taDentro(First(), new Point2d(x, y)));
                        break;
                }
                tr.Commit();
            }
            return 0;
        }

        static string Num(double v) => v.ToString("0.####", CultureInfo.InvariantCulture);
        static IEnumerable<(double, double)> Grid(int n, double step) =>
            Enumerable.Range(0, n).SelectMany(i => Enumerable.Range(0, n).Select(j => (i * step, j * step)));
        static void AddPoints(Database db, IEnumerable<Point3d> points)
        {
            var space = (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForWrite);
            foreach (var p in points) { var e = new DBPoint(p); space.AppendEntity(e); db.TransactionManager.AddNewlyCreatedDBObject(e, true); }
        }
        /// <summary>A 5 × 5 surface, 10 apart, built by ModeloTX.</summary>
        static void Surface(Database db, Func<double, double, double> z)
        {
            var pts = new Point3dCollection();
            pts.AddRange(Grid(5, 10).Select(p => new Point3d(p.Item1, p.Item2, z(p.Item1, p.Item2))));
            Comandos.Comandos.ModeloTX(ref pts);
        }

        static string Job(string job, string files = null, string answers = "")
        {
            string home = Child.NewFolder();
            string config = Path.Combine(home, "C:", "teltano", "agrocad", "config");
            if (files != null) { Directory.CreateDirectory(config); File.WriteAllText(Path.Combine(config, "DEFAULT_SLOPES.TXT"), files); }
            var (code, output) = Child.Run(Child.Exe, "ComandosJob " + job + " \"" + answers + "\"", home);
            Assert.True(code == 0, output);
            return output;
        }

        [Fact]
        public void TinFromTypedRates()
        {
            var o = Job("tin");
            Assert.Contains("RESULT OK 25", o);
            Assert.Contains("SURFACE Terreno 32 102.25", o);
        }

        [Fact]
        public void KrigingAddsPointsOnThePlane() => Assert.Contains("VERTICES 125 OFFPLANE 0", Job("smooth"));

        [Fact]
        public void SlopeAndElevationClassesFromTheFileAndFromSteps()
        {
            var o = Job("slopes", "0,5\n3,2\n");
            Assert.Contains("CLASS 0 0.05 3", o);
            Assert.Contains("CLASS 0.05 0.1 2", o);
            Assert.Contains("CLASS 0.1 0.15 100", o);
            Assert.Contains("CLASS 0.15 0.2 102", o);
            Assert.Contains("CLASS 0.2 0.1 1", o);
            // AgkElv: min 0, mean 2 in 2 steps: bands 2 tall, colours 100 and 102, then 1 above them.
            Assert.Contains("BAND 0 2 100\nBAND 2 4 102\nBAND 4 6 1", o.Replace("\r", ""));
        }

        // The surface's 12.5% is added to the file's breaks, which are split on commas, so it is written with a dot.
        [Fact]
        public void SlopeClassesFromTheFileOnACommaDecimalMachine()
        {
            var o = Job("slopes-pt", "0,5\n3,2\n");
            Assert.Contains("CLASS 0 0.05 3", o);
            Assert.Contains("CLASS 0.05 0.125 2", o);
        }

        // The sinks are cyan points; on z = 0.5x every path runs down to the surface's edge at x = 0.
        [Fact]
        public void WaterRunsToTheBottomOfTheBowlOrToTheEdge()
        {
            var o = Job("waterdrop");
            Assert.Contains("GRADUAL 32 OF 32", o);
            var m = Regex.Match(o, @"SINKS (\d+) 0,255,255 FARTHEST ([\d.]+)");
            Assert.True(m.Success && int.Parse(m.Groups[1].Value) > 0, o);
            Assert.True(double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture) < 2, m.Value);
            Assert.Matches(@"SINKS 32 0,255,255 FARTHEST [\d.]+ MAX X 0\r?\n", Job("plane"));
        }

        // The prompts and the volume surface's name are the texts that Comandos.TXT reads (Idioma resources).
        [Fact]
        public void VolumeBetweenTwoSurfaces()
        {
            var o = Job("volume", null, "ALL||ALL|");
            Assert.Contains("FILL 25 CUT 25 Volume", o);
            Assert.Contains("Selecione os pontos da superfície base: ", o);
        }

        [Fact]
        public void GridCellsTakeTheSurfaceElevation()
        {
            var o = Job("grid");
            Assert.Contains("TEMP True", o);
            Assert.Contains("CELL 15 101.5", o);
            Assert.Contains("CELL 45 False", o);
        }
    }
}
