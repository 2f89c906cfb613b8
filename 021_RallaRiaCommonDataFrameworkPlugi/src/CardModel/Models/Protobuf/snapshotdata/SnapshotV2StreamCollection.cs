/*
 * Defines the protobuf-net contract for a batch of collected snapshot data. It carries version
 * numbers, session-context and equipment-model guids, a repeated list of config guid strings and a
 * timestamp. It also holds five repeated lists of stream messages: value, rank-location, GPS,
 * status and event streams. Each list is readonly, starts empty and is filled by appending, so a
 * decoded batch can hold any mix of stream kinds, including none. Nullable scalars are left out
 * when null, and fields with unknown tags go to the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.snapshotdata
{
		[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SnapshotV2StreamCollection")]
		public partial class SnapshotV2StreamCollection : ProtoBuf.IExtensible
		{
			private uint? _version_major = null;
			private uint? _version_minor = null;
			private string _session_context_guid = null;
			private string _equipment_model_guid = null;
			/// <summary>
			/// Holds any number of strings, written one field each under tag 5. Order and
			/// duplicates are kept.
			/// </summary>
			private readonly List<string> _config_guid = new List<string>();
			private long? _timestamp = null;
			private readonly List<SnapshotV2ValueStream> _value_streams = new List<SnapshotV2ValueStream>();
			private readonly List<SnapshotV2RankLocationStream> _rank_loc_streams = new List<SnapshotV2RankLocationStream>();
			private readonly List<SnapshotV2GPSStream> _gps_streams = new List<SnapshotV2GPSStream>();
			private readonly List<SnapshotV2StatusStream> _status_streams = new List<SnapshotV2StatusStream>();
			private readonly List<SnapshotV2EventStream> _event_streams = new List<SnapshotV2EventStream>();
			private IExtension extensionObject;

			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version_major", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint? version_major
			{
				get { return this._version_major; }
				set { this._version_major = value; }
			}

			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version_minor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint? version_minor
			{
				get { return this._version_minor; }
				set { this._version_minor = value; }
			}

			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"session_context_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string session_context_guid
			{
				get { return this._session_context_guid; }
				set { this._session_context_guid = value; }
			}

			[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"equipment_model_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string equipment_model_guid
			{
				get { return this._equipment_model_guid; }
				set { this._equipment_model_guid = value; }
			}

			[global::ProtoBuf.ProtoMember(5, Name=@"config_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public List<string> config_guid
			{
				get { return this._config_guid; }
			}

			/// <summary>
			/// Unlike the timestamp in every other message in these files, this one uses ZigZag
			/// (sint64). A small negative value such as -1 encodes as 1, in one byte instead of
			/// ten. A peer must decode tag 7 as sint64, or it will misread the value. The numbering
			/// also skips tag 6, so a field 6 on the wire lands in the extension object.
			/// </summary>
			[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
			public long? timestamp
			{
				get { return this._timestamp; }
				set { this._timestamp = value; }
			}

			/// <summary>
			/// Tags 8 to 12 each carry one stream kind as nested messages. Entries keep their order
			/// within a list, but the interleaving between different lists is not kept.
			/// </summary>
			[global::ProtoBuf.ProtoMember(8, Name=@"value_streams", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public List<SnapshotV2ValueStream> value_streams
			{
				get { return this._value_streams; }
			}

			[global::ProtoBuf.ProtoMember(9, Name=@"rank_loc_streams", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public List<SnapshotV2RankLocationStream> rank_loc_streams
			{
				get { return this._rank_loc_streams; }
			}

			[global::ProtoBuf.ProtoMember(10, Name=@"gps_streams", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public List<SnapshotV2GPSStream> gps_streams
			{
				get { return this._gps_streams; }
			}

			[global::ProtoBuf.ProtoMember(11, Name=@"status_streams", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public List<SnapshotV2StatusStream> status_streams
			{
				get { return this._status_streams; }
			}

			[global::ProtoBuf.ProtoMember(12, Name=@"event_streams", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public List<SnapshotV2EventStream> event_streams
			{
				get { return this._event_streams; }
			}

			#region IExtensible Members
			/// <summary>
			/// Returns the holder for fields with undeclared tags, such as a tag 6 here. It creates
			/// the holder only when createIfMissing is true.
			/// </summary>
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			#endregion
	}
}
