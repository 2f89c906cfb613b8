// Stand-in for AutoCAD's attached raster images (part of the AutoCAD stand-in, see README): the image entity that
// 003's GOIMG and GOBGI place - its image definition, its placement (corner and axes) and fade. No pixel is drawn.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class RasterImage : Entity
    {
        public ObjectId ImageDefId { get; set; }
        /// <summary>The lower-left corner, and the image's bottom (X) and left (Y) edges as vectors.</summary>
        public CoordinateSystem3d Orientation { get; set; } = new CoordinateSystem3d(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis);
        public int Fade { get; set; }
        public bool ShowImage { get; set; } = true;
        public void AssociateRasterDef(RasterImageDef def) => ImageDefId = def.ObjectId;
        internal override IEnumerable<Point3d> Points()
        {
            var o = Orientation;
            yield return o.Origin;
            yield return o.Origin + o.Xaxis;
            yield return o.Origin + o.Xaxis + o.Yaxis;
            yield return o.Origin + o.Yaxis;
        }
        public override void TransformBy(Matrix3d m) =>
            Orientation = new CoordinateSystem3d(Orientation.Origin.TransformBy(m), Orientation.Xaxis.TransformBy(m), Orientation.Yaxis.TransformBy(m));
        internal override IEnumerable<string> ListLines()
        {
            foreach (var l in base.ListLines()) yield return l;
            yield return string.Format("{0,26}{1}", "Image file: ", (ImageDefId.IsNull ? null : ImageDefId.obj as RasterImageDef)?.SourceFileName);
            yield return string.Format("{0,26}{1}", "Insertion point: ", Xyz(Orientation.Origin));
            yield return string.Format("{0,26}{1}  {2}", "Width, height: ", Num(Orientation.Xaxis.Length), Num(Orientation.Yaxis.Length));
            yield return string.Format("{0,26}{1}", "Rotation: ", Num(Math.Atan2(Orientation.Xaxis.Y, Orientation.Xaxis.X) * 180 / Math.PI));
        }
    }
}
