using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Xml.Linq;
using Teltano.FieldData;
using Teltano.ISOXML;
using Xunit;

namespace Tests
{
    // No licence for ISOXML-EXP can be had: the export is refused at its check; the other tests begin behind
    // it (the check's result, stored by the constructor, is set as a granted licence would set it).
    public class ISOXMLTests
    {
        /// <summary>bin/Plugins at the repository root, where the build puts the ISOv4 plug-in.</summary>
        internal static string PluginFolder()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "All.slnx")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "bin", "Plugins");
        }

        internal static List<Point> Square(double x, double y, double side) => new List<Point>
            { new Point(x, y), new Point(x + side, y), new Point(x + side, y + side), new Point(x, y + side), new Point(x, y) };

        /// <summary>A field near 47° W 22° S: a boundary with a hole, an AB line and an AB curve.</summary>
        internal static Field NewField(string name, double x)
        {
            var field = new Field { ClientName = "Client", FarmName = "Farm", FieldName = name };
            field.Boundaries.Add(new Boundary { Name = name + " ext", Points = Square(x, -22, 0.01) });
            field.Boundaries.Add(new Boundary { Name = name + " hole", Type = Boundary.BoundaryType.Internal, Points = Square(x + 0.004, -21.996, 0.002) });
            field.ABLines.Add(new ABLine { Name = name + " AB", A = new Point(x, -22), B = new Point(x, -21.99) });
            field.ABCurves.Add(new ABCurve { Name = name + " curve", Points = new List<Point> { new Point(x, -22), new Point(x + 0.002, -21.995), new Point(x + 0.001, -21.99) } });
            return field;
        }

        static void Licensed(ISOXML_EXPORT export) => typeof(ISOXML_EXPORT).GetProperty("authorized").SetValue(export, true);

        // Child: exports fields behind the licence checks of 035 (ISOXML-EXP) and 033 (FIELDDATA, cached for the
        // process once granted). args: folder, then one "name,x[,adaptive][,headland][,twice]" a field; "ipts" interpolates.
        static int Drive_ISOXMLExport(string[] args)
        {
            typeof(Field).Assembly.GetType("Teltano.FieldData.Licensing").GetProperty("authorized", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
            var fields = new List<Field>();
            foreach (var spec in args.Skip(1).Where(a => a != "ipts" && a != "/LP").Select(a => a.Split(',')))
            {
                var field = NewField(spec[0], double.Parse(spec[1], CultureInfo.InvariantCulture));
                if (spec.Contains("adaptive"))
                {
                    double x = field.ABLines[0].A.X;
                    field.Adaptives.Add(new AdaptiveCurve { Name = "Rows", Group = "00", Points = new List<Point> { new Point(x + 0.001, -22), new Point(x + 0.001, -21.99) } });
                    field.Adaptives.Add(new AdaptiveCurve { Name = "Rows", Group = "00", Points = new List<Point> { new Point(x + 0.002, -22), new Point(x + 0.002, -21.99) } });
                    field.Adaptives.Add(new AdaptiveCurve { Name = "Rows", Group = "01", Points = new List<Point> { new Point(x + 0.003, -22), new Point(x + 0.003, -21.99) } });
                    field.Flags.Add(new Flag { Name = "Rock", Point = new Point(x + 0.005, -21.995) });
                }
                if (spec.Contains("headland"))
                {
                    double x = field.ABLines[0].A.X;
                    field.Headlands.Add(new Headland { Name = spec[0] + " head", Points = Square(x + 0.0005, -21.9995, 0.009) });
                    field.Boundaries.Add(new Boundary { Name = spec[0] + " wet", Passable = true, Type = Boundary.BoundaryType.Internal, Points = Square(x + 0.007, -21.993, 0.001) });
                }
                if (spec.Contains("twice"))
                {
                    field.ABLines.Add(field.ABLines[0]);
                    field.ABCurves.Add(field.ABCurves[0]);
                }
                fields.Add(field);
            }
            var export = args.Contains("/LP") ? new ISOXML_EXPORT("secret", PluginFolder(), args[0], "/LP") : new ISOXML_EXPORT("secret", PluginFolder(), args[0]);
            Licensed(export);
            bool done = export.ExportISOXML(fields, args.Contains("ipts"));
            Console.WriteLine(done ? "EXPORTED" : export._exception.ToString());
            return done ? 0 : 1;
        }

        static XDocument Export(string folder, params string[] fields)
        {
            var (code, output) = Child.Run(Child.Exe, "ISOXMLExport \"" + folder + "\" " + string.Join(" ", fields), folder);
            Assert.True(code == 0, output);
            return XDocument.Load(Path.Combine(folder, "TASKDATA", "TASKDATA.XML"));
        }

        static string[] Coordinates(XElement lineString) =>
            lineString.Elements("PNT").Select(p => (string)p.Attribute("D") + " " + (string)p.Attribute("C")).ToArray();

        [Fact]
        public void ExportRefusedWithoutLicence()
        {
            var export = new ISOXML_EXPORT("secret", PluginFolder(), Child.NewFolder());
            Assert.False(export.ExportISOXML(new List<Field> { NewField("North", -47) }, false));
            Assert.Contains("ISOXML-EXP", export._exception.Message);
        }

        [Fact]
        public void ExportWritesPartfieldsPolygonsAndGuidance()
        {
            string folder = Child.NewFolder();
            var xml = Export(folder, "North,-47", "South,-46.9");

            var root = xml.Root;
            Assert.Equal("TELTANO", (string)root.Attribute("ManagementSoftwareManufacturer"));
            Assert.Equal(new[] { "Client" }, root.Elements("CTR").Select(c => (string)c.Attribute("B")));
            Assert.Equal(new[] { "Farm" }, root.Elements("FRM").Select(c => (string)c.Attribute("B")));
            var partfields = root.Elements("PFD").ToList();
            Assert.Equal(new[] { "North", "South" }, partfields.Select(p => (string)p.Attribute("C")));

            var north = partfields[0];
            Assert.InRange((double)north.Attribute("D"), 1.09e6, 1.11e6); // m², the hole taken out
            var polygon = Assert.Single(north.Elements("PLN"));
            Assert.Equal(new[] { "1", "2" }, polygon.Elements("LSG").Select(l => (string)l.Attribute("A")));
            Assert.Equal(new[] { "-47 -22", "-46.99 -22", "-46.99 -21.99", "-47 -21.99", "-47 -22" }, Coordinates(polygon.Elements("LSG").First()));
            Assert.Equal("-46.996 -21.996", Coordinates(polygon.Elements("LSG").Last())[0]);

            var groups = north.Elements("GGP").ToList();
            Assert.Equal(new[] { "North AB", "North curve" }, groups.Select(g => (string)g.Attribute("B")));
            var abLine = groups[0].Element("GPN");
            Assert.Equal("1", (string)abLine.Attribute("C"));
            Assert.Equal(new[] { "-47 -22", "-47 -21.99" }, Coordinates(abLine.Element("LSG")));
            Assert.Equal(new[] { "6", "7" }, abLine.Descendants("PNT").Select(p => (string)p.Attribute("A")));
            var abCurve = groups[1].Element("GPN");
            Assert.Equal("3", (string)abCurve.Attribute("C"));
            Assert.Equal(3, abCurve.Descendants("PNT").Count());
            Assert.Equal("-46.9 -22", Coordinates(partfields[1].Element("PLN").Element("LSG"))[0]);
        }

        // A field with adaptive curves in two groups, a flag and the AB curve interpolated (ipts): a later export to
        // the same folder reads the card back and merges it, the adaptive groups (told apart by the group number the
        // export appends to a repeated name) kept apart; /LP does not read the card.
        [Fact]
        public void ReExportMergesTheCardKeepingAdaptiveGroupsAndFlags()
        {
            string folder = Child.NewFolder();
            var first = Export(folder, "North,-47,adaptive", "ipts");
            var north = first.Root.Element("PFD");
            string[] Groups(XElement partfield) => partfield.Elements("GGP").Select(g => (string)g.Attribute("B") ?? "P094=" + (string)g.Attribute("P094_GuidanceGroupType")
                + ":" + string.Join("+", g.Elements("GPN").Select(p => (string)p.Attribute("B")))).ToArray();
            Assert.Equal(new[] { "North AB", "North curve", "P094=1:Rows+Rows", "P094=1:Rows 01" }, Groups(north));
            var curve = north.Elements("GGP").ElementAt(1).Descendants("PNT").ToList();
            Assert.Equal(new[] { "6", "7" }, new[] { curve.First(), curve.Last() }.Select(p => (string)p.Attribute("A")));
            Assert.InRange(curve.Count, 65, 68); // 1.15 km, a point 18 m apart at most
            var flag = Assert.Single(north.Elements("PNT"));
            Assert.Equal(new[] { "2", "Rock", "-21.995", "-46.995", "PNT1" }, new[] { "A", "B", "C", "D", "G" }.Select(a => (string)flag.Attribute(a)));

            var merged = Export(folder, "South,-46.9").Root.Elements("PFD").ToList();
            Assert.Equal(new[] { "North", "South" }, merged.Select(p => (string)p.Attribute("C")));
            Assert.Equal(Groups(north), Groups(merged[0]));
            Assert.Equal(new[] { "1", "2" }, merged[0].Element("PLN").Elements("LSG").Select(l => (string)l.Attribute("A")));

            // A card that cannot be read back (a partfield with no farm) stops the export and is left as it was.
            string card = Path.Combine(folder, "TASKDATA", "TASKDATA.XML");
            var farmless = XDocument.Load(card);
            farmless.Root.Element("PFD").Attribute("F").Remove();
            farmless.Save(card);
            Assert.Equal(1, Child.Run(Child.Exe, "ISOXMLExport \"" + folder + "\" East,-46.8", folder).code);
            Assert.Equal(farmless.ToString(), XDocument.Load(card).ToString());

            Assert.Equal(new[] { "West" }, Export(folder, "West,-47.1", "/LP").Root.Elements("PFD").Select(p => (string)p.Attribute("C")));
        }

        // Each polygon is typed and named from the boundary it stands for: exterior 1, headland 10, passable inner
        // boundary 8 (an impassable one is a hole of the exterior); /LP makes every inner boundary a hole and prefixes
        // the names with the type.
        [Fact]
        public void PolygonsAreTypedAndNamedByBoundaryKind()
        {
            string[] Polygons(XDocument xml) => xml.Root.Element("PFD").Elements("PLN").Select(p => p.Attribute("A").Value + " " + p.Attribute("B").Value
                + " " + string.Join("", p.Elements("LSG").Select(l => l.Attribute("A").Value))).ToArray();
            Assert.Equal(new[] { "1 North ext 12", "10 North head 1", "8 North wet 1" }, Polygons(Export(Child.NewFolder(), "North,-47,headland")));
            Assert.Equal(new[] { "1 1_North ext 122", "10 10_North ext_Ext_Head 1" }, Polygons(Export(Child.NewFolder(), "North,-47,headland", "/LP")));
            Assert.Equal(new[] { "1 Silva & Filhos ext 12" }, Polygons(Export(Child.NewFolder(), "\"Silva & Filhos,-47\"")));
        }

        // A guidance name met again in a field is numbered, in its group and in its pattern alike.
        [Fact]
        public void RepeatedGuidanceNamesAreNumbered()
        {
            var groups = Export(Child.NewFolder(), "North,-47,twice").Root.Element("PFD").Elements("GGP");
            Assert.Equal(new[] { "North AB/North AB", "North AB 2/North AB 2", "North curve/North curve", "North curve 2/North curve 2" },
                groups.Select(g => g.Attribute("B").Value + "/" + g.Element("GPN").Attribute("B").Value));
        }
    }
}
