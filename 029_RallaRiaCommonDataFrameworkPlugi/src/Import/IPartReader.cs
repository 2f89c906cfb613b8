/*
 * Contract for reading the parts held in a shape's bytes as part models.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    public interface IPartReader
    {
        IEnumerable<PartModel> Read(byte[] bytes);
    }
}
