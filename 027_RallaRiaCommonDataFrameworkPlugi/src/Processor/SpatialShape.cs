/*
 * Holds a shape record's part count and an unused 32-bit value, both stored as uint and read or
 * written as 8 little-endian bytes in that order.
 */
using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    public class SpatialShape
    {
        private uint _partCount;
        private uint _unused1;

        public SpatialShape()
        {
            
        }

        public long PartCount
        {
            get { return _partCount; }
            // Setting the property casts the long to uint.
            set { _partCount = (uint)value; }
        }

        public long Unused1
        {
            get { return _unused1; }
            set { _unused1 = (uint)value; }
        }

        public static SpatialShape Read(BinaryReader reader)
        {
            SpatialShape ss = new SpatialShape();
            ss._partCount = reader.ReadUInt32();
            ss._unused1 = reader.ReadUInt32();
            return ss;
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(_partCount);
            writer.Write(_unused1);
        }
    }
}
