/*
 * Holds a whole shapefile's content: its shape type, the bounding box covering it, and the list of
 * shapes.
 */
using System.Collections.Generic;
using Shapes = RallaRia.CommonDataFramework.ObjectModel.Locations;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public class ShapeFile
    {
        public ShapeType Type { get; set; }

        public BoundingBox MinimumBoundingBox { get; set; }

        public List<ShapeModel> Shapes { get; set; }
    }
}
