/*
 * Holds a shape layer header: a shape count followed by three unused 32-bit values. Read and Write
 * move the same 16 bytes, each field a uint in declaration order, so values written by Write come
 * back unchanged through Read.
 */
using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    public class SpatialShapeLayer
    {
        private uint _shapeCount;
        private uint _unused1;
        private uint _unused2;
        private uint _unused3;

        public SpatialShapeLayer()
        {

        }

        /// <summary>
        /// These long properties store uint fields, so a value set through them is cast to 32 bits
        /// and always reads back as non-negative.
        /// </summary>
        public long ShapeCount
        {
            get { return _shapeCount; }
            set { _shapeCount = (uint)value; }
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

        public long Unused3
        {
            get { return _unused3; }
            set { _unused3 = (uint)value; }
        }

        public static SpatialShapeLayer Read(BinaryReader reader)
        {
            SpatialShapeLayer sls = new SpatialShapeLayer();
            sls._shapeCount = reader.ReadUInt32();
            sls._unused1 = reader.ReadUInt32();
            sls._unused2 = reader.ReadUInt32();
            sls._unused3 = reader.ReadUInt32();
            return sls;
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(_shapeCount);
            writer.Write(_unused1);
            writer.Write(_unused2);
            writer.Write(_unused3);
        }
    }
}
