using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AGE;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using BitMiracle.LibTiff.Classic;
using NetTopologySuite.Geometries;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The command the host test loads to stand behind GODTM's licence check: the terrain layers and the surface that
    /// GODTM leaves (its points: the drawing's points; triangulated by the add-in's own AGE_DTM_CREATE).
    /// </summary>
    public class TerrainImageryTestCommands
    {
        [CommandMethod("TESTDTM")]
        public void Surface()
        {
            var db = HostApplicationServices.WorkingDatabase;
            var pts = new List<CoordinateZ>();
            using (var tr = db.TransactionManager.StartTransaction())
                foreach (ObjectId id in (BlockTableRecord)SymbolUtilityServices.GetBlockModelSpaceId(db).GetObject(OpenMode.ForRead))
                    if (id.GetObject(OpenMode.ForRead) is DBPoint p) pts.Add(new CoordinateZ(p.Position.X, p.Position.Y, p.Position.Z));
            foreach (var age in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name == "AGE"))
            {
                Type engine = age.GetType("AGE.AGENGINE");
                foreach (string layer in new[] { "POINTS", "TRIANGLES", "BOUNDARIES", "MASKS", "SLOPEARROWS", "CONTOURS" })
                    age.GetType("AGE.AUTOCAD").GetMethod("Cria_Layer").Invoke(null, new[] { engine.GetField("LAY_TERRAIN_" + layer).GetValue(null), engine.GetField("RGB_TERRAIN_" + layer).GetValue(null) });
                engine.GetField("AGE_TERRAIN_POINTS").SetValue(null, pts);
                engine.GetField("AGE_TERRAIN_TRIANGLES").SetValue(null, engine.GetMethod("AGE_DTM_CREATE").Invoke(null, new object[] { false }));
            }
        }

        /// <summary>GODTM's drawing of that surface (aeSurface_Show) as its dialog asks: boundaries, triangles, contours
        /// every 2 with every second one a master, slope arrows of a fixed size 4.</summary>
        [CommandMethod("TESTDTMSHOW")]
        public void Show()
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var age = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "AGE" && a.GetType("AGE.AGENGINE").GetField("LAY_TERRAIN_POINTS").GetValue(null) != null);
            var cad = Activator.CreateInstance(age.GetType("AGE.AUTOCAD"));
            cad.GetType().GetMethod("aeSurface_Show").Invoke(cad, new object[] { doc, doc.Database, doc.Editor, false, false, false, true, true, true, false, false, false, true, true, 4.0, 2.0, 2 });
        }
    }

    // The AGE add-in's terrain (own DTM) and imagery.
    public class TerrainImageryTests
    {
        static string Bin => AppDomain.CurrentDomain.BaseDirectory;

        static List<Coordinate> Line(params double[] xy) => Enumerable.Range(0, xy.Length / 2).Select(i => new Coordinate(xy[2 * i], xy[2 * i + 1])).ToList();

        // A plane z = 100 + x/10 over the square 0..100, with its centre: four triangles meeting there.
        const string Plane = "POINT\n0,0,100\nPOINT\n100,0,110\nPOINT\n100,100,110\nPOINT\n0,100,100\nPOINT\n50,50,105\n";

        // The surface of a 3 x 3 grid 50 apart with z = x/10, and a far point whose triangles have edges over 400.
        static List<CoordinateZ> Grid() =>
            (from x in new[] { 0.0, 50, 100 } from y in new[] { 0.0, 50, 100 } select new CoordinateZ(x, y, x / 10))
            .Concat(new[] { new CoordinateZ(500, 0, 50) }).ToList();

        // Every terrain and imagery command behind the licence check stops at the login, before any dialog or prompt.
        [Fact]
        public void LicensedTerrainAndImageCommandsStopAtTheLogin()
        {
            string[] licensed = { "GODTM", "GOCRV", "GOIMG", "GOBGI", "GOBGR" };
            string output = AGETests.Host(string.Join("\n", licensed) + "\nQUIT\n").Replace("\r", "");
            foreach (string c in licensed)
            {
                string run = output.Substring(output.IndexOf("Command: " + c + "\n"));
                run = run.Substring(0, run.IndexOf("Command:", 5));
                Assert.Contains("Login failed", run);
                Assert.DoesNotContain("Select", run);
            }
        }

        // On the surface GODTM leaves: GOELE prints the elevation at the pick (none off the surface), GOTRI outlines the
        // picked triangle on layer 0, GODIR draws its slope arrow pointing down the plane (-X), GOSAM marks the surface's
        // elevation under each vertex of the selected line, leaving out the one off the surface.
        [Fact]
        public void FreeTerrainCommandsAnswerFromTheSurface()
        {
            string output = AGETests.Host(Plane + "NETLOAD\n" + Path.Combine(Bin, "Tests.exe") + "\nTESTDTM\nGOELE\n30,60\nGOELE\n200,200\n" +
                "GOTRI\n50,10\nGODIR\n50,10\nPLINE\n10,50\n90,50\n150,50\n\nGOSAM\nALL\n\nLIST\nQUIT\n").Replace("\r", "");
            string ele = output.Substring(output.IndexOf("Command: GOELE"));
            Assert.Contains("103.00", ele.Substring(0, ele.IndexOf("Command: GOELE", 5)));
            Assert.DoesNotContain(".00", ele.Substring(ele.IndexOf("Command: GOELE", 5), ele.IndexOf("Command: GOTRI") - ele.IndexOf("Command: GOELE", 5)));
            string[] listed = output.Substring(output.LastIndexOf("Command: LIST")).Split(new[] { "LWPOLYLINE", "POINT  Layer" }, StringSplitOptions.None);
            string tri = listed.Single(p => p.Contains("Layer: \"0\"") && p.Contains("Color: 2"));
            foreach (string v in new[] { "X=    0.0000  Y=    0.0000", "X=  100.0000  Y=    0.0000", "X=   50.0000  Y=   50.0000" }) Assert.Contains(v, tri);
            string arrow = listed.Single(p => p.Contains("MDT_SETAS"));
            Assert.Contains("X=   62.5000  Y=   16.6667", arrow.Substring(0, arrow.IndexOf("X=   50.0000")));
            Assert.Contains("X=   37.5000  Y=   16.6667", arrow);
            string points = string.Join("|", listed.Skip(1).Where(p => p.Contains("at point,")));
            Assert.Contains("X=   10.0000  Y=   50.0000  Z=  101.0000", points);
            Assert.Contains("X=   90.0000  Y=   50.0000  Z=  109.0000", points);
            Assert.DoesNotContain("X=  150.0000", points);
        }

        // GODTM's drawing, behind its licence check: the four triangles and the square's outline, contours at 102 to 110
        // (x = 20 ... 100), 104 and 108 in the master colour, and one slope arrow a triangle, all 4 long, pointing to -X.
        [Fact]
        public void SurfaceIsDrawnAsTheDtmDialogAsks()
        {
            string output = AGETests.Host(Plane + "NETLOAD\n" + Path.Combine(Bin, "Tests.exe") + "\nTESTDTM\nTESTDTMSHOW\nLIST\nQUIT\n").Replace("\r", "");
            string[] listed = output.Substring(output.LastIndexOf("Command: LIST")).Split(new[] { "LWPOLYLINE" }, StringSplitOptions.None).Skip(1).ToArray();
            Assert.Equal(4, listed.Count(p => p.Contains("MDT_TRIANGULOS")));
            Assert.Contains("area   10000.0000", listed.Single(p => p.Contains("MDT_LIMITES")));
            string[] contours = listed.Where(p => p.Contains("MDT_CURVAS")).ToArray();
            Assert.Equal(new[] { "160,82,45", "128,0,0", "160,82,45", "128,0,0", "160,82,45" }, contours.Select(p => p.Substring(p.IndexOf("Color: ") + 7).Split('\n')[0].Trim()));
            Assert.Contains("X=   40.0000  Y=    0.0000", contours[1]);
            string[] arrows = listed.Where(p => p.Contains("MDT_SETAS")).ToArray();
            Assert.Equal(4, arrows.Length);
            Assert.All(arrows, a => Assert.Contains("length  4.0000", a));
        }

        // Child: GOBGI's background of the view (the drawing's extents, 100 x 50) from the maps service at args[0], asked
        // twice: the second image takes the first one's place.
        static int Drive_TerrainBackground(string[] args)
        {
            Environment.SetEnvironmentVariable("AGE_MAPS_URL", args[0]);
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Add("");
            using (var tr = doc.Database.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(doc.Database), OpenMode.ForWrite);
                var pl = new Polyline();
                pl.AddVertexAt(0, new Autodesk.AutoCAD.Geometry.Point2d(0, 0), 0, 0, 0);
                pl.AddVertexAt(1, new Autodesk.AutoCAD.Geometry.Point2d(100, 50), 0, 0, 0);
                ms.AppendEntity(pl);
                tr.AddNewlyCreatedDBObject(pl, true);
                tr.Commit();
            }
            var cad = new AUTOCAD();
            cad.Le_stream();
            cad.Le_stream();
            using (var tr = doc.Database.TransactionManager.StartTransaction())
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(doc.Database), OpenMode.ForRead))
                    if (tr.GetObject(id, OpenMode.ForRead) is RasterImage image)
                    {
                        image.List();
                        Console.WriteLine("\nFILE " + File.ReadAllText(((RasterImageDef)tr.GetObject(image.ImageDefId, OpenMode.ForRead)).SourceFileName));
                    }
            return 0;
        }

        // GOBGI: the view's window in the drawing's coordinate system goes to the maps service; its image is attached over
        // the view, and the next one replaces it.
        [Fact]
        public void BackgroundImageCoversTheView()
        {
            var (code, output) = AgainstMapsService("{\"image?bbox=0,0,100,50&epsg=31982&width=1024&height=512\":\"picture\"}", "TerrainBackground");
            Assert.True(code == 0, output);
            Assert.Single(output.Split('\n'), l => l.Trim() == "FILE picture");
            Assert.Contains("BGI_", output);
            Assert.Contains("X=    0.0000  Y=    0.0000", output);
            Assert.Contains("100.0000  50.0000", output);
        }

        // Runs the child driver against the stand-in server serving the resources (the maps service), its address first.
        static (int code, string output) AgainstMapsService(string resources, string driver, params string[] args)
        {
            string home = Child.NewFolder(), data = Path.Combine(home, "data.json");
            File.WriteAllText(data, resources);
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var psi = new System.Diagnostics.ProcessStartInfo(Child.Mono, "\"" + Path.GetFullPath(Path.Combine(Bin, "..", "..", "..", "stubs", "WebApiServer", "bin", "Debug", "WebApiServer.exe")) + "\" " + port + " \"" + data + "\"")
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (var server = System.Diagnostics.Process.Start(psi))
            {
                Assert.Equal("listening", server.StandardOutput.ReadLine());
                var result = Child.Run(Child.Exe, driver + " http://127.0.0.1:" + port + "/ " + string.Join(" ", args), home, iomap: false);
                server.StandardInput.Close();
                server.WaitForExit(10000);
                return result;
            }
        }

        // Child: opens the terrain or imagery dialog args[0] as a user would, after the presets the command makes (GODTM's drawing values,
        // GOIMG's image header), sets "control=value" (a number, box 1/0, or list item) and clicks "=button"; prints the
        // numbers it showed and its result holder.
        static int Drive_TerrainDialog(string[] args)
        {
            DTM.AGE_DTM_PARAMETERS = new List<string> { "1", "0", "1", "1", "0", "0", "1", "0", "25.00", "0", "0.50", "10", "1", "3.00" };
            AGENGINE.IMGCSYSDATA = new[] { "3", "2", "31982", "PROJECTED" };
            var form = (Form)Activator.CreateInstance(typeof(DTM).Assembly.GetType("AGE." + args[0]));
            form.Shown += (s, e) =>
            {
                foreach (var n in form.Controls.OfType<NumericUpDown>()) Console.WriteLine("SHOWN " + n.Name + "=" + n.Value.ToString(CultureInfo.InvariantCulture));
                foreach (var c in form.Controls.OfType<CheckBox>()) Console.WriteLine("SHOWN " + c.Name + "=" + c.Checked);
                foreach (var a in args.Skip(1))
                {
                    var kv = a.Split('=');
                    if (kv[0] == "") { ((Button)form.Controls.Find(kv[1], false)[0]).PerformClick(); break; }
                    var c = form.Controls.Find(kv[0], false)[0];
                    if (c is NumericUpDown num) num.Value = decimal.Parse(kv[1], CultureInfo.InvariantCulture);
                    else if (c is CheckBox chk) chk.Checked = kv[1] == "1";
                    else ((ComboBox)c).SelectedItem = kv[1];
                }
            };
            form.ShowDialog();
            var ret = typeof(AGENGINE).GetField("_" + args[0].ToLowerInvariant() + "Ret").GetValue(null);
            foreach (var f in ret.GetType().GetFields()) Console.WriteLine("RET " + f.Name + "=" + Convert.ToString(f.GetValue(ret), CultureInfo.InvariantCulture));
            return 0;
        }

        static Dictionary<string, string> Dialog(params string[] args)
        {
            var (code, output) = Child.Run(Child.Exe, "TerrainDialog " + string.Join(" ", args), Child.NewFolder());
            Assert.True(code == 0, output);
            return output.Split('\n').Where(l => l.StartsWith("RET ") || l.StartsWith("SHOWN ")).Select(l => l.Trim().Split(new[] { ' ' }, 2)[1].Split('='))
                .ToDictionary(kv => kv[0], kv => kv[1]);
        }

        static double D(Dictionary<string, string> r, string k) => double.Parse(r[k], CultureInfo.InvariantCulture);

        // GODTM: the dialog opens with the drawing's values; with the edge limit on at 80 the far point's long triangles
        // go, leaving the grid's 8 and its square outline; contours every 3 cross it at x = 30, 60, 90, each one line.
        [Fact]
        public void DtmDialogBuildsTheLimitedSurfaceItsOutlineAndContours()
        {
            var ret = Dialog("DTM", "chkLimTri=1", "nrMaxTri=80", "nrDvCurvas=3", "=btnShow");
            Assert.Equal((25.0, 0.5, 10.0), (D(ret, "nrMaxTri"), D(ret, "nrDvCurvas"), D(ret, "nrIMestras")));
            Assert.Equal(("True", "False"), (ret["chkShowSet"], ret["chkShowPts"]));
            Assert.Equal(("1", "True", "True"), (ret["RETURN"], ret["LIMTRI"], ret["FIXARROWSZ"]));
            AGENGINE.AGE_TERRAIN_POINTS = Grid();
            AGENGINE.AGE_TERRAIN_MAXEDGE = D(ret, "MAXTRI");
            AGENGINE.AGE_TERRAIN_TRIANGLES = AGENGINE.AGE_DTM_CREATE(bool.Parse(ret["LIMTRI"]));
            Assert.Equal(8, AGENGINE.AGE_TERRAIN_TRIANGLES.Count);
            var outline = Assert.Single(AGENGINE.AGE_DTM_BOUNDARY());
            Assert.Equal(10000, new GeometryFactory().CreatePolygon(outline.ToArray()).Area, 6);
            var contours = AGENGINE.AGE_DTM_CONTOURS(AGENGINE.AGE_TERRAIN_TRIANGLES, D(ret, "DVCURVAS"));
            Assert.Equal(new[] { 3.0, 6, 9 }, contours.Select(c => c.COTA));
            foreach (var c in contours)
            {
                Assert.All(c.COORDS, p => Assert.Equal(c.COTA * 10, p.X, 9));
                Assert.Equal(new[] { 0.0, 100 }, new[] { c.COORDS.First().Y, c.COORDS.Last().Y }.OrderBy(y => y));
            }
            Assert.Equal(10, AGENGINE.AGE_DTM_CREATE(false).Count);
            // every other button hands back the same values, with its own action
            Assert.Equal(("5", "0.5"), (Dialog("DTM", "=btnSelLim")["RETURN"], Dialog("DTM", "=btnClose")["DVCURVAS"]));
        }

        // Child: the maps service's answer for the window GOCRV's second button asks for, through AE_READ_MAPS (args[0]
        // the service's address), contoured as the dialog's values (args[1], args[2]) say.
        static int Drive_TerrainMaps(string[] args)
        {
            Environment.SetEnvironmentVariable("AGE_MAPS_URL", args[0]);
            var pts = AGENGINE.AE_READ_MAPS(new Coordinate(0, 0), new Coordinate(100, 100), 31982);
            Console.WriteLine("POINTS " + pts.Count);
            foreach (var c in AGENGINE.AGE_CREATE_CONTOURS(pts, double.Parse(args[1], CultureInfo.InvariantCulture), double.Parse(args[2], CultureInfo.InvariantCulture)))
                Console.WriteLine("CONTOUR " + c.COTA.ToString(CultureInfo.InvariantCulture) + " " + c.COORDS.Min(p => p.X).ToString(CultureInfo.InvariantCulture));
            return 0;
        }

        // GOCRV: the dialog's interval 3 and edge limit 80; from the maps service's points of the window (the one outside
        // it left out), contours at 3, 6 and 9; from selected points (button 1) the same, the far point limited away.
        [Fact]
        public void SurfaceDialogContoursThePointsOfTheMapsService()
        {
            var ret = Dialog("SURFACE", "nrDV=3", "nrMaxSz=80", "=btnMaps");
            Assert.Equal("2", ret["RETURN"]);
            string grid = "[" + string.Join(",", Grid().Select(p => "[" + p.X + "," + p.Y + "," + p.Z + "]")) + "]";
            var (code, output) = AgainstMapsService("{\"elevation?bbox=0,0,100,100&epsg=31982\":" + grid + "}", "TerrainMaps", ret["DV"], ret["MAXSZ"]);
            Assert.True(code == 0, output);
            Assert.Contains("POINTS 9", output);
            Assert.Equal(new[] { "CONTOUR 3 30", "CONTOUR 6 60", "CONTOUR 9 90" }, output.Split('\n').Where(l => l.StartsWith("CONTOUR")).Select(l => l.Trim()));
            Assert.Equal("1", Dialog("SURFACE", "=btnPoints")["RETURN"]);
            Assert.Equal(3, AGENGINE.AGE_CREATE_CONTOURS(Grid(), 3, 80).Count);
            Assert.Equal(16, AGENGINE.AGE_CREATE_CONTOURS(Grid(), 3, 0).Count);
        }

        // A GeoTIFF of 3 x 2 float pixels 10 m wide from (500000, 7400000) down, in EPSG code (projected or geographic),
        // placed by tie point and scale, or by a transformation that turns its rows by 90 degrees.
        static string GeoTiff(string folder, int model, int code, bool rotated)
        {
            Tiff.TiffExtendProc parent = null;
            parent = Tiff.SetTagExtender(t =>
            {
                t.MergeFieldInfo(new[] { TiffTag.GEOTIFF_MODELPIXELSCALETAG, TiffTag.GEOTIFF_MODELTIEPOINTTAG, TiffTag.GEOTIFF_MODELTRANSFORMATIONTAG, TiffTag.GEOTIFF_GEOKEYDIRECTORYTAG }
                    .Select(tag => new TiffFieldInfo(tag, -1, -1, tag == TiffTag.GEOTIFF_GEOKEYDIRECTORYTAG ? TiffType.SHORT : TiffType.DOUBLE, FieldBit.Custom, true, true, tag.ToString())).ToArray(), 4);
                parent?.Invoke(t);
            });
            string file = Path.Combine(folder, "image.tif");
            using (var t = Tiff.Open(file, "w"))
            {
                t.SetField(TiffTag.IMAGEWIDTH, 3); t.SetField(TiffTag.IMAGELENGTH, 2); t.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                t.SetField(TiffTag.BITSPERSAMPLE, 32); t.SetField(TiffTag.SAMPLEFORMAT, SampleFormat.IEEEFP);
                t.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK); t.SetField(TiffTag.ROWSPERSTRIP, 2);
                if (rotated) t.SetField(TiffTag.GEOTIFF_MODELTRANSFORMATIONTAG, 16, new double[] { 0, 10, 0, 500000, 10, 0, 0, 7400000, 0, 0, 0, 0, 0, 0, 0, 1 });
                else
                {
                    t.SetField(TiffTag.GEOTIFF_MODELPIXELSCALETAG, 3, new double[] { 10, 10, 0 });
                    t.SetField(TiffTag.GEOTIFF_MODELTIEPOINTTAG, 6, new double[] { 0, 0, 0, 500000, 7400000, 0 });
                }
                if (model > 0) t.SetField(TiffTag.GEOTIFF_GEOKEYDIRECTORYTAG, 12, new short[] { 1, 1, 0, 2, 1024, 0, 1, (short)model, (short)(model == 1 ? 3072 : 2048), 0, 1, (short)code });
                for (int r = 0; r < 2; r++)
                {
                    var row = new byte[12];
                    for (int c = 0; c < 3; c++) Buffer.BlockCopy(BitConverter.GetBytes((float)(100 + 10 * r + c)), 0, row, 4 * c, 4);
                    t.WriteScanline(row, r);
                }
            }
            Tiff.SetTagExtender(parent);
            return file;
        }

        // Child: GOIMG's insertion of the bitmap (args[0]) in a new drawing: placed resoY below the origin, resoX by resoY,
        // then turned by args[1] radians about the origin; prints the image as LIST does.
        static int Drive_TerrainRaster(string[] args)
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Add("");
            var cad = new AUTOCAD();
            cad.RotacionaRaster(cad.InsereRaster(args[0], new List<double> { 500000, 7399980 }, 30, 20, 0), new List<double> { 500000, 7400000 }, double.Parse(args[1], CultureInfo.InvariantCulture));
            using (var tr = doc.Database.TransactionManager.StartTransaction())
                foreach (ObjectId id in (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(doc.Database), OpenMode.ForRead)) tr.GetObject(id, OpenMode.ForRead).List();
            return 0;
        }

        // GOIMG: the image's header is projected EPSG 31982; the dialog asks for points every 2 pixels, a CSV, a shapefile and a PNG
        // bitmap: points at the centres of pixels (0,0) and (0,2) with their values, the CSV of them, a 3 x 2 bitmap
        // placed 30 x 20 from the upper-left corner, then turned about it.
        [Fact]
        public void ImageDialogTurnsTheGeoTiffIntoPointsCsvAndAPlacedBitmap()
        {
            string folder = Child.NewFolder(), tif = GeoTiff(folder, 1, 31982, false);
            AGENGINE.AGE_READ_IMAGE_INFO(tif);
            Assert.Equal(("31982", "PROJECTED"), (AGENGINE.IMGCSYSDATA[2], AGENGINE.IMGCSYSDATA[3]));
            var ret = Dialog("IMAGEORREF", "chkPTS=1", "chkCSV=1", "chkSHP=1", "chkIMG=1", "nrSampling=2", "cmbType=PNG", "=btnOK");
            Assert.Equal(("1", "PNG", "2"), (ret["RETURN"], ret["IMGTYPE"], ret["SAMPLING"]));
            var r = AGENGINE.AGE_IMAGE_PROCESSING(tif, bool.Parse(ret["GCSV"]), bool.Parse(ret["GSHP"]), bool.Parse(ret["GIMG"]), bool.Parse(ret["GPTS"]), int.Parse(ret["SAMPLING"]), D(ret, "SCALING"), ret["IMGTYPE"]);
            Assert.Equal((Path.Combine(folder, "image.png"), 500000.0, 7400000.0, 30.0, 20.0, 0.0), (r.FILE, r.COORDS_DXF[0], r.COORDS_DXF[1], r.RESOLUTION_DXF, r.RESOLUTION_SCALED, r.Item8));
            Assert.Equal(new[] { "500005,7399995,100", "500025,7399995,102" }, r.Item9.Select(p => string.Join(",", p.Select(v => v.ToString(CultureInfo.InvariantCulture)))));
            Assert.Equal(new[] { "X;Y;Z", "500005;7399995;100", "500025;7399995;102" }, File.ReadAllLines(Path.Combine(folder, "image.csv")));
            Assert.Equal(new[] { 100.0, 102 }, NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(Path.Combine(folder, "image.shp")).Select(f => Convert.ToDouble(f.Attributes["VALUE"])));
            using (var bmp = new System.Drawing.Bitmap(r.FILE)) Assert.Equal((3, 2, 255), (bmp.Width, bmp.Height, (int)bmp.GetPixel(2, 1).R));
            var (code, output) = Child.Run(Child.Exe, "TerrainRaster \"" + r.FILE + "\" " + (Math.PI / 2).ToString("R", CultureInfo.InvariantCulture), Child.NewFolder());
            Assert.True(code == 0, output);
            Assert.Contains("IMAGE", output);
            Assert.Contains("image.png", output);
            Assert.Contains("X=500020.0000  Y=7400000.0000", output);
            Assert.Contains("30.0000  20.0000", output);
            Assert.Contains("Rotation: 90.0000", output);
        }

        // The header rules GOIMG refuses by: geographic or unreferenced images, and rows turned by the transformation.
        [Fact]
        public void ImageHeaderRules()
        {
            AGENGINE.AGE_READ_IMAGE_INFO(GeoTiff(Child.NewFolder(), 2, 4326, false));
            Assert.Equal(("4326", "GEOGRAPHIC"), (AGENGINE.IMGCSYSDATA[2], AGENGINE.IMGCSYSDATA[3]));
            AGENGINE.AGE_READ_IMAGE_INFO(GeoTiff(Child.NewFolder(), 0, 0, false));
            Assert.Equal(("0", "UNKNOWN"), (AGENGINE.IMGCSYSDATA[2], AGENGINE.IMGCSYSDATA[3]));
            AGENGINE.AGE_READ_IMAGE_INFO(GeoTiff(Child.NewFolder(), 1, 31982, true));
            Assert.Equal(Math.PI / 2, double.Parse(AGENGINE.IMGCSYSDATA[8], CultureInfo.InvariantCulture), 9);
            Assert.Equal(("10", "10", "500000", "7400000"), (AGENGINE.IMGCSYSDATA[4], AGENGINE.IMGCSYSDATA[5], AGENGINE.IMGCSYSDATA[6], AGENGINE.IMGCSYSDATA[7]));
        }

        // The surface's rules: elevation 0, no triangle and no sample off it; a triangle found on its side; fewer than
        // three places or a line give no triangles, a repeated place counts once; a flat triangle has no slope and a
        // tilted one points down its slope; no contours for a non-positive interval; a contour round a peak closes; one
        // through vertices is one line through them; segments whose ends meet within a millionth are chained (draw_mesh).
        [Fact]
        public void SurfaceRules()
        {
            var tilted = new List<CoordinateZ> { new CoordinateZ(0, 0, 100), new CoordinateZ(100, 0, 110), new CoordinateZ(0, 100, 100) };
            AGENGINE.AGE_TERRAIN_POINTS = tilted.Concat(new[] { new CoordinateZ(0, 0, 50) }).ToList();
            AGENGINE.AGE_TERRAIN_TRIANGLES = AGENGINE.AGE_DTM_CREATE(false);
            var t = Assert.Single(AGENGINE.AGE_TERRAIN_TRIANGLES);
            Assert.Equal(0, AGENGINE.AGE_DTM_ELE_FROM_PT(new Coordinate(80, 80)));
            Assert.Null(AGENGINE.AGE_DTM_TRI_FROM_PT(new Coordinate(80, 80)));
            Assert.NotNull(AGENGINE.AGE_DTM_TRI_FROM_PT(new Coordinate(50, 50)));
            Assert.Equal(105, AGENGINE.AGE_DTM_ELE_FROM_PT(new Coordinate(50, 10)), 9);
            Assert.Single(AGENGINE.AGE_DTM_SAMPLE_ELEVATIONS(AGENGINE.AGE_TERRAIN_TRIANGLES, Line(10, 10, 90, 90)));
            var s = AGENGINE.AGE_DTM_TRIANGLE_NATURAL_SLOPE(t);
            Assert.Equal((Math.PI, 0.1), (Math.Abs(s.ang), Math.Round(s.slope, 12)));
            Assert.True(s.p2.X < s.centre.X && s.len > 0);
            AGENGINE.AGE_TERRAIN_POINTS = tilted.Select(p => new CoordinateZ(p.X, p.Y, 7)).ToList();
            var flat = AGENGINE.AGE_DTM_TRIANGLE_NATURAL_SLOPE(AGENGINE.AGE_DTM_CREATE(false)[0]);
            Assert.Equal((0.0, 0.0, 0.0), (flat.ang, flat.slope, flat.len));
            Assert.Empty(AGENGINE.AGE_DTM_CONTOURS(AGENGINE.AGE_DTM_CREATE(false), 0));
            AGENGINE.AGE_TERRAIN_POINTS = tilted.Take(2).ToList();
            Assert.Empty(AGENGINE.AGE_DTM_CREATE(false));
            AGENGINE.AGE_TERRAIN_POINTS = Line(0, 0, 10, 0, 20, 0).Select(p => new CoordinateZ(p.X, p.Y, 1)).ToList();
            Assert.Empty(AGENGINE.AGE_DTM_CREATE(false));
            var grid = (from x in new[] { 0.0, 50, 100 } from y in new[] { 0.0, 50, 100 } select new CoordinateZ(x, y, x == 50 && y == 50 ? 10 : 0)).ToList();
            var c = Assert.Single(AGENGINE.AGE_CREATE_CONTOURS(grid, 5, 0));
            Assert.True(c.COORDS.First().Equals2D(c.COORDS.Last()) && c.COORDS.Count > 4);
            var through = AGENGINE.AGE_CREATE_CONTOURS(Grid().Take(9).ToList(), 5, 0).First();
            Assert.Equal(5, through.COTA);
            Assert.Equal(3, through.COORDS.Count);
            Assert.All(through.COORDS, p => Assert.Equal(50, p.X));
            var segs = new List<List<CoordinateZ>> { new List<CoordinateZ> { new CoordinateZ(0, 0, 0), new CoordinateZ(1, 0, 0) },
                new List<CoordinateZ> { new CoordinateZ(2, 0, 0), new CoordinateZ(1 + 1e-9, 0, 0) }, new List<CoordinateZ> { new CoordinateZ(5, 5, 0), new CoordinateZ(6, 6, 0) } };
            Assert.Equal(new[] { 3, 2 }, AGENGINE.AGK_JOIN_LINES(segs).Select(l => l.Count).OrderByDescending(n => n));
        }

        // Child: GODTM's points with its masks (GetSurfacePoints with SELLIM) over the grid's surface: the points layer
        // holds the grid and a point added since (55,45), the masks layer two squares, round (0,0) and round (50,50).
        static int Drive_TerrainMaskedPoints(string[] args)
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Add("");
            AGENGINE.AGE_READ_OPTIONS();
            AUTOCAD.Cria_Layer(AGENGINE.LAY_TERRAIN_POINTS, AGENGINE.RGB_TERRAIN_POINTS);
            AUTOCAD.Cria_Layer(AGENGINE.LAY_TERRAIN_MASKS, AGENGINE.RGB_TERRAIN_MASKS);
            AGENGINE.AGE_TERRAIN_POINTS = Grid().Take(9).ToList();
            AGENGINE.AGE_TERRAIN_TRIANGLES = AGENGINE.AGE_DTM_CREATE(false);
            using (var tr = doc.Database.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(doc.Database), OpenMode.ForWrite);
                foreach (var p in AGENGINE.AGE_TERRAIN_POINTS.Concat(new[] { new CoordinateZ(55, 45, 5.5) }))
                {
                    var pt = new DBPoint(new Autodesk.AutoCAD.Geometry.Point3d(p.X, p.Y, p.Z)) { Layer = AGENGINE.LAY_TERRAIN_POINTS };
                    ms.AppendEntity(pt);
                    tr.AddNewlyCreatedDBObject(pt, true);
                }
                foreach (double c in new[] { 0.0, 50 })
                {
                    var pl = new Polyline { Layer = AGENGINE.LAY_TERRAIN_MASKS, Closed = true };
                    foreach (var v in Line(c - 10, c - 10, c + 10, c - 10, c + 10, c + 10, c - 10, c + 10))
                        pl.AddVertexAt(pl.NumberOfVertices, new Autodesk.AutoCAD.Geometry.Point2d(v.X, v.Y), 0, 0, 0);
                    ms.AppendEntity(pl);
                    tr.AddNewlyCreatedDBObject(pl, true);
                }
                tr.Commit();
            }
            foreach (var p in AUTOCAD.GetSurfacePoints(true)) Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "POINT {0} {1} {2}", p.X, p.Y, p.Z));
            return 0;
        }

        // GODTM's surface with two masks keeps what lies in either of them, the point added to the layer among it.
        [Fact]
        public void EveryMaskKeepsItsPartOfTheSurface()
        {
            var (code, output) = Child.Run(Child.Exe, "TerrainMaskedPoints", Child.NewFolder());
            Assert.True(code == 0, output);
            Assert.Contains("POINT 0 0 0\n", output);
            Assert.Contains("POINT 50 50 5\n", output);
            Assert.Contains("POINT 55 45 5.5\n", output);
            Assert.DoesNotContain("POINT 100 ", output);
        }

        // GODTM's masks (SELLIM): the surface cut to the mask keeps the points inside it and adds its outline's vertices
        // and its crossings with the triangles' edges, at the surface's elevation there.
        [Fact]
        public void MaskCutsTheSurfaceAtItsOutline()
        {
            AGENGINE.AGE_TERRAIN_POINTS = Grid().Take(9).ToList();
            AGENGINE.AGE_TERRAIN_TRIANGLES = AGENGINE.AGE_DTM_CREATE(false);
            var cut = AGENGINE.AGE_DTM_CUT_SURFACE(Line(25, 25, 75, 25, 75, 75, 25, 75));
            Assert.Contains(cut, p => p.Equals2D(new Coordinate(50, 50)) && p.Z == 5);
            Assert.Contains(cut, p => p.Equals2D(new Coordinate(75, 25)) && Math.Abs(p.Z - 7.5) < 1e-9);
            Assert.Contains(cut, p => p.Equals2D(new Coordinate(50, 25)) && Math.Abs(p.Z - 5) < 1e-9);
            Assert.DoesNotContain(cut, p => p.X < 25 || p.X > 75 || p.Y < 25 || p.Y > 75);
            Assert.All(cut, p => Assert.Equal(p.X / 10, p.Z, 9));
        }
    }
}
