/*
 * Wraps a single UniqueReferenceEntity as field 1 of a protobuf-net contract; a null entity is
 * left out of the serialized bytes, and an extension slot lets protobuf-net carry fields this
 * class does not declare.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Xml.Serialization;
    using global::ProtoBuf;
    
    /// <summary>
    /// -
    ///  Container for Product Entity message.
    ///  This is used as the P and D messages for the PD channel.
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Product")]
	public partial class Product : global::ProtoBuf.IExtensible
	{
		private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.UniqueReferenceEntity _entity;
		/// <summary>
		/// Default format embeds the entity as a length-delimited sub-message: tag byte
		/// (1&lt;&lt;3)|2 = 0x0A, then its length, then its bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.UniqueReferenceEntity entity
		{
			get { return _entity; }
			set { _entity = value; }
		}
		/// <summary>
		/// Created lazily by Extensible.GetExtensionObject, only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
