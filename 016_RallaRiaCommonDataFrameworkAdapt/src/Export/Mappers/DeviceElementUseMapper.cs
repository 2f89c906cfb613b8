/*
 * Builds the ADAPT device element uses for one logged working function, grouped by depth 0 to 3.
 * The public entry point sorts the working elements into master, meter, section and row groups. It
 * then maps each element into a DeviceElementUse with its section configuration, left-to-right
 * order and working data. Working data tied to no element is attached only to depth-0 uses, and
 * every use also gets section-state, heading and distance-traveled data. The injected working
 * data, unique id and section configuration mappers do the per-item conversions.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using AgGateway.ADAPT.Representation.UnitSystem;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using CompoundIdentifierExtensions = RallaRia.CommonDataFramework.AdaptMapper.Extensions.CompoundIdentifierExtensions;
using Log = RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class DeviceElementUseMapper : IDeviceElementUseMapper
    {
        private readonly IWorkingDataMapper _workingDataMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly ISectionConfigurationMapper _sectionConfigurationMapper;

        /// <summary>
        /// Passes the default concrete mappers to the constructor that takes them as parameters.
        /// </summary>
        public DeviceElementUseMapper()
            : this(new WorkingDataMapper(), new UniqueIdMapper(), new SectionConfigurationMapper())
        {
        }

        public DeviceElementUseMapper(IWorkingDataMapper workingDataMapper, IUniqueIdMapper uniqueIdMapper, ISectionConfigurationMapper sectionConfigurationMapper)
        {
            _workingDataMapper = workingDataMapper;
            _uniqueIdMapper = uniqueIdMapper;
            _sectionConfigurationMapper = sectionConfigurationMapper;
        }

        /// <summary>
        /// With no function or no working elements, the result holds only key 0 with an empty list.
        /// Otherwise it holds keys 0 through 3, and any of those lists may be empty.
        /// </summary>
        public Dictionary<int, List<DeviceElementUse>> MapAllDeviceElementUsesByDepth(Log.WorkingFunction workingFunction, IEnumerable<Log.OpEquipmentDataUse> equipmentDataUses, int operationDataReferenceId, IEnumerable<Log.Frame> frames, Catalog catalog, Product product = null)
        {
            if (workingFunction == null || workingFunction.WorkingElements == null)
            {
                return new Dictionary<int, List<DeviceElementUse>> { { 0, new List<DeviceElementUse>() } };
            }

            return GetDeviceElementUsesByDepth(workingFunction, equipmentDataUses, operationDataReferenceId, frames, catalog, product);
        }

        private Dictionary<int, List<DeviceElementUse>> GetDeviceElementUsesByDepth(Log.WorkingFunction workingFunction, IEnumerable<Log.OpEquipmentDataUse> equipmentDataUses, int operationDataReferenceId, IEnumerable<Log.Frame> frames, Catalog catalog, Product product = null)
        {
            var masterLevelUses = workingFunction.WorkingElements;
            // When equipment data uses are given, their working elements replace the function's
            // own, with duplicates removed by Distinct.
            if (equipmentDataUses != null && equipmentDataUses.Any())
            {
                masterLevelUses = equipmentDataUses.SelectMany(x => x.WorkingElements).Distinct();
            }

            var workingElements0 = masterLevelUses.Where(IsMasterLevelData).ToList();
            // Depth 0 is never left empty. A master element is made up with an Id one past the
            // highest seen (ids 3, 5 and 7 give 8, and no elements give 1) and the first element's
            // parent rank.
            if (!workingElements0.Any())
            {
                workingElements0.Add(new Log.WorkingElement
                {
                    IsMasterLevel = true,
                    Id = masterLevelUses.Any() ? masterLevelUses.Max(x => x.Id) + 1 : 1,
                    ParentRank = masterLevelUses.FirstOrDefault()?.ParentRank
                });
            }
            // Each level flag is tested on its own, so an element flagged as both meter and
            // section lands at depths 1 and 2, while depth 3 takes only rows that are not meters.
            var workingElements1 = masterLevelUses.Where(x => x.IsMeterLevel).ToList();
            var workingElements2 = masterLevelUses.Where(x => (x.IsSectionLevel && !x.IsRowLevel)).ToList();
            var workingElements3 = masterLevelUses.Where(x => (x.IsRowLevel && !x.IsMeterLevel)).ToList();

            if (workingFunction.WorkingData != null)
            {
                // With a product given and product data on the function, a depth-3 row is kept
                // only when its product-data stream has an item for that product. Single requires
                // each row to have exactly one product-data datum, or it throws.
                if (workingFunction.WorkingData.Any(x => x.IsProductData) && product != null)
                {
                    workingElements3 = workingElements3.Where(x => x.WorkingData.Single(y => y.IsProductData).Stream.DataItems.Where(z => z.Product != null && z.Product.Id == product.Id.FindRallaRiaId()).Any()).ToList();
                }
            }

            // These are the function's working data that belong to no element, turned into a list
            // once so every level sees the same list.
            var workingDataToPromote = GetWorkingDataToPromoteToMasterLevel(workingFunction.WorkingData).ToList();

            var deviceElementUsesByDepth = new Dictionary<int, List<DeviceElementUse>>();

            // Depths are added in a fixed order from 0 to 3, and each depth gets a key even when
            // its group is empty.
            var deviceElementUses = MapUsesAtLevel(workingFunction, operationDataReferenceId, workingElements0, workingDataToPromote, 0, frames, catalog);
            deviceElementUsesByDepth.Add(0, deviceElementUses);

            deviceElementUses = MapUsesAtLevel(workingFunction, operationDataReferenceId, workingElements1, workingDataToPromote, 1, frames, catalog);
            deviceElementUsesByDepth.Add(1, deviceElementUses);

            deviceElementUses = MapUsesAtLevel(workingFunction, operationDataReferenceId, workingElements2, workingDataToPromote, 2, frames, catalog);
            deviceElementUsesByDepth.Add(2, deviceElementUses);

            deviceElementUses = MapUsesAtLevel(workingFunction, operationDataReferenceId, workingElements3, workingDataToPromote, 3, frames, catalog);
            deviceElementUsesByDepth.Add(3, deviceElementUses);

            return deviceElementUsesByDepth;
        }

        private static IEnumerable<Log.WorkingData> GetWorkingDataToPromoteToMasterLevel(IEnumerable<Log.WorkingData> workingData)
        {
            // A null input gives an empty sequence instead of throwing.
            if (workingData == null)
            {
                yield break;
            }

            foreach (var workingDatum in workingData.Where(workingDatum => workingDatum.WorkingElements == null || !workingDatum.WorkingElements.Any()))
            {
                yield return workingDatum;
            }
        }

        private List<DeviceElementUse> MapUsesAtLevel(Log.WorkingFunction workingFunction, int operationDataReferenceId, IEnumerable<Log.WorkingElement> masterLevelUses, List<Log.WorkingData> workingDataToPromote, int level, IEnumerable<Log.Frame> frames, Catalog catalog)
        {
            // Each element becomes one DeviceElementUse, kept in the group's order.
            return masterLevelUses.Select(s => Map(workingFunction, s, level, operationDataReferenceId, workingDataToPromote, frames, catalog)).ToList();
        }

        private DeviceElementUse Map(Log.WorkingFunction workingFunction, Log.WorkingElement workingElement, int level, int operationDataReferenceId, List<Log.WorkingData> workingDataToPromote, IEnumerable<Log.Frame> frames, Catalog catalog)
        {
            // The configuration may be null, and the use then gets DeviceConfigurationId 0.
            var sectionConfig = _sectionConfigurationMapper.Map(workingElement, catalog);
            SetConfigsDeviceElementId(workingElement, frames, catalog, sectionConfig);

            var deviceElementUse = new DeviceElementUse
            {
                Depth = level,
                OperationDataId = operationDataReferenceId,
                Order = FindOrder(workingFunction, workingElement),
                DeviceConfigurationId = sectionConfig?.Id.ReferenceId ?? 0
            };
            // The use's unique id comes from the working element Id, which links the exported use
            // back to its source element.
            deviceElementUse.Id.UniqueIds.Add(_uniqueIdMapper.Map((long) workingElement.Id));
            var workingDataIdsToPromoteToMaster = workingDataToPromote.Select(d => d.Id);

            // Make sure working data is not promoted twice.
            var workingDatasToMap = workingElement.WorkingData?.Where(wd => !workingDataIdsToPromoteToMaster.Contains(wd.Id));
            var workingDatas = _workingDataMapper.Map(workingDatasToMap, deviceElementUse.Id.ReferenceId);
            // Only depth-0 uses get the unattached working data, and when there are several
            // depth-0 elements, each of them gets its own mapped copy.
            if (level == 0)
            {
                workingDatas.AddRange(_workingDataMapper.Map(workingDataToPromote, deviceElementUse.Id.ReferenceId));
            }

            // For each DeviceElementUse we add three Working datas (section state, Heading, and DistanceTraveled)
            workingDatas.Add(CreateSectionStateWorkingData(deviceElementUse));
            workingDatas.Add(CreateHeadingWorkingData(deviceElementUse));
            workingDatas.Add(CreateDistanceTraveledWorkingData(deviceElementUse));
            // The delegate returns the list built here, so every call gives the same working data
            // objects instead of new ones.
            deviceElementUse.GetWorkingDatas = () => workingDatas;

            return deviceElementUse;
        }

        private static void SetConfigsDeviceElementId(Log.WorkingElement workingElement, IEnumerable<Log.Frame> frames, Catalog catalog, SectionConfiguration sectionConfig)
        {
            // The frame chosen is the first whose working functions contain an element with this
            // Id. Its EquipmentId then picks the catalog DeviceElement whose context items mark it
            // as documentation.
            var matchingFrame = frames?.Where(x => x.WorkingFunctions != null).FirstOrDefault(x => x.WorkingFunctions.SelectMany(y => y.WorkingElements).Any(z => z.Id == workingElement.Id));
            var relatedElement = matchingFrame != null
                ? catalog.FindBy<DeviceElement>(elements => elements.FirstOrDefault(x => x.Id.FindRallaRiaId() == matchingFrame.EquipmentId && x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == Context.Documentation.ToString())))
                : null;
            // If there is no matching frame, no documentation element or no configuration, the
            // configuration is left as it is.
            if (relatedElement != null && sectionConfig != null)
            {
                sectionConfig.DeviceElementId = relatedElement.Id.ReferenceId;
            }
        }

        private static bool IsMasterLevelData(Log.WorkingElement workingElement)
        {
            return workingElement.IsMasterLevel || (!workingElement.IsSectionLevel && !workingElement.IsRowLevel && !workingElement.IsMeterLevel);
        }

        private static int FindOrder(Log.WorkingFunction workingFunction, Log.WorkingElement workingElement)
        {
            // Elements are ranked left to right by lateral offset, and a missing offset counts as
            // 0.0. OrderBy is stable, so ties keep their list order. Offsets of -2, 0 and 3 give
            // orders 1, 2 and 3.
            var orderedByLateralOffset = workingFunction.WorkingElements.OrderBy(x => x.CenterOffset != null && x.CenterOffset.LateralOffset != null ? x.CenterOffset.LateralOffset.SourceValue : 0.0).ToList();
            for (var ind = 0; ind < orderedByLateralOffset.Count; ind++)
            {
                // Elements are compared by reference, so an element outside the function's own
                // list, such as the made-up master element, gets order 0.
                if (orderedByLateralOffset[ind] == workingElement)
                {
                    return ind + 1;
                }
            }

            return 0;
        }

        private EnumeratedWorkingData CreateSectionStateWorkingData(DeviceElementUse deviceElementUse)
        {
            var workingData = new EnumeratedWorkingData
            {
                Representation = RepresentationInstanceList.dtRecordingStatus.ToModelRepresentation(),
                DeviceElementUseId = deviceElementUse.Id.ReferenceId
            };
            // Only the section-state datum gets a unique id, made from the use's own id; the
            // heading and distance data get none.
            workingData.Id.UniqueIds.Add(_uniqueIdMapper.Map(deviceElementUse.Id.FindRallaRiaLongId()));
            return workingData;
        }

        private static NumericWorkingData CreateHeadingWorkingData(DeviceElementUse deviceElementUse)
        {
            var workingData = new NumericWorkingData
            {
                Representation = RepresentationInstanceList.vrHeading.ToModelRepresentation(),
                DeviceElementUseId = deviceElementUse.Id.ReferenceId,
                UnitOfMeasure = UnitSystemManager.GetUnitOfMeasure("arcdeg")
            };
            return workingData;
        }

        private static NumericWorkingData CreateDistanceTraveledWorkingData(DeviceElementUse deviceElementUse)
        {
            var workingData = new NumericWorkingData
            {
                Representation = RepresentationInstanceList.vrDistanceTraveled.ToModelRepresentation(),
                DeviceElementUseId = deviceElementUse.Id.ReferenceId,
                UnitOfMeasure = UnitSystemManager.GetUnitOfMeasure("m")
            };
            return workingData;
        }
    }
}
