// B4 - Curve editing: engine members, dialogs, result holders and AUTOCAD helpers.
// Declared with the signatures of shared/parts/003_AGE.plan.md; each body still to be written by its batch is a placeholder.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using Point = NetTopologySuite.Geometries.Point;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace AGE
{
    public static partial class AGENGINE
    {
        public static ARC2SEG_RET _arc2segRet = new ARC2SEG_RET();
        public static BEZIER_RET _bezierRet = new BEZIER_RET();
        public static SIMPLIFY_RET _simplifyRet = new SIMPLIFY_RET();
        public static SMOOTHING_RET _smoothingRet = new SMOOTHING_RET();
        public static SPACING_RET _spacingRet = new SPACING_RET();
        public static List<Coordinate> AGE_ARC2SEGS(AGE_GEOMETRY arc, double stepDeg, double p3) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_BEZIER_CURVE(List<Coordinate> knots, double tension, bool ctrlSpc, double vtxSpc) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_CIRC2SEGS(AGE_GEOMETRY circle, double stepDeg, double p3) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_DENSIFY_CURVE(List<Coordinate> line, double maxSeg) { throw new NotImplementedException(); }
        public static double AGE_DISTATPOINT(List<Coordinate> line, Coordinate p) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_MINIMIZE_VERTICES(List<Coordinate> line) { throw new NotImplementedException(); }
        public static Coordinate AGE_POINTATDIST(List<Coordinate> line, double d) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_POLY2SEGS(List<AGE_GEOMETRY> path, double stepDeg, double p3) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_SIMPLIFY_CURVE(List<Coordinate> line, double tol) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_SIMPLIFY_TONUM(List<Coordinate> line, int n) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_SMOOTH_CURVE(List<Coordinate> line, double spcSamples, double minSpc, double maxSpc, double minAng, double lenFac, List<List<Coordinate>> regions, int mode) { throw new NotImplementedException(); }
        public static List<Coordinate> AGK_CURVE_SAMPLE(List<Coordinate> line, int n) { throw new NotImplementedException(); }
        public static List<Coordinate> AGK_SPL_BY_POINTS(List<Coordinate> pts) { throw new NotImplementedException(); }
        public static IEnumerable<Coordinate> AgkOffset(List<Coordinate> line, double spc, bool p3, bool p4) { throw new NotImplementedException(); }
        public static (double[] xs, double[] ys) InterpolateXY(double[] xs, double[] ys, int n) { throw new NotImplementedException(); }
    }

    public partial class AUTOCAD
    {
        public Coordinate GetPointAtDist(List<Coordinate> line, double d) { throw new NotImplementedException(); }
        public void analisar_curvas_piloto(double minSpace, double maxSpace, double inclAng, double turnRadius) { throw new NotImplementedException(); }
        public void clear_temp() { throw new NotImplementedException(); }
    }

    public partial class ARC2SEG : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class BEZIER : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class SIMPLIFY : Form
    {
        public static bool KEEP;
        public static double TOL;
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class SMOOTHING : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class SPACING : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public class ARC2SEG_RET
    {
        public int RETURN;
        public double ANGDEC;
    }

    public class BEZIER_RET
    {
        public int RETURN;
        public string OPERATION;
        public double BEZIER;
        public double DENSIFY;
        public double SIMPLIFY;
        public bool DELETE;
        public bool METHOD;
        public bool CONTROLSPC;
        public double VTXSPC;
    }

    public class SIMPLIFY_RET
    {
        public int RETURN;
        public bool KEEP;
        public double TOL;
    }

    public class SMOOTHING_RET
    {
        public int RETURN;
        public double SpaceSamples;
        public double MinSpace;
        public double MaxSpace;
        public double IncludedAng;
        public bool DeleteLines;
        public bool SmoothRegions;
        public double TurningRadius;
    }

    public class SPACING_RET
    {
        public int RETURN;
        public double SpacingMin;
        public double SpacingMax;
    }

    /// <summary>One piece of a polyline or a circle: TIPO "L" (a line through COORDS) or "A" (an arc of CENTRO, RAIO
    /// from ANGINI to ANGFIN, counter-clockwise when CCW).</summary>
    public class AGE_GEOMETRY
    {
        public string TIPO;
        public Coordinate CENTRO;
        public double RAIO, ANGINI, ANGFIN;
        public bool CCW;
        public List<Coordinate> COORDS;
    }
}
