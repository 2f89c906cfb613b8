/*
 * Contract for turning a single point model into bytes.
 */
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public interface IPointConverter
    {
        byte[] GetBytes(PointModel point);
    }
}
