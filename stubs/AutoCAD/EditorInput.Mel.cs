// Stand-in for the AutoCAD API (Autodesk.AutoCAD.EditorInput), for 040 (MELROVAN): an object picked by a point in a
// selection, with the point where it was picked (the host's pick is a point typed at the selection prompt).
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public struct PickPointDescriptor
    {
        internal PickPointDescriptor(Point3d pointOnLine) { PointOnLine = pointOnLine; Direction = Vector3d.ZAxis; }
        public Point3d PointOnLine { get; }
        public Vector3d Direction { get; }
    }

    public class PickPointSelectedObject : SelectedObject
    {
        internal PickPointSelectedObject(ObjectId id, Point3d picked) : base(id, SelectionMethod.PickPoint) { PickPoint = new PickPointDescriptor(picked); }
        public PickPointDescriptor PickPoint { get; }
    }
}
