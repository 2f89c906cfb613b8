using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;
using RallaRia.Representation.RepresentationSystem;
using Xunit;
using ImportSetupModelMapper = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers.SetupModelMapper;
using Md = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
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

        /// <summary>A session of one machine with a GPS unit, and one chunk of that unit's positions.</summary>
        internal static (byte[] Context, byte[] Chunk) SessionBlob(Guid session)
        {
            var context = new ProtoSessionContext
            {
                session_guid = session.ToString(), source_serial_number = "1RW8370", start_time = 0,
                field = new Md.Field { entity = new Md.NamedEntity { erid = Guid.NewGuid().ToString(), name = "Field 7" } },
                equipment_model = new ProtoEquipmentModel { lead_frame_id = 1 }
            };
            context.equipment_model.frames.Add(new ProtoFrame { frame_id = 1, serial_number = "1RW8370" });
            context.equipment_model.gps_units.Add(new ProtoGPS { id = 3, serial_number = "SF6000" });
            var positions = new LatLonStream { start_latitude_arcdeg_scale1E9 = -20_000_000_000, start_longitude_arcdeg_scale1E9 = -50_000_000_000 };
            positions.time_delta_ms.AddRange(new[] { 1000, 1000 });
            positions.latitude_delta_arcdeg_scale1E9.AddRange(new long[] { 1_000_000, 1_000_000 });
            positions.longitude_delta_arcdeg_scale1E9.AddRange(new long[] { 0, 2_000_000 });
            var streams = new ProtoStreamsBlob();
            streams.stream_id.Add(3);
            streams.stream_type.Add(E_STREAM_TYPE.ES_LAT_LON_STREAM);
            streams.data_byte_array.Add(ProtobufSerializer.Serialize(positions));
            var chunk = new ProtoTimeSpaceChunk { session_guid = session.ToString(), delta_time_from_session_start = 5000, streams_blob = ProtobufSerializer.Serialize(streams) };
            return (ProtobufSerializer.Serialize(context), ProtobufSerializer.Serialize(chunk));
        }

        [Fact]
        public void SessionBlobGivesTheSessionItsMachineFieldAndPositions()
        {
            var session = Guid.NewGuid();
            var (context, chunk) = SessionBlob(session);
            var otherSession = SessionBlob(Guid.NewGuid()).Chunk;

            // The log file over the blobs (as BinaryMessageImporter makes it), mapped as documentation.
            var logFile = new LogFile(context, new[] { chunk, otherSession });
            var documentation = new DocumentationMapper().Map(new[] { logFile }, new OmSetupModel(), ImportSettings.DefaultSettings).Single();
            Assert.Equal(session, documentation.Id);
            Assert.Equal("Field 7", documentation.Field.Name);

            var sessionContext = documentation.GetSessions().Single();
            Assert.Equal("1RW8370", sessionContext.SourceSerialNumber);
            var gps = sessionContext.EquipmentModel.GPSUnits.Single();
            var points = gps.Stream.DataItems.Select(i => (i.SessionElapsedTime, i.Location.Point.Longitude, i.Location.Point.Latitude)).ToList();
            Assert.Equal(new[] { 5000L, 6000, 7000 }, points.Select(p => p.SessionElapsedTime));
            Assert.Equal(-19.998, points[2].Latitude, 9);
            Assert.Equal(-49.998, points[2].Longitude, 9);
        }
    }
}
