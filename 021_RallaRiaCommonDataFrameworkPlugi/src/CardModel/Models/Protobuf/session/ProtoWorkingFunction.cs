/*
 * Defines the protobuf-net message for a working function, which ProtoFrame holds in a list. It
 * has a required numeric id, a type enum from masterdata, a name, a sequence number, and lists of
 * ranks, elements, data, consolidated working states, containers, property data, property data ids
 * and feature configs. Each list has no setter, so content changes through Add and Clear, and
 * reading appends in place. Most lists embed whole messages, while property_data_id holds only
 * numbers.
 */
using global::System;
using global::System.Collections.Generic;
using global::ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session 
{
  
  [global::ProtoBuf.ProtoContract(Name=@"ProtoWorkingFunction")]
  public partial class ProtoWorkingFunction : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Required and non-nullable, so it is always written, even when 0.
    /// </summary>
    private uint _function_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"function_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint function_id
    {
      get { return _function_id; }
      set { _function_id = value; }
    }

    /// <summary>
    /// The initializer gives a new function WF_UNDEFINED, not null. Incoming data without tag 2
    /// leaves it at that value.
    /// </summary>
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.EWorkingFunctionType? _working_function_type = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.EWorkingFunctionType.WF_UNDEFINED;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"working_function_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.EWorkingFunctionType? working_function_type
    {
      get { return _working_function_type; }
      set { _working_function_type = value; }
    }

    private readonly global::System.Collections.Generic.List<ProtoRank> _ranks = new global::System.Collections.Generic.List<ProtoRank>();
    [global::ProtoBuf.ProtoMember(3, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoRank> ranks
    {
      get { return _ranks; }
    }

    private readonly global::System.Collections.Generic.List<ProtoWorkingElement> _elements = new global::System.Collections.Generic.List<ProtoWorkingElement>();
    [global::ProtoBuf.ProtoMember(4, Name=@"elements", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoWorkingElement> elements
    {
      get { return _elements; }
    }

    private readonly global::System.Collections.Generic.List<ProtoWorkingData> _data = new global::System.Collections.Generic.List<ProtoWorkingData>();
    [global::ProtoBuf.ProtoMember(5, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoWorkingData> data
    {
      get { return _data; }
    }

    /// <summary>
    /// The next declared tag after 6 is 9. Data carrying tags 7 or 8 is kept in the extension
    /// object.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoConsolidatedWorkingState> _consolidated_working_states = new global::System.Collections.Generic.List<ProtoConsolidatedWorkingState>();
    [global::ProtoBuf.ProtoMember(6, Name=@"consolidated_working_states", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoConsolidatedWorkingState> consolidated_working_states
    {
      get { return _consolidated_working_states; }
    }

    private string _name;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private readonly global::System.Collections.Generic.List<ProtoPropertyData> _property_data = new global::System.Collections.Generic.List<ProtoPropertyData>();
    [global::ProtoBuf.ProtoMember(10, Name=@"property_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoPropertyData> property_data
    {
      get { return _property_data; }
    }

    /// <summary>
    /// Null means no sequence number and leaves tag 11 unwritten, while 0 is an explicit value.
    /// </summary>
    private uint? _sequence_number;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"sequence_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? sequence_number
    {
      get { return _sequence_number; }
      set { _sequence_number = value; }
    }
  
    private readonly global::System.Collections.Generic.List<ProtoWorkingContainer> _container = new global::System.Collections.Generic.List<ProtoWorkingContainer>();
    [global::ProtoBuf.ProtoMember(12, Name=@"container", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoWorkingContainer> container
    {
      get { return _container; }
    }

    /// <summary>
    /// Written packed: the whole list goes out as one length-prefixed block under tag 13. For ids
    /// 1, 2 and 3 that is one tag byte, one length byte and three value bytes, 5 bytes in all,
    /// against 6 bytes for three separate tagged entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _property_data_id = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(13, Name=@"property_data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public global::System.Collections.Generic.List<uint> property_data_id
    {
      get { return _property_data_id; }
    }

    /// <summary>
    /// Each DataFeatureConfig is embedded whole, and its feature_id is a bare number. Entries are
    /// written as repeated tag-14 items, in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DataFeatureConfig> _feature_configs = new global::System.Collections.Generic.List<DataFeatureConfig>();
    [global::ProtoBuf.ProtoMember(14, Name=@"feature_configs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DataFeatureConfig> feature_configs
    {
      get { return _feature_configs; }
    }

    /// <summary>
    /// Keeps undeclared tags, such as 7, 8 or anything above 14, so that they survive a
    /// read-then-write cycle.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
