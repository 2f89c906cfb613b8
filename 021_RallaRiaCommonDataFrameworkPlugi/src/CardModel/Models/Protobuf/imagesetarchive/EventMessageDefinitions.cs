namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.imagesetarchive
{
  /// <summary>
  /// The contract Name is the message name protobuf-net uses for this class, for example when it
  /// emits a schema. The field numbers in the ProtoMember attributes below are what identify each
  /// value on the wire, so they must stay unique within the class and must not change once data has
  /// been written.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ProtoImageMetaData")]
  public class ProtoImageMetaData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Enum values travel as their integer Value, so the numbers in the ProtoEnum attributes must
    /// match on both ends. Renaming a member does not change the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ImageCaptureTriggerType")]
    public enum ImageCaptureTriggerType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN", Value=0)]
      UNKNOWN = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"GEOMETRIC", Value=1)]
      GEOMETRIC = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MACHINE_LEARNING", Value=2)]
      MACHINE_LEARNING = 2
    }
  
    /// <summary>
    /// Both version fields start as null, unlike the 1 and 0 that
    /// ImageSetArchiveSchemaVersionDefaults starts with. A null nullable value is left out of the
    /// output, so a reader cannot tell whether the field was missing or never set.
    /// </summary>
    private uint? _proto_major_version;
    /// <summary>
    /// TwosComplement on an unsigned integer is encoded as a plain varint, so small numbers take
    /// fewer bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    private uint? _proto_minor_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    private string _image_event_guid;
    /// <summary>
    /// DataFormat.Default on a string writes it as a length-prefixed field. A null string is not
    /// written, so after a read this property stays null when the field was absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"image_event_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string image_event_guid
    {
      get { return _image_event_guid; }
      set { _image_event_guid = value; }
    }
    private ulong? _image_timestamp;
    /// <summary>
    /// The value is stored as an unsigned 64-bit varint. The code fixes no unit or epoch for it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"image_timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong? image_timestamp
    {
      get { return _image_timestamp; }
      set { _image_timestamp = value; }
    }
    /// <summary>
    /// Nested message: when it is present on the wire, protobuf-net builds a ProtoGPSPosition and
    /// assigns it here. When it is absent, the property stays null, so callers must check it before
    /// reading its members.
    /// </summary>
    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoGPSPosition _gps_location;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gps_location", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoGPSPosition gps_location
    {
      get { return _gps_location; }
      set { _gps_location = value; }
    }
    /// <summary>
    /// A repeated field with no setter. protobuf-net fills the existing list by adding items, so
    /// deserializing into an instance that already holds objects appends to them rather than
    /// replacing them. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoImageObjectInfo> _objects = new global::System.Collections.Generic.List<ProtoImageObjectInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoImageObjectInfo> objects
    {
      get { return _objects; }
    }
  
    private string _camera_serial_number;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"camera_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string camera_serial_number
    {
      get { return _camera_serial_number; }
      set { _camera_serial_number = value; }
    }
    private string _camera_part_number;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"camera_part_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string camera_part_number
    {
      get { return _camera_part_number; }
      set { _camera_part_number = value; }
    }
    /// <summary>
    /// A new instance starts at UNKNOWN (0) instead of null. Because protobuf-net constructs the
    /// object before reading, a message without field 9 still reports UNKNOWN. Setting the property
    /// to null suppresses the field on write.
    /// </summary>
    private ImageCaptureTriggerType? _image_capture_trigger_type = ImageCaptureTriggerType.UNKNOWN;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"image_capture_trigger_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ImageCaptureTriggerType? image_capture_trigger_type
    {
      get { return _image_capture_trigger_type; }
      set { _image_capture_trigger_type = value; }
    }
    private string _trigger_name;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"trigger_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string trigger_name
    {
      get { return _trigger_name; }
      set { _trigger_name = value; }
    }
  
    /// <summary>
    /// Fields 11 and 12 hold nested calibration messages whose types are declared elsewhere. Like
    /// gps_location, each stays null unless it appears in the input or is assigned.
    /// </summary>
    private IPMCalibMessage _ipm_calibration;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ipm_calibration", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public IPMCalibMessage ipm_calibration
    {
      get { return _ipm_calibration; }
      set { _ipm_calibration = value; }
    }
    private IPMCalibRecMessage _ipm_rectification;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ipm_rectification", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public IPMCalibRecMessage ipm_rectification
    {
      get { return _ipm_rectification; }
      set { _ipm_rectification = value; }
    }
  
    /// <summary>
    /// Storage for the unknown-field buffer, created lazily and owned by this instance. It is
    /// private so that only the IExtensible method below reaches it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this while reading, with createIfMissing set to true, to stash fields
    /// this class does not declare, and again while writing to emit them. With createIfMissing
    /// false it can return null when nothing was stashed.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Its two initializers give every new instance major version 1 and minor version 0. A reader
  /// that deserializes this message therefore sees those numbers unless the input overrides them.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ImageSetArchiveSchemaVersionDefaults")]
  public class ImageSetArchiveSchemaVersionDefaults : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The (uint?) casts turn the integer literals into the nullable field type. Because the values
    /// are non-null, both fields are written on every serialization unless a caller sets them to
    /// null.
    /// </summary>
    private uint? _proto_major_version = (uint?)1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    private uint? _proto_minor_version = (uint?)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The top-level fields begin at tag 2 and tag 20 holds the repeated list. Tag numbers only have
  /// to be unique; they do not have to be consecutive. The nested enums and SensorStatusMessage
  /// come first so the properties below can use them.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"IPM2StatusMessage")]
  public class IPM2StatusMessage : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// NONE is value 0, which is also what SensorStatusMessage.cameraType holds until a value is
    /// read or assigned.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CameraType")]
    public enum CameraType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
      NONE = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MONO_NORMAL", Value=1)]
      MONO_NORMAL = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MONO_WHITEBALANCE", Value=2)]
      MONO_WHITEBALANCE = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"STEREO_LEFT", Value=3)]
      STEREO_LEFT = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"STEREO_RIGHT", Value=4)]
      STEREO_RIGHT = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"STEREO_TOP", Value=5)]
      STEREO_TOP = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"STEREO_BOTTOM", Value=6)]
      STEREO_BOTTOM = 6
    }
  
    /// <summary>
    /// The four values are numbered 0 to 3. UNKNOWN_DISTORTION (0) is the starting value of
    /// SensorStatusMessage.imgDistortionType.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ImageDistortionType")]
    public enum ImageDistortionType
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN_DISTORTION", Value=0)]
      UNKNOWN_DISTORTION = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ORIGINAL_DISTORTED", Value=1)]
      ORIGINAL_DISTORTED = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"UNDISTORTED_UNRECTIFIED", Value=2)]
      UNDISTORTED_UNRECTIFIED = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"UNDISTORTED_RECTIFIED", Value=3)]
      UNDISTORTED_RECTIFIED = 3
    }
  
    /// <summary>
    /// Nested per-entry message used by IPM2StatusMessage.cameraInfo. It uses the same pattern:
    /// nullable properties with initializers, and tags numbered independently of the outer class.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SensorStatusMessage")]
    public class SensorStatusMessage : global::ProtoBuf.IExtensible
    {
      private CameraType? _cameraType = CameraType.NONE;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cameraType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public CameraType? cameraType
      {
        get { return _cameraType; }
        set { _cameraType = value; }
      }
      /// <summary>
      /// serial is a bytes field. The array reference is stored as it is, so a caller who changes
      /// the array afterwards also changes what this message holds.
      /// </summary>
      private byte[] _serial;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"serial", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] serial
      {
        get { return _serial; }
        set { _serial = value; }
      }
      /// <summary>
      /// Both imgPeriodUs and imgSyncDelayMs start at 1 rather than 0 or null. An instance built in
      /// code and serialized without assignments therefore still emits 1 for tags 3 and 4.
      /// </summary>
      private uint? _imgPeriodUs = (uint?)1;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"imgPeriodUs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint? imgPeriodUs
      {
        get { return _imgPeriodUs; }
        set { _imgPeriodUs = value; }
      }
      private uint? _imgSyncDelayMs = (uint?)1;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"imgSyncDelayMs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint? imgSyncDelayMs
      {
        get { return _imgSyncDelayMs; }
        set { _imgSyncDelayMs = value; }
      }
      private float? _imgGamma = 0F;
      /// <summary>
      /// FixedSize makes each float a 4-byte little-endian value instead of a varint. This matches
      /// the protobuf float type.
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"imgGamma", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float? imgGamma
      {
        get { return _imgGamma; }
        set { _imgGamma = value; }
      }
      /// <summary>
      /// Tag 7 follows tag 5 here. Any new field must use a number not already taken in this class.
      /// </summary>
      private float? _gain = 0F;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gain", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float? gain
      {
        get { return _gain; }
        set { _gain = value; }
      }
      private uint? _exposure = (uint?)0;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"exposure", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint? exposure
      {
        get { return _exposure; }
        set { _exposure = value; }
      }
      /// <summary>
      /// Width and height are signed int? varints starting at 0. A negative value written with
      /// TwosComplement takes the full ten bytes of a varint.
      /// </summary>
      private int? _imgWidth = (int?)0;
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"imgWidth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int? imgWidth
      {
        get { return _imgWidth; }
        set { _imgWidth = value; }
      }
      private int? _imgHeight = (int?)0;
      [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"imgHeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int? imgHeight
      {
        get { return _imgHeight; }
        set { _imgHeight = value; }
      }
      /// <summary>
      /// Stored as the enum's integer. Its starting value is UNKNOWN_DISTORTION rather than null,
      /// so the field is written by default.
      /// </summary>
      private ImageDistortionType? _imgDistortionType = ImageDistortionType.UNKNOWN_DISTORTION;
      [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"imgDistortionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ImageDistortionType? imgDistortionType
      {
        get { return _imgDistortionType; }
        set { _imgDistortionType = value; }
      }
      /// <summary>
      /// The four disp fields (tags 18, 19, 22, 23) all start at 0 and are written unless set to
      /// null.
      /// </summary>
      private int? _dispWidth = (int?)0;
      [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"dispWidth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int? dispWidth
      {
        get { return _dispWidth; }
        set { _dispWidth = value; }
      }
      private int? _dispHeight = (int?)0;
      [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"dispHeight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int? dispHeight
      {
        get { return _dispHeight; }
        set { _dispHeight = value; }
      }
      private int? _dispUniqueness = (int?)0;
      [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"dispUniqueness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int? dispUniqueness
      {
        get { return _dispUniqueness; }
        set { _dispUniqueness = value; }
      }
      private int? _dispLRSearchDiff = (int?)0;
      [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"dispLRSearchDiff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int? dispLRSearchDiff
      {
        get { return _dispLRSearchDiff; }
        set { _dispLRSearchDiff = value; }
      }
      /// <summary>
      /// Gives each SensorStatusMessage entry its own unknown-field buffer, so extra fields survive
      /// per list item.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// The bsp, r5, fpgaFw and imgKernelMod version numbers all start at 0. A freshly built status
    /// message therefore serializes zeros for every version tag it declares with an initializer.
    /// </summary>
    private uint? _bspMajorVer = (uint?)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bspMajorVer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? bspMajorVer
    {
      get { return _bspMajorVer; }
      set { _bspMajorVer = value; }
    }
    private uint? _bspMinorVer = (uint?)0;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bspMinorVer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? bspMinorVer
    {
      get { return _bspMinorVer; }
      set { _bspMinorVer = value; }
    }
    private uint? _bspPatchVer = (uint?)0;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bspPatchVer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? bspPatchVer
    {
      get { return _bspPatchVer; }
      set { _bspPatchVer = value; }
    }
    private uint? _bspPatch2Ver = (uint?)0;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bspPatch2Ver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? bspPatch2Ver
    {
      get { return _bspPatch2Ver; }
      set { _bspPatch2Ver = value; }
    }
    private uint? _r5MajorVer = (uint?)0;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"r5MajorVer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? r5MajorVer
    {
      get { return _r5MajorVer; }
      set { _r5MajorVer = value; }
    }
    private uint? _r5MinorVer = (uint?)0;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"r5MinorVer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? r5MinorVer
    {
      get { return _r5MinorVer; }
      set { _r5MinorVer = value; }
    }
    private uint? _r5PatchVer = (uint?)0;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"r5PatchVer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? r5PatchVer
    {
      get { return _r5PatchVer; }
      set { _r5PatchVer = value; }
    }
    /// <summary>
    /// r5Config has no initializer, unlike the version numbers around it. It stays null, and is not
    /// written, unless it appears in the input or is assigned.
    /// </summary>
    private uint? _r5Config;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"r5Config", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? r5Config
    {
      get { return _r5Config; }
      set { _r5Config = value; }
    }
    /// <summary>
    /// r5ShortHash, ipmKernelVersion and ipmSerial are raw byte fields that start as null. Any text
    /// or number inside them is left for callers to interpret.
    /// </summary>
    private byte[] _r5ShortHash;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"r5ShortHash", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] r5ShortHash
    {
      get { return _r5ShortHash; }
      set { _r5ShortHash = value; }
    }
    private byte[] _ipmKernelVersion;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ipmKernelVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] ipmKernelVersion
    {
      get { return _ipmKernelVersion; }
      set { _ipmKernelVersion = value; }
    }
    private byte[] _ipmSerial;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ipmSerial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] ipmSerial
    {
      get { return _ipmSerial; }
      set { _ipmSerial = value; }
    }
    /// <summary>
    /// The three fpgaFw fields use tags 13 to 15 and follow the same start-at-0 rule as the bsp and
    /// r5 versions.
    /// </summary>
    private uint? _fpgaFwMajorVer = (uint?)0;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"fpgaFwMajorVer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? fpgaFwMajorVer
    {
      get { return _fpgaFwMajorVer; }
      set { _fpgaFwMajorVer = value; }
    }
    private uint? _fpgaFwMinorVer = (uint?)0;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"fpgaFwMinorVer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? fpgaFwMinorVer
    {
      get { return _fpgaFwMinorVer; }
      set { _fpgaFwMinorVer = value; }
    }
    private uint? _fpgaFwPatchVer = (uint?)0;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"fpgaFwPatchVer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? fpgaFwPatchVer
    {
      get { return _fpgaFwPatchVer; }
      set { _fpgaFwPatchVer = value; }
    }
    /// <summary>
    /// The imgKernelMod fields use tags 16 to 18, the last of the numbered version groups before
    /// the camera list.
    /// </summary>
    private uint? _imgKernelModMajorVer = (uint?)0;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"imgKernelModMajorVer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? imgKernelModMajorVer
    {
      get { return _imgKernelModMajorVer; }
      set { _imgKernelModMajorVer = value; }
    }
    private uint? _imgKernelModMinorVer = (uint?)0;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"imgKernelModMinorVer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? imgKernelModMinorVer
    {
      get { return _imgKernelModMinorVer; }
      set { _imgKernelModMinorVer = value; }
    }
    private uint? _imgKernelModPatchVer = (uint?)0;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"imgKernelModPatchVer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? imgKernelModPatchVer
    {
      get { return _imgKernelModPatchVer; }
      set { _imgKernelModPatchVer = value; }
    }
    /// <summary>
    /// Like objects in ProtoImageMetaData, the list is read-only and filled in place. Each
    /// SensorStatusMessage read from tag 20 is appended as its own entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SensorStatusMessage> _cameraInfo = new global::System.Collections.Generic.List<SensorStatusMessage>();
    [global::ProtoBuf.ProtoMember(20, Name=@"cameraInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SensorStatusMessage> cameraInfo
    {
      get { return _cameraInfo; }
    }
  
    /// <summary>
    /// The three double timestamps each start at 1, so tags 21 to 23 are written even when no
    /// timestamp was assigned.
    /// </summary>
    private double? _timeStampSoftware = (double?)1;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"timeStampSoftware", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? timeStampSoftware
    {
      get { return _timeStampSoftware; }
      set { _timeStampSoftware = value; }
    }
    private double? _timeStampHardware = (double?)1;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"timeStampHardware", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? timeStampHardware
    {
      get { return _timeStampHardware; }
      set { _timeStampHardware = value; }
    }
    private double? _fpgaStartTimeStamp = (double?)1;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"fpgaStartTimeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? fpgaStartTimeStamp
    {
      get { return _fpgaStartTimeStamp; }
      set { _fpgaStartTimeStamp = value; }
    }
  
    /// <summary>
    /// Unknown top-level fields of IPM2StatusMessage are kept here, separate from the buffers of
    /// the SensorStatusMessage entries in cameraInfo.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
