namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Xml.Serialization;
    using global::ProtoBuf;
    
    /// <summary>
    /// - 
    /// NudgeInfo is sent by a Leader Vehicle (LV) to indicate 1) how/if the
    /// LV may be nudged, 2) the current parameters of an in-progress nudge.  (Both
    /// 1 and 2 are separate fields in this message.)  NudgeRequests (NR's) will
    /// typically have their basis in data received via NudgeInfo.
    /// 
    /// This message is typically sent by the LV on PD channel.
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NudgeInfo")]
	public partial class NudgeInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Null and NP_NO_NUDGE_IMMINENT are different. Null omits the field entirely, while the
		/// zero member is written and tells the receiver that no nudge is near.
		/// </summary>
		private NudgeInfo.ECAUNudgeProximity? _nudge_proximity;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nudge_proximity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public NudgeInfo.ECAUNudgeProximity? nudge_proximity
		{
			get { return _nudge_proximity; }
			set { _nudge_proximity = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		/// <summary>
		/// - 
		/// NP_ (Nudge Proximity) enums are an indication of how near the LV currently is
		/// to being nudged (as well as the direction of the nudge).  Specifically, if /
		/// when LV / AT sees FORWARD_NUDGE_POSITION1, NudgeInfo with field
		/// NUDGE_PROXIMITY_NUDGE_FORWARD_ACTIVE gets sent by LV.  As AT moves closer
		/// toward FORWARD_NUDGE_POSITION2, the next NudgeInfo gets sent,
		/// NUDGE_PROXIMITY_NUDGE_FORWARD_SOON.  The actual forward / rear nudge positions
		/// are determined by the LV, and NOT part of this interface.  The reverse order
		/// is true of rear nudging.
		/// 
		/// NO_NUDGE_IMMINENT implies that no nudging is potentially on the horizon; however,
		/// this message does NOT imply that LV is too near being nudged in the oposite
		/// direction.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ECAUNudgeProximity")]
		public enum ECAUNudgeProximity
		{
			
			/// <summary>
			/// The numbers, not the names, go on the wire, so these values must stay as they are
			/// for peers to agree. Every member fits in a single varint byte.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"NP_NO_NUDGE_IMMINENT", Value=0)]
			NP_NO_NUDGE_IMMINENT = 0,
			
			[global::ProtoBuf.ProtoEnum(Name=@"NP_NUDGE_FORWARD_SOON", Value=1)]
			NP_NUDGE_FORWARD_SOON = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"NP_NUDGE_REAR_SOON", Value=2)]
			NP_NUDGE_REAR_SOON = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"NP_NUDGE_FORWARD_ACTIVE", Value=3)]
			NP_NUDGE_FORWARD_ACTIVE = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"NP_NUDGE_REAR_ACTIVE", Value=4)]
			NP_NUDGE_REAR_ACTIVE = 4
		}
		
	}
}
