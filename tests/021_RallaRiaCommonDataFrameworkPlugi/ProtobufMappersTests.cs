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
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log;
using Xunit;
using OmLog = RallaRia.CommonDataFramework.ObjectModel.Log;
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
        public void AFlagWrittenWithoutGeometryIsReadBackWithNone()
        {
            string card = Child.NewFolder();
            var objectModel = CardObjectModel();
            var setup = (OmSetupModel)objectModel.SetupModel;
            setup.Flags.Add(new FlagInstance { Id = Guid.NewGuid(), TaggedEntity = setup.Fields[0] });
            new SetupModelExporter().Export(objectModel, card);
            var cardModel = new CardModelFactory().Create(card);
            var flag = new ImportSetupModelMapper().Map(cardModel.GetSetupFile(), cardModel.SetupPath, null).Flags.Single();
            Assert.Equal(setup.Flags[0].Id, flag.Id);
            Assert.Empty(flag.GeometryCollection);
        }
    
        [Fact]
        public void StreamsOfAChunkShareTheirTimesAndRankItemsTheirUnits()
        {
            // One chunk at 7000 ms whose streams start 300 ms before it: deltas -300, 200 and 700.
            var deltas = new[] { -300, 200, 700 };
            var values = new ValueStream { start_value = 1800 };
            values.time_delta_ms.AddRange(deltas);
            values.value_delta.AddRange(new long[] { 200, -400, 1000 });
            var on = new ProtoWorkStateStatus { state = { EWorkState.WS_ON } };
            var states = new StatusStream { start_workstate = on, workstate = { on, on, on } };
            states.time_delta_ms.AddRange(deltas);
            var gps = new LatLonStream { start_latitude_arcdeg_scale1E9 = -20_000_000_000, start_longitude_arcdeg_scale1E9 = -50_000_000_000, start_heading_arcdeg_scale10 = 900, start_speed_m_per_sec_scale1E3 = 1800, start_pitch_arcdeg_scale10 = -30 };
            gps.time_delta_ms.AddRange(deltas);
            gps.latitude_delta_arcdeg_scale1E9.AddRange(new long[] { 1000, 1000, 1000 });
            gps.longitude_delta_arcdeg_scale1E9.AddRange(new long[] { 0, 0, 0 });
            gps.speed_delta_m_per_sec_scale1E3.AddRange(new[] { 200, -400, 1000 });
            gps.pitch_delta_arcdeg_scale10.AddRange(new[] { 10, 10, -5 });
            var rank = new LatLonPairStream { start_latitude_left_arcdeg_scale1E9 = -20e9, start_longitude_left_arcdeg_scale1E9 = -50.00001e9, start_latitude_right_arcdeg_scale1E9 = -20e9, start_longitude_right_arcdeg_scale1E9 = -49.99999e9 };
            // The rank's own samples fall at 6700, 6700, 6950 and 7600.
            rank.time_delta_ms.AddRange(new[] { -300, 250, 650 });
            foreach (var side in new[] { rank.latitude_left_delta_arcdeg_scale1E9, rank.longitude_left_delta_arcdeg_scale1E9, rank.latitude_right_delta_arcdeg_scale1E9, rank.longitude_right_delta_arcdeg_scale1E9 })
                side.AddRange(new long[] { 1000, 1000, 1000 });
            ProtoTimeSpaceChunk Chunk(long time, params (uint id, E_STREAM_TYPE type, byte[] data)[] streams)
            {
                var blob = new ProtoStreamsBlob();
                foreach (var (id, type, data) in streams)
                {
                    blob.stream_id.Add(id);
                    blob.stream_type.Add(type);
                    blob.data_byte_array.Add(data);
                }
                return new ProtoTimeSpaceChunk { delta_time_from_session_start = time, streams_blob = ProtobufSerializer.Serialize(blob) };
            }
            var chunks = new[] { Chunk(7000, (7u, E_STREAM_TYPE.ES_WORKING_DATA_STREAM, ProtobufSerializer.Serialize(values)), (8u, E_STREAM_TYPE.ES_WORKSTATE_STREAM, ProtobufSerializer.Serialize(states)),
                (3u, E_STREAM_TYPE.ES_LAT_LON_STREAM, ProtobufSerializer.Serialize(gps)), (4u, E_STREAM_TYPE.ES_RANK_LOCATION_STREAM, ProtobufSerializer.Serialize(rank))) };
            var speed = new OmLog.WorkingData { Id = 7, Representation = RepresentationInstanceList.vrVehicleSpeed, Uom = "m1sec-1", ScaleFactor = 1000 };

            // The start item takes the first delta, the first item shares its time, and each later delta is added once.
            var valueItems = new ValueItemMapper().Map(speed, chunks, null, new List<CropInputIDMapEntry>()).Select(v => (v.SessionElapsedTime, v.VariableNumber.SourceValue)).ToList();
            Assert.Equal(new[] { (6700L, 1.8), (6700L, 2.0), (6900L, 1.6), (7600L, 2.6) }, valueItems);
            Assert.Equal(valueItems, new SpeedValueItemMapper().Map(speed, chunks, null).Select(v => (v.SessionElapsedTime, v.VariableNumber.SourceValue)));
            Assert.Equal(new[] { 6700L, 6700, 6900, 7600 }, new StateItemMapper().Map(new OmLog.ConsolidatedWorkingState { Id = 8 }, chunks).Select(s => s.SessionElapsedTime));

            // Rank items take the GPS epochs up to their own time, speed in m/s and pitch in degrees
            // (the stream holds thousandths and tenths): item 1 takes the epoch at its own 6700, and at 6950 the epoch of 7600 is not yet in.
            var rankItems = new RankItemMapper().Map(new OmLog.Rank { Id = 4 }, chunks, null).ToList();
            Assert.Equal(new[] { 6700L, 6700, 6950, 7600 }, rankItems.Select(r => r.SessionElapsedTime));
            Assert.Equal(new[] { (1.8, -3.0), (2.0, -2.0), (1.6, -1.0), (2.6, -1.5) }, rankItems.Select(r => (Math.Round(r.Speed.SourceValue, 9), Math.Round(r.Pitch.SourceValue, 9))));
            // A later chunk at 9000 ms (no start item) whose streams also begin before it: rank samples at 8850 and 9200,
            // GPS epochs at 8850 and 9100. The rank item at 8850 takes the epoch of 8850.
            var laterGps = new LatLonStream { start_speed_m_per_sec_scale1E3 = 1200, start_pitch_arcdeg_scale10 = 10 };
            laterGps.time_delta_ms.AddRange(new[] { -150, 250 });
            laterGps.speed_delta_m_per_sec_scale1E3.AddRange(new[] { 400, -100 });
            laterGps.pitch_delta_arcdeg_scale10.AddRange(new[] { 20, -40 });
            var laterRank = new LatLonPairStream();
            laterRank.time_delta_ms.AddRange(new[] { -150, 350 });
            foreach (var side in new[] { laterRank.latitude_left_delta_arcdeg_scale1E9, laterRank.longitude_left_delta_arcdeg_scale1E9, laterRank.latitude_right_delta_arcdeg_scale1E9, laterRank.longitude_right_delta_arcdeg_scale1E9 })
                side.AddRange(new long[] { 1000, 1000 });
            var later = Chunk(9000, (3u, E_STREAM_TYPE.ES_LAT_LON_STREAM, ProtobufSerializer.Serialize(laterGps)), (4u, E_STREAM_TYPE.ES_RANK_LOCATION_STREAM, ProtobufSerializer.Serialize(laterRank)));
            var laterItems = new RankItemMapper().Map(new OmLog.Rank { Id = 4 }, chunks.Append(later), null).Skip(4);
            Assert.Equal(new[] { (8850L, 1.6, 3.0), (9200L, 1.5, -1.0) }, laterItems.Select(r => ((long)r.SessionElapsedTime, Math.Round(r.Speed.SourceValue, 9), Math.Round(r.Pitch.SourceValue, 9))));
            var gpsItems = new RankItemMapper().MapForGPS(new OmLog.Rank { Id = 3 }, chunks, null).ToList();
            Assert.Equal(valueItems, gpsItems.Select(r => (r.SessionElapsedTime, Math.Round(r.Speed.SourceValue, 9))));
            Assert.Equal(new[] { -3.0, -2.0, -1.0, -1.5 }, gpsItems.Select(r => Math.Round(r.Pitch.SourceValue, 9)));
        }

        [Fact]
        public void ConnectionOffsetIsWrittenNegatedEveryTimeAndTheSetupKeepsItsValue()
        {
            var distances = new List<ConnectionDistance> { new ConnectionDistance { ConnectionType = new DefinedTypeValue(DefinedTypeEnumerationInstanceList.dtiDrawbar), NonSteeringAxleToConnectionOffset = new VariableNumber(RepresentationInstanceList.vrInlineOffset, "m", 1.2) } };
            var mapper = new ConnectionDistanceMapper();
            Assert.Equal(-1.2, mapper.Map(distances).Single()._NonSteeringAxleToConnectionOffset.Value);
            Assert.Equal(-1.2, mapper.Map(distances).Single()._NonSteeringAxleToConnectionOffset.Value);
            Assert.Equal(1.2, distances[0].NonSteeringAxleToConnectionOffset.SourceValue);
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
