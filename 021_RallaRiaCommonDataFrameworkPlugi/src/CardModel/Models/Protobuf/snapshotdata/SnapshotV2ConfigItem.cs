/*
 * Defines the protobuf-net contract for one entry in SnapshotV2Config.config_items. The entry
 * holds a numeric data_id, a stream type from the timespacechunks namespace and a collection type,
 * bound to tags 1 to 3. Each is optional and is omitted when null. Fields with unknown tags are
 * kept in the extension object.
 */
using System;
using ProtoBuf;


namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.snapshotdata
{
		[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SnapshotV2ConfigItem")]
		public partial class SnapshotV2ConfigItem : ProtoBuf.IExtensible
		{
			private uint? _data_id = null;
			/// <summary>
			/// Both enum types are defined outside this file and travel as integer varints under
			/// tags 2 and 3.
			/// </summary>
			private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.E_STREAM_TYPE? _stream_type = null;
			private E_SNAPSHOTV2_DATA_COLLECTION_TYPE? _collection_type = null;
			private IExtension extensionObject;

			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint? data_id
			{
				get { return this._data_id; }
				set { this._data_id = value; }
			}

			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stream_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.E_STREAM_TYPE? stream_type
			{
				get { return this._stream_type; }
				set { this._stream_type = value; }
			}
			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"collection_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public E_SNAPSHOTV2_DATA_COLLECTION_TYPE? collection_type
			{
				get { return this._collection_type; }
				set { this._collection_type = value; }
			}
			#region IExtensible Members
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			#endregion
	}
}
