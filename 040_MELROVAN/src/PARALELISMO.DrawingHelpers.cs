// PARALELISMO's drawing and geometry helpers, written from their calls: CriaPolilinha (k51961145's path, lag,
// xcarr), CriaPontoCor (k166ru2433's crossings), circum (k967's turning radius).
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace MELROVAN
{
    public partial class PARALELISMO
    {
        /// <summary>
        /// Adds an open polyline through the points, in the colour, to model space in its own transaction and returns
        /// its id (as CriaPolilinhaEsp without a width). Fewer than two points, or any failure, returns ObjectId.Null.
        /// </summary>
        public static ObjectId CriaPolilinha(Point2dCollection pontos, Color cor)
        {
            return CriaPolilinhaEsp(pontos, cor, 0);
        }

        /// <summary>Adds a point at the position, in the colour, to model space in its own transaction; its id.</summary>
        public static ObjectId CriaPontoCor(Point3d ponto, Color cor)
        {
            Database acCurDb = Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction acTr = acCurDb.TransactionManager.StartTransaction())
            {
                BlockTable acBlkTbl = acTr.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord acBlkTblRec = acTr.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                DBPoint acPoint = new DBPoint(ponto);
                acPoint.SetDatabaseDefaults();
                acPoint.Color = cor;
                acBlkTblRec.AppendEntity(acPoint);
                acTr.AddNewlyCreatedDBObject(acPoint, true);
                acTr.Commit();
                return acPoint.ObjectId;
            }
        }

        /// <summary>
        /// The circle through the three points: centre (a, b) and radius r. False, leaving a, b and r as they were,
        /// when the points lie on one line (or two coincide) and no circle passes through them.
        /// </summary>
        public static bool circum(double x1, double y1, double x2, double y2, double x3, double y3, ref double a, ref double b, ref double r)
        {
            double d = 2 * (x1 * (y2 - y3) + x2 * (y3 - y1) + x3 * (y1 - y2));
            double escala = Math.Max(Math.Abs(x2 - x1) + Math.Abs(y2 - y1), Math.Abs(x3 - x1) + Math.Abs(y3 - y1));
            if (Math.Abs(d) <= 1e-12 * escala * escala)
            {
                return false;
            }
            double s1 = x1 * x1 + y1 * y1, s2 = x2 * x2 + y2 * y2, s3 = x3 * x3 + y3 * y3;
            a = (s1 * (y2 - y3) + s2 * (y3 - y1) + s3 * (y1 - y2)) / d;
            b = (s1 * (x3 - x2) + s2 * (x1 - x3) + s3 * (x2 - x1)) / d;
            r = Math.Sqrt((x1 - a) * (x1 - a) + (y1 - b) * (y1 - b));
            return true;
        }
    }
}
