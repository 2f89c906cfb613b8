// B8 - Licence, licensed areas, coordinates, session & UI: engine members, dialogs, result holders and AUTOCAD helpers.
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
        public static FUN_RET _funRet = new FUN_RET();
        public static HELP_RET _helpRet = new HELP_RET();
        public static MANAGER_RET _managerRet = new MANAGER_RET();
        public static MAPGRID_RET _mapgridRet = new MAPGRID_RET();
        public static List<List<Coordinate>> AE_READ_KML(string kml, int epsg) { throw new NotImplementedException(); }
        public static List<string> AGE_ALLOWED_DESCRIPTIONS;
        public static List<List<Teltano.FieldData.Point>> AGE_ALLOWED_LIMITS;
        public static string AGE_DECIMAL_DMS(double deg) { throw new NotImplementedException(); }
        public static bool AGE_FILTER_CANDIDATES(List<List<Teltano.FieldData.Point>> rings, double tol, double frac, bool p4, bool p5) { throw new NotImplementedException(); }
        public static List<Coordinate> AGE_GET_LL(List<Coordinate> pts, int epsg) { throw new NotImplementedException(); }
        public static (List<List<Coordinate>> hLines, List<List<Coordinate>> vLines, List<List<string>> hLabels, List<List<string>> vLabels) AGE_GRID_COORDS(Coordinate p1, Coordinate p2, double dx, double dy, int p5, int p6) { throw new NotImplementedException(); }
        public static List<List<string>> AGE_READ_XML_HELP(string xml) { throw new NotImplementedException(); }
        public static bool CSSYS_UPDATE;
    }

    public partial class AUTOCAD
    {
        public void aeImportLines(List<string> files) { throw new NotImplementedException(); }
        public void aeSaveLines(string safra, string root) { throw new NotImplementedException(); }
    }

    public partial class ABOUT : Form
    {
        public static string EZK_RELEASE;
        public static string IDIOMAATUAL;
        public static string IDIOMAEZ;
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class MANAGER : Form
    {
        public static string RAIZ;
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class MAPGRID : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public class MANAGER_RET
    {
        public int RETURN;
        public string SAFRA;
        public List<string> FILES;
    }

    public class MAPGRID_RET
    {
        public int RETURN;
        public double DX;
        public double DY;
        public double HT;
    }

    /// <summary>Registers the licensed areas exported to a JSON file (Save2BI).</summary>
    public static class AllowOrBlockAreas
    {
        public static void RegisterAreas(string jsonPath) { throw new NotImplementedException(); }
    }
}
