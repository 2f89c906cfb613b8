/*
 * Converts ADAPT logged working data into the framework's own WorkingData objects. The public Map
 * filters the input, then passes each remaining item to the private Map. The private Map builds
 * the representation first, choosing numeric or enumerated by the item's runtime type, and derives
 * the product flag from it. It then resolves the unit's domain ID. Both helper mappers come
 * through the second constructor, and the parameterless one supplies default implementations.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Representation;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.UnitSystem;
using WorkingData = RallaRia.CommonDataFramework.ObjectModel.Log.WorkingData;
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class WorkingDataMapper : IWorkingDataMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IRepresentationMapper _representationMapper;

        public WorkingDataMapper() : this(new VariableNumberMapper(), new RepresentationMapper())
        {
        }

        public WorkingDataMapper(IVariableNumberMapper variableNumberMapper, IRepresentationMapper representationMapper)
        {
            _variableNumberMapper = variableNumberMapper;
            _representationMapper = representationMapper;
        }

        /// <summary>
        /// Because Where and Select are deferred, nothing is mapped until the result is enumerated,
        /// and each enumeration builds new WorkingData objects.
        /// </summary>
        public IEnumerable<WorkingData> Map(IEnumerable<AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData> workingDatas, IEnumerable<SpatialRecord> spatialRecords)
        {
            // Keeps items with no representation or whose code passes IsImaginaryWorkingData. For
            // example, an item coded as heading is dropped, while one with a null Representation
            // is kept and mapped.
            return workingDatas
                .Where(m => m.Representation == null || IsImaginaryWorkingData(m.Representation.Code))
                .Select(x => Map(x, spatialRecords));
        }

        /// <summary>
        /// Returns true for any code other than the recording-status, heading and distance-traveled
        /// model codes, so a null code also returns true.
        /// </summary>
        private static bool IsImaginaryWorkingData(string code)
        {
            return code != RepresentationInstanceList.dtRecordingStatus.ToModelRepresentation().Code
                && code != RepresentationInstanceList.vrHeading.ToModelRepresentation().Code
                && code != RepresentationInstanceList.vrDistanceTraveled.ToModelRepresentation().Code;
        }

        private WorkingData Map(AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData adaptWorkingData, IEnumerable<SpatialRecord> spatialRecords)
        {
            // The representation is mapped first because IsProductData compares its DomainId with
            // the product-index domain ID. A null representation makes the flag false.
            var representation = MapRepresentation(adaptWorkingData);

            // New items start active, marked as having data, stamped with today's local date at
            // midnight, and given an empty WorkingElements list.
            var workingData = new WorkingData
            {
                Id = adaptWorkingData.Id.FindRallaRiaLongId(),
                Active = true,
                AppliedLatency = _variableNumberMapper.Map(adaptWorkingData.ReportedLatency),
                ExpectedLatency = _variableNumberMapper.Map(adaptWorkingData.AppliedLatency),
                IsProductData = representation != null ? representation.DomainId == RepresentationInstanceList.vrProductIndex.DomainId : false,
                HasData = true,
                LastModified = System.DateTime.Today,
                Representation = representation,
                WorkingElements = new System.Collections.Generic.List<WorkingElement>(),
                Uom = MapUom(adaptWorkingData),
            };

            return workingData;
        }

        private static string MapUom(AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData workingData)
        {
            // Working data that is not numeric, such as enumerated data, has no unit and maps to
            // an empty string.
            var numericWorkingdata = workingData as NumericWorkingData;
            if (numericWorkingdata == null)
                return string.Empty;

            // Temperature differences get delta units. A vrDeltaT item in "C" or "c" maps to the
            // dlC unit's domain ID, not the absolute Celsius unit. Other unit codes fall through
            // to the general lookup below.
            if (numericWorkingdata.Representation?.Code == "vrDeltaT")
            {
                var uom = numericWorkingdata.UnitOfMeasure?.Code?.ToLower();
                switch (uom)
                {
                    case ("k"):
                        return UnitSystemManager.Instance.UnitOfMeasures["dlK"].DomainID;
                    case ("c"):
                        return UnitSystemManager.Instance.UnitOfMeasures["dlC"].DomainID;
                    case ("f"):
                        return UnitSystemManager.Instance.UnitOfMeasures["dlF"].DomainID;
                    default:
                        break;
                }
            }

            // In the general case the raw unit code, with its case kept, is the key into the unit
            // system's unit collection. A missing unit or code gives an empty string.
            return numericWorkingdata.UnitOfMeasure == null || numericWorkingdata.UnitOfMeasure.Code == null ? string.Empty : UnitSystemManager.Instance.UnitOfMeasures[((NumericWorkingData)workingData).UnitOfMeasure.Code].DomainID;
        }

        private RallaRia.Representation.RepresentationSystem.Representation MapRepresentation(AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData workingData)
        {
            // The as casts give null when the representation is not of the expected type, and that
            // null is passed on to the representation mapper.
            return workingData is NumericWorkingData ? _representationMapper.Map(workingData.Representation as AgGateway.ADAPT.ApplicationDataModel.Representations.NumericRepresentation) :
                _representationMapper.Map(workingData.Representation as AgGateway.ADAPT.ApplicationDataModel.Representations.EnumeratedRepresentation);
        }
    }
}
