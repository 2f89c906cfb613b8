/*
 * Lists the prescription types carried in protobuf messages. PT_FIXED_RATE holds 0, so it is also
 * the C# default for any unset field of this type.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata
{
    [global::ProtoBuf.ProtoContract(Name = @"EPrescriptionType")]
    public enum EPrescriptionType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"PT_FIXED_RATE", Value = 0)]
        PT_FIXED_RATE = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"PT_SHAPE_FILE", Value = 1)]
        PT_SHAPE_FILE = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"PT_ISO_GRID", Value = 2)]
        PT_ISO_GRID = 2,
    }
}
