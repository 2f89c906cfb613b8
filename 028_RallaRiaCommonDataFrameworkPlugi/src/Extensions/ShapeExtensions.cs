/*
 * Turns the cursor-based shape, part and point iterators into lazy sequences, so they can be used
 * with foreach and LINQ.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions
{
    public static class ShapeExtensions
    {
        public static IEnumerable<IShape> GetShapes(this IShapeIterator shapeIterator)
        {
            // The reset runs when enumeration starts, not at the call, so each enumeration
            // restarts from the first item; two enumerations of the same object at once share one
            // cursor.
            shapeIterator.ResetShapeCursor();
            while (shapeIterator.MoveToNextShape())
            {
                yield return shapeIterator.CurrentShape;
            }
        }

        public static IEnumerable<IPart> GetParts(this IShape shape)
        {
            shape.ResetPartCursor();
            while (shape.MoveToNextPart())
            {
                yield return shape.CurrentPart;
            }
        }

        public static IEnumerable<IPoint> GetPoints(this IPart part)
        {
            part.ResetPointCursor();
            while (part.MoveToNextPoint())
            {
                yield return part.CurrentPoint;
            }
        }
    }
}
