// B2 - Guidance-line generation: engine members, dialogs, result holders and AUTOCAD helpers.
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
        public static BREAXTEND_RET _breaxtendRet = new BREAXTEND_RET();
        public static FURROWS_RET _furrowsRet = new FURROWS_RET();
        public static OPTIMIZATION_RET _optimizationRet = new OPTIMIZATION_RET();
        public static PIVOT_RET _pivotRet = new PIVOT_RET();
        public static PIVOTLINES_RET _pivotlinesRet = new PIVOTLINES_RET();
        public static List<Coordinate> AGE_CIRCLE(Coordinate centre, double r, double stepDeg) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_CROP_LINES(List<List<Coordinate>> guides, List<List<Coordinate>> cover, int n, double spc, bool round) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_EXTEND_HEADLANDS(List<Coordinate> outline, double minAng, double minLen, double ext) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_EXTEND_HEADLANDS_AT_POINTS(List<Coordinate> outline, List<Coordinate> breakPts, double ext) { throw new NotImplementedException(); }
        public static (List<List<Coordinate>> guides, List<List<Coordinate>> crop, List<List<Coordinate>> inner, List<List<Coordinate>> covered) AGE_HEADLANDS(List<List<Coordinate>> fields, int nLin, double spc, bool withCrop, double qtdCrop, double spcCrop, bool round) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_HEADLAND_TRANSITION(List<List<Coordinate>> loops, List<Coordinate> startEnd) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_HINGED_PATH(List<Coordinate> path, double hitch, double step) { throw new NotImplementedException(); }
        public static List<bool> AGE_INDEX_EMPTY_COVERED(List<Coordinate> covered, List<List<Coordinate>> areas) { throw new NotImplementedException(); }
        public static (List<List<Coordinate>> guides, List<List<Coordinate>> crop) AGE_OBSTACLES(List<List<Coordinate>> fields, List<List<Coordinate>> guides, List<List<Coordinate>> crop, double afa, double r, bool inter, bool back, Coordinate pick) { throw new NotImplementedException(); }
        public static (List<List<Coordinate>> axes, List<Coordinate> impacts) AGE_OBSTACLES_EXTRA(List<Coordinate> obstacleRing, List<Coordinate> path, double r, Coordinate pick) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_OPTIMIZE_COVER(List<Coordinate> limits, int itemSel, double spc) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_OPTIMIZE_LIMITS;
        public static (List<List<Coordinate>> LGUIDELINES, List<List<Coordinate>> LCROPLINES) AGE_PIVOT(string tipo, Coordinate centre, double rExt, double rCen, double espLin, double espVer, double angLin, bool carr, double angCarr, double largCarr, int recuo) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_SUBDIVIDE(Coordinate a, Coordinate b, double step) { throw new NotImplementedException(); }
        public static void AGK_COVER_OFFSET(CoordinateList baseLine, int n) { throw new NotImplementedException(); }
        public static List<Geometry> AGK_CVR_MBUFFER(MultiPolygon field, LineString line, double w) { throw new NotImplementedException(); }
        public static List<Coordinate> AGK_CVR_SBUFFER(LineString line, Coordinate sidePt) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGK_FURROWS(List<Coordinate> offsetPts, List<List<Coordinate>> guides, Coordinate pick) { throw new NotImplementedException(); }
    }

    public partial class AUTOCAD
    {
        public void furrowing_area(double furrowSpc, bool cropIncl, int cropQtd, double cropSpc, double minVertSpc, bool round, double carrSpc, bool confirm, int? alignment, bool adjOnly) { throw new NotImplementedException(); }
    }

    public partial class BREAXTEND : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class FURROWS : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class OPTIMIZATION : Form
    {
        public static int ITEMSEL;
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class PIVOT : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class PIVOTLINES : Form
    {
        public static Coordinate P_CEN;
        public static Coordinate P_RAD;
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public class BREAXTEND_RET
    {
        public int RETURN;
        public double MINANG;
        public double MINLEN;
        public double MEDEXT;
    }

    public class FURROWS_RET
    {
        public int RETURN;
        public double FurrowsSpc;
        public bool CropIncluded;
        public int CropQtdLin;
        public double CropSpc;
        public double MinVertSpc;
        public bool Round;
        public double CarrSpc;
        public bool Confirm;
        public int? Alignment;
        public bool AdjOnly;
        public int HeadLandsQtdLin;
    }

    public class OPTIMIZATION_RET
    {
        public int RETURN;
        public double ESP;
        public double DV;
    }

    public class PIVOT_RET
    {
        public int RETURN;
        public string RODADOS;
    }

    public class PIVOTLINES_RET
    {
        public int RETURN;
        public string TIPO;
        public double REXTERNO;
        public double ANGCARR;
        public double LARGCARR;
        public double ESPVER;
        public double ESPLIN;
        public double ANGLIN;
        public double RCENTRAL;
        public int RECUO;
        public bool TEMCARR;
        public string RODADOS;
    }
}
