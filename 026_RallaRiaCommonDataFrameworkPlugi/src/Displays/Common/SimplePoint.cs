// Written for 026 (defined nowhere in the source): a boundary point copied out of a shape part while
// SpatialCatalogSpatialItemsBoundary splits a boundary at a land bridge.
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    public class SimplePoint
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}
