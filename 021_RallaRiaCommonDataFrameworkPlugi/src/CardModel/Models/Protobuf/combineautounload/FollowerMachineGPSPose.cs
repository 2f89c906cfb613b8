namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Xml.Serialization;
    using global::ProtoBuf;
    
    /// <summary>
    /// -
    /// Full pose information from the 'FV' GPS, identical to GPSPose from
    /// M-Protobuf.  See that interface for field descriptions.
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FollowerMachineGPSPose")]
	public partial class FollowerMachineGPSPose : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// All six float members use FixedSize, so each present value always costs four bytes plus
		/// a one-byte tag, whatever its magnitude. A full set of six takes 30 bytes, and a null
		/// member costs nothing.
		/// </summary>
		private float? _heading_deg;
		private float? _altitude_m;
		private float? _velocity_m_s;
		private float? _pitch_arc_deg;
		private float? _roll_arc_deg;
		private float? _yaw_rate_arc_deg_s;

		/// <summary>
		/// member heading_deg
		/// Heading of the device in degrees (0-359.99)
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heading_deg", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float? heading_deg
		{
			get { return _heading_deg; }
			// The setter accepts any float, including 360 or a negative value, so the 0-359.99
			// range is not checked in this class.
			set { _heading_deg = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"altitude_m", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float? altitude_m
		{
			get { return _altitude_m; }
			set { _altitude_m = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"velocity_m_s", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float? velocity_m_s
		{
			get { return _velocity_m_s; }
			set { _velocity_m_s = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pitch_arc_deg", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float? pitch_arc_deg
		{
			get { return _pitch_arc_deg; }
			set { _pitch_arc_deg = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"roll_arc_deg", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float? roll_arc_deg
		{
			get { return _roll_arc_deg; }
			set { _roll_arc_deg = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"yaw_rate_arc_deg_s", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float? yaw_rate_arc_deg_s
		{
			get { return _yaw_rate_arc_deg_s; }
			set { _yaw_rate_arc_deg_s = value; }
		}
		/// <summary>
		/// Sent as a varint of the raw count, so size grows with the value. A relative count like
		/// 5000 ms (5 s) takes two bytes, while 1,000,000,000,000 takes six.
		/// </summary>
		private ulong? _timestamp_ms;

		/// <summary>
		/// member timestamp_ms
		/// Relative or absolute timestamp of the pose measurement. This can be used by the MPBU to correct for some forms of GPS lag. UTC time is not provided directly, but can be derived in integers of 1000 milliseconds from the GPS observables for those vehicles with a GPS receiver.
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"timestamp_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong? timestamp_ms
		{
			get { return _timestamp_ms; }
			set { _timestamp_ms = value; }
		}
		/// <summary>
		/// Unknown fields from newer senders are kept here across a read and rewrite.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// -
    /// A width, inline position, and inline-related flags to specify
    /// a desired portion of a widget (or the row, given a full
    /// width and zero inline position).
    /// (Same as ChainsetHalfPosition from lcs.proto)
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LFCSPosition")]
	public partial class LFCSPosition : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Both positions are nullable. Null means the value was not provided, while 0 is a real
		/// position, and negative values are allowed.
		/// </summary>
		private double? _lateral_position_mm;

		/// <summary>
		/// member lateral_position_mm
		/// The desired lateral centerline position widget, or row, in mm from
		/// the nearside of row zero (see ISO 11786 and ADAPT), if provided, or
		/// a null if not.  Value can be negative.
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lateral_position_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public double? lateral_position_mm
		{
			get { return _lateral_position_mm; }
			set { _lateral_position_mm = value; }
		}
		private double? _inline_position_mm;

		/// <summary>
		/// member inline_position_mm
		/// The desired inline position (mm) of the reference point
		/// from the boom hitch (ADAPT_OFFSET_ORIGIN_TYPE: ASAE_MACHINE_DATUM),
		/// if provided, or a null.  Value can be negative.
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inline_position_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public double? inline_position_mm
		{
			get { return _inline_position_mm; }
			set { _inline_position_mm = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
