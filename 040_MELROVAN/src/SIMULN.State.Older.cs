/*
 * Declares static state for the SIMULN form: numeric settings with default values, AutoCAD object
 * ids, point collections, NetTopologySuite geometries and lists. Because every field is static,
 * all instances of the form and all parts of the partial class share the same values, which
 * persist until code reassigns them.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using NetTopologySuite.Geometries;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using AcBr = Autodesk.AutoCAD.BoundaryRepresentation;

namespace MELROVAN
{
    public partial class SIMULN : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the invariant culture, so numbers can be formatted and parsed the same way
        /// whatever the user's regional settings are.
        /// </summary>
        public static CultureInfo INVARIANT = CultureInfo.InvariantCulture;
        public static double MINSPA = 1.5;
        public static double MAXSPA = 18;
        public static double MINANG = 172;
        public static double REFESP = 50;
        public static double ESPAMO = 50;
        public static double RAIOGI = 4.8;

        /// <summary>
        /// Each id starts as ObjectId.Null, so it refers to no database object until one is
        /// assigned.
        /// </summary>
        public static ObjectId SVID = ObjectId.Null, SVID1 = ObjectId.Null, SVID2 = ObjectId.Null;
        public static ObjectId SFID = ObjectId.Null, BDID = ObjectId.Null, CVID = ObjectId.Null, CVID1 = ObjectId.Null, CVID2 = ObjectId.Null;
        public static ObjectId IDREGION = ObjectId.Null;
        /// <summary>
        /// Geometry fields start as null, so code that reads them before assignment must check for
        /// null.
        /// </summary>
        public static NetTopologySuite.Geometries.Geometry REGION = null;
        /// <summary>
        /// Collections start empty rather than null, so they can be added to or iterated straight
        /// away.
        /// </summary>
        public static Point3dCollection PONTOS_ORI = new Point3dCollection();
        public static Point3dCollection PONTOS = new Point3dCollection();
        public static NetTopologySuite.Geometries.Polygon POLBDY_ORI = null;
        public static Point3d PTCURVA = Point3d.Origin;
        public static List<ObjectId> IDSOFFS = new List<ObjectId>();
        public static List<ObjectId> IDSTEMA = new List<ObjectId>();
        public static double MAXSLLNG = 2;
        public static double MAXSLLAT = 2;
        public static double ENTRELIN = 10;
        public static bool UPDLON = false;
        public static bool UPDLAT = false;
        public static double ESPAMOLON = 10;
        public static double BITOLALAT = 1.5;
        public static double TRECHOMIN = 2;
        public static bool SINGLEONLY = false;
        public static string OPERACAO = "";
        public static NetTopologySuite.Geometries.Geometry SOMBRA = null;
        public static List<List<NetTopologySuite.Geometries.Coordinate>> LLCOVERED = new List<List<NetTopologySuite.Geometries.Coordinate>>();
        public static NetTopologySuite.Geometries.Geometry POLBDY_REG = null;
        /// <summary>
        /// Starts with four entries, each zero, so indexes 0 to 3 are valid without adding items
        /// first.
        /// </summary>
        public static List<double> STATS_LINES = new List<double>() { 0, 0, 0, 0 };
    }
}
