/*
 * Defines one protobuf-net message tying a config type id and key-value config data, a message
 * type from the masterdata namespace, to a numeric feature id. ProtoWorkingFunction keeps a list
 * of these. Every member is a reference or a nullable value, so a null member is left off the wire
 * and a member missing from incoming data reads back as null.
 */
using global::System;
using global::System.Collections.Generic;
using global::ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session 
{
  
  [global::ProtoBuf.ProtoContract(Name=@"DataFeatureConfig")]
  public partial class DataFeatureConfig : global::ProtoBuf.IExtensible
  {
    
    private string _config_type_uuid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"config_type_uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string config_type_uuid
    {
      get { return _config_type_uuid; }
      set { _config_type_uuid = value; }
    }

    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.ProtoKeyValuePairData _config_data;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"config_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.ProtoKeyValuePairData config_data
    {
      get { return _config_data; }
      set { _config_data = value; }
    }

    private uint? _feature_id;
    /// <summary>
    /// feature_id is a plain number written as a varint under tag 3, not a reference, so nothing
    /// here checks it against any id mapping.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"feature_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? feature_id
    {
      get { return _feature_id; }
      set { _feature_id = value; }
    }

    private IExtension extensionObject;
    /// <summary>
    /// Creates, only when first needed, a store for fields whose tags this type does not declare
    /// (anything other than 1 to 3). Those fields are then written back out instead of being
    /// dropped.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
