/*
 * Holds one part of a shape: its point list and exterior flag.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public class PartModel
    {
        public List<PointModel> Points { get; set; }

        public bool IsExterior { get; set; }
    }
}
