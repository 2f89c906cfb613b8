/*
 * Declares the session namespace's enumerations as protobuf-net contracts for blob kinds,
 * connection positions and types, epoch reasons, device states and types, differential kinds,
 * documentation modes, equipment types, file fix kinds and frame types. These are plain value sets
 * with no methods, shared state or call order. ProtoContract and ProtoEnum attributes give each
 * type and member its contract name and integer, and every ProtoEnum Value equals the member's C#
 * constant. Each enum uses its own member prefix, and only EDeviceType and EDifferentialType share
 * one (DT_), with no member name repeated. Six of the eleven enums reserve 0 for an undefined or
 * unknown member; BlobType_E, EDataEpochReason, EDeviceState, EDeviceType and EEquipmentType do
 * not.
 */
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.ObjectModel.RasterToolkit;
using RallaRia.CommonDataFramework.ObjectModel.StorageContainer;
using RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session
{
    /// <summary>
    /// Starts at 1 with no member for 0, so default(BlobType_E) and a never-assigned field hold 0,
    /// which is neither COMPRESSED nor UN_COMPRESSED; Enum.IsDefined returns false for it, and a
    /// switch over the two members falls through to its default branch.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BlobType_E")]
	public enum BlobType_E
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"COMPRESSED", Value = 1)]
	    COMPRESSED = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"UN_COMPRESSED", Value = 2)]
	    UN_COMPRESSED = 2
	}
    
    /// <summary>
    /// CP_UNDEFINED at 0 is the default, with front and rear at 1 and 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EConnectionPosition")]
	public enum EConnectionPosition
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"CP_UNDEFINED", Value = 0)]
	    CP_UNDEFINED = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"CP_FRONT", Value = 1)]
	    CP_FRONT = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"CP_REAR", Value = 2)]
	    CP_REAR = 2
	}
    
    /// <summary>
    /// Values run 0 to 9 without gaps, with CT_UNDEFINED at 0. CT_THREE_POINT_HITCH_MOUNTED_FRONT
    /// is 9, not beside the other three-point hitch kinds at 2 and 3, so a range check such as 2 to
    /// 3 misses it and the three values have to be listed separately.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EConnectionType")]
	public enum EConnectionType
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"CT_UNDEFINED", Value = 0)]
	    CT_UNDEFINED = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"CT_TRACTOR_DRAWBAR", Value = 1)]
	    CT_TRACTOR_DRAWBAR = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"CT_THREE_POINT_HITCH_SEMI_MOUNTED", Value = 2)]
	    CT_THREE_POINT_HITCH_SEMI_MOUNTED = 2,
	    [global::ProtoBuf.ProtoEnum(Name = @"CT_THREE_POINT_HITCH_MOUNTED", Value = 3)]
	    CT_THREE_POINT_HITCH_MOUNTED = 3,
	    [global::ProtoBuf.ProtoEnum(Name = @"CT_HITCH_HOOK", Value = 4)]
	    CT_HITCH_HOOK = 4,
	    [global::ProtoBuf.ProtoEnum(Name = @"CT_CLEVIS_COUPLING", Value = 5)]
	    CT_CLEVIS_COUPLING = 5,
	    [global::ProtoBuf.ProtoEnum(Name = @"CT_PITON_TYPE_COUPLING", Value = 6)]
	    CT_PITON_TYPE_COUPLING = 6,
	    [global::ProtoBuf.ProtoEnum(Name = @"CT_CUNA_HITCH", Value = 7)]
	    CT_CUNA_HITCH = 7,
	    [global::ProtoBuf.ProtoEnum(Name = @"CT_BALL_HITCH", Value = 8)]
	    CT_BALL_HITCH = 8,
	    [global::ProtoBuf.ProtoEnum(Name = @"CT_THREE_POINT_HITCH_MOUNTED_FRONT", Value = 9)]
	    CT_THREE_POINT_HITCH_MOUNTED_FRONT = 9
	}
    
    /// <summary>
    /// DER_NEW_LOCATION is 0, so an unassigned reason reads as a new location rather than as
    /// undefined; DER_INTERPOLATED_FOR_WORKSTATE_CHANGE is 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EDataEpochReason")]
	public enum EDataEpochReason
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"DER_NEW_LOCATION", Value = 0)]
	    DER_NEW_LOCATION = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"DER_INTERPOLATED_FOR_WORKSTATE_CHANGE", Value = 1)]
	    DER_INTERPOLATED_FOR_WORKSTATE_CHANGE = 1
	}
    
    /// <summary>
    /// DS_REAL at 0 is the default, so a state that is never set reads as DS_REAL; DS_CACHED and
    /// DS_VIRTUAL are 1 and 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EDeviceState")]
	public enum EDeviceState
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"DS_REAL", Value = 0)]
	    DS_REAL = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"DS_CACHED", Value = 1)]
	    DS_CACHED = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"DS_VIRTUAL", Value = 2)]
	    DS_VIRTUAL = 2
	}
    
    /// <summary>
    /// DT_FRAME is 0 and so the default, and DT_WORKING_FUNCTION is 1. EDifferentialType uses the
    /// same DT_ prefix, but C# scopes each member to its enum and no member name repeats, e.g.
    /// DT_FRAME here against DT_UNDEFINED there.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EDeviceType")]
	public enum EDeviceType
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_FRAME", Value = 0)]
	    DT_FRAME = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_WORKING_FUNCTION", Value = 1)]
	    DT_WORKING_FUNCTION = 1
	}
    
    /// <summary>
    /// Values run 0 to 12 without gaps. DT_UNDEFINED (0) and DT_UNKNOWN_DIFFERENTIAL (11) are
    /// separate members, so a test for one does not match the other, and 0 is what an unassigned
    /// field holds.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EDifferentialType")]
	public enum EDifferentialType
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_UNDEFINED", Value = 0)]
	    DT_UNDEFINED = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_NO_DIFFERENTIAL", Value = 1)]
	    DT_NO_DIFFERENTIAL = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_NONJD_DIFFERENTIAL", Value = 2)]
	    DT_NONJD_DIFFERENTIAL = 2,
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_JD_DIFFERENTIAL", Value = 3)]
	    DT_JD_DIFFERENTIAL = 3,
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_WAAS_EGNOS", Value = 4)]
	    DT_WAAS_EGNOS = 4,
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_SF1", Value = 5)]
	    DT_SF1 = 5,
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_SF2", Value = 6)]
	    DT_SF2 = 6,
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_RTK_X", Value = 7)]
	    DT_RTK_X = 7,
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_RTK", Value = 8)]
	    DT_RTK = 8,
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_SF3", Value = 9)]
	    DT_SF3 = 9,
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_SF_RTK", Value = 10)]
	    DT_SF_RTK = 10,
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_UNKNOWN_DIFFERENTIAL", Value = 11)]
	    DT_UNKNOWN_DIFFERENTIAL = 11,
	    [global::ProtoBuf.ProtoEnum(Name = @"DT_DIGITIZED", Value = 12)]
	    DT_DIGITIZED = 12
	}
    
    /// <summary>
    /// DM_UNKNOWN at 0 is the default, with DM_RALLARIA at 1 and DM_ISO_TASK at 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EDocumentationMode")]
	public enum EDocumentationMode
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"DM_UNKNOWN", Value = 0)]
	    DM_UNKNOWN = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"DM_RALLARIA", Value = 1)]
	    DM_RALLARIA = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"DM_ISO_TASK", Value = 2)]
	    DM_ISO_TASK = 2
	}
    
    /// <summary>
    /// Values run 0 to 56 without gaps. The undefined members are not at 0:
    /// ET_UNDEFINED_VEHICLE_TYPE is 4 and ET_UNDEFINED_EQUIPMENT is 5, while 0 is
    /// ET_ROW_CROP_TRACTOR, so an unassigned field reads as a row crop tractor. Numeric ranges do
    /// not follow categories, e.g. ET_TRACTOR is 6 after the tractor kinds at 0 to 3, head kinds
    /// run 32 to 49 with ET_SUGARCANE_HARVESTER_HEAD apart at 54, and construction kinds sit at 50
    /// to 52, 55 and 56, so a category check needs explicit member lists.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EEquipmentType")]
	public enum EEquipmentType
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_ROW_CROP_TRACTOR", Value = 0)]
	    ET_ROW_CROP_TRACTOR = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_TRACK_TRACTOR", Value = 1)]
	    ET_TRACK_TRACTOR = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_ARTICULATED_TRACTOR", Value = 2)]
	    ET_ARTICULATED_TRACTOR = 2,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_TRACK_TRACTOR_4WD", Value = 3)]
	    ET_TRACK_TRACTOR_4WD = 3,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_UNDEFINED_VEHICLE_TYPE", Value = 4)]
	    ET_UNDEFINED_VEHICLE_TYPE = 4,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_UNDEFINED_EQUIPMENT", Value = 5)]
	    ET_UNDEFINED_EQUIPMENT = 5,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_TRACTOR", Value = 6)]
	    ET_TRACTOR = 6,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_COMBINE", Value = 7)]
	    ET_COMBINE = 7,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_SPRAYER", Value = 8)]
	    ET_SPRAYER = 8,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_SPREADER", Value = 9)]
	    ET_SPREADER = 9,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_SEEDER", Value = 10)]
	    ET_SEEDER = 10,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_OTHER", Value = 11)]
	    ET_OTHER = 11,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_PLANTER", Value = 12)]
	    ET_PLANTER = 12,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_SLURRY_TANKER", Value = 13)]
	    ET_SLURRY_TANKER = 13,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_TILLAGE", Value = 14)]
	    ET_TILLAGE = 14,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_FORAGE_HARVESTER", Value = 15)]
	    ET_FORAGE_HARVESTER = 15,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_BALER", Value = 16)]
	    ET_BALER = 16,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_COTTON_HARVESTER", Value = 17)]
	    ET_COTTON_HARVESTER = 17,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_UTILITY_VEHICLE", Value = 18)]
	    ET_UTILITY_VEHICLE = 18,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_TRUCK", Value = 19)]
	    ET_TRUCK = 19,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_SUGARCANE_HARVESTER", Value = 20)]
	    ET_SUGARCANE_HARVESTER = 20,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_WINDROWER", Value = 21)]
	    ET_WINDROWER = 21,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_COTTON_STRIPPER", Value = 22)]
	    ET_COTTON_STRIPPER = 22,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_COTTON_PICKER", Value = 23)]
	    ET_COTTON_PICKER = 23,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_AIRCART", Value = 24)]
	    ET_AIRCART = 24,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_BOOM", Value = 25)]
	    ET_BOOM = 25,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_GRAIN_DRILL", Value = 26)]
	    ET_GRAIN_DRILL = 26,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_GRAIN_CART", Value = 27)]
	    ET_GRAIN_CART = 27,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_LIQUID_FERT_TOOL", Value = 28)]
	    ET_LIQUID_FERT_TOOL = 28,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_NH3_TOOL", Value = 29)]
	    ET_NH3_TOOL = 29,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_ROTARY_DITCHER", Value = 30)]
	    ET_ROTARY_DITCHER = 30,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_SCRAPER", Value = 31)]
	    ET_SCRAPER = 31,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_BELT_PICKUP_HEAD", Value = 32)]
	    ET_BELT_PICKUP_HEAD = 32,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_CORN_HEAD", Value = 33)]
	    ET_CORN_HEAD = 33,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_CHOPPING_CORN_HEAD", Value = 34)]
	    ET_CHOPPING_CORN_HEAD = 34,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_FOLDING_CORN_HEAD", Value = 35)]
	    ET_FOLDING_CORN_HEAD = 35,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_DIRECTCUT_HEAD", Value = 36)]
	    ET_DIRECTCUT_HEAD = 36,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_DRAPER_HEAD", Value = 37)]
	    ET_DRAPER_HEAD = 37,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_FLEXIBLE_DRAPER_HEAD", Value = 38)]
	    ET_FLEXIBLE_DRAPER_HEAD = 38,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_ADVANCED_DRAPER_HEAD", Value = 39)]
	    ET_ADVANCED_DRAPER_HEAD = 39,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_PICKUP_HEAD", Value = 40)]
	    ET_PICKUP_HEAD = 40,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_RIGID_PLATFORM_HEAD", Value = 41)]
	    ET_RIGID_PLATFORM_HEAD = 41,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_FLEX_PLATFORM_HEAD", Value = 42)]
	    ET_FLEX_PLATFORM_HEAD = 42,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_HYDRAFLEX_PLATFORM_HEAD", Value = 43)]
	    ET_HYDRAFLEX_PLATFORM_HEAD = 43,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_ROTARY_HEAD", Value = 44)]
	    ET_ROTARY_HEAD = 44,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_ROW_CROP_HEAD", Value = 45)]
	    ET_ROW_CROP_HEAD = 45,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_ROW_DEPENDENT_HEAD", Value = 46)]
	    ET_ROW_DEPENDENT_HEAD = 46,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_ROW_INDEPENDENT_HEAD", Value = 47)]
	    ET_ROW_INDEPENDENT_HEAD = 47,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_COTTON_ROW_UNITS_HEAD", Value = 48)]
	    ET_COTTON_ROW_UNITS_HEAD = 48,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_WOODCHOPPER_HEAD", Value = 49)]
	    ET_WOODCHOPPER_HEAD = 49,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_CONSTRUCTION_MILLING_MACHINE", Value = 50)]
	    ET_CONSTRUCTION_MILLING_MACHINE = 50,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_CONSTRUCTION_PAVER", Value = 51)]
	    ET_CONSTRUCTION_PAVER = 51,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_CONSTRUCTION_ROLLER", Value = 52)]
	    ET_CONSTRUCTION_ROLLER = 52,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_STEAMER", Value = 53)]
	    ET_STEAMER = 53,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_SUGARCANE_HARVESTER_HEAD", Value = 54)]
	    ET_SUGARCANE_HARVESTER_HEAD = 54,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_CONSTRUCTION_CRUSHER", Value = 55)]
	    ET_CONSTRUCTION_CRUSHER = 55,
	    [global::ProtoBuf.ProtoEnum(Name = @"ET_CONSTRUCTION_STABILIZER_RECYCLER", Value = 56)]
	    ET_CONSTRUCTION_STABILIZER_RECYCLER = 56
	}
    
    /// <summary>
    /// FF_UNKNOWN at 0 is the default, and the fix kinds take 1 to 7 without gaps, so any value
    /// from 1 to 7 names exactly one kind.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EFileFixType")]
	public enum EFileFixType
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"FF_UNKNOWN", Value = 0)]
	    FF_UNKNOWN = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"FF_STREAM_TIMESTAMPS", Value = 1)]
	    FF_STREAM_TIMESTAMPS = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"FF_LATENCY_WORKING_DATA", Value = 2)]
	    FF_LATENCY_WORKING_DATA = 2,
	    [global::ProtoBuf.ProtoEnum(Name = @"FF_UNKNOWN_CROP_INPUT_ID", Value = 3)]
	    FF_UNKNOWN_CROP_INPUT_ID = 3,
	    [global::ProtoBuf.ProtoEnum(Name = @"FF_INVALID_ROW_ASSIGNMENTS", Value = 4)]
	    FF_INVALID_ROW_ASSIGNMENTS = 4,
	    [global::ProtoBuf.ProtoEnum(Name = @"FF_SPRAY_PRESSURE_STREAM_ALL_ZERO", Value = 5)]
	    FF_SPRAY_PRESSURE_STREAM_ALL_ZERO = 5,
	    [global::ProtoBuf.ProtoEnum(Name = @"FF_FURROW_VISION_MISSING_DATA", Value = 6)]
	    FF_FURROW_VISION_MISSING_DATA = 6,
	    [global::ProtoBuf.ProtoEnum(Name = @"FF_PRODUCT_MIX_MISSING_CARRIER", Value = 7)]
	    FF_PRODUCT_MIX_MISSING_CARRIER = 7
	}
    
    /// <summary>
    /// FT_UNDEFINED at 0 is the default, with FT_MACHINE at 1 and FT_IMPLEMENT at 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EFrameType")]
	public enum EFrameType
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"FT_UNDEFINED", Value = 0)]
	    FT_UNDEFINED = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"FT_MACHINE", Value = 1)]
	    FT_MACHINE = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"FT_IMPLEMENT", Value = 2)]
	    FT_IMPLEMENT = 2
	}
}
