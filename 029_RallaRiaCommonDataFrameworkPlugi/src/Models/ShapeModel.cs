/*
 * Holds one shape record: its type, number, bounding box and the parts making up its geometry.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public class ShapeModel
    {
        public ShapeType ShapeType { get; set; }

        public int ShapeNumber { get; set; }

        public BoundingBox Box { get; set; }

        public List<PartModel> Parts { get; set; }
    }
}
