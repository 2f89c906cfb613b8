using System;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.fileformat;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers;
using Xunit;
using Md = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;

namespace Tests
{
    public class GS4_4600PluginTests
    {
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
            // Positions are scaled by 1E9: -20_000_000_000 is -20°, and a delta of 1_000_000 is
            // 0.001°.
            var positions = new LatLonStream { start_latitude_arcdeg_scale1E9 = -20_000_000_000, start_longitude_arcdeg_scale1E9 = -50_000_000_000 };
            // Two deltas after the start position give three points.
            positions.time_delta_ms.AddRange(new[] { 1000, 1000 });
            positions.latitude_delta_arcdeg_scale1E9.AddRange(new long[] { 1_000_000, 1_000_000 });
            positions.longitude_delta_arcdeg_scale1E9.AddRange(new long[] { 0, 2_000_000 });
            var streams = new ProtoStreamsBlob();
            // Stream id 3 ties these positions to the GPS unit with id 3.
            streams.stream_id.Add(3);
            streams.stream_type.Add(E_STREAM_TYPE.ES_LAT_LON_STREAM);
            streams.data_byte_array.Add(ProtobufSerializer.Serialize(positions));
            // The chunk starts 5000 ms after the session start, so the points fall at 5000, 6000
            // and 7000 ms.
            var chunk = new ProtoTimeSpaceChunk { session_guid = session.ToString(), delta_time_from_session_start = 5000, streams_blob = ProtobufSerializer.Serialize(streams) };
            return (ProtobufSerializer.Serialize(context), ProtobufSerializer.Serialize(chunk));
        }

        [Fact]
        public void SessionBlobGivesTheSessionItsMachineFieldAndPositions()
        {
            var session = Guid.NewGuid();
            var (context, chunk) = SessionBlob(session);
            var otherSession = SessionBlob(Guid.NewGuid()).Chunk;

            // Another session's chunk is left out.
            var dataModel = new BinaryMessageImporter().Import(context, new[] { chunk, otherSession }, ImportSettings.DefaultSettings);
            var documentation = dataModel.ObjectModels.Single().Documentation.Single();
            Assert.Equal(session, documentation.Id);
            Assert.Equal("Field 7", documentation.Field.Name);

            var sessionContext = documentation.GetSessions().Single();
            Assert.Equal("1RW8370", sessionContext.SourceSerialNumber);
            var gps = sessionContext.EquipmentModel.GPSUnits.Single();
            var points = gps.Stream.DataItems.Select(i => (i.SessionElapsedTime, i.Location.Point.Longitude, i.Location.Point.Latitude)).ToList();
            Assert.Equal(new[] { 5000L, 6000, 7000 }, points.Select(p => p.SessionElapsedTime));
            // -20 + 0.001 + 0.001 = -19.998 and -50 + 0 + 0.002 = -49.998, compared to 9 decimal
            // places.
            Assert.Equal(-19.998, points[2].Latitude, 9);
            Assert.Equal(-49.998, points[2].Longitude, 9);
        }
    
        [Fact]
        public void ManualDocLogFileIsReadFromItsRecords()
        {
            var session = Guid.NewGuid();
            var (context, chunk) = SessionBlob(session);
            // One product allocation, which carries the import settings' equipment delays.
            var sessionContext = ProtobufSerializer.Deserialize<ProtoSessionContext>(context);
            sessionContext.operations_context = new OperationsContext { prod_alloc = { new ProductAllocation() } };
            sessionContext.reference_data_context = new ReferenceDataContext();
            // The log goes under Manual-Data/log in the card folder.
            string card = Child.NewFolder(), log = Path.Combine(card, "Manual-Data", "log");
            Directory.CreateDirectory(log);
            using (var writer = new RecordWriterFactory().ProtobufWriter(Path.Combine(log, "session.log")))
            {
                writer.WriteRecord(new FileRecord { file_record_type = EFileRecordType.FRT_SESSION_CONTEXT, context = sessionContext });
                writer.WriteRecord(new FileRecord { file_record_type = EFileRecordType.FRT_CHUNK, chunk = ProtobufSerializer.Deserialize<ProtoTimeSpaceChunk>(chunk) });
                writer.WriteFooter();
            }

            // The manual documentation plug-in and its importer are refused (no licence) ...
            Assert.Throws<LicenseRequiredException>(() => new RallaRia.CommonDataFramework.Plugins.Protobuf.ManualDocPlugin.Plugin().Import(card));
            // Without a licence the importer returns an empty model instead of throwing.
            Assert.Empty(new DataModelImporter().ImportManualDoc(card, null).ObjectModels);

            // ... behind them (granted in a child), the plug-in reads the card's log file with the caller's import settings.
            var (code, output) = Child.Run(Child.Exe, "ManualDocImport \"" + card + "\"", Child.NewFolder());
            // The child's exit code decides the test, and its output is shown when it fails.
            Assert.True(code == 0, output);
        }

        // Child: grants the ManualDoc plug-in and the Cloudsteer feature and imports the card through the plug-in.
        static int Drive_ManualDocImport(string[] args)
        {
            // Before importing, the child adds the plug-in name and the feature to the licence
            // manager's private sets.
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            ((System.Collections.Generic.HashSet<string>)typeof(LicenseManager).GetField("licensedPlugins", flags).GetValue(LicenseManager.Instance)).Add("RallaRia.CommonDataFramework.Plugins.Protobuf.ManualDocPlugin");
            ((System.Collections.Generic.HashSet<LicenseFeature>)typeof(LicenseManager).GetField("licensedFeatures", flags).GetValue(LicenseManager.Instance)).Add(LicenseFeature.Cloudsteer);
            var settings = ImportSettings.DefaultSettings;
            var documentation = new RallaRia.CommonDataFramework.Plugins.Protobuf.ManualDocPlugin.Plugin().Import(args[0], settings).ObjectModels.Single().Documentation.Single();
            Assert.Equal("ManualDoc", documentation.DisplayInformation.DisplayName);
            var sessionContext = documentation.GetSessions().Single();
            // These are the three GPS points built by SessionBlob.
            Assert.Equal(3, sessionContext.EquipmentModel.GPSUnits.Single().Stream.DataItems.Count());
            // The allocation holds the very settings object that was passed in, not a copy.
            Assert.Same(settings.EquipmentDynamicsSettings, sessionContext.OperationsContext.ProductAllocations.Single().EquipmentDynamicsSettings);
            return 0;
        }
    
        [Fact]
        public void FrameDetailsListEveryEventOfTheFrameStream()
        {
            var session = Guid.NewGuid();
            var context = ProtobufSerializer.Deserialize<ProtoSessionContext>(SessionBlob(session).Context);
            var events = new EventStream();
            events.time_delta_ms.AddRange(new[] { 100, 250 });
            events.event_data.AddRange(new[] { "e0", "e1" }.Select(g => new RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoGenericEvent { event_type_guid = g }));
            var streams = new ProtoStreamsBlob();
            streams.stream_id.Add(1);
            streams.stream_type.Add(E_STREAM_TYPE.ES_EVENT_STREAM);
            streams.data_byte_array.Add(ProtobufSerializer.Serialize(events));
            // Frame details are read from the card's JD-Data/log folder.
            string card = Child.NewFolder(), log = Path.Combine(card, "JD-Data", "log");
            Directory.CreateDirectory(log);
            using (var writer = new RecordWriterFactory().ProtobufWriter(Path.Combine(log, "session.log")))
            {
                writer.WriteRecord(new FileRecord { file_record_type = EFileRecordType.FRT_SESSION_CONTEXT, context = context });
                writer.WriteRecord(new FileRecord { file_record_type = EFileRecordType.FRT_CHUNK, chunk = new ProtoTimeSpaceChunk { session_guid = session.ToString(), delta_time_from_session_start = 5000, streams_blob = ProtobufSerializer.Serialize(streams) } });
                writer.WriteFooter();
            }

            // The card browser's frame node: the start sample, then each event at its time, as the import's event items read them.
            var frame = new Plugin().GetDetails(new RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw.CardModelItem { Type = "Frame", Id = "session.log", Name = "1", Path = card }).Result;
            var samples = Assert.IsType<System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models.EventSample>>(frame);
            // Event times accumulate: 5000 + 100 = 5100, then + 250 = 5350. The start sample
            // carries no event data.
            Assert.Equal(new[] { "5000 ", "5100 e0", "5350 e1" }, samples.Select(s => s.ActualTime + " " + s.EventData?.event_type_guid));
        }

        [Fact]
        public void AdaptPluginIsFoundByItsNameAndRefusedWithoutALicence()
        {
            var plugin = new AgGateway.ADAPT.PluginManager.PluginFactory(ISOXMLTests.PluginFolder()).GetPlugin("GS4_4600Plugin");
            // The plug-in is looked up as "GS4_4600Plugin" but reports a different name.
            Assert.Equal("Northfield-GS4_4600", plugin.Name);
            Assert.Throws<LicenseRequiredException>(() => plugin.Initialize("not an application id"));
            // An empty folder is not a supported card.
            Assert.False(plugin.IsDataCardSupported(Child.NewFolder()));
            Assert.Throws<LicenseRequiredException>(() => plugin.Export(new AgGateway.ADAPT.ApplicationDataModel.ADM.ApplicationDataModel { Catalog = new AgGateway.ADAPT.ApplicationDataModel.ADM.Catalog() }, Child.NewFolder()));
        }
    }
}
