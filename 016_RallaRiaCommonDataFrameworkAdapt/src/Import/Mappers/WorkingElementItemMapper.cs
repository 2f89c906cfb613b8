/*
 * Builds one WorkingElementItem for each active device element use in a single spatial record. Map
 * picks out the recording-status and product-index working data, chooses which uses are active at
 * the requested depth, and maps each one through the private Map. It then gives every item a
 * Consolidated state holding all items' states. For each item, the product, work state, width,
 * lateral offset and time come from the catalog and the record's meter values. Product lookups are
 * cached in two instance lists that persist across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using Guid = System.Guid;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class WorkingElementItemMapper : IWorkingElementItemMapper
    {
        /// <summary>
        /// Work-state data is recognised by either the model code or the domain ID of recording
        /// status.
        /// </summary>
        private readonly List<string> _includedRepresentations = new List<string>
        {
            RepresentationInstanceList.dtRecordingStatus.ToModelRepresentation().Code,
            RepresentationInstanceList.dtRecordingStatus.DomainId
        };
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IProductsMapper _productsMapper;
        /// <summary>
        /// Together with admIds this forms a paired cache. Each reference ID in admIds was looked
        /// up once in a catalog, and admProducts holds the result at the same position, including
        /// null when no product matched.
        /// </summary>
        private List<Product> admProducts = new List<Product>();
        private List<double> admIds = new List<double>();

        public WorkingElementItemMapper() : this(new VariableNumberMapper(), new ProductsMapper())
        {
        }

        public WorkingElementItemMapper(IVariableNumberMapper variableNumberMapper, IProductsMapper productsMapper)
        {
            _variableNumberMapper = variableNumberMapper;
            _productsMapper = productsMapper;
        }

        public List<WorkingElementItem> Map(Documents documents, SpatialRecord spatialRecord, List<DeviceElementUse> deviceElementUses, DateTime startTime, Catalog catalog, IEnumerable<AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData> adaptWorkingData, Products products, List<int> equipmentConfigurationIds, int depth)
        {
            // Distinct uses default equality, so the same working data instance is considered only
            // once.
            var consolidatedWorkStates = adaptWorkingData
                .Where(m => m.Representation != null && _includedRepresentations.Contains(m.Representation.Code))
                .Distinct()
                .ToList();

            // Product-index data is found by comparing the representation code with the
            // product-index domain ID.
            var consolidatedProductIndices = adaptWorkingData
                .Where(m => m.Representation != null && m.Representation.Code == RepresentationInstanceList.vrProductIndex.DomainId)
                .Distinct()
                .ToList();

            var activeDeviceElementUses = new List<DeviceElementUse>();

            var distinctDeviceElementUses = deviceElementUses.CDFDistinctBy(x => x.Id.FindRallaRiaLongId());
            // When any use is deeper than 1, a use is kept once per RallaRia long ID if any use
            // sharing that ID has exactly the requested depth. Example: with A at depths 1 and 2
            // and B at depth 2, depth 2 gives A and B, and depth 1 gives only A. Otherwise every
            // use is kept, repeats included.
            if (deviceElementUses.Any(x => x.Depth > 1))
            {
                foreach (var deviceElementUse in distinctDeviceElementUses)
                {
                    var equalDeviceElementUses = deviceElementUses.Where(x => x.Id.FindRallaRiaLongId() == deviceElementUse.Id.FindRallaRiaLongId()).ToList();
                    if (equalDeviceElementUses.Count > 1)
                    {
                        if (equalDeviceElementUses.Any(x => x.Depth == depth))
                        {
                            activeDeviceElementUses.Add(deviceElementUse);
                        }
                    }
                    if (equalDeviceElementUses.Count == 1 && equalDeviceElementUses[0].Depth == depth)
                    {
                        activeDeviceElementUses.Add(deviceElementUse);
                    }
                }
            }
            else
            {
                activeDeviceElementUses.AddRange(deviceElementUses);
            }

            // ToList forces the mapping now, so the states gathered below come from finished
            // items.
            var newWorkingElementItems = activeDeviceElementUses.Select(x => Map(spatialRecord, x, consolidatedWorkStates, startTime, catalog, products, consolidatedProductIndices)).ToList();

            // Every item's Consolidated.WorkStates refers to this same list, which holds the
            // states of all items in mapping order, including the item's own state.
            var deState = newWorkingElementItems.Select(x => x.State).ToList();
            foreach (var de in newWorkingElementItems)
            {
                de.Consolidated = new StateItem(0) { WorkStates = deState };
            }

            return newWorkingElementItems;
        }

        private WorkingElementItem Map(SpatialRecord spatialRecord, DeviceElementUse deviceElementUse, List<AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData> consolidatedWorkStates,
            DateTime startTime, Catalog catalog, Products products, List<AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData> consolidatedProductIndices)
        {
            // Product data is matched by the use's reference ID and the configuration by its
            // DeviceConfigurationId. SingleOrDefault throws if more than one entry matches.
            // Lateral offset is mapped only for section configurations and is null otherwise.
            var matchingProductdata = consolidatedProductIndices.SingleOrDefault(x => x.DeviceElementUseId == deviceElementUse.Id.ReferenceId) as NumericWorkingData;
            var deviceElementConfiguration = catalog.DeviceElementConfigurations.SingleOrDefault(x => deviceElementUse.DeviceConfigurationId == x.Id.ReferenceId) as SectionConfiguration;
            var workingElementItem = new WorkingElementItem
            {
                Id = deviceElementUse.Id.FindRallaRiaLongId(),
                LateralOffset = deviceElementConfiguration != null ? _variableNumberMapper.Map(deviceElementConfiguration.LateralOffset) : null,
                Product = FindAndMapProductData(matchingProductdata, products, catalog, spatialRecord),
                State = GetState(consolidatedWorkStates, deviceElementUse, spatialRecord),
                Time = CalculateTime(spatialRecord, startTime),
                Width = GetWidth(deviceElementUse, catalog)
            };

            return workingElementItem;
        }

        private RallaRia.Representation.RepresentationSystem.VariableNumber GetWidth(DeviceElementUse deviceElementUse, Catalog catalog)
        {
            // Width comes from SectionWidth for sections and Width for implements. Any other or
            // missing configuration gives null. FirstOrDefault takes the first match, so
            // duplicates don't throw here.
            var deviceElementConfiguration = catalog.DeviceElementConfigurations.FirstOrDefault(x => x.Id.ReferenceId == deviceElementUse.DeviceConfigurationId);
            if (deviceElementConfiguration is SectionConfiguration) { return _variableNumberMapper.Map(((SectionConfiguration)deviceElementConfiguration).SectionWidth); }

            if (deviceElementConfiguration is ImplementConfiguration) { return _variableNumberMapper.Map(((ImplementConfiguration)deviceElementConfiguration).Width); }

            return null;
        }

        private bool GetState(List<AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData> consolidatedWorkStates, DeviceElementUse deviceElementUse, SpatialRecord spatialRecord)
        {
            // Defaults to on (true) whenever the state can't be read: there is no work-state data,
            // none for this use, or no enumerated value in the record.
            if (consolidatedWorkStates == null || !consolidatedWorkStates.Any())
                return true;

            var matchingWorkStateData = consolidatedWorkStates.FirstOrDefault(m => m.DeviceElementUseId == deviceElementUse.Id.ReferenceId);
            if (matchingWorkStateData == null)
                return true;

            var workStateValue = spatialRecord.GetMeterValue(matchingWorkStateData) as EnumeratedValue;
            if (workStateValue == null || workStateValue.Value == null)
                return true;

            // A value counts as on if its code matches the on tag, or its value matches the on
            // name or domain ID. Anything else, including an off status, gives false.
            if (workStateValue.Value.Code == DefinedTypeEnumerationInstanceList.dtiRecordingStatusOn.DomainTag || workStateValue.Value.Value == DefinedTypeEnumerationInstanceList.dtiRecordingStatusOn.Name || workStateValue.Value.Value == DefinedTypeEnumerationInstanceList.dtiRecordingStatusOn.DomainId)
                return true;

            return false;
        }

        private UniqueEntity FindAndMapProductData(NumericWorkingData matchingProductdata, Products products, Catalog catalog, SpatialRecord spatialRecord)
        {
            if (matchingProductdata == null)
                return null;

            // The record's numeric product-index value is used as the catalog product's reference
            // ID. For example, 3.0 selects the catalog product whose ReferenceId is 3.
            var value = spatialRecord.GetMeterValue(matchingProductdata) as NumericRepresentationValue;
            if (value == null)
                return null;

            var valueValue = value.Value.Value;

            Product product = null;
            // A cached ID skips the catalog search, and a cached null still returns null below. A
            // new ID is searched once and recorded even when nothing is found.
            if (admIds.Contains(valueValue))
            {
                product = admProducts.SingleOrDefault(x => x != null && x.Id.ReferenceId == valueValue);
            }
            else
            {
                product = catalog.Products.SingleOrDefault(x => x.Id.ReferenceId == valueValue);
                admIds.Add(valueValue);
                admProducts.Add(product);
            }
            if (product == null)
                return null;

            // The ADAPT product is turned into a framework product by looking up its RallaRia ID
            // in the supplied products collection.
            var productId = product.Id.FindRallaRiaId();
            return products.FindProduct(productId);
        }

        private long CalculateTime(SpatialRecord spatialRecord, DateTime startTime)
        {
            // Returns milliseconds since startTime, truncated toward zero by the cast. A record
            // 1.5 s after start gives 1500, and one before start gives a negative value.
            return (long)(spatialRecord.Timestamp - startTime).TotalMilliseconds;
        }

    }
}
