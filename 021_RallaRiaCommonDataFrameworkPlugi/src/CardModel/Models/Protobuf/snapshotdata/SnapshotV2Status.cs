/*
 * Defines the protobuf-net contract for a snapshot status report from a source. It carries the
 * schema version, source serial number and type, current session-context and equipment-model
 * guids, a repeated list of SnapshotV2ConfigStatus entries and a timestamp. It also holds a
 * software_version string, a data_collection_active flag and an optional session-context byte blob
 * with its uncompressed size and compression type. The class neither compresses nor checks the
 * blob. It only carries the bytes beside those two fields. Nullable members and a null blob are
 * omitted when encoding.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.snapshotdata
{
		[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SnapshotV2Status")]
		public partial class SnapshotV2Status : ProtoBuf.IExtensible
		{
			private uint? _schema_major_version = null;
			private uint? _schema_minor_version = null;
			private string _source_serial_number = null;
			/// <summary>
			/// This is the same common ESourceType used by SnapshotV2Config.destination_type, so
			/// both sides use one value set.
			/// </summary>
			private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ESourceType? _source_type = null;
			private string _current_session_context_guid = null;
			private string _current_equipment_model_guid = null;
			/// <summary>
			/// Each SnapshotV2ConfigStatus is encoded as a nested message under tag 7. The list is
			/// never null and is empty when none were sent.
			/// </summary>
			private readonly List<SnapshotV2ConfigStatus> _config_statuses = new List<SnapshotV2ConfigStatus>();
			private long? _timestamp = null;
			private string _software_version = null;
			private bool? _data_collection_active = null;
			/// <summary>
			/// A length-prefixed bytes field under tag 11, omitted when null. The setter stores the
			/// array reference, so changing the array after assigning it changes what gets encoded.
			/// </summary>
			private byte[] _session_context_blob = null;
			/// <summary>
			/// This is a uint32, so the declared size can be at most 4294967295. Nothing here
			/// compares it with the length of session_context_blob.
			/// </summary>
			private uint? _session_context_uncompressed_size = null;
			/// <summary>
			/// The compression type comes from the common namespace and travels as an integer
			/// varint under tag 13.
			/// </summary>
			private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ECompressionType? _blob_compression_type = null;
			private IExtension extensionObject;

			/// <summary>
			/// Tag numbers belong to each message separately and must stay fixed for existing
			/// status messages to decode.
			/// </summary>
			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"schema_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint? schema_major_version
			{
				get { return this._schema_major_version; }
				set { this._schema_major_version = value; }
			}

			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"schema_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint? schema_minor_version
			{
				get { return this._schema_minor_version; }
				set { this._schema_minor_version = value; }
			}

			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"source_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string source_serial_number
			{
				get { return this._source_serial_number; }
				set { this._source_serial_number = value; }
			}

			[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"source_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ESourceType? source_type
			{
				get { return this._source_type; }
				set { this._source_type = value; }
			}

			[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"current_session_context_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string current_session_context_guid
			{
				get { return this._current_session_context_guid; }
				set { this._current_session_context_guid = value; }
			}

			[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"current_equipment_model_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string current_equipment_model_guid
			{
				get { return this._current_equipment_model_guid; }
				set { this._current_equipment_model_guid = value; }
			}

			[global::ProtoBuf.ProtoMember(7, Name=@"config_statuses", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public List<SnapshotV2ConfigStatus> config_statuses
			{
				get { return this._config_statuses; }
			}

			/// <summary>
			/// In this message the timestamp is tag 8, not tag 5 as in SnapshotV2Config. Readers
			/// must use this message's own tag table.
			/// </summary>
			[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public long? timestamp
			{
				get { return this._timestamp; }
				set { this._timestamp = value; }
			}

			[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"software_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string software_version
			{
				get { return this._software_version; }
				set { this._software_version = value; }
			}

			[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"data_collection_active", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public bool? data_collection_active
			{
				get { return this._data_collection_active; }
				set { this._data_collection_active = value; }
			}
			/// <summary>
			/// Tag 11 must stay paired with tags 12 and 13, since the size and compression type
			/// describe these bytes.
			/// </summary>
			[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"session_context_blob", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public byte[] session_context_blob
			{
				get { return this._session_context_blob; }
				set { this._session_context_blob = value; }
			}

			[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"session_context_uncompressed_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint? session_context_uncompressed_size
			{
				get { return this._session_context_uncompressed_size; }
				set { this._session_context_uncompressed_size = value; }
			}

			[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"blob_compression_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ECompressionType? blob_compression_type
			{
				get { return this._blob_compression_type; }
				set { this._blob_compression_type = value; }
			}

			#region IExtensible Members
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			#endregion
	}
}
