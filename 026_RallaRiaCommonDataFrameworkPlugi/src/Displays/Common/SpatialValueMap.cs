/*
 * Pairs a binary column name with a spatial value. Both can be set at construction or replaced
 * later, and neither is checked for null.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    public class SpatialValueMap
    {
        #region Fields

        ISpatialValue _spatialValue = null;

        String _binaryColumnName = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Stores both arguments as given, without validation.
        /// </summary>
        public SpatialValueMap(string binaryColumnName, ISpatialValue spatialValue)
        {
            _binaryColumnName = binaryColumnName;

            _spatialValue = spatialValue;
        }
        #endregion

        #region Properties

        public String BinaryColumnName
        {
            get { return _binaryColumnName; }
            set { _binaryColumnName = value; }
        }

        public ISpatialValue SpatialValue
        {
            get { return _spatialValue; }
            set { _spatialValue = value; }
        }
        #endregion
    }
}
