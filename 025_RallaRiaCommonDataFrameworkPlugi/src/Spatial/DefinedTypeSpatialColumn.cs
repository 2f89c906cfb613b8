/*
 * Adds one spatial value to a defined-type column; it is held in a private field that Value reads
 * and writes with no checks.
 */
using System.ComponentModel;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
	public class DefinedTypeSpatialColumn : DefinedTypeColumn, ISpatialColumn
	{
	    private ISpatialValue _spatialValue;

		public DefinedTypeSpatialColumn()
		{
		}

		public DefinedTypeSpatialColumn( string columnId, string representationDomainId ) : base( columnId, representationDomainId )
		{
		}

		/// <summary>
		/// The expandable converter lets property grids list the spatial value's own members as
		/// child rows.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public ISpatialValue Value
		{
			get => _spatialValue;
		    set =>  _spatialValue = value;
		}
	}
}
