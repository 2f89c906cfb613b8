/*
 * Translates between the program's EquipmentType enum and ADAPT representation-system enumerated
 * values, in both directions. Map(EquipmentType) picks a defined-type enumeration instance through
 * a switch and wraps its model enum member in a new EnumeratedValue. Map(EnumeratedValue) reads
 * the Code from such a value and compares it, in order, with the codes of the same instances,
 * returning the first match. The two directions are not inverses: several members share one ADAPT
 * code and many fall back to dtiOther, so exporting and then importing can give a different
 * member; for example, Spreader2 comes back as Other.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RepresentationSystem = AgGateway.ADAPT.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// The class has no fields, so both Map overloads depend only on their argument and one
    /// instance can serve any number of calls.
    /// </summary>
    public class EquipmentTypeMapper : IEquipmentTypeMapper
    {
        /// <summary>
        /// Export direction. Each call builds a new EnumeratedValue whose Value is the model enum
        /// member that ToModelEnumMember returns for the chosen defined-type instance. Every path
        /// returns an object, so this overload never returns null, and any input outside the listed
        /// members ends in the default branch.
        /// </summary>
        public EnumeratedValue Map(EquipmentType equipmentType)
        {
            // Each case returns directly, so no branch falls into another, apart from the stacked
            // labels of the dtiOther group further down.
            switch (equipmentType)
            {
                case EquipmentType.Draper:
                    // Draper and Draper2 both export as dtiDraper. On import that code yields
                    // Draper, because its check comes before the Draper2 check.
                    return new EnumeratedValue {Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiDraper.ToModelEnumMember()};
                case EquipmentType.AirCart:
                    return new EnumeratedValue {Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiAirCart.ToModelEnumMember()};
                case EquipmentType.Baler:
                    return new EnumeratedValue {Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiBaler.ToModelEnumMember() };
                case EquipmentType.BeltPickup:
                    return new EnumeratedValue {Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiBeltPickup.ToModelEnumMember()};
                case EquipmentType.Boom:
                    return new EnumeratedValue {Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiBoom.ToModelEnumMember()};
                case EquipmentType.ChoppingCornHead:
                    return new EnumeratedValue {Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiChoppingCornHead.ToModelEnumMember()};
                case EquipmentType.CornHead:
                    return new EnumeratedValue {Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCornHead.ToModelEnumMember()};
                case EquipmentType.Sprayer:
                    return new EnumeratedValue {Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiSprayer.ToModelEnumMember()};
                case EquipmentType.Spreader:
                    // Spreader goes to the dry-spreader instance, while Spreader2 sits in the
                    // dtiOther group, so the two spreader members end up with different codes.
                    return new EnumeratedValue {Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiDrySpreader.ToModelEnumMember()};
                case EquipmentType.Seeder:
                    return new EnumeratedValue {Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiSeeder.ToModelEnumMember()};
                case EquipmentType.ImplementPlanter:
                    return new EnumeratedValue {Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiImpPlanter.ToModelEnumMember()};
                case EquipmentType.ToolBarTillage:
                    return new EnumeratedValue {Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiTillage.ToModelEnumMember()};
                case EquipmentType.PrimaryTractor:
                    // PrimaryTractor and PowerUnit both export as dtiTractor. Importing that code
                    // returns PrimaryTractor, because the tractor check for that member runs
                    // first.
                    return new EnumeratedValue {Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiTractor.ToModelEnumMember()};
                case EquipmentType.Harvester:
                    // Harvester maps to the combine instance and Harvester2 maps to the
                    // cane-harvester instance, so each one imports back to its own member.
                    return new EnumeratedValue {Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCombine.ToModelEnumMember()};
                case EquipmentType.PowerUnit:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiTractor.ToModelEnumMember() };
                case EquipmentType.UtilityVehicle:
                    // UtilityVehicle is written as a pickup truck. This is a different code from
                    // dtiPickup, which the Pickup member uses, so the two do not collide on
                    // import.
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiPickupTruck.ToModelEnumMember() };
                case EquipmentType.Harvester2:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCaneHarvester.ToModelEnumMember() };
                case EquipmentType.WindrowerWeed:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiWindrower.ToModelEnumMember() };
                case EquipmentType.Stripper:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCottonStripper.ToModelEnumMember() };
                case EquipmentType.Picker:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCottonPicker.ToModelEnumMember() };
                case EquipmentType.GrainDrill:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiGrainDrill.ToModelEnumMember() };
                case EquipmentType.Injector:
                    // Injector exports as the liquid fertilizer tool instance, and that code
                    // imports back as Injector.
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiLiquidFertTool.ToModelEnumMember() };
                case EquipmentType.NH3Tool:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiNH3Tool.ToModelEnumMember() };
                case EquipmentType.Ditcher:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRotaryDitcher.ToModelEnumMember() };
                case EquipmentType.Scraper:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiScraper.ToModelEnumMember() };
                case EquipmentType.Draper2:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiDraper.ToModelEnumMember() };
                case EquipmentType.FlexibleDraper:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiFlexibleDraper.ToModelEnumMember() };
                case EquipmentType.Pickup:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiPickup.ToModelEnumMember() };
                case EquipmentType.RigidPlatform:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRigidPlatform.ToModelEnumMember() };
                case EquipmentType.FlexPlatform:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiFlexPlatform.ToModelEnumMember() };
                case EquipmentType.HydraflexPlatform:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiHydraflexPlatform.ToModelEnumMember() };
                case EquipmentType.Rotary2:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRotary.ToModelEnumMember() };
                case EquipmentType.RowHead:
                    // The three row-head members and RowUnits each have their own instance, so all
                    // four come back unchanged after an export and an import.
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowCropHead.ToModelEnumMember() };
                case EquipmentType.RowDependentHead:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowDependent.ToModelEnumMember() };
                case EquipmentType.RowIndependentHead:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowIndependent.ToModelEnumMember() };
                case EquipmentType.RowUnits:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowUnits.ToModelEnumMember() };
                // These twelve members have no dedicated instance and share dtiOther. On import
                // every one of them comes back as Other.
                case EquipmentType.Other:
                case EquipmentType.Hopper:
                case EquipmentType.Tank:
                case EquipmentType.Stacker:
                case EquipmentType.Header:
                case EquipmentType.StoragePit:
                case EquipmentType.BoxbeddCart:
                case EquipmentType.Blower:
                case EquipmentType.Peanut:
                case EquipmentType.Potato:
                case EquipmentType.Spreader2:
                case EquipmentType.Blade:
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiOther.ToModelEnumMember() };
                // Catches every value not named above, including integers cast to EquipmentType
                // that match no member. It returns the same dtiOther code as the group before it,
                // so export does not throw for an unexpected value.
                default: //EquipmentType.Unknown
                    return new EnumeratedValue { Value = RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiOther.ToModelEnumMember() };
            }

        }
            
        /// <summary>
        /// Import direction. Each check calls ToModelEnumMember again and compares only the Code
        /// property; no other field of the EnumeratedValue affects the result.
        /// </summary>
        public EquipmentType Map(EnumeratedValue enumeratedValue)
        {
            // Both null-conditional steps are needed: without them, a null argument or an
            // EnumeratedValue without a Value would throw before any comparison. Missing data
            // becomes -1, goes through the same checks, and yields Other when nothing matches.
            var enumValue = enumeratedValue?.Value?.Code ?? -1;

            // The checks run top to bottom and return on the first equal code. When two members
            // share a code, only the earlier one can come back, so the order of these blocks
            // decides the result for dtiDraper and dtiTractor.
            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiDraper.ToModelEnumMember().Code)
            { return EquipmentType.Draper; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiAirCart.ToModelEnumMember().Code)
            { return EquipmentType.AirCart; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiBaler.ToModelEnumMember().Code)
            { return EquipmentType.Baler; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiBeltPickup.ToModelEnumMember().Code)
            { return EquipmentType.BeltPickup; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiBoom.ToModelEnumMember().Code)
            { return EquipmentType.Boom; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiChoppingCornHead.ToModelEnumMember().Code)
            { return EquipmentType.ChoppingCornHead; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCornHead.ToModelEnumMember().Code)
            { return EquipmentType.CornHead; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiSprayer.ToModelEnumMember().Code)
            { return EquipmentType.Sprayer; }

            // Only the dry-spreader code produces Spreader. No check in this method returns
            // Spreader2.
            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiDrySpreader.ToModelEnumMember().Code)
            { return EquipmentType.Spreader; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiSeeder.ToModelEnumMember().Code)
            { return EquipmentType.Seeder; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiImpPlanter.ToModelEnumMember().Code)
            { return EquipmentType.ImplementPlanter; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiTillage.ToModelEnumMember().Code)
            { return EquipmentType.ToolBarTillage; }

            // A tractor code stops here and yields PrimaryTractor, even though PowerUnit is also
            // exported with this same code.
            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiTractor.ToModelEnumMember().Code)
            { return EquipmentType.PrimaryTractor; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCombine.ToModelEnumMember().Code)
            { return EquipmentType.Harvester; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiTractor.ToModelEnumMember().Code)
            { return EquipmentType.PowerUnit; }

            // A pickup truck code becomes UtilityVehicle, the reverse of the export case.
            // dtiPickup is checked separately further down and yields Pickup.
            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiPickupTruck.ToModelEnumMember().Code)
            { return EquipmentType.UtilityVehicle; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCaneHarvester.ToModelEnumMember().Code)
            { return EquipmentType.Harvester2; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiWindrower.ToModelEnumMember().Code)
            { return EquipmentType.WindrowerWeed; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCottonStripper.ToModelEnumMember().Code)
            { return EquipmentType.Stripper; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCottonPicker.ToModelEnumMember().Code)
            { return EquipmentType.Picker; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiGrainDrill.ToModelEnumMember().Code)
            { return EquipmentType.GrainDrill; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiLiquidFertTool.ToModelEnumMember().Code)
            { return EquipmentType.Injector; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiNH3Tool.ToModelEnumMember().Code)
            { return EquipmentType.NH3Tool; }

            // The rotary ditcher code becomes Ditcher, and the scraper code checked next becomes
            // Scraper; each matches its export case one to one.
            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRotaryDitcher.ToModelEnumMember().Code)
            { return EquipmentType.Ditcher; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiScraper.ToModelEnumMember().Code)
            { return EquipmentType.Scraper; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiDraper.ToModelEnumMember().Code)
            { return EquipmentType.Draper2; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiFlexibleDraper.ToModelEnumMember().Code)
            { return EquipmentType.FlexibleDraper; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiPickup.ToModelEnumMember().Code)
            { return EquipmentType.Pickup; }

            // The rigid, flex and hydraflex platform codes each map to their own member, matching
            // the export cases one to one.
            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRigidPlatform.ToModelEnumMember().Code)
            { return EquipmentType.RigidPlatform; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiFlexPlatform.ToModelEnumMember().Code)
            { return EquipmentType.FlexPlatform; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiHydraflexPlatform.ToModelEnumMember().Code)
            { return EquipmentType.HydraflexPlatform; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRotary.ToModelEnumMember().Code)
            { return EquipmentType.Rotary2; }

            // The row-crop head code becomes RowHead. The dependent and independent codes that
            // follow map to the two more specific row-head members.
            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowCropHead.ToModelEnumMember().Code)
            { return EquipmentType.RowHead; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowDependent.ToModelEnumMember().Code)
            { return EquipmentType.RowDependentHead; }

            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowIndependent.ToModelEnumMember().Code)
            { return EquipmentType.RowIndependentHead; }

            // RowUnits is the last dedicated code. Anything not matched by this point is either
            // dtiOther or a code this method does not list.
            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowUnits.ToModelEnumMember().Code)
            { return EquipmentType.RowUnits; }

            // dtiOther imports as Other. Members such as Hopper, Tank or Blade that were exported
            // through the dtiOther group therefore come back as Other, not as themselves.
            if (enumValue == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiOther.ToModelEnumMember().Code)
            { return EquipmentType.Other; }

            // Reached for the -1 produced by missing input and for any code not checked above. The
            // result is Other rather than an exception, so callers cannot tell an unrecognised
            // code from a genuine dtiOther.
            return EquipmentType.Other;
        }
    }
}
