/*
 * Defines protobuf-net contracts for session aggregates and equipment. ProtoAggregates is the
 * outer container: it holds lists of ProtoWorkingData, ProductAllocationAggregates and
 * LoadAggregate. Each ProductAllocationAggregates carries an operation uuid, a working function
 * type and id, its own data id list and nested ProductAggregate entries. The aggregate types link
 * to data only through lists of uint ids and never resolve them. Equipment describes a named
 * machine, and ProtoConnection places a connection point using an embedded ProtoOffset.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session
{
  [ProtoContract(Name=@"ProductAggregate")]
  public class ProductAggregate : IExtensible
  {
    /// <summary>
    /// A repeated uint without IsPacked, so protobuf-net writes each id with its own field tag. The
    /// list is getter-only and never null.
    /// </summary>
    private readonly List<uint> _product_aggregate_data_id = new List<uint>();
    [ProtoMember(1, Name = "product_aggregate_data_id", DataFormat = DataFormat.TwosComplement)]
    public List<uint> product_aggregate_data_id
    {
      get { return _product_aggregate_data_id;}
    }
    private string _crop_input_erid;
    /// <summary>
    /// Optional string; null is left out, while an empty string is written.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"crop_input_erid", DataFormat = DataFormat.Default)]
    public string crop_input_erid
    {
      get { return _crop_input_erid;}
      set { _crop_input_erid = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [ProtoContract(Name=@"LoadAggregate")]
  public class LoadAggregate : IExtensible
  {
    private string _load_uuid;
    /// <summary>
    /// Optional; a load aggregate without a uuid still encodes its id list.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"load_uuid", DataFormat = DataFormat.Default)]
    public string load_uuid
    {
      get { return _load_uuid;}
      set { _load_uuid = value;}
    }
    private readonly List<uint> _load_aggregate_data_id = new List<uint>();
    [ProtoMember(2, Name = "load_aggregate_data_id", DataFormat = DataFormat.TwosComplement)]
    public List<uint> load_aggregate_data_id
    {
      get { return _load_aggregate_data_id;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [ProtoContract(Name=@"ProductAllocationAggregates")]
  public class ProductAllocationAggregates : IExtensible
  {
    private string _operation_uuid;
    [ProtoMember(1, IsRequired = false, Name=@"operation_uuid", DataFormat = DataFormat.Default)]
    public string operation_uuid
    {
      get { return _operation_uuid;}
      set { _operation_uuid = value;}
    }
    /// <summary>
    /// An enum from the masterdata namespace, held nullable so "not set" is not confused with that
    /// enum's 0 member.
    /// </summary>
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.EWorkingFunctionType? _working_function_type;
    [ProtoMember(2, IsRequired = false, Name=@"working_function_type", DataFormat = DataFormat.TwosComplement)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.EWorkingFunctionType? working_function_type
    {
      get { return _working_function_type;}
      set { _working_function_type = value;}
    }
    private uint? _working_function_id;
    [ProtoMember(3, IsRequired = false, Name=@"working_function_id", DataFormat = DataFormat.TwosComplement)]
    public uint? working_function_id
    {
      get { return _working_function_id;}
      set { _working_function_id = value;}
    }
    /// <summary>
    /// Ids belonging to the allocation as a whole, apart from the per-product ids inside each
    /// ProductAggregate below.
    /// </summary>
    private readonly List<uint> _aggregate_data_id = new List<uint>();
    [ProtoMember(4, Name = "aggregate_data_id", DataFormat = DataFormat.TwosComplement)]
    public List<uint> aggregate_data_id
    {
      get { return _aggregate_data_id;}
    }
    private readonly List<ProductAggregate> _product_aggregates = new List<ProductAggregate>();
    /// <summary>
    /// Nested messages. Each ProductAggregate is encoded whole inside this field, so order and
    /// contents round-trip as a unit.
    /// </summary>
    [ProtoMember(5, Name = "product_aggregates", DataFormat = DataFormat.Default)]
    public List<ProductAggregate> product_aggregates
    {
      get { return _product_aggregates;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [ProtoContract(Name=@"ProtoAggregates")]
  public class ProtoAggregates : IExtensible
  {
    private readonly List<ProtoWorkingData> _data = new List<ProtoWorkingData>();
    /// <summary>
    /// Field 1 of the container. Decoding appends into this readonly list, so decoding into an
    /// instance that already has items adds to them.
    /// </summary>
    [ProtoMember(1, Name = "data", DataFormat = DataFormat.Default)]
    public List<ProtoWorkingData> data
    {
      get { return _data;}
    }
    private readonly List<ProductAllocationAggregates> _product_alloc_aggregates = new List<ProductAllocationAggregates>();
    [ProtoMember(2, Name = "product_alloc_aggregates", DataFormat = DataFormat.Default)]
    public List<ProductAllocationAggregates> product_alloc_aggregates
    {
      get { return _product_alloc_aggregates;}
    }
    private readonly List<LoadAggregate> _load_aggregates = new List<LoadAggregate>();
    [ProtoMember(3, Name = "load_aggregates", DataFormat = DataFormat.Default)]
    public List<LoadAggregate> load_aggregates
    {
      get { return _load_aggregates;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [ProtoContract(Name=@"Equipment")]
  public class Equipment : IExtensible
  {
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.NamedEntity _entity;
    /// <summary>
    /// A masterdata NamedEntity embedded as a sub-message; null omits it.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = DataFormat.Default)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.NamedEntity entity
    {
      get { return _entity;}
      set { _entity = value;}
    }
    private uint? _equipment_id;
    [ProtoMember(2, IsRequired = false, Name=@"equipment_id", DataFormat = DataFormat.TwosComplement)]
    public uint? equipment_id
    {
      get { return _equipment_id;}
      set { _equipment_id = value;}
    }
    private string _call_sign;
    [ProtoMember(3, IsRequired = false, Name=@"call_sign", DataFormat = DataFormat.Default)]
    public string call_sign
    {
      get { return _call_sign;}
      set { _call_sign = value;}
    }
    private string _hex_formatted_frame_iso_name;
    /// <summary>
    /// Stored as given. The class does not check that the text is hex or has any set length.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"hex_formatted_frame_iso_name", DataFormat = DataFormat.Default)]
    public string hex_formatted_frame_iso_name
    {
      get { return _hex_formatted_frame_iso_name;}
      set { _hex_formatted_frame_iso_name = value;}
    }
    private string _serial_number;
    [ProtoMember(5, IsRequired = false, Name=@"serial_number", DataFormat = DataFormat.Default)]
    public string serial_number
    {
      get { return _serial_number;}
      set { _serial_number = value;}
    }
    private string _model;
    [ProtoMember(6, IsRequired = false, Name=@"model", DataFormat = DataFormat.Default)]
    public string model
    {
      get { return _model;}
      set { _model = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [ProtoContract(Name=@"ProtoOffset")]
  public class ProtoOffset : IExtensible
  {
    private double? _inline_offset;
    /// <summary>
    /// The three axes are independent nullable values, so a partial offset with only some axes set
    /// round-trips as partial. ProtoOffset itself carries no unit; ProtoConnection's field name
    /// supplies millimetres.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"inline_offset", DataFormat = DataFormat.TwosComplement)]
    public double? inline_offset
    {
      get { return _inline_offset;}
      set { _inline_offset = value;}
    }
    private double? _lateral_offset;
    [ProtoMember(2, IsRequired = false, Name=@"lateral_offset", DataFormat = DataFormat.TwosComplement)]
    public double? lateral_offset
    {
      get { return _lateral_offset;}
      set { _lateral_offset = value;}
    }
    private double? _height;
    [ProtoMember(3, IsRequired = false, Name=@"height", DataFormat = DataFormat.TwosComplement)]
    public double? height
    {
      get { return _height;}
      set { _height = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [ProtoContract(Name=@"ProtoConnection")]
  public class ProtoConnection : IExtensible
  {
    private uint _connection_id;
    /// <summary>
    /// Required, so it is written even when 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"connection_id", DataFormat = DataFormat.TwosComplement)]
    public uint connection_id
    {
      get { return _connection_id;}
      set { _connection_id = value;}
    }
    private ProtoOffset _connection_offset_mm;
    /// <summary>
    /// Required, but the class never creates a ProtoOffset, so this stays null until assigned.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name=@"connection_offset_mm", DataFormat = DataFormat.Default)]
    public ProtoOffset connection_offset_mm
    {
      get { return _connection_offset_mm;}
      set { _connection_offset_mm = value;}
    }
    /// <summary>
    /// A new instance starts at CT_UNDEFINED, which is therefore written unless the property is set
    /// to null.
    /// </summary>
    private EConnectionType? _connection_type = EConnectionType.CT_UNDEFINED;
    [ProtoMember(3, IsRequired = false, Name=@"connection_type", DataFormat = DataFormat.TwosComplement)]
    public EConnectionType? connection_type
    {
      get { return _connection_type;}
      set { _connection_type = value;}
    }
    private double? _inline_pivot_offset_mm;
    /// <summary>
    /// Separate from connection_offset_mm's inline_offset. Both can be set, and the class does not
    /// relate them.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"inline_pivot_offset_mm", DataFormat = DataFormat.TwosComplement)]
    public double? inline_pivot_offset_mm
    {
      get { return _inline_pivot_offset_mm;}
      set { _inline_pivot_offset_mm = value;}
    }
    private EConnectionPosition? _position;
    /// <summary>
    /// Optional enum; null leaves the position out of the output.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"position", DataFormat = DataFormat.TwosComplement)]
    public EConnectionPosition? position
    {
      get { return _position;}
      set { _position = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
