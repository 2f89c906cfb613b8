/*
 * Builds an RCD product info from a product use's ProductInfo: its product id, its color cast to
 * VarietyColor, and one operation row range per source row range. Returns null when the product
 * use or its ProductInfo is absent, which OperationMapper reads as "no product info".
 */
namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    using System.Collections.Generic;
    using System.Linq;
    using RCD.Models.RCD.Enums;
    using RCD.Models.RCD.Setup;
    using RCD.ModelsImpl.Factories;
    using ObjectModel.Setup;

    public class ProductInfoMapper : IProductInfoMapper
    {
        private readonly IRcdModelFactory _factory;

        public ProductInfoMapper(IRcdModelFactory factory)
        {
            _factory = factory;
        }

        public IProductInfo Map(ProductUse productUse)
        {
            if (productUse?.ProductInfo == null)
            {
                return null;
            }

            var productId = productUse.ProductInfo.Product.Id;
            var color = productUse.ProductInfo.Color;
            var rowRanges = GetRowRanges(productUse.ProductInfo.RowRanges);
            return _factory.CreateProductInfo(productId, (VarietyColor)color, rowRanges);
        }

        private List<IOperationRowRange> GetRowRanges(IList<RowRange> rowRanges)
        {
            // RowRanges must be non-null here; each range's Start and End are passed unchanged to
            // the factory.
            var operationRowRanges =
                rowRanges.ToList().Select(r => _factory.CreateOperationRowRange(r.Start, r.End)).ToList();
            return operationRowRanges;
        }
    }
}
