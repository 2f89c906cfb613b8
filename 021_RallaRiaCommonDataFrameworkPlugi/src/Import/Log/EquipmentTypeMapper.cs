/*
 * Converts a nullable protobuf session equipment enum into the object model's nullable
 * EquipmentType through one stateless method, Map, so there is no shared state and no required
 * call order. A null input yields null, and a recognized protobuf value yields its paired model
 * value through a switch. Any value without a matching case, such as an unnamed integer cast to
 * the enum, falls through to OtherEquipmentType. Several pairs are not name-for-name, so seeders,
 * planters, spreaders and some heads land on model members whose names differ from the protobuf
 * ones.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    /// <summary>
    /// Mapper for equipment type
    /// </summary>
    public class EquipmentTypeMapper : IEquipmentTypeMapper
    {
        /// <summary>
        /// Map to equipment type
        /// </summary>
        public EquipmentType? Map(EEquipmentType? protoEEquipmentType)
        {
            // Null stays null rather than becoming OtherEquipmentType, so callers can tell an
            // absent field from an unrecognized one; for example, Map(null) returns null while
            // Map(ET_OTHER) returns OtherEquipmentType.
            if (!protoEEquipmentType.HasValue)
            {
                return null;
            }

            if (protoEEquipmentType.HasValue)
            {
                // Reading Value is only valid when HasValue is true, which the early return above
                // guarantees. Each case returns immediately, so no case falls through to the next.
                switch (protoEEquipmentType.Value)
                {
                    // The order of cases does not affect matching, because C# switch labels must
                    // be distinct constants. A duplicated label would fail to compile rather than
                    // shadow an earlier case.
                    case EEquipmentType.ET_AIRCART:
                        return EquipmentType.Aircart;
                    // ET_SEEDER maps to BroadcastSeeder, while ET_PLANTER further down maps to
                    // ToolbarSeeder, so the two seeding inputs yield different model members.
                    case EEquipmentType.ET_SEEDER:
                        return EquipmentType.BroadcastSeeder;
                    // Most protobuf values ending in _HEAD map onto CombineHeadType members. The
                    // exception is ET_COTTON_ROW_UNITS_HEAD, which instead maps to
                    // CropHarvestingTypeCottonRowUnits.
                    case EEquipmentType.ET_ADVANCED_DRAPER_HEAD:
                        return EquipmentType.CombineHeadTypeAdvancedDraper;
                    case EEquipmentType.ET_ARTICULATED_TRACTOR:
                        return EquipmentType.ArticulatedWheelTractor;
                    case EEquipmentType.ET_BALER:
                        return EquipmentType.Baler;
                    case EEquipmentType.ET_BELT_PICKUP_HEAD:
                        return EquipmentType.CombineHeadTypeBeltPickup;
                    case EEquipmentType.ET_BOOM:
                        return EquipmentType.Boom;
                    case EEquipmentType.ET_CHOPPING_CORN_HEAD:
                        return EquipmentType.CombineHeadTypeChoppingCorn;
                    case EEquipmentType.ET_COMBINE:
                        return EquipmentType.Combine;
                    case EEquipmentType.ET_CORN_HEAD:
                        return EquipmentType.CombineHeadTypeCorn;
                    case EEquipmentType.ET_COTTON_HARVESTER:
                        return EquipmentType.CottonHarvester;
                    case EEquipmentType.ET_COTTON_PICKER:
                        return EquipmentType.CottonPicker;
                    case EEquipmentType.ET_COTTON_ROW_UNITS_HEAD:
                        return EquipmentType.CropHarvestingTypeCottonRowUnits;
                    case EEquipmentType.ET_COTTON_STRIPPER:
                        return EquipmentType.CottonStripper;
                    case EEquipmentType.ET_DIRECTCUT_HEAD:
                        return EquipmentType.CombineHeadTypeDirectCut;
                    case EEquipmentType.ET_DRAPER_HEAD:
                        return EquipmentType.CombineHeadTypeDraper;
                    case EEquipmentType.ET_FLEXIBLE_DRAPER_HEAD:
                        return EquipmentType.CombineHeadTypeFlexibleDraper;
                    case EEquipmentType.ET_FLEX_PLATFORM_HEAD:
                        return EquipmentType.CombineHeadTypeFlexPlatform;
                    case EEquipmentType.ET_FOLDING_CORN_HEAD:
                        return EquipmentType.CombineHeadTypeFoldingCorn;
                    case EEquipmentType.ET_FORAGE_HARVESTER:
                        return EquipmentType.ForageHarvester;
                    case EEquipmentType.ET_GRAIN_CART:
                        return EquipmentType.GrainCart;
                    case EEquipmentType.ET_GRAIN_DRILL:
                        return EquipmentType.GrainDrill;
                    case EEquipmentType.ET_HYDRAFLEX_PLATFORM_HEAD:
                        return EquipmentType.CombineHeadTypeHydraflexPlatform;
                    case EEquipmentType.ET_LIQUID_FERT_TOOL:
                        return EquipmentType.LiquidFertTool;
                    case EEquipmentType.ET_NH3_TOOL:
                        return EquipmentType.Nh3Tool;
                    // An explicit ET_OTHER gives the same result as the fallback after the switch,
                    // so once mapped, the two cannot be told apart.
                    case EEquipmentType.ET_OTHER:
                        return EquipmentType.OtherEquipmentType;
                    case EEquipmentType.ET_PICKUP_HEAD:
                        return EquipmentType.CombineHeadTypePickup;
                    case EEquipmentType.ET_PLANTER:
                        return EquipmentType.ToolbarSeeder;
                    case EEquipmentType.ET_RIGID_PLATFORM_HEAD:
                        return EquipmentType.CombineHeadTypeRigidPlatform;
                    case EEquipmentType.ET_ROTARY_HEAD:
                        return EquipmentType.CombineHeadTypeRotary;
                    case EEquipmentType.ET_ROTARY_DITCHER:
                        return EquipmentType.RotaryDitcher;
                    case EEquipmentType.ET_ROW_CROP_HEAD:
                        return EquipmentType.CombineHeadTypeRowCrop;
                    case EEquipmentType.ET_ROW_CROP_TRACTOR:
                        return EquipmentType.RowCropTractor;
                    case EEquipmentType.ET_ROW_DEPENDENT_HEAD:
                        return EquipmentType.CombineHeadTypeRowDependent;
                    case EEquipmentType.ET_ROW_INDEPENDENT_HEAD:
                        return EquipmentType.CombineHeadTypeRowIndependent;
                    case EEquipmentType.ET_SCRAPER:
                        return EquipmentType.Scraper;
                    case EEquipmentType.ET_SLURRY_TANKER:
                        return EquipmentType.SlurryTanker;
                    case EEquipmentType.ET_SPRAYER:
                        return EquipmentType.Sprayer;
                    // ET_SPREADER maps to the general FertTool rather than to a spreader-named
                    // member. It sits alongside LiquidFertTool and Nh3Tool, which serve the other
                    // fertilizer inputs.
                    case EEquipmentType.ET_SPREADER:
                        return EquipmentType.FertTool;
                    case EEquipmentType.ET_SUGARCANE_HARVESTER:
                        return EquipmentType.SugarcaneHarvester;
                    case EEquipmentType.ET_TILLAGE:
                        return EquipmentType.Tillage;
                    case EEquipmentType.ET_TRACK_TRACTOR:
                        return EquipmentType.TrackTractor;
                    // ET_TRACK_TRACTOR and ET_TRACK_TRACTOR_4WD stay distinct, mapping to
                    // TrackTractor and TrackTractor4WD respectively.
                    case EEquipmentType.ET_TRACK_TRACTOR_4WD:
                        return EquipmentType.TrackTractor4WD;
                    case EEquipmentType.ET_TRACTOR:
                        return EquipmentType.Tractor;
                    case EEquipmentType.ET_TRUCK:
                        return EquipmentType.Truck;
                    // The two undefined protobuf values keep their own model members instead of
                    // collapsing into OtherEquipmentType. An undefined input therefore remains
                    // distinguishable from an unknown one.
                    case EEquipmentType.ET_UNDEFINED_EQUIPMENT:
                        return EquipmentType.UndefinedEquipment;
                    case EEquipmentType.ET_UNDEFINED_VEHICLE_TYPE:
                        return EquipmentType.UndefinedVehicleType;
                    case EEquipmentType.ET_UTILITY_VEHICLE:
                        return EquipmentType.UtilityVehicle;
                    case EEquipmentType.ET_WINDROWER:
                        return EquipmentType.Windrower;
                    // If a protobuf member is added without a case here, it does not raise an
                    // error. It quietly returns OtherEquipmentType through the fallback below.
                    case EEquipmentType.ET_WOODCHOPPER_HEAD:
                        return EquipmentType.CombineHeadTypeWoodchopper;
                }
            }

            // jibberish means we default to Other Equipment Type
            return EquipmentType.OtherEquipmentType;
        }
    }
}
