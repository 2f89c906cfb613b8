/*
 * Converts protobuf working elements into object-model WorkingElement objects and links them to
 * each other and to their working data. Map first creates one object per proto element. It then
 * resolves parent links, child lists and data links by matching ids against the whole converted
 * array, so those passes need every element to exist already. Data links are recorded on both
 * sides: each element lists its data, and each data item lists its elements. Last, a supplied
 * yield wet mass data item is attached to the same elements as the first harvest wet mass flow
 * data found among them.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class WorkingElementMapper : IWorkingElementMapper
    {
        private readonly IOffsetMapper _offsetMapper;
        private readonly IUintMapper _uintMapper;
        private readonly IWorkingSubDatumMapper _workingSubDatumMapper;

        /// <summary>
        /// Parameterless constructor that wires in the concrete sub-mappers; the other constructor
        /// accepts substitutes.
        /// </summary>
        public WorkingElementMapper()
            : this(
                new OffsetMapper(),
                new UintMapper(),
                new WorkingSubDatumMapper())
        {
        }

        public WorkingElementMapper(
            IOffsetMapper offsetMapper,
            IUintMapper uintMapper,
            IWorkingSubDatumMapper workingSubDatumMapper)
        {
            _offsetMapper = offsetMapper;
            _uintMapper = uintMapper;
            _workingSubDatumMapper = workingSubDatumMapper;
        }

        /// <summary>
        /// The linking passes call Single on element ids, so a referenced id that is missing, or an
        /// element id that appears twice, throws. The lookup for yield wet mass data also throws if
        /// more than one such item is present.
        /// </summary>
        public WorkingElement[] Map(
            IEnumerable<ProtoWorkingElement> workingElements,
            WorkingData[] workingData,
            List<ConsolidatedWorkingState> workingStates)
        {
            // Materialized once so that every later pass enumerates the same proto elements
            // without re-running the source sequence.
            var protoElements = workingElements.ToArray();
            var cdfWorkingElements = protoElements
                .Select(e => Map(e, workingStates))
                .ToArray();

            MapParentElement(protoElements, cdfWorkingElements);

            MapChildElements(protoElements, cdfWorkingElements);

            MapWorkingData(protoElements, cdfWorkingElements, workingData);

            var yieldWetMassWorkingData = workingData.SingleOrDefault(x => x.Representation == RepresentationInstanceList.vrYieldWetMass);
            if (yieldWetMassWorkingData != null)
            {
                MapYieldWetMassWorkingData(cdfWorkingElements, yieldWetMassWorkingData);
            }

            return cdfWorkingElements;
        }

        /// <summary>
        /// The yield data shares the flow data's element collection by reference. Each of those
        /// elements also gets the yield data added to its own data list.
        /// </summary>
        private void MapYieldWetMassWorkingData(IEnumerable<WorkingElement> cdfWorkingElements, WorkingData yieldWetMassWorkingData)
        {
            // Map the wet yield data based on the harvest wet mass flow working data (if present).
            var flowBasedWorkingData = cdfWorkingElements.SelectMany(x => x.WorkingData)
                .FirstOrDefault(x => x.Representation == RepresentationInstanceList.vrHarvestWetMassFlow);

            if (flowBasedWorkingData == null)
            {
                return;
            }

            var workingElements = flowBasedWorkingData.WorkingElements;
            yieldWetMassWorkingData.WorkingElements = workingElements;
            // Because MapWorkingData links both directions, normally every element in this
            // collection passes the filter. Concat yields a lazy sequence over the previous list
            // rather than a new list.
            foreach (var workingElement in workingElements.Where(we => we.WorkingData.Contains(flowBasedWorkingData)))
            {
                workingElement.WorkingData = workingElement.WorkingData.Concat(new[] { yieldWetMassWorkingData });
            }
        }

        /// <summary>
        /// Absent optional proto values fall back to their defaults, such as false or 0. A missing
        /// consolidated state id is therefore looked up as 0. If no state has that id, WorkingState
        /// is null, and duplicate state ids throw.
        /// </summary>
        private WorkingElement Map(ProtoWorkingElement workingElement, IEnumerable<ConsolidatedWorkingState> workingStates)
        {
            return new WorkingElement
            {
                Id = workingElement.element_id,
                Width = VariableNumberConverter.Convert(workingElement.width_m, RepresentationInstanceList.vrSectionWidth, KnownUnitOfMeasures.MeterUom),
                CenterOffset = _offsetMapper.Map(workingElement.center_offset_mm),
                IsSectionLevel = workingElement.section_level.GetValueOrDefault(),
                IsRowLevel = workingElement.row_level.GetValueOrDefault(),
                IsMasterLevel = workingElement.master_level.GetValueOrDefault(),
                IsMeterLevel = workingElement.meter_level.GetValueOrDefault(),
                LeftFraction = workingElement.left_fraction.GetValueOrDefault(),
                RightFraction = workingElement.right_fraction.GetValueOrDefault(),
                SizeFraction = workingElement.size_fraction.GetValueOrDefault(),
                StateIndex = workingElement.state_index.GetValueOrDefault(),
                WorkingState = workingStates.SingleOrDefault(c => c.Id == workingElement.consolidated_working_state_id.GetValueOrDefault()),
                WorkingData = new List<WorkingData>(),
                PropertyDataIds = _uintMapper.Map(workingElement.property_data_id),
                WorkingSubDatums = _workingSubDatumMapper.Map(workingElement.working_sub_datum)
            };
        }

        /// <summary>
        /// Sets only the single parent reference; the parent's ChildElements are filled separately
        /// from its own child_element_id list.
        /// </summary>
        private static void MapParentElement(IEnumerable<ProtoWorkingElement> protoWorkingElements, WorkingElement[] cdfWorkingElements)
        {
            foreach (var protoWorkingElement in protoWorkingElements)
            {
                if (protoWorkingElement.parent_element_id.HasValue)
                {
                    // map the parent to the current element
                    cdfWorkingElements.Single(e => e.Id == protoWorkingElement.element_id).ParentElement =
                        cdfWorkingElements.Single(e => e.Id == protoWorkingElement.parent_element_id.Value);
                }
            }
        }

        private static void MapChildElements(IEnumerable<ProtoWorkingElement> protoWorkingElements, WorkingElement[] cdfWorkingElements)
        {
            foreach (var protoWorkingElement in protoWorkingElements)
            {
                if (protoWorkingElement.child_element_id != null)
                {
                    // map all child elements to the current one
                    cdfWorkingElements.Single(e => e.Id == protoWorkingElement.element_id).ChildElements =
                        GetChildElements(protoWorkingElement, cdfWorkingElements);
                }
            }
        }

        /// <summary>
        /// Each element's Id is cast to uint to compare with the proto child ids. Children come
        /// back in the order of the converted array, not the order of the child id list. A child id
        /// with no matching element is silently skipped.
        /// </summary>
        private static IEnumerable<WorkingElement> GetChildElements(
            ProtoWorkingElement protoWorkingElement,
            IEnumerable<WorkingElement> cdfWorkingElements)
        {
            return cdfWorkingElements.Where(e => protoWorkingElement.child_element_id.Contains((uint)e.Id)).ToList();
        }

        /// <summary>
        /// Elements with no data_id list keep the empty WorkingData list given at creation.
        /// </summary>
        private static void MapWorkingData(IEnumerable<ProtoWorkingElement> protoWorkingElements, WorkingElement[] cdfWorkingElements, WorkingData[] workingData)
        {
            foreach (var protoWorkingElement in protoWorkingElements)
            {
                if (protoWorkingElement.data_id != null)
                {
                    MapWorkingData(
                        cdfWorkingElements.Single(e => e.Id == protoWorkingElement.element_id),
                        protoWorkingElement,
                        workingData);
                }
            }
        }

        private static void MapWorkingData(WorkingElement cdfWorkingElement, ProtoWorkingElement protoWorkingElement, WorkingData[] workingData)
        {
            foreach (var dataId in protoWorkingElement.data_id)
            {
                // A data id with no matching item is ignored, while two items sharing an id throw.
                var workingDataToMap = workingData.SingleOrDefault(d => d.Id == dataId);

                if (workingDataToMap != null)
                {
                    MapWorkingData(cdfWorkingElement, workingDataToMap);
                }
            }
        }

        /// <summary>
        /// Links one element and one data item in both directions.
        /// </summary>
        private static void MapWorkingData(WorkingElement workingElement, WorkingData workingData)
        {
            // The null checks cover objects whose collections were never set, so the copy
            // constructors below always get a source.
            if (workingElement.WorkingData == null)
            {
                workingElement.WorkingData = new List<WorkingData>();
            }

            if (workingData.WorkingElements == null)
            {
                workingData.WorkingElements = new List<WorkingElement>();
            }

            // Each side gets a fresh list copied from the old one plus the new item rather than an
            // in-place Add. For example, an element holding [A] becomes [A, B] when B is linked.
            workingElement.WorkingData = new List<WorkingData>(workingElement.WorkingData) { workingData };
            workingData.WorkingElements = new List<WorkingElement>(workingData.WorkingElements) { workingElement };
        }
    }
}
