// Stand-in for the AutoCAD API (Autodesk.AutoCAD.DatabaseServices.Spline): a spline through fit points, computed
// as a cubic Hermite curve (chord-length spacing, Catmull-Rom tangents, or the given end tangents) and held as
// short straight pieces, 16 a span, for the curve queries of Curve.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Spline : Curve
    {
        private const int PiecesPerSpan = 16;
        private Point3d[] fit = new Point3d[0];
        private Vector3d startTangent, endTangent;

        public Spline() { }
        public Spline(Point3dCollection fitPoints, int order, double fitTolerance)
            : this(fitPoints, new Vector3d(0, 0, 0), new Vector3d(0, 0, 0), order, fitTolerance) { }
        public Spline(Point3dCollection fitPoints, Vector3d startTangent, Vector3d endTangent, int order, double fitTolerance)
        {
            // Order and fit tolerance are ignored here, so the curve always passes through every
            // fit point; AutoCAD uses both.
            fit = fitPoints.Cast<Point3d>().ToArray();
            this.startTangent = startTangent;
            this.endTangent = endTangent;
        }

        public int NumFitPoints => fit.Length;
        public Point3d GetFitPointAt(int index) => fit[index];

        /// <summary>The curve's points, <paramref name="perSpan"/> pieces between fit points.</summary>
        private List<Point3d> Sample(int perSpan)
        {
            var r = new List<Point3d>();
            if (fit.Length == 0) return r;
            r.Add(fit[0]);
            for (int i = 0; i + 1 < fit.Length; i++)
            {
                Point3d p0 = fit[i], p1 = fit[i + 1];
                double h = p0.DistanceTo(p1);
                Vector3d m0 = Tangent(i) * h, m1 = Tangent(i + 1) * h;
                for (int k = 1; k <= perSpan; k++)
                {
                    double t = (double)k / perSpan, t2 = t * t, t3 = t2 * t;
                    r.Add(new Point3d(0, 0, 0)
                        + p0.GetAsVector() * (2 * t3 - 3 * t2 + 1) + m0 * (t3 - 2 * t2 + t)
                        + p1.GetAsVector() * (-2 * t3 + 3 * t2) + m1 * (t3 - t2));
                }
            }
            return r;
        }

        /// <summary>Unit tangent at fit point <paramref name="i"/>.</summary>
        private Vector3d Tangent(int i)
        {
            int n = fit.Length;
            if (i == 0 && startTangent.Length > 0) return startTangent.GetNormal();
            if (i == n - 1 && endTangent.Length > 0) return endTangent.GetNormal();
            Vector3d d = fit[System.Math.Min(i + 1, n - 1)] - fit[System.Math.Max(i - 1, 0)];
            return d.Length > 0 ? d.GetNormal() : d;
        }

        internal override List<Seg> Segs()
        {
            var p = Sample(PiecesPerSpan);
            var s = new List<Seg>();
            for (int i = 0; i + 1 < p.Count; i++) s.Add(Seg.Line(p[i], p[i + 1]));
            return s;
        }

        public override void TransformBy(Matrix3d transform)
        {
            fit = fit.Select(p => p.TransformBy(transform)).ToArray();
            startTangent = startTangent.TransformBy(transform);
            endTangent = endTangent.TransformBy(transform);
        }

        /// <summary>A polyline of the curve, <paramref name="precision"/> straight pieces between fit points.</summary>
        public Curve ToPolylineWithPrecision(int precision) => ToPolylineWithPrecision(precision, false, false);
        /// <summary>
        /// The arc and interpolation flags are ignored, so the pieces are always straight.
        /// </summary>
        public Curve ToPolylineWithPrecision(int precision, bool convertAsArcs, bool preserveInterpolation)
        {
            var pl = new Polyline();
            var p = Sample(System.Math.Max(1, precision));
            for (int i = 0; i < p.Count; i++) pl.AddVertexAt(i, new Point2d(p[i].X, p[i].Y), 0, 0, 0);
            if (p.Count > 0) pl.Elevation = p[0].Z;
            pl.Layer = Layer;
            pl.Color = Color;
            return pl;
        }
    }
}
