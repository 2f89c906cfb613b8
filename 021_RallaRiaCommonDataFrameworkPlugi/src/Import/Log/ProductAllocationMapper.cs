/*
 * Converts protobuf session product allocations into log ProductAllocation objects, each carrying
 * a crop, products, equipment data uses, control use and a matched working function. When no
 * allocations are given, it builds one bare allocation for each working function that is not data
 * collection, other or unknown. For each allocation it first resolves the working function by id
 * and type, then sets that function's tillage instances and crop, so the WorkingFunction objects
 * in the caller's list are changed in place. Products come from the allocation's crop-input id
 * map, resolved against the reference data. When that map is empty and there is only one
 * allocation, they come from the whole reference data instead, and duplicates by Id are removed
 * either way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Extensions;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class ProductAllocationMapper : IProductAllocationMapper
    {
        /// <summary>
        /// Each collaborator maps one part of an allocation; all are set once in a constructor and
        /// are never reassigned.
        /// </summary>
        private readonly IEquipmentDataUseMapper _equipmentDataUseMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;
        private readonly IFertilizerMapper _fertilizerMapper;
        private readonly IChemicalMapper _chemicalMapper;
        private readonly IProductMixMapper _productMixMapper;
        private readonly ITillageInfoMapper _tillageInfoMapper;
        private readonly IControlUseMapper _controlUseMapper;

        /// <summary>
        /// Wires the concrete default mapper for every collaborator.
        /// </summary>
        public ProductAllocationMapper() : this(new EquipmentDataUseMapper(), new CropVarietyMapper(), new FertilizerMapper(), new ChemicalMapper(), new ProductMixMapper(), new TillageInfoMapper(), new ControlUseMapper()) { }

        /// <summary>
        /// Arguments are stored without null checks, so a null mapper fails only when its Map is
        /// called.
        /// </summary>
        public ProductAllocationMapper(IEquipmentDataUseMapper equipmentDataUseMapper, ICropVarietyMapper cropVarietyMapper,
            IFertilizerMapper fertilizerMapper, IChemicalMapper chemicalMapper, IProductMixMapper productMixMapper, ITillageInfoMapper tillageInfoMapper, IControlUseMapper controlUseMapper)
        {
            _equipmentDataUseMapper = equipmentDataUseMapper;
            _cropVarietyMapper = cropVarietyMapper;
            _fertilizerMapper = fertilizerMapper;
            _chemicalMapper = chemicalMapper;
            _productMixMapper = productMixMapper;
            _tillageInfoMapper = tillageInfoMapper;
            _controlUseMapper = controlUseMapper;
        }

        /// <summary>
        /// The total allocation count is passed down so CreateProducts can tell a lone allocation
        /// from one of several. For example, one allocation with an empty crop-input map receives
        /// all reference products, while two such allocations receive none.
        /// </summary>
        public List<ObjectModel.Log.ProductAllocation> Map(List<CardModel.Models.Protobuf.session.ProductAllocation> productAllocations, ReferenceDataContext referenceDataContext, List<WorkingFunction> workingFunctions, ImportSettings importSettings)
        {
            if (productAllocations == null || !productAllocations.Any())
            {
                // This fallback ignores the reference data; each result holds only a working
                // function and the dynamics settings.
                return CreateProductAllocationsFromWorkingFunctions(workingFunctions, importSettings);
            }

            return productAllocations.Select(productAllocation => Map(productAllocation, referenceDataContext, workingFunctions, importSettings, productAllocations.Count())).ToList();
        }

        private List<ObjectModel.Log.ProductAllocation> CreateProductAllocationsFromWorkingFunctions(IEnumerable<WorkingFunction> workingFunctions, ImportSettings importSettings)
        {
            // Null entries are dropped along with data-collection, other and unknown functions.
            return workingFunctions.Where(x => x != null && !(IsOtherOrDataCollectionWorkingFunction(x.WorkingFunctionType)))
                .Select(x => CreateWorkingFunctionProductAllocation(x, importSettings)).ToList();
        }

        private ObjectModel.Log.ProductAllocation CreateWorkingFunctionProductAllocation(WorkingFunction workingFunction, ImportSettings importSettings)
        {
            // A null importSettings leaves EquipmentDynamicsSettings null rather than failing.
            return new ObjectModel.Log.ProductAllocation
            {
                WorkingFunction = workingFunction,
                EquipmentDynamicsSettings = importSettings?.EquipmentDynamicsSettings
            };
        }

        private ObjectModel.Log.ProductAllocation Map(CardModel.Models.Protobuf.session.ProductAllocation productAllocation, ReferenceDataContext referenceDataContext, List<WorkingFunction> workingFunctions, ImportSettings importSettings, int count)
        {
            // May be null when no function matches both id and type; the crop and tillage updates
            // below are then skipped, but the allocation is still built.
            var workingFunction = FindMatchingWorkingFunction(productAllocation, workingFunctions);
            if (productAllocation.tillage_info != null && workingFunction != null)
            {
                // Replaces any existing user-defined instances on the function with a single
                // tillage instance, rather than appending to them.
                workingFunction.UserDefinedTypeInstances = new List<UserDefinedTypeInstance>
                {
                    _tillageInfoMapper.Map(productAllocation.tillage_info)
                };
            }

            // The same Crop instance is shared by the working function, the returned allocation
            // and any varieties created from the map.
            var crop = CreateCrop(productAllocation, referenceDataContext);
            if (workingFunction != null)
            {
                workingFunction.Crop = crop;
            }

            return new ObjectModel.Log.ProductAllocation
            {
                Crop = crop,
                EquipmentDataUses = _equipmentDataUseMapper.Map(productAllocation.equipment_data_use, workingFunction),
                EquipmentDynamicsSettings = importSettings?.EquipmentDynamicsSettings,
                Products = CreateProducts(productAllocation.crop_input_id_map, referenceDataContext, crop, count),
                WorkingFunction = workingFunction,
                ControlUse = _controlUseMapper.Map(productAllocation.prescription_use)
            };
        }

        /// <summary>
        /// Returns null for a missing or zero crop id. A nonzero id not found in the reference data
        /// still yields a crop: crop_id 5 with no matching entry gives Crop { Id = 5, Name = null
        /// }.
        /// </summary>
        private static Crop CreateCrop(CardModel.Models.Protobuf.session.ProductAllocation productAllocation, ReferenceDataContext referenceDataContext)
        {
            var entityCrop = referenceDataContext.crop.FirstOrDefault(c => c.crop_id == productAllocation.crop_id);
            if (productAllocation.crop_id != null && productAllocation.crop_id != 0)
            {
                return new Crop
                {
                    Id = productAllocation.crop_id.Value,
                    Name = entityCrop?.name
                };
            }

            return null;
        }

        /// <summary>
        /// Builds empty lists first, fills them from one of two sources, then removes duplicates by
        /// Id.
        /// </summary>
        private Products CreateProducts(List<CropInputIDMapEntry> cropInputIdMapEntries, ReferenceDataContext referenceDataContext, Crop crop, int count)
        {
            var products = CreateProducts();

            if (cropInputIdMapEntries.Any())
            {
                AddProductsFromCropInputMapEntries(cropInputIdMapEntries, referenceDataContext, products, crop);
            }
            else if (count == 1)
            {
                // Reached only with an empty map and exactly one allocation: every variety,
                // fertilizer, chemical and product mix in the reference data is attached. With two
                // or more allocations and empty maps, each gets empty product lists.
                foreach (var variety in referenceDataContext.variety)
                {
                    products.CropVarieties.Add(_cropVarietyMapper.Map(variety, crop));
                }

                foreach (var fertilizer in referenceDataContext.fertilizer)
                {
                    products.Fertilizers.Add(_fertilizerMapper.Map(fertilizer, referenceDataContext.product_type));
                }

                foreach (var chemical in referenceDataContext.chemical)
                {
                    products.Chemicals.Add(_chemicalMapper.Map(chemical, referenceDataContext.product_type));
                }

                foreach (var productMix in referenceDataContext.product_mix)
                {
                    products.ProductMixes.Add(_productMixMapper.Map(productMix));
                }
            }

            // Deduplicates because both the map entries and the reference data can yield the same
            // Id more than once.
            return GetDistinctProducts(products);
        }

        /// <summary>
        /// Entries whose erid is null or empty are skipped entirely. An entry whose type is none of
        /// the four handled kinds adds nothing.
        /// </summary>
        private void AddProductsFromCropInputMapEntries(IEnumerable<CropInputIDMapEntry> cropInputIdMapEntries, ReferenceDataContext referenceDataContext, Products products, Crop crop)
        {
            foreach (var cropInputIdMapEntry in cropInputIdMapEntries)
            {
                string productGuid;
                if (!string.IsNullOrEmpty(cropInputIdMapEntry.crop_input_erid))
                {
                    productGuid = cropInputIdMapEntry.crop_input_erid;
                    // The four type checks are independent ifs, but an entry has one type, so at
                    // most one branch adds a product.
                    if (cropInputIdMapEntry.crop_input_type == CardModel.Models.Protobuf.masterdata.ECropInputType.CIT_Chemical)
                    {
                        if (referenceDataContext.chemical.Any(c => c.crop_input.entity.erid == productGuid))
                        {
                            // When the erid is found, the full reference entity is mapped together
                            // with the product types. Otherwise a placeholder holding only the
                            // parsed Id is added. Guid.Parse throws a FormatException if the erid
                            // is not a GUID string.
                            products.Chemicals.Add(_chemicalMapper.Map(referenceDataContext.chemical.First(c => c.crop_input.entity.erid == productGuid),
                                referenceDataContext.product_type));
                        }
                        else
                        {
                            products.Chemicals.Add(new Chemical()
                            {
                                Id = Guid.Parse(cropInputIdMapEntry.crop_input_erid)
                            });
                        }
                    }

                    if (cropInputIdMapEntry.crop_input_type == CardModel.Models.Protobuf.masterdata.ECropInputType.CIT_Fertilizer)
                    {
                        if (referenceDataContext.fertilizer.Any(c => c.crop_input.entity.erid == productGuid))
                        {
                            products.Fertilizers.Add(_fertilizerMapper.Map(referenceDataContext.fertilizer.First(c => c.crop_input.entity.erid == productGuid),
                                referenceDataContext.product_type));
                        }
                        else
                        {
                            products.Fertilizers.Add(new Fertilizer()
                            {
                                Id = Guid.Parse(cropInputIdMapEntry.crop_input_erid)
                            });
                        }
                    }

                    if (cropInputIdMapEntry.crop_input_type == CardModel.Models.Protobuf.masterdata.ECropInputType.CIT_Variety)
                    {
                        if (referenceDataContext.variety.Any(c => c.crop_input.entity.erid == productGuid))
                        {
                            products.CropVarieties.Add(_cropVarietyMapper.Map(referenceDataContext.variety.First(c => c.crop_input.entity.erid == productGuid), crop));
                        }
                        else
                        {
                            // Unlike the other placeholders, a variety placeholder also carries
                            // the allocation's crop, which may be null.
                            products.CropVarieties.Add(new CropVariety
                            {
                                Id = Guid.Parse(cropInputIdMapEntry.crop_input_erid),
                                Crop = crop
                            });
                        }
                    }

                    if (cropInputIdMapEntry.crop_input_type == CardModel.Models.Protobuf.masterdata.ECropInputType.CIT_ProductMix)
                    {
                        if (referenceDataContext.product_mix.Any(c => c.crop_input.entity.erid == productGuid))
                        {
                            // Mix entities found by erid are mapped with the whole reference
                            // context, whereas the fallback path in CreateProducts maps them
                            // without it.
                            products.ProductMixes.Add(_productMixMapper.Map(referenceDataContext.product_mix.First(c => c.crop_input.entity.erid == productGuid), referenceDataContext));
                        }
                        else
                        {
                            products.ProductMixes.Add(new ProductMix
                            {
                                Id = Guid.Parse(cropInputIdMapEntry.crop_input_erid)
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// DistinctBy keeps the first item for each Id. Two map entries with the same chemical erid
        /// therefore leave one chemical, which is the first one added. The passed instance is
        /// modified and returned.
        /// </summary>
        private Products GetDistinctProducts(Products products)
        {
            products.Chemicals = products.Chemicals.DistinctBy(c => c.Id).ToList();
            products.Fertilizers = products.Fertilizers.DistinctBy(c => c.Id).ToList();
            products.CropVarieties = products.CropVarieties.DistinctBy(c => c.Id).ToList();
            products.ProductMixes = products.ProductMixes.DistinctBy(c => c.Id).ToList();
            return products;
        }

        /// <summary>
        /// Starts every list empty so the Add calls need no null checks.
        /// </summary>
        private Products CreateProducts()
        {
            return new Products
            {
                CropVarieties = new List<CropVariety>(),
                Chemicals = new List<Chemical>(),
                Fertilizers = new List<Fertilizer>(),
                ProductMixes = new List<ProductMix>(),
            };
        }

        private static WorkingFunction FindMatchingWorkingFunction(CardModel.Models.Protobuf.session.ProductAllocation productAllocation, List<WorkingFunction> workingFunctions)
        {
            // SingleOrDefault throws InvalidOperationException if more than one working function
            // shares the allocation's id.
            var workingFunction = workingFunctions.SingleOrDefault(x => x.Id == productAllocation.working_function_id);
            if (workingFunction == null)
            {
                return null;
            }

            // The protobuf function type is converted with the found function's WorkingData. The
            // second lookup then requires both the id and the converted type to match, comparing
            // through ToString. A function with the right id but a different type gives null.
            var operationType = productAllocation.working_function_type.ToCdf(workingFunction.WorkingData);
            return workingFunctions.SingleOrDefault(x => x.Id == productAllocation.working_function_id && x.WorkingFunctionType.ToString() == operationType.ToString());
        }

        private static bool IsOtherOrDataCollectionWorkingFunction(OperationType operationType)
        {
            // Unknown is treated like data collection and other operations, so such functions get
            // no allocation in the fallback path.
            return operationType.IsDataCollection() || operationType.IsOtherOp() || (operationType == OperationType.Unknown);
        }
    }
}
