/*
 * Defines the protobuf-net contract for the status of one snapshot configuration: its config_guid
 * string, an is_cloud flag, a timestamp and a lease_active flag. Instances are encoded as the
 * repeated config_statuses entries of SnapshotV2Status, each as a nested message. Fields with
 * unknown tags go to the extension object.
 */
using System;
using ProtoBuf;


namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.snapshotdata
{
		[global::System.Serializable, ProtoBuf.ProtoContract(Name=@"SnapshotV2ConfigStatus")]
		public partial class SnapshotV2ConfigStatus : ProtoBuf.IExtensible
		{
			private string _config_guid = null;
			private bool? _is_cloud = null;
			private long? _timestamp = null;
			/// <summary>
			/// Null means not reported, which a reader has to tell apart from false.
			/// </summary>
			private bool? _lease_active = null;
			private IExtension extensionObject;

			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"config_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string config_guid
			{
				get { return this._config_guid; }
				set { this._config_guid = value; }
			}
			/// <summary>
			/// The tags jump from 1 to 3, so a field 2 on the wire is kept in the extension object.
			/// Keep these numbers unchanged, because readers match fields by tag.
			/// </summary>
			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_cloud", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public bool? is_cloud
			{
				get { return this._is_cloud; }
				set { this._is_cloud = value; }
			}

			[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public long? timestamp
			{
				get { return this._timestamp; }
				set { this._timestamp = value; }
			}

			[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lease_active", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public bool? lease_active
			{
				get { return this._lease_active; }
				set { this._lease_active = value; }
			}
			#region IExtensible Members
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			#endregion
	}
}
