/*
 * Maps a spatial value to a data plane for one column, which can import raster and shape data and
 * write shape values. The static factory picks a concrete subclass by testing the value's
 * interface types in a fixed order. It builds that subclass with the column name plus any unit or
 * representation data the value carries, then assigns the value through the validating property.
 * Subclasses supply the column type, the validation rule and the read and write routines. Every
 * read and write of SpatialValue runs that validation, while InternalSpatialValue returns the
 * stored field directly.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor;
using System.Globalization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD
{
    public abstract class DataPlaneDefinition
    {
        private string _columnID;
        private ISpatialValue _spatialValue;
        
        public abstract SpatialColumnType SpatialColumnType { get; }

        protected abstract void ValidateSpatialValue();

        public abstract void ImportRasterData(ColumnReader reader, SpatialRasterGridLayer spatialRasterGridLayer, DefRasterGridLayer spatialRasterLayer);

        public abstract void WriteShapeValue(ColumnWriter writer);

        public abstract bool ImportShapeData(ColumnReader columnReader);

        public string ColumnID
        {
            get { return _columnID; }
            set { _columnID = value; }
        }
        /// <summary>
        /// The setter stores the value first and then validates it, so the validation sees the new
        /// value. The getter validates again before every read.
        /// </summary>
        public ISpatialValue SpatialValue 
        {
            get
            {
                ValidateSpatialValue();
                return _spatialValue; 
            }
            set
            {
                _spatialValue = value;
                ValidateSpatialValue();
            }
        }

        /// <summary>
        /// Reads the field directly and does not call ValidateSpatialValue.
        /// </summary>
        public ISpatialValue InternalSpatialValue 
        {
            get { return _spatialValue; }
        }

        public DataPlaneDefinition(string columnName)
        {
            _columnID = columnName;
        }

        /// <summary>
        /// The first interface that matches decides the subclass, so the order of the tests matters
        /// for a value that implements several of them. For example,
        /// ISpatialValueRepresentationNumber is tested before ISpatialValueNumber. A null value
        /// matches no branch and reaches spatialValue.GetType(), which throws
        /// NullReferenceException rather than ArgumentException.
        /// </summary>
        public static DataPlaneDefinition CreateDataPlane(ISpatialValue spatialValue, string columnName)
        {
            DataPlaneDefinition dataPlane;
            if (spatialValue is ISpatialValueBool)
            {
                dataPlane = new DataPlaneDefinitionBool(columnName);
            }
            else if (spatialValue is ISpatialValueDefinedType)
            {
                var spatialValueDefinedType = (ISpatialValueDefinedType)spatialValue;
                dataPlane = new DataPlaneDefinitionDefinedTypeRepresentation(columnName, spatialValueDefinedType.DefinedRepresentation);
            }
            else if (spatialValue is ISpatialValueInt32)
            {
                dataPlane = new DataPlaneDefinitionInt32(columnName);
            }
            else if (spatialValue is ISpatialValueRepresentationNumber)
            {
                var spatialValueNumber = (ISpatialValueRepresentationNumber)spatialValue;
                dataPlane = new DataPlaneDefinitionVariableRepresentation(columnName, spatialValueNumber.SourceUnitOfMeasure, spatialValueNumber.TargetUnitOfMeasure, spatialValueNumber.VariableRepresentation);
            }
            else if (spatialValue is ISpatialValueNumber)
            {
                var spatialValueNumber = (ISpatialValueNumber)spatialValue;
                dataPlane = new DataPlaneDefinitionNumber(columnName, spatialValueNumber.SourceUnitOfMeasure, spatialValueNumber.TargetUnitOfMeasure);
            }
            else if (spatialValue is ISpatialValueInt64)
            {
                dataPlane = new DataPlaneDefinitionInt64(columnName);
            }
            else
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, SpatialTools.UnknownType, spatialValue.GetType()));
            }
            // Assigning through the property runs the chosen subclass's ValidateSpatialValue, so a
            // value that plane rejects surfaces here before the plane is returned.
            dataPlane.SpatialValue = spatialValue;
            return dataPlane;
        }
    }
}
