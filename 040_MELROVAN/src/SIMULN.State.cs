/*
 * Holds the form's shared state as static fields: AutoCAD object ids, picked points,
 * NetTopologySuite geometries and numeric settings with default values. Because every field is
 * static, the values are shared by all instances of the form and last for the process until code
 * reassigns them.
 */
#pragma warning disable IDE0017, IDE0028, IDE0063, IDE0090, IDE1006

using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace MELROVAN
{
    public partial class SIMULN: Form
    {
        /// <summary>
        /// Being public, it gives other classes one culture-independent format provider for parsing
        /// and printing numbers.
        /// </summary>
        public static CultureInfo INVARIANT = CultureInfo.InvariantCulture;
        /// <summary>
        /// These are plain static fields rather than constants, so the defaults can be reassigned
        /// at run time; MINSPA starts below MAXSPA, 1.5 against 18.0.
        /// </summary>
        private static double MINSPA = 1.5;
        private static double MAXSPA = 18.0;
        private static double MINANG = 172.0;
        private static double REFESP = 50.0;
        private static double ESPAMO = 50.0;
        private static double RAIOGI = 4.80;

        /// <summary>
        /// Every object id starts as ObjectId.Null, so its IsNull check tells whether an entity has
        /// been assigned yet.
        /// </summary>
        private static ObjectId SVID = ObjectId.Null, SVID1 = ObjectId.Null, SVID2 = ObjectId.Null;
        private static ObjectId SFID = ObjectId.Null, BDID = ObjectId.Null;
        private static ObjectId CVID = ObjectId.Null, CVID1 = ObjectId.Null, CVID2 = ObjectId.Null;
        private static ObjectId IDREGION = ObjectId.Null;
        private static Autodesk.AutoCAD.Geometry.Point3d PTCURVA = Autodesk.AutoCAD.Geometry.Point3d.Origin;
        // The points picked for the first and second border curves, for rebuilding them without new picks.
        private static Autodesk.AutoCAD.Geometry.Point3d[] PTCURVAS = new Autodesk.AutoCAD.Geometry.Point3d[2];
        private static List<ObjectId> IDSOFFS = new List<ObjectId>();
        private static List<ObjectId> IDSTEMA = new List<ObjectId>();
        private static double MAXSLLNG = 2.0;
        private static double MAXSLLAT = 2.0;
        private static double ENTRELIN = 10.0;
        private static bool UPDLON = false;
        private static bool UPDLAT = false;
        private static double ESPAMOLON = 10.0;
        private static double BITOLALAT = 1.5;
        private static double TRECHOMIN = 2.0;
        private static bool SINGLEONLY = false;
        private static string OPERACAO = String.Empty;
        /// <summary>
        /// Null until assigned, like the other geometry fields here, so callers must check before
        /// use.
        /// </summary>
        private static NetTopologySuite.Geometries.Geometry REGION = null;
        private static Autodesk.AutoCAD.Geometry.Point3dCollection PONTOS_ORI = 
            new Autodesk.AutoCAD.Geometry.Point3dCollection(), 
            PONTOS = new Autodesk.AutoCAD.Geometry.Point3dCollection();

        private static NetTopologySuite.Geometries.Geometry SOMBRA = null;
        private static List<List<NetTopologySuite.Geometries.Coordinate>> LLCOVERED = 
                new List<List<NetTopologySuite.Geometries.Coordinate>>();
        private static NetTopologySuite.Geometries.Polygon POLBDY_ORI = null;
        private static NetTopologySuite.Geometries.Geometry POLBDY_REG = null;
        /// <summary>
        /// Starts with exactly five zero entries, so indexes 0 to 4 are valid before anything is
        /// added.
        /// </summary>
        public static List<Double> STATS_LINES = new List<double>() { 0, 0, 0, 0, 0 };
        public static bool DONTCUTEXT = false;
    }
}
