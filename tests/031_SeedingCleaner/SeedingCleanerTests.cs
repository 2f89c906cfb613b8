using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Topology;
using Seeding_Cleaner;
using Xunit;

namespace Tests
{
    public class SeedingCleanerTests
    {
        /// <summary>
        /// Invokes a private instance method of SeedOpCleaner by name.
        /// </summary>
        static object Call(object o, string name, params object[] args) =>
            typeof(SeedOpCleaner).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);

        static FieldInfo Field(string name) => typeof(SeedOpCleaner).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);

        // Child: starts the form as Main does; the login box is answered and its text printed.
        static int Drive_SeedingLogin(string[] args)
        {
            AGK_Translation_Loader.I18n.Load();
            Child.CloseDialogs(null, text => Console.WriteLine("BOX: " + text));
            new SeedOpCleaner().Show();
            Console.WriteLine("FORM OPENED");
            return 0;
        }

        // Child: the form behind its licence check (its constructor, which makes the check, is skipped), the file
        // picked as btnSHP_Click does, then Process clicked. args: shapefile, "z" to keep the elevation, and
        // "cancel" to open the file box again and cancel it first.
        static int Drive_SeedingClean(string[] args)
        {
            AGK_Translation_Loader.I18n.Load();
            // No SeedOpCleaner constructor or field initialiser runs; Form's constructor is then
            // run on the bare object so it can still be shown.
            var form = (SeedOpCleaner)FormatterServices.GetUninitializedObject(typeof(SeedOpCleaner));
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
            // Builds the controls the skipped constructor would have made; the fields read below
            // are null without it.
            Call(form, "InitializeComponent");
            form.Show();
            ((CheckBox)Field("ckbElevation").GetValue(form)).Checked = args[1] == "z";
            ((ListBox)Field("listSHP").GetValue(form)).Items.Add(Path.GetFileName(args[0]));
            Call(form, "BuscaAttList", args[0]);
            // The dialog holds the file name as a pick would leave it, so a cancelled second pick
            // still finds it.
            Field("open").SetValue(form, new OpenFileDialog { FileName = args[0] });
            Field("_shapefile").SetValue(form, args[0]);
            Child.CloseDialogs(form, text => Console.WriteLine("BOX: " + text));
            // With a third argument the file box is opened and cancelled before Process, and the
            // run must still clean the file set above.
            if (args.Length > 2) Call(form, "btnSHP_Click", null, EventArgs.Empty);
            Call(form, "btnProcessa_Click", null, EventArgs.Empty);
            Console.WriteLine("STATUS " + ((ToolStripStatusLabel)Field("status").GetValue(form)).Text);
            return 0;
        }

        // A seeding-operation file, one point a row: x, y = seconds after 10:00 (IsoTime), elevation 100 + x.
        static string Seeding(bool z, ProjectionInfo projection, params (int section, double x, double t)[] rows)
        {
            // Z coordinates are written only when asked; each point's Z is 0 either way, and only
            // the Elevation column holds 100 + x.
            var fs = new FeatureSet(FeatureType.Point) { CoordinateType = z ? CoordinateType.Z : CoordinateType.Regular };
            fs.DataTable.Columns.Add("SECTIONID", typeof(int));
            fs.DataTable.Columns.Add("IsoTime", typeof(string));
            fs.DataTable.Columns.Add("Elevation", typeof(double));
            foreach (var r in rows)
                fs.AddFeature(new Feature(new Coordinate(r.x, r.t, 0))).DataRow.ItemArray =
                    new object[] { r.section, new DateTime(2021, 10, 5, 10, 0, 0).AddSeconds(r.t).ToString("yyyy-MM-ddTHH:mm:ss.fff"), 100 + r.x };
            // With no projection, the output .prj is still expected to name WGS.
            if (projection != null) fs.Projection = projection;
            string file = Path.Combine(Child.NewFolder(), "plantio.shp");
            fs.SaveAs(file, true);
            return file;
        }

        static IFeature[] Features(IFeatureSet fs) => Enumerable.Range(0, fs.Features.Count).Select(fs.GetFeature).ToArray();

        static (string box, IFeatureSet points, IFeatureSet lines) Clean(string file, bool elevation, bool cancelBrowse = false)
        {
            // The driver only tests args[1] for "z", so "-" just fills the place.
            var (code, output) = Child.Run(Child.Exe, "SeedingClean \"" + file + "\" " + (elevation ? "z" : "-") + (cancelBrowse ? " cancel" : ""), Child.NewFolder());
            Assert.True(code == 0, output);
            string dir = Path.GetDirectoryName(file);
            // Outputs sit beside the source: its name, two spaces, then the tag; Single fails if
            // the naming changes.
            return (output, FeatureSet.Open(Directory.GetFiles(dir, "plantio  [PONTOS].shp").Single()),
                FeatureSet.Open(Directory.GetFiles(dir, "plantio  [LINHAS].shp").Single()));
        }

        [Fact]
        public void StartingTheProgramTheLoginIsRefusedAndItEnds()
        {
            var (code, output) = Child.Run(Child.Exe, "SeedingLogin", Child.NewFolder());
            // The process ends with code 1 before Show returns, so FORM OPENED is never printed.
            Assert.Equal(1, code);
            Assert.Contains("Login failed", output);
            Assert.DoesNotContain("FORM OPENED", output);
        }

        [Fact]
        public void ProcessKeepsTheMiddleSectionOfEachTimeAndJoinsThemIntoLines()
        {
            // Two passes (a 5 s gap between them) of three times, sections 1-3 at each time.
            var rows = new[] { 0, 1, 2, 7, 8, 9 }.SelectMany(t => new[] { 1, 2, 3 }.Select(s => (s, 10.0 * t + s, (double)t))).ToArray();
            // Elevation is kept, so Z is read from the column: 102, 112 and so on.
            var (box, points, lines) = Clean(Seeding(false, null, rows), true, cancelBrowse: true);

            Assert.Contains("plantio - Concluído: 12 pontos removidos de 18", box);
            Assert.Contains("STATUS Limpeza concluída.", box);
            Assert.Equal(new[] { 2.0, 12, 22, 72, 82, 92 }, Features(points).Select(f => f.Coordinates[0].X));
            Assert.Equal(new[] { 102.0, 112, 122, 172, 182, 192 }, Features(points).Select(f => f.Coordinates[0].Z));
            Assert.All(points.DataTable.Rows.Cast<System.Data.DataRow>(), r => Assert.Equal(2, r["SECTIONID"]));
            // Row 4 is t = 8, that is 10:00:08.
            Assert.Equal("2021-10-05T10:00:08.000", points.DataTable.Rows[4]["IsoTime"]);
            Assert.Equal(new[] { "2 12 22", "72 82 92" }, Features(lines).Select(f => string.Join(" ", f.Coordinates.Select(c => c.X))));
            Assert.Contains("WGS", File.ReadAllText(Path.ChangeExtension(points.Filename, ".prj")));
        }

        [Fact]
        public void LinesBreakWhereTheTimeJumpsMoreThanOneAndAHalfSecondsEitherWay()
        {
            // A step of exactly 1.5 (1 to 2.5) does not break the line; 2.5 to 4.5 and 5.5 back to
            // 3.5, 2 s either way, do.
            var times = new[] { 0, 1, 2.5, 4.5, 5.5, 3.5, 4.5 };
            // x equals t, so each line's X values are its times.
            var (box, points, lines) = Clean(Seeding(false, null, times.Select(t => (1, t, t)).ToArray()), true);
            Assert.Equal(7, points.Features.Count);
            Assert.Equal(new[] { "0 1 2.5", "4.5 5.5", "3.5 4.5" },
                Features(lines).Select(f => string.Join(" ", f.Coordinates.Select(c => c.X.ToString(System.Globalization.CultureInfo.InvariantCulture)))));
        }

        [Fact]
        public void SectionAndGroupRulesWithAnEvenLargestGroupAndNoElevation()
        {
            var utm = ProjectionInfo.FromEpsgCode(31982);
            string file = Seeding(true, utm,
                (3, 0, 0),                                      // alone before anything is kept: skipped though known
                (1, 10, 1), (2, 11, 1), (3, 12, 1), (4, 13, 1), // 3 is known (middle of a largest group): 11.5
                (2, 20, 2), (5, 21, 2), (6, 22, 2), (7, 23, 2), // 2 is 3 above "none" (-1), first in its group: stays
                (3, 30, 3),                                     // alone, but the line has a point: 3 is known
                (7, 40, 4), (10, 41, 4), (8, 42, 4), (9, 43, 4),// 10 is 3 above 7: 40.5
                (1, 50, 5));                                    // none of the rules: dropped
            // The file has Z coordinates, but elevation is off, so Z comes back 0 rather than 100
            // + x.
            var (box, points, lines) = Clean(file, false);

            Assert.Contains("11 pontos removidos de 15", box);
            Assert.Equal(new[] { 3, 2, 3, 10 }, points.DataTable.Rows.Cast<System.Data.DataRow>().Select(r => (int)r["SECTIONID"]));
            Assert.Equal(new[] { 11.5, 20, 30, 40.5 }, Features(points).Select(f => f.Coordinates[0].X));
            Assert.All(Features(points), f => Assert.Equal(0, f.Coordinates[0].Z));
            // The kept times run 1, 2, 3, 4, one second apart, so all four stay on one line.
            Assert.Equal(4, Features(lines).Single().Coordinates.Count);
            // The source .prj is copied to the output unchanged.
            Assert.Equal(File.ReadAllText(Path.ChangeExtension(file, ".prj")), File.ReadAllText(Path.ChangeExtension(points.Filename, ".prj")));
        }
    }
}
