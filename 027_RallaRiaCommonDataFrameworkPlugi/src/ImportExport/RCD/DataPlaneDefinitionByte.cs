/*
 * Moves an unsigned byte spatial value through a CT_U1 column without conversion. Raster import
 * reads one record per grid cell in row-major order and assigns its byte to the shared
 * SpatialValue after selecting that cell. Shape import reads a single record per call, and its
 * return value reports whether a record was there. Writing validates the held value's type and
 * writes one byte, using 255 when the value is invalid.
 */
using System;
using System.Globalization;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD
{
    public class DataPlaneDefinitionByte : DataPlaneDefinition
    {
        public DataPlaneDefinitionByte(string columnName) : base(columnName)
        {
        }

        protected override void ValidateSpatialValue()
        {
            // Null is accepted. A non-null value that is not an ISpatialValueByte throws, naming
            // both types.
            if (null != InternalSpatialValue && !(InternalSpatialValue is ISpatialValueByte))
                throw new ApplicationException(string.Format(CultureInfo.CurrentCulture, SpatialTools.UnexpectedType,
                    "ISpatialValueByte", InternalSpatialValue.GetType()));
        }

        public override void ImportRasterData(ColumnReader columnReader, SpatialRasterGridLayer spatialRasterGridLayer,
            DefRasterGridLayer spatialRasterLayer)
        {
            var v = (ISpatialValueByte)SpatialValue;

            for (var iY = 0; iY < spatialRasterGridLayer.Rows; iY++)
                for (var iX = 0; iX < spatialRasterGridLayer.Columns; iX++)
                {
                    var data = columnReader.ReadRow();
                    spatialRasterLayer.SetCurrentCell(iX, iY);
                    v.Value = data.UInt8_T_Val;
                }
        }

        public override bool ImportShapeData(ColumnReader columnReader)
        {
            var v = (ISpatialValueByte)SpatialValue;
            var data = columnReader.ReadRow();

            // A record yields its byte and true. A null from ReadRow marks the value invalid and
            // returns false.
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
            // 255 goes out for an invalid value, and a valid value's byte replaces it, so 17 is
            // written as 17.
            var iDataValue = 255;
            if (SpatialValue.IsValid())
            {
                var v = (ISpatialValueByte)SpatialValue;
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
