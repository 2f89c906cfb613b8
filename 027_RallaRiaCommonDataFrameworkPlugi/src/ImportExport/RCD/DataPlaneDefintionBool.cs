/*
 * Converts a boolean spatial value to and from a one-byte CT_U1 column and supports both raster
 * and shape import. Raster import reads one record per cell in row-major order and sets the shared
 * SpatialValue after selecting the cell. Shape import reads one record per call. Both treat any
 * nonzero byte as true. Writing validates the value's type and emits one record whose signed byte
 * field holds 1 or 0.
 */
using System;
using System.Globalization;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD
{
    public class DataPlaneDefintionBool : DataPlaneDefinition
    {
        public DataPlaneDefintionBool(string columnName) : base(columnName)
        {
        }

        protected override void ValidateSpatialValue()
        {
            // Null passes, and any non-null value other than an ISpatialValueBool throws.
            if (null != InternalSpatialValue && !(InternalSpatialValue is ISpatialValueBool))
                throw new ApplicationException(string.Format(CultureInfo.CurrentCulture, SpatialTools.UnexpectedType,
                    "ISpatialValueBool", InternalSpatialValue.GetType()));
        }

        public override void ImportRasterData(ColumnReader columnReader, SpatialRasterGridLayer spatialRasterGridLayer,
            DefRasterGridLayer spatialRasterLayer)
        {
            var v = (ISpatialValueBool)SpatialValue;

            // For a grid of 3 rows and 2 columns, six records are read, and the third lands on
            // column 0 of row 1.
            for (var iY = 0; iY < spatialRasterGridLayer.Rows; iY++)
                for (var iX = 0; iX < spatialRasterGridLayer.Columns; iX++)
                {
                    var data = columnReader.ReadRow();
                    spatialRasterLayer.SetCurrentCell(iX, iY);
                    v.Value = data.UInt8_T_Val != 0;
                }
        }

        public override bool ImportShapeData(ColumnReader columnReader)
        {
            var v = (ISpatialValueBool)SpatialValue;
            var data = columnReader.ReadRow();

            // A null record marks the value invalid and returns false. Otherwise a byte of 0 reads
            // false, and 1 or 255 reads true.
            if (null != data)
            {
                v.Value = data.UInt8_T_Val != 0;
                return true;
            }

            v.SetInvalid();
            return false;
        }

        public override void WriteShapeValue(ColumnWriter writer)
        {
            ValidateSpatialValue();

            var v = (ISpatialValueBool)SpatialValue;

            var data = new SpatialRowValue();
            // This writes the signed byte field, SInt8_T_Val, with 1 for true and 0 for false.
            data.SInt8_T_Val = (sbyte)(v.Value ? 1 : 0);
            writer.WriteRow(data);
        }

        public override SpatialColumnType SpatialColumnType
        {
            get { return SpatialColumnType.CT_U1; }
        }
    }
}
