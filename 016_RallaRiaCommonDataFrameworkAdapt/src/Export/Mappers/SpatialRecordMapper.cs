/*
 * Turns a sequence of logged spatial rows into ADAPT SpatialRecord objects, lazily and one record
 * per row. Map first builds lookups once: each working data paired with its long id, the heading
 * and distance-traveled working data found by representation code, and a dictionary from product
 * Guid to reference id. MapRow then uses them for every row, setting geometry, timestamp and
 * signal type, and matching each working data to a value item, section or row by id. Each match is
 * written as a meter value through the numeric or enumerated mappers. Heading and distance
 * traveled come last, taken from the row's location and distance fields rather than from value
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.UnitSystem;
using VariableNumber = RallaRia.Representation.RepresentationSystem.VariableNumber;
using RepresentationInstanceList = AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList;
using DefinedTypeEnumerationInstanceList = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList;
using WorkingData = AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class SpatialRecordMapper : ISpatialRecordMapper
    {
        /// <summary>
        /// Written as the recording status value when a section's or row's State is true (On) or
        /// false (Off).
        /// </summary>
        private static readonly EnumerationMember SectionOn = DefinedTypeEnumerationInstanceList.dtiRecordingStatusOn.ToModelEnumMember();
        private static readonly EnumerationMember SectionOff = DefinedTypeEnumerationInstanceList.dtiRecordingStatusOff.ToModelEnumMember();

        /// <summary>
        /// Attached to every section and row status value built in
        /// PopulateWorkingDataFromSectionStatus.
        /// </summary>
        private static readonly EnumeratedRepresentation RecordingStatusRep = RepresentationInstanceList.dtRecordingStatus.ToModelRepresentation();

        /// <summary>
        /// Compared against working data representation codes to pick the heading and
        /// distance-traveled working data in Map; distance traveled is also skipped in the MapRow
        /// loop.
        /// </summary>
        private static readonly string DistanceTraveledRepCode = RepresentationInstanceList.vrDistanceTraveled.ToModelRepresentation().Code;
        private static readonly string HeadingRepCode = RepresentationInstanceList.vrHeading.ToModelRepresentation().Code;

        /// <summary>
        /// Elevation is converted to this unit before it becomes the point's Z.
        /// </summary>
        private static readonly UnitOfMeasure MeterUnitOfMeasure = UnitSystemManager.Instance.UnitOfMeasures["m"];

        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        /// <summary>
        /// One instance per mapper, reused for every product index value;
        /// PopulateWorkingDataFromProductIndex overwrites SourceValue just before each mapping.
        /// </summary>
        private readonly VariableNumber _productIndexVariableNumber = new VariableNumber(RepresentationInstanceList.vrProductIndex.DomainId,"count",0);
        private readonly IEnumeratedValueMapper _enumeratedValueMapper;

        public SpatialRecordMapper() : this(new NumericRepresentationValueMapper(), new EnumeratedValueMapper()) { }

        public SpatialRecordMapper(INumericRepresentationValueMapper numericRepresentationValueMapper, IEnumeratedValueMapper enumeratedValueMapper)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _enumeratedValueMapper = enumeratedValueMapper;
        }

        /// <summary>
        /// Because this is an iterator, nothing below runs until the result is enumerated. With
        /// null adaptWorkingDatas, each record carries only geometry, timestamp and signal type.
        /// </summary>
        public IEnumerable<SpatialRecord> Map(IEnumerable<SpatialRow> spatialRows, DateTime startTime, IEnumerable<WorkingData> adaptWorkingDatas, List<Product> products)
        {
            // Probes the source before any setup; if that throws, including the
            // ArgumentNullException Any raises for null spatialRows, the sequence ends empty
            // instead of failing.
            try
            {
                spatialRows.Any();
            }
            catch
            {
                yield break;
            }

            // Each id is resolved once here, so the per-row loop only compares longs.
            var workingDataWithId = adaptWorkingDatas == null ? new Tuple<WorkingData, long>[0] : adaptWorkingDatas.Select(wd => new Tuple<WorkingData, long>(wd, wd.Id.FindRallaRiaLongId())).ToArray();

            // Takes the first working data with the heading code; later ones with the same code
            // get no value from AddHeadingWorkingData, and null here means heading is never
            // written.
            var headingWorkingData = workingDataWithId.FirstOrDefault(x => x.Item1.Representation != null && x.Item1.Representation.Code == HeadingRepCode)?.Item1;

            var distanceTravelledWorkingData = workingDataWithId.FirstOrDefault(x => x.Item1.Representation != null && x.Item1.Representation.Code == DistanceTraveledRepCode)?.Item1;

            // ToDictionary throws during enumeration if two products resolve to the same Guid.
            var productIdsToReferenceIds = products == null ? new Dictionary<Guid, long>() : products.ToDictionary(p => p.Id.FindRallaRiaId(), p => (long)p.Id.ReferenceId);

            foreach (var spatialRow in spatialRows)
            {
                yield return MapRow(spatialRow, startTime, workingDataWithId, headingWorkingData, distanceTravelledWorkingData, productIdsToReferenceIds);
            }
        }

        private SpatialRecord MapRow(SpatialRow spatialRow, DateTime startTime, Tuple<WorkingData, long>[] adaptWorkingDatas, WorkingData headingWorkingData, WorkingData distanceTravelledWorkingData, Dictionary<Guid, long>  productIdsToReferenceIds)
        {
            var geometry = GetPointFromLocation(spatialRow);
            // CumulativeTime is a millisecond offset; for example a start of 10:00:00 with
            // CumulativeTime 1500 gives 10:00:01.5.
            var spatialRecord = new SpatialRecord
            {
                Geometry = geometry,
                Timestamp = startTime.AddMilliseconds(spatialRow.CumulativeTime),
                SignalType = _enumeratedValueMapper.Map(spatialRow.SignalType)
            };

            foreach (var adaptWorkingData in adaptWorkingDatas)
            {
                var adaptWd = adaptWorkingData.Item1;

                var representationCode = adaptWd.Representation?.Code;

                // Distance traveled is written by AddDistanceTravelledWorkingData instead. Heading
                // is not skipped, so a value item matching the heading id is written here and may
                // be set again after the loop.
                if (representationCode == DistanceTraveledRepCode)
                {
                    continue;
                }

                var jDWorkingDataId = adaptWorkingData.Item2;

                ValueItem matchingValue = null;
                // The first value item with a matching id wins; any later duplicates are ignored.
                for (var i = 0; i < spatialRow.ValueItems.Count; i++)
                {
                    if (spatialRow.ValueItems[i].WorkingDataId == jDWorkingDataId)
                    {
                        matchingValue = spatialRow.ValueItems[i];
                        break;
                    }
                }

                // Recording status working data never take a value item and fall through to the
                // section and row search below. For any other code with no matching value item,
                // nothing is written for that working data.
                if (matchingValue != null && representationCode != RepresentationInstanceList.dtRecordingStatus.DomainId)
                {
                    if (representationCode == RepresentationInstanceList.vrProductIndex.DomainId)
                    {
                        // A product index value item with no product writes nothing.
                        if (matchingValue.Product != null)
                        {
                            PopulateWorkingDataFromProductIndex(matchingValue, spatialRecord, adaptWd, productIdsToReferenceIds);
                        }
                    }
                    else
                    {
                        PopulateWorkingDataFromValueItem(matchingValue, spatialRecord, adaptWd);
                    }

                    continue;
                }

                if (representationCode == RepresentationInstanceList.dtRecordingStatus.DomainId)
                {
                    WorkingElementItem matchingSection = null;
                    // Sections are searched before rows; when an id is in both, the section is
                    // used and the row search is skipped.
                    for (var i = 0; i < spatialRow.Sections.Count; i++)
                    {
                        if (spatialRow.Sections[i].Id == jDWorkingDataId)
                        {
                            matchingSection = spatialRow.Sections[i];
                            break;
                        }
                    }

                    if (matchingSection != null)
                    {
                        PopulateWorkingDataFromSectionStatus(matchingSection, spatialRecord, adaptWd);
                        continue;
                    }

                    WorkingElementItem matchingRow = null;
                    for (var i = 0; i < spatialRow.Rows.Count; i++)
                    {
                        if (spatialRow.Rows[i].Id == jDWorkingDataId)
                        {
                            matchingRow = spatialRow.Rows[i];
                            break;
                        }
                    }

                    if (matchingRow != null)
                    {
                        PopulateWorkingDataFromSectionStatus(matchingRow, spatialRecord, adaptWd);
                    }
                }
            }

            // Runs after the loop, so these values are set last for each record.
            AddHeadingWorkingData(spatialRow, spatialRecord, headingWorkingData);

            AddDistanceTravelledWorkingData(spatialRow, spatialRecord, distanceTravelledWorkingData);

            return spatialRecord;
        }

        /// <summary>
        /// A known product is written as its reference id in a count-valued variable number. An
        /// unknown product still gets an entry, set to null.
        /// </summary>
        private void PopulateWorkingDataFromProductIndex(ValueItem valueItem, SpatialRecord spatialRecord, WorkingData adaptWorkingData, Dictionary<Guid, long> productIdsToReferenceIds)
        {
            if (productIdsToReferenceIds.ContainsKey(valueItem.Product.Id))
            {
                _productIndexVariableNumber.SourceValue = productIdsToReferenceIds[valueItem.Product.Id];

                var adaptRepValue = _numericRepresentationValueMapper.Map(_productIndexVariableNumber);

                spatialRecord.SetMeterValue(adaptWorkingData, adaptRepValue);
                return;
            }

            spatialRecord.SetMeterValue(adaptWorkingData, null);
        }

        private void AddHeadingWorkingData(SpatialRow spatialRow, SpatialRecord spatialRecord, WorkingData headingWorkingData)
        {
            // The heading is mapped even when no heading working data exists; a null result from
            // the mapper writes nothing.
            var headingRepValue = _numericRepresentationValueMapper.Map(spatialRow.Location.Heading);

            if (headingRepValue == null)
            {
                return;
            }
            if (headingWorkingData != null)
            {
                spatialRecord.SetMeterValue(headingWorkingData, headingRepValue);
            }
        }

        private void AddDistanceTravelledWorkingData(SpatialRow spatialRow, SpatialRecord spatialRecord, WorkingData distanceTravelledWorkingData)
        {
            // Same pattern as heading: a null mapped value or missing working data leaves distance
            // traveled unset.
            var distanceTravelledRepValue = _numericRepresentationValueMapper.Map(spatialRow.DistanceTraveled);

            if (distanceTravelledRepValue == null)
            {
                return;
            }

            if (distanceTravelledWorkingData != null)
            {
                spatialRecord.SetMeterValue(distanceTravelledWorkingData, distanceTravelledRepValue);
            }
        }

        /// <summary>
        /// X is longitude and Y is latitude; Z is set only when the row has an elevation.
        /// </summary>
        private static Point GetPointFromLocation(SpatialRow spatialRow)
        {
            var point = new Point
            {
                X = spatialRow.Location.Point.Longitude,
                Y = spatialRow.Location.Point.Latitude
            };

            if (spatialRow.Location.Elevation != null)
            {
                // This changes the target unit on the row's own elevation object, so TargetValue
                // reads back in meters.
                spatialRow.Location.Elevation.SetTarget(MeterUnitOfMeasure);
                point.Z = spatialRow.Location.Elevation.TargetValue;
            }

            return point;
        }

        private void PopulateWorkingDataFromSectionStatus(WorkingElementItem matchingSection, SpatialRecord spatialRecord, WorkingData workingData)
        {
            // The Boolean State picks SectionOn or SectionOff; sections and rows share this path.
            var enumeratedValue = new EnumeratedValue
            {
                Representation = RecordingStatusRep,
                Value = matchingSection.State ? SectionOn : SectionOff
            };

            spatialRecord.SetMeterValue(workingData, enumeratedValue);
        }

        private void PopulateWorkingDataFromValueItem(ValueItem value, SpatialRecord spatialRecord, WorkingData workingData)
        {
            // VariableNumber takes precedence over DefinedValue; when both are null nothing is
            // written for this working data.
            if (value.VariableNumber != null)
            {
                var repValue = _numericRepresentationValueMapper.Map(value.VariableNumber);
                spatialRecord.SetMeterValue(workingData, repValue);
            }
            else if (value.DefinedValue != null)
            {
                spatialRecord.SetMeterValue(workingData, _enumeratedValueMapper.Map(value.DefinedValue));
            }
        }
    }
}
