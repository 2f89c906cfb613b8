/*
 * Contract for a store of created streams: each Get method has an Add counterpart that takes the
 * same lookup parameters plus the stream to store.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IStreamsCache
    {
        /// <summary>
        /// Value streams are looked up by equipment element, meter id and log operation, and
        /// AddValueStream calls the same id workingDataId.
        /// </summary>
        ValueStream GetValueStream(IEquipmentElement equipmentElement, long meterId, ILogOperation logOperation);

        RankStream GetRankStream(Rank rank);

        LocationStream GetLocationStream(GPS gps);

        /// <summary>
        /// Constant and product value streams are looked up only by working data id and log
        /// operation, with no equipment element.
        /// </summary>
        ValueStream GetConstantValueStream(long workingDataId, ILogOperation logOperation);

        ValueStream GetProductValueStream(long workingDataId, ILogOperation logOperation);

        /// <summary>
        /// Here the section id is a long, whereas IStreamFactory and ILogStreamSpatialProcessor
        /// pass it as uint.
        /// </summary>
        StateStream GetStateStream(IEquipmentElement equipmentElement, long sectionId, ILogOperation logOperation);

        void AddValueStream(IEquipmentElement equipmentElement, long workingDataId, ILogOperation logOperation,
            ValueStream valueStream);
        
        void AddConstantValueStream(long workingDataId, ILogOperation logOperation, ValueStream valueStream);
        
        void AddProductValueStream(long workingDataId, ILogOperation logOperation, ValueStream valueStream);

        void AddRankStream(Rank rank, RankStream rankStream);

        void AddLocationStream(GPS gps, LocationStream locationStream);

        void AddStateStream(IEquipmentElement equipmentElement, long sectionId, ILogOperation logOperation, StateStream stateStream);

        void Clear();
    }
}
