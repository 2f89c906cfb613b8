/*
 * A protobuf-net contract carrying two optional version numbers, defaulting to 1 and 5. A value
 * missing from an incoming message stays at its default. Unknown fields are kept through
 * IExtensible.
 */
namespace com.welvelia.roboticmower.proto
{
	[global::ProtoBuf.ProtoContract(Name=@"RoboticMowerSchemaVersionDefaults")]
	public class RoboticMowerSchemaVersionDefaults : global::ProtoBuf.IExtensible
	{
		private uint? _proto_major_version = (uint?)1;

		/// <summary>
		/// FixedSize encodes the uint as fixed32, always four bytes whatever its value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint? proto_major_version
		{
			get { return _proto_major_version; }
			set { _proto_major_version = value; }
		}

		private uint? _proto_minor_version = (uint?)5;

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public uint? proto_minor_version
		{
			get { return _proto_minor_version; }
			set { _proto_minor_version = value; }
		}

		/// <summary>
		/// Holds fields not declared here; Extensible.GetExtensionObject creates it only when
		/// createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
			=> global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
}
