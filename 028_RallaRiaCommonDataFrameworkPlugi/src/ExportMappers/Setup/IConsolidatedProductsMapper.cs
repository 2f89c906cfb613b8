/*
 * Gathers the product list mappings behind one interface, each taking an ISetup. Fertilizer and
 * chemical types share the ProductType input. Chemicals and product mixes both come from a whole
 * Products container.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IConsolidatedProductsMapper
    {
        IList<IProductType> MapFertilizerTypes(IList<ProductType> fertilizerTypes, ISetup setup);

        IList<IFertilizer> MapFertilizers(IList<Fertilizer> fertilizers, ISetup setup);

        IList<IChemical> MapChemicals(Products products, ISetup setup);

        IList<IProductType> MapChemicalTypes(IList<ProductType> chemicalTypes, ISetup setup);

        /// <summary>
        /// Crops need the crop varieties list passed in alongside them.
        /// </summary>
        IList<ICrop> MapCrops(IList<Crop> crops, IList<CropVariety> cropVarieties, ISetup setup);

        IList<IBrand> MapBrands(IList<Brand> brands, ISetup setup);

        IList<IProductMix> MapProductMixes(Products products, ISetup setup);
    }
}
