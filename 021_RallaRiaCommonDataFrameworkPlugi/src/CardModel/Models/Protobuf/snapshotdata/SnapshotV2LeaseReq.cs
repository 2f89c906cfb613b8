/*
 * Defines the protobuf-net contract for a lease request covering snapshot configurations. It holds
 * a schema version, a repeated list of config guid strings, a timestamp and a duration_sec value.
 * The guid list is repeated tag 3, with each string written as its own field, and it starts empty.
 * The nullable scalars are left out when null. Fields with unknown tags are kept in the extension
 * object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.snapshotdata
{
		[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SnapshotV2LeaseReq")]
		public partial class SnapshotV2LeaseReq : IExtensible
		{
			private uint? _schema_major_version = null;
			private uint? _schema_minor_version = null;
			/// <summary>
			/// The list is readonly, so decoding and callers append to the same instance. Duplicate
			/// strings are kept and each one is encoded.
			/// </summary>
			private readonly List<string> _config_guid_list = new List<string>();
			private long? _timestamp = null;
			/// <summary>
			/// Encoded as a uint32 varint. For example, 3600 fits in two bytes, since varints use
			/// one byte per 7 bits and 3600 needs 12 bits.
			/// </summary>
			private uint? _duration_sec = null;
			private IExtension extensionObject;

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

			[global::ProtoBuf.ProtoMember(3, Name=@"config_guid_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public List<string> config_guid_list
			{
				get { return this._config_guid_list; }
			}

		
			[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public long? timestamp
			{
				get { return this._timestamp; }
				set { this._timestamp = value; }
			}

			[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"duration_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint? duration_sec
			{
				get { return this._duration_sec; }
				set { this._duration_sec = value; }
			}

			#region IExtensible Members
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			#endregion
	}
}
