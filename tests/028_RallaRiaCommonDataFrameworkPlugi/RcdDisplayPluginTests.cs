using System;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Clean;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup;
using RallaRia.Representation.RepresentationSystem;
using Xunit;

namespace Tests
{
    // The display plug-ins refuse every import and export at their licence check; these tests begin behind
    // it, through the card engines that the plug-ins call.
    public class RcdDisplayPluginTests
    {
        static SetupModel SetupWithoutGuidance()
        {
            SetupModel setup = AdaptMapperTests.Setup();
            setup.Guidance.ABLines.Clear();
            return setup;
        }

        static void AssertSameSetup(SetupModel sent, ISetupModel back)
        {
            Assert.Equal("Grower A", back.Clients.Single().Name);
            Assert.Equal(("Farm B", "Grower A"), (back.Farms.Single().Name, back.Farms.Single().Client.Name));
            Field field = back.Fields.Single();
            Assert.Equal((sent.Fields[0].Id, "Field C", "Farm B"), (field.Id, field.Name, field.Farm.Name));
            Assert.Equal("Herbicide X", back.Products.Chemicals.Single().Name);
        }

        // Behind the guidance licence (set in a child process), an object model exported to a card folder and
        // imported back gives the same grower, farm, field, products, field boundary with its outer and inner rings,
        // AB line and AB curve, and a user-defined type listed before its parent keeps the parent's name.
        [Theory]
        [InlineData("GS3_2630")]
        [InlineData("GS2_2600")]
        public void CardExportedAndImportedGivesTheSameSetupBoundaryAndGuidance(string display)
        {
            string home = Child.NewFolder();
            var (code, output) = Child.Run(Child.Exe, "RcdRoundTrip " + display + " \"" + Path.Combine(home, "card") + "\"", home);
            AssertCardCameBack(code, output);
            Assert.Contains("types Clay<Soil Soil<", output);
        }

        internal static void AssertCardCameBack(int code, string output)
        {
            Assert.True(code == 0, output);
            Assert.Contains("setup ok", output);
            Assert.Contains("boundary of Field C", output);
            Assert.Contains("exterior -22 -22 -21.99 -21.99 -22", output);
            Assert.Contains("interior -46.996 -46.994 -46.994 -46.996 -46.996", output);
            Assert.Contains("AB 1 -47,-22 -46.99,-21.99", output);
            Assert.Contains("Curve 1 -47,-22 -46.995,-21.995 -46.99,-21.994", output);
        }

        // Child: grants the licensed features the card mappers ask for, exports AdaptMapperTests.Setup() through the
        // display's card engine and imports the card back; prints what came back.
        static int Drive_RcdRoundTrip(string[] args)
        {
            DisplayInfo display = args[0] == "GS2_2600" ? DisplayInfo.Current_GS2_2600 : DisplayInfo.Current_GS3_2630;
            var instantiator = new RcdModelFactoryInstantiator(Guid.NewGuid());
            var objectModel = LicensedObjectModel();
            var soil = new UserDefinedType { Id = Guid.NewGuid(), Name = "Soil" };
            ((SetupModel)objectModel.SetupModel).UserDefinedTypes.AddRange(new[] { new UserDefinedType { Id = Guid.NewGuid(), Name = "Clay", Parent = soil }, soil });
            IDataModel dataModel;
            if (display == DisplayInfo.Current_GS2_2600)
            {
                new RallaRia.CommonDataFramework.Plugins.RCD.GS2_2600Plugin.ModelExporter().Export(instantiator.CreateModelFactory(args[1], display), new GS2_2600MapperFactory(), objectModel);
                dataModel = new NonProfileModelImporter().Import(instantiator.CreateModelFactory(args[1], display), ImportSettings.DefaultSettings);
            }
            else
            {
                new ProfileModelExporter(display).Export((IRcdProfileModelFactory)instantiator.CreateModelFactory(args[1], display), new GS3_2630MapperFactory(), objectModel);
                dataModel = new ProfileModelImporter().Import((IRcdProfileModelFactory)instantiator.CreateModelFactory(args[1], display), ImportSettings.DefaultSettings);
            }
            ISetupModel back = dataModel.ObjectModels.Single(m => display == DisplayInfo.Current_GS2_2600 || m.Profile == "Farm office").SetupModel;
            PrintBack((SetupModel)objectModel.SetupModel, back);
            Console.WriteLine("types " + string.Join(" ", back.UserDefinedTypes.Select(t => t.Name + "<" + t.Parent?.Name)));
            return 0;
        }

        // In a child only: grants every licensed feature and gives AdaptMapperTests.Setup() the AB line save method and
        // heading and the boundary MBR that a card carries, and an AB curve, in the profile "Farm office".
        internal static RallaRia.CommonDataFramework.ObjectModel.ObjectModel LicensedObjectModel()
        {
            var features = typeof(LicenseManager).GetField("licensedFeatures", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            foreach (LicenseFeature feature in Enum.GetValues(typeof(LicenseFeature)))
                ((System.Collections.Generic.HashSet<LicenseFeature>)features.GetValue(LicenseManager.Instance)).Add(feature);
            SetupModel setup = AdaptMapperTests.Setup();
            setup.Guidance.ABLines[0].SaveMethod = new RallaRia.Representation.RepresentationSystem.DefinedTypeValue(RallaRia.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiABLineMethodBPoint);
            Func<RallaRia.Representation.RepresentationSystem.VariableRepresentation, double, RallaRia.Representation.RepresentationSystem.VariableNumber> degrees = (representation, value) =>
                new RallaRia.Representation.RepresentationSystem.VariableNumber(representation, RallaRia.Representation.UnitSystem.UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], value);
            setup.Guidance.ABLines[0].Heading = degrees(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrABLineHeading, 45);
            setup.OperationalBoundaries[0].Mbr = new MBR { North = degrees(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrLatitude, -21.99), South = degrees(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrLatitude, -22),
                East = degrees(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrLongitude, -46.99), West = degrees(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrLongitude, -47) };
            var curve = new MultiPointLine { Points = { new Point(-47.0, -22.0), new Point(-46.995, -21.995), new Point(-46.99, -21.994) } };
            setup.Guidance.AbCurves.Add(new ABCurve { Id = Guid.NewGuid(), Name = "Curve 1", TaggedEntity = setup.Fields[0], APoint = curve.Points[0], BPoint = curve.Points[2], Mbr = setup.OperationalBoundaries[0].Mbr, Heading = degrees(RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrHeading, 45), GeometryCollection = { curve.ToGeometry() } });
            return new RallaRia.CommonDataFramework.ObjectModel.ObjectModel { SetupModel = setup, Profile = "Farm office" };
        }

        // Asserts the setup that came back and prints its boundary, AB lines and AB curves.
        internal static void PrintBack(SetupModel setup, ISetupModel back)
        {
            AssertSameSetup(setup, back);
            Console.WriteLine("setup ok");
            Boundary boundary = back.OperationalBoundaries.Single();
            Assert.Equal(setup.Fields[0].Id, boundary.TaggedEntity.Id);
            Console.WriteLine("boundary of " + back.Fields.Single(f => f.Id == boundary.TaggedEntity.Id).Name);
            var polygon = (RallaRia.CommonDataFramework.ObjectModel.Setup.Polygon)boundary.GeometryCollection.Single().Shape;
            Console.WriteLine("exterior " + string.Join(" ", polygon.Exteriors.Single().Points.Select(p => Math.Round(p.Latitude, 6))));
            Console.WriteLine("interior " + string.Join(" ", polygon.Interiors.Single().Points.Select(p => Math.Round(p.Longitude, 6))));
            Func<System.Collections.Generic.IEnumerable<Point>, string> points = list => string.Join(" ", list.Select(p => Math.Round(p.Longitude, 6) + "," + Math.Round(p.Latitude, 6)));
            foreach (ABLine line in back.Guidance.ABLines)
                Console.WriteLine(line.Name + " " + points(new[] { line.APoint, line.BPoint }));
            foreach (ABCurve curve in back.Guidance.AbCurves)
                Console.WriteLine(curve.Name + " " + points(((MultiPoint)curve.GeometryCollection.Single().Shape).Points));
        }

        // A log whose XML is cut short cannot be read: Clean moves it and its binary data into BadFiles and
        // leaves the rest of the card.
        [Fact]
        public void CleanMovesAnInvalidLogAndItsBinaryToBadFiles()
        {
            // The card's own path holds the name of its RCD folder too, and keeps it.
            string card = Directory.CreateDirectory(Path.Combine(Child.NewFolder(), "RCD cards")).FullName;
            var instantiator = new RcdModelFactoryInstantiator(Guid.NewGuid());
            Assert.Throws<LicenseRequiredException>(() => new RallaRia.CommonDataFramework.Plugins.RCD.GS2_2600Plugin.ModelExporter().Export(instantiator.CreateModelFactory(card, DisplayInfo.Current_GS2_2600),
                new GS2_2600MapperFactory(), new RallaRia.CommonDataFramework.ObjectModel.ObjectModel { SetupModel = SetupWithoutGuidance() }));
            string rcd = Path.Combine(card, "RCD");
            File.WriteAllText(Path.Combine(rcd, "task1.fdl"), "<RCDLogFile xmlns=\"urn:schemas-rallaria-com:RCD:LogFile\"><RCDLogBlock>");
            File.WriteAllBytes(Path.Combine(rcd, "task1.fdd"), new byte[] { 1, 2, 3 });

            new OxyClean().Clean(card, instantiator.CreateModelFactory(card, DisplayInfo.Current_GS2_2600));

            Assert.True(File.Exists(Path.Combine(card, "BadFiles", "task1.fdd")));
            Assert.True(File.Exists(Path.Combine(card, "BadFiles", "task1.fdl")));
            Assert.False(File.Exists(Path.Combine(rcd, "task1.fdl")));
            Assert.True(File.Exists(Path.Combine(rcd, "setup.fds")));
        }

        // A left-side receiver point is exported with a negative lateral offset, with or without a vertical offset.
        [Fact]
        public void LeftReceiverPointWithoutAVerticalOffsetIsExportedNegative()
        {
            var factory = new RcdModelFactoryInstantiator(Guid.NewGuid()).CreateModelFactory(Child.NewFolder(), DisplayInfo.Current_GS2_2600);
            var receiver = new ImplementOffsetReceiverPoint { InlineOffset = new VariableNumber(RepresentationInstanceList.vrInlineRearConnectionPointToConnectionPointOffset, "ft", 1),
                LateralOffset = new VariableNumber(RepresentationInstanceList.vrLateralRearConnectionPointToConnectionPointOffset, "ft", 2.5), LateralOffsetType = new DefinedTypeValue(DefinedTypeEnumerationInstanceList.dtiLateralLeft) };
            Assert.Equal(-2.5, new ImplementOffsetsMapper(factory).Map(new ImplementOffsets { ReceiverPoint = receiver }).ReceiverPoint.LateralOffset.SourceValue);
        }

        [Theory]
        [InlineData("GS2_2600")]
        [InlineData("GS3_2630")]
        [InlineData("GS2_CommandCenter")]
        public void AdaptPluginIsFoundByItsNameAndRefusedWithoutALicence(string name)
        {
            var plugin = new AgGateway.ADAPT.PluginManager.PluginFactory(ISOXMLTests.PluginFolder()).GetPlugin(name);
            Assert.Equal("Welvelia-" + name, plugin.Name);
            Assert.Throws<LicenseRequiredException>(() => plugin.Initialize("not an application id"));
            Assert.False(plugin.IsDataCardSupported(Child.NewFolder()));
        }
    }
}
