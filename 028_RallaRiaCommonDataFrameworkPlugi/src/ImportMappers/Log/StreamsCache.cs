/*
 * Holds streams already built during an import so they can be looked up again instead of rebuilt.
 * Rank and location are single slots that ignore their key argument. Value, product, constant and
 * state streams sit in lists of keyed entries, matched by log operation id and metadata id.
 * Equipment streams are also matched by domain tag and root column number. Adding never checks for
 * an existing match, so storing the same key twice makes the matching lookup throw, because
 * lookups use SingleOrDefault.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class StreamsCache : IStreamsCache
    {
        private RankStream _rankStream;
        private LocationStream _locationStream;

        private readonly List<Stream<ValueStream>> _valueStreamCache;
        private readonly List<Stream<ValueStream>> _productStreamCache;
        private readonly List<Stream<ValueStream>> _constantValueStreamCache;
        private readonly List<Stream<StateStream>> _stateStreamCache;

        public StreamsCache()
        {
            _valueStreamCache = new List<Stream<ValueStream>>();
            _productStreamCache = new List<Stream<ValueStream>>();
            _constantValueStreamCache = new List<Stream<ValueStream>>();
            _stateStreamCache = new List<Stream<StateStream>>();
        }

        /// <summary>
        /// Returns the last stored rank stream whatever rank is asked for; it is null until one is
        /// added, and again after Clear.
        /// </summary>
        public RankStream GetRankStream(Rank rank)
        {

            return _rankStream;

        }

        public LocationStream GetLocationStream(GPS gps)
        {

            return _locationStream;
        }

        /// <summary>
        /// Finds the value stream for an element and meter within one log operation, returning null
        /// when nothing matches. For an element with no parent, ParentId is not compared, so only
        /// operation, domain tag and meter id must match. For a child element, the stored ParentId
        /// must equal the number taken from its root's column.
        /// </summary>
        public ValueStream GetValueStream(IEquipmentElement equipmentElement, long meterId, ILogOperation logOperation)
        {
            // The cast requires an EquipmentElementBase; any other implementation throws
            // InvalidCastException.
            EquipmentElementBase element = (EquipmentElementBase) equipmentElement;
            var parentId = CheckParentId(equipmentElement, meterId);
            return _valueStreamCache
                            .Where(s => s.LogOperationId == logOperation.ID)
                            .Where(s => s.DomainTag == equipmentElement.Representation.DomainTag)
                            .Where(s => (element.Parent == null || s.ParentId == parentId) && s.MetadataId == meterId)
                            .SingleOrDefault()?
                            .InnerStream;
        }

        /// <summary>
        /// Constant and product streams are keyed only by log operation and working data id, with
        /// no element involved.
        /// </summary>
        public ValueStream GetConstantValueStream(long workingDataId, ILogOperation logOperation)
        {
            return _constantValueStreamCache
                            .Where(s => s.LogOperationId == logOperation.ID)
                            .Where(s => s.MetadataId == workingDataId)
                            .SingleOrDefault()?
                            .InnerStream;
        }

        public ValueStream GetProductValueStream(long workingDataId, ILogOperation logOperation)
        {
            return _productStreamCache
                            .Where(s => s.LogOperationId == logOperation.ID)
                            .Where(s => s.MetadataId == workingDataId)
                            .SingleOrDefault()?
                            .InnerStream;
        }

        /// <summary>
        /// Matches state streams by the same rules as GetValueStream, with the section id taking
        /// the place of the meter id.
        /// </summary>
        public StateStream GetStateStream(IEquipmentElement equipmentElement, long sectionId, ILogOperation logOperation)
        {
            EquipmentElementBase element = (EquipmentElementBase) equipmentElement;
            var parentId = CheckParentId(equipmentElement, sectionId);
            return _stateStreamCache.Where(s => s.LogOperationId == logOperation.ID)
                                    .Where(s => s.DomainTag == equipmentElement.Representation.DomainTag)
                                    .Where(s => (element.Parent == null || s.ParentId == parentId) && s.MetadataId == sectionId)
                             .SingleOrDefault()?
                             .InnerStream;
        }

        /// <summary>
        /// Each add overwrites the single slot, so only the last rank or location stream is kept.
        /// </summary>
        public void AddRankStream(Rank rank, RankStream rankStream)
        {
            _rankStream = rankStream;
        }

        public void AddLocationStream(GPS gps, LocationStream locationStream)
        {
            _locationStream = locationStream;
        }

        /// <summary>
        /// ParentId and DomainTag are derived here the same way the lookups derive them, so the two
        /// compare equal.
        /// </summary>
        public void AddValueStream(IEquipmentElement equipmentElement, long workingDataId, ILogOperation logOperation,  ValueStream valueStream)
        {
            var stream = new Stream<ValueStream>
            {
                MetadataId = workingDataId,
                LogOperationId = logOperation.ID,
                ParentId = CheckParentId(equipmentElement, workingDataId),
                DomainTag = equipmentElement.Representation.DomainTag,
                InnerStream = valueStream
            };
            _valueStreamCache.Add(stream);
        }

        public void AddConstantValueStream(long workingDataId, ILogOperation logOperation, ValueStream valueStream)
        {
            var stream = new Stream<ValueStream>
            {
                MetadataId = workingDataId,
                LogOperationId = logOperation.ID,
                InnerStream = valueStream
            };
			
            _constantValueStreamCache.Add(stream);
        }

        public void AddProductValueStream(long workingDataId, ILogOperation logOperation, ValueStream valueStream)
        {
            var stream = new Stream<ValueStream>
            {
                MetadataId = workingDataId,
                LogOperationId = logOperation.ID,
                InnerStream = valueStream
            };
			
            _productStreamCache.Add(stream);
        }

        public void AddStateStream(IEquipmentElement equipmentElement, long sectionId, ILogOperation logOperation, StateStream stateStream)
        {
            var stream = new Stream<StateStream>
            {
                MetadataId = sectionId,
                LogOperationId = logOperation.ID,
                InnerStream = stateStream,
                DomainTag = equipmentElement.Representation.DomainTag,
                ParentId = CheckParentId(equipmentElement, sectionId) 
            };
			
            _stateStreamCache.Add(stream);
        }

        /// <summary>
        /// Empties every slot and list, so lookups return null until streams are added again.
        /// </summary>
        public void Clear()
        {
            _locationStream = null;
            _rankStream = null;

            _constantValueStreamCache.Clear();
            _productStreamCache.Clear();
            _stateStreamCache.Clear();
            _valueStreamCache.Clear();
        }

        /// <summary>
        /// Walks to the root of the element tree. If the root is a DT or VR column, it returns the
        /// first run of digits in that column id; otherwise the given id comes back unchanged.
        /// Example: a column id "Col12" gives 12. A root that is both kinds takes the VR column,
        /// since it is checked last. int.Parse throws FormatException when the id holds no digits.
        /// </summary>
        private static long CheckParentId(IEquipmentElement equipmentElement, long meterId)
        {
            EquipmentElementBase elementBase = (EquipmentElementBase) equipmentElement;
            while (elementBase.Parent != null )
            {
                elementBase = elementBase.Parent;
            }

            if (elementBase != null && elementBase.IsDTColumn)
            {
                meterId = int.Parse(Regex.Match(elementBase.DTColumn.ColumnId, @"\d+").Value);
            }
            if (elementBase != null && elementBase.IsVRColumn)
            {
                meterId = int.Parse(Regex.Match(elementBase.VRColumn.ColumnId, @"\d+").Value);
            }
            return meterId;
        }

        /// <summary>
        /// One cache entry: the lookup keys plus the stored stream. ParentId and DomainTag stay 0
        /// for constant and product entries.
        /// </summary>
        private class Stream<T> 
        {
            public long ParentId { get; set; }
            public long MetadataId { get; set; }
            public int LogOperationId { get; set; }
            public long DomainTag { get; set; }
            public T InnerStream { get; set; }
        }
    }
}
