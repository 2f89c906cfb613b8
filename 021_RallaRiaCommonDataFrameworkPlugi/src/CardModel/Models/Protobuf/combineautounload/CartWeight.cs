/*
 * Holds one optional scale reading as a protobuf-net contract. It is written as field 1 in fixed
 * 32-bit form, and an extension slot lets protobuf-net carry fields this class does not declare.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Xml.Serialization;
    using global::ProtoBuf;
    
    /// <summary>
    /// -
    /// The weight in pounds of the grain cart.
    /// sent to MC.  PD NOW instance T.
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CartWeight")]
	public partial class CartWeight : global::ProtoBuf.IExtensible
	{
		private float? _scale_weight_lbs;
		/// <summary>
		/// FixedSize gives a 5-byte field: tag byte (1&lt;&lt;3)|5 = 0x0D followed by 4
		/// little-endian float bytes; null is not written at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"scale_weight_lbs", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float? scale_weight_lbs
		{
			get { return _scale_weight_lbs; }
			set { _scale_weight_lbs = value; }
		}
		/// <summary>
		/// Stays null until protobuf-net asks for it with createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
