// Stand-in for the AutoCAD API (Autodesk.AutoCAD.DatabaseServices): the map of source to copied objects that
// Database.WblockCloneObjects fills.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public struct IdPair
    {
        public IdPair(ObjectId key, ObjectId value, bool isCloned) { Key = key; Value = value; IsCloned = isCloned; }
        public ObjectId Key { get; }
        public ObjectId Value { get; }
        public bool IsCloned { get; }
    }

    public class IdMapping : IEnumerable<IdPair>
    {
        private readonly Dictionary<ObjectId, IdPair> pairs = new Dictionary<ObjectId, IdPair>();
        public void Add(IdPair pair) => pairs[pair.Key] = pair;
        public bool Contains(ObjectId key) => pairs.ContainsKey(key);
        public IdPair this[ObjectId key] => pairs[key];
        public IEnumerator<IdPair> GetEnumerator() => pairs.Values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        /// <summary>
        /// Empty in this stub; AutoCAD's IdMapping releases its native map here.
        /// </summary>
        public void Dispose() { }
    }
}
