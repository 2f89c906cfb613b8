/*
 * Maps ADAPT setup values (device element type enumerations, products and crops) onto the
 * framework's built-in out-of-box reference entries held in the OBD collections. Implement and
 * machine types are found by comparing the incoming enumeration code against a fixed series of
 * defined type codes and selecting the entry with the matching name, or "Other" when none matches.
 * Products are routed by their runtime type to a fertilizer or chemical branch. Crops go through a
 * chain: framework identifier, then exact name, then alias, then the injected crop mapper as a
 * last resort. The only instance state is that mapper; every other lookup reads the static OBD
 * collections.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using OBD = RallaRia.CommonDataFramework.ObjectModel.OutOfBoxData;
using Crop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
    /// <summary>
    /// Each Convert method is independent and can be called in any order; only ConvertCrop uses the
    /// injected mapper.
    /// </summary>
    public class OutOfBoxDataConverter : IOutOfBoxDataConverter
    {
        /// <summary>
        /// Used by ConvertCrop only after the identifier, name and alias lookups have all returned
        /// null.
        /// </summary>
        private readonly ICropMapper _cropMapper;

        /// <summary>
        /// Chains to the injecting constructor with a concrete CropMapper, so both constructors
        /// leave the same state behind.
        /// </summary>
        public OutOfBoxDataConverter()
            : this(new CropMapper())
        { }

        /// <summary>
        /// Lets a caller supply its own mapping for crops that have no out-of-box match.
        /// </summary>
        public OutOfBoxDataConverter(ICropMapper cropMapper)
        {
            _cropMapper = cropMapper;
        }

        /// <summary>
        /// Maps implement-level device element types only; machine-level codes such as a tractor
        /// are handled by ConvertMachineType and are not tested here.
        /// </summary>
        public ImplementType ConvertImplementType(EnumeratedValue deviceElementType)
        {
            // A null type or a null value yields -1, which is then compared like any other code;
            // when it matches none of the checks below, the method returns "Other".
            var deviceElementTypeCode = deviceElementType?.Value?.Code ?? -1;
            // Each check turns an ADAPT defined type instance into its model enum member and
            // compares codes, so the first matching check wins. Single throws
            // InvalidOperationException if the named entry is missing from OBD.ImplementTypes or
            // appears there twice, so these names must match the reference data exactly.
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiImpPlanter.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Planter");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiSeeder.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Seeder");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiImpTillage.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Tillage");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiPullBehindSprayer.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Pull Behind Sprayer");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiLiquidFertTool.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Liquid Fert. Tool");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiNH3Tool.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "NH3 Tool");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiGrainDrill.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Grain Drill");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiDrySpreader.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Dry Spreader");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiBeltPickup.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Belt Pickup");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiDraper.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Draper");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiPlatform.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Platform");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiCornHead.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Corn Head");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiRowCropHead.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Row Crop Head");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiRowUnits.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Row Units");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiRowDependent.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Row Dependent");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiRowIndependent.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Row Independent");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiBoom.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Boom");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiRotaryDitcher.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Rotary Ditcher");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiScraper.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Scraper");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiPickup.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Pickup");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiAirCart.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Air Cart");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiCart.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Cart");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiChoppingCornHead.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Chopping Corn Head");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiRigidPlatform.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Rigid Platform");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiFlexibleDraper.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Flexible Draper");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiFlexPlatform.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Flex Platform");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiHydraflexPlatform.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Hydraflex Platform");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiUnknownHead.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Unknown Head");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiBaler.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Baler");
            // The implement variants (dtiImp...) of cotton stripper, cane harvester and cotton
            // picker are separate enum members from the machine variants checked in
            // ConvertMachineType, so the same word can resolve to an implement here and a machine
            // there.
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiImpCottonStripper.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Cotton Stripper");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiImpCaneHarvester.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Cane Harvester");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiImpCottonPicker.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Cotton Picker");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiRotary.ToModelEnumMember().Code)
                return OBD.ImplementTypes.Single(it => it.Name == "Rotary");
            // Reached for any code not listed above, including -1 from a missing type.
            return OBD.ImplementTypes.Single(it => it.Name == "Other");
        }

        /// <summary>
        /// Follows the same pattern as ConvertImplementType but reads OBD.MachineTypes, and null
        /// input also falls through to "Other".
        /// </summary>
        public MachineType ConvertMachineType(EnumeratedValue deviceElementType)
        {
            var deviceElementTypeCode = deviceElementType?.Value?.Code ?? -1;
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiTractor.ToModelEnumMember().Code)
                return OBD.MachineTypes.Single(mt => mt.Name == "Tractor");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiCombine.ToModelEnumMember().Code)
                return OBD.MachineTypes.Single(mt => mt.Name == "Combine");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiSprayer.ToModelEnumMember().Code)
                return OBD.MachineTypes.Single(mt => mt.Name == "Sprayer");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiCottonPicker.ToModelEnumMember().Code)
                return OBD.MachineTypes.Single(mt => mt.Name == "Cotton Picker");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiCottonStripper.ToModelEnumMember().Code)
                return OBD.MachineTypes.Single(mt => mt.Name == "Cotton Stripper");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiForageHarvester.ToModelEnumMember().Code)
                return OBD.MachineTypes.Single(mt => mt.Name == "Forage Harvester");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiUtilityVehicle.ToModelEnumMember().Code)
                return OBD.MachineTypes.Single(mt => mt.Name == "Utility Vehicle");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiPickupTruck.ToModelEnumMember().Code)
                return OBD.MachineTypes.Single(mt => mt.Name == "Pickup Truck");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiCaneHarvester.ToModelEnumMember().Code)
                return OBD.MachineTypes.Single(mt => mt.Name == "Cane Harvester");
            if (deviceElementTypeCode == DefinedTypeEnumerationInstanceList.dtiWindrower.ToModelEnumMember().Code)
                return OBD.MachineTypes.Single(mt => mt.Name == "Windrower");
            // Single throws if "Other" is absent from OBD.MachineTypes, so even this fallback
            // depends on the reference data.
            return OBD.MachineTypes.Single(mt => mt.Name == "Other");
        }

        /// <summary>
        /// Dispatches on the runtime type of the product. Anything that is neither a
        /// CropNutritionProduct nor a CropProtectionProduct, a null product included, returns null,
        /// so callers must handle a null result. isCarrier affects only the chemical branch.
        /// </summary>
        public ProductType ConvertProductType(Product product, bool isCarrier = false)
        {
            // The nutrition test runs first, so a fertilizer passed with isCarrier set still maps
            // to a fertilizer type.
            var fertilizer = product as CropNutritionProduct;
            if (fertilizer != null)
                return ConvertFertilizer(fertilizer);

            var chemical = product as CropProtectionProduct;
            if (chemical != null)
                return ConvertChemicalType(chemical, isCarrier);

            return null;
        }

        /// <summary>
        /// Checks the carrier flag before the category. For example, a Herbicide product passed
        /// with isCarrier true returns "Carrier", not "Herbicide".
        /// </summary>
        private ProductType ConvertChemicalType(CropProtectionProduct chemical, bool isCarrier)
        {
            // A product whose own category is Carrier also maps to "Carrier" even when the caller
            // passes false.
            if (isCarrier || chemical.Category == CategoryEnum.Carrier)
                return OBD.ChemicalTypes.Single(pt => pt.Name == "Carrier");

            if (chemical.Category == CategoryEnum.Additive)
                return OBD.ChemicalTypes.Single(pt => pt.Name == "Additive");
            if (chemical.Category == CategoryEnum.Fungicide)
                return OBD.ChemicalTypes.Single(pt => pt.Name == "Fungicide");
            if (chemical.Category == CategoryEnum.GrowthRegulator)
                return OBD.ChemicalTypes.Single(pt => pt.Name == "Growth Regulator");
            if (chemical.Category == CategoryEnum.Herbicide)
                return OBD.ChemicalTypes.Single(pt => pt.Name == "Herbicide");
            if (chemical.Category == CategoryEnum.Insecticide)
                return OBD.ChemicalTypes.Single(pt => pt.Name == "Insecticide");
            if (chemical.Category == CategoryEnum.NitrogenStabilizer)
                return OBD.ChemicalTypes.Single(pt => pt.Name == "Nitrogen Stabilizer");
            if (chemical.Category == CategoryEnum.Adjuvant)
                return OBD.ChemicalTypes.Single(pt => pt.Name == "Adjuvant");
            if (chemical.Category == CategoryEnum.Defoliant)
                return OBD.ChemicalTypes.Single(pt => pt.Name == "Defoliant");

            // Unmatched categories get a new ProductType built on every call rather than an entry
            // from OBD.ChemicalTypes. Two results for unknown chemicals are therefore different
            // objects, but they share this fixed Id, so compare them by Id, not by reference.
            return new RallaRia.CommonDataFramework.ObjectModel.Setup.ProductType
            {
                Id = Guid.Parse("{8EBCB476-851B-4F0D-B18E-C7BA3F942F56}"),
                Name = "Unknown"
            };
        }

        /// <summary>
        /// Either the IsManure flag or the Manure category is enough to pick "Manure"; every other
        /// nutrition product maps to the generic "Fertilizer" entry.
        /// </summary>
        private static ProductType ConvertFertilizer(CropNutritionProduct product)
        {
            if (product.IsManure || product.Category == CategoryEnum.Manure)
                return OBD.FertilizerTypes.Single(ft => ft.Name == "Manure");
            return OBD.FertilizerTypes.Single(ft => ft.Name == "Fertilizer");
        }

        /// <summary>
        /// Tries the cheapest and most exact match first: framework identifier, then name, then
        /// alias. Only if all of these fail does it hand the crop to the injected mapper.
        /// </summary>
        public Crop ConvertCrop(AgGateway.ADAPT.ApplicationDataModel.Products.Crop crop)
        {
            // A null crop returns null without calling the mapper.
            if (crop == null)
                return null;

            // Identifier matches are searched only in OBD.OriginalCrops, while the name and alias
            // lookups also fall back to OBD.Crops.
            var jdCrop = OutOfBoxCropById(crop.Id);
            if (jdCrop != null)
                return jdCrop;

            // A crop with a null Name skips the name and alias lookups and goes straight to the
            // mapper.
            if (crop.Name != null)
            {
                // Trimming lets padded names match; for example " Corn " is looked up as "Corn".
                var cropName = crop.Name.Trim();

                jdCrop = OutofBoxCropByName(cropName);
                if (jdCrop != null)
                    return jdCrop;


                // Runs after the exact name lookup, so an alias is used only when no crop carries
                // that name.
                jdCrop = CropAlias(cropName);
                if (jdCrop != null)
                    return jdCrop;

            }
            // Produces the result for every crop that the out-of-box lookups could not resolve.
            return _cropMapper.Map(crop);
        }

        /// <summary>
        /// The alias table is keyed by lower-case names, so the name is lower-cased before the
        /// lookup. A null entry means there is no alias and ends this step.
        /// </summary>
        private Crop CropAlias(string cropName)
        {
            var aliasId = OBD.Alias[cropName.ToLower()];
            if (aliasId == null)
                return null;
            // The alias entry is converted to long so that it can be compared with crop Ids. Like
            // the name lookup, the search tries OriginalCrops before Crops.
            var longAliasId = Convert.ToInt64(aliasId);
            return OBD.OriginalCrops.FirstOrDefault(c => c.Id == longAliasId) ??
                   OBD.Crops.FirstOrDefault(c => c.Id == longAliasId);
        }

        /// <summary>
        /// Only identifiers of type LongInt from the framework's own source count; identifiers from
        /// other systems are ignored, and the first qualifying one is used.
        /// </summary>
        private Crop OutOfBoxCropById(CompoundIdentifier id)
        {
            var ident = id?.UniqueIds?.FirstOrDefault(i => i.IdType == IdTypeEnum.LongInt && i.Source == @CompoundIdentifierExtensions.RallaRiaIdentifier);
            if (ident == null)
                return null;
            // long.Parse throws FormatException or OverflowException if the Id string is not a
            // valid 64-bit integer, and the exception propagates out of ConvertCrop.
            var longWelveliaId = long.Parse(ident.Id);
            return OBD.OriginalCrops.FirstOrDefault(c => c.Id == longWelveliaId);
        }

        /// <summary>
        /// Matches names without regard to case by lower-casing both sides, and prefers
        /// OriginalCrops over Crops. SingleOrDefault throws if two crops in one collection have
        /// names that differ only in case.
        /// </summary>
        public Crop OutofBoxCropByName(string cropName)
        {
            return OBD.OriginalCrops.SingleOrDefault(x => x.Name.ToLower() == cropName.ToLower()) ??
                    OBD.Crops.SingleOrDefault(x => x.Name.ToLower() == cropName.ToLower());
        }
    }
}
