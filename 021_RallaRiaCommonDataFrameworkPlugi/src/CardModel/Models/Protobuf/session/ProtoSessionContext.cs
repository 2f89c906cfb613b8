// Gen4 protobuf messages that the tree uses but does not hold, written in the style of the generated
// files beside them; the field numbers are this source's own (writer and reader share them).
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session
{
  [global::ProtoBuf.ProtoContract(Name=@"ProtoSessionContext")]
  public partial class ProtoSessionContext : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Session-wide header message. Every scalar member is nullable, so after a read a null means
    /// the field was absent from the input, not that it held a default. Callers must test for null
    /// or HasValue before use.
    /// </summary>
    public ProtoSessionContext() {}

    /// <summary>
    /// Reference-typed members with IsRequired = false are skipped on write while null, so leaving
    /// one unset adds nothing to the encoded size.
    /// </summary>
    private string _session_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string session_guid
    {
      get { return _session_guid; }
      set { _session_guid = value; }
    }

    private string _source_node_guid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source_node_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string source_node_guid
    {
      get { return _source_node_guid; }
      set { _source_node_guid = value; }
    }

    private string _source_serial_number;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"source_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string source_serial_number
    {
      get { return _source_serial_number; }
      set { _source_serial_number = value; }
    }

    /// <summary>
    /// The enum is nullable, so an absent field reads back as null rather than as the enum's zero
    /// member. Only a value that was actually written comes back as a member.
    /// </summary>
    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ESourceType? _source_type;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"source_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ESourceType? source_type
    {
      get { return _source_type; }
      set { _source_type = value; }
    }

    private string _source_software_major_version;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"source_software_major_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string source_software_major_version
    {
      get { return _source_software_major_version; }
      set { _source_software_major_version = value; }
    }

    /// <summary>
    /// The unsigned varint grows with the value. For example, 5 takes one byte after the tag and
    /// 300 takes two.
    /// </summary>
    private uint? _proto_major_version;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }

    private uint? _proto_minor_version;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }

    /// <summary>
    /// As an unsigned 64-bit varint this is never negative on the wire, and large values can take
    /// up to 10 bytes.
    /// </summary>
    private ulong? _start_time;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong? start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }

    /// <summary>
    /// A signed long with TwosComplement is a plain varint, so any negative value costs the full 10
    /// bytes. For example, -1 takes 10 bytes where ZigZag would take 1. Switching the format
    /// changes the bytes, so existing readers and writers would disagree.
    /// </summary>
    private long? _end_time_delta;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"end_time_delta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? end_time_delta
    {
      get { return _end_time_delta; }
      set { _end_time_delta = value; }
    }

    private EDocumentationMode? _documentation_mode;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"documentation_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EDocumentationMode? documentation_mode
    {
      get { return _documentation_mode; }
      set { _documentation_mode = value; }
    }

    /// <summary>
    /// Sub-messages are written length-delimited and skipped while null. Under protobuf rules a
    /// second occurrence of the same message field in the input is merged into the first, not
    /// swapped for it.
    /// </summary>
    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Client _client;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"client", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Client client
    {
      get { return _client; }
      set { _client = value; }
    }

    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Farm _farm;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"farm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Farm farm
    {
      get { return _farm; }
      set { _farm = value; }
    }

    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Field _field;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"field", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Field field
    {
      get { return _field; }
      set { _field = value; }
    }

    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Producer _producer;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"producer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Producer producer
    {
      get { return _producer; }
      set { _producer = value; }
    }

    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Operator _operator;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"operator", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Operator @operator
    {
      get { return _operator; }
      set { _operator = value; }
    }

    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Gin _gin;
    /// <summary>
    /// From field 16 up, the tag needs two bytes instead of one: 16 &lt;&lt; 3 = 128, which no
    /// longer fits a single varint byte. Fields 16 to 22 here therefore cost one extra byte each.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"gin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Gin gin
    {
      get { return _gin; }
      set { _gin = value; }
    }

    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.UniqueReferenceEntity _task_legacy;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"task_legacy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.UniqueReferenceEntity task_legacy
    {
      get { return _task_legacy; }
      set { _task_legacy = value; }
    }

    private MyJdContext _my_jd_context;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"my_jd_context", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MyJdContext my_jd_context
    {
      get { return _my_jd_context; }
      set { _my_jd_context = value; }
    }

    private OperationsContext _operations_context;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"operations_context", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public OperationsContext operations_context
    {
      get { return _operations_context; }
      set { _operations_context = value; }
    }

    private ReferenceDataContext _reference_data_context;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"reference_data_context", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ReferenceDataContext reference_data_context
    {
      get { return _reference_data_context; }
      set { _reference_data_context = value; }
    }

    private ProtoEquipmentModel _equipment_model;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"equipment_model", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoEquipmentModel equipment_model
    {
      get { return _equipment_model; }
      set { _equipment_model = value; }
    }

    /// <summary>
    /// The get-only list exists from construction and is never replaced. A read appends decoded
    /// entries to it, so reading into an instance that already holds entries adds to them. An
    /// absent field leaves it empty, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FileFixerContext> _file_fix_details = new global::System.Collections.Generic.List<FileFixerContext>();
    /// <summary>
    /// Each element goes out as its own length-delimited entry under field 22, in list order, and
    /// comes back in that order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(22, Name=@"file_fix_details", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FileFixerContext> file_fix_details
    {
      get { return _file_fix_details; }
    }

    /// <summary>
    /// This holds fields found on read whose numbers this class does not declare. protobuf-net
    /// writes them back on serialize, so unknown data survives a read-then-write round trip. It
    /// stays null until unknown data arrives or a caller asks with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so the member does not show on the class's
    /// public surface. Only code going through IExtensible reaches it.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProductAllocation")]
  public partial class ProductAllocation : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// One allocation entry inside OperationsContext.prod_alloc. It ties a working function to a
    /// crop, crop-input ids, equipment data use, an optional prescription and optional tillage
    /// details.
    /// </summary>
    public ProductAllocation() {}

    private uint? _working_function_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"working_function_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? working_function_id
    {
      get { return _working_function_id; }
      set { _working_function_id = value; }
    }

    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.EWorkingFunctionType? _working_function_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"working_function_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.EWorkingFunctionType? working_function_type
    {
      get { return _working_function_type; }
      set { _working_function_type = value; }
    }

    private uint? _crop_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"crop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? crop_id
    {
      get { return _crop_id; }
      set { _crop_id = value; }
    }

    /// <summary>
    /// The lists are get-only and filled by appending on read. Reading twice into the same instance
    /// doubles their contents.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CropInputIDMapEntry> _crop_input_id_map = new global::System.Collections.Generic.List<CropInputIDMapEntry>();
    [global::ProtoBuf.ProtoMember(4, Name=@"crop_input_id_map", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CropInputIDMapEntry> crop_input_id_map
    {
      get { return _crop_input_id_map; }
    }

    private readonly global::System.Collections.Generic.List<OpEquipmentDataUse> _equipment_data_use = new global::System.Collections.Generic.List<OpEquipmentDataUse>();
    [global::ProtoBuf.ProtoMember(5, Name=@"equipment_data_use", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OpEquipmentDataUse> equipment_data_use
    {
      get { return _equipment_data_use; }
    }

    /// <summary>
    /// A single nested message. When null it is omitted from the output entirely.
    /// </summary>
    private ControlUse _prescription_use;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"prescription_use", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ControlUse prescription_use
    {
      get { return _prescription_use; }
      set { _prescription_use = value; }
    }

    private TillageInfo _tillage_info;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tillage_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public TillageInfo tillage_info
    {
      get { return _tillage_info; }
      set { _tillage_info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoPropertyData")]
  public partial class ProtoPropertyData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A constant-style property datum, addressed by data_id from ProtoWorkingData.property_data_id
    /// and ProtoWorkingElement.property_data_id.
    /// </summary>
    public ProtoPropertyData() {}

    /// <summary>
    /// data_id is non-nullable with IsRequired = true, so it is written on every encode, even when
    /// 0. A zero id costs two bytes, one for the tag and one for the value.
    /// </summary>
    private uint _data_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint data_id
    {
      get { return _data_id; }
      set { _data_id = value; }
    }

    private uint? _rep_domain_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rep_domain_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? rep_domain_id
    {
      get { return _rep_domain_id; }
      set { _rep_domain_id = value; }
    }

    private string _uom;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uom
    {
      get { return _uom; }
      set { _uom = value; }
    }

    private uint? _ddi;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ddi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? ddi
    {
      get { return _ddi; }
      set { _ddi = value; }
    }

    private bool? _controllable;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"controllable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? controllable
    {
      get { return _controllable; }
      set { _controllable = value; }
    }

    /// <summary>
    /// Signed with TwosComplement, so a negative offset costs 10 bytes after the tag.
    /// </summary>
    private long? _offset;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? offset
    {
      get { return _offset; }
      set { _offset = value; }
    }

    private double? _scale_factor;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"scale_factor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? scale_factor
    {
      get { return _scale_factor; }
      set { _scale_factor = value; }
    }

    /// <summary>
    /// value is a raw signed integer. Any conversion using offset and scale_factor is left to the
    /// code that reads it, since nothing here applies them.
    /// </summary>
    private long? _value;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? value
    {
      get { return _value; }
      set { _value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoWorkingData")]
  public partial class ProtoWorkingData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A working datum. It is referenced by id from ProtoWorkingElement.data_id,
    /// OpEquipmentDataUse.product_working_data_id and ProtoWorkingSubDatum.working_data_id. These
    /// classes do not check that such references resolve.
    /// </summary>
    public ProtoWorkingData() {}

    /// <summary>
    /// This is written on every encode, even when 0, because it is non-nullable and required.
    /// </summary>
    private uint _data_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint data_id
    {
      get { return _data_id; }
      set { _data_id = value; }
    }

    private uint? _rep_domain_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rep_domain_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? rep_domain_id
    {
      get { return _rep_domain_id; }
      set { _rep_domain_id = value; }
    }

    private string _uom;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uom
    {
      get { return _uom; }
      set { _uom = value; }
    }

    private uint? _ddi;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ddi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? ddi
    {
      get { return _ddi; }
      set { _ddi = value; }
    }

    private long? _offset;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? offset
    {
      get { return _offset; }
      set { _offset = value; }
    }

    private double? _scale_factor;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"scale_factor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? scale_factor
    {
      get { return _scale_factor; }
      set { _scale_factor = value; }
    }

    private uint? _sample_rate_ms;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sample_rate_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? sample_rate_ms
    {
      get { return _sample_rate_ms; }
      set { _sample_rate_ms = value; }
    }

    private bool? _controllable;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"controllable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? controllable
    {
      get { return _controllable; }
      set { _controllable = value; }
    }

    /// <summary>
    /// The non-nullable required bools (9, 10, 16, 17, 18) are always written, so false is emitted
    /// too. Fields 9 and 10 cost 2 bytes each. Fields 16 to 18 cost 3 bytes each, because of their
    /// two-byte tags.
    /// </summary>
    private bool _device_provided;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"device_provided", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool device_provided
    {
      get { return _device_provided; }
      set { _device_provided = value; }
    }

    private bool _duplicate_writes_filtered;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"duplicate_writes_filtered", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool duplicate_writes_filtered
    {
      get { return _duplicate_writes_filtered; }
      set { _duplicate_writes_filtered = value; }
    }

    /// <summary>
    /// The list is written unpacked, since IsPacked is not set, so every id carries its own tag.
    /// For example, three ids below 128 take 6 bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _property_data_id = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(11, Name=@"property_data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> property_data_id
    {
      get { return _property_data_id; }
    }

    private uint? _sub_datum_count;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"sub_datum_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? sub_datum_count
    {
      get { return _sub_datum_count; }
      set { _sub_datum_count = value; }
    }

    private uint? _sub_datum_bit_size;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"sub_datum_bit_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? sub_datum_bit_size
    {
      get { return _sub_datum_bit_size; }
      set { _sub_datum_bit_size = value; }
    }

    private double? _applied_latency;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"applied_latency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? applied_latency
    {
      get { return _applied_latency; }
      set { _applied_latency = value; }
    }

    private double? _expected_latency;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"expected_latency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? expected_latency
    {
      get { return _expected_latency; }
      set { _expected_latency = value; }
    }

    /// <summary>
    /// Field 16 needs a two-byte tag: 16 &lt;&lt; 3 = 128, which no longer fits one varint byte.
    /// Together with the value byte, each of these three bools adds 3 bytes to every message.
    /// </summary>
    private bool _application_zero_rate_handling_applied;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"application_zero_rate_handling_applied", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool application_zero_rate_handling_applied
    {
      get { return _application_zero_rate_handling_applied; }
      set { _application_zero_rate_handling_applied = value; }
    }

    private bool _command_zero_rate_handling_applied;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"command_zero_rate_handling_applied", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool command_zero_rate_handling_applied
    {
      get { return _command_zero_rate_handling_applied; }
      set { _command_zero_rate_handling_applied = value; }
    }

    private bool _zero_rate_transition_delay_compensation_applied_ms;
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"zero_rate_transition_delay_compensation_applied_ms", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool zero_rate_transition_delay_compensation_applied_ms
    {
      get { return _zero_rate_transition_delay_compensation_applied_ms; }
      set { _zero_rate_transition_delay_compensation_applied_ms = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoWorkingElement")]
  public partial class ProtoWorkingElement : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// One node of the working-element tree. Links are stored as ids, not nested objects. These
    /// classes do not enforce consistency between parent_element_id and child_element_id.
    /// </summary>
    public ProtoWorkingElement() {}

    private uint _element_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"element_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint element_id
    {
      get { return _element_id; }
      set { _element_id = value; }
    }

    /// <summary>
    /// A null parent means the field was absent. 0 is a distinct value and will be written if set.
    /// </summary>
    private uint? _parent_element_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"parent_element_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? parent_element_id
    {
      get { return _parent_element_id; }
      set { _parent_element_id = value; }
    }

    /// <summary>
    /// The three id lists are append-on-read, get-only and unpacked, each id carrying its own tag.
    /// Order is kept exactly as written.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _child_element_id = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(3, Name=@"child_element_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> child_element_id
    {
      get { return _child_element_id; }
    }

    private readonly global::System.Collections.Generic.List<uint> _data_id = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(4, Name=@"data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> data_id
    {
      get { return _data_id; }
    }

    private readonly global::System.Collections.Generic.List<uint> _property_data_id = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(5, Name=@"property_data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> property_data_id
    {
      get { return _property_data_id; }
    }

    private uint? _consolidated_working_state_id;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"consolidated_working_state_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? consolidated_working_state_id
    {
      get { return _consolidated_working_state_id; }
      set { _consolidated_working_state_id = value; }
    }

    /// <summary>
    /// A nested offset message. It is omitted while null, so "no offset" and "zero offset" stay
    /// distinguishable.
    /// </summary>
    private ProtoOffset _center_offset_mm;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"center_offset_mm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoOffset center_offset_mm
    {
      get { return _center_offset_mm; }
      set { _center_offset_mm = value; }
    }

    private double? _width_m;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"width_m", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? width_m
    {
      get { return _width_m; }
      set { _width_m = value; }
    }

    private double? _left_fraction;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"left_fraction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_fraction
    {
      get { return _left_fraction; }
      set { _left_fraction = value; }
    }

    private double? _right_fraction;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"right_fraction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_fraction
    {
      get { return _right_fraction; }
      set { _right_fraction = value; }
    }

    private double? _size_fraction;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"size_fraction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? size_fraction
    {
      get { return _size_fraction; }
      set { _size_fraction = value; }
    }

    /// <summary>
    /// Signed int with TwosComplement, so a negative index is sign-extended to 64 bits and costs 10
    /// bytes, the same as a negative long.
    /// </summary>
    private int? _state_index;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"state_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? state_index
    {
      get { return _state_index; }
      set { _state_index = value; }
    }

    /// <summary>
    /// The four level flags are independent nullable bools. Nothing here forces exactly one of them
    /// to be true, and all may be null.
    /// </summary>
    private bool? _master_level;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"master_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? master_level
    {
      get { return _master_level; }
      set { _master_level = value; }
    }

    private bool? _meter_level;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"meter_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? meter_level
    {
      get { return _meter_level; }
      set { _meter_level = value; }
    }

    private bool? _section_level;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"section_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? section_level
    {
      get { return _section_level; }
      set { _section_level = value; }
    }

    private bool? _row_level;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"row_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? row_level
    {
      get { return _row_level; }
      set { _row_level = value; }
    }

    /// <summary>
    /// Field 17 has a two-byte tag, repeated for every sub-datum in the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoWorkingSubDatum> _working_sub_datum = new global::System.Collections.Generic.List<ProtoWorkingSubDatum>();
    [global::ProtoBuf.ProtoMember(17, Name=@"working_sub_datum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoWorkingSubDatum> working_sub_datum
    {
      get { return _working_sub_datum; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoWorkingContainer")]
  public partial class ProtoWorkingContainer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A container description. capacity, capacity_rep_domain_id and capacity_uom are separate
    /// optional fields, so any of them may be present without the others.
    /// </summary>
    public ProtoWorkingContainer() {}

    /// <summary>
    /// container_id is non-nullable and required, so it is always written, even when 0.
    /// </summary>
    private uint _container_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"container_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint container_id
    {
      get { return _container_id; }
      set { _container_id = value; }
    }

    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private double? _capacity;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? capacity
    {
      get { return _capacity; }
      set { _capacity = value; }
    }

    private uint? _capacity_rep_domain_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"capacity_rep_domain_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? capacity_rep_domain_id
    {
      get { return _capacity_rep_domain_id; }
      set { _capacity_rep_domain_id = value; }
    }

    private string _capacity_uom;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"capacity_uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string capacity_uom
    {
      get { return _capacity_uom; }
      set { _capacity_uom = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoWorkingSubDatum")]
  public partial class ProtoWorkingSubDatum : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A pointer into a working datum by id plus a value index. Both are optional, so a sub-datum
    /// read from input may carry either, both or neither.
    /// </summary>
    public ProtoWorkingSubDatum() {}

    private uint? _working_data_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"working_data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? working_data_id
    {
      get { return _working_data_id; }
      set { _working_data_id = value; }
    }

    private uint? _value_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? value_index
    {
      get { return _value_index; }
      set { _value_index = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoRank")]
  public partial class ProtoRank : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A rank groups working elements by id. It carries its own local center and width.
    /// </summary>
    public ProtoRank() {}

    /// <summary>
    /// This is written on every encode, even when 0.
    /// </summary>
    private uint _rank_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rank_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rank_id
    {
      get { return _rank_id; }
      set { _rank_id = value; }
    }

    /// <summary>
    /// Element ids are append-on-read and unpacked. The same id may appear more than once, since
    /// nothing here filters duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _element_id = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(2, Name=@"element_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> element_id
    {
      get { return _element_id; }
    }

    private ProtoOffset _local_center_mm;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"local_center_mm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoOffset local_center_mm
    {
      get { return _local_center_mm; }
      set { _local_center_mm = value; }
    }

    private double? _width_m;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"width_m", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? width_m
    {
      get { return _width_m; }
      set { _width_m = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoConnectionRelationship")]
  public partial class ProtoConnectionRelationship : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A link between a connection on one frame and a connection on another. All four ids are
    /// optional, so a read can yield a partial link with some members null.
    /// </summary>
    public ProtoConnectionRelationship() {}

    private uint? _source_frame_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"source_frame_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? source_frame_id
    {
      get { return _source_frame_id; }
      set { _source_frame_id = value; }
    }

    private uint? _source_connection_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source_connection_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? source_connection_id
    {
      get { return _source_connection_id; }
      set { _source_connection_id = value; }
    }

    private uint? _target_frame_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"target_frame_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? target_frame_id
    {
      get { return _target_frame_id; }
      set { _target_frame_id = value; }
    }

    private uint? _target_connection_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target_connection_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? target_connection_id
    {
      get { return _target_connection_id; }
      set { _target_connection_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ReferenceDataContext")]
  public partial class ReferenceDataContext : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A bundle of master-data lists carried with the session. Each list is get-only, appended to
    /// on read and empty when absent.
    /// </summary>
    public ReferenceDataContext() {}

    private readonly global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Crop> _crop = new global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Crop>();
    [global::ProtoBuf.ProtoMember(1, Name=@"crop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Crop> crop
    {
      get { return _crop; }
    }

    private readonly global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Variety> _variety = new global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Variety>();
    [global::ProtoBuf.ProtoMember(2, Name=@"variety", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Variety> variety
    {
      get { return _variety; }
    }

    private readonly global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Chemical> _chemical = new global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Chemical>();
    [global::ProtoBuf.ProtoMember(3, Name=@"chemical", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Chemical> chemical
    {
      get { return _chemical; }
    }

    private readonly global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Fertilizer> _fertilizer = new global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Fertilizer>();
    [global::ProtoBuf.ProtoMember(4, Name=@"fertilizer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Fertilizer> fertilizer
    {
      get { return _fertilizer; }
    }

    private readonly global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.ProductMix> _product_mix = new global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.ProductMix>();
    [global::ProtoBuf.ProtoMember(5, Name=@"product_mix", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.ProductMix> product_mix
    {
      get { return _product_mix; }
    }

    private readonly global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.ProductType> _product_type = new global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.ProductType>();
    [global::ProtoBuf.ProtoMember(6, Name=@"product_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.ProductType> product_type
    {
      get { return _product_type; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"CropInputIDMapEntry")]
  public partial class CropInputIDMapEntry : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A mapping entry inside ProductAllocation.crop_input_id_map. It pairs a numeric crop input id
    /// with a string reference and a type.
    /// </summary>
    public CropInputIDMapEntry() {}

    /// <summary>
    /// Unlike most ids in this file this one is signed, so a negative value costs 10 bytes after
    /// the tag.
    /// </summary>
    private int? _crop_input_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"crop_input_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? crop_input_id
    {
      get { return _crop_input_id; }
      set { _crop_input_id = value; }
    }

    private string _crop_input_erid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"crop_input_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string crop_input_erid
    {
      get { return _crop_input_erid; }
      set { _crop_input_erid = value; }
    }

    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.ECropInputType? _crop_input_type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"crop_input_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.ECropInputType? crop_input_type
    {
      get { return _crop_input_type; }
      set { _crop_input_type = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ControlUse")]
  public partial class ControlUse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Prescription or rate-control settings used by ProductAllocation.prescription_use.
    /// </summary>
    public ControlUse() {}

    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.NamedEntity _entity_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.NamedEntity entity_info
    {
      get { return _entity_info; }
      set { _entity_info = value; }
    }

    /// <summary>
    /// control_mode is a plain int, not an enum. Any value passes through a read and write
    /// unchanged, and a negative one costs 10 bytes.
    /// </summary>
    private int? _control_mode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"control_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? control_mode
    {
      get { return _control_mode; }
      set { _control_mode = value; }
    }

    private string _prescription_name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"prescription_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string prescription_name
    {
      get { return _prescription_name; }
      set { _prescription_name = value; }
    }

    private string _rx_resource_file_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rx_resource_file_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string rx_resource_file_id
    {
      get { return _rx_resource_file_id; }
      set { _rx_resource_file_id = value; }
    }

    private string _rx_column_def;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rx_column_def", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string rx_column_def
    {
      get { return _rx_column_def; }
      set { _rx_column_def = value; }
    }

    /// <summary>
    /// The rate fields are independent nullable doubles. An absent rate reads back as null, never
    /// as 0.
    /// </summary>
    private double? _rx_file_rate_multiplier;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rx_file_rate_multiplier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? rx_file_rate_multiplier
    {
      get { return _rx_file_rate_multiplier; }
      set { _rx_file_rate_multiplier = value; }
    }

    private double? _fixed_rate;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fixed_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? fixed_rate
    {
      get { return _fixed_rate; }
      set { _fixed_rate = value; }
    }

    private double? _out_of_area_rate;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"out_of_area_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? out_of_area_rate
    {
      get { return _out_of_area_rate; }
      set { _out_of_area_rate = value; }
    }

    private double? _loss_of_gps_rate;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"loss_of_gps_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? loss_of_gps_rate
    {
      get { return _loss_of_gps_rate; }
      set { _loss_of_gps_rate = value; }
    }

    /// <summary>
    /// Signed 64-bit with TwosComplement, so a negative look-ahead time would cost 10 bytes.
    /// </summary>
    private long? _look_ahead_time_ms;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"look_ahead_time_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? look_ahead_time_ms
    {
      get { return _look_ahead_time_ms; }
      set { _look_ahead_time_ms = value; }
    }

    private string _uom;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uom
    {
      get { return _uom; }
      set { _uom = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"Load")]
  public partial class Load : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Identifies a load by string uuid and an optional sequence number. Both may be absent.
    /// </summary>
    public Load() {}

    private string _load_uuid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"load_uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string load_uuid
    {
      get { return _load_uuid; }
      set { _load_uuid = value; }
    }

    private uint? _load_sequence_number;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"load_sequence_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? load_sequence_number
    {
      get { return _load_sequence_number; }
      set { _load_sequence_number = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"FileFixerContext")]
  public partial class FileFixerContext : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// One record in ProtoSessionContext.file_fix_details. Entries keep the order they were written
    /// in.
    /// </summary>
    public FileFixerContext() {}

    private string _file_fixer_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"file_fixer_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string file_fixer_id
    {
      get { return _file_fixer_id; }
      set { _file_fixer_id = value; }
    }

    private string _file_fixer_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"file_fixer_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string file_fixer_version
    {
      get { return _file_fixer_version; }
      set { _file_fixer_version = value; }
    }

    /// <summary>
    /// An unsigned 64-bit varint, so this value is never negative on the wire.
    /// </summary>
    private ulong? _fix_date_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fix_date_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong? fix_date_time
    {
      get { return _fix_date_time; }
      set { _fix_date_time = value; }
    }

    private string _reason_for_fix;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reason_for_fix", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reason_for_fix
    {
      get { return _reason_for_fix; }
      set { _reason_for_fix = value; }
    }

    private string _details_of_change;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"details_of_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string details_of_change
    {
      get { return _details_of_change; }
      set { _details_of_change = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"OperationsContext")]
  public partial class OperationsContext : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Operations-level context referenced from ProtoSessionContext.operations_context.
    /// </summary>
    public OperationsContext() {}

    /// <summary>
    /// Appended to on read and kept in written order. Each entry is a full ProductAllocation
    /// message.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProductAllocation> _prod_alloc = new global::System.Collections.Generic.List<ProductAllocation>();
    [global::ProtoBuf.ProtoMember(1, Name=@"prod_alloc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProductAllocation> prod_alloc
    {
      get { return _prod_alloc; }
    }

    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.CropSeason _crop_season;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"crop_season", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.CropSeason crop_season
    {
      get { return _crop_season; }
      set { _crop_season = value; }
    }

    private string _team_work_definition_guid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"team_work_definition_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string team_work_definition_guid
    {
      get { return _team_work_definition_guid; }
      set { _team_work_definition_guid = value; }
    }

    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.UniqueReferenceEntity _work_contribution;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"work_contribution", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.UniqueReferenceEntity work_contribution
    {
      get { return _work_contribution; }
      set { _work_contribution = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"OpEquipmentDataUse")]
  public partial class OpEquipmentDataUse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Links one product working datum to the working elements that use it, all by id.
    /// </summary>
    public OpEquipmentDataUse() {}

    private uint? _product_working_data_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"product_working_data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? product_working_data_id
    {
      get { return _product_working_data_id; }
      set { _product_working_data_id = value; }
    }

    /// <summary>
    /// Written unpacked and appended on read. Nothing here checks that the ids exist in the
    /// equipment model.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _working_element_id = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(2, Name=@"working_element_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> working_element_id
    {
      get { return _working_element_id; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"MassWorkingData")]
  public partial class MassWorkingData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This class declares no fields. Everything read into it lands in the extension object and is
    /// written back unchanged on serialize.
    /// </summary>
    public MassWorkingData() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoWorkStateStatus")]
  public partial class ProtoWorkStateStatus : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A repeated enum list, written one tag per state in list order. An absent field yields an
    /// empty list, never null.
    /// </summary>
    public ProtoWorkStateStatus() {}

    private readonly global::System.Collections.Generic.List<EWorkState> _state = new global::System.Collections.Generic.List<EWorkState>();
    [global::ProtoBuf.ProtoMember(1, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EWorkState> state
    {
      get { return _state; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"TillageInfo")]
  public partial class TillageInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tillage details for a ProductAllocation. Both strings are optional.
    /// </summary>
    public TillageInfo() {}

    private string _tillage_type_uuid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tillage_type_uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tillage_type_uuid
    {
      get { return _tillage_type_uuid; }
      set { _tillage_type_uuid = value; }
    }

    private string _tillage_type_description;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tillage_type_description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tillage_type_description
    {
      get { return _tillage_type_description; }
      set { _tillage_type_description = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"SolutionRate")]
  public partial class SolutionRate : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A rate value paired with its unit string. Either may be absent independently.
    /// </summary>
    public SolutionRate() {}

    private string _unit_of_measure;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unit_of_measure", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string unit_of_measure
    {
      get { return _unit_of_measure; }
      set { _unit_of_measure = value; }
    }

    private double? _value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? value
    {
      get { return _value; }
      set { _value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// The Value in each ProtoEnum is the number written on the wire. Renaming a member leaves the
  /// encoded bytes alike, but changing a Value makes existing data read as a different member.
  /// Values 9 to 24 run in order, so WSS_SCVn = n + 8, for example WSS_SCV4 = 12.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EWorkingStateSource")]
  public enum EWorkingStateSource
  {
    /// <summary>
    /// A field of this type declared nullable reads back as null when absent. WSS_UNKNOWN appears
    /// only when 0 was actually written.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_UNKNOWN", Value=0)]
    WSS_UNKNOWN = 0,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_MANUAL", Value=1)]
    WSS_MANUAL = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_AUTO", Value=2)]
    WSS_AUTO = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_IMP_SWITCH", Value=3)]
    WSS_IMP_SWITCH = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_ACCUDEPTH", Value=4)]
    WSS_ACCUDEPTH = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_FRONT_3PT_HITCH", Value=5)]
    WSS_FRONT_3PT_HITCH = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_REAR_3PT_HITCH", Value=6)]
    WSS_REAR_3PT_HITCH = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_FRONT_PTO", Value=7)]
    WSS_FRONT_PTO = 7,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_REAR_PTO", Value=8)]
    WSS_REAR_PTO = 8,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV1", Value=9)]
    WSS_SCV1 = 9,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV2", Value=10)]
    WSS_SCV2 = 10,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV3", Value=11)]
    WSS_SCV3 = 11,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV4", Value=12)]
    WSS_SCV4 = 12,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV5", Value=13)]
    WSS_SCV5 = 13,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV6", Value=14)]
    WSS_SCV6 = 14,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV7", Value=15)]
    WSS_SCV7 = 15,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV8", Value=16)]
    WSS_SCV8 = 16,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV9", Value=17)]
    WSS_SCV9 = 17,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV10", Value=18)]
    WSS_SCV10 = 18,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV11", Value=19)]
    WSS_SCV11 = 19,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV12", Value=20)]
    WSS_SCV12 = 20,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV13", Value=21)]
    WSS_SCV13 = 21,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV14", Value=22)]
    WSS_SCV14 = 22,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV15", Value=23)]
    WSS_SCV15 = 23,
    [global::ProtoBuf.ProtoEnum(Name=@"WSS_SCV16", Value=24)]
    WSS_SCV16 = 24,
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoEquipmentModel")]
  public partial class ProtoEquipmentModel : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Describes the equipment: frames, GPS units, device information, the working-state source and
    /// connections between frames.
    /// </summary>
    public ProtoEquipmentModel() {}

    /// <summary>
    /// This frame id is a signed int, so a negative value costs 10 bytes after the tag.
    /// </summary>
    private int? _lead_frame_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lead_frame_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? lead_frame_id
    {
      get { return _lead_frame_id; }
      set { _lead_frame_id = value; }
    }

    /// <summary>
    /// The three lists are get-only, appended to on read and written one length-delimited entry per
    /// element in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoFrame> _frames = new global::System.Collections.Generic.List<ProtoFrame>();
    [global::ProtoBuf.ProtoMember(2, Name=@"frames", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoFrame> frames
    {
      get { return _frames; }
    }

    private readonly global::System.Collections.Generic.List<ProtoGPS> _gps_units = new global::System.Collections.Generic.List<ProtoGPS>();
    [global::ProtoBuf.ProtoMember(3, Name=@"gps_units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoGPS> gps_units
    {
      get { return _gps_units; }
    }

    private readonly global::System.Collections.Generic.List<DeviceInformation> _device_information_view = new global::System.Collections.Generic.List<DeviceInformation>();
    [global::ProtoBuf.ProtoMember(4, Name=@"device_information_view", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DeviceInformation> device_information_view
    {
      get { return _device_information_view; }
    }

    private EWorkingStateSource? _working_state_source;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"working_state_source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EWorkingStateSource? working_state_source
    {
      get { return _working_state_source; }
      set { _working_state_source = value; }
    }

    /// <summary>
    /// A Guid with DataFormat.Default is written in protobuf-net's own Guid message layout, not as
    /// text. That differs from the string-typed guid fields elsewhere in this file.
    /// </summary>
    private System.Guid? _instance_identifier_uuid;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"instance_identifier_uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Guid? instance_identifier_uuid
    {
      get { return _instance_identifier_uuid; }
      set { _instance_identifier_uuid = value; }
    }

    /// <summary>
    /// Connection relationships are appended on read and kept in order. Nothing here requires the
    /// frame ids to match entries in frames.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoConnectionRelationship> _connection_relationships = new global::System.Collections.Generic.List<ProtoConnectionRelationship>();
    [global::ProtoBuf.ProtoMember(7, Name=@"connection_relationships", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoConnectionRelationship> connection_relationships
    {
      get { return _connection_relationships; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"MyJdContext")]
  public partial class MyJdContext : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Two optional string references. When null they are omitted from the output.
    /// </summary>
    public MyJdContext() {}

    private string _planned_workdefinition_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"planned_workdefinition_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string planned_workdefinition_guid
    {
      get { return _planned_workdefinition_guid; }
      set { _planned_workdefinition_guid = value; }
    }

    private string _external_work_reference_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"external_work_reference_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string external_work_reference_id
    {
      get { return _external_work_reference_id; }
      set { _external_work_reference_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
