using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Exceptions;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.fileformat;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using Xunit;
using ImportSetupModelMapper = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers.SetupModelMapper;
using OmSetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.SetupModel;

namespace Tests
{
    public class ProtobufMappersTests
    {
        private static VariableNumber Degrees(double value) => new VariableNumber(RepresentationInstanceList.vrLongitude, "arcdeg", value);

        /// <summary>A client, farm and field, and a variety locator of one square on the field.</summary>
        internal static ObjectModel CardObjectModel()
        {
            var client = new Client { Id = Guid.NewGuid(), Name = "Grower A" };
            var farm = new Farm { Id = Guid.NewGuid(), Name = "North", Client = client };
            var field = new Field { Id = Guid.NewGuid(), Name = "Field 7", Farm = farm, Client = client };
            var square = new MultiPoint { Id = 1, Points = new[] { (-50.0, -20.0), (-50.0, -19.0), (-49.0, -19.0), (-49.0, -20.0), (-50.0, -20.0) }.Select(p => new Point(p.Item1, p.Item2)).ToList() };
            var variety = new CropVariety { Id = Guid.NewGuid(), Name = "Soy 42", Crop = new Crop { Id = 5, Name = "Soybeans" } };
            var locator = new VarietyLocator
            {
                Id = Guid.NewGuid(), Name = "Planting", TaggedEntity = field, CropSeason = "2024",
                Mbr = new MBR { West = Degrees(-50), South = Degrees(-20), East = Degrees(-49), North = Degrees(-19) },
                GeometryCollection = { new Polygon { Exteriors = { square } }.ToGeometry() },
                Varieties = { new VarietyInfo { ShapeLookupId = 1, Variety = variety } }
            };
            var setup = new OmSetupModel { Clients = { client }, Farms = { farm }, Fields = { field }, VarietyLocator = { locator } };
            setup.Products.CropVarieties.Add(variety);
            return new ObjectModel { SetupModel = setup };
        }

        [Fact]
        public void Gen4CardIsWrittenAndReadBackWithItsSetupAndLayers()
        {
            string card = Child.NewFolder();
            var objectModel = CardObjectModel();
            var setup = (OmSetupModel)objectModel.SetupModel;

            // What the GS4_4600 plug-in's export does behind its licence check.
            new VarietyLocatorObjectModelExporter().Export(objectModel, card);
            new SetupModelExporter().Export(objectModel, card);
            Assert.True(File.Exists(Path.Combine(card, "Gen4", "MasterData.xml")));
            string shp = Directory.GetFiles(Path.Combine(card, "ProductLayers"), "*.shp").First();

            // The import is refused (no licence for the Cloudsteer feature) ...
            Assert.Empty(new DataModelImporter().Import(card, null).ObjectModels);

            // ... behind it, the card model and the setup mapper read the setup back.
            var cardModel = new CardModelFactory().Create(card);
            Assert.Empty(cardModel.LogFiles);
            var imported = new ImportSetupModelMapper().Map(cardModel.GetSetupFile(), cardModel.SetupPath, null);
            Assert.Equal(setup.Clients.Select(c => (c.Id, c.Name)), imported.Clients.Select(c => (c.Id, c.Name)));
            Assert.Equal(setup.Farms.Select(f => (f.Id, f.Name)), imported.Farms.Select(f => (f.Id, f.Name)));
            Assert.Equal(setup.Fields.Select(f => (f.Id, f.Name)), imported.Fields.Select(f => (f.Id, f.Name)));
            var locator = imported.VarietyLocator.Single();
            Assert.Equal(setup.VarietyLocator[0].Id, locator.Id);
            Assert.Equal(setup.Fields[0].Id, locator.TaggedEntity.Id);
            Assert.Equal("2024", locator.CropSeason);

            // The layer: the square, with its variety, client, farm and field in the DBF.
            var layer = new ShapeLayerFactory().Create(shp);
            var ring = layer.ShapeFile.Shapes.Single().Parts.Single();
            Assert.Equal(5, ring.Points.Count);
            Assert.Equal(new[] { -50.0, -20, -49, -19 }, new[] { ring.Points.Min(p => p.Longitude), ring.Points.Min(p => p.Latitude), ring.Points.Max(p => p.Longitude), ring.Points.Max(p => p.Latitude) });
            var row = layer.Table.Rows.Single();
            Assert.Equal("Soy 42", ((string)row["PRDCT_NAME"]).Trim());
            Assert.Equal("Grower A", ((string)row["CLIENT"]).Trim());
            Assert.Equal("North", ((string)row["FARM"]).Trim());
            Assert.Equal("Field 7", ((string)row["FIELD"]).Trim());
        }
    
        [Fact]
        public void LogFilesNeedOneSessionContextAndSetupFilesTheirSchema()
        {
            string folder = Child.NewFolder();
            string Write(string name, int contexts)
            {
                string path = Path.Combine(folder, name);
                using (var writer = new RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.RecordWriterFactory().ProtobufWriter(path))
                {
                    for (int i = 0; i < contexts; i++)
                        writer.WriteRecord(new FileRecord { file_record_type = EFileRecordType.FRT_SESSION_CONTEXT, context = new ProtoSessionContext { session_guid = Guid.NewGuid().ToString() } });
                    writer.WriteFooter();
                }
                return path;
            }
            Assert.Throws<MissingSessionContextException>(() => new LogFile(Write("none.log", 0)).SessionContext);
            Assert.Throws<MultipleSessionContextException>(() => new LogFile(Write("two.log", 2)).SessionContext);
            Assert.NotNull(new LogFile(Write("one.log", 1)).SessionContext.session_guid);

            var validator = new RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers.SetupFileValidator();
            validator.Validate("<SetupFile xmlns=\"urn:schemas-rallaria-com:Setup\"><Setup /></SetupFile>");
            Assert.Throws<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers.SetupFileValidationException>(
                () => validator.Validate("<MasterData xmlns=\"urn:schemas-rallaria-com:Setup\" />"));
        }
    }
}
