// B3 - Line QA & topology editing: engine members, dialogs, result holders and AUTOCAD helpers.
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
        public static ADHERE_RET _adhereRet = new ADHERE_RET();
        public static BREAK_RET _breakRet = new BREAK_RET();
        public static CONNECT_RET _connectRet = new CONNECT_RET();
        public static FIXLINES_RET _fixlinesRet = new FIXLINES_RET();
        public static MIDLINES_RET _midlinesRet = new MIDLINES_RET();
        public static OVERLAP_RET _overlapRet = new OVERLAP_RET();
        public static PARALLELISM_RET _parallelismRet = new PARALLELISM_RET();
        public static TOOCLOSE_RET _toocloseRet = new TOOCLOSE_RET();
        public static TRIM_RET _trimRet = new TRIM_RET();
        public static (List<List<Coordinate>> hit, List<List<Coordinate>> miss, double hitLen, double missLen) AGE_ADHERE(List<List<Coordinate>> planned, List<List<Coordinate>> applied, double dmax) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_BREAK_BYDIST(List<Coordinate> line, double d, string round) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_BREAK_BYVERTICES(List<Coordinate> line, int n) { throw new NotImplementedException(); }
        public static Coordinate AGE_CLOSEST_POINT(List<Coordinate> line, Coordinate p) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_CONNECT(List<List<Coordinate>> lines, double maxDist, double minAngRad) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_CONNECT_POINTS(List<Coordinate> pts) { throw new NotImplementedException(); }
        public static List<List<List<Coordinate>>> AGE_CUT_TOO_CLOSE(List<List<Coordinate>> lines, double dist, bool p3) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_EXTEND_CURVE(List<Coordinate> line, double maxDist, Coordinate near) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_FIXGAPS(List<Coordinate> polygon, List<List<Coordinate>> lines) { throw new NotImplementedException(); }
        public static bool AGE_IS_LINE_SHORT(List<Coordinate> line, double max) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_MIDLIN(List<Coordinate> a, List<Coordinate> b, double tol) { throw new NotImplementedException(); }
        public static (List<List<Coordinate>> pos, List<List<Coordinate>> neg, double total, double near, double far) AGE_PARALLELISM(List<List<Coordinate>> lines, double min, double max) { throw new NotImplementedException(); }
        public static (List<Coordinate> polygon, List<Coordinate> edges) AGE_POLYGONBYAXIS(List<Coordinate> a, List<Coordinate> b) { throw new NotImplementedException(); }
        public static List<List<List<Coordinate>>> AGE_PROCESSA(List<List<Coordinate>> lines, double dist) { throw new NotImplementedException(); }
        public static (List<bool> pointDuplicated, List<bool> polyDuplicated, List<bool> poly2Duplicated, List<List<Coordinate>> dupliLine, List<List<Coordinate>> dupliLine2) AGE_REMOVE_DUPLICATES(int mode, List<Coordinate> pts, List<List<Coordinate>> l1, List<List<Coordinate>> l2, double tolPts, double tolLin, double tolPol, double minLen, double hiGrad) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_SPLIT_LS_BYPOINTS(List<Coordinate> line, Coordinate[] pts) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_TOO_CLOSE(List<List<Coordinate>> lines, double dist, bool p3) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_TRIM(List<List<Coordinate>> outside, List<List<Coordinate>> inside, bool keep) { throw new NotImplementedException(); }
        public static (List<List<Coordinate>> lines, List<string> order) AGK_JOIN_LINES_SPACE(List<List<Coordinate>> lines, List<string> handles, double dist) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGK_JOIN_TOL(List<List<Coordinate>> segs, int tol) { throw new NotImplementedException(); }
    }

    public partial class ADHERE : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class BREAK : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class CONNECT : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class FIXLINES : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class MIDLINES : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class OVERLAP : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class PARALLELISM : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class TOOCLOSE : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class TRIM : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public class ADHERE_RET
    {
        public int RETURN;
        public double DMAX;
    }

    public class BREAK_RET
    {
        public int RETURN;
        public string Criterio;
        public double Distancia;
        public int Vertices;
        public double Angulo;
        public string Round;
    }

    public class CONNECT_RET
    {
        public int RETURN;
        public double ConnectEsp;
        public double ConnectAng;
        public bool Apagar;
    }

    public class FIXLINES_RET
    {
        public int RETURN;
        public double ANGLE;
    }

    public class MIDLINES_RET
    {
        public int RETURN;
        public double DIST;
    }

    public class OVERLAP_RET
    {
        public int RETURN;
        public double TOLPTS;
        public double TOLLIN;
        public double TOLPOL;
        public double MINLEN;
        public double HIGRAD;
    }

    public class PARALLELISM_RET
    {
        public int RETURN;
        public double MIN;
        public double MAX;
    }

    public class TOOCLOSE_RET
    {
        public int RETURN;
        public double DISTANCE;
        public bool CUTSEGMENTS;
    }

    public class TRIM_RET
    {
        public int RETURN;
        public int TIPO;
    }
}
