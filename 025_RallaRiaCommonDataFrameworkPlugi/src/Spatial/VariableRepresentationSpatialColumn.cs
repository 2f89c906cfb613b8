/*
 * Gives a variable-representation column the same single spatial value as the defined-type spatial
 * column, held in a private field that Value reads and writes with no validation.
 */
using System.ComponentModel;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public class VariableRepresentationSpatialColumn : VariableRepresentationColumn, ISpatialColumn
    {
        private ISpatialValue _spatialValue;

        /// <summary>
        /// Neither constructor sets the spatial value, so Value is null until it is assigned.
        /// </summary>
        public VariableRepresentationSpatialColumn()
        {
        }

        public VariableRepresentationSpatialColumn( string columnId, string sourceUnitOfMeasureDomainId, string representationDomainId ) : base( columnId, sourceUnitOfMeasureDomainId, representationDomainId )
        {
        }

        [TypeConverter( typeof( ExpandableObjectConverter ) )]
        public ISpatialValue Value
        {
            get => _spatialValue;
		    set =>  _spatialValue = value;
		}
    }
}
