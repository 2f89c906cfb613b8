/*
 * Computes one bounding extent for a layer of shapes, parts and points, reprojecting each point
 * when asked, and supplies a zero layer area that subclasses may override. ComputeExtent walks
 * three nested cursors, shape then part then point, resetting each before use. It therefore moves
 * the layer's shared shape cursor and leaves it past the last shape, so code that reads
 * CurrentShape must not rely on a position set before this call. A converter chosen once per call
 * decides whether points are reprojected or passed through.
 */
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    internal abstract class InternalShapeLayerOperator : InternalSpatialLayerOperator
    {
        protected InternalShapeLayerOperator(ISpatialShapeLayer spatialLayer)
            : base(spatialLayer)
        {
        }

        protected ISpatialShapeLayer ShapeLayer
        {
            // The constructor only accepts an ISpatialShapeLayer, so for instances of this class
            // this cast always succeeds.
            get { return SpatialLayer as ISpatialShapeLayer; }
        }

        public override INumber ComputeArea()
        {
            // A zero in the layer's target unit, multiplied by itself so the returned zero carries
            // the product unit rather than the length unit.
            var result = new BaseNumber(ShapeLayer.TargetUnitOfMeasure.DomainID, 0);
            return result.Multiply((INumber)result);
        }

        public abstract INumber ComputeShapeArea();

        public override ISpatialExtent ComputeExtent(SpatialProjection sourceProjection, SpatialProjection targetProjection)
        {
            ISpatialExtent extent = new DefSpatialExtent();
            ProjectionConverterBase converter;
            // Reprojection needs both projections; if either is null, points keep their source
            // coordinates.
            if (sourceProjection != null && targetProjection != null)
            {
                converter = new ProjectionConverter(sourceProjection, targetProjection);
            }
            else
            {
                converter = new NullProjectionConverter();
            }

            SpatialExtentOperator extentOperator = new SpatialExtentOperator(extent);
            ShapeLayer.ResetShapeCursor();
            while (ShapeLayer.MoveToNextShape())
            {
                IShape shape = ShapeLayer.CurrentShape;
                shape.ResetPartCursor();
                while (shape.MoveToNextPart())
                {
                    IPart part = shape.CurrentPart;
                    part.ResetPointCursor();
                    while (part.MoveToNextPoint())
                    {
                        // Each point is converted before it widens the extent, so the returned
                        // extent is in target coordinates.
                        IPoint point = converter.Convert(part.CurrentPoint);
                        extentOperator.Extend(point);
                    }
                }
            }

            return extent;
        }

        private abstract class ProjectionConverterBase
        {
            public abstract IPoint Convert(IPoint sourcePoint);
        }


        private class ProjectionConverter : ProjectionConverterBase
        {
            private readonly SpatialProjection _sourceProjection;
            private readonly SpatialProjection _targetProjection;

            public ProjectionConverter(SpatialProjection sourceProjection, SpatialProjection targetProjection)
            {
                _sourceProjection = sourceProjection;
                _targetProjection = targetProjection;
            }

            public override IPoint Convert(IPoint sourcePoint)
            {
                IPoint point = _sourceProjection.ConvertToGeographic(sourcePoint);
                point = _targetProjection.ConvertFromGeographic(point);
                return point;
            }
        }


        private class NullProjectionConverter : ProjectionConverterBase
        {
            public override IPoint Convert(IPoint sourcePoint)
            {
                return sourcePoint;
            }
        }
    }
}
