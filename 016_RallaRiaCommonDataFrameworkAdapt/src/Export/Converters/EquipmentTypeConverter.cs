/*
 * Translates a nullable EquipmentType from the log object model into an ADAPT EnumeratedValue for
 * export. A single Map method switches on the value. For each member it recognises, it builds a
 * fresh EnumeratedValue whose Value is one entry of the ADAPT DefinedTypeEnumerationInstanceList
 * passed through ToModelEnumMember. Several members land on entries whose names differ from their
 * own. Null, anything not listed, and a set of members with no dedicated entry all end in
 * dtiOther. No state is kept, so calls are independent and may come in any order.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    /// <summary>
    /// Implements IEquipmentTypeConverter and holds no fields, so a single instance can be shared
    /// by all callers.
    /// </summary>
    public class EquipmentTypeConverter : IEquipmentTypeConverter
    {
        /// <summary>
        /// Returns a non-null EnumeratedValue for every input. Null goes straight to the final
        /// fallback, a listed member returns from its case, and an unlisted member leaves the
        /// switch and reaches the same fallback. For example, EquipmentType.Baler yields a Value
        /// built from dtiBaler, while a null argument yields a Value built from dtiOther.
        /// </summary>
        public EnumeratedValue Map(EquipmentType? equipmentType)
        {
            // Without a value there is nothing to switch on, so the null case skips to the
            // dtiOther return at the end.
            if (equipmentType.HasValue)
            {
                // Each case allocates its own EnumeratedValue, so a caller that changes the
                // returned object never affects another result.
                switch (equipmentType.Value)
                {
                    // AirSeeder is exported as the air cart entry, not as a seeder; the Seeder
                    // member further down has its own dtiSeeder mapping.
                    case EquipmentType.AirSeeder:
                        // Value is filled with the defined-type instance converted by the
                        // ToModelEnumMember extension from the imported ExtensionMethods
                        // namespace; every case below has this same shape and differs only in the
                        // instance chosen.
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiAirCart.ToModelEnumMember()
                        };
                    case EquipmentType.Baler:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiBaler.ToModelEnumMember()
                        };
                    case EquipmentType.BeltPickup:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiBeltPickup.ToModelEnumMember()
                        };
                    case EquipmentType.Boom:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiBoom.ToModelEnumMember()
                        };
                    // Chopping_Head goes to the chopping corn head entry, while the plain
                    // Corn_Head below keeps the general corn head entry.
                    case EquipmentType.Chopping_Head:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiChoppingCornHead.ToModelEnumMember()
                        };
                    case EquipmentType.Corn_Head:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCornHead.ToModelEnumMember()
                        };
                    // The two DryChem members split by the second half of their names: the liquid
                    // sprayer one becomes dtiSprayer and the spreader one becomes dtiDrySpreader.
                    case EquipmentType.DryChemSprader_Liquid_Sprayer:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiSprayer.ToModelEnumMember()
                        };
                    case EquipmentType.DryChemSprayer_Spreader:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiDrySpreader.ToModelEnumMember()
                        };
                    // Seeder, Planter and GrainDrill each get a separate entry, so these three
                    // stay distinct in the exported value.
                    case EquipmentType.Seeder:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiSeeder.ToModelEnumMember()
                        };
                    // Implement, a general member, is sent as dtiTillage, so any equipment typed
                    // as Implement appears as tillage in the exported value.
                    case EquipmentType.Implement:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiTillage.ToModelEnumMember()
                        };
                    case EquipmentType.Planter:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiImpPlanter.ToModelEnumMember()
                        };
                    // Combine, Tractor, Pickup_Truck and Windrower map to entries of matching
                    // names.
                    case EquipmentType.Combine:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCombine.ToModelEnumMember()
                        };
                    case EquipmentType.Tractor:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiTractor.ToModelEnumMember()
                        };
                    case EquipmentType.Pickup_Truck:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiPickupTruck.ToModelEnumMember()
                        };
                    // Harvester is exported as dtiCaneHarvester, so every Harvester-typed machine
                    // reads as a cane harvester in the exported value.
                    case EquipmentType.Harvester:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCaneHarvester.ToModelEnumMember()
                        };
                    case EquipmentType.Windrower:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiWindrower.ToModelEnumMember()
                        };
                    // Stripper and Picker both take cotton-specific entries, dtiCottonStripper and
                    // dtiCottonPicker.
                    case EquipmentType.Stripper:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCottonStripper.ToModelEnumMember()
                        };
                    case EquipmentType.Picker:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCottonPicker.ToModelEnumMember()
                        };
                    case EquipmentType.GrainDrill:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiGrainDrill.ToModelEnumMember()
                        };
                    // LiquiFert and NHThree map to tool entries, dtiLiquidFertTool and dtiNH3Tool.
                    case EquipmentType.LiquiFert:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiLiquidFertTool.ToModelEnumMember()
                        };
                    case EquipmentType.NHThree:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiNH3Tool.ToModelEnumMember()
                        };
                    case EquipmentType.Rotary_Ditcher:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRotaryDitcher.ToModelEnumMember()
                        };
                    case EquipmentType.Scraper:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiScraper.ToModelEnumMember()
                        };
                    // Cutter and CutterFlex become draper entries, with the flexible variant going
                    // to dtiFlexibleDraper.
                    case EquipmentType.Cutter:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiDraper.ToModelEnumMember()
                        };
                    case EquipmentType.CutterFlex:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiFlexibleDraper.ToModelEnumMember()
                        };
                    // The bare Platform member maps to dtiPickup, while the three platform
                    // subtypes that follow each get their own rigid, flex or hydraflex platform
                    // entry.
                    case EquipmentType.Platform:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiPickup.ToModelEnumMember()
                        };
                    case EquipmentType.PlatformRigidPlatform:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRigidPlatform.ToModelEnumMember()
                        };
                    case EquipmentType.PlatformFlexPlatform:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiFlexPlatform.ToModelEnumMember()
                        };
                    case EquipmentType.PlatformHydraFlexPlatform:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiHydraflexPlatform.ToModelEnumMember()
                        };
                    // RotaryMower maps to dtiRotary.
                    case EquipmentType.RotaryMower:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRotary.ToModelEnumMember()
                        };
                    // RowHead and its three subtypes follow one pattern: the parent goes to
                    // dtiRowCropHead and each subtype goes to its matching row entry.
                    case EquipmentType.RowHead:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowCropHead.ToModelEnumMember()
                        };
                    case EquipmentType.RowHeadRowDependent:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowDependent.ToModelEnumMember()
                        };
                    case EquipmentType.RowHeadRowIndependent:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowIndependent.ToModelEnumMember()
                        };
                    case EquipmentType.RowHeadRowUnits:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowUnits.ToModelEnumMember()
                        };
                    // These members are grouped to give dtiOther explicitly. Because the result
                    // matches the fallback below, removing one from this list would not change its
                    // output; only adding a dedicated case above would.
                    case EquipmentType.Other:
                    case EquipmentType.AircraftSprayerDrySpreader:
                    case EquipmentType.ALTM_Self_Propelled_Feed_Truck:
                    case EquipmentType.Combine_ALTM:
                    case EquipmentType.Hopper:
                    case EquipmentType.NDVI_Sprayer_Spreader:
                    case EquipmentType.NDVI_Tractor:
                    case EquipmentType.Planting_Implement_NDVI:
                    case EquipmentType.ThreeDimensionalScanningDevice:
                    case EquipmentType.MobileRadar:
                    case EquipmentType.Other3:
                        return new EnumeratedValue
                        {
                            Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiOther.ToModelEnumMember()
                        };
                }
            }

            // Reached for null input and for any EquipmentType member without a case, including
            // integer values cast into the enum that match no declared member.
            return new EnumeratedValue
            {
                Value = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiOther.ToModelEnumMember()
            };
        }
    }
}
