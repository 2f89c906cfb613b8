/*
 * Describes the devices of a session as protobuf-net messages. DeviceInformation carries
 * identifying strings, two pool hashes, supported mode numbers and a list of Device entries. It
 * can also nest further DeviceInformation records under proxied_device_informations, which forms a
 * tree of any depth. Each Device gives a type, a numeric id, a fusion flag and a ProtoIdMapping of
 * source-to-target id pairs. Optional members are written only when non-null. List members have no
 * setter and are filled in place when data is read.
 */
using global::System;
using global::System.Collections.Generic;
using global::ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session 
{
  
  [global::ProtoBuf.ProtoContract(Name=@"Device")]
  public partial class Device : global::ProtoBuf.IExtensible
  {
    
    private EDeviceType? _device_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"device_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EDeviceType? device_type
    {
      get { return _device_type; }
      set { _device_type = value; }
    }

    private uint? _device_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"device_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? device_id
    {
      get { return _device_id; }
      set { _device_id = value; }
    }

    private bool? _is_device_data_fusion;
    /// <summary>
    /// A bool? has three states: null leaves tag 3 off the wire, while false is written out.
    /// Callers must therefore test HasValue and not treat null as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_device_data_fusion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? is_device_data_fusion
    {
      get { return _is_device_data_fusion; }
      set { _is_device_data_fusion = value; }
    }

    private ProtoIdMapping _unique_id_mapping;
    /// <summary>
    /// Stays null until it is assigned, or until incoming data that contains tag 4 is read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"unique_id_mapping", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoIdMapping unique_id_mapping
    {
      get { return _unique_id_mapping; }
      set { _unique_id_mapping = value; }
    }

    private IExtension extensionObject;
    /// <summary>
    /// Keeps fields with tags other than 1 to 4 from incoming data so that they round-trip
    /// unchanged.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"DeviceInformation")]
  public partial class DeviceInformation : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Tags start at 2. A field numbered 1 in incoming data therefore matches no property here and
    /// is kept in the extension object.
    /// </summary>
    private string _device_instance_uuid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"device_instance_uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string device_instance_uuid
    {
      get { return _device_instance_uuid; }
      set { _device_instance_uuid = value; }
    }

    private string _profile_name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"profile_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string profile_name
    {
      get { return _profile_name; }
      set { _profile_name = value; }
    }

    /// <summary>
    /// Repeated and not packed: each Device is written as its own tag-4 entry, in list order. The
    /// list cannot be replaced, only changed through Add or Clear. Reading into an instance that
    /// already holds entries appends to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Device> _device = new global::System.Collections.Generic.List<Device>();
    [global::ProtoBuf.ProtoMember(4, Name=@"device", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Device> device
    {
      get { return _device; }
    }

    /// <summary>
    /// Stored exactly as given. Nothing in this type parses it or checks that it really is hex.
    /// </summary>
    private string _hex_formatted_device_iso_name;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hex_formatted_device_iso_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string hex_formatted_device_iso_name
    {
      get { return _hex_formatted_device_iso_name; }
      set { _hex_formatted_device_iso_name = value; }
    }

    /// <summary>
    /// Not packed, so each mode number is written as its own tag-6 varint. Three modes cost three
    /// tags, unlike the packed property_data_id list in ProtoWorkingFunction.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _supported_modes = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(6, Name=@"supported_modes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> supported_modes
    {
      get { return _supported_modes; }
    }

    private string _structure_label;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"structure_label", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string structure_label
    {
      get { return _structure_label; }
      set { _structure_label = value; }
    }

    private string _preferred_upstream_connection_hex_formatted_iso_name;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"preferred_upstream_connection_hex_formatted_iso_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string preferred_upstream_connection_hex_formatted_iso_name
    {
      get { return _preferred_upstream_connection_hex_formatted_iso_name; }
      set { _preferred_upstream_connection_hex_formatted_iso_name = value; }
    }

    private string _entity_profile_uuid;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"entity_profile_uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string entity_profile_uuid
    {
      get { return _entity_profile_uuid; }
      set { _entity_profile_uuid = value; }
    }

    private string _preferred_upstream_connection_entity_profile_uuid;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"preferred_upstream_connection_entity_profile_uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string preferred_upstream_connection_entity_profile_uuid
    {
      get { return _preferred_upstream_connection_entity_profile_uuid; }
      set { _preferred_upstream_connection_entity_profile_uuid = value; }
    }

    private string _gen4_modular_equipment_framework_plugin_id;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"gen4_modular_equipment_framework_plugin_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string gen4_modular_equipment_framework_plugin_id
    {
      get { return _gen4_modular_equipment_framework_plugin_id; }
      set { _gen4_modular_equipment_framework_plugin_id = value; }
    }

    /// <summary>
    /// The initializer means a new instance reports DS_REAL, not null. A message read without tag
    /// 12 keeps that value too. Only an explicit null assignment leaves the state off the output.
    /// </summary>
    private EDeviceState? _device_state = EDeviceState.DS_REAL;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"device_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EDeviceState? device_state
    {
      get { return _device_state; }
      set { _device_state = value; }
    }

    /// <summary>
    /// The setter stores the caller's array and the getter returns that same array. Changing the
    /// array's bytes afterwards therefore changes what this message serializes.
    /// </summary>
    private byte[] _task_controller_pool_hash;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"task_controller_pool_hash", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] task_controller_pool_hash
    {
      get { return _task_controller_pool_hash; }
      set { _task_controller_pool_hash = value; }
    }


    /// <summary>
    /// Kept by reference like task_controller_pool_hash. A null array omits tag 14, while an empty
    /// array is a distinct value.
    /// </summary>
    private byte[] _virtual_terminal_pool_hash;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"virtual_terminal_pool_hash", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] virtual_terminal_pool_hash
    {
      get { return _virtual_terminal_pool_hash; }
      set { _virtual_terminal_pool_hash = value; }
    }

    private string _config_id;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string config_id
    {
      get { return _config_id; }
      set { _config_id = value; }
    }

    /// <summary>
    /// Each entry is a complete DeviceInformation with its own devices and proxies. Serializing and
    /// reading therefore descend through every level of the tree.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DeviceInformation> _proxied_device_informations = new global::System.Collections.Generic.List<DeviceInformation>();
    [global::ProtoBuf.ProtoMember(16, Name=@"proxied_device_informations", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DeviceInformation> proxied_device_informations
    {
      get { return _proxied_device_informations; }
    }

    /// <summary>
    /// config_id and config_version are free-form strings. No format or ordering of versions is
    /// enforced by this type.
    /// </summary>
    private string _config_version;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"config_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string config_version
    {
      get { return _config_version; }
      set { _config_version = value; }
    }

    /// <summary>
    /// Keeps any undeclared tags, including 1 and anything above 17, so that they are written back
    /// out.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
