/*
 * Builds one working function per log operation of a task region. For each operation it gathers
 * working data from the region's task measurements, the operation's meters and at most one
 * product, and builds working elements from the operation's distinct sections. It then links data
 * and elements in both directions, and only after that maps ranks, so ranks see the linked lists.
 * The spatial processor given to the default constructor is shared by the working data, element
 * and rank mappers and also supplies each function's stream start offset.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class WorkingFunctionMapper : IWorkingFunctionMapper
    {
        private readonly IWorkingDataMapper _workingDataMapper;
        private readonly IWorkingElementMapper _workingElementMapper;
        private readonly IRankMapper _rankMapper;
        private readonly IProductsMapper _productsMapper;
        private readonly ILogStreamSpatialProcessor _spatialProcessor;
        private readonly IUserDefinedTypeInstanceMapper _userDefinedTypeInstanceMapper;

        /// <summary>
        /// The default constructor builds the standard sub-mappers and hands the same spatial
        /// processor to three of them.
        /// </summary>
        public WorkingFunctionMapper(ILogStreamSpatialProcessor spatialProcessor)
            : this(new WorkingDataMapper(spatialProcessor),
                   new WorkingElementMapper(spatialProcessor),
                   new RankMapper(spatialProcessor),
                   new ProductsMapper(),
                   spatialProcessor,
                   new UserDefinedTypeInstanceMapper())
        {
        }

        public WorkingFunctionMapper(IWorkingDataMapper workingDataMapper,
            IWorkingElementMapper workingElementMapper,
            IRankMapper rankMapper,
            IProductsMapper productsMapper,
            ILogStreamSpatialProcessor spatialProcessor,
            IUserDefinedTypeInstanceMapper userDefinedTypeInstanceMapper)
        {
            _workingDataMapper = workingDataMapper;
            _workingElementMapper = workingElementMapper;
            _rankMapper = rankMapper;
            _productsMapper = productsMapper;
            _spatialProcessor = spatialProcessor;
            _userDefinedTypeInstanceMapper = userDefinedTypeInstanceMapper;
        }

        /// <summary>
        /// Operations are walked by index so the last one can be flagged; with three operations
        /// only the one at index 2 gets IsLastSession true, and a region with none gives an empty
        /// list.
        /// </summary>
        public IEnumerable<WorkingFunction> Map(ILogTaskRegion logTaskRegion, INavigationReference navigationReference, ISetupModel setupModel, Frame frame)
        {
            var workingFunctions = new List<WorkingFunction>();
            var operationCount = logTaskRegion.LogOperations.Count;

            for (var index = 0; index < operationCount; index++)
            {
                var logOperation = logTaskRegion.LogOperations[index];
                var workingFunction = Map(logOperation, logTaskRegion, navigationReference, setupModel, frame);
                workingFunction.IsLastSession = index == operationCount - 1;
                workingFunctions.Add(workingFunction);
            }

            return workingFunctions;
        }

        private WorkingFunction Map(ILogOperation logOperation, ILogTaskRegion logTaskRegion, INavigationReference navigationReference, ISetupModel setupModel, Frame frame)
        {
            // A section referred to by several meters appears once, keeping its first occurrence,
            // which lets the Single lookup below find at most one section per element.
            var sections = logOperation.Meters
                .SelectMany(m => m.Sections)
                .DistinctBy(s => s.ID)
                .ToList();

            var workingData = MapWorkingData(logOperation, logTaskRegion, setupModel);
            var workingElements = _workingElementMapper.Map(sections, setupModel, logTaskRegion, logOperation).ToList();
            // The consolidated states are the elements' own WorkingState objects, not copies.
            var workingStates = workingElements.Select(e => e.WorkingState).ToList();

            // Both passes need the finished data and element lists, and each one fills a single
            // direction of the link.
            PopulateWorkingDataWorkingElements(logOperation, workingData, workingElements);
            PopulateWorkingElementWorkingData(workingElements, sections, workingData);

            // StreamStartOffset is a delegate, so the preceding row count is asked of the spatial
            // processor only when it is called.
            var workingFunction = new WorkingFunction
            {
                Id = logOperation.ID,
                WorkingFunctionType = OperationTypeConverter.Convert(logOperation.Type),
                Description = string.Empty,
                Frame = frame,
                WorkingData = workingData,
                WorkingElements = workingElements,
                ConsolidatedWorkingStates = workingStates,
                Ranks = _rankMapper.Map(navigationReference, frame, workingElements, workingData, setupModel),
                StreamStartOffset = () => _spatialProcessor.GetNumberOfPrecedingRows(logTaskRegion)
            };

            // If the operation has no user-defined instances the property stays null; otherwise
            // Select is lazy and maps them again on every enumeration.
            workingFunction.UserDefinedTypeInstances = logOperation.UserDefinedTypeInstances?.Select(x => _userDefinedTypeInstanceMapper.Map(x));

            return workingFunction;
        }

        private static void PopulateWorkingElementWorkingData(IEnumerable<WorkingElement> logOperationWorkingElements, List<ISection> sections, IList<WorkingData> logOperationWorkingData)
        {
            foreach (var workingElement in logOperationWorkingElements)
            {
                // Single throws unless exactly one section has the element's ID; the deduplicated
                // list rules out two matches, but an element with no matching section throws.
                var section = sections.Single(s => s.ID == workingElement.Id);
                var meterIds = section.ReferringMeters.Select(m => m.ID).ToList();
                var calibrationIds = section.ReferringMeters.Select(m => m.ToCalibrationId()).ToList();
                // Product data goes to every element; Union keeps an entry only once even if it
                // also matched a meter.
                var productWorkingData = logOperationWorkingData.Where(d => d.IsProductData);

                // An element receives data whose original meter id belongs to one of its section's
                // referring meters, or whose id is such a meter's calibration id.
                workingElement.WorkingData = logOperationWorkingData
                    .Where(d => DoesWorkingDataIdMatchMeterId(meterIds, d) || calibrationIds.Contains(d.Id))
                    .Union(productWorkingData)
                    .ToList();
            }
        }

        private static bool DoesWorkingDataIdMatchMeterId(List<int> meterIds, WorkingData workingData)
        {
            var originalMeterId = workingData.RetrieveOriginalMeterId();
            return meterIds.Contains(originalMeterId);
        }

        private static void PopulateWorkingDataWorkingElements(ILogOperation logOperation, IEnumerable<WorkingData> logOperationWorkingData, List<WorkingElement> logOperationWorkingElements)
        {
            foreach (var workingData in logOperationWorkingData)
            {
                // SingleOrDefault throws if two meters match the same data. Data that matches no
                // meter and is not product data keeps whatever WorkingElements it already had.
                var meter = logOperation.Meters.SingleOrDefault(m => MeterMatchesWorkingData(workingData, m));

                if (meter != null)
                {
                    var sectionIds = meter.Sections.Select(s => s.ID).ToList();
                    // The element id is cast to int to compare with the section IDs.
                    workingData.WorkingElements = logOperationWorkingElements
                        .Where(e => sectionIds.Contains((int)e.Id))
                        .ToList();
                }
                else if (workingData.IsProductData)
                {
                    // Product data gets the very same list instance used as the function's
                    // WorkingElements.
                    workingData.WorkingElements = logOperationWorkingElements;
                }
            }
        }

        private static bool MeterMatchesWorkingData(WorkingData workingData, IMeter m)
        {
            // && binds tighter than ||, so the calibration id test also runs when Representation
            // is null.
            return workingData.Representation != null && m.ToWorkingDataId(workingData.Representation.DomainTag) == workingData.Id
                   || m.ToCalibrationId() == workingData.Id;
        }

        private IList<WorkingData> MapWorkingData(ILogOperation logOperation, ILogTaskRegion logTaskRegion, ISetupModel setupModel)
        {
            var taskMeasurementWorkingData = _workingDataMapper.Map(logTaskRegion.TaskMeasurements, logTaskRegion, logOperation);
            var meterWorkingData = _workingDataMapper.Map(logOperation.Meters, logTaskRegion, logOperation);

            // Task measurement data come first, then meter data; Union drops entries that are
            // equal by default equality.
            var workingData = taskMeasurementWorkingData.Union(meterWorkingData).ToList();

            // The product entry, if any, is added last and takes the next free id.
            var productWorkingData = CreateProductWorkingData(logOperation, setupModel, workingData, logTaskRegion);
            if (productWorkingData != null)
            {
                workingData.Add(productWorkingData);
            }

            return workingData;
        }

        private WorkingData CreateProductWorkingData(ILogOperation logOperation, ISetupModel setupModel, IList<WorkingData> workingDatas, ILogTaskRegion logTaskRegion)
        {
            // The id is worked out before the product lookup, so it is computed even when no
            // product exists.
            var nextId = GetNextId(workingDatas);
            var product = GetProduct(logOperation, setupModel);
            if (product == null)
            {
                return null;
            }

            return _workingDataMapper.Map(product, nextId, logTaskRegion, logOperation);
        }

        private long GetNextId(IList<WorkingData> workingData)
        {
            if (!workingData.Any())
            {
                return 1;
            }

            // For ids 1, 4 and 7 the next id is 8; an empty list starts at 1.
            return workingData.Max(d => d.Id) + 1;
        }

        private UniqueEntity GetProduct(ILogOperation logOperation, ISetupModel setupModel)
        {
            var products = _productsMapper.Map(logOperation, setupModel);
            if (products == null)
            {
                return null;
            }

            // Categories are tried in a fixed order: chemicals, crop varieties, fertilizers, then
            // product mixes. Only the first item of the first non-empty category is used, and a
            // null category counts as empty.
            if (products.Chemicals != null && products.Chemicals.Any())
            {
                return products.Chemicals.First();
            }

            if (products.CropVarieties != null && products.CropVarieties.Any())
            {
                return products.CropVarieties.First();
            }

            if (products.Fertilizers != null && products.Fertilizers.Any())
            {
                return products.Fertilizers.First();
            }

            if (products.ProductMixes != null && products.ProductMixes.Any())
            {
                return products.ProductMixes.First();
            }

            return null;
        }
    }
}
