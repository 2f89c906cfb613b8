/*
 * Builds one log working function from an ADAPT OperationData. The steps run in order. First it
 * collects the device element uses and maps a frame from the referenced equipment configurations.
 * It then builds one working element per distinct use id, with working data mapped against the
 * spatial records, and flattens that data into one list of distinct items. Next it sets the
 * function's type, ranks and user-defined type instances, and only then links each working data
 * back to the elements whose uses expose it. Finally it maps the spatial rows. Ranks are mapped
 * before those back-links exist.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class WorkingFunctionMapper : IWorkingFunctionMapper
    {
        private readonly IWorkingElementMapper _workingElementMapper;
        private readonly IWorkingDataMapper _workingDataMapper;
        private readonly IOperationTypeConverter _operationTypeConverter;
        private readonly IFrameMapper _frameMapper;
        private readonly ISpatialRowMapper _spatialRowMapper;
        private readonly IRankMapper _rankMapper;
        private readonly IUserDefinedTypeInstanceMapper _userDefinedTypeInstanceMapper;

        /// <summary>
        /// Wires the default concrete mapper and converter for every dependency.
        /// </summary>
        public WorkingFunctionMapper() : this(new WorkingElementMapper(), new WorkingDataMapper(), new OperationTypeConverter(), new FrameMapper(), new SpatialRowMapper(), new RankMapper(), new UserDefinedTypeInstanceMapper())
        {
        }

        public WorkingFunctionMapper(IWorkingElementMapper workingElementMapper, IWorkingDataMapper workingDataMapper, IOperationTypeConverter operationTypeConverter, IFrameMapper frameMapper, ISpatialRowMapper spatialRowMapper, IRankMapper rankMapper, IUserDefinedTypeInstanceMapper userDefinedTypeInstanceMapper)
        {
            _workingElementMapper = workingElementMapper;
            _operationTypeConverter = operationTypeConverter;
            _frameMapper = frameMapper;
            _spatialRowMapper = spatialRowMapper;
            _rankMapper = rankMapper;
            _userDefinedTypeInstanceMapper = userDefinedTypeInstanceMapper;
            _workingDataMapper = workingDataMapper;
        }

        public RallaRia.CommonDataFramework.ObjectModel.Log.WorkingFunction Map(Catalog catalog, Documents documents, OperationData operationData, System.DateTime startDate, Products products)
        {
            var deviceElementUses = operationData.GetAllDeviceElementUses();

            var frame = MapFrame(catalog, operationData.EquipmentConfigurationIds);
            // GetSpatialRecords is a delegate that may be unassigned, in which case working data
            // is mapped against an empty record sequence.
            var workingElements = GetWorkingElementsWithWorkingData(catalog, operationData.GetSpatialRecords != null ? operationData.GetSpatialRecords() : Enumerable.Empty<SpatialRecord>(), deviceElementUses);

            // Elements without working data are skipped. Data reached through several elements is
            // kept once per mapped Id, and the kept objects are the same ones held by the
            // elements.
            var workingData = workingElements.Where(we => we.WorkingData != null)
                .SelectMany(y => y.WorkingData)
                .CDFDistinctBy(x => x.Id)
                .ToList();

            var workingFunction = new RallaRia.CommonDataFramework.ObjectModel.Log.WorkingFunction
            {
                Id = operationData.Id.FindRallaRiaLongId(),
                Description = string.Empty,
                Frame = frame,
                WorkingData = workingData,
                WorkingElements = workingElements,
                WorkingFunctionType = _operationTypeConverter.Convert(operationData.OperationType, workingData),
                Ranks = _rankMapper.Map(frame, workingData, workingElements),
                UserDefinedTypeInstances = _userDefinedTypeInstanceMapper.Map(operationData.ContextItems)
            };

            // Must run after workingData is built, because it adds elements to the WorkingElements
            // of those same objects.
            LinkWorkingFunctionElementsAndData(workingElements, workingData, deviceElementUses);

            // This checks that the delegate is assigned, not that it returns records; the earlier
            // call makes the same check and uses no records when it is unassigned.
            if (operationData.GetSpatialRecords != null)
            {
                // Invokes the record delegate a second time, so spatial rows are read from a fresh
                // sequence rather than the one consumed above.
                workingFunction.StreamView.SpatialRows = _spatialRowMapper.Map(operationData.GetSpatialRecords(), deviceElementUses.ToList(), startDate, catalog, documents, products, operationData.EquipmentConfigurationIds);
            }

            return workingFunction;
        }

        /// <summary>
        /// Keeps only catalog equipment configurations whose reference id appears in the
        /// operation's list. The result is null when the frame mapper returns null or an empty
        /// sequence; otherwise only its first frame is used.
        /// </summary>
        private Frame MapFrame(Catalog catalog, System.Collections.Generic.ICollection<int> equipmentConfigurationIds)
        {
            var equipmentConfigurations = catalog.EquipmentConfigurations
                .Where(x => equipmentConfigurationIds.Contains(x.Id.ReferenceId))
                .ToList();

            var frames = _frameMapper.Map(catalog, equipmentConfigurations);
            if (frames == null) { return null; }

            return frames.FirstOrDefault();
        }

        private List<RallaRia.CommonDataFramework.ObjectModel.Log.WorkingElement> GetWorkingElementsWithWorkingData(Catalog catalog, IEnumerable<SpatialRecord> spatialRecords, IEnumerable<DeviceElementUse> deviceElementUses)
        {
            var workingElements = new List<WorkingElement>();

            var deviceElementUsesList = deviceElementUses.ToList();

            // One working element is produced per distinct long id. Example: uses A (id 5, depth
            // 1), B (id 5, depth 2) and C (id 7) give two elements. The id 5 element is merged
            // with the meter and section flags set, and the id 7 element comes from Map.
            foreach (var deviceElementUse in deviceElementUsesList.CDFDistinctBy(x => x.Id.FindRallaRiaLongId()))
            {
                var matchingDeviceElementUses = deviceElementUsesList
                    .Where(x => x.Id.FindRallaRiaLongId() == deviceElementUse.Id.FindRallaRiaLongId())
                    .ToList();

                var workingElement = _workingElementMapper.Map(catalog, deviceElementUse);

                // When the id repeats, the single-use result above is discarded in favour of the
                // merge over all matching uses.
                if (matchingDeviceElementUses.Count > 1)
                {
                    workingElement = _workingElementMapper.Merge(catalog, matchingDeviceElementUses);
                }

                // Data is gathered from every use sharing the id, once per data id, so working data
                // on the other uses is attached to the element as well.
                var usesWithData = matchingDeviceElementUses.Where(x => x.GetWorkingDatas != null).ToList();
                if (usesWithData.Any())
                {
                    var workingDatas = usesWithData.SelectMany(x => x.GetWorkingDatas()).CDFDistinctBy(x => x.Id.FindRallaRiaLongId()).ToList();
                    // Replaces the element's data list; when no matching use exposes data, the
                    // element keeps whatever WorkingData the element mapper gave it.
                    workingElement.WorkingData = _workingDataMapper.Map(workingDatas, spatialRecords);
                }

                workingElements.Add(workingElement);
            }

            return workingElements;
        }

        /// <summary>
        /// Only forwards to the population step.
        /// </summary>
        private static void LinkWorkingFunctionElementsAndData(
            IEnumerable<WorkingElement> workingElements, List<RallaRia.CommonDataFramework.ObjectModel.Log.WorkingData> workingData, List<DeviceElementUse> deviceElementUses)
        {
            PopulateWorkingDataWorkingElements(workingElements, workingData, deviceElementUses);
        }

        private static void PopulateWorkingDataWorkingElements(IEnumerable<WorkingElement> workingElements, List<RallaRia.CommonDataFramework.ObjectModel.Log.WorkingData> workingDatas, List<DeviceElementUse> deviceElementUses)
        {
            foreach (var workingElement in workingElements)
            {
                // Matches uses to an element by comparing each use's long id with the element Id,
                // so a merged element is visited once for each of its uses.
                foreach (var matchingDeviceElementUse in deviceElementUses.Where(x => x.Id.FindRallaRiaLongId() == workingElement.Id).ToList())
                {
                    GetValue(workingDatas, matchingDeviceElementUse, workingElement);
                }
            }
        }

        /// <summary>
        /// Adds the element to every working data whose Id is among the long ids of the data
        /// exposed by this use. Example: with working data ids 10 and 11 and a use exposing only
        /// 11, only data 11 gains the element.
        /// </summary>
        private static void GetValue(IEnumerable<RallaRia.CommonDataFramework.ObjectModel.Log.WorkingData> workingDatas, DeviceElementUse matchingDeviceElementUse, WorkingElement workingElement)
        {
            if (matchingDeviceElementUse == null) { return; }
            if (matchingDeviceElementUse.GetWorkingDatas == null) { return; }

            var matchingWorkingDatas = matchingDeviceElementUse.GetWorkingDatas().ToList();

            foreach (var workingData in workingDatas.Where(x => matchingWorkingDatas.Select(y => y.Id.FindRallaRiaLongId()).Contains(x.Id)))
            {
                // Starts an empty link list for data that has no elements yet, so the copy below
                // has something to read.
                if (workingData.WorkingElements == null)
                {
                    workingData.WorkingElements = new List<WorkingElement>();
                }

                // Copies the current links, appends the element and assigns the new list back, so
                // earlier links are kept alongside the new one.
                var currentWorkingElements = workingData.WorkingElements.ToList();
                currentWorkingElements.Add(workingElement);
                workingData.WorkingElements = currentWorkingElements;
            }
        }
    }
}
