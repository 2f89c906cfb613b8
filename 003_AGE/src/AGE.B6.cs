// B6 - Terrain (own DTM) & imagery: engine members, dialogs, result holders and AUTOCAD helpers.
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
using Tri = NetTopologySuite.Triangulate.Tri.Tri;
using Coordinate = NetTopologySuite.Geometries.Coordinate;
using Point = NetTopologySuite.Geometries.Point;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace AGE
{
    public static partial class AGENGINE
    {
        public static DTM_RET _dtmRet = new DTM_RET();
        public static IMAGEORREF_RET _imageorrefRet = new IMAGEORREF_RET();
        public static SURFACE_RET _surfaceRet = new SURFACE_RET();
        public static List<CoordinateZ> AE_READ_MAPS(Coordinate min, Coordinate max, int epsg) { throw new NotImplementedException(); }
        public static List<CNIVEL> AGE_CREATE_CONTOURS(List<CoordinateZ> pts, double dv, double maxTri) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_DTM_BOUNDARY() { throw new NotImplementedException(); }
        public static List<CNIVEL> AGE_DTM_CONTOURS(List<Tri> tris, double dv) { throw new NotImplementedException(); }
        public static List<Tri> AGE_DTM_CREATE(bool limitEdges) { throw new NotImplementedException(); }
        public static List<CoordinateZ> AGE_DTM_CUT_SURFACE(List<Coordinate> mask) { throw new NotImplementedException(); }
        public static double AGE_DTM_ELE_FROM_PT(Coordinate p) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_DTM_SAMPLE_ELEVATIONS(List<Tri> tris, List<Coordinate> pts) { throw new NotImplementedException(); }
        public static (double ang, double slope, Coordinate centre, Coordinate p2, double len) AGE_DTM_TRIANGLE_NATURAL_SLOPE(Tri t) { throw new NotImplementedException(); }
        public static Tri AGE_DTM_TRI_FROM_PT(Coordinate p) { throw new NotImplementedException(); }
        public static (string FILE, List<double> COORDS_DXF, double RESOLUTION_DXF, double RESOLUTION_SCALED, double, double, double, double, List<List<double>>) AGE_IMAGE_PROCESSING(string tif, bool csv, bool shp, bool img, bool pts, int sampling, double scaling, string imgType) { throw new NotImplementedException(); }
        public static void AGE_READ_IMAGE_INFO(string tif) { throw new NotImplementedException(); }
        public static double AGE_TERRAIN_MAXEDGE;
        public static List<CoordinateZ> AGE_TERRAIN_POINTS;
        public static List<Tri> AGE_TERRAIN_TRIANGLES;
        public static IEnumerable<List<Coordinate>> AGK_JOIN_LINES(List<List<CoordinateZ>> segs) { throw new NotImplementedException(); }
        public static string[] IMGCSYSDATA;
    }

    public partial class AUTOCAD
    {
        public ObjectId InsereRaster(string bmp, List<double> origin, double resX, double resY, int p5) { throw new NotImplementedException(); }
        public void Le_stream() { throw new NotImplementedException(); }
        public void RotacionaRaster(ObjectId img, List<double> origin, double angRad) { throw new NotImplementedException(); }
    }

    public partial class DTM : Form
    {
        public static List<string> AGE_DTM_PARAMETERS;
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class IMAGEORREF : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class SURFACE : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public class DTM_RET
    {
        public int RETURN;
        public bool LIMTRI;
        public double MAXTRI;
        public bool FIXARROWSZ;
        public double ARROWSZ;
        public double DVCURVAS;
        public int IMESTRAS;
        public bool SELLIM;
        public bool SHOW_LIM;
        public bool SHOW_TRI;
        public bool SHOW_CUR;
        public bool SHOW_PTS;
        public bool SHOW_ELE;
        public bool SHOW_DEC;
        public bool SHOW_SET;
    }

    public class IMAGEORREF_RET
    {
        public int RETURN;
        public bool GCSV;
        public bool GSHP;
        public bool GIMG;
        public bool GPTS;
        public int SAMPLING;
        public double SCALING;
        public string IMGTYPE;
    }

    public class SURFACE_RET
    {
        public int RETURN;
        public double DV;
        public double MAXSZ;
    }

    public static partial class AGENGINE
    {
        /// <summary>One contour line and its elevation.</summary>
        public class CNIVEL
        {
            public List<Coordinate> COORDS;
            public double COTA;
        }
    }
}
