/*
 * Contract for an object that exposes one ILogStream and its EquipmentDynamicsSettings, and serves
 * RankStream, LocationStream, ValueStream and StateStream objects for it, looked up by rank, GPS,
 * equipment element, section id, meter id or working data id within an ILogTaskRegion and
 * ILogOperation.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface ILogStreamSpatialProcessor
    {
        ILogStream LogStream { get; }

        /// <summary>
        /// ProcessSpatialLayers, ReleaseSpatialLayers and Prepare take no arguments and return
        /// nothing, so they act only on the processor's own state.
        /// </summary>
        void ProcessSpatialLayers();

        void ReleaseSpatialLayers();

        RankStream GetRankStream(Rank rank);

        LocationStream GetLocationStream(GPS gps);

        /// <summary>
        /// This overload is looked up by equipment element and an int meterId, while the constant
        /// and product overloads below use only a long workingDataId.
        /// </summary>
        ValueStream GetValueStream(IEquipmentElement equipmentElement, int meterId, long workingDataId, ILogTaskRegion logTaskRegion, ILogOperation logOperation);


        /// <summary>
        /// Get Value stream for constant working data
        /// </summary>
        ValueStream GetConstantValueStream(double value, long workingDataId, ILogTaskRegion logTaskRegion, ILogOperation logOperation);

        /// <summary>
        /// Get Value stream for product working data
        /// </summary>
        ValueStream GetValueStream(UniqueEntity product, long workingDataId, ILogTaskRegion logTaskRegion, ILogOperation logOperation);

        StateStream GetStateStream(IEquipmentElement equipmentElement, uint sectionId, ILogTaskRegion logTaskRegion, ILogOperation logOperation);
        
        int GetNumberOfPrecedingRows(ILogTaskRegion logTaskRegion);
        
        EquipmentDynamicsSettings EquipmentDynamicsSettings { get; }

        void Prepare();
    }
}
