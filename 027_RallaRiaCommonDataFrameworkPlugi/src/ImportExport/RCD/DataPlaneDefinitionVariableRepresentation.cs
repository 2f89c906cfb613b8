/*
 * Extends the number column mapping to values tied to a VariableRepresentation, still stored as
 * doubles in the inherited CT_R8 column in UomSource units. Every override casts to
 * ISpatialValueRepresentationNumber and builds VariableNumber objects on import instead of
 * BaseNumber. Raster import takes the representation from this definition, while shape import
 * takes it from the value being filled. Writing mirrors the base class: it sets the target unit to
 * UomSource, then writes TargetValue.
 */
using System;
using System.Globalization;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD
{
    public class DataPlaneDefinitionVariableRepresentation : DataPlaneDefinitionNumber
    {
        /// <summary>
        /// Set from the constructor and used when raster import builds each cell's VariableNumber.
        /// </summary>
        private VariableRepresentation _variableRepresentation;

        public DataPlaneDefinitionVariableRepresentation(string columnName, UnitOfMeasure uomSource,
            UnitOfMeasure uomTarget, VariableRepresentation variableRepresentation) :
                base(columnName, uomSource, uomTarget)
        {
            VariableRepresentation = variableRepresentation;
        }

        protected override void ValidateSpatialValue()
        {
            // Replaces the base check: here the value must be an
            // ISpatialValueRepresentationNumber, or null.
            if (null != InternalSpatialValue && !(InternalSpatialValue is ISpatialValueRepresentationNumber))
                throw new ApplicationException(string.Format(CultureInfo.CurrentCulture, SpatialTools.UnexpectedType,
                    "ISpatialValueRepresentationNumber", InternalSpatialValue.GetType()));
        }

        public override void WriteShapeValue(ColumnWriter writer)
        {
            ValidateSpatialValue();

            var v = (ISpatialValueRepresentationNumber) SpatialValue;
            // As in the base class, the double is taken in UomSource, so import reads it back in
            // the same unit.
            v.Value.SetTarget(UomSource);
            var data = new SpatialRowValue();
            data.Float64_T_Val = v.Value.TargetValue;

            writer.WriteRow(data);
        }

        public override void ImportRasterData(ColumnReader columnReader, SpatialRasterGridLayer spatialRasterGridLayer,
            DefRasterGridLayer spatialRasterLayer)
        {
            var v = (ISpatialValueRepresentationNumber) SpatialValue;

            for (var iY = 0; iY < spatialRasterGridLayer.Rows; iY++)
                for (var iX = 0; iX < spatialRasterGridLayer.Columns; iX++)
                {
                    var data = columnReader.ReadRow();
                    spatialRasterLayer.SetCurrentCell(iX, iY);
                    // Each cell gets a new VariableNumber built from this definition's
                    // representation, UomSource and the record's double.
                    v.Value = new VariableNumber(VariableRepresentation, UomSource, data.Float64_T_Val);
                }
        }

        public override bool ImportShapeData(ColumnReader columnReader)
        {
            var v = (ISpatialValueRepresentationNumber) SpatialValue;
            var data = columnReader.ReadRow();

            if (null != data)
            {
                // Uses v.VariableRepresentation, the one on the value. A null row instead marks
                // the value invalid and returns false.
                v.Value = new VariableNumber(v.VariableRepresentation, UomSource, data.Float64_T_Val);
                return true;
            }

            v.SetInvalid();
            return false;
        }

        public VariableRepresentation VariableRepresentation
        {
            get { return _variableRepresentation; }
            set { _variableRepresentation = value; }
        }
    }
}
