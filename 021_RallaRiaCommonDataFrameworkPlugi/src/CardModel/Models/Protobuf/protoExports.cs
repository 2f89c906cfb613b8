/*
 * Declares protobuf-net enums with their wire numbers set by ProtoEnum Value. This
 * ECompressionType stops at CT_LZ4_BLOCK, while the common namespace's version also has values 4
 * and 5.
 */
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf
{
    #region Enums

    [global::ProtoBuf.ProtoContract(Name = @"ECompressionType")]
    public enum ECompressionType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"CT_UNKNOWN", Value = 0)]
        CT_UNKNOWN = 0,
        [global::ProtoBuf.ProtoEnum(Name = @"CT_ZLIB", Value = 1)]
        CT_ZLIB = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"CT_LZ4_FRAME", Value = 2)]
        CT_LZ4_FRAME = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"CT_LZ4_BLOCK", Value = 3)]
        CT_LZ4_BLOCK = 3
    }

    /// <summary>
    /// Numbering starts at 1, so default(EEnumeration) is 0, which names no member.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EEnumeration")]
    public enum EEnumeration
    {

        [global::ProtoBuf.ProtoEnum(Name = @"FIRST_VALUE", Value = 1)]
        FIRST_VALUE = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"SECOND_VALUE", Value = 2)]
        SECOND_VALUE = 2
    }
    #endregion
}
