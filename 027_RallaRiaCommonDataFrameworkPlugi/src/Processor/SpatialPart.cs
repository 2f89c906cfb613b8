/*
 * Represents one part record with a point count and an unused 32-bit value. Both are read and
 * written as 8 bytes in that order, so Write emits exactly what Read consumes.
 */
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    public class SpatialPart
    {
        private uint _pointCount;
        private uint _unused1;

        public SpatialPart()
        {

        }

        public long PointCount
        {
            get { return _pointCount; }
            // Stored as uint, so the long value is cast down to 32 bits.
            set { _pointCount = (uint)value; }
        }

        public long Unused1
        {
            get { return _unused1; }
            set { _unused1 = (uint)value; }
        }

        public static SpatialPart Read(BinaryReader reader)
        {
            SpatialPart sp = new SpatialPart();
            sp._pointCount = reader.ReadUInt32();
            sp._unused1 = reader.ReadUInt32();
            return sp;
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(_pointCount);
            writer.Write(_unused1);
        }
    }
}
