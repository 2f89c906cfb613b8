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

        // The exporter writes the setup, then stops at the guidance licence, which is refused; the card reads
        // back with the same grower, farm, field and products.
        [Fact]
        public void GS3_2630ProfileCardExportedAndImportedGivesTheSameSetup()
        {
            string card = Child.NewFolder();
            var instantiator = new RcdModelFactoryInstantiator(Guid.NewGuid());
            SetupModel setup = SetupWithoutGuidance();
            var objectModel = new RallaRia.CommonDataFramework.ObjectModel.ObjectModel { SetupModel = setup, Profile = "Farm office" };

            var factory = (IRcdProfileModelFactory)instantiator.CreateModelFactory(card, DisplayInfo.Current_GS3_2630);
            var refused = Assert.Throws<LicenseRequiredException>(() => new ProfileModelExporter(DisplayInfo.Current_GS3_2630).Export(factory, new GS3_2630MapperFactory(), objectModel));
            Assert.Contains("Guidance", refused.Message);

            var reader = (IRcdProfileModelFactory)instantiator.CreateModelFactory(card, DisplayInfo.Current_GS3_2630);
            Assert.Contains("Farm office", reader.AvailableProfiles);
            IDataModel dataModel = new ProfileModelImporter().Import(reader, ImportSettings.DefaultSettings);
            AssertSameSetup(setup, dataModel.ObjectModels.Single(m => m.Profile == "Farm office").SetupModel);
        }

        [Fact]
        public void GS2_2600CardExportedAndImportedGivesTheSameSetup()
        {
            string card = Child.NewFolder();
            var instantiator = new RcdModelFactoryInstantiator(Guid.NewGuid());
            SetupModel setup = SetupWithoutGuidance();

            Assert.Throws<LicenseRequiredException>(() => new RallaRia.CommonDataFramework.Plugins.RCD.GS2_2600Plugin.ModelExporter().Export(
                instantiator.CreateModelFactory(card, DisplayInfo.Current_GS2_2600), new GS2_2600MapperFactory(), new RallaRia.CommonDataFramework.ObjectModel.ObjectModel { SetupModel = setup }));
            Assert.True(File.Exists(Path.Combine(card, "RCD", "setup.fds")));
            // The field's boundary, which the exporter reaches only behind the refused licence, is written by the card
            // engine itself.
            var engine = instantiator.CreateModelFactory(card, DisplayInfo.Current_GS2_2600);
            using (var cardModel = engine.CreateRcdCardModel())
            {
                ((RallaRia.CommonDataFramework.Plugins.RCD.Models.IImport)cardModel.SetupStream).Import();
                RcdModelFactoryTests.WriteBoundary(engine, cardModel.SetupStream.Setup.Fields.Single());
            }

            IDataModel dataModel = new NonProfileModelImporter().Import(instantiator.CreateModelFactory(card, DisplayInfo.Current_GS2_2600), ImportSettings.DefaultSettings);
            ISetupModel back = dataModel.ObjectModels.Single().SetupModel;
            AssertSameSetup(setup, back);
            Boundary boundary = back.OperationalBoundaries.Single();
            Assert.Equal(setup.Fields[0].Id, boundary.TaggedEntity.Id);
            var outline = (Polygon)boundary.GeometryCollection.Single().Shape;
            Assert.Equal(RcdModelFactoryTests.Ring.Select(p => p[1]), outline.Exteriors.Single().Points.Select(p => Math.Round(p.Latitude, 6)));
        }

        // A log whose XML is cut short cannot be read: Clean moves it and its binary data into BadFiles and
        // leaves the rest of the card.
        [Fact]
        public void CleanMovesAnInvalidLogAndItsBinaryToBadFiles()
        {
            string card = Child.NewFolder();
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
