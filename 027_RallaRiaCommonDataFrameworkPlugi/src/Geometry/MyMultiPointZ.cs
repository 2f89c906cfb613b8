/*
 * A multipoint that WKBFormat writes with a Z value for each point.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
    public class MyMultiPointZ : MyMultiPoint
    {
        public MyMultiPointZ()
        {
        }
    }
}
