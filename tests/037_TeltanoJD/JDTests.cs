using System;
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Teltano.FieldData;
using Teltano.JD;
using Xunit;

namespace Tests
{
    // No licence for JD-EXP can be had: the export is refused at its check; the other tests begin behind it
    // (the check's result, stored by the constructor, is set as a granted licence would set it).
    public class JDTests
    {
        static object Call(JD_EXPORT export, string name, params object[] args) =>
            typeof(JD_EXPORT).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(export, args);

        [Fact]
        public void ExportRefusedWithoutLicence()
        {
            var export = new JD_EXPORT("secret", ISOXMLTests.PluginFolder(), Child.NewFolder());
            Assert.False(export.ExportJD(new List<Field> { ISOXMLTests.NewField("North", -47) }, JD_EXPORT.JDFormat.GS3_2630, "Profile", JD_EXPORT.Units.Metric, false, false, true));
            Assert.Contains("is not licensed", export._exception.Message);
        }

        // JD_EXPORT finds each display plug-in in the plug-in folder by its name, and the plug-in refuses to start
        // (its licence check wants the application's id); GS2_1800 has no plug-in, and the look-up says so.
        [Theory]
        [InlineData(JD_EXPORT.JDFormat.GS3_2630, "Plugin.Initialize() must be called using your application id.")]
        [InlineData(JD_EXPORT.JDFormat.GS2_2600, "Plugin.Initialize() must be called using your application id.")]
        [InlineData(JD_EXPORT.JDFormat.GS2_CommandCenter, "Plugin.Initialize() must be called using your application id.")]
        [InlineData(JD_EXPORT.JDFormat.GS2_1800, "'GS2_1800'")]
        public void ExportFindsTheDisplayPluginInThePluginFolderWhichRefusesWithoutLicence(JD_EXPORT.JDFormat format, string message)
        {
            string output = Child.NewFolder();
            var export = new JD_EXPORT("secret", ISOXMLTests.PluginFolder(), output);
            typeof(JD_EXPORT).GetProperty("authorized").SetValue(export, true);

            Assert.False(export.ExportJD(new List<Field> { ISOXMLTests.NewField("North", -47) }, format, "Profile", JD_EXPORT.Units.Metric, false, false, true));
            Assert.Contains(message, export._exception.Message);
            Assert.Empty(Directory.GetFileSystemEntries(output));
        }

        // MergeSetupData puts the client, farm and field entries of the exported setup.fds in place of the default
        // setup's own, right after its synchronization block, and keeps the rest of the default setup.
        [Fact]
        public void MergeSetupDataReplacesTheEntriesOfTheDefaultSetup()
        {
            string folder = Child.NewFolder(), exported = Path.Combine(folder, "setup.fds"), defaults = Path.Combine(folder, "default.fds");
            File.WriteAllLines(exported, new[] { "<?xml version=\"1.0\" encoding=\"utf-8\"?>", "<Setup>", "<Participant>",
                "<Client id=\"2\" name=\"New\"/>", "<Farm id=\"3\"/>", "<Field id=\"4\">", "<Area v=\"5\"/>", "</Field>", "</Participant>", "</Setup>" });
            File.WriteAllLines(defaults, new[] { "<?xml version=\"1.0\" encoding=\"windows-1252\"?>", "<Setup>", "<bt:Synchronization>",
                "</bt:Synchronization>", "<Participant>", "<Client id=\"1\" name=\"Old\"/>", "</Participant>", "<Product id=\"7\"/>", "</Setup>" }, Encoding.Default);

            Call(new JD_EXPORT("secret", folder, folder), "MergeSetupData", exported, defaults);

            Assert.Equal(new[] { "<?xml version=\"1.0\" encoding=\"utf-8\"?>", "<Setup>", "<bt:Synchronization>", "</bt:Synchronization>",
                "<Participant>", "<Client id=\"2\" name=\"New\"/>", "<Farm id=\"3\"/>", "<Field id=\"4\">", "<Area v=\"5\"/>", "</Field>",
                "</Participant>", "<Product id=\"7\"/>", "</Setup>" }, File.ReadAllLines(exported));
        }

        static void Set(JD_EXPORT export, string name, object value) =>
            typeof(JD_EXPORT).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(export, value);

        // Child: behind the licence checks of 037 (JD-EXP) and 033 (FIELDDATA, cached for the process once granted),
        // the boundary of a field of two parts with a hole is built into the catalog as ExportJD builds it; prints it.
        static int Drive_JDBoundary(string[] args)
        {
            typeof(Field).Assembly.GetType("Teltano.FieldData.Licensing").GetProperty("authorized", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
            var export = new JD_EXPORT("secret", args[0], args[0]);
            var catalog = new Catalog();
            Set(export, "_dataModel", new ApplicationDataModel { Catalog = catalog });
            Set(export, "_catalog", catalog);
            Set(export, "_units", (JD_EXPORT.Units)Enum.Parse(typeof(JD_EXPORT.Units), args[1]));
            var field = ISOXMLTests.NewField("North", -47);
            var exterior = new Boundary { Name = "North east", Points = ISOXMLTests.Square(-46.985, -22, 0.01) };
            var adaptField = Call(export, "CFFSetup", "Client", "Farm", "North");
            Call(export, "AddBoundary", adaptField, catalog, new List<Boundary> { field.Boundaries[0], exterior }, new List<Boundary> { field.Boundaries[1] },
                new List<Headland>(), new List<Headland>(), JD_EXPORT.JDFormat.GS3_2630);

            var boundary = catalog.FieldBoundaries.Single();
            var polygon = boundary.SpatialData.Polygons.Single();
            var xs = polygon.ExteriorRing.Points.Select(p => p.X).ToList();
            var area = catalog.Fields.Single().Area;
            Console.WriteLine("BOUNDARY " + boundary.Description + "; x " + Math.Round(xs.Min(), 6) + " to " + Math.Round(xs.Max(), 6) + "; holes " + string.Join(",", boundary.InteriorBoundaryAttributes.Select(a => a.Description + " " + a.IsPassable))
                + "; area " + Math.Round(area.Value.Value, 1) + " " + area.UserProvidedUnitOfMeasure.Code);
            return 0;
        }

        // Both parts of the exterior become one ring (conecta_talhoes2), the hole an interior ring with its name, and
        // the area (of the exterior parts) is written in hectares or acres.
        [Fact]
        public void BoundaryJoinsExteriorPartsKeepsHolesAndWritesTheArea()
        {
            string folder = Child.NewFolder();
            var (code, output) = Child.Run(Child.Exe, "JDBoundary \"" + folder + "\" Metric", folder);
            Assert.True(code == 0, output);
            Assert.Contains("BOUNDARY North ext; x -47 to -46.975; holes North hole False; area 228.7 ha", output);
            Assert.Contains("; area 565.2 ac", Child.Run(Child.Exe, "JDBoundary \"" + folder + "\" Imperial", folder).output);
        }
    }
}
