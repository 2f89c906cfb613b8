/*
 * Defines the protobuf-net wire contracts for one image entry: ImageDetails carries the pixel
 * layout, format and capture numbers of an image, and ProtoImageObjectInfo wraps one such
 * ImageDetails together with a list of ProtoValueType representations and a path string.
 * ProtoImageObjectInfo serializes ImageDetails as a nested sub-message at its field 2. Each
 * property is a plain get/set over its backing field with no validation, so whatever a caller
 * stores is what gets written. Both classes implement IExtensible, so fields this contract does
 * not declare are kept aside while reading and written back out on the next write.
 */
using System.Collections.Generic;
using ProtoBuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.imagesetarchive
{
    /// <summary>
    /// Image attributes message; the tag numbers in the ProtoMember attributes, not the property
    /// names or their order, identify each field on the wire, so changing a tag breaks
    /// compatibility with data already written.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ImageDetails")]
    public class ImageDetails : global::ProtoBuf.IExtensible
    {
        private uint? _width;
        private uint? _height;
        private uint? _bytes_per_pixel;
        private uint? _width_step;
        /// <summary>
        /// Starts as Format.Invalid rather than null, so an instance built through the constructor
        /// reports a format even before one is assigned or read.
        /// </summary>
        private ImageDetails.Format? _image_format = ImageDetails.Format.Invalid;
        /// <summary>
        /// Like _image_format, these two start at zero instead of null, so a constructed instance
        /// already holds a value here; the other uint? fields start null.
        /// </summary>
        private ulong? _frame_number = 0ul;
        private uint? _physical_pixel_size_microM;
        private ulong? _sensor_ID = 0ul;
        /// <summary>
        /// Storage for fields read from the wire that no ProtoMember here declares; protobuf-net
        /// fills it through GetExtensionObject below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// TwosComplement on an unsigned field means a plain varint, so small sizes take one or two
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? width
        {
            get { return _width; }
            set { _width = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? height
        {
            get { return _height; }
            set { _height = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"bytes_per_pixel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? bytes_per_pixel
        {
            get { return _bytes_per_pixel; }
            set { _bytes_per_pixel = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"width_step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? width_step
        {
            get { return _width_step; }
            set { _width_step = value; }
        }

        /// <summary>
        /// An enum value is written by its numeric value from the ProtoEnum attributes, not by its
        /// name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"image_format", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ImageDetails.Format? image_format
        {
            get { return _image_format; }
            set { _image_format = value; }
        }

        /// <summary>
        /// Field tags jump from 5 to 11, then 14 and 16; the skipped tags are not declared in this
        /// class, and any such field found in the input lands in extensionObject rather than being
        /// lost.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"frame_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong? frame_number
        {
            get { return _frame_number; }
            set { _frame_number = value; }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"physical_pixel_size_microM", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? physical_pixel_size_microM
        {
            get { return _physical_pixel_size_microM; }
            set { _physical_pixel_size_microM = value; }
        }

        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"sensor_ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong? sensor_ID
        {
            get { return _sensor_ID; }
            set { _sensor_ID = value; }
        }

        /// <summary>
        /// Explicit IExtensible implementation that protobuf-net calls while reading and writing;
        /// Extensible.GetExtensionObject creates the store on first use when createIfMissing is
        /// true and otherwise may hand back the current, possibly null, field.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// The numeric values are not in declaration order and leave gaps; each member's number is
        /// what goes on the wire, so new members need unused numbers and existing ones must keep
        /// the numbers they have.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"Format")]
        public enum Format
        {
            /// <summary>
            /// Zero is the value _image_format starts with, and the default any enum field takes
            /// when left unset.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"Invalid", Value = 0)]
            Invalid = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"RGB_8u", Value = 1)]
            RGB_8u = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"BGR_8u", Value = 11)]
            BGR_8u = 11,
            [global::ProtoBuf.ProtoEnum(Name = @"RGB_10u", Value = 100)]
            RGB_10u = 100,
            [global::ProtoBuf.ProtoEnum(Name = @"BGR_10u", Value = 101)]
            BGR_10u = 101,
            [global::ProtoBuf.ProtoEnum(Name = @"RGB_12u", Value = 102)]
            RGB_12u = 102,
            [global::ProtoBuf.ProtoEnum(Name = @"BGR_12u", Value = 24)]
            BGR_12u = 24,
            [global::ProtoBuf.ProtoEnum(Name = @"RGB_14u", Value = 103)]
            RGB_14u = 103,
            [global::ProtoBuf.ProtoEnum(Name = @"BGR_14u", Value = 104)]
            BGR_14u = 104,
            [global::ProtoBuf.ProtoEnum(Name = @"RGB_16u", Value = 105)]
            RGB_16u = 105,
            [global::ProtoBuf.ProtoEnum(Name = @"BGR_16u", Value = 106)]
            BGR_16u = 106,
            [global::ProtoBuf.ProtoEnum(Name = @"YCbCr444_8u", Value = 5)]
            YCbCr444_8u = 5,
            [global::ProtoBuf.ProtoEnum(Name = @"YCbCr422_8u", Value = 6)]
            YCbCr422_8u = 6,
            [global::ProtoBuf.ProtoEnum(Name = @"YCbCr422p_8u", Value = 7)]
            YCbCr422p_8u = 7,
            [global::ProtoBuf.ProtoEnum(Name = @"UYVY_8u", Value = 17)]
            UYVY_8u = 17,
            [global::ProtoBuf.ProtoEnum(Name = @"YUYV_10u", Value = 18)]
            YUYV_10u = 18,
            [global::ProtoBuf.ProtoEnum(Name = @"YCrCb422_8u", Value = 34)]
            YCrCb422_8u = 34,
            [global::ProtoBuf.ProtoEnum(Name = @"YCrCb422p_8u", Value = 35)]
            YCrCb422p_8u = 35,
            [global::ProtoBuf.ProtoEnum(Name = @"NV12_8u", Value = 200)]
            NV12_8u = 200,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_8u", Value = 2)]
            Gray_8u = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_10u", Value = 300)]
            Gray_10u = 300,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_12u", Value = 31)]
            Gray_12u = 31,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_14u", Value = 301)]
            Gray_14u = 301,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_16u", Value = 3)]
            Gray_16u = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_32u", Value = 302)]
            Gray_32u = 302,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_64u", Value = 303)]
            Gray_64u = 303,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_8s", Value = 304)]
            Gray_8s = 304,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_10s", Value = 305)]
            Gray_10s = 305,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_12s", Value = 306)]
            Gray_12s = 306,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_14s", Value = 307)]
            Gray_14s = 307,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_16s", Value = 10)]
            Gray_16s = 10,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_32s", Value = 16)]
            Gray_32s = 16,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_64s", Value = 308)]
            Gray_64s = 308,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_16f", Value = 4)]
            Gray_16f = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_32f", Value = 13)]
            Gray_32f = 13,
            [global::ProtoBuf.ProtoEnum(Name = @"Gray_64f", Value = 25)]
            Gray_64f = 25,
            [global::ProtoBuf.ProtoEnum(Name = @"CompressedJPEG", Value = 8)]
            CompressedJPEG = 8,
            [global::ProtoBuf.ProtoEnum(Name = @"CompressedPNG", Value = 9)]
            CompressedPNG = 9,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerRGGB_8u", Value = 27)]
            BayerRGGB_8u = 27,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerGBRG_8u", Value = 33)]
            BayerGBRG_8u = 33,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerGRBG_8u", Value = 26)]
            BayerGRBG_8u = 26,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerBGGR_8u", Value = 12)]
            BayerBGGR_8u = 12,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerRGGB_10u", Value = 28)]
            BayerRGGB_10u = 28,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerGBRG_10u", Value = 500)]
            BayerGBRG_10u = 500,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerGRBG_10u", Value = 19)]
            BayerGRBG_10u = 19,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerBGGR_10u", Value = 501)]
            BayerBGGR_10u = 501,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerRGGB_12u", Value = 29)]
            BayerRGGB_12u = 29,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerGBRG_12u", Value = 32)]
            BayerGBRG_12u = 32,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerGRBG_12u", Value = 30)]
            BayerGRBG_12u = 30,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerBGGR_12u", Value = 502)]
            BayerBGGR_12u = 502,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerRGGB_14u", Value = 503)]
            BayerRGGB_14u = 503,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerGBRG_14u", Value = 504)]
            BayerGBRG_14u = 504,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerGRBG_14u", Value = 505)]
            BayerGRBG_14u = 505,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerBGGR_14u", Value = 506)]
            BayerBGGR_14u = 506,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerRGGB_16u", Value = 507)]
            BayerRGGB_16u = 507,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerGBRG_16u", Value = 508)]
            BayerGBRG_16u = 508,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerGRBG_16u", Value = 509)]
            BayerGRBG_16u = 509,
            [global::ProtoBuf.ProtoEnum(Name = @"BayerBGGR_16u", Value = 510)]
            BayerBGGR_16u = 510,
            [global::ProtoBuf.ProtoEnum(Name = @"RGBIr_10u", Value = 20)]
            RGBIr_10u = 20,
            [global::ProtoBuf.ProtoEnum(Name = @"SensorRaw_8u", Value = 36)]
            SensorRaw_8u = 36,
            [global::ProtoBuf.ProtoEnum(Name = @"SensorRaw_10u", Value = 37)]
            SensorRaw_10u = 37,
            [global::ProtoBuf.ProtoEnum(Name = @"SensorRaw_12u", Value = 38)]
            SensorRaw_12u = 38,
            [global::ProtoBuf.ProtoEnum(Name = @"SensorRaw_14u", Value = 40)]
            SensorRaw_14u = 40,
            [global::ProtoBuf.ProtoEnum(Name = @"SensorRaw_16u", Value = 39)]
            SensorRaw_16u = 39,
            [global::ProtoBuf.ProtoEnum(Name = @"XYZ_16f", Value = 21)]
            XYZ_16f = 21,
            [global::ProtoBuf.ProtoEnum(Name = @"XYZ_32f", Value = 14)]
            XYZ_32f = 14,
            [global::ProtoBuf.ProtoEnum(Name = @"XYZ_64f", Value = 15)]
            XYZ_64f = 15,
            [global::ProtoBuf.ProtoEnum(Name = @"Elevation_32f", Value = 22)]
            Elevation_32f = 22,
            [global::ProtoBuf.ProtoEnum(Name = @"Elevation_64f", Value = 23)]
            Elevation_64f = 23,
            /// <summary>
            /// Largest value listed in the enum; every other member is below it.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"Maximum", Value = 700)]
            Maximum = 700,
        }

    }

    /// <summary>
    /// One image entry, combining its representations, its ImageDetails and a path.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoImageObjectInfo")]
    public class ProtoImageObjectInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so representations is never null; callers and the
        /// deserializer add to this same list instead of replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoValueType> _representations = new global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoValueType>();
        private ImageDetails _image_attributes;
        private string _path;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// A repeated field with no setter: protobuf-net appends each decoded element to the
        /// existing list, and an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"representations", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoValueType> representations
        {
            get { return _representations; }
        }

        /// <summary>
        /// Stays null unless assigned or present in the input; when null the sub-message is not
        /// written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"image_attributes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ImageDetails image_attributes
        {
            get { return _image_attributes; }
            set { _image_attributes = value; }
        }

        /// <summary>
        /// Left null when unset; a null string is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"path", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Same unknown-field store as in ImageDetails, kept separately for this message.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
