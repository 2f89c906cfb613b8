// Stand-in for the AutoCAD API (Autodesk.AutoCAD.EditorInput, GraphicsInterface): the input point context of the
// editor's PointMonitor event, which the console host raises at each point typed at a point prompt.
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.EditorInput
{
    public class InputPointContext
    {
        public bool PointComputed { get; internal set; }
        public Point3d ComputedPoint { get; internal set; }
        public ViewportDraw DrawContext { get; internal set; }
    }
}

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class ViewportDraw
    {
        public Viewport Viewport { get; internal set; }
    }

    public class Viewport
    {
        internal double PixelsPerUnit = 1;
        /// <summary>Pixels covered by a drawing unit along x and y.</summary>
        public Point2d GetNumPixelsInUnitSquare(Point3d point) => new Point2d(PixelsPerUnit, PixelsPerUnit);
    }
}
