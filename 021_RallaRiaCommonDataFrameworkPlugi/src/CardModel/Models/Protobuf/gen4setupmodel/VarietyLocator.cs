namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Xml.Serialization;
    using global::ProtoBuf;
    
    /// <summary>
    /// -
    /// Locator providing identification of a variety.
    /// This is used to allow users to see which variety is where.
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VarietyLocator")]
	public partial class VarietyLocator : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// All six members are optional on the wire. A null member is simply not written, and a
		/// member missing from a received message reads back as null.
		/// </summary>
		private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel.SpatialItem _spatial_entity_data;
		private string _parent_erid;
		private string _name;
		/// <summary>
		/// Sent as a plain varint, so small ids are cheap: a crop id of 5 takes one byte and 300
		/// takes two.
		/// </summary>
		private uint? _crop_id;
		private string _season_erid;

		/// <summary>
		/// member spatial_entity_data defines spatial bynary data.
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"spatial_entity_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel.SpatialItem spatial_entity_data
		{
			get { return _spatial_entity_data; }
			set { _spatial_entity_data = value; }
		}

		/// <summary>
		/// member parent_erid defines erid of parent entity i.e. field.
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"parent_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string parent_erid
		{
			get { return _parent_erid; }
			set { _parent_erid = value; }
		}

		/// <summary>
		/// member name defines name (i.e. variety name).
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// member crop_id defines crop type.
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"crop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint? crop_id
		{
			get { return _crop_id; }
			set { _crop_id = value; }
		}

		/// <summary>
		/// member season_erid defines erid of season entity.
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"season_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string season_erid
		{
			get { return _season_erid; }
			set { _season_erid = value; }
		}
		/// <summary>
		/// Unknown fields from newer senders are kept here so they are not lost on a read and
		/// rewrite.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// Starts as ET_FIELD rather than null. A received message that omits parent_type therefore
		/// still reads as a field parent, and a new instance writes tag 6 unless it is set to null
		/// first.
		/// </summary>
		private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Entity.EntityType? _parent_type = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Entity.EntityType.ET_FIELD;

		/// <summary>
		/// member parent_type defines entity type of parent entity i.e. field/region.
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"parent_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Entity.EntityType? parent_type
		{
			get { return _parent_type; }
			set { _parent_type = value; }
		}
    }
    
    /// <summary>
    /// -
    /// This message represents a location for a work
    ///  for instance a field or boundary
    /// It MAY be sent via LAI (instance T) or PD (instance P).
    /// NOTE: It is optional, however, if provided the receiver should only send
    ///       messages that pertain to coverage for the given location
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorkLocation")]
	public partial class WorkLocation : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Both references are optional and independent. With both null, the location serializes to
		/// an empty message and names no site.
		/// </summary>
		private string _field_ref;
		private string _boundary_ref;

		/// <summary>
		/// member field_ref
		/// G4 Reference entity ID as well as spatial data. In this context, it is the work site (Field). It will be used for identifying the work coverage and applying shape polygon operations. Note that the shape data is not sent in the piggyback channel (C Channel), thus a receiving service or process may need to request the shape polygon by sending an "Entity Request" (EntityTypes.REQUEST_ENTITY_FULL) to the PD Channel with the sending instance of field_ref.
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"field_ref", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string field_ref
		{
			get { return _field_ref; }
			set { _field_ref = value; }
		}
		/// <summary>
		/// Tag 2 is part of the wire contract. Renumbering it would make peers read boundary_ref as
		/// some other field or drop it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boundary_ref", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string boundary_ref
		{
			get { return _boundary_ref; }
			set { _boundary_ref = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
