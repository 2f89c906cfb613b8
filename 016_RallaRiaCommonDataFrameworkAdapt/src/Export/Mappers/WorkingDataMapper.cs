/*
 * Converts log working data entries into ADAPT working data linked to one device element use. The
 * public Map handles each entry in turn and drops those that come back null. An entry is dropped
 * if it is null, has no representation, or is a yield calibration. A variable representation gives
 * numeric working data with a unit of measure. Any other representation gives enumerated working
 * data. The variable-based delta-T representation is exported as the standard delta-T one, and its
 * unit codes are rewritten to match.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.Representation.UnitSystem;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Representation;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// This class maps a collection of library Working Data to ADAPT Working Data
    /// </summary>
    public class WorkingDataMapper : IWorkingDataMapper
    {
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IRepresentationMapper _representationMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;

        /// <summary>
        /// Creates the default representation, value and id mappers.
        /// </summary>
        public WorkingDataMapper() : this(
            new NumericRepresentationValueMapper(),
            new RepresentationMapper(),
            new UniqueIdMapper())
        { }

        public WorkingDataMapper(
            INumericRepresentationValueMapper numericRepresentationValueMapper,
            IRepresentationMapper representationMapper,
            IUniqueIdMapper uniqueIdMapper
            )
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _representationMapper = representationMapper;
            _uniqueIdMapper = uniqueIdMapper;
        }

        /// <summary>
        ///     Maps library Working Data to ADAPT Working Data
        /// </summary>
        /// <returns>The ADAPT Working Data collection.</returns>
        public List<WorkingData> Map(IEnumerable<ObjectModel.Log.WorkingData> workingData,
            int deviceElementUseReferenceId)
        {
            // A null input gives an empty list; entries that are filtered out never appear as
            // nulls in the result.
            if (workingData == null)
            {
                return new List<WorkingData>();
            }

            return workingData
                .Select(x => Map(x, deviceElementUseReferenceId))
                .Where(y => y != null)
                .ToList();
        }

        private WorkingData Map(ObjectModel.Log.WorkingData workingData, int deviceElementUseReferenceId)
        {
            // These entries return null, so the public Map leaves them out.
            if (workingData == null ||
                workingData.Representation == null ||
                (workingData.Representation != null && workingData.Representation.DomainId == RepresentationInstanceList.vrYieldCalibration.DomainId))
            {
                return null;
            }

            if (workingData.Representation is VariableRepresentation)
            {
                // The variable-based delta-T representation is replaced by the standard delta-T
                // one before mapping; all other representations pass through unchanged.
                var representation = workingData.Representation.DomainId == RepresentationInstanceList.vrDeltaTV2.DomainId
                    ? RepresentationInstanceList.vrDeltaT
                    : workingData.Representation;

                var mappedRepresentation = _representationMapper.Map(representation as VariableRepresentation);
                var mapped = new NumericWorkingData
                {
                    AppliedLatency = _numericRepresentationValueMapper.Map(workingData.ExpectedLatency),
                    ReportedLatency = _numericRepresentationValueMapper.Map(workingData.AppliedLatency),
                    Representation = mappedRepresentation,
                    DeviceElementUseId = deviceElementUseReferenceId,
                    UnitOfMeasure = GetUnitOfMeasure(workingData),
                };

                // The source id is added as a long unique id so the exported entry can be traced
                // back.
                mapped.Id.UniqueIds.Add(_uniqueIdMapper.Map<long>(workingData.Id));
                return mapped;
            }

            // Anything that is not a VariableRepresentation is treated as enumerated; if it is not
            // a DefinedRepresentation either, the cast yields null.
            var enumerableWorkingData = new EnumeratedWorkingData
            {
                AppliedLatency = _numericRepresentationValueMapper.Map(workingData.ExpectedLatency),
                ReportedLatency = _numericRepresentationValueMapper.Map(workingData.AppliedLatency),
                Representation = _representationMapper.Map(workingData.Representation as DefinedRepresentation),
                DeviceElementUseId = deviceElementUseReferenceId
            };

            enumerableWorkingData.Id.UniqueIds.Add(_uniqueIdMapper.Map<long>(workingData.Id));
            return enumerableWorkingData;
        }

        /// <summary>
        ///     Gets the UnitOfMeasure defined in the specified workingData.
        /// </summary>
        /// <param name="workingData">The working data.</param>
        /// <returns>The UnitOfMeasure defined in the specified workingData.</returns>
        private static AgGateway.ADAPT.ApplicationDataModel.Common.UnitOfMeasure GetUnitOfMeasure(
            ObjectModel.Log.WorkingData workingData)
        {
            // A null or empty unit string gives no unit of measure at all.
            if (string.IsNullOrEmpty(workingData.Uom))
            {
                return null;
            }
            string uom = workingData.Uom;

            //fix UOM for variable-based dT representation
            if (workingData.Representation?.DomainId == RepresentationInstanceList.vrDeltaTV2.DomainId)
            {
                // The match ignores case, so "DLC" becomes "C". Codes not listed here are left as
                // they are.
                switch (uom.ToLower())
                {
                    case "dlk":
                        uom = "K";
                        break;

                    case "dlc":
                        uom = "C";
                        break;

                    case "dlf":
                        uom = "F";
                        break;
                }
            }
            // Called for both rewritten and unchanged unit strings.
            return UnitSystemManager.GetUnitOfMeasure(uom);
        }
    }
}
