#pragma warning disable CS1591, CS0612

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.coveragehittest
{
    
    /// <summary>
    /// Tag numbers 1–8, not the property names, identify each field on the wire. Renaming a
    /// property leaves encoded data readable, but changing a tag breaks compatibility with data
    /// already written.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CoverageSegment")]
    public class CoverageSegment : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each scalar is nullable, and null means the field was never set. protobuf-net skips a
        /// null value when writing, so a reader can tell an absent coordinate from one that is 0.0.
        /// </summary>
        private double? _start_latitude;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"start_latitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? start_latitude
        {
            get { return _start_latitude; }
            set { _start_latitude = value; }
        }

        private double? _start_longitude;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_longitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? start_longitude
        {
            get { return _start_longitude; }
            set { _start_longitude = value; }
        }

        private double? _end_latitude;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"end_latitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? end_latitude
        {
            get { return _end_latitude; }
            set { _end_latitude = value; }
        }

        private double? _end_longitude;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"end_longitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? end_longitude
        {
            get { return _end_longitude; }
            set { _end_longitude = value; }
        }

        /// <summary>
        /// This repeated field uses a get-only list created with the object. Callers fill it with
        /// Add, and deserialization appends to this same instance. Nothing here keeps the four
        /// coordinate lists the same length, so any pairing by index rests on the code that fills
        /// them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<double> _start_cov_latitude = new global::System.Collections.Generic.List<double>();
        [global::ProtoBuf.ProtoMember(5, Name=@"start_cov_latitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<double> start_cov_latitude
        {
            get { return _start_cov_latitude; }
        }
  
        private readonly global::System.Collections.Generic.List<double> _start_cov_longitude = new global::System.Collections.Generic.List<double>();
        [global::ProtoBuf.ProtoMember(6, Name=@"start_cov_longitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<double> start_cov_longitude
        {
            get { return _start_cov_longitude; }
        }
  
        private readonly global::System.Collections.Generic.List<double> _end_cov_latitude = new global::System.Collections.Generic.List<double>();
        [global::ProtoBuf.ProtoMember(7, Name=@"end_cov_latitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<double> end_cov_latitude
        {
            get { return _end_cov_latitude; }
        }
  
        private readonly global::System.Collections.Generic.List<double> _end_cov_longitude = new global::System.Collections.Generic.List<double>();
        [global::ProtoBuf.ProtoMember(8, Name=@"end_cov_longitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<double> end_cov_longitude
        {
            get { return _end_cov_longitude; }
        }
  
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare, and writes them
        /// back out on serialization. protobuf-net creates the store only when it asks with
        /// createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Top-level result of a hit test. The List keeps its segments in the order they were read from
    /// the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CoverageHitTestResults")]
    public class CoverageHitTestResults : global::ProtoBuf.IExtensible
    {
        private double? _framePos_lat;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"framePos_lat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? framePos_lat
        {
            get { return _framePos_lat; }
            set { _framePos_lat = value; }
        }

        private double? _framePos_lon;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"framePos_lon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? framePos_lon
        {
            get { return _framePos_lon; }
            set { _framePos_lon = value; }
        }

        private long? _timestamp_ms_utc;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"timestamp_ms_utc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long? timestamp_ms_utc
        {
            get { return _timestamp_ms_utc; }
            set { _timestamp_ms_utc = value; }
        }

        /// <summary>
        /// Each element is a nested CoverageSegment message written under tag 4. An empty list
        /// writes nothing, so a result with no segments encodes the same as one whose list was
        /// never filled.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CoverageSegment> _response_list = new global::System.Collections.Generic.List<CoverageSegment>();
        [global::ProtoBuf.ProtoMember(4, Name=@"response_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CoverageSegment> response_list
        {
            get { return _response_list; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Unlike the other classes here, both version fields start at 1 rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CoverageHitTestSchemaVersionDefaults")]
    public class CoverageHitTestSchemaVersionDefaults : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializer runs on construction, so a new instance reports version 1.1. Because
        /// both values are non-null, both are written. Assign null to leave either field out of the
        /// encoding.
        /// </summary>
        private uint? _proto_major_version = 1;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        private uint? _proto_minor_version = 1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612
