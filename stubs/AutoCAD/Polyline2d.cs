// Stand-in for the AutoCAD API (Autodesk.AutoCAD.DatabaseServices): the old-style 2D polyline and its vertices,
// straight pieces between vertices at the polyline's elevation (the host's PLINE makes lightweight polylines).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using AcException = Autodesk.AutoCAD.Runtime.Exception;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Polyline2d : Curve, IEnumerable<ObjectId>
    {
        internal List<Point3d> pts = new List<Point3d>();
        bool closed;
        internal override DBObject Snapshot() { var s = (Polyline2d)base.Snapshot(); s.pts = new List<Point3d>(pts); return s; }
        public Polyline2d() { }
        public double Elevation { get; set; }
        public override bool Closed { get => closed; set => closed = value; }
        public ObjectId AppendVertex(Vertex2d vertex)
        {
            pts.Add(vertex.Position);
            vertex.owner = this; vertex.index = pts.Count - 1;
            return Database == null ? ObjectId.Null : Database.Register(vertex);
        }
        internal override List<Seg> Segs()
        {
            var r = new List<Seg>();
            var p = pts.ConvertAll(v => new Point3d(v.X, v.Y, Elevation));
            for (int i = 0; i + 1 < p.Count; i++) r.Add(Seg.Line(p[i], p[i + 1]));
            if (closed && p.Count > 2) r.Add(Seg.Line(p[p.Count - 1], p[0]));
            if (r.Count == 0) throw new AcException(ErrorStatus.InvalidInput);
            return r;
        }
        public override void TransformBy(Matrix3d m) { for (int i = 0; i < pts.Count; i++) pts[i] = pts[i].TransformBy(m); }
        /// <summary>Vertex ids, in order (a vertex object is made for each on enumeration).</summary>
        public IEnumerator<ObjectId> GetEnumerator()
        {
            var ids = new List<ObjectId>();
            for (int i = 0; i < pts.Count; i++)
            {
                var vx = new Vertex2d(pts[i], 0, 0, 0, 0) { owner = this, index = i };
                ids.Add(Database == null ? ObjectId.Null : Database.Register(vx));
            }
            return ids.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Vertex2d : Entity
    {
        internal Polyline2d owner;
        internal int index;
        Point3d pos;
        public Vertex2d() { }
        /// <summary>
        /// Bulge, widths and tangent are dropped here, so every piece is straight, where AutoCAD
        /// keeps them on the vertex.
        /// </summary>
        public Vertex2d(Point3d position, double bulge, double startWidth, double endWidth, double tangent) { pos = position; }
        public Point3d Position { get => pos; set { pos = value; if (owner != null) owner.pts[index] = value; } }
        internal override IEnumerable<Point3d> Points() { yield return pos; }
        public override void TransformBy(Matrix3d m) => Position = pos.TransformBy(m);
    }
}
