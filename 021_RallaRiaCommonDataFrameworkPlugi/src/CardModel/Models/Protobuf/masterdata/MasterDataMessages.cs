// Gen4 protobuf messages that the tree uses but does not hold, written in the style of the generated
// files beside them; the field numbers are this source's own (writer and reader share them).
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata
{
  [global::ProtoBuf.ProtoContract(Name=@"Client")]
  public partial class Client : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Client, Farm, Field, ProductType, Operator and Producer have one layout: a NamedEntity at
    /// field 1. Bytes written as one read as any of the others, so the bytes alone do not say which
    /// was written.
    /// </summary>
    public Client() {}

    /// <summary>
    /// Null when the entity is absent, and then its erid and name cannot be read.
    /// </summary>
    private NamedEntity _entity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public NamedEntity entity
    {
      get { return _entity; }
      set { _entity = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"Farm")]
  public partial class Farm : global::ProtoBuf.IExtensible
  {
    public Farm() {}

    private NamedEntity _entity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public NamedEntity entity
    {
      get { return _entity; }
      set { _entity = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"Field")]
  public partial class Field : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This is not gen4setupmodel.Field, though both carry the contract name Field. This one holds
    /// a NamedEntity, while that one declares no fields.
    /// </summary>
    public Field() {}

    private NamedEntity _entity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public NamedEntity entity
    {
      get { return _entity; }
      set { _entity = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"Chemical")]
  public partial class Chemical : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Chemical and Fertilizer share this layout: a CropInput at 1 and CarrierAttributes at 2.
    /// Nothing in the bytes tells them apart.
    /// </summary>
    public Chemical() {}

    private CropInput _crop_input;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"crop_input", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CropInput crop_input
    {
      get { return _crop_input; }
      set { _crop_input = value; }
    }

    /// <summary>
    /// Carrier details sit beside the crop input rather than inside it, so a CropInput alone never
    /// says whether it is a carrier.
    /// </summary>
    private CarrierAttributes _carrier_attributes;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"carrier_attributes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CarrierAttributes carrier_attributes
    {
      get { return _carrier_attributes; }
      set { _carrier_attributes = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"Fertilizer")]
  public partial class Fertilizer : global::ProtoBuf.IExtensible
  {
    public Fertilizer() {}

    private CropInput _crop_input;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"crop_input", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CropInput crop_input
    {
      get { return _crop_input; }
      set { _crop_input = value; }
    }

    private CarrierAttributes _carrier_attributes;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"carrier_attributes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CarrierAttributes carrier_attributes
    {
      get { return _carrier_attributes; }
      set { _carrier_attributes = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"Variety")]
  public partial class Variety : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Variety holds a crop_id number at 2, where Chemical and Fertilizer hold a message, so bytes
    /// of one do not read as the other.
    /// </summary>
    public Variety() {}

    private CropInput _crop_input;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"crop_input", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CropInput crop_input
    {
      get { return _crop_input; }
      set { _crop_input = value; }
    }

    /// <summary>
    /// Nullable, so a crop id of 0 that was set stays apart from one that was never set.
    /// </summary>
    private uint? _crop_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"crop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? crop_id
    {
      get { return _crop_id; }
      set { _crop_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProductMix")]
  public partial class ProductMix : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A mix has its own CropInput, one carrier component, any number of further components, and
    /// two rate fields of the session SolutionRate type.
    /// </summary>
    public ProductMix() {}

    private CropInput _crop_input;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"crop_input", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CropInput crop_input
    {
      get { return _crop_input; }
      set { _crop_input = value; }
    }

    /// <summary>
    /// The carrier is a single component at 2, kept apart from the list at 3. A reader that looks
    /// only at the list does not see it.
    /// </summary>
    private ProductMixComponent _carrier;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"carrier", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProductMixComponent carrier
    {
      get { return _carrier; }
      set { _carrier = value; }
    }

    /// <summary>
    /// Repeated: the list is created with the message, is never null and is filled by appending on
    /// read. Wire order is kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProductMixComponent> _product_mix_component = new global::System.Collections.Generic.List<ProductMixComponent>();
    [global::ProtoBuf.ProtoMember(3, Name=@"product_mix_component", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProductMixComponent> product_mix_component
    {
      get { return _product_mix_component; }
    }

    /// <summary>
    /// Fields 4 and 5 have the same type and are independent, so either, both or neither may be
    /// set. ProductMixComponent carries the same pair under the same numbers.
    /// </summary>
    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.SolutionRate _entered_solution_rate;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"entered_solution_rate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.SolutionRate entered_solution_rate
    {
      get { return _entered_solution_rate; }
      set { _entered_solution_rate = value; }
    }

    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.SolutionRate _safe_solution_rate;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"safe_solution_rate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.SolutionRate safe_solution_rate
    {
      get { return _safe_solution_rate; }
      set { _safe_solution_rate = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProductMixComponent")]
  public partial class ProductMixComponent : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A component points to its product and crop input by erid strings, not by nested messages, so
    /// a reader must look them up elsewhere.
    /// </summary>
    public ProductMixComponent() {}

    private string _product_erid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"product_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string product_erid
    {
      get { return _product_erid; }
      set { _product_erid = value; }
    }

    private string _crop_input_erid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"crop_input_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string crop_input_erid
    {
      get { return _crop_input_erid; }
      set { _crop_input_erid = value; }
    }

    /// <summary>
    /// Nullable enum: an unset type is null, not the enum's first value.
    /// </summary>
    private ECropInputType? _crop_input_type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"crop_input_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ECropInputType? crop_input_type
    {
      get { return _crop_input_type; }
      set { _crop_input_type = value; }
    }

    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.SolutionRate _entered_solution_rate;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"entered_solution_rate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.SolutionRate entered_solution_rate
    {
      get { return _entered_solution_rate; }
      set { _entered_solution_rate = value; }
    }

    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.SolutionRate _safe_solution_rate;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"safe_solution_rate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.SolutionRate safe_solution_rate
    {
      get { return _safe_solution_rate; }
      set { _safe_solution_rate = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProductType")]
  public partial class ProductType : global::ProtoBuf.IExtensible
  {
    public ProductType() {}

    /// <summary>
    /// CropInput refers to a product type only as the string in product_type_erid.
    /// </summary>
    private NamedEntity _entity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public NamedEntity entity
    {
      get { return _entity; }
      set { _entity = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"CropSeason")]
  public partial class CropSeason : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A season holds its name, its crop by number, and its span as two times.
    /// </summary>
    public CropSeason() {}

    private string _crop_season_name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"crop_season_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string crop_season_name
    {
      get { return _crop_season_name; }
      set { _crop_season_name = value; }
    }

    private uint? _crop_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"crop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? crop_id
    {
      get { return _crop_id; }
      set { _crop_id = value; }
    }

    /// <summary>
    /// Unlike the ulong times elsewhere in these messages, these are DateTime values in the
    /// library's default DateTime encoding. A reader must use the same encoding, and either end may
    /// be absent.
    /// </summary>
    private System.DateTime? _start_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.DateTime? start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }

    private System.DateTime? _end_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.DateTime? end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"Entity")]
  public partial class Entity : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This declares no fields, so its content travels only in the extension object.
    /// </summary>
    public Entity() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"NamedEntity")]
  public partial class NamedEntity : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This is the shared identity used by Client, Farm, Field, ProductType, Operator, Producer,
    /// CropInput and UniqueReferenceEntity. Gin holds it under gin_id.
    /// </summary>
    public NamedEntity() {}

    /// <summary>
    /// Other messages carry erid values as plain strings (product_type_erid, carrier_erid,
    /// product_erid, crop_input_erid). Nothing here checks them against an entity.
    /// </summary>
    private string _erid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string erid
    {
      get { return _erid; }
      set { _erid = value; }
    }

    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// This is a ulong number, not a DateTime like CropSeason's times, and its unit is not fixed
    /// here.
    /// </summary>
    private ulong? _last_modified_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"last_modified_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong? last_modified_time
    {
      get { return _last_modified_time; }
      set { _last_modified_time = value; }
    }

    private string _last_modified_source_node_erid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"last_modified_source_node_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string last_modified_source_node_erid
    {
      get { return _last_modified_source_node_erid; }
      set { _last_modified_source_node_erid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"UniqueReferenceEntity")]
  public partial class UniqueReferenceEntity : global::ProtoBuf.IExtensible
  {
    public UniqueReferenceEntity() {}

    private NamedEntity _entity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public NamedEntity entity
    {
      get { return _entity; }
      set { _entity = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"Gin")]
  public partial class Gin : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Gin has the same NamedEntity at field 1 as Client, under the name gin_id, so the bytes of a
    /// Gin and a Client match.
    /// </summary>
    public Gin() {}

    private NamedEntity _gin_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gin_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public NamedEntity gin_id
    {
      get { return _gin_id; }
      set { _gin_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoKeyValuePairData")]
  public partial class ProtoKeyValuePairData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// There are four repeated lists, one per value kind, and all start empty and are never null.
    /// The string and binary param types come from the timespacechunks namespace; the numeric and
    /// defined-type ones are in this one.
    /// </summary>
    public ProtoKeyValuePairData() {}

    private readonly global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.ProtoStringParam> _string_params = new global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.ProtoStringParam>();
    [global::ProtoBuf.ProtoMember(1, Name=@"string_params", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.ProtoStringParam> string_params
    {
      get { return _string_params; }
    }

    /// <summary>
    /// A key may appear more than once in a list, and nothing here merges duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoNumericParam> _numeric_params = new global::System.Collections.Generic.List<ProtoNumericParam>();
    [global::ProtoBuf.ProtoMember(2, Name=@"numeric_params", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoNumericParam> numeric_params
    {
      get { return _numeric_params; }
    }

    private readonly global::System.Collections.Generic.List<ProtoDefinedTypeParam> _dt_params = new global::System.Collections.Generic.List<ProtoDefinedTypeParam>();
    [global::ProtoBuf.ProtoMember(3, Name=@"dt_params", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoDefinedTypeParam> dt_params
    {
      get { return _dt_params; }
    }

    private readonly global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.ProtoBinaryParam> _blob_params = new global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.ProtoBinaryParam>();
    [global::ProtoBuf.ProtoMember(4, Name=@"blob_params", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.ProtoBinaryParam> blob_params
    {
      get { return _blob_params; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoWorkResource")]
  public partial class ProtoWorkResource : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This declares no fields and round-trips only through the extension object.
    /// </summary>
    public ProtoWorkResource() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"Operator")]
  public partial class Operator : global::ProtoBuf.IExtensible
  {
    public Operator() {}

    /// <summary>
    /// Operator and Producer follow the Client layout exactly.
    /// </summary>
    private NamedEntity _entity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public NamedEntity entity
    {
      get { return _entity; }
      set { _entity = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"Producer")]
  public partial class Producer : global::ProtoBuf.IExtensible
  {
    public Producer() {}

    private NamedEntity _entity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public NamedEntity entity
    {
      get { return _entity; }
      set { _entity = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"CropInput")]
  public partial class CropInput : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A crop input is a NamedEntity plus a product type erid. Chemical, Fertilizer, Variety and
    /// ProductMix each wrap one at field 1.
    /// </summary>
    public CropInput() {}

    private NamedEntity _entity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public NamedEntity entity
    {
      get { return _entity; }
      set { _entity = value; }
    }

    private string _product_type_erid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"product_type_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string product_type_erid
    {
      get { return _product_type_erid; }
      set { _product_type_erid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"CarrierAttributes")]
  public partial class CarrierAttributes : global::ProtoBuf.IExtensible
  {
    public CarrierAttributes() {}

    /// <summary>
    /// This has three states: null when unset, true, or false. A false that was set is written and
    /// reads back as false, not null.
    /// </summary>
    private bool? _is_carrier;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_carrier", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? is_carrier
    {
      get { return _is_carrier; }
      set { _is_carrier = value; }
    }

    /// <summary>
    /// This may be set whatever is_carrier holds, and nothing here ties the two fields together.
    /// </summary>
    private string _carrier_erid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"carrier_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string carrier_erid
    {
      get { return _carrier_erid; }
      set { _carrier_erid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"Crop")]
  public partial class Crop : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Crop has crop_id at field 1, while Variety and CropSeason hold it at field 2. The name and
    /// type match, but the field number differs.
    /// </summary>
    public Crop() {}

    private uint? _crop_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"crop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? crop_id
    {
      get { return _crop_id; }
      set { _crop_id = value; }
    }

    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoNumericParam")]
  public partial class ProtoNumericParam : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A number with its key, unit string and rep_id. The unit is free text, and nothing here
    /// converts between units.
    /// </summary>
    public ProtoNumericParam() {}

    private string _key;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }

    private int? _rep_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rep_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? rep_id
    {
      get { return _rep_id; }
      set { _rep_id = value; }
    }

    private string _uom;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uom
    {
      get { return _uom; }
      set { _uom = value; }
    }

    /// <summary>
    /// Nullable double: an unset value is null, so a stored 0 stays 0.
    /// </summary>
    private double? _value;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? value
    {
      get { return _value; }
      set { _value = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"ProtoDefinedTypeParam")]
  public partial class ProtoDefinedTypeParam : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This carries no value of its own, only a key and the two ints dt_rep_id and dt_instance_id.
    /// </summary>
    public ProtoDefinedTypeParam() {}

    private string _key;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }

    private int? _dt_rep_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dt_rep_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? dt_rep_id
    {
      get { return _dt_rep_id; }
      set { _dt_rep_id = value; }
    }

    private int? _dt_instance_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dt_instance_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? dt_instance_id
    {
      get { return _dt_instance_id; }
      set { _dt_instance_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
