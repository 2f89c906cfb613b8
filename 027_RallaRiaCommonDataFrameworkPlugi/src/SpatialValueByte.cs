using System;
using System.Globalization;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    /// <summary>
    /// Represents a spatial value, which is a Byte
    /// </summary>
    public class SpatialValueByte : ISpatialValueByte
    {
        readonly IDataColumn _dataColumn;
        readonly DefShapeLayerBase _spatialLayer;

        /// <summary>
        /// Constructor takes the spatial layer and data column
        /// The assumption is that there is a 1:1 mapping between spatial values and these value objects which wrap them 
        /// </summary>
        public SpatialValueByte(DefShapeLayerBase spatialLayer, IDataColumn dataColumn)
        {
            if (spatialLayer == null)
                throw new ArgumentException(SpatialTools.SpatialLayer);

            if (dataColumn == null)
                throw new ArgumentNullException(SpatialTools.DataColumn);

            _dataColumn = dataColumn;
            _spatialLayer = spatialLayer;
        }

        /// <summary>
        /// Gets the spatial value, not nullable
        /// </summary>
        public byte Value
        {
            get
            {
                // Convert throws on DBNull and an OverflowException for values outside 0 to 255,
                // for example 300 stored as an int.
                return Convert.ToByte(_spatialLayer.CurrentRow[_dataColumn.Ordinal], CultureInfo.InvariantCulture.NumberFormat);
            }
            // The value is stored boxed as a byte.
            set { _spatialLayer.CurrentRow[_dataColumn.Ordinal] = value; }
        }

        /// <summary>
        /// Checks if the value being wrapped for spatial layer is valid
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // Any value other than DBNull counts as present.
            return DBNull.Value != _spatialLayer.CurrentRow[_dataColumn.Ordinal];
        }

        /// <summary>
        /// Sets the value being wrapped invalid, means it is missing in the spatial layer
        /// </summary>
        public void SetInvalid()
        {
            _spatialLayer.CurrentRow[_dataColumn.Ordinal] = DBNull.Value;
        }
    }
}
