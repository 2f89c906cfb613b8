/*
 * Picks a spatial catalog v6 converter from the display info and applies it to spatial items
 * before they are written. The current converter copies every curved track line into the items'
 * array and moves tram line attributes and names from the interface-facing properties into their
 * serialized fields. The previous converter keeps only the first curved track line and leaves the
 * other items as they are.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Converters
{
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

    /// <summary>
    /// Base display implementation for the SpatialCatalog tag.
    /// </summary>
    public static class SpatialCatalog6Converter
    {
        /// <summary>
        /// Gets the corresponding <see cref="ISpatialCatalog6Converter"/> for the given <see cref="DisplayInfo"/>.
        /// </summary>
        /// <param name="displayInfo">The display information. </param>
        /// <returns>A converter corresponding to the correct type. </returns>
        public static ISpatialCatalog6Converter GetConverter(DisplayInfo displayInfo)
        {
            // Only these three display infos get the current converter; any other value, including
            // an unknown one, falls through to the previous converter.
            if (displayInfo.Equals(DisplayInfo.Current_GS3_2630) ||
                displayInfo.Equals(DisplayInfo.Previous_GS3_2630) ||
                displayInfo.Equals(DisplayInfo.Current_Command_Center))
            {
                return new SpatialCatalog6CurrentConverter();
            }
            else
            {
                return new SpatialCatalog6PreviousConverter();
            }
        }
    }

    /// <summary>
    /// Current Converter for the GS3 Display for v6 of the Spatial Catalog.
    /// </summary>
    public class SpatialCatalog6CurrentConverter : ISpatialCatalog6Converter
    {
        public void CopyToArray(SpatialCatalogSpatialItems4 spatialCatalogSpatialItems4, IList<ICurvedTrackLine> list)
        {
            if (list != null)
            {
                // A null or empty list leaves _CurvedTrackLine as it was rather than replacing it
                // with an empty array.
                if (list.Count > 0)
                {
                    ModelUtil.CopyToArray(ref spatialCatalogSpatialItems4._CurvedTrackLine, list, CurvedTrackLineType.Create);
                }
            }
        }

        public void Set(IList<IABLine> abLineTypes)
        {
            if (abLineTypes != null)
            {
                // The foreach cast requires every element to be an ABLineType; any other
                // implementation throws InvalidCastException.
                foreach (ABLineType abLineType in abLineTypes)
                {
                    // Copies the property value into the serialized field, the reverse of what
                    // ABCurveType.SetPointReferences does for curves after loading.
                    abLineType._TramLineAttributes = TramLineAttributeType.Create(abLineType.TramLineAttribute);
                }
            }
        }

        public void Set(IList<ICircleTrack> circleTypes)
        {
            if (circleTypes != null)
            {
                foreach (CircleType circleType in circleTypes)
                {
                    circleType._TramLineAttributes = TramLineAttributeType.Create(circleType.TramLineAttribute);
                }
            }
        }

        public void Set(IList<ICurvedTrackLine> curvedTrackLines)
        {
            if (curvedTrackLines != null)
            {
                foreach (CurvedTrackLineType curvedTrackLineType in curvedTrackLines)
                {
                    // The serializer writes the lower-case name field, not the Name property, so
                    // the value is copied across here.
                    curvedTrackLineType.name = curvedTrackLineType.Name;
                }
            }
        }
    }

    /// <summary>
    /// Previous Converter for the GS3 Display for v6 of the Spatial Catalog.
    /// </summary>
    public class SpatialCatalog6PreviousConverter : ISpatialCatalog6Converter
    {
        public void CopyToArray(SpatialCatalogSpatialItems4 spatialCatalogSpatialItems4, IList<ICurvedTrackLine> list)
        {
            // Expects a non-null list and keeps only its first entry. For example, three lines in
            // the list give a one-element array.
            if (list.Count > 0)
            {
                spatialCatalogSpatialItems4._CurvedTrackLine = new CurvedTrackLineType[] { (CurvedTrackLineType)list[0] };
            }
        }
        
        /// <summary>
        /// Does nothing, so whatever _TramLineAttributes already holds is serialized unchanged.
        /// </summary>
        public void Set(IList<IABLine> abLineTypes)
        {
        }

        public void Set(IList<ICircleTrack> circleTypes)
        {
        }

        public void Set(IList<ICurvedTrackLine> curvedTrackLines)
        {
        }
    }
}
