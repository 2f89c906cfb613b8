/*
 * Defines the protobuf-net contract for a snapshot status request. It holds a timestamp and a
 * request_SessionContext flag under tags 1 and 2. Both are omitted when null, and fields with
 * unknown tags are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.snapshotdata
{
		[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SnapshotV2StatusRequest")]
		public partial class SnapshotV2StatusRequest : ProtoBuf.IExtensible
		{
			private long? _timestamp = null;
			private bool? _request_SessionContext = null;
			private IExtension extensionObject;

			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public long? timestamp
			{
			get { return this._timestamp; }
			set { this._timestamp = value; }
			}

			/// <summary>
			/// Null leaves the flag out of the message, which is not the same as an explicit false.
			/// </summary>
			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"request_SessionContext", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public bool? request_SessionContext
			{
			get { return this._request_SessionContext; }
			set { this._request_SessionContext = value; }
			}

			#region IExtensible Members
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			#endregion
	}
}
