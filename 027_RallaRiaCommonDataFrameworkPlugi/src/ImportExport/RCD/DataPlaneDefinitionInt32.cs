/*
 * Maps a 32-bit integer spatial value onto a one-byte CT_U1 column, so only values 0 to 255 can be
 * written. Raster and shape import both take the record's byte field and widen it to int. Shape
 * import marks the value invalid and returns false when no record comes back. Writing validates
 * the value's type, rejects out-of-range numbers and stores an invalid value as 255.
 */
using System;
using System.Globalization;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD
{
    public class DataPlaneDefinitionInt32 : DataPlaneDefinition
    {
        public DataPlaneDefinitionInt32(string columnName)
            : base(columnName)
        {
        }

        protected override void ValidateSpatialValue()
        {
            // Null passes. Any other type than ISpatialValueInt32 throws with both type names.
            if (null != InternalSpatialValue && !(InternalSpatialValue is ISpatialValueInt32))
                throw new ApplicationException(string.Format(CultureInfo.CurrentCulture, SpatialTools.UnexpectedType,
                    "ISpatialValueInt32", InternalSpatialValue.GetType()));
        }

        /// <summary>
        /// Reads Rows × Columns records row-major. The one-byte field supplies each cell value.
        /// </summary>
        public override void ImportRasterData(ColumnReader columnReader, SpatialRasterGridLayer spatialRasterGridLayer,
            DefRasterGridLayer spatialRasterLayer)
        {
            var v = (ISpatialValueInt32)SpatialValue;

            for (var iY = 0; iY < spatialRasterGridLayer.Rows; iY++)
                for (var iX = 0; iX < spatialRasterGridLayer.Columns; iX++)
                {
                    var data = columnReader.ReadRow();
                    spatialRasterLayer.SetCurrentCell(iX, iY);
                    // The byte widens implicitly to int, so a stored 200 becomes 200.
                    v.Value = data.UInt8_T_Val;
                }
        }

        public override bool ImportShapeData(ColumnReader columnReader)
        {
            var v = (ISpatialValueInt32)SpatialValue;
            var data = columnReader.ReadRow();

            if (null != data)
            {
                v.Value = data.UInt8_T_Val;
                return true;
            }
            
            v.SetInvalid();
            return false;
        }

        public override void WriteShapeValue(ColumnWriter writer)
        {
            ValidateSpatialValue();

            // 255 is written when the value is invalid.
            var iDataValue = 255;
            if (SpatialValue.IsValid())
            {
                var v = (ISpatialValueInt32)SpatialValue;
                // Valid values outside 0 to 255 throw before any record is written. 256 or -1
                // throws, while 42 is written as byte 42.
                if (v.Value > 255 || v.Value < 0)
                    throw new NotImplementedException(SpatialTools.RangeError);
                iDataValue = v.Value;
            }
            var data = new SpatialRowValue();
            data.UInt8_T_Val = (byte)iDataValue;

            writer.WriteRow(data);
        }

        public override SpatialColumnType SpatialColumnType
        {
            get { return SpatialColumnType.CT_U1; }
        }
    }
}
