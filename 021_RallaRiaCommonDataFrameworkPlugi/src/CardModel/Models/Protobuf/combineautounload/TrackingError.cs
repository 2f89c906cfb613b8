namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Xml.Serialization;
    using global::ProtoBuf;
    
    /// <summary>
    /// - 
    /// TrackingError is a measure of how close the two 'Leader Follower' paths are to one another.
    /// When the tracking error is 0, the implement is perfectly tracking the path of the Leader Vehicle.
    ///   Lateral error is given in units of mm (ASAE_MACHINE_DATUM here), inline error (directly from M-spec) in
    /// mm as well; however, there is no equivalent inline error term currently in MSpec.
    ///   Vehicle heading error is given as degrees, where the heading error is negative, relative
    /// to the intended path, if the FV is heading off to the left, e.g. from a handlift event.  Relative heading is
    /// positive if the FV is heading off to the right.
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TrackingError")]
	public partial class TrackingError : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Lateral and inline errors are whole millimetres, so a 12.6 mm error must be rounded by
		/// the sender. ZigZag keeps either sign compact: -12 encodes as 23 in one byte.
		/// </summary>
		private int? _lateral_error_mm;
		private int? _inline_error_mm;
		private float? _heading_error_deg;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lateral_error_mm", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int? lateral_error_mm
		{
			get { return _lateral_error_mm; }
			set { _lateral_error_mm = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inline_error_mm", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int? inline_error_mm
		{
			get { return _inline_error_mm; }
			set { _inline_error_mm = value; }
		}
		/// <summary>
		/// Zero in all three members means perfect tracking. Null means the value was not sent, and
		/// a reader should not treat it as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heading_error_deg", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float? heading_error_deg
		{
			get { return _heading_error_deg; }
			set { _heading_error_deg = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
