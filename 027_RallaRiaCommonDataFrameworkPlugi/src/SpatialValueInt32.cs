using System;
using System.Globalization;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    /// <summary>
    /// Represents a spatial value, which is an Int32
    /// </summary>
    public class SpatialValueInt32 : ISpatialValueInt32
    {
        IDataColumn _dataColumn;
        DefShapeLayerBase _spatialLayer;

        /// <summary>
        /// Constructor takes the spatial layer and data column
        /// The assumption is that there is a 1:1 mapping between spatial values and these value objects which wrap them 
        /// </summary>
        public SpatialValueInt32(DefShapeLayerBase spatialLayer, IDataColumn dataColumn)
        {
            if (spatialLayer == null)
                throw new ArgumentException(SpatialTools.SpatialLayer);

            if (dataColumn == null)
                throw new ArgumentNullException(SpatialTools.DataColumn);

            _dataColumn = dataColumn;
            _spatialLayer = spatialLayer;
        }


        public int Value
        {
            get
            {
                // A DBNull cell throws an InvalidCastException from Convert, so check IsValid
                // first.
                return Convert.ToInt32(_spatialLayer.CurrentRow[_dataColumn.Ordinal], CultureInfo.InvariantCulture.NumberFormat);
            }
            set
            {
                // The value is stored boxed as an int; the getter converts, so other numeric cell
                // types can still be read back.
                _spatialLayer.CurrentRow[_dataColumn.Ordinal] = value;
            }
        }

        public bool IsValid()
        {
            // DBNull is the only missing-value marker.
            return DBNull.Value != _spatialLayer.CurrentRow[_dataColumn.Ordinal];
        }


        public void SetInvalid()
        {
            _spatialLayer.CurrentRow[_dataColumn.Ordinal] = DBNull.Value;
        }

    }
}
