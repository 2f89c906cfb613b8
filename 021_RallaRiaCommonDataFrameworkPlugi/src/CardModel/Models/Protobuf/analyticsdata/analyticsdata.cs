/*
 * Defines the protobuf-net contracts for an analytics payload. An AnalyticsData envelope carries
 * version numbers, a uuid, a start time, an optional AnalyticsContext and a list of LoggedDataSet
 * entries. The context and each data set both hold LoggedDataItem values, so one item shape serves
 * both places. Each field's wire identity is the number in its ProtoMember attribute, not the
 * property name, so those numbers must stay fixed for already encoded data to keep decoding. Every
 * type keeps an extension object, so fields these classes do not know survive a decode and
 * re-encode.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.analyticsdata
{
  [ProtoContract(Name=@"AnalyticsData")]
  public class AnalyticsData : IExtensible
  {
    private uint _proto_major_version;
    /// <summary>
    /// Required, so the serializer writes this field even when it is 0. Unlike the nullable pair in
    /// AnalyticsDataSchemaVersionDefaults, it has no preset value and starts at 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"proto_major_version", DataFormat = DataFormat.TwosComplement)]
    public uint proto_major_version
    {
      get { return _proto_major_version;}
      set { _proto_major_version = value;}
    }
    private uint _proto_minor_version;
    [ProtoMember(2, IsRequired = true, Name=@"proto_minor_version", DataFormat = DataFormat.TwosComplement)]
    public uint proto_minor_version
    {
      get { return _proto_minor_version;}
      set { _proto_minor_version = value;}
    }
    private string _uuid;
    [ProtoMember(3, IsRequired = true, Name=@"uuid", DataFormat = DataFormat.Default)]
    public string uuid
    {
      get { return _uuid;}
      set { _uuid = value;}
    }
    private long _start_time;
    /// <summary>
    /// A long with TwosComplement is a plain varint, so a negative value takes ten bytes on the
    /// wire. The unit is not fixed by this class.
    /// </summary>
    [ProtoMember(4, IsRequired = true, Name=@"start_time", DataFormat = DataFormat.TwosComplement)]
    public long start_time
    {
      get { return _start_time;}
      set { _start_time = value;}
    }
    private AnalyticsContext _context;
    /// <summary>
    /// Optional, so a null context is left out of the encoded output.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"context", DataFormat = DataFormat.Default)]
    public AnalyticsContext context
    {
      get { return _context;}
      set { _context = value;}
    }
    /// <summary>
    /// Getter-only and readonly, so the list is never null; decoding adds items to it, and callers
    /// fill it rather than replace it. An empty list writes nothing, and items keep their order.
    /// </summary>
    private readonly List<LoggedDataSet> _data_items = new List<LoggedDataSet>();
    [ProtoMember(6, Name = "data_items", DataFormat = DataFormat.Default)]
    public List<LoggedDataSet> data_items
    {
      get { return _data_items;}
    }
    private uint? _sequence_number;
    /// <summary>
    /// Nullable, so null (not written) and 0 (written) stay distinct after a round trip.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name=@"sequence_number", DataFormat = DataFormat.TwosComplement)]
    public uint? sequence_number
    {
      get { return _sequence_number;}
      set { _sequence_number = value;}
    }
    /// <summary>
    /// Holds fields not in this contract. Extensible.GetExtensionObject creates it lazily only when
    /// createIfMissing is true, so it can stay null.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [ProtoContract(Name=@"AnalyticsContext")]
  public class AnalyticsContext : IExtensible
  {
    private readonly List<LoggedDataItem> _context_data = new List<LoggedDataItem>();
    [ProtoMember(1, Name = "context_data", DataFormat = DataFormat.Default)]
    public List<LoggedDataItem> context_data
    {
      get { return _context_data;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [ProtoContract(Name=@"LoggedDataSet")]
  public class LoggedDataSet : IExtensible
  {
    /// <summary>
    /// Nullable, so an unset offset is told apart from an offset of 0.
    /// </summary>
    private uint? _offset_time_ms;
    [ProtoMember(1, IsRequired = false, Name=@"offset_time_ms", DataFormat = DataFormat.TwosComplement)]
    public uint? offset_time_ms
    {
      get { return _offset_time_ms;}
      set { _offset_time_ms = value;}
    }
    private readonly List<LoggedDataItem> _logged_data_item = new List<LoggedDataItem>();
    [ProtoMember(2, Name = "logged_data_item", DataFormat = DataFormat.Default)]
    public List<LoggedDataItem> logged_data_item
    {
      get { return _logged_data_item;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [ProtoContract(Name=@"LoggedDataItem")]
  public class LoggedDataItem : IExtensible
  {
    private uint _app_id;
    /// <summary>
    /// Required together with logged_data_id below, so both are written even when 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"app_id", DataFormat = DataFormat.TwosComplement)]
    public uint app_id
    {
      get { return _app_id;}
      set { _app_id = value;}
    }
    private uint _logged_data_id;
    [ProtoMember(2, IsRequired = true, Name=@"logged_data_id", DataFormat = DataFormat.TwosComplement)]
    public uint logged_data_id
    {
      get { return _logged_data_id;}
      set { _logged_data_id = value;}
    }
    private string _string_data;
    /// <summary>
    /// string_data, int_data, location_data and double_data are each optional. The class does not
    /// limit how many are set, and every non-null one is written.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"string_data", DataFormat = DataFormat.Default)]
    public string string_data
    {
      get { return _string_data;}
      set { _string_data = value;}
    }
    private long? _int_data;
    [ProtoMember(4, IsRequired = false, Name=@"int_data", DataFormat = DataFormat.TwosComplement)]
    public long? int_data
    {
      get { return _int_data;}
      set { _int_data = value;}
    }
    /// <summary>
    /// An embedded message of a type from the common namespace; null leaves it out.
    /// </summary>
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoGPSPosition _location_data;
    [ProtoMember(5, IsRequired = false, Name=@"location_data", DataFormat = DataFormat.Default)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoGPSPosition location_data
    {
      get { return _location_data;}
      set { _location_data = value;}
    }
    private double? _double_data;
    [ProtoMember(6, IsRequired = false, Name=@"double_data", DataFormat = DataFormat.TwosComplement)]
    public double? double_data
    {
      get { return _double_data;}
      set { _double_data = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [ProtoContract(Name=@"AnalyticsDataSchemaVersionDefaults")]
  public class AnalyticsDataSchemaVersionDefaults : IExtensible
  {
    /// <summary>
    /// A new instance starts with major 5 and minor 87. Since the properties are nullable, these
    /// values are written unless set to null.
    /// </summary>
    private uint? _proto_major_version = (uint)5;
    [ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = DataFormat.TwosComplement)]
    public uint? proto_major_version
    {
      get { return _proto_major_version;}
      set { _proto_major_version = value;}
    }
    private uint? _proto_minor_version = (uint)87;
    [ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version;}
      set { _proto_minor_version = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
