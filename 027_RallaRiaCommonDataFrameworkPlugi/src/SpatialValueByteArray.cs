using System;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    /// <summary>
    /// Represents a spatial value that is a Byte[] representation of a VariableNumber
    /// The value is stored in the spatial layer's data column in binary form
    /// The caller must still know the correct unit of measure, for instance using an extended data property
    /// </summary>
    public class SpatialValueByteArray : ISpatialValueByteArray
    {
        readonly IDataColumn _dataColumn;
        readonly DefShapeLayerBase _spatialLayer;

        /// <summary>
        /// Constructor takes the spatial layer and data column
        /// The assumption is that there is a 1:1 mapping between spatial values and these value objects which wrap them 
        /// </summary>
        public SpatialValueByteArray(DefShapeLayerBase spatialLayer, IDataColumn dataColumn)
        {
            if (spatialLayer == null)
                throw new ArgumentException(SpatialTools.SpatialLayer);
            if (dataColumn == null)
                throw new ArgumentNullException(SpatialTools.DataColumn);

            _dataColumn = dataColumn;
            _spatialLayer = spatialLayer;
        }

        public byte[] Value
        {
            // The stored object is cast directly, so a missing value (DBNull) makes this throw an
            // InvalidCastException; check IsValid first.
            get { return (byte[])_spatialLayer.CurrentRow[_dataColumn.Ordinal]; }
            // A null assignment is written as-is rather than as DBNull, so IsValid still reports
            // true afterwards.
            set { _spatialLayer.CurrentRow[_dataColumn.Ordinal] = value; }
        }


        public bool IsValid()
        {
            // Missing values are marked only by DBNull, so any other stored object, including
            // null, counts as valid.
            return DBNull.Value != _spatialLayer.CurrentRow[_dataColumn.Ordinal];
        }


        public void SetInvalid()
        {
            // DBNull is the single missing-value marker shared with IsValid.
            _spatialLayer.CurrentRow[_dataColumn.Ordinal] = DBNull.Value;
        }
    }
}
