// B7 - Classification, publishing & export: engine members, dialogs, result holders and AUTOCAD helpers.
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
        public static CLASSIFICATION_RET _classificationRet = new CLASSIFICATION_RET();
        public static BRUSHES_RET _brushesRet = new BRUSHES_RET();
        public static LEGENDA_RET _legendaRet = new LEGENDA_RET();
        public static PUBLISH_RET _publishRet = new PUBLISH_RET();
        public static bool AE_MAPS_PUBLISH(List<List<Coordinate>> fields, List<List<Coordinate>> lines, List<Coordinate> pts, List<string> fieldNames, List<string> lineNames, List<string> ptNames, List<string> fieldColours, List<string> lineColours, List<string> ptColours, int epsg, bool simplify) { throw new NotImplementedException(); }
        public static void AE_WRITE_KMZ(string kml, int epsg, List<List<Coordinate>> talhao, List<List<Coordinate>> terras, List<List<Coordinate>> plantio, List<List<Coordinate>> colheita, List<List<Coordinate>> manobra, List<List<object>> texts, List<List<Coordinate>> mercado, List<string> cTalhao, List<string> cTerras, List<string> cPlantio, List<string> cColheita, List<string> cManobra, List<string> cMercado, bool simplify) { throw new NotImplementedException(); }
        public static void AGE_ADD_CLASSIFICATION(APObject o, bool cft, bool type, bool group, string objType) { throw new NotImplementedException(); }
        public static Bitmap AGE_BITMAP(List<Coordinate> ring, int r, int g, int b, int pad, bool fill = true) { throw new NotImplementedException(); }
        public static string AGE_CLA_FILENAME;
        public static List<Coordinate> AGE_GET_BBOX(List<Coordinate> ring) { throw new NotImplementedException(); }
        public static void AGE_READ_CLASSIFICATION() { throw new NotImplementedException(); }
        public static void AGE_REMOVE_CLASSIFICATION(string code) { throw new NotImplementedException(); }
        public static void AGE_SAVE_CSV(List<List<string>> rows, string path) { throw new NotImplementedException(); }
        public static bool AGE_TOUCHES(List<Coordinate> polygon, List<Coordinate> target, string kind) { throw new NotImplementedException(); }
        public static void AGE_WRITE_CLASSIFICATION() { throw new NotImplementedException(); }
        public static void AGE_WRITE_COORDS(List<Teltano.FieldData.Point> ring) { throw new NotImplementedException(); }
        public static LEGEND_DATA FAIXAS_TEMATICAS;
        public static CLASSIFICATION_DATA _CLA_DATA;
    }

    public partial class AUTOCAD
    {
        public void aePublishGoogle(bool simplify) { throw new NotImplementedException(); }
    }

    public partial class CFT_MANAGER : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class CUSTOM_BRUSH : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class LEGENDA : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public partial class PUBLISH : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }

    public class CLASSIFICATION_RET
    {
        public int RETURN;
        public string Type, Group, Field, Farm, Client;
        public bool b_CFT, b_Type, b_Group;
    }

    public class BRUSHES_RET
    {
        public int RETURN;
        public string NAME;
        public System.Drawing.Color COLOR;
        public bool CLOSEDONLY;
    }

    public class LEGENDA_RET
    {
        public int RETURN;
    }

    public class PUBLISH_RET
    {
        public int RETURN;
        public bool SIMPLIFICAR;
    }

    /// <summary>Tag record of one drawing object (classification).</summary>
    public class APObject
    {
        public string Type, Group, GroupNr, Field, Farm, Client, Code;
        public List<Teltano.FieldData.Point> Coords;
        public double? Rate;
    }

    /// <summary>The classification loaded from the drawing's .AGM file.</summary>
    public class CLASSIFICATION_DATA
    {
        public List<APObject> APObjects = new List<APObject>();
        public static List<Teltano.FieldData.Field> ToLFields(string agmFile) { throw new NotImplementedException(); }
    }

    /// <summary>Classes of the thematic map legend.</summary>
    public class LEGEND_DATA
    {
        public List<ThematicItem> THEMEDATA = new List<ThematicItem>();
    }

    public class ThematicItem
    {
        public string Label;
        public int Items;
        public double Vertices;
        public System.Drawing.Color COR;
    }

    /// <summary>Notice that the published map's link was copied.</summary>
    public partial class COPYCLIP : Form
    {
        protected override void OnLoad(EventArgs e) { throw new NotImplementedException(); }
    }
}
