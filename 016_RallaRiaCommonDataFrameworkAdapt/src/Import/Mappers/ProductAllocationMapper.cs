/*
 * Builds one ProductAllocation for each logged operation that is not a prescription. For each
 * operation it gathers catalog products from the operation's product ids. If there are none, it
 * takes the products whose working-function context item points back at the operation. Those
 * products are mapped into Products and a Crop, and the working function is mapped with them. The
 * working function's working data and spatial rows are then copied onto the allocation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Crop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ProductAllocationMapper : IProductAllocationMapper
    {
        private readonly IWorkingFunctionMapper _workingFunctionMapper;
        private readonly IProductsMapper _productsMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;

        /// <summary>
        /// Builds each collaborator with its concrete default class and passes them to the
        /// injecting constructor.
        /// </summary>
        public ProductAllocationMapper()
            :this(new WorkingFunctionMapper(),
                 new ProductsMapper(),
                 new OutOfBoxDataConverter())
        {
        }

        public ProductAllocationMapper(IWorkingFunctionMapper workingFunctionMapper,
                                       IProductsMapper productsMapper,
                                       IOutOfBoxDataConverter outOfBoxDataConverter)
        {
            _workingFunctionMapper = workingFunctionMapper;
            _productsMapper = productsMapper;
            _outOfBoxDataConverter = outOfBoxDataConverter;
        }

        public IEnumerable<ProductAllocation> Map(Catalog catalog, Documents documents, IEnumerable<OperationData> operations, DateTime startDate, AgGateway.ADAPT.ApplicationDataModel.LoggedData.LoggedData loggedData)
        {
            // ToList runs the mapping at once, so failures surface in this call and not when the
            // result is enumerated.
            return operations
                .Where(x => x.OperationType != OperationTypeEnum.Prescription)
                .Select(operation => Map(catalog, documents, operation, startDate, loggedData))
                .ToList();
        }

        private ProductAllocation Map(Catalog catalog, Documents documents, OperationData operationData, DateTime startDate, AgGateway.ADAPT.ApplicationDataModel.LoggedData.LoggedData loggedData)
        {
            Products products;
            Crop crop;
            // Explicit product ids take priority over the context-item lookup.
            if (operationData.ProductIds != null && operationData.ProductIds.Any())
            {
                var productList = catalog.Products.Where(x => operationData.ProductIds.Contains(x.Id.ReferenceId)).ToList();
                products = _productsMapper.Map(catalog, productList);
                crop = GetCrop(catalog, productList);
            }
            else
            {
                // A WorkingFunctionId value is either "operationId" or "operationId,loggedDataId";
                // e.g. "42" matches operation 42 in any logged data, while "42,X" matches only
                // when this logged data's identifier string is X.
                var productList = catalog.Products.Where(x => x.ContextItems.Any(y =>
                {
                    if (y.Code == ContextItemCodes.WorkingFunctionId)
                    {
                        return y.Value.Split(',')[0] == operationData.Id.FindRallaRiaLongId().ToString() &&
                                (y.Value.Split(',').Length == 1 || y.Value.Split(',')[1] == loggedData.Id.FindRallaRiaId().ToString());
                    }
                    return false;
                })).ToList();

                products = _productsMapper.Map(catalog, productList);
                crop = GetCrop(catalog, productList);
            }

            // The mapped products are passed in so the working function can refer to them.
            var workingFunction = _workingFunctionMapper.Map(catalog, documents, operationData, startDate, products);

            // The StreamView nested initializer sets SpatialRows on the instance ProductAllocation
            // already holds rather than assigning a new StreamView.
            return new ProductAllocation
            {
                EquipmentDataUses = SetOpDataUses(workingFunction),
                WorkingFunction = workingFunction,
                Products = products,
                Crop = crop,
                StreamView = { SpatialRows = workingFunction.StreamView.SpatialRows }
            };
        }

        /// <summary>
        /// Uses the first crop-variety product with a nonzero crop id and returns null if there is
        /// none. SingleOrDefault throws when several catalog crops share that id, and a crop
        /// missing from the catalog reaches the converter as null.
        /// </summary>
        private Crop GetCrop(Catalog catalog, IEnumerable<Product> products)
        {
            var cropVariety = products.FirstOrDefault(p => p is CropVarietyProduct && ((CropVarietyProduct)p).CropId != 0) as CropVarietyProduct;
            if (cropVariety == null)
            {
                return null;
            }

            var adaptCrop = catalog.Crops.SingleOrDefault(x => x.Id.ReferenceId == cropVariety.CropId);
            return _outOfBoxDataConverter.ConvertCrop(adaptCrop);
        }

        /// <summary>
        /// Pairs each working data with its working elements, lazily; returns null, not an empty
        /// sequence, when the working function has no working data.
        /// </summary>
        private static IEnumerable<OpEquipmentDataUse> SetOpDataUses(WorkingFunction workingFunction)
        {
            return workingFunction.WorkingData?.Select(
                workingData => new OpEquipmentDataUse
                {
                    WorkingData = workingData,
                    WorkingElements = workingData.WorkingElements
                });
        }
    }

}
