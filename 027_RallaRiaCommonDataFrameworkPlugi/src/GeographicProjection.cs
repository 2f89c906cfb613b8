namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using Interfaces;

    /// <summary>
    /// GeographicProjection implements a geographic projection hence ignores latitude/longitude biases and scaling.
    /// </summary>
    public class GeographicProjection : SpatialProjection
    {
        /// <summary>
        /// Computes the local coordinate from the geographic coordinate based on this projection.
        /// </summary>
        /// <param name="pointGeographic">The geographic coordinate to convert.</param>
        /// <returns>The local coordinate.</returns>
        public override IPoint ConvertFromGeographic(IPoint pointGeographic)
        {
            // Just return the geographic point
            return pointGeographic;
        }

        /// <summary>
        /// Computes the geographic coordinate from the local coordinate.
        /// </summary>
        /// <param name="pointLocal">Local coordinate to convert.</param>
        /// <returns>Geographic coordinate as an IPoint.</returns>
        public override IPoint ConvertToGeographic(IPoint pointLocal)
        {
            // Just return the local point since it is geographic
            return pointLocal;
        }
    }
}
