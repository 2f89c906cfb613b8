/*
 * Converts protobuf working-data records into WorkingData objects. The public Map first drops
 * records that reference a do-not-log property or carry the vehicle speed domain tag. It then
 * hands each remaining record to the private Map, which copies its fields and resolves the
 * representation and unit through GetRepresentation and GetUom. After that it asks the stream
 * factory for a value stream and sets HasData from whether that stream has items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class WorkingDataMapper : IWorkingDataMapper
    {
        /// <summary>
        /// Converts the record's property_data_id collection in the private Map; it is supplied by
        /// the caller or defaults to a new UintMapper.
        /// </summary>
        private readonly IUintMapper _uintMapper;
        /// <summary>
        /// Checked only together with domain tag 40 in GetRepresentation; any other unit string
        /// leaves tag 40 to the normal lookup.
        /// </summary>
        private const string MilligramsPerSecond = "mg1sec-1";
        /// <summary>
        /// When a record's uom equals this exact string and no earlier rule in GetUom matched, it
        /// is swapped for the SeedsPerMeterSquared unit's DomainID.
        /// </summary>
        private const string IncorrectSeedsPerMeterSquared = "seeds1m-2";

        public WorkingDataMapper() : this(new UintMapper())
        { }

        public WorkingDataMapper(IUintMapper uintMapper)
        {
            _uintMapper = uintMapper;
        }

        public WorkingData[] Map(IEnumerable<ProtoWorkingData> workingData, IStreamFactory streamFactory, ReferenceDataContext referenceDataContext, List<CropInputIDMapEntry> cropInputIdMapEntries, List<ProtoPropertyData> propertyData)
        {
            // A null input yields an empty array rather than null, so callers can enumerate the
            // result directly.
            if (workingData == null)
                return new WorkingData[0];

            // Collects the data_id of every property record whose representation is the log method
            // and whose value is do-not-log. The query is deferred, so it is evaluated again for
            // each working-data record tested below.
            var dontLogProperty = from x in propertyData
                                  where x.rep_domain_id == RepresentationInstanceList.dtLogMethod.DomainTag &&
                                        x.value == DefinedTypeEnumerationInstanceList.dtiDoNotLog.DomainTag
                                  select x.data_id;

            // A record is kept only if none of its property ids is in the do-not-log set and it is
            // not vehicle speed. Input order is preserved in the returned array.
            return (from d in workingData
                    where !d.property_data_id.Any(y => dontLogProperty.Contains(y)) &&
                          d.rep_domain_id != RepresentationInstanceList.vrVehicleSpeed.DomainTag
                    select Map(d, streamFactory, referenceDataContext, cropInputIdMapEntries)).ToArray();
        }

        private WorkingData Map(ProtoWorkingData workingData, IStreamFactory streamFactory, ReferenceDataContext referenceDataContext, List<CropInputIDMapEntry> cropInputIdMapEntries)
        {
            // Missing offset, ddi, scale factor and sample rate become 0, and a missing
            // controllable flag becomes false. Latencies become seconds of their absolute value,
            // so an applied latency of -2 yields 2 seconds. A null rep_domain_id makes
            // IsProductData false.
            var value = new WorkingData
            {
                Id = workingData.data_id,
                Representation = GetRepresentation(workingData.rep_domain_id, workingData.uom),
                Uom = GetUom(workingData),
                OffSet = workingData.offset ?? 0,
                IsControllable = workingData.controllable ?? false,
                Ddi = workingData.ddi ?? 0,
                IsProductData = ((long?)workingData.rep_domain_id) == ((Representation.RepresentationSystem.Representation)RepresentationInstanceList.vrProductIndex).DomainTag,
                ScaleFactor = workingData.scale_factor ?? 0,
                SampleRate = workingData.sample_rate_ms ?? 0,
                AppliedLatency = workingData.applied_latency == null ? null : new VariableNumber(RepresentationInstanceList.vrLatency, KnownUnitOfMeasures.SecondsUom, Math.Abs((double)workingData.applied_latency)),
                DeviceProvided = workingData.device_provided,
                DuplicateWritesFiltered = workingData.duplicate_writes_filtered,
                ZeroRateTransitionDelayCompensationApplied = workingData.zero_rate_transition_delay_compensation_applied_ms,
                CommandZeroRateHandlingApplied = workingData.command_zero_rate_handling_applied,
                ApplicationZeroRateHandlingApplied = workingData.application_zero_rate_handling_applied,
                PropertyDataId = _uintMapper.Map(workingData.property_data_id),
                SubDatumBitSize = (workingData.sub_datum_bit_size == null ? null : (long?)workingData.sub_datum_bit_size),
                SubDatumCount = (workingData.sub_datum_count == null ? null : (long?)workingData.sub_datum_count),
                ExpectedLatency = workingData.expected_latency == null ? null : new VariableNumber(RepresentationInstanceList.vrLatency, KnownUnitOfMeasures.SecondsUom, Math.Abs((double)workingData.expected_latency))
            };
            // The stream is created only after every field is set, because the factory receives
            // the populated WorkingData itself.
            value.Stream = streamFactory.CreateValueStream(value, referenceDataContext, cropInputIdMapEntries);
            // Must follow stream creation, since the check reads value.Stream.
            value.HasData = DetermineIfHasData(value);
            return value;
        }

        private string GetUom(ProtoWorkingData workingData)
        {
            // Checks run in this order and the first match wins: yield calibration or seed spacing
            // CV become unitless, grain tank fill becomes percent, and then delta T is handled.
            // Any other record's uom passes through unchanged, including null.
            if (HasYieldCal(workingData.rep_domain_id) || (long?)workingData.rep_domain_id == ((Representation.RepresentationSystem.Representation)RepresentationInstanceList.vrActualSeedSpacingCV).DomainTag)
                return KnownUnitOfMeasures.UnitlessUom.DomainID;

            if ((long?)workingData.rep_domain_id == ((Representation.RepresentationSystem.Representation)RepresentationInstanceList.vrGrainTankFillLevelPercentage).DomainTag)
                return KnownUnitOfMeasures.PercentUom.DomainID;

            if ((long?)workingData.rep_domain_id == ((Representation.RepresentationSystem.Representation)RepresentationInstanceList.vrDeltaT).DomainTag)
            {
                // Matching ignores case, so "C" or "c" give delta Celsius. A null uom or any other
                // letter falls to unitless.
                switch (workingData.uom?.ToLower())
                {
                    case "k":
                        return KnownUnitOfMeasures.DeltaKelvinUom.DomainID;
                    case "c":
                        return KnownUnitOfMeasures.DeltaCelciusUom.DomainID;
                    case "f":
                        return KnownUnitOfMeasures.DeltaFerenheitUom.DomainID;
                    default:
                        return KnownUnitOfMeasures.UnitlessUom.DomainID;
                }
            }
            if (workingData.uom == IncorrectSeedsPerMeterSquared)
                return KnownUnitOfMeasures.SeedsPerMeterSquaredUom.DomainID;
            return workingData.uom;
        }

        private bool HasYieldCal(uint? rep_domain_id)
        {
            // The eleven calibration tags are rebuilt into the list on every call.
            var yieldVarreps = new List<long?> {
                RepresentationInstanceList.vrYieldCalibration1.DomainTag,
                RepresentationInstanceList.vrYieldCalibration2.DomainTag,
                RepresentationInstanceList.vrYieldCalibration3.DomainTag,
                RepresentationInstanceList.vrYieldCalibration4.DomainTag,
                RepresentationInstanceList.vrYieldCalibration5.DomainTag,
                RepresentationInstanceList.vrYieldCalibration6.DomainTag,
                RepresentationInstanceList.vrYieldCalibration7.DomainTag,
                RepresentationInstanceList.vrYieldCalibration8.DomainTag,
                RepresentationInstanceList.vrYieldCalibration9.DomainTag,
                RepresentationInstanceList.vrYieldCalibration10.DomainTag,
                RepresentationInstanceList.vrYieldCalibration11.DomainTag
            };
            // A null domain id is never treated as a yield calibration.
            return (rep_domain_id.HasValue && yieldVarreps.Contains(rep_domain_id.Value));
        }

        private static bool DetermineIfHasData(WorkingData data)
        {
            // False when there is no stream, when its DataItems is null, or when it is empty.
            return data.Stream?.DataItems != null && data.Stream.DataItems.Any();
        }

        private static Representation.RepresentationSystem.Representation GetRepresentation(uint? domainTag, string uom)
        {
            // With no domain tag there is nothing to look up, so the representation stays null.
            if (!domainTag.HasValue)
                return null;
            //This is a special case. We need to revert the protocol conversion applied to this specific varrep.
            if (domainTag == 40u && uom == MilligramsPerSecond)
            {
                return RepresentationInstanceList.vrHarvestWetMassFlow;
            }

            //This is an alias for delta twist.
            if (domainTag == 308u)
            {
                return RepresentationInstanceList.vrDeltaTV2;
            }
            // All other tags are resolved through the shared RepresentationManager, indexed by the
            // tag value.
            return RepresentationManager.Instance.Representations[domainTag.Value];
        }
    }
}
