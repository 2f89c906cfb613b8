/*
 * Defines a protobuf-net message for a GPS source. It has a required numeric id, an embedded
 * offset, a serial number, and two optional ids, parent_frame_id and source_real_gps_id, that are
 * held as plain numbers, not object references.
 */
using global::System;
using global::System.Collections.Generic;
using global::ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session 
{
  
  [global::ProtoBuf.ProtoContract(Name=@"ProtoGPS")]
  public partial class ProtoGPS : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Required and non-nullable, so it is always written, even when 0.
    /// </summary>
    private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// Tag 2 is not declared. Incoming data under tag 2 is held in the extension object instead of
    /// any property.
    /// </summary>
    private ProtoOffset _gps_offset_m;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gps_offset_m", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoOffset gps_offset_m
    {
      get { return _gps_offset_m; }
      set { _gps_offset_m = value; }
    }

    /// <summary>
    /// A plain number with no link to a ProtoFrame instance. Null leaves it unwritten.
    /// </summary>
    private uint? _parent_frame_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"parent_frame_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? parent_frame_id
    {
      get { return _parent_frame_id; }
      set { _parent_frame_id = value; }
    }

    private string _serial_number;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string serial_number
    {
      get { return _serial_number; }
      set { _serial_number = value; }
    }

    /// <summary>
    /// Null means absent. The value is not compared with any other id in this type.
    /// </summary>
    private uint? _source_real_gps_id;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"source_real_gps_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? source_real_gps_id
    {
      get { return _source_real_gps_id; }
      set { _source_real_gps_id = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
