namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Calculates the scaling of latitude and longitude based on latitude.
    /// </summary>
    public interface ILatitudeLongitudeScaleCalculator
    {
        /// <summary>
        /// Calculates the specified latitude.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <returns>Latitude, longitude scale model.</returns>
        LatitudeLongitudeScaleModel Calculate(double latitude);
    }
}
