namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Xml.Serialization;
    using global::ProtoBuf;
    
    /// <summary>
    /// - 
    /// HomePoint encapsulates information about where in the leader's path the FV was
    /// "locked on" (initiated leader following) so it knows where to "go back to" after
    /// lifting the implement if it must do so.  Sent via. syncstate (M/PR from LV).
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HomePoint")]
	public partial class HomePoint : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// All three members are optional. A HomePoint with none set serializes to nothing, so a
		/// reader cannot tell it apart from an absent one.
		/// </summary>
		private double? _lateral_position_mm;
		private double? _inline_position_mm;
		/// <summary>
		/// NS_UNKNOWN is 0, so an explicit unknown source is sent as 0 and is distinct from a null
		/// source, which is not sent at all.
		/// </summary>
		private HomePoint.ECAUNudgeSource? _nudge_source;

		/// <summary>
		/// member lateral_position_mm
		/// Latest known distance in mm from the Leader's path (specifically,
		/// the ASAE_MACHINE_DATUM)
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lateral_position_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public double? lateral_position_mm
		{
			get { return _lateral_position_mm; }
			set { _lateral_position_mm = value; }
		}

		/// <summary>
		/// member inline_position_mm
		/// Latest known distance in mm (tractor positive) from Leader's "track"
		/// (specifically, the ASAE_MACHINE_DATUM)
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inline_position_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public double? inline_position_mm
		{
			get { return _inline_position_mm; }
			set { _inline_position_mm = value; }
		}

		/// <summary>
		/// member nudge_source
		/// Last nudge source (automatic (e.g. from headland), manual (driver), or unknown)
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nudge_source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public HomePoint.ECAUNudgeSource? nudge_source
		{
			get { return _nudge_source; }
			set { _nudge_source = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		/// <summary>
		/// Values 0 to 2 go on the wire as numbers, so a new source must take a fresh number rather
		/// than reuse one.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ECAUNudgeSource")]
		public enum ECAUNudgeSource
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"NS_UNKNOWN", Value=0)]
			NS_UNKNOWN = 0,
			
			[global::ProtoBuf.ProtoEnum(Name=@"NS_AUTOMATIC", Value=1)]
			NS_AUTOMATIC = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"NS_MANUAL", Value=2)]
			NS_MANUAL = 2
		}
		
	}
}
