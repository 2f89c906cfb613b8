/*
 * Carries a device announcement as one protobuf message for protobuf-net: a serial number, four
 * version strings, a hardware revision and four unsigned numeric codes. Every field is optional
 * and bound to a fixed wire tag, 1 to 9. Serializing reads the public properties; deserializing
 * fills them through the setters and leaves any property whose tag was absent at null. Tags the
 * class does not declare are kept in the extension object, so they survive a decode and re-encode
 * round trip.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab {
  [global::ProtoBuf.ProtoContract(Name=@"Announcement")]
  public class Announcement : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A null string is left out of the encoded message, so after decoding, null means the sender
    /// did not include tag 1.
    /// </summary>
    private string _serial_number;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string serial_number
    {
      get { return _serial_number; }
      set { _serial_number = value; }
    }
    private string _app_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"app_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string app_version
    {
      get { return _app_version; }
      set { _app_version = value; }
    }
    private string _spectrometer_version;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"spectrometer_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string spectrometer_version
    {
      get { return _spectrometer_version; }
      set { _spectrometer_version = value; }
    }
    private string _filterboard_version;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"filterboard_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string filterboard_version
    {
      get { return _filterboard_version; }
      set { _filterboard_version = value; }
    }
    private uint? _dt_sensor_type;
    /// <summary>
    /// TwosComplement writes the value as a plain varint, not zigzag: 300 becomes the two bytes
    /// 0xAC 0x02, and any value below 128 takes one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dt_sensor_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? dt_sensor_type
    {
      get { return _dt_sensor_type; }
      set { _dt_sensor_type = value; }
    }
    private string _hardware_revision;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hardware_revision", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string hardware_revision
    {
      get { return _hardware_revision; }
      set { _hardware_revision = value; }
    }
    private uint? _mqtt_api_version_major;
    /// <summary>
    /// Major and minor travel as separate tags, 7 and 8, so a decoded message can carry one without
    /// the other; readers must handle either being null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"mqtt_api_version_major", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? mqtt_api_version_major
    {
      get { return _mqtt_api_version_major; }
      set { _mqtt_api_version_major = value; }
    }
    private uint? _mqtt_api_version_minor;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"mqtt_api_version_minor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? mqtt_api_version_minor
    {
      get { return _mqtt_api_version_minor; }
      set { _mqtt_api_version_minor = value; }
    }
    private uint? _dt_sensor_health_check_result;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"dt_sensor_health_check_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? dt_sensor_health_check_result
    {
      get { return _dt_sensor_health_check_result; }
      set { _dt_sensor_health_check_result = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tag matches none of 1 to 9; protobuf-net writes its
    /// contents back out on serialize.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through an IExtensible reference; with
    /// createIfMissing false it hands back the current object, which stays null until an unknown
    /// field has been stored.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
