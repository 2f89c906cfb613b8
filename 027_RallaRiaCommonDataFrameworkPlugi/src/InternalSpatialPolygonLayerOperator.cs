/*
 * Sums polygon areas with the shoelace formula, either for the shape at the layer's current cursor
 * position or for every shape in the layer. Both sums start from a zero whose unit is the target
 * unit multiplied by itself. They pass that unit into the static ComputeArea for each part, so
 * every part's area is added in the same unit.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    internal class InternalSpatialPolygonLayerOperator : InternalShapeLayerOperator
    {
        public InternalSpatialPolygonLayerOperator(ISpatialShapeLayer shapeLayer)
            : base(shapeLayer)
        {
        }

        public override INumber ComputeShapeArea()
        {
            var result = new BaseNumber(ShapeLayer.TargetUnitOfMeasure.DomainID, 0);
            INumber areaTotal = result.Multiply((INumber)result);
            // Uses whichever shape the cursor currently points at, so the caller must first
            // advance it with MoveToNextShape; ComputeArea and ComputeExtent both reset that
            // cursor.
            IShape shape = ShapeLayer.CurrentShape;
            shape.ResetPartCursor();
            while (shape.MoveToNextPart())
            {
                INumber area = ComputeArea((IPolygon)shape.CurrentPart, areaTotal.SourceUnitOfMeasure);
                areaTotal = areaTotal.Add(area);
            }

            return areaTotal;
        }

        public override INumber ComputeArea()
        {
            var result = new BaseNumber(ShapeLayer.TargetUnitOfMeasure.DomainID, 0);
            INumber areaTotal = result.Multiply((INumber)result);
            ShapeLayer.ResetShapeCursor();
            while (ShapeLayer.MoveToNextShape())
            {
                IShape shape = ShapeLayer.CurrentShape;
                shape.ResetPartCursor();
                while (shape.MoveToNextPart())
                {
                    INumber area = ComputeArea((IPolygon)shape.CurrentPart, areaTotal.SourceUnitOfMeasure);
                    areaTotal = areaTotal.Add(area);
                }
            }

            return areaTotal;
        }

        // Uses the formula A = 0.5 * ABS( (xN * y1 - x1 * yN) + Sum(i=2,N)( xi-1 * yi - xi * yi-1 ) )
        public static INumber ComputeArea(IPolygon polygon, UnitOfMeasure uomArea)
        {
            // Each point after the first adds previous.X*current.Y minus current.X*previous.Y, and
            // the block after the loop closes the ring from the last point back to the first. For
            // the square (0,0),(1,0),(1,1),(0,1) the loop terms are 0, 1 and 1 and the closing
            // term is 0, so the sum 2 halves to an area of 1.
            var result = new BaseNumber(uomArea, 0);
            IPoint firstPoint = null, previousPoint = null;
            polygon.ResetPointCursor();
            while(polygon.MoveToNextPoint())
            {
                var p = polygon.CurrentPoint;
                if (firstPoint == null)
                {
                    firstPoint = p;
                }
                else
                {
                    var num1 = previousPoint.X.Multiply((INumber)p.Y);
                    var num2 = p.X.Multiply((INumber)previousPoint.Y);
                    var num3 = num1.Subtract(num2);
                    result = (BaseNumber)result.Add(num3);
                }

                previousPoint = p;
            }

            // With one point, first and last are the same and the closing term is zero; with no
            // points the result stays zero.
            if (firstPoint != null && previousPoint != null)
            {
                var num1 = previousPoint.X.Multiply(firstPoint.Y, firstPoint.Y.Representation);
                var num2 = firstPoint.X.Multiply(previousPoint.Y, previousPoint.Y.Representation);
                var num3 = num1.Subtract(num2);
                result = (BaseNumber)result.Add((INumber)num3);
            }

            result = (BaseNumber)result.Divide(2);
            // Clockwise rings give a negative sum, so the sign is dropped and the area does not
            // depend on point order.
            if (result.SourceValue < 0)
            {
                result.SourceValue = -result.SourceValue;
            }

            return result;
        }
    }
}
