// Stand-in for the AutoCAD API (Autodesk.AutoCAD.DatabaseServices), for 040 (MELROVAN): an open polyline
// extended for an intersection (Intersect.ExtendThis/ExtendArgument/ExtendBoth) goes on straight past its two ends,
// along its first and last straight pieces, as the stakes and offset rows of the planting commands expect.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    internal static class CurveExtension
    {
        const double Reach = 1e6;

        /// <summary>The straight pieces that extend an open polyline past its ends; none for other curves or when not asked.</summary>
        internal static IEnumerable<Seg> Rays(Curve c, bool extend)
        {
            if (!extend || !(c is Polyline p) || p.Closed) yield break;
            var segs = p.Segs();
            Seg first = segs[0], last = segs[segs.Count - 1];
            if (!first.Arc && first.A.DistanceTo(first.B) > 0) yield return Seg.Line(first.A + (first.A - first.B).GetNormal() * Reach, first.A);
            if (!last.Arc && last.A.DistanceTo(last.B) > 0) yield return Seg.Line(last.B, last.B + (last.B - last.A).GetNormal() * Reach);
        }
    }
}
