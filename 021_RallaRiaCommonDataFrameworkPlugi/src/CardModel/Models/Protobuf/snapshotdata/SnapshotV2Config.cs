/*
 * Defines the protobuf-net contract for a snapshot configuration. It names a destination by serial
 * number and type and carries a schema version, a timestamp, a send_to_cloud flag, configuration
 * and equipment-model guid strings, an interval_ms value and a repeated list of
 * SnapshotV2ConfigItem entries. Each item is encoded as a nested, length-prefixed message under
 * tag 11. Nullable members are left out when null. The item list is never null and starts empty.
 * Fields with unknown tags are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.snapshotdata
{
		[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SnapshotV2Config")]
		public partial class SnapshotV2Config : ProtoBuf.IExtensible
		{
			/// <summary>
			/// Every backing field starts as null, or as an empty list, so nothing is encoded until
			/// it is set.
			/// </summary>
			private uint? _schema_major_version = null;
			private uint? _schema_minor_version = null;
			private string _destination_serial_number = null;
			/// <summary>
			/// This enum comes from the common namespace and is also the type of
			/// SnapshotV2Status.source_type, so destination and source share one value set.
			/// </summary>
			private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ESourceType? _destination_type = null;
			private long? _timestamp = null;
			private bool? _send_to_cloud = null;
			private string _config_guid = null;
			private string _equipment_model_guid = null;
			private uint? _interval_ms = null;
			/// <summary>
			/// The field is readonly, so the list object is never replaced, only filled.
			/// protobuf-net relies on that when it merges repeated entries during decoding.
			/// </summary>
			private readonly List<SnapshotV2ConfigItem> _config_items = new List<SnapshotV2ConfigItem>();
			private IExtension extensionObject;

		
			/// <summary>
			/// The tag numbers are the wire identity of each field and must stay fixed for existing
			/// encoded configurations to decode the same way.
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

			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"destination_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string destination_serial_number
			{
				get { return this._destination_serial_number; }
				set { this._destination_serial_number = value; }
			}

			[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"destination_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ESourceType? destination_type
			{
				get { return this._destination_type; }
				set { this._destination_type = value; }
			}

			[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public long? timestamp
			{
				get { return this._timestamp; }
				set { this._timestamp = value; }
			}

			/// <summary>
			/// The numbering jumps from 5 to 7. A field 6 arriving on the wire has no property
			/// here, so it is stored in the extension object.
			/// </summary>
			[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"send_to_cloud", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public bool? send_to_cloud
			{
				get { return this._send_to_cloud; }
				set { this._send_to_cloud = value; }
			}
		
			/// <summary>
			/// The guid strings are encoded as length-prefixed UTF-8 exactly as given. Nothing in
			/// this class checks their format.
			/// </summary>
			[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"config_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string config_guid
			{
				get { return this._config_guid; }
				set { this._config_guid = value; }
			}

			[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"equipment_model_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string equipment_model_guid
			{
				get { return this._equipment_model_guid; }
				set { this._equipment_model_guid = value; }
			}

			/// <summary>
			/// This is a uint32 varint, so the largest value is 4294967295, which is about 49.7
			/// days if read as milliseconds. Null leaves it out.
			/// </summary>
			[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"interval_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint? interval_ms
			{
				get { return this._interval_ms; }
				set { this._interval_ms = value; }
			}

			/// <summary>
			/// Each SnapshotV2ConfigItem is written as a separate tag-11 field, in list order. An
			/// empty list writes no tag 11 at all.
			/// </summary>
			[global::ProtoBuf.ProtoMember(11, Name=@"config_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public List<SnapshotV2ConfigItem> config_items
			{
				get { return this._config_items; }
			}

			#region IExtensible Members
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			#endregion
	}
}
