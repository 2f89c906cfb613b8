/*
 * Defines id translation tables as protobuf-net messages. ProtoUniqueIdMapping is one pair of
 * optional target and source uint ids, and ProtoIdMapping groups four lists of such pairs under
 * frame, function, element and feature headings. Device embeds one ProtoIdMapping. The lists keep
 * pairs in insertion order and accept duplicates, because no lookup or uniqueness check is done
 * here.
 */
using global::System;
using global::System.Collections.Generic;
using global::ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session 
{
  
  [global::ProtoBuf.ProtoContract(Name=@"ProtoUniqueIdMapping")]
  public partial class ProtoUniqueIdMapping : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Both sides are nullable, so a pair with only one id set is accepted, and the missing side is
    /// simply not written. Target is tag 1 and source is tag 2; swapping those numbers would make
    /// existing data read with its sides reversed.
    /// </summary>
    private uint? _target_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }

    private uint? _source_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? source_id
    {
      get { return _source_id; }
      set { _source_id = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoIdMapping")]
  public partial class ProtoIdMapping : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Repeated and not packed: each pair is its own tag-1 entry. The list has no setter, and
    /// reading appends to whatever it already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoUniqueIdMapping> _frame_id_mapping = new global::System.Collections.Generic.List<ProtoUniqueIdMapping>();
    [global::ProtoBuf.ProtoMember(1, Name=@"frame_id_mapping", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoUniqueIdMapping> frame_id_mapping
    {
      get { return _frame_id_mapping; }
    }


    /// <summary>
    /// Built the same way as frame_id_mapping but under tag 2. Pairs for different headings never
    /// share a list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoUniqueIdMapping> _function_id_mapping = new global::System.Collections.Generic.List<ProtoUniqueIdMapping>();
    [global::ProtoBuf.ProtoMember(2, Name=@"function_id_mapping", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoUniqueIdMapping> function_id_mapping
    {
      get { return _function_id_mapping; }
    }

  
    private readonly global::System.Collections.Generic.List<ProtoUniqueIdMapping> _element_id_mapping = new global::System.Collections.Generic.List<ProtoUniqueIdMapping>();
    [global::ProtoBuf.ProtoMember(3, Name=@"element_id_mapping", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoUniqueIdMapping> element_id_mapping
    {
      get { return _element_id_mapping; }
    }

    /// <summary>
    /// The pairs under tag 4 carry numbers that can be compared with DataFeatureConfig.feature_id
    /// values, which are also plain uints.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoUniqueIdMapping> _feature_id_mapping = new global::System.Collections.Generic.List<ProtoUniqueIdMapping>();
    [global::ProtoBuf.ProtoMember(4, Name=@"feature_id_mapping", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoUniqueIdMapping> feature_id_mapping
    {
      get { return _feature_id_mapping; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
