/*
 * Contract for creating the rank, location, calibration, product, value and state streams used in
 * log import, along with a stream start time, a delta time lookup by log block and spatial row,
 * and a cache reset.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IStreamFactory
    {
        long GetDeltaTimeAt(int logBlockIndex, int spatialRowIndex, long previousValue);

        RankStream CreateRankStream(Rank rank);

        LocationStream CreateLocationStream(GPS gps);

        ValueStream CreateCalibrationStream(double calibration, long id, ILogTaskRegion logTaskRegion);

        ValueStream CreateProductStream(UniqueEntity product, long id, ILogTaskRegion logTaskRegion);

        ValueStream CreateValueStream(IEquipmentElement equipmentElement, long id, ILogTaskRegion logTaskRegion);

        StateStream CreateStateStream(IEquipmentElement equipmentElement, uint sectionId, ILogTaskRegion logTaskRegion);

        DateTime GetStreamStartTime();

        /// <summary>
        /// ClearCache takes no arguments, so it can only reset state the factory itself holds.
        /// </summary>
        void ClearCache();
    }
}
