/*
 * Converts protobuf working functions into framework WorkingFunction objects. The public Map
 * splits the input by whether each function has ranks. Ranked functions go through the full path:
 * working data, consolidated states, elements, ranks, then a synthesized vehicle-speed working
 * data. Rank-less functions get ranks built from their working data alone, with no elements or
 * states. Both paths take crop input mappings from the product allocation that matches the
 * function's id and type, and both finish in MakeWorkingFunction, which runs the flow-to-mass
 * director on the assembled object.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log.Extensions;
using RallaRia.Representation.RepresentationSystem;
using ProductAllocation = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProductAllocation;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class WorkingFunctionMapper : IWorkingFunctionMapper
    {
        private readonly IWorkingDataMapper _workingDataMapper;
        private readonly IWorkingElementMapper _workingElementMapper;
        private readonly IConsolidatedWorkingStateMapper _consolidatedWorkingStateMapper;
        private readonly IRankMapper _rankMapper;
        private readonly IFlowToMassRepresentationDirector _flowToMassRepresentationDirector;
        private readonly IPropertyDatasMapper _propertyDatasMapper;
        private readonly IWorkingContainerMapper _workingContainerMapper;
        private readonly IUintMapper _uintMapper;

        /// <summary>
        /// Creates one concrete instance of each collaborator; the other constructor lets callers
        /// substitute them.
        /// </summary>
        public WorkingFunctionMapper() : this(new WorkingDataMapper(), new WorkingElementMapper(), new ConsolidatedWorkingStateMapper(),
             new RankMapper(), new FlowToMassRepresentationDirector(), new PropertyDatasMapper(), new WorkingContainerMapper(), new UintMapper())
        {
       
        }

        public WorkingFunctionMapper(IWorkingDataMapper workingDataMapper, 
            IWorkingElementMapper workingElementMapper,
            IConsolidatedWorkingStateMapper consolidatedWorkingStateMapper, 
            IRankMapper rankMapper,
            IFlowToMassRepresentationDirector flowToMassRepresentationDirector,
            IPropertyDatasMapper propertyDatasMapper, 
            IWorkingContainerMapper workingContainerMapper,
            IUintMapper uintMapper)
        {
            _workingDataMapper = workingDataMapper;
            _workingElementMapper = workingElementMapper;
            _consolidatedWorkingStateMapper = consolidatedWorkingStateMapper;
            _rankMapper = rankMapper;
            _flowToMassRepresentationDirector = flowToMassRepresentationDirector;
            _propertyDatasMapper = propertyDatasMapper;
            _workingContainerMapper = workingContainerMapper;
            _uintMapper = uintMapper;
        }

        public WorkingFunction[] Map(IEnumerable<ProtoWorkingFunction> workingFunctions, IStreamFactory streamFactory, ReferenceDataContext referenceDataContext, 
            List<ProductAllocation> productAllocations, uint? gpsId)
        {
            // A null input gives an empty array, but null entries inside the input are carried
            // into the result as null.
            if (workingFunctions == null)
            {
                return new WorkingFunction[0];
            }

            // These queries are lazy and each one re-enumerates workingFunctions. Despite its
            // name, nonNull selects the null entries.
            var nonNull = workingFunctions.Where(x => x == null);
            var rankNonNull = workingFunctions.Where(x => x != null && x.ranks != null && x.ranks.Any());
            var rankNull = workingFunctions.Where(x => x != null && (x.ranks == null || !x.ranks.Any()));
            var returnValues = rankNonNull.Select(workingFunction => Map(workingFunction, streamFactory, referenceDataContext, productAllocations, gpsId)).ToList();
            // The result is grouped rather than kept in input order: ranked functions come first,
            // then one null per null input, then rank-less functions. Example: inputs [A(ranks),
            // null, B(no ranks), C(ranks)] give [A, C, null, B].
            returnValues.AddRange(nonNull.Cast<WorkingFunction>());
            returnValues.AddRange(rankNull.Select(workingFunction => MapForFakeRank(workingFunction, streamFactory, referenceDataContext, productAllocations, gpsId)));

            return returnValues.ToArray();
        }

        /// <summary>
        /// Each step feeds the next: elements need the mapped working data and consolidated states,
        /// and ranks need the mapped elements, so the calls cannot be reordered.
        /// </summary>
        private WorkingFunction Map(ProtoWorkingFunction workingFunction, IStreamFactory streamFactory, ReferenceDataContext referenceDataContext,
            List<ProductAllocation> productAllocations, uint? gpsId)
        {
            var cropInputIdMapEntries = GetCropInputIdMapEntries(workingFunction, productAllocations);

            var workingDatas = _workingDataMapper.Map(workingFunction.data, streamFactory, referenceDataContext, cropInputIdMapEntries, workingFunction.property_data);

            //Need to do consolidated working state before element because we need the times from consolidated for elements
            var consolidatedStates = _consolidatedWorkingStateMapper.Map(workingFunction.consolidated_working_states, streamFactory);

            var workingElements = _workingElementMapper.Map(workingFunction.elements, workingDatas, consolidatedStates);

            var ranks = _rankMapper.Map(workingFunction.ranks, workingElements, streamFactory, gpsId);

            var cdfWorkingFunction = MakeWorkingFunction(workingFunction, streamFactory, gpsId, workingDatas, workingElements, ranks, consolidatedStates);

            // Speed is added before WorkingFunctionType is computed, so ToCdf receives a working
            // data list that already includes the speed entry.
            AddSpeed(cdfWorkingFunction, streamFactory, gpsId);
            cdfWorkingFunction.WorkingFunctionType = workingFunction.working_function_type.ToCdf(cdfWorkingFunction.WorkingData.ToList());
            
            return cdfWorkingFunction;
        }

        /// <summary>
        /// Handles functions without ranks. Ranks are synthesized from the working data, elements
        /// and consolidated states stay empty, and no speed working data is added, so ToCdf sees
        /// only the mapped working data.
        /// </summary>
        private WorkingFunction MapForFakeRank(ProtoWorkingFunction workingFunction, IStreamFactory streamFactory, ReferenceDataContext referenceDataContext,
            List<ProductAllocation> productAllocations, uint? gpsId)
        {
            var cropInputIdMapEntries = GetCropInputIdMapEntries(workingFunction, productAllocations);

            var workingDatas = _workingDataMapper.Map(workingFunction.data, streamFactory, referenceDataContext, cropInputIdMapEntries, workingFunction.property_data);

            var ranks = _rankMapper.MapFakeRank(workingDatas, streamFactory, gpsId);

            var workingElements = new WorkingElement[0];
            var consolidatedStates = new List<ConsolidatedWorkingState>();

            var cdfWorkingFunction = MakeWorkingFunction(workingFunction, streamFactory, gpsId, workingDatas, workingElements, ranks, consolidatedStates);
            cdfWorkingFunction.WorkingFunctionType = workingFunction.working_function_type.ToCdf(cdfWorkingFunction.WorkingData.ToList());

            return cdfWorkingFunction;
        }

        /// <summary>
        /// Combines the already-mapped parts with property data, sequence number, property data id
        /// and containers. The flow-to-mass director runs only after every property is set, so it
        /// receives the fully populated object.
        /// </summary>
        private WorkingFunction MakeWorkingFunction(ProtoWorkingFunction workingFunction, IStreamFactory streamFactory, uint? gpsId, WorkingData[] workingDatas,
            WorkingElement[] workingElements, Rank[] ranks, List<ConsolidatedWorkingState> workingStates)
        {
            var cdfWorkingFunction = new WorkingFunction
            {
                Id = workingFunction.function_id,
                WorkingData = workingDatas,
                WorkingElements = workingElements,
                Ranks = ranks,
                ConsolidatedWorkingStates = workingStates,
                PropertyDatas = _propertyDatasMapper.Map(workingFunction.property_data),
                SequenceNumber = workingFunction.sequence_number,
                PropertyDataId = _uintMapper.Map(workingFunction.property_data_id),
                WorkingContainers = _workingContainerMapper.Map(workingFunction.container)
            };

            _flowToMassRepresentationDirector.Map(cdfWorkingFunction);
            return cdfWorkingFunction;
        }

        /// <summary>
        /// Appends one vehicle-speed WorkingData, whose stream streamFactory builds for the given
        /// GPS id, and shares it with the function, its elements and its ranks.
        /// </summary>
        private void AddSpeed(WorkingFunction cdfWorkingFunction, IStreamFactory streamFactory, uint? gpsId)
        {
            var workingDatas = cdfWorkingFunction.WorkingData.ToList();
            // The new id is one past the current maximum, so it cannot collide with an existing
            // id: ids 1, 2 and 5 give 6, and an empty list gives 1.
            var newSpeedId = workingDatas.Any() ? workingDatas.Max(x => x.Id) + 1 : 1;
            var speedWorkingData = new WorkingData
            {
                Id = newSpeedId,
                Representation = RepresentationInstanceList.vrVehicleSpeed,
                Uom = "m1sec-1",
                IsControllable = false,
                IsProductData = false,
                ScaleFactor = 1000,
            };

            speedWorkingData.Stream = streamFactory.CreateSpeedValueStream(speedWorkingData, gpsId);
            // HasData is true only when the created stream has at least one data item; a null
            // stream or a null item list gives false.
            speedWorkingData.HasData = DetermineIfHasData(speedWorkingData);

            workingDatas.Add(speedWorkingData);
            cdfWorkingFunction.WorkingData = workingDatas;

            if (cdfWorkingFunction.WorkingElements != null)
            {
                // Only elements that already list at least one working data receive the speed
                // entry, and each one gets a new list rather than a change to its existing
                // collection.
                foreach (var element in cdfWorkingFunction.WorkingElements.Where(x => x.WorkingData.Any()))
                {
                    if (element.WorkingData == null)
                    {
                        element.WorkingData = new List<WorkingData>();
                    }

                    var elementWorkingDatas = element.WorkingData.ToList();
                    elementWorkingDatas.Add(speedWorkingData);
                    element.WorkingData = elementWorkingDatas;
                }
            }

            // Every rank's WorkingData is replaced by the function's full list, speed included,
            // and all ranks share that same List instance.
            foreach (var rank in cdfWorkingFunction.Ranks)
            {
                rank.WorkingData = workingDatas;
            }
        }

        /// <summary>
        /// Picks the allocation whose working function id and type both match; SingleOrDefault
        /// throws InvalidOperationException if more than one matches. With no match the method
        /// returns an empty list, and otherwise it returns the allocation's own crop_input_id_map
        /// list.
        /// </summary>
        private List<CropInputIDMapEntry> GetCropInputIdMapEntries(ProtoWorkingFunction workingFunction, IEnumerable<ProductAllocation> productAllocations)
        {
            var productAllocation = productAllocations
                            .Where(w => w.working_function_id == workingFunction.function_id)
                            .SingleOrDefault(w => w.working_function_type == workingFunction.working_function_type);

            return productAllocation == null ? new List<CropInputIDMapEntry>() : productAllocation.crop_input_id_map;
        }

        private static bool DetermineIfHasData(WorkingData data)
        {
            return data.Stream?.DataItems != null && data.Stream.DataItems.Any();
        }
    }
}
