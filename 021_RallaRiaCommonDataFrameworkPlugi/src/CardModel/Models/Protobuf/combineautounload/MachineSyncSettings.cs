namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Xml.Serialization;
    using global::ProtoBuf;
    
    /// <summary>
    /// -
    /// MachineSyncSettings encapsulates values the operator can use to ensure nudging and speed sensitivity
    /// that is appropriate for for the operator, harvest conditions, etc.
    /// All ranges should follow the defined ranges in msg.h -- nudgeMaxDistanceLimitInMeters will be in a range
    /// of 0.5 - 3.0 meters, for instance.  Send via MC and PD. PD sends will be more flexible and can contain
    /// an incomplete set of state variables.
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MachineSyncSettings")]
	public partial class MachineSyncSettings : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// No bounds are checked in this class: any uint from 0 to 4,294,967,295 is accepted and
		/// sent, so range rules must be applied by the caller. A null setting is omitted, which is
		/// how a PD send leaves a value out of an incomplete set.
		/// </summary>
		private uint? _speed_sensitivity_setting;

		/// <summary>
		/// member speed_sensitivity_setting
		/// Setting, if present, for the operator preference for the "speed sensitivity", which gets sent to and can have
		/// an effect on the leader vehicle, typically; a lower setting means that the operator is less likely
		/// to want to go faster than the constant speed the leader is comfortable with; it should be much less
		/// "end of headland aware."  For execution, the value will determine the extent to which the AR algorithm's
		/// target is given additional force above the ALS speed.
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"speed_sensitivity_setting", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint? speed_sensitivity_setting
		{
			get { return _speed_sensitivity_setting; }
			set { _speed_sensitivity_setting = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
