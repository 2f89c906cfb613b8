/*
 * Translates setup-model implement and machine types into ADAPT EnumeratedValue objects. Each
 * type's Name string is matched against a fixed table of labels, and the matching defined-type
 * enumeration instance is converted with ToModelEnumMember and wrapped in a new EnumeratedValue.
 * ConvertImplementType and ConvertMachineType are independent lookups that share no state, so they
 * can be called in any order. ConvertMachineTypes just projects a sequence through
 * ConvertMachineType. An unrecognised or absent name never raises an error; it falls back to the
 * implement or machine "other" instance.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    /// <summary>
    /// Holds no fields, so results depend only on the argument. Every call allocates a new
    /// EnumeratedValue, so a caller can modify a result without affecting values returned by later
    /// calls.
    /// </summary>
    public class OutOfBoxConverter : IOutOfBoxConverter
    {
        /// <summary>
        /// Returns the ADAPT implement-type value for implementType.Name. A null implementType, or
        /// a name outside the listed labels, yields the dtiImplementTypeOther value rather than
        /// null.
        /// </summary>
        public EnumeratedValue ConvertImplementType(ImplementType implementType)
        {
            // The null-conditional gives a null name when implementType is null. A string switch
            // compares with ordinal, case-sensitive equality, so null matches no case and reaches
            // default. Likewise "planter" or "Planter " with a trailing space falls through to
            // default. Labels must match exactly, including punctuation as in "Liquid Fert. Tool".
            switch (implementType?.Name)
            {
                case "Planter":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiImpPlanter.ToModelEnumMember()
                    };
                case "Seeder":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiSeeder.ToModelEnumMember()
                    };
                case "Tillage":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiImpTillage.ToModelEnumMember()
                    };
                case "Pull Behind Sprayer":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiPullBehindSprayer.ToModelEnumMember()
                    };
                case "Liquid Fert. Tool":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiLiquidFertTool.ToModelEnumMember()
                    };
                case "NH3 Tool":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiNH3Tool.ToModelEnumMember()
                    };
                case "Grain Drill":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiGrainDrill.ToModelEnumMember()
                    };
                case "Dry Spreader":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiDrySpreader.ToModelEnumMember()
                    };
                case "Belt Pickup":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiBeltPickup.ToModelEnumMember()
                    };
                case "Draper":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiDraper.ToModelEnumMember()
                    };
                case "Platform":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiPlatform.ToModelEnumMember()
                    };
                case "Corn Head":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiCornHead.ToModelEnumMember()
                    };
                case "Row Crop Head":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiRowCropHead.ToModelEnumMember()
                    };
                case "Row Units":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiRowUnits.ToModelEnumMember()
                    };
                case "Row Dependent":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiRowDependent.ToModelEnumMember()
                    };
                case "Row Independent":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiRowIndependent.ToModelEnumMember()
                    };
                case "Boom":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiBoom.ToModelEnumMember()
                    };
                case "Rotary Ditcher":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiRotaryDitcher.ToModelEnumMember()
                    };
                case "Scraper":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiScraper.ToModelEnumMember()
                    };
                case "Pickup":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiPickup.ToModelEnumMember()
                    };
                // "Air Cart" and the following "Cart" are separate labels; whole strings are
                // compared, not substrings, so "Air Cart" never reaches the "Cart" case.
                case "Air Cart":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiAirCart.ToModelEnumMember()
                    };
                case "Cart":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiCart.ToModelEnumMember()
                    };
                case "Chopping Corn Head":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiChoppingCornHead.ToModelEnumMember()
                    };
                case "Rigid Platform":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiRigidPlatform.ToModelEnumMember()
                    };
                case "Flexible Draper":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiFlexibleDraper.ToModelEnumMember()
                    };
                case "Flex Platform":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiFlexPlatform.ToModelEnumMember()
                    };
                case "Hydraflex Platform":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiHydraflexPlatform.ToModelEnumMember()
                    };
                // "Unknown Head" has its own instance, distinct from the dtiImplementTypeOther
                // value that the default case returns.
                case "Unknown Head":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiUnknownHead.ToModelEnumMember()
                    };
                case "Baler":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiBaler.ToModelEnumMember()
                    };
                // "Cotton Stripper", "Cane Harvester" and "Cotton Picker" are also machine labels
                // in ConvertMachineType, but here they map to the Imp-prefixed instances. The same
                // name therefore yields a different value depending on which method is called.
                case "Cotton Stripper":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiImpCottonStripper.ToModelEnumMember()
                    };
                case "Cane Harvester":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiImpCaneHarvester.ToModelEnumMember()
                    };
                case "Cotton Picker":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiImpCottonPicker.ToModelEnumMember()
                    };
                case "Rotary":
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiRotary.ToModelEnumMember()
                    };
                // Covers null, empty and unlisted names alike. Because of this fallback the method
                // never returns null, so callers cannot use null to detect an unrecognised type.
                default:
                    return new EnumeratedValue
                    {
                        Value = DefinedTypeEnumerationInstanceList.dtiImplementTypeOther.ToModelEnumMember()
                    };
            }
        }

        /// <summary>
        /// Same lookup pattern as ConvertImplementType over a separate machine label table. For
        /// example, a MachineType named "Combine" yields the dtiCombine value, while "combine" or a
        /// null machineType yields dtiMachineTypeOther.
        /// </summary>
        public EnumeratedValue ConvertMachineType(MachineType machineType)
        {
            switch (machineType?.Name)
            {
                case "Tractor":
                    return new EnumeratedValue {Value = DefinedTypeEnumerationInstanceList.dtiTractor.ToModelEnumMember()};
                case "Combine":
                    return new EnumeratedValue {Value = DefinedTypeEnumerationInstanceList.dtiCombine.ToModelEnumMember()};
                case "Sprayer":
                    return new EnumeratedValue {Value = DefinedTypeEnumerationInstanceList.dtiSprayer.ToModelEnumMember()};
                // This gives dtiCottonPicker, whereas the same label in ConvertImplementType gives
                // dtiImpCottonPicker.
                case "Cotton Picker":
                    return new EnumeratedValue {Value = DefinedTypeEnumerationInstanceList.dtiCottonPicker.ToModelEnumMember()};
                case "Cotton Stripper":
                    return new EnumeratedValue {Value = DefinedTypeEnumerationInstanceList.dtiCottonStripper.ToModelEnumMember()};
                case "Forage Harvester":
                    return new EnumeratedValue {Value = DefinedTypeEnumerationInstanceList.dtiForageHarvester.ToModelEnumMember()};
                case "Utility Vehicle":
                    return new EnumeratedValue {Value = DefinedTypeEnumerationInstanceList.dtiUtilityVehicle.ToModelEnumMember()};
                // Only the full label "Pickup Truck" matches here; a machine named "Pickup", which
                // is an implement label, goes to the default case.
                case "Pickup Truck":
                    return new EnumeratedValue {Value = DefinedTypeEnumerationInstanceList.dtiPickupTruck.ToModelEnumMember()};
                case "Cane Harvester":
                    return new EnumeratedValue {Value = DefinedTypeEnumerationInstanceList.dtiCaneHarvester.ToModelEnumMember()};
                case "Windrower":
                    return new EnumeratedValue {Value = DefinedTypeEnumerationInstanceList.dtiWindrower.ToModelEnumMember()};
                // Reached for null, empty or unlisted machine names, so the method never returns
                // null.
                default:
                    return new EnumeratedValue {Value = DefinedTypeEnumerationInstanceList.dtiMachineTypeOther.ToModelEnumMember()};
            }
        }

        /// <summary>
        /// Returns null, not an empty sequence, when machineTypes is null. Select is lazy: no
        /// conversion runs until the result is enumerated. Each enumeration converts again and
        /// yields new EnumeratedValue objects, and later changes to the source sequence are seen.
        /// Null elements become the machine "other" value because ConvertMachineType handles a null
        /// argument.
        /// </summary>
        public IEnumerable<EnumeratedValue> ConvertMachineTypes(IEnumerable<MachineType> machineTypes)
        {
            return machineTypes?.Select(this.ConvertMachineType);
        }
    }
}
