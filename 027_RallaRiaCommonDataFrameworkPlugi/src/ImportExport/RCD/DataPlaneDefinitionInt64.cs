/*
 * Carries an integer spatial value, typed as ISpatialValueInt32, through a two-byte CT_U2 column.
 * Raster import reads one record per cell in row-major order, and shape import reads one record
 * per call. Both convert the record's 16-bit field to int. Writing validates the value's type,
 * accepts only 0 to 5999 for a valid value and writes 255 for an invalid one.
 */
using System;
using System.Globalization;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD
{
    public class DataPlaneDefinitionInt64 : DataPlaneDefinition
    {
        public DataPlaneDefinitionInt64(string columnName) : base(columnName)
        {
        }

        protected override void ValidateSpatialValue()
        {
            // The expected type is ISpatialValueInt32, matching the casts in every method of this
            // class.
            if (null != InternalSpatialValue && !(InternalSpatialValue is ISpatialValueInt32))
                throw new ApplicationException(string.Format(CultureInfo.CurrentCulture, SpatialTools.UnexpectedType,
                    "ISpatialValueInt32", InternalSpatialValue.GetType()));
        }

        /// <summary>
        /// Reads one two-byte record per cell, row-major over Rows × Columns. The cell is selected
        /// before the value is assigned.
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
                    v.Value = Convert.ToInt32(data.UInt16_T_Val);
                }
        }

        public override bool ImportShapeData(ColumnReader columnReader)
        {
            var v = (ISpatialValueInt32)SpatialValue;
            var data = columnReader.ReadRow();
            // A missing record marks the value invalid and returns false. Otherwise a stored 4200
            // is read back as 4200.
            if (null != data)
            {
                v.Value = Convert.ToInt32(data.UInt16_T_Val);
                return true;
            }
            v.SetInvalid();
            return false;
        }

        public override void WriteShapeValue(ColumnWriter writer)
        {
            ValidateSpatialValue();

            var iDataValue = 255;
            if (SpatialValue.IsValid())
            {
                var v = (ISpatialValueInt32)SpatialValue;
                // The accepted range is 0 to 5999. 5999 is written, while 6000 or -1 throws before
                // a record is produced.
                if (v.Value > 5999 || v.Value < 0)
                    throw new NotImplementedException(SpatialTools.RangeError);
                iDataValue = v.Value;
            }
            var data = new SpatialRowValue();
            // The checked value, or 255 for an invalid one, goes into the 16-bit field.
            data.UInt16_T_Val = Convert.ToInt32(iDataValue);
            writer.WriteRow(data);
        }

        public override SpatialColumnType SpatialColumnType
        {
            get { return SpatialColumnType.CT_U2; }
        }
    }
}
