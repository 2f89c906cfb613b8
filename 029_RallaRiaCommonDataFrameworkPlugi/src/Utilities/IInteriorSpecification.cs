/*
 * Contract for deciding whether a sequence of points counts as interior.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities
{
    public interface IInteriorSpecification
    {
        bool IsInterior(IEnumerable<PointModel> points);
    }
}
