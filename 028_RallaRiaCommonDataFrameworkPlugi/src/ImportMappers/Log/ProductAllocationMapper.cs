/*
 * Turns log operations into product allocations, one for each operation that is kept. Each
 * allocation combines the working function found in the frame by operation ID, equipment data uses
 * mapped from the operation's meters against that working function, products mapped with the setup
 * model, a crop taken from those products and the shared dynamics settings. The parameterless
 * constructor supplies default sub-mappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class ProductAllocationMapper : IProductAllocationMapper
    {
        private readonly IOpEquipmentDataUseMapper _opEquipmentDataUseMapper;
        private readonly IProductsMapper _productsMapper;

        public ProductAllocationMapper()
            : this(new OpEquipmentDataUseMapper(), new ProductsMapper())
        {
        }

        public ProductAllocationMapper(IOpEquipmentDataUseMapper opEquipmentDataUseMapper, IProductsMapper productsMapper)
        {
            _opEquipmentDataUseMapper = opEquipmentDataUseMapper;
            _productsMapper = productsMapper;
        }

        public IEnumerable<ProductAllocation> Map(IList<ILogOperation> logOperations,
            ISetupModel setupModel,
            Frame frame,
            EquipmentDynamicsSettings equipmentDynamicsSettings)
        {
            if (logOperations == null)
            {
                // A null list yields null, not an empty sequence.
                return null;
            }

            // Skipped operations come back as null and are filtered out here; ToList runs every
            // mapping at once instead of deferring it.
            return logOperations.Select(l => Map(l, setupModel, frame, equipmentDynamicsSettings)).Where(x => x != null).ToList();
        }

        private ProductAllocation Map(ILogOperation logOperation,
            ISetupModel setupModel,
            Frame frame,
            EquipmentDynamicsSettings equipmentDynamicsSettings)
        {
            // An operation whose ProductInfoUse product has an ID equal to Guid.Empty produces no
            // allocation.
            if (HasProductInfoUse(logOperation))
            {
                return null;
            }

            // A null frame leaves the working function null, and that null is still passed on to
            // the equipment data use mapper.
            var workingFunction = frame?.FindWorkingFunction(logOperation.ID);
            var products = _productsMapper.Map(logOperation, setupModel);

            return new ProductAllocation
            {
                WorkingFunction = workingFunction,
                EquipmentDataUses = _opEquipmentDataUseMapper.Map(logOperation.Meters, workingFunction),
                Products = products,
                Crop = GetCrop(products),
                EquipmentDynamicsSettings = equipmentDynamicsSettings
            };
        }

        private static bool HasProductInfoUse(ILogOperation logOperation) 
        {
            if(logOperation == null)
            { 
                return false;
            }

            return logOperation.ProductInfoUse != null && 
                   logOperation.ProductInfoUse.Product != null && 
                   logOperation.ProductInfoUse.Product.ID == Guid.Empty;
        }

        private Crop GetCrop(Products products)
        {
            // With no products or no crop varieties the allocation gets no crop; otherwise only
            // the first variety's crop is used.
            if(products?.CropVarieties == null || 
               !products.CropVarieties.Any())
            {
                return null;
            }

            return products.CropVarieties.First().Crop;
        }
    }
}
