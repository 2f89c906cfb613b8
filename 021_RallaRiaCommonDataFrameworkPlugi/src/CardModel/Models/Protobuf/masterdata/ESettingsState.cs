/*
 * Two protobuf-mapped states, Active at 1 and Archived at 2. No member holds 0, so
 * default(ESettingsState) matches neither name.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata
{
    [global::ProtoBuf.ProtoContract(Name = @"ESettingsState")]
    public enum ESettingsState
    {

        [global::ProtoBuf.ProtoEnum(Name = @"Active", Value = 1)]
        Active = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"Archived", Value = 2)]
        Archived = 2,
    }
}
