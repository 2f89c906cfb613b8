namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Converters
{
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

    /// <summary>
    /// Base display implementation for the spatial catalog tag.
    /// </summary>
    public static class SpatialCatalogConverter
    {
        /// <summary>
        /// Gets the corresponding <see cref="ISpatialCatalogConverter"/> for the given <see cref="DisplayInfo"/>.
        /// </summary>
        /// <param name="displayInfo">The display information. </param>
        /// <returns>A converter corresponding to the correct display version.</returns>
        public static ISpatialCatalogConverter GetConverter(DisplayInfo displayInfo)
        {
            // Display selection matches the v6 and v7 factories, so all three catalog versions
            // switch together.
            if (displayInfo == DisplayInfo.Current_GS3_2630 ||
                displayInfo == DisplayInfo.Previous_GS3_2630 ||
                displayInfo == DisplayInfo.Current_Command_Center)
            {
                return new SpatialCatalogCurrentConverter();
            }
            else
            {
                return new SpatialCatalogPreviousConverter();
            }
        }
    }

    /// <summary>
    /// Current Converter for the GS3 Display for v3 of the Spatial Catalog.
    /// </summary>
    public class SpatialCatalogCurrentConverter : ISpatialCatalogConverter
    {
        public void Set(IList<IABCurve> abCurves)
        {
            if (abCurves != null)
            {
                // Every element must be an ABCurveType or the cast throws.
                foreach (ABCurveType abCurveType in abCurves)
                {
                    // Tram line attributes are written only for current displays; each call
                    // replaces the element.
                    abCurveType._TramLineAttributes = TramLineAttributeType.Create(abCurveType.TramLineAttribute);
                }
            }
        }
    }

    /// <summary>
    /// Previous Converter for the GS3 Display for v3 of the Spatial Catalog.
    /// </summary>
    public class SpatialCatalogPreviousConverter : ISpatialCatalogConverter
    {
        /// <summary>
        /// No tram line element is produced for previous displays, so any existing
        /// _TramLineAttributes stays as it was.
        /// </summary>
        public void Set(IList<IABCurve> abCurves)
        {
        }
    }
}
