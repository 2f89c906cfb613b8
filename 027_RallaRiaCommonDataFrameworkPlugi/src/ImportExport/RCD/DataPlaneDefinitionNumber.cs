/*
 * Maps a unit-bearing number spatial value onto an eight-byte floating point column (CT_R8).
 * Raster and shape import both wrap each record's double in a BaseNumber tagged with UomSource.
 * Raster import does this per cell, in row-major order, after selecting the cell. Writing asks the
 * value for its magnitude in UomSource, the unit import later assigns to it. Both units are fixed
 * at construction and kept in read-write properties.
 */
using System;
using System.Globalization;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD
{
    public class DataPlaneDefinitionNumber : DataPlaneDefinition
    {
        private UnitOfMeasure _uomTarget;
        /// <summary>
        /// The unit in which the column's doubles are read and written.
        /// </summary>
        private UnitOfMeasure _uomSource;

        public DataPlaneDefinitionNumber(string columnName, UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
            : base(columnName)
        {
            UomSource = uomSource;
            UomTarget = uomTarget;
        }

        protected override void ValidateSpatialValue()
        {
            // Null passes. A non-null value that is not an ISpatialValueNumber throws.
            if (null != InternalSpatialValue && !(InternalSpatialValue is ISpatialValueNumber))
                throw new ApplicationException(string.Format(CultureInfo.CurrentCulture, SpatialTools.UnexpectedType,
                    "ISpatialValueNumber", InternalSpatialValue.GetType()));
        }

        public override void ImportRasterData(ColumnReader columnReader, SpatialRasterGridLayer spatialRasterGridLayer,
            DefRasterGridLayer spatialRasterLayer)
        {
            var v = (ISpatialValueNumber)SpatialValue;

            for (var iY = 0; iY < spatialRasterGridLayer.Rows; iY++)
                for (var iX = 0; iX < spatialRasterGridLayer.Columns; iX++)
                {
                    var data = columnReader.ReadRow();
                    spatialRasterLayer.SetCurrentCell(iX, iY);
                    // The raw double is taken as already being in UomSource, so no conversion
                    // happens on import.
                    v.Value = new BaseNumber(UomSource, data.Float64_T_Val);
                }
        }

        public override bool ImportShapeData(ColumnReader columnReader)
        {
            var v = (ISpatialValueNumber)SpatialValue;
            var data = columnReader.ReadRow();

            // A null record marks the value invalid and returns false.
            if (null != data)
            {
                v.Value = new BaseNumber(UomSource, data.Float64_T_Val);
                return true;
            }
            
            v.SetInvalid();
            return false;
        }

        public override void WriteShapeValue(ColumnWriter writer)
        {
            ValidateSpatialValue();

            var v = (ISpatialValueNumber)SpatialValue;
            // SetTarget comes before TargetValue is read, so the written double is taken in
            // UomSource, the unit import assumes.
            v.Value.SetTarget(UomSource);
            var data = new SpatialRowValue();
            data.Float64_T_Val = v.Value.TargetValue;
            
            writer.WriteRow(data);
        }

        public override SpatialColumnType SpatialColumnType
        {
            get { return SpatialColumnType.CT_R8; }
        }

        public UnitOfMeasure UomTarget
        {
            get { return _uomTarget; }
            set { _uomTarget = value; }
        }

        public UnitOfMeasure UomSource
        {
            get { return _uomSource; }
            set { _uomSource = value; }
        }
    }
}
