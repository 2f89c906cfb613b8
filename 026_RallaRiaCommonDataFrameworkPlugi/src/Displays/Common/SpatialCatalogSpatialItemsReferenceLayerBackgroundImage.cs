/*
 * Holds a background bitmap with its legends, plus two list types that serve as the legend
 * collections through their interfaces.
 */
using System.Collections.Generic;
using System.Drawing;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    public class SpatialCatalogSpatialItemsReferenceLayerBackgroundImage : IBackgroundImage
    {
        private Bitmap _image;
        private IBackgroundImageLegends _imageLegends;
        /// <summary>
        /// Only exposed through MaxLegendCount, and nothing in this class limits how many legends
        /// ImageLegends holds.
        /// </summary>
        private const int _maxLegendCount = 7;

        public SpatialCatalogSpatialItemsReferenceLayerBackgroundImage(Bitmap image, IBackgroundImageLegends imageLegends)
        {
            _image = image;
            _imageLegends = imageLegends;
        }

        public int MaxLegendCount
        {
            get { return _maxLegendCount; }
        }

        public Bitmap Image
        {
            get { return _image; }
            set { _image = value; }
        }

        public IBackgroundImageLegends ImageLegends
        {
            get { return _imageLegends; }
            set { _imageLegends = value; }
        }
    }

    /// <summary>
    /// Plain lists that add no members, so a List can be passed where the string or ranged legend
    /// collection interface is expected.
    /// </summary>
    public class SpatialCatalogSpatialItemsReferenceLayerBackgroundImageStringLegends : List<IBackgroundImageStringLegend>, IBackgroundImageStringLegends
    {
    }

    public class SpatialCatalogSpatialItemsReferenceLayerBackgroundImageRangedLegends : List<IBackgroundImageRangedLegend>, IBackgroundImageRangedLegends
    {
    }
}
