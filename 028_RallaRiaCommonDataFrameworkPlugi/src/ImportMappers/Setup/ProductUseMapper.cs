/*
 * Builds ProductUse objects from imported product info or from operations by resolving product IDs
 * against a setup model whose products and crop varieties are already in place. The product-info
 * path also wraps row ranges and map colour in a ProductInfo, while the operation path carries
 * only the resolved product.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using System.Collections.Generic;
using System.Linq;
using ProductInfo = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductInfo;
using ProductUse = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductUse;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class ProductUseMapper : IProductUseMapper
    {
        public ProductUse Map(IProductInfo productInfo, ISetupModel setupModel)
        {
            var product = setupModel.FindProduct(productInfo.ProductID);
            // Both lookups use the same ID. A matching crop variety replaces the plain product,
            // and if neither matches, Product stays null but a ProductUse is still returned.
            var cropVariety = setupModel.FindCropVariety(productInfo.ProductID);
            if (cropVariety != null)
            {
                product = cropVariety;
            }

            return new ProductUse
            {
                ProductInfo = CreateProductInfo(productInfo, setupModel), Product = product,
            };
        }

        public ProductUse Map(IOperation operation, ISetupModel setupModel)
        {
            if (operation == null) return null;

            var product = setupModel.FindProduct(operation.ProductID);
            // Unlike the product-info path, an unresolved ID here yields no ProductUse at all.
            if (product == null) return null;

            return new ProductUse
            {
                ProductInfo = null, Product = product,
            };
        }

        private ProductInfo CreateProductInfo(IProductInfo productInfo, ISetupModel setupModel)
        {
            return new ProductInfo
            {
                RowRanges = MapRowRanges(productInfo.RowRange),
                Color = productInfo.MapColor?.ColorIndex ?? 0,
                Product = setupModel.FindProduct(productInfo.ProductID),
            };
        }

        private List<RowRange> MapRowRanges(IEnumerable<IOperationRowRange> rowRanges)
        {
            return rowRanges?.Select(r => new RowRange {Start = r.RowStartIndex, End = r.RowEndIndex,}).ToList();
        }
    }
}
