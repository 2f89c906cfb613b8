/*
 * Carries a boolean spatial value to and from a one-byte unsigned column, declared as CT_U1.
 * Raster import walks the layer's grid row by row. For each cell it reads one record, selects that
 * cell on the layer and sets the shared SpatialValue from the record's byte. This class does not
 * support shape import and throws. Writing checks the held value's type, then emits one record
 * holding 1 or 0.
 */
using System;
using System.Globalization;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD
{
    public class DataPlaneDefinitionBool : DataPlaneDefinition
    {
        public DataPlaneDefinitionBool(string columnName) : base(columnName)
        {
        }

        protected override void ValidateSpatialValue()
        {
            // A null value passes. Only a non-null value of another type throws, and the message
            // names the expected interface and the actual type.
            if (null != InternalSpatialValue && !(InternalSpatialValue is ISpatialValueBool))
                throw new ApplicationException(string.Format(CultureInfo.CurrentCulture, SpatialTools.UnexpectedType,
                    "ISpatialValueBool", InternalSpatialValue.GetType()));
        }

        public override void ImportRasterData(ColumnReader columnReader, SpatialRasterGridLayer spatialRasterGridLayer,
            DefRasterGridLayer spatialRasterLayer)
        {
            var v = (ISpatialValueBool)SpatialValue;

            // The walk is row-major: with 2 rows and 3 columns, six records are read, and the
            // fourth goes to column 0 of row 1.
            for (var iY = 0; iY < spatialRasterGridLayer.Rows; iY++)
                for (var iX = 0; iX < spatialRasterGridLayer.Columns; iX++)
                {
                    var data = columnReader.ReadRow();
                    spatialRasterLayer.SetCurrentCell(iX, iY);
                    // Any nonzero byte reads as true, so 1 and 200 both give true and only 0 gives
                    // false.
                    v.Value = data.UInt8_T_Val != 0;
                }
        }

        public override bool ImportShapeData(ColumnReader columnReader)
        {
            throw new NotImplementedException(string.Format(CultureInfo.CurrentCulture,
                SpatialTools.MethodNotSupported,
                "ImportShapeData", "Bool"));
        }

        public override void WriteShapeValue(ColumnWriter writer)
        {
            ValidateSpatialValue();

            var v = (ISpatialValueBool)SpatialValue;

            var data = new SpatialRowValue();
            data.UInt8_T_Val = (byte)(v.Value ? 1 : 0);
            writer.WriteRow(data);
        }

        public override SpatialColumnType SpatialColumnType
        {
            get { return SpatialColumnType.CT_U1; }
        }
    }
}
