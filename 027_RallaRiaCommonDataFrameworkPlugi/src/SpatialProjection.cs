/*
 * Base for projections that convert points to and from geographic coordinates; ProjectionConverter
 * chains one projection's ConvertToGeographic with another's ConvertFromGeographic.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    public abstract class SpatialProjection
    {
        /// <summary>
        /// π/180, for turning degrees into radians.
        /// </summary>
        protected const double DEG_TO_RAD = 0.017453292519943295;

        /// <summary>
        /// Defaults to the unit stored under arcdeg in the shared unit system.
        /// </summary>
        private UnitOfMeasure _uomProjection = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];

        protected SpatialProjection()
        {
        }

        public UnitOfMeasure UomProjection
        {
            get { return _uomProjection; }
            set { _uomProjection = value; }
        }

        public abstract IPoint ConvertFromGeographic(IPoint pointGeographic);

        public abstract IPoint ConvertToGeographic(IPoint pointLocal);
    }
}
