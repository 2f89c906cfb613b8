// B5 - Coverage, as-applied & machine paths: engine members, dialogs, result holders and AUTOCAD helpers.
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
        public static ANIMATION_RET _animationRet = new ANIMATION_RET();
        public static CVG2LIN_RET _cvg2linRet = new CVG2LIN_RET();
        public static CVG2PTS_RET _cvg2ptsRet = new CVG2PTS_RET();
        public static REFUEL_RET _refuelRet = new REFUEL_RET();
        public static SOBREP_RET _sobrepRet = new SOBREP_RET();
        public static TURNS_RET _turnsRet = new TURNS_RET();
        public static List<Coordinate> AGE_ADJUST_SPACING(List<Coordinate> line, double spc, bool keepEnds) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_AFASTA_BDY(List<Coordinate> boundary, double afa) { throw new NotImplementedException(); }
        public static (List<List<Coordinate>> swaths, List<List<Coordinate>> sectors, double pos) AGE_ANIMATION(List<List<Coordinate>> tracks, List<Coordinate> aoi, double step, double width, bool gaps, bool animate) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_COLOR_TRACK(List<Coordinate> track, double width) { throw new NotImplementedException(); }
        public static (List<List<Coordinate>> both, double, List<List<Coordinate>> only1, double, List<List<Coordinate>> none, double, List<List<Coordinate>> only2, double) AGE_COVEREDAREA(List<List<DotSpatial.Topology.Coordinate>> a, List<List<DotSpatial.Topology.Coordinate>> b, List<string> names) { throw new NotImplementedException(); }
        public static bool AGE_COVERED_CONTAINS(List<Coordinate> covered, List<Coordinate> route) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_CUT_LINE(List<Coordinate> line, List<List<Coordinate>> offsets) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_CVG2AXS(List<List<Coordinate>> polys, int method) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_GET_SHORTEST_SEGMENT(List<Coordinate> boundary, List<Coordinate> lineA, List<Coordinate> lineB) { throw new NotImplementedException(); }
        public static (string TYPE, List<List<string>> FIELDS, List<List<Coordinate>> POINTS, List<List<string>> ATTS, List<Coordinate> POINTS2) AGE_LOAD_SHP(string shp) { throw new NotImplementedException(); }
        public static (List<List<Coordinate>> overlaps, double total, double overlapped) AGE_OVERLAP_APP(List<List<Coordinate>> strips) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_REFUELPTS(List<List<Coordinate>> fields, List<List<Coordinate>> corridors, double range, double pctMin) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_REMOVE_SEGMENT(List<Coordinate> line, Coordinate at, int mode) { throw new NotImplementedException(); }
        public static (List<List<Coordinate>> turn, List<List<Coordinate>> pieces, Coordinate trimA, Coordinate trimB) AGE_ROUND_GEOMETRY(List<Coordinate> turnPts, double r, List<Coordinate> path, List<Coordinate> bdy, List<Coordinate> prev, List<Coordinate> next) { throw new NotImplementedException(); }
        public static (int idx, List<Coordinate>) AGE_SELECT_COVERED(List<List<Coordinate>> polys, Coordinate p) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_STRETCH_CUT(List<Coordinate> line, List<Coordinate> boundary) { throw new NotImplementedException(); }
        public static (List<List<Coordinate>> a, List<List<Coordinate>> b, List<List<Coordinate>> c, List<List<Coordinate>> x, double eta, double areaA, double areaB, double areaC) AGE_TRAMPLING(List<List<Coordinate>> plan1, List<List<Coordinate>> plan2, double espLan, double espNeu, double lEixo) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGK_JOIN_LINES_2D(List<List<Coordinate>> lines) { throw new NotImplementedException(); }
    }

    public partial class AUTOCAD
    {
        public void InsereTabCoberturas(List<List<string>> rows, List<Autodesk.AutoCAD.Colors.Color> colours) { throw new NotImplementedException(); }
        public void ZoomCenter(Point3d min, Point3d max, Point3d centre, double factor) { throw new NotImplementedException(); }
        public void drawFeatureset_cob(List<List<Coordinate>> result, string layer) { throw new NotImplementedException(); }
    }

    public partial class ANIMATION : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class CVG2LIN : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class CVG2PTS : Form
    {
        public static List<List<string>> LNOMTIP;
        public static string TIPOGEOM;
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class REFUEL : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class SOBREP : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class TURNS : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public class ANIMATION_RET
    {
        public int RETURN;
        public string VEHICLE;
        public double WIDTH;
        public double STEP;
        public double SPEED;
        public bool GAPS;
        public bool NOANIMATION;
        public bool FILL;
        public bool FILLGAPS;
        public bool TRACKS;
    }

    public class CVG2PTS_RET
    {
        public int RETURN;
        public bool CTRONLY;
        public int NRFIELD;
    }

    public class REFUEL_RET
    {
        public int RETURN;
        public double LRG;
        public double ARE;
        public double CMP;
        public bool CRU;
        public double PCTMIN;
    }

    public class SOBREP_RET
    {
        public int RETURN;
    }

    public class TURNS_RET
    {
        public int RETURN;
        public double RG;
        public double AFA;
        public double ESPV;
        public int STEP;
        public bool JOIN;
        public bool DEL;
        public int PAT;
        public bool SNA;
        public bool M135;
    }
}
