namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Xml.Serialization;
    using global::ProtoBuf;
    
    /// <summary>
    /// - 
    /// NudgeRequest, sent by LF receiver (AT), modifies the path of the vehicle being led,
    /// usually by accepting a NudgeInfo (which provides various options for nudging)
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NudgeRequest")]
	public partial class NudgeRequest : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// ZigZag keeps negative nudges small on the wire: -250 mm encodes as 499 in two bytes,
		/// where a plain signed varint takes ten. A null value omits the field, while 0 is still
		/// sent.
		/// </summary>
		private int? _inline_nudge_mm;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inline_nudge_mm", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int? inline_nudge_mm
		{
			get { return _inline_nudge_mm; }
			set { _inline_nudge_mm = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
