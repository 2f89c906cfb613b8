/*
 * Turns one logged session into ADAPT OperationData records for export, plus a setup-only pass
 * that runs the product and equipment mappers against the catalog. Map is a lazy iterator that
 * yields records in a fixed order. Product allocation records come first. Records typed
 * UserToolData follow, one for each other working function from the utility. Last come
 * DataCollection records for data-collection working functions that no allocation already uses.
 * Each record gets equipment configuration ids from its working function's frame and the working
 * function id as a unique id. Its device element uses and spatial records are reached through
 * delegates set on the record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class OperationDataMapper : IOperationDataMapper
    {
        private readonly ICropProtectionProductMapper _cropProtectionProductMapper;
        private readonly ICropNutritionProductMapper _cropNutritionProductMapper;
        private readonly IMixProductMapper _mixProductMapper;
        private readonly ICropVarietyProductMapper _cropVarietyProductMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IOperationTypeConverter _operationTypeConverter;
        private readonly ISpatialRecordMapper _spatialRecordMapper;
        private readonly IDeviceElementUseMapper _deviceElementUseMapper;
        private readonly IEquipmentConfigurationMapper _equipmentConfigurationMapper;
        /// <summary>
        /// Supplies the working functions outside product allocations; each one becomes its own
        /// UserToolData record in Map.
        /// </summary>
        private readonly INoneProductAllocationWorkingFunctionUtility _noneProductAllocationWorkingFunctionUtility;
        private readonly IContextItemMapper _contextItemMapper;

        /// <summary>
        /// Builds the default collaborators in the order of the injecting constructor's parameters,
        /// which is not the order the fields are declared in.
        /// </summary>
        public OperationDataMapper()
            : this(
                new CropProtectionProductMapper(),
                new CropNutritionProductMapper(),
                new MixProductMapper(),
                new CropVarietyProductMapper(),
                new UniqueIdMapper(),
                new DeviceElementUseMapper(),
                new OperationTypeConverter(),
                new SpatialRecordMapper(),
                new EquipmentConfigurationMapper(),
                new NoneProductAllocationWorkingFunctionUtility(),
                new ContextItemMapper())
        {
        }

        /// <summary>
        /// Stores the collaborators without checking for null, so a missing one fails only when the
        /// code first calls it.
        /// </summary>
        public OperationDataMapper(
            ICropProtectionProductMapper cropProtectionProductMapper,
            ICropNutritionProductMapper cropNutritionProductMapper,
            IMixProductMapper mixProductMapper,
            ICropVarietyProductMapper cropVarietyProductMapper,
            IUniqueIdMapper uniqueIdMapper,
            IDeviceElementUseMapper deviceElementUseMapper,
            IOperationTypeConverter operationTypeConverter,
            ISpatialRecordMapper spatialRecordMapper,
            IEquipmentConfigurationMapper equipmentConfigurationMapper,
            INoneProductAllocationWorkingFunctionUtility noneProductAllocationWorkingFunctionUtility,
            IContextItemMapper contextItemMapper)
        {
            _cropProtectionProductMapper = cropProtectionProductMapper;
            _cropNutritionProductMapper = cropNutritionProductMapper;
            _mixProductMapper = mixProductMapper;
            _cropVarietyProductMapper = cropVarietyProductMapper;
            _uniqueIdMapper = uniqueIdMapper;
            _deviceElementUseMapper = deviceElementUseMapper;
            _operationTypeConverter = operationTypeConverter;
            _spatialRecordMapper = spatialRecordMapper;
            _equipmentConfigurationMapper = equipmentConfigurationMapper;
            _noneProductAllocationWorkingFunctionUtility = noneProductAllocationWorkingFunctionUtility;
            _contextItemMapper = contextItemMapper;
        }

        /// <summary>
        /// Maps the SessionContext to ADAPT OperationData
        /// </summary>
        /// <param name="catalog">ADAPT Catalog</param>
        /// <param name="documents">ADAPT Documents</param>
        /// <param name="sessionContext">SessionContext</param>
        /// <param name="loggedDataReferenceId">parent ADAPT object</param>
        /// <param name="startTime">time session starts</param>
        /// <param name="loadId">the id of the aggregate record</param>
        /// <returns>ADAPT OperationData</returns>
        public IEnumerable<OperationData> Map(Catalog catalog, Documents documents, SessionContext sessionContext, int loggedDataReferenceId, DateTime startTime, int? loadId)
        {
            // product allocations
            foreach (var operationData in MapProductAllocationOperationData(catalog, sessionContext, startTime, loadId))
            {
                // Because Map is an iterator, nothing here runs until the result is enumerated,
                // and each enumeration runs all the mapping again. A null session or a null
                // OperationsContext.ProductAllocations throws on the first MoveNext, because
                // MapProductAllocationOperationData dereferences them directly.
                yield return operationData;
            }

            // none product allocation other tool data
            var otherTypeWorkingFunctions = _noneProductAllocationWorkingFunctionUtility.GetOtherTypeWorkingFunctions(sessionContext);
            // A null list of other working functions produces no UserToolData records, and the
            // data collection records still follow. An empty list carries on.
            if (otherTypeWorkingFunctions != null)
            {
                // Null entries are skipped. Each remaining working function becomes a record with
                // no products and no equipment data uses.
                foreach (var workingFunction in otherTypeWorkingFunctions.Where(w => w != null))
                {
                    yield return MapOperationData(catalog, sessionContext, startTime, loadId, workingFunction, OperationTypeEnum.UserToolData);
                }
            }

            // data collection data
            var dataCollectionWorkingFunction = GetDataCollectionWorkingFunction(sessionContext);
            // Null means the session has no frames with working functions, or allocations exist
            // but no data-collection functions were found.
            if (dataCollectionWorkingFunction == null)
            {
                yield break;
            }

            // Any forces evaluation of the deferred query, including the Except against allocation
            // working functions.
            if (!dataCollectionWorkingFunction.Any())
            {
                yield break;
            }

            foreach (var workingFunction in dataCollectionWorkingFunction.Where(x => x != null))
            {
                // These records also carry no products, so the spatial record mapper receives a
                // null product list.
                yield return MapOperationData(catalog, sessionContext, startTime, loadId, workingFunction, OperationTypeEnum.DataCollection);
            }
        }

        /// <summary>
        /// Collects every DataCollection working function across all frames and removes any working
        /// function already referenced by a product allocation, since those have already produced
        /// records. For example, if the frames hold DataCollection functions A and B and an
        /// allocation uses B, only A is returned. Except uses the type's default equality and also
        /// drops duplicates. The unfiltered path, taken when no allocation has a working function,
        /// keeps duplicates.
        /// </summary>
        private IEnumerable<WorkingFunction> GetDataCollectionWorkingFunction(SessionContext sessionContext)
        {
            // A null session, context or allocation list makes this null, which the next check
            // treats the same as an empty sequence.
            var allocationWorkingFunction = sessionContext?.OperationsContext?.ProductAllocations?
                    .Where(x => x.WorkingFunction != null).Select(x => x.WorkingFunction);
            // Frames whose WorkingFunctions is null are skipped rather than flattened.
            var dataCollectionWorkingFunction = sessionContext?.EquipmentModel?.Frames?.Where(x => x?.WorkingFunctions != null).SelectMany(x => x.WorkingFunctions)?.Where(x => x != null && x.WorkingFunctionType == OperationType.DataCollection);

            if (allocationWorkingFunction == null || !allocationWorkingFunction.Any())
            {
                return dataCollectionWorkingFunction;
            }

            if (dataCollectionWorkingFunction == null)
            {
                // The caller treats null as "no data collection records".
                return null;
            }

            return dataCollectionWorkingFunction.Except(allocationWorkingFunction);
        }

        /// <summary>
        /// Each allocation yields one or more records. When mapped products exist and the working
        /// function logs vrProductIndex data, one record covers all the products. Otherwise each
        /// product gets its own record, so an allocation with two chemicals and one fertilizer
        /// yields three records that share the working function's unique id. An allocation with no
        /// mapped products yields one record without products.
        /// </summary>
        private IEnumerable<OperationData> MapProductAllocationOperationData(Catalog catalog, SessionContext sessionContext, DateTime startTime, int? loadId)
        {
            foreach (var productAllocation in sessionContext.OperationsContext.ProductAllocations)
            {
                var products = MapProducts(catalog, productAllocation);
                var frames = sessionContext.EquipmentModel?.Frames;
                if (products != null && products.Any())
                {
                    if (productAllocation.WorkingFunction?.WorkingData != null 
                        && productAllocation.WorkingFunction.WorkingData.Any(x => x.Representation == RepresentationInstanceList.vrProductIndex))
                    {
                        foreach (var product in products)
                        {
                            // Tags each product with the working function id and session id, so
                            // the product can be tied back to the index-based data in the shared
                            // record.
                            product.ContextItems.Add(MakeContextItem(productAllocation.WorkingFunction.Id, sessionContext.Id));
                        }
                        yield return Map(catalog, sessionContext.Id, productAllocation, products, startTime, frames, loadId);
                        // Skips the per-product records, so these products are not exported twice.
                        continue;
                    }
                    foreach (var product in products)
                    {
                        yield return Map(catalog, sessionContext.Id, productAllocation, product, startTime, frames, loadId);
                    }
                }
                else
                {
                    // The cast selects the single-product overload. A null product gives empty
                    // ProductIds and no product-specific device element uses.
                    yield return Map(catalog, sessionContext.Id, productAllocation, (Product)null, startTime, frames, loadId);
                }
            }
        }

        /// <summary>
        /// Builds a record for a working function outside any product allocation. It passes no
        /// equipment data uses and no product list, so the only links are the frame configuration
        /// and the working function id.
        /// </summary>
        private OperationData MapOperationData(Catalog catalog, SessionContext sessionContext, DateTime startTime, int? loadId
            , WorkingFunction otherTypeWorkingFunction
            , OperationTypeEnum operationTypeEnum)
        {
            var userToolOperationData = new OperationData
            {
                OperationType = operationTypeEnum,
                LoadId = loadId,
                EquipmentConfigurationIds = GetEquipmentConfigurationIds(otherTypeWorkingFunction.Frame, catalog, sessionContext.Id)
            };
            var operationDataReferenceId = _uniqueIdMapper.Map(otherTypeWorkingFunction.Id);
            userToolOperationData.Id.UniqueIds.Add(operationDataReferenceId);
            CreateDeviceElementUsesAndSpatialRecordDelegates(otherTypeWorkingFunction, null, startTime,
                userToolOperationData, sessionContext.EquipmentModel?.Frames, catalog, null);
            return userToolOperationData;
        }

        /// <summary>
        /// Runs only the product and equipment configuration mappers for each allocation and
        /// discards their results, keeping just their effect on the catalog passed in. A null
        /// working function skips the equipment mapper.
        /// </summary>
        public void MapSetupDataToCatalog(Catalog catalog, SessionContext session)
        {
            foreach (var productAllocation in session.OperationsContext.ProductAllocations)
            {
                MapProducts(catalog, productAllocation);
                GetEquipmentConfigurationIds(productAllocation.WorkingFunction?.Frame, catalog, session.Id);
            }
        }

        /// <summary>
        /// Single-product overload. The product is also passed to device element use mapping, so
        /// those uses can be specific to it. Only this overload maps user-defined type instances
        /// into context items.
        /// </summary>
        private OperationData Map(Catalog catalog, Guid sessionContextId, ProductAllocation productAllocation, Product product, DateTime startTime, IEnumerable<Frame> frames, int? loadId)
        {
            var productList = product != null ? new List<Product> { product } : new List<Product>();
            var operationData = new OperationData
            {
                OperationType = FindAndMapOperationType(productAllocation),
                ProductIds = GetProductIds(productList),
                EquipmentConfigurationIds = GetEquipmentConfigurationIds(productAllocation.WorkingFunction?.Frame, catalog, sessionContextId),
                LoadId = loadId,
                ContextItems = _contextItemMapper.MapUserDefinedTypeInstance(productAllocation.WorkingFunction?.UserDefinedTypeInstances)
            };
            CreateDeviceElementUsesAndSpatialRecordDelegates(productAllocation.WorkingFunction, productAllocation.EquipmentDataUses, startTime, operationData, frames, catalog, productList, product);
            // Without a working function the record keeps type Unknown and gets no unique id.
            if (productAllocation.WorkingFunction != null)
            {
                var operationDataReferenceId = _uniqueIdMapper.Map(productAllocation.WorkingFunction.Id);
                operationData.Id.UniqueIds.Add(operationDataReferenceId);
            }
            return operationData;
        }

        /// <summary>
        /// Multi-product overload, used for vrProductIndex allocations. No single product is passed
        /// to device element use mapping and no context items are mapped, and the spatial mapper
        /// receives the full product list.
        /// </summary>
        private OperationData Map(Catalog catalog, Guid sessionContextId, ProductAllocation productAllocation, List<Product> products, DateTime startTime, IEnumerable<Frame> frames, int? loadId)
        {
            var operationData = new OperationData
            {
                OperationType = FindAndMapOperationType(productAllocation),
                ProductIds = GetProductIds(products),
                EquipmentConfigurationIds = GetEquipmentConfigurationIds(productAllocation.WorkingFunction?.Frame, catalog, sessionContextId),
                LoadId = loadId
            };
            CreateDeviceElementUsesAndSpatialRecordDelegates(productAllocation?.WorkingFunction, productAllocation?.EquipmentDataUses, startTime, operationData, frames, catalog, products);
            if (productAllocation?.WorkingFunction != null)
            {
                var operationDataReferenceId = _uniqueIdMapper.Map(productAllocation.WorkingFunction.Id);
                operationData.Id.UniqueIds.Add(operationDataReferenceId);
            }
            return operationData;
        }

        /// <summary>
        /// With referenceId 42, Value becomes "42," followed by the session Guid in its default
        /// hyphenated form.
        /// </summary>
        private static ContextItem MakeContextItem(long referenceId, Guid sessionId)
        {
            return new ContextItem
            {
                Code = ContextItemCodes.WorkingFunctionId,
                Value = $"{referenceId},{sessionId}"
            };
        }

        /// <summary>
        /// Returns at most one id, the reference id of the configuration built for the frame. A
        /// null frame or a null configuration gives an empty list, not null, so OperationData
        /// always gets a list.
        /// </summary>
        private List<int> GetEquipmentConfigurationIds(Frame frame, Catalog catalog, Guid sessionContextId)
        {
            if (frame == null)
            {
                return new List<int>();
            }

            // The second argument is passed as null here.
            var configuration = _equipmentConfigurationMapper.Map(frame, null, sessionContextId, catalog);
            if (configuration == null)
            {
                return new List<int>();
            }

            var things = new List<int>
            {
                configuration.Id.ReferenceId
            };
            return things;
        }

        /// <summary>
        /// Returns null when the allocation has no Products object, and an empty list when every
        /// mapper yields nothing. All four mappers run before any result is added. The order of the
        /// list is chemicals, fertilizers, mixes, then crop varieties, and ProductIds follows that
        /// order. Only the crop variety mapper also receives the allocation's crop.
        /// </summary>
        private List<Product> MapProducts(Catalog catalog, ProductAllocation productAllocation)
        {
            var products = new List<Product>();
            // The caller checks for this null and treats it the same as an empty list.
            if (productAllocation.Products == null) return null;
            var cropProtectionProducts = _cropProtectionProductMapper.Map(catalog, productAllocation.Products.Chemicals, Context.Documentation);
            var cropNutritionProducts = _cropNutritionProductMapper.Map(catalog, productAllocation.Products.Fertilizers, Context.Documentation);
            var mixProducts = _mixProductMapper.Map(catalog, productAllocation.Products.ProductMixes, Context.Documentation);
            var cropVarietyProducts = _cropVarietyProductMapper.Map(catalog, productAllocation.Products.CropVarieties, Context.Documentation, productAllocation.Crop);
            if (cropProtectionProducts != null && cropProtectionProducts.Any())
            {
                products.AddRange(cropProtectionProducts);
            }
            if (cropNutritionProducts != null && cropNutritionProducts.Any())
            {
                products.AddRange(cropNutritionProducts);
            }
            if (mixProducts != null && mixProducts.Any())
            {
                products.AddRange(mixProducts);
            }
            if (cropVarietyProducts != null && cropVarietyProducts.Any())
            {
                products.AddRange(cropVarietyProducts);
            }
            return products;
        }


        private OperationTypeEnum FindAndMapOperationType(ProductAllocation productAllocation)
        {
            if (productAllocation.WorkingFunction != null)
            {
                // The working function's own type decides the record type, so allocations on
                // different working functions can produce different operation types.
                return _operationTypeConverter.Convert(productAllocation.WorkingFunction.WorkingFunctionType);
            }
            return OperationTypeEnum.Unknown;

        }

        /// <summary>
        /// Keeps the list order and skips null entries. A null list gives an empty list.
        /// </summary>
        private static List<int> GetProductIds(List<Product> products)
        {
            if (products == null)
            {
                return new List<int>();
            }

            return products.Where(p => p != null).Select(p => p.Id.ReferenceId).ToList();
        }

        /// <summary>
        /// Wires the delegates that consumers of OperationData call later. GetSpatialRecords is set
        /// to return an empty list first, so a record without device element uses still answers it.
        /// In that case GetDeviceElementUses and MaxDepth are left unset.
        /// </summary>
        private void CreateDeviceElementUsesAndSpatialRecordDelegates(WorkingFunction workingFunction,
            IEnumerable<OpEquipmentDataUse> equipmentDataUses, DateTime startTime,
            OperationData operationData, IEnumerable<Frame> frames, Catalog catalog, List<Product> products,
            Product product = null)
        {
            // ToList materialises the uses once, so both delegates and the working data query
            // share the same instances.
            var deviceElementUses = GetDeviceElementUses(workingFunction, equipmentDataUses,
                operationData.Id.ReferenceId, frames, catalog, product).ToList();

            operationData.GetSpatialRecords = () => new List<SpatialRecord>();
            if (!deviceElementUses.Any())
            {
                return;
            }

            // For example, uses at depths 0, 1 and 1 give MaxDepth 1, and GetDeviceElementUses(1)
            // returns the two depth-1 uses.
            operationData.GetDeviceElementUses = i => deviceElementUses.Where(x => x.Depth == i);

            var max = deviceElementUses.Max(x => x.Depth);
            operationData.MaxDepth = max;

            // Stays deferred over the materialised list and is only evaluated when spatial records
            // are requested.
            var workingData = deviceElementUses.SelectMany(x => x.GetWorkingDatas());

            // Without a StreamView the record keeps the empty spatial record delegate even when it
            // has device element uses.
            if (workingFunction?.StreamView != null)
            {
                // The spatial rows are mapped again each time the delegate is called, using the
                // start time, the collected working data and the product list captured here.
                operationData.GetSpatialRecords =
                    () =>
                        _spatialRecordMapper.Map(workingFunction.StreamView.SpatialRows, startTime,
                            workingData, products);
            }
        }

        private IEnumerable<DeviceElementUse> GetDeviceElementUses(WorkingFunction workingFunction,
            IEnumerable<OpEquipmentDataUse> equipmentDataUses, int operationDataReference, IEnumerable<Frame> frames, Catalog catalog, Product product = null)
        {
            // The result comes back grouped by depth; flattening it loses nothing because each use
            // keeps its own Depth, which the delegate above filters on.
            var deviceElementUsesByDepth = _deviceElementUseMapper.MapAllDeviceElementUsesByDepth(workingFunction, equipmentDataUses, operationDataReference, frames, catalog, product);

            if (deviceElementUsesByDepth != null)
            {
                return deviceElementUsesByDepth.SelectMany(x => x.Value);
            }

            // A null result from the mapper becomes an empty list, which makes the caller return
            // early with only the empty spatial record delegate set.
            return new List<DeviceElementUse>();
        }
    }
}
