/*
 * Converts ADAPT spatial records into framework spatial rows, one row per record and in the same
 * order. Map gathers the working datas of distinct device element uses once and shares that list
 * with every row. It then projects each record lazily through CreateSpatialRow, which hands
 * location, sections, rows, value items and signal type to the injected mappers. Heading and
 * distance for each located row are then worked out against the previous row, which the projection
 * keeps in a captured variable. The rows therefore depend on being enumerated in sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using Point = RallaRia.CommonDataFramework.ObjectModel.Setup.Point;
using WorkingData = AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class SpatialRowMapper : ISpatialRowMapper
    {
        private readonly IWorkingElementItemMapper _workingElementItemMapper;
        private readonly IValueItemMapper _valueItemMapper;
        private readonly ILocationMapper _locationMapper;
        private readonly IHeadingCalculator _headingCalculator;
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IDefinedTypeMapper _definedTypeMapper;

        /// <summary>
        /// Wires the default implementation of each collaborator; the other constructor accepts
        /// substitutes.
        /// </summary>
        public SpatialRowMapper() : this(new WorkingElementItemMapper(), new ValueItemMapper(), new LocationMapper(), 
            new HeadingCalculator(), new VariableNumberMapper(), new DefinedTypeMapper())
        {
        }

        public SpatialRowMapper(IWorkingElementItemMapper workingElementItemMapper, IValueItemMapper valueItemMapper, 
            ILocationMapper locationMapper, IHeadingCalculator headingCalculator, IVariableNumberMapper variableNumberMapper, IDefinedTypeMapper definedTypeMapper)
        {
            _workingElementItemMapper = workingElementItemMapper;
            _valueItemMapper = valueItemMapper;
            _locationMapper = locationMapper;
            _headingCalculator = headingCalculator;
            _variableNumberMapper = variableNumberMapper;
            _definedTypeMapper = definedTypeMapper;
        }

        /// <summary>
        /// Returns null rather than an empty sequence when spatialRecords is null.
        /// deviceElementUses is dereferenced before any record is read, so it must not be null. The
        /// result is deferred, so no row is built until the caller enumerates it.
        /// </summary>
        public IEnumerable<SpatialRow> Map(IEnumerable<SpatialRecord> spatialRecords, List<DeviceElementUse> deviceElementUses,
            DateTime startDate, Catalog catalog, Documents documents, Products products, List<int> equipmentConfigurationIds)
        {
            if (spatialRecords == null)
            {
                return null;
            }

            // Deduplicating by the long id makes a device element use that is listed twice
            // contribute its working datas only once.
            List<WorkingData> adaptWorkingDatas = deviceElementUses.CDFDistinctBy(x => x.Id.FindRallaRiaLongId()).SelectMany(s => s.GetWorkingDatas()).ToList();

            // The seed row has no Location, so the first record takes the no-previous-location
            // branches: its distance is 0 m, and its heading is calculated with a null previous
            // point.
            var previousRow = new SpatialRow(0);

            return spatialRecords.Select(spatialRecord =>
            {
                var spatialRow = CreateSpatialRow(deviceElementUses, startDate, catalog, spatialRecord, adaptWorkingDatas, documents, products, equipmentConfigurationIds);
                // A row without a location keeps heading and distance unset. That row still
                // becomes previousRow, so the next located row also gets a distance of 0 m.
                if (spatialRow.Location != null)
                {
                    spatialRow.Location.Heading = CalculateHeading(previousRow, spatialRow, spatialRecord, adaptWorkingDatas);
                    spatialRow.DistanceTraveled = CalculateDistance(previousRow, spatialRow, spatialRecord, adaptWorkingDatas);
                }
                previousRow = spatialRow;
                return spatialRow;
            });
        }

        private SpatialRow CreateSpatialRow(List<DeviceElementUse> deviceElementUses, DateTime startDate, Catalog catalog, SpatialRecord spatialRecord, List<WorkingData> adaptWorkingDatas, Documents documents, Products products, List<int> equipmentConfigurationIds)
        {
            // Time is whole milliseconds since startDate, with the fraction dropped by the cast; a
            // record 2.5 s after the start gives 2500, and an earlier record gives a negative
            // value. Geometry that is not a point reaches the location mapper as null. Sections
            // and Rows differ only in the depth argument, 2 or 3.
            return new SpatialRow(0)
            {
                Location = _locationMapper.Map(spatialRecord.Geometry as AgGateway.ADAPT.ApplicationDataModel.Shapes.Point),
                Sections = MapWorkingElementItems(spatialRecord, deviceElementUses, startDate, catalog, documents, adaptWorkingDatas, products, equipmentConfigurationIds, 2),
                Time = (long)spatialRecord.Timestamp.Subtract(startDate).TotalMilliseconds,
                ValueItems = MapValueItems(spatialRecord, catalog, products, adaptWorkingDatas, startDate),
                Rows = MapWorkingElementItems(spatialRecord, deviceElementUses, startDate, catalog, documents, adaptWorkingDatas, products, equipmentConfigurationIds, 3),
                SignalType = _definedTypeMapper.Map(spatialRecord.SignalType)
            };
        }

        private List<WorkingElementItem> MapWorkingElementItems(SpatialRecord spatialRecord, List<DeviceElementUse> deviceElementUses, DateTime startDate,
            Catalog catalog, Documents documents, IEnumerable<WorkingData> workingDatas, Products products, List<int> equipmentConfigurationIds, int depth)
        {
            return _workingElementItemMapper.Map(documents, spatialRecord, deviceElementUses, startDate, catalog, workingDatas, products, equipmentConfigurationIds, depth);
        }

        private List<ValueItem> MapValueItems(SpatialRecord spatialRecord, Catalog catalog, Products products, IEnumerable<WorkingData> workingDatas, DateTime startDate)
        {
            return _valueItemMapper.Map(workingDatas, spatialRecord, startDate, catalog, products).ToList();
        }

        /// <summary>
        /// Prefers a logged distance: the first working data whose representation code matches
        /// distance traveled is read from the record in metres. Otherwise the straight-line
        /// distance is computed from UTM easting and northing. For example, the points (500000,
        /// 4000000) and (500003, 4000004) give sqrt(9 + 16) = 5 m. currentRow.Location is
        /// dereferenced without a check because Map calls this only for located rows.
        /// </summary>
        private VariableNumber CalculateDistance(SpatialRow previousRow, SpatialRow currentRow, SpatialRecord spatialRecord, List<WorkingData> workingDatas)
        {
            var workingData = workingDatas.FirstOrDefault(x => x.Representation != null && x.Representation.Code == RepresentationInstanceList.vrDistanceTraveled.DomainId);
            if (workingData != null)
            {
                return _variableNumberMapper.Map(spatialRecord.GetMeterValue(workingData));
            }

            if (previousRow.Location == null)
            {
                return new VariableNumber(RepresentationInstanceList.vrDistanceTraveled, UnitSystemManager.Instance.UnitOfMeasures["m"], 0);
            }

            var current = currentRow.Location.Point.ToUtmPoint();
            var previous = previousRow.Location.Point.ToUtmPoint();

            var eastPow = Math.Pow(current.Easting - previous.Easting, 2);
            var northPow = Math.Pow(current.Northing - previous.Northing, 2);
            var sqrt = Math.Sqrt(eastPow + northPow);

            return new VariableNumber(RepresentationInstanceList.vrDistanceTraveled, UnitSystemManager.Instance.UnitOfMeasures["m"], sqrt);
        }

        /// <summary>
        /// Uses a logged heading when a working data with the heading representation exists.
        /// Otherwise the calculator derives a heading from the previous and current points, in arc
        /// degrees.
        /// </summary>
        private VariableNumber CalculateHeading(SpatialRow previousRow, SpatialRow spatialRow, SpatialRecord spatialRecord, List<WorkingData> workingDatas)
        {
            var workingData = workingDatas.FirstOrDefault(x => x.Representation != null && x.Representation.Code == RepresentationInstanceList.vrHeading.DomainId);
            if (workingData != null)
            {
                return _variableNumberMapper.Map(spatialRecord.GetMeterValue(workingData));
            }

            // The ?. operators are needed because the seed row, and any row without a location,
            // has no Location.
            Point previous = previousRow.Location?.Point;
            Point current = spatialRow.Location?.Point;

            return new VariableNumber(RepresentationInstanceList.vrHeading, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], _headingCalculator.Calculate(previous, current));
        }
    }
}
