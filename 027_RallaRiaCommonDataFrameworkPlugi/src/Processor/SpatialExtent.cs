/*
 * Holds a rectangular north/south/east/west bounds record and reads it from a binary stream. Read
 * consumes 40 bytes in a fixed order: four doubles for north, south, east and west, then two
 * unsigned 32-bit values kept as Unused1 and Unused2. The Unused properties expose long but store
 * uint, so a value set through them is cast to 32 bits.
 */
using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    public class SpatialExtent
    {
        private double _north;
        private double _south;
        private double _east;
        private double _west;
        private uint _unused1;
        private uint _unused2;

        public SpatialExtent()
        {

        }

        /// <summary>
        /// Leaves Unused1 and Unused2 at 0.
        /// </summary>
        public SpatialExtent(double north, double south, double east, double west)
        {
            North = north;
            South = south;
            East = east;
            West = west;
        }

        public double North
        {
            get { return _north; }
            set { _north = value; }
        }

        public double South
        {
            get { return _south; }
            set { _south = value; }
        }

        public double East
        {
            get { return _east; }
            set { _east = value; }
        }

        public double West
        {
            get { return _west; }
            set { _west = value; }
        }

        public long Unused1
        {
            get { return _unused1; }
            set { _unused1 = (uint)value; }
        }

        public long Unused2
        {
            get { return _unused2; }
            set { _unused2 = (uint)value; }
        }

        /// <summary>
        /// Uses the same field order as the extent embedded in SpatialRasterGridLayer. BinaryReader
        /// reads these values little-endian.
        /// </summary>
        public static SpatialExtent Read(BinaryReader reader)
        {
            SpatialExtent se = new SpatialExtent 
            {
                North = reader.ReadDouble(),
                South = reader.ReadDouble(),
                East = reader.ReadDouble(),
                West = reader.ReadDouble(),
                Unused1 = reader.ReadUInt32(),
                Unused2 = reader.ReadUInt32()
            };
            return se;
        }
    }
}
