/*
 * Describes a raster grid layer: row and column counts, the extent the grid covers, and two unused
 * 32-bit fields. Read and Write use the same 56-byte layout. Rows and columns come first as
 * uint32, then the extent as four doubles and two uint32 values, then the layer's own two uint32
 * values. Read fills the extent field by field in the same order as SpatialExtent.Read.
 */
using System;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    public class SpatialRasterGridLayer
    {
        private uint _rows;
        private uint _columns;
        private SpatialExtent _rasterExtent;
        private uint _unused1;
        private uint _unused2;

        public SpatialRasterGridLayer()
        {

        }
        public SpatialRasterGridLayer(long rowCount, long columnCount, SpatialExtent rasterExtent)
        {
            Rows = rowCount;
            Columns = columnCount;
            RasterExtent = rasterExtent;
        }

        public long Rows
        {
            get { return _rows; }
            // Convert.ToUInt32 throws OverflowException for negative values or values above
            // uint.MaxValue, whereas the Unused setters use a plain cast.
            set { _rows = Convert.ToUInt32(value); }
        }

        public long Columns
        {
            get { return _columns; }
            set { _columns = Convert.ToUInt32(value); }
        }
        
        public SpatialExtent RasterExtent
        {
            get { return _rasterExtent; }
            set { _rasterExtent = value; }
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

        public static SpatialRasterGridLayer Read(BinaryReader reader)
        {
            SpatialRasterGridLayer rgl = new SpatialRasterGridLayer();
            rgl._rows = reader.ReadUInt32();
            rgl.Columns = reader.ReadUInt32();
            rgl.RasterExtent = new SpatialExtent();
            rgl.RasterExtent.North = reader.ReadDouble();
            rgl.RasterExtent.South = reader.ReadDouble();
            rgl.RasterExtent.East = reader.ReadDouble();
            rgl.RasterExtent.West = reader.ReadDouble();
            rgl.RasterExtent.Unused1 = reader.ReadUInt32();
            rgl.RasterExtent.Unused2 = reader.ReadUInt32();
            rgl.Unused1 = reader.ReadUInt32();
            rgl.Unused2 = reader.ReadUInt32();
            return rgl;
        }
        /// <summary>
        /// RasterExtent must be set first, because the parameterless constructor leaves it null and
        /// Write reads its fields. The extent's Unused values are cast back to uint so each is
        /// written as 4 bytes.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            writer.Write(_rows);
            writer.Write(_columns);
            writer.Write(RasterExtent.North);
            writer.Write(RasterExtent.South);
            writer.Write(RasterExtent.East);
            writer.Write(RasterExtent.West);
            writer.Write((uint)RasterExtent.Unused1);
            writer.Write((uint)RasterExtent.Unused2);
            writer.Write(_unused1);
            writer.Write(_unused2);
        }
    }
}
