using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Teltano.FieldData;
using Xunit;

namespace Tests
{
    // No licence can be had for 004 (INTERFACES) nor for the shapefile reader/writer (SHP-IMP/SHP-EXP): the tests
    // begin behind those checks, whose cached results are set as a granted licence would set them. Each job runs
    // in a child process of its own (HOME, and so C:\Teltano under MONO_IOMAP, is the child's).
    public class AGInterfacesTests
    {
        static readonly Assembly AGE = typeof(AGInterfaces.EXPORT).Assembly;

        internal static void Granted()
        {
            foreach (var type in new[] { AGE.GetType("AGInterfaces.Licensing"), typeof(Field).Assembly.GetType("Teltano.FieldData.Licensing"),
                typeof(Teltano.Shapefile.Writer).Assembly.GetType("Teltano.Shapefile.Licensing") })
                type.GetProperty("authorized", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
        }

        static object Get(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        // Child: the EXPORT dialog, opened as 003's k60EXP opens it for one field, writes it in AGRES's layout.
        static int Drive_ExportAgres(string[] args)
        {
            Granted();
            AGK_Translation_Loader.I18n.Load();
            var field = ISOXMLTests.NewField("T1", -47);
            field.Flags.Add(new Flag { Name = "Rock", Point = new Point(-46.995, -21.995) });
            var form = new AGInterfaces.EXPORT("secret", 4326, new List<Field> { field }, false);
            ((ComboBox)Get(form, "cbBrand")).SelectedItem = AGInterfaces.Brands.Name.AGRES;
            ((TextBox)Get(form, "txtFolder")).Text = args[0];
            form.Shown += (s, e) => ((Button)Get(form, "btnOK")).PerformClick();
            var result = form.ShowDialog();
            Console.WriteLine(result + " " + Get(form, "_exception"));
            Console.WriteLine("TEXTS " + string.Join(" | ", new[] { form.Text }.Concat(new[] { "btnOK", "btnCancel", "ckbAtts", "lbStatus" }.Select(n => ((Control)Get(form, n)).Text))));
            return result == DialogResult.OK ? 0 : 1;
        }

        // Child: the same dialog as GeoJSON: 009's own licence check refuses and the status says why; behind that check
        // (the exporter the dialog made, granted as a licence would grant it) the file is named after the field.
        static int Drive_ExportGeoJson(string[] args)
        {
            Granted();
            var fields = new List<Field> { ISOXMLTests.NewField("T1", -47) };
            var form = new AGInterfaces.EXPORT("secret", 4326, fields, false);
            ((ComboBox)Get(form, "cbFormat")).SelectedIndex = 1;
            ((TextBox)Get(form, "txtFolder")).Text = args[0];
            form.Show();
            ((Button)Get(form, "btnOK")).PerformClick();
            Console.WriteLine("STATUS " + ((Label)Get(form, "lbStatus")).Text);
            var geojson = (Teltano.GeoJson.GEOJSON_EXPORT)Get(form, "geojson");
            typeof(Teltano.GeoJson.GEOJSON_EXPORT).GetProperty("authorized").SetValue(geojson, true);
            Console.WriteLine("FILE " + geojson.ExportGeoJSON(fields).Item2);
            return 0;
        }

        [Fact]
        public void Export_writes_a_field_in_a_brand_layout_or_as_geojson()
        {
            string home = Child.NewFolder(), output = Path.Combine(home, "out");
            Directory.CreateDirectory(output);
            var (code, log) = Child.Run(Child.Exe, "ExportAgres " + output, home, iomap: false);
            Assert.True(code == 0, log);
            var files = Directory.GetFiles(Path.Combine(output, "GUIAS"), "*.shp").Select(Path.GetFileName).OrderBy(f => f).ToList();
            Assert.Contains("Client#Farm#T1#Boundary.shp", files);
            Assert.Contains("Client#Farm#T1#PointFeature.shp", files);
            Assert.Contains(files, f => f.Contains("AreaFeature"));
            Assert.Contains("TEXTS AgEngine - Exportar | Exportar | Sair | Exportar atributos | Exportação concluída.", log);
            (code, log) = Child.Run(Child.Exe, "ExportGeoJson " + output, home, iomap: false);
            Assert.True(code == 0, log);
            Assert.Contains("STATUS Feature GEOJSON-IMP is not licensed.", log);
            Assert.Contains("FILE " + Path.Combine(output, "Client__Farm__T1.geojson"), log);
            Assert.True(File.Exists(Path.Combine(output, "Client__Farm__T1.geojson")));
        }

        static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);

        /// <summary>The files the import dialog reads from the program folder (C:\Teltano\AgEngine): the brand logos
        /// and the coordinate-system list, made in the child's working folder as Mono names them.</summary>
        internal static void ProgramFolder()
        {
            var images = Path.Combine("C:\\Teltano\\AgEngine\\IMAGES\\IE");
            Directory.CreateDirectory(images);
            foreach (var logo in AGInterfaces.Brands.LLogos)
                using (var bitmap = new System.Drawing.Bitmap(4, 4)) bitmap.Save(Path.Combine(images, logo), System.Drawing.Imaging.ImageFormat.Png);
            var csFile = (string)AGE.GetType("AGInterfaces.Utils").GetProperty("_csFile", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Directory.CreateDirectory(Path.GetDirectoryName(csFile));
            File.WriteAllLines(csFile, new[] { "4326;WGS 84", "31983;SIRGAS 2000 / UTM zone 23S" });
        }

        /// <summary>Opens IMPORT as a program would, picks the brand and the folder, checks every item of the
        /// tree and presses Import; prints what _importRet holds, one featureset a line.</summary>
        internal static int Import(string brand, string folder, Action<AGInterfaces.IMPORT> options = null)
        {
            var form = new AGInterfaces.IMPORT("secret", 4326);
            var closer = Child.CloseDialogs(form, text => Console.WriteLine("BOX " + text));
            closer.Start();
            form.Shown += (s, e) =>
            {
                var brands = (TreeView)Get(form, "treeBrands");
                brands.SelectedNode = brands.Nodes[brand];
                // Picked as a user picks it (a selection made from code is ignored by the dialog).
                Call(form, "treeBrands_AfterSelect", brands, new TreeViewEventArgs(brands.Nodes[brand], TreeViewAction.ByMouse));
                // What btnFolder_Click does once the folder picker returns the folder.
                options?.Invoke(form);
                ((TextBox)Get(form, "txtFolder")).Text = folder;
                Call(form, "MapDriveIfNeeded", folder);
                Call(form, "PopulateContents", Get(form, "_mappedFolder"));
                var tree = (TreeView)Get(form, "tree");
                // Each node opened as a user opens it (fields of the web brands read their contents then).
                tree.CollapseAll();
                tree.ExpandAll();
                tree.ExpandAll();
                void Check(TreeNodeCollection nodes) { foreach (TreeNode node in nodes) { node.Checked = true; Console.WriteLine("NODE " + node.Text); Check(node.Nodes); } }
                Check(tree.Nodes);
                ((Button)Get(form, "btnOK")).PerformClick();
                form.Close();
            };
            // A message box the import shows is closed and its text written out, so that a failure is told, not waited on.
            using (Child.CloseDialogs(form, text => Console.WriteLine("DIALOG " + text.Replace('\n', ' '))))
                form.ShowDialog();
            var ret = form._importRet;
            foreach (var fs in ret.Featuresets)
                Console.WriteLine("FS " + fs.GeometryType + " " + fs.Features.Count + " " + string.Join("|", ((IEnumerable<object>)fs.Features).Cast<Teltano.GeoAPI.Feature>().Select(f => f.GetAttribute("NAME")?.Value)));
            return ret.RETURN == 1 ? 0 : 1;
        }

        // Child: a folder with a boundary shapefile, imported as generic shapefiles.
        static int Drive_ImportShapefiles(string[] args)
        {
            Granted();
            ProgramFolder();
            var fs = new Teltano.GeoAPI.Featureset(Teltano.GeoAPI.GeometryType.Polygon) { EPSG = 4326 };
            fs.Features.Add(new Teltano.GeoAPI.Polygon { OuterRing = ISOXMLTests.Square(-47, -22, 0.01), Attributes = { new Teltano.GeoAPI.Attribute("NAME", "T1") } });
            Directory.CreateDirectory(args[0]);
            if (!Teltano.Shapefile.Writer.SaveAsSHP(fs, Path.Combine(args[0], "T1.shp"), 4326)) return 2;
            return Import("SHP", args[0]);
        }

        [Fact]
        public void Import_reads_a_shapefile_folder()
        {
            string home = Child.NewFolder();
            var (code, log) = Child.Run(Child.Exe, "ImportShapefiles " + Path.Combine(home, "shp"), home, iomap: false);
            Assert.True(code == 0, log);
            Assert.Contains("FS MultiPolygon 1 T1", log);
        }

        // Child: a TASKDATA folder written by 035's ISOXML export (behind its licence check) for one field, imported
        // as ISOXML through the ISOv4 plug-in, which IMPORT finds in the program's DLLs\Plugins folder.
        static int Drive_ImportIsoxml(string[] args)
        {
            Granted();
            typeof(Teltano.Licensing.Licensing).GetProperty("authorized").SetValue(null, true);
            ProgramFolder();
            var plugins = Path.Combine(Path.Combine("C:\\Teltano\\AgEngine", "DLLs\\Plugins"));
            Directory.CreateDirectory(plugins);
            foreach (var file in Directory.GetFiles(ISOXMLTests.PluginFolder()))
                File.Copy(file, Path.Combine(plugins, Path.GetFileName(file)));
            var export = new Teltano.ISOXML.ISOXML_EXPORT("secret", ISOXMLTests.PluginFolder(), args[0]);
            typeof(Teltano.ISOXML.ISOXML_EXPORT).GetProperty("authorized").SetValue(export, true);
            if (!export.ExportISOXML(new List<Field> { ISOXMLTests.NewField("T1", -47) }, false)) return 2;
            return Import("ISOXML", args[0]);
        }

        [Fact]
        public void Import_reads_an_isoxml_taskdata_folder()
        {
            string home = Child.NewFolder();
            var (code, log) = Child.Run(Child.Exe, "ImportIsoxml " + Path.Combine(home, "iso"), home, iomap: false);
            Assert.True(code == 0, log);
            Assert.Contains("FS Polygon 2 T1 ext|T1 hole", log);
            Assert.Contains("FS LineString 1 T1 AB", log);
            Assert.Contains("FS LineString 1 T1 curve", log);
            // Each guidance line listed once under the field (the AB line and the curve).
            Assert.Equal(2, log.Split('\n').Count(l => l.StartsWith("NODE (")));
        }

        // Child: ITF, as IMPORT opens it for CSV/TXT, reads a comma-separated point file (the file dialog's answer is
        // set as its field), lat/long columns chosen, and writes CSV.shp into the data folder.
        static int Drive_ItfCsv(string[] args)
        {
            Granted();
            File.WriteAllLines("C:\\Teltano\\AgEngine\\CONFIG\\COORDINATE_SYSTEMS.txt", new[] { "4326;WGS 84" });
            AGE.GetType("AGInterfaces.Utils").GetMethod("SetDataFolder", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            File.WriteAllLines(args[0], new[] { "NAME,LAT,LON", "P1,-22.0,-47.0,", "P2,-22.001,-47.001", "P3,-22.002,-47.002" });
            var itf = new AGInterfaces.ITF();
            var closer = Child.CloseDialogs(itf, text => Console.WriteLine("BOX " + text));
            closer.Start();
            itf.Shown += async (s, e) =>
            {
                ((RadioButton)Get(itf, "rbVirgula")).Checked = true;
                itf.GetType().GetField("file", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(itf, args[0]);
                itf.GetType().GetField("linhas", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(itf, File.ReadAllLines(args[0]));
                var worker = (System.ComponentModel.BackgroundWorker)Get(itf, "bgw");
                worker.RunWorkerAsync("FormataDados");
                while (worker.IsBusy) await System.Threading.Tasks.Task.Delay(100);
                var lat = (ComboBox)Get(itf, "listLat");
                var lon = (ComboBox)Get(itf, "listLong");
                lat.SelectedIndex = lat.Items.IndexOf("LAT");
                lon.SelectedIndex = lon.Items.IndexOf("LON");
                ((Button)Get(itf, "btnImporta")).PerformClick();
            };
            var result = itf.ShowDialog();
            var shp = Path.Combine((string)AGE.GetType("AGInterfaces.Utils").GetField("_DataFolder", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null), "CSV.shp");
            var read = Teltano.Shapefile.Reader.ReadSHPNoAutoFix(shp, true, false, 4326, 4326);
            Console.WriteLine(result + " POINTS " + read?.Features.Count);
            return 0;
        }

        [Fact]
        public void Itf_turns_a_csv_of_points_into_a_shapefile()
        {
            string home = Child.NewFolder();
            var (code, log) = Child.Run(Child.Exe, "ItfCsv " + Path.Combine(home, "points.csv"), home, iomap: false);
            Assert.True(code == 0, log);
            Assert.Contains("OK POINTS 3", log);
        }

        // Child: an AgData folder (the layout of stubs/Trimble.Ag.FarmModel) with one field's boundary, an AB line and an
        // adaptive landmark, imported as PTx Trimble through Models.TRIMBLE.
        static int Drive_ImportAgData(string[] args)
        {
            Granted();
            typeof(Teltano.Licensing.Licensing).GetProperty("authorized").SetValue(null, true);
            ProgramFolder();
            var agdata = Path.Combine(args[0], "AgData");
            Directory.CreateDirectory(agdata);
            const string square = "[[[-47.0,-22.0],[-46.99,-22.0],[-46.99,-21.99],[-47.0,-21.99],[-47.0,-22.0]]]";
            File.WriteAllText(Path.Combine(agdata, "Clients.json"), "[{\"Key\":\"c1\",\"Name\":\"Client1\"}]");
            File.WriteAllText(Path.Combine(agdata, "Farms.json"), "[{\"Key\":\"f1\",\"Name\":\"Farm1\",\"Client\":\"c1\"}]");
            File.WriteAllText(Path.Combine(agdata, "Fields.json"), "[{\"Key\":\"t1\",\"Name\":\"T1\",\"Farm\":\"f1\"," +
                "\"Boundary\":{\"type\":\"Polygon\",\"coordinates\":" + square + "}," +
                "\"GuidanceGroups\":[{\"Patterns\":[{\"Kind\":\"ABLine\",\"Name\":\"AB1\",\"Geometry\":{\"type\":\"LineString\",\"coordinates\":[[-47.0,-22.0],[-46.99,-21.99]]}}]}]," +
                "\"Landmarks\":[{\"Name\":\"Ada1\",\"Type\":\"Adaptive\",\"Geometry\":{\"type\":\"LineString\",\"coordinates\":[[-47.0,-22.0],[-46.995,-21.995],[-46.99,-21.99]]}}," +
                "{\"Name\":\"Rock\",\"Type\":\"Obstacle\",\"Geometry\":{\"type\":\"Polygon\",\"coordinates\":[[[-46.996,-21.996],[-46.995,-21.996],[-46.995,-21.995],[-46.996,-21.996]]]}}]}]");
            File.WriteAllText(Path.Combine(agdata, "Tasks.json"), "[{\"Key\":\"k1\",\"Name\":\"Plant1\",\"Type\":\"Planting\",\"Field\":\"t1\"," +
                "\"Sessions\":[{\"Products\":[{\"Product\":{\"Name\":\"Soy\"}}],\"Coverage\":{\"type\":\"Polygon\",\"coordinates\":" + square + "}}]}]");
            return Import("TRIMBLE", agdata);
        }

        [Fact]
        public void Import_reads_an_agdata_folder()
        {
            string home = Child.NewFolder();
            var (code, log) = Child.Run(Child.Exe, "ImportAgData " + Path.Combine(home, "trimble"), home, iomap: false);
            Assert.True(code == 0, log);
            Assert.Contains("FS Polygon 1 (Boundary)", log);
            Assert.Contains("FS LineString 1 AB1", log);
            Assert.Contains("FS LineString 1 Ada1", log);
            Assert.Contains("FS Polygon 1 Rock", log);
            Assert.Contains("FS Polygon 1 Plant1", log);
        }

        // Child: PTx FarmENGAGE against the loopback stand-in server whose address is args[1]: the organisation, its
        // client, farm and field, and the field's boundary and guidance line as the server holds them.
        static int Drive_ImportTrimbleAg(string[] args)
        {
            Granted();
            typeof(Teltano.Licensing.Licensing).GetProperty("authorized").SetValue(null, true);
            ProgramFolder();
            Environment.SetEnvironmentVariable("TRIMBLE_AG_API_URL", args[1]);
            return Import("TRIMBLE_AG", "", form => ((CheckBox)Get(form, "ckbLandmarks")).Checked = true);
        }

        /// <summary>Starts stubs/WebApiServer on a free loopback port with the given resources and runs the child driver
        /// against it; returns the child's exit code and output.</summary>
        static (int code, string log) RunAgainstServer(string driver, string resources)
        {
            string home = Child.NewFolder();
            string data = Path.Combine(home, "data.json");
            File.WriteAllText(data, resources);
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string server = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "WebApiServer", "bin", "Debug", "WebApiServer.exe"));
            var psi = new System.Diagnostics.ProcessStartInfo(Child.Mono, "\"" + server + "\" " + port + " \"" + data + "\"")
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (var p = System.Diagnostics.Process.Start(psi))
            {
                Assert.Equal("listening", p.StandardOutput.ReadLine());
                var result = Child.Run(Child.Exe, driver + " " + home + " http://127.0.0.1:" + port + "/", home, iomap: false);
                p.StandardInput.Close();
                p.WaitForExit(10000);
                return result;
            }
        }

        const string Line = "{\"type\":\"LineString\",\"coordinates\":[[-47.0,-22.0],[-46.99,-21.99]]}";
        const string Square = "{\"type\":\"Polygon\",\"coordinates\":[[[-47.0,-22.0],[-46.99,-22.0],[-46.99,-21.99],[-47.0,-21.99],[-47.0,-22.0]]]}";

        [Fact]
        public void Import_reads_trimble_ag_from_the_stand_in_server()
        {
            var (code, log) = RunAgainstServer("ImportTrimbleAg", "{\"token\":\"t\",\"organizations\":[{\"Id\":\"o1\",\"Name\":\"Org1\"}]," +
                "\"organizations/o1/clients\":[{\"Id\":\"c1\",\"Name\":\"Client1\"}]," +
                "\"organizations/o1/farms\":[{\"Id\":\"f1\",\"ClientId\":\"c1\",\"Name\":\"Farm1\"}]," +
                "\"organizations/o1/fields\":[{\"Id\":\"t1\",\"FarmId\":\"f1\",\"Name\":\"T1\"}]," +
                "\"organizations/o1/boundaries\":[{\"Id\":\"b1\",\"FieldId\":\"t1\",\"Geometry\":" + Square + "}]," +
                "\"organizations/o1/guidanceLines?fieldId=t1\":[{\"Id\":\"g1\",\"FieldId\":\"t1\",\"Name\":\"AB1\",\"Geometry\":" + Line + "}]," +
                "\"organizations/o1/landmarks?fieldId=t1\":[{\"Id\":\"l1\",\"FieldId\":\"t1\",\"Name\":\"Rock\",\"Type\":\"Obstacle\"},{\"Id\":\"l2\",\"FieldId\":\"t1\",\"Name\":\"Pin\",\"Type\":\"Flag\"}]," +
                "\"organizations/o1/landmarks/l1\":{\"Id\":\"l1\",\"Geometry\":" + Square + "},\"organizations/o1/landmarks/l2\":{\"Id\":\"l2\",\"Geometry\":{\"type\":\"Point\",\"coordinates\":[-46.995,-21.995]}}," +
                "\"organizations/o1/cropZones\":[],\"organizations/o1/fieldOperations\":[]}");
            Assert.True(code == 0, log);
            Assert.Contains("FS Polygon 1 (boundary)", log.Replace("(Boundary)", "(boundary)"));
            Assert.Contains("FS LineString 1 AB1", log);
            Assert.Contains("FS Polygon 1 Rock", log);
            Assert.Contains("FS Point 1 Pin", log);
        }

        // Child: Topcon TAP API against the stand-in server at args[1] (sign-in through its token).
        static int Drive_ImportTap(string[] args)
        {
            Granted();
            typeof(Teltano.Licensing.Licensing).GetProperty("authorized").SetValue(null, true);
            ProgramFolder();
            Environment.SetEnvironmentVariable("TAP_API_URL", args[1]);
            return Import("TOPCON_TAP_API", "");
        }

        [Fact]
        public void Import_reads_tap_from_the_stand_in_server()
        {
            var (code, log) = RunAgainstServer("ImportTap", "{\"token\":\"t\",\"clients\":[{\"Name\":\"Client1\",\"Farms\":[{\"Name\":\"Farm1\",\"Fields\":[{\"Id\":\"t1\",\"Name\":\"T1\"," +
                "\"Boundaries\":[{\"Id\":\"b1\",\"Name\":\"T1 (Boundary part)\"}]," +
                "\"GuidanceLines\":[{\"Id\":\"g1\",\"GuidanceType\":\"ABLine\",\"CreatedAt\":\"2024-01-01T00:00:00Z\",\"Name\":\"AB1\"}]," +
                "\"Tasks\":[{\"Id\":\"k1\",\"OperationType\":\"Planting\",\"CreatedAt\":\"2024-01-02T00:00:00Z\",\"Name\":\"Plant1\"}]}]}]}]," +
                "\"boundaries/b1\":" + Square + ",\"guidancelines/g1\":" + Line + ",\"tasks/k1\":" + Square + "}");
            Assert.True(code == 0, log);
            Assert.Contains("FS Polygon 1 T1 (Boundary part)", log);
            Assert.Contains("FS LineString 1 AB1", log);
            Assert.Contains("FS Polygon 1 Plant1", log);
        }

        // Child: the Topcon TAP file dialog turns a TAP file (a bare geometry) into a shapefile, and that back into a TAP file.
        static int Drive_TapFiles(string[] args)
        {
            Granted();
            string tap = Path.Combine(args[0], "tap"), shp = Path.Combine(args[0], "shp"), back = Path.Combine(args[0], "back");
            Directory.CreateDirectory(tap);
            File.WriteAllText(Path.Combine(tap, "T1.geojson"), Square.Replace("]]]", "]],[[-46.996,-21.996],[-46.994,-21.996],[-46.994,-21.994],[-46.996,-21.996]]]"));
            var dialog = new Teltano.Topcon.TAP.IMPORT_EXPORT();
            dialog.Shown += (s, e) =>
            {
                ((TextBox)Get(dialog, "txtTap")).Text = tap;
                ((TextBox)Get(dialog, "txtShp")).Text = shp;
                ((Button)Get(dialog, "btnImport")).PerformClick();
                Console.WriteLine("IMPORT " + dialog._count + " " + dialog._exception);
                ((TextBox)Get(dialog, "txtTap")).Text = back;
                ((Button)Get(dialog, "btnExport")).PerformClick();
                Console.WriteLine("EXPORT " + dialog._count + " " + dialog._exception);
                dialog.Close();
            };
            dialog.ShowDialog();
            return 0;
        }

        [Fact]
        public void Tap_file_dialog_turns_tap_files_into_shapefiles_and_back()
        {
            string home = Child.NewFolder();
            var (code, log) = Child.Run(Child.Exe, "TapFiles " + home, home, iomap: false);
            Assert.True(code == 0, log);
            Assert.Contains("IMPORT 1 ", log);
            Assert.True(File.Exists(Path.Combine(home, "shp", "T1.shp")), log);
            var json = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(Path.Combine(home, "back", "T1.geojson")));
            Assert.Equal("T1", (string)json["features"][0]["properties"]["NAME"]);
            Assert.Contains("Polygon", (string)json["features"][0]["geometry"]["type"]);
            // The file's polygon with a hole stays one polygon (written as a multipolygon of one) with its two rings.
            Assert.Single(json["features"]);
            Assert.Equal(2, json["features"][0]["geometry"]["coordinates"][0].Count());
        }
    }
}
