// B1 - Fields, areas, parcels & sampling grids: engine members, dialogs, result holders and AUTOCAD helpers.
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
        public static AEC_RET _aecRet = new AEC_RET();
        public static GRID_RET _gridRet = new GRID_RET();
        public static MEMORIAL_RET _memorialRet = new MEMORIAL_RET();
        public static NUMBERING_RET _numberingRet = new NUMBERING_RET();
        public static ROADS_RET _roadsRet = new ROADS_RET();
        public static SPLIT_RET _splitRet = new SPLIT_RET();
        public static VERTICES_RET _verticesRet = new VERTICES_RET();
        public static Coordinate[] AGE_BOUNDARY(List<Coordinate> pts) { throw new NotImplementedException(); }
        public static (List<List<Coordinate>> polys, List<double> areas) AGE_ENCLOSED_AREAS(List<List<Coordinate>> outer, List<List<Coordinate>> inner) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_GET_FIELD(double x, double y) { throw new NotImplementedException(); }
        public static (Coordinate center, double area) AGE_LABEL_AREA(List<Coordinate> ring) { throw new NotImplementedException(); }
        public static (Coordinate pos, double ang, double len) AGE_LABEL_LENGTH(List<Coordinate> line, Coordinate pick, double textH) { throw new NotImplementedException(); }
        public static void AGE_MEMORIAL(List<List<string>> table, List<Coordinate> verts, string templateDocx) { throw new NotImplementedException(); }
        public static (List<Coordinate> coords, List<double> idx, List<Coordinate> labelPts) AGE_MEMORIAL_COORDS(List<List<string>> rows, List<double> origin) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_MERGE(List<List<Coordinate>> outlines, int decimals) { throw new NotImplementedException(); }
        public static List<CoordinateZ> AGE_POINTS_SAMPLING_BYSTEP(List<CoordinateZ> pts, int n) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_POLYGON_GRID(IEnumerable<Coordinate> boundary, double cell) { throw new NotImplementedException(); }
        public static (List<List<Coordinate>> fields, List<List<Coordinate>> roads) AGE_ROAD(List<MultiPolygon> fields, List<LineString> axes, double width) { throw new NotImplementedException(); }
        public static Coordinate[] AGE_SAMPLES_BYGRID(Coordinate[] boundary, List<CoordinateZ> pts, double cell) { throw new NotImplementedException(); }
        public static List<List<Coordinate>> AGE_SUBDIVIDE_FIELD(List<Coordinate> field, Coordinate start, Coordinate end, double area, bool hasRoad, double roadW) { throw new NotImplementedException(); }
        public static (Geometry net, double area) AGE_SUBTRACT_ISLANDS(List<Coordinate> outer, List<List<Coordinate>> holes) { throw new NotImplementedException(); }
        public static List<double> AGE_SUM_AREAS(List<List<Coordinate>> polys) { throw new NotImplementedException(); }
        public static (List<List<Coordinate>> merged, List<List<Coordinate>> untouched) AGE_UNION(List<MultiPolygon> fields, double roadW) { throw new NotImplementedException(); }
        public static (List<Coordinate> verts, List<List<string>> table, List<List<string>> memo) AGE_VERTICES_TABLE(List<Coordinate> ring, Coordinate start, string tipo) { throw new NotImplementedException(); }
    }

    public partial class AUTOCAD
    {
        public void InserirResumoArea(string area) { throw new NotImplementedException(); }
        public void InserirTabVertices(List<List<string>> table, List<List<string>> memo, double textH) { throw new NotImplementedException(); }
        public void InserirTabelaAreas() { throw new NotImplementedException(); }
        public int proximo_numero_talhao() { throw new NotImplementedException(); }
    }

    public partial class AEC : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class GRID : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class MEMORIAL : Form
    {
        public static List<double> ORIGEM;
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class NUMBERING : Form
    {
        public static int PROXNUM;
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class ROADS : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class SPLIT : Form
    {
        public static double ATOT;
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class VERTICES : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public class AEC_RET
    {
        public int RETURN;
        public double HText;
        public bool CriarPol;
    }

    public class GRID_RET
    {
        public int RETURN;
        public double D;
        public string OQDES;
    }

    public class MEMORIAL_RET
    {
        public int RETURN;
        public List<List<string>> DADOS;
        public List<double> ORIGEM;
    }

    public class NUMBERING_RET
    {
        public int RETURN;
        public int NroInicial;
        public string UniArea;
    }

    public class ROADS_RET
    {
        public int RETURN;
        public double RoadWidth;
        public bool RoadKeep;
        public bool RoadDel;
    }

    public class SPLIT_RET
    {
        public int RETURN;
        public double AREA;
        public double ROADW;
        public bool HASROAD;
    }

    public class VERTICES_RET
    {
        public int RETURN;
        public double HText;
        public bool AntiH;
        public bool NumerarV;
        public int LabelSegs;
    }
}
