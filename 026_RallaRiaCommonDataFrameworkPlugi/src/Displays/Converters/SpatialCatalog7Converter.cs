namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Converters
{
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
    using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.SettingsCatalog.Services.V7;

    /// <summary>
    /// Base display implementation for the SpatialCatalog tag.
    /// </summary>
    public static class SpatialCatalog7Converter
    {
        /// <summary>
        /// Gets the corresponding <see cref="ISpatialCatalog7Converter"/> for the given <see cref="DisplayInfo"/>.
        /// </summary>
        /// <param name="displayInfo">The display information. </param>
        /// <returns>A converter corresponding to the correct type. </returns>
        public static ISpatialCatalog7Converter GetConverter(DisplayInfo displayInfo)
        {
            // The same three displays as the v6 factory get the current converter; any other
            // value, including one not listed, gets the previous converter.
            if (displayInfo == DisplayInfo.Current_GS3_2630 ||
                displayInfo == DisplayInfo.Previous_GS3_2630 ||
                displayInfo == DisplayInfo.Current_Command_Center)
            {
                return new SpatialCatalog7CurrentConverter();
            }
            else
            {
                return new SpatialCatalog7PreviousConverter();
            }
        }
    }
}
