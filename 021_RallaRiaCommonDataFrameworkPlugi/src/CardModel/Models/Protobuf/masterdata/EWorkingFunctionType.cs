/*
 * Names the working function types that protobuf-net writes and reads as integers, from
 * WF_UNDEFINED at 0 up to 21. The C# values match the ProtoEnum values one to one, so renumbering
 * a member changes what already stored messages decode to. Renaming only the C# identifier leaves
 * the wire format as it is, because each ProtoEnum Name is given explicitly.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata
{
    [global::ProtoBuf.ProtoContract(Name = @"EWorkingFunctionType")]
    public enum EWorkingFunctionType
    {

        /// <summary>
        /// WF_UNDEFINED at 0 is what an enum field of this type holds when nothing is assigned.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"WF_UNDEFINED", Value = 0)]
        WF_UNDEFINED = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_FERTILIZING", Value = 1)]
        WF_FERTILIZING = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_PLANTING", Value = 2)]
        WF_PLANTING = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_CROP_PROTECTION", Value = 3)]
        WF_CROP_PROTECTION = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_TILLAGE", Value = 4)]
        WF_TILLAGE = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_BALING", Value = 5)]
        WF_BALING = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_MOWING", Value = 6)]
        WF_MOWING = 6,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_WRAPPING", Value = 7)]
        WF_WRAPPING = 7,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_HARVESTING", Value = 8)]
        WF_HARVESTING = 8,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_FORAGE_HARVESTING", Value = 9)]
        WF_FORAGE_HARVESTING = 9,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_TRANSPORT", Value = 10)]
        WF_TRANSPORT = 10,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_SWATHING", Value = 11)]
        WF_SWATHING = 11,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_DATA_COLLECTION", Value = 12)]
        WF_DATA_COLLECTION = 12,

        /// <summary>
        /// The numbers jump from 12 to 14 here and 13 names no member, so code must not assume the
        /// members run without gaps or that their count equals the highest value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"WF_VISUAL_SENSING", Value = 14)]
        WF_VISUAL_SENSING = 14,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_OTHER", Value = 15)]
        WF_OTHER = 15,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_SURFACE_WATER_MANAGEMENT", Value = 16)]
        WF_SURFACE_WATER_MANAGEMENT = 16,

        /// <summary>
        /// The construction members take 17 to 21 in a row, after WF_SURFACE_WATER_MANAGEMENT at
        /// 16.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"WF_CONSTRUCTION_MILLING", Value = 17)]
        WF_CONSTRUCTION_MILLING = 17,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_CONSTRUCTION_PAVING", Value = 18)]
        WF_CONSTRUCTION_PAVING = 18,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_CONSTRUCTION_COMPACTING", Value = 19)]
        WF_CONSTRUCTION_COMPACTING = 19,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_CONSTRUCTION_CRUSHING", Value = 20)]
        WF_CONSTRUCTION_CRUSHING = 20,

        [global::ProtoBuf.ProtoEnum(Name = @"WF_CONSTRUCTION_STABILIZING_RECYCLING", Value = 21)]
        WF_CONSTRUCTION_STABILIZING_RECYCLING = 21,
    }
}
