/*
 * Provides AutoCAD commands that replace selected lightweight polylines with new polylines built
 * by helper methods of the class. lpo erases each selected polyline and, for each one, looks for
 * at most one partner whose nearest endpoint lies within a maximum gap and passes an angle test.
 * It then redraws the pair as one joined polyline, or the line alone, on the layer named by a LISP
 * variable. SSMTH and k63516463 fit a spline through a polyline's points (k63516463 first
 * resamples them at even spacing), turn it back into a dense polyline on the source layer, and
 * hand the values reconhece_cla reads from the source to aplica_cla for the new line. k63516463
 * also converts selected splines, and it attaches object data only after its outer transaction
 * commits.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {
        /// <summary>
        /// Joins pairs of open polylines end to end. Every selected polyline is erased and redrawn,
        /// either merged with its best partner or alone.
        /// </summary>
        [CommandMethod("lpo")]

        public static void lpo()
        {
            // Get the current document and database
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Editor acEd = acDoc.Editor;
            Database acCurDb = acDoc.Database;

            TypedValue[] acTypValAr = new TypedValue[1];
            // The DXF start code limits the pick to LWPOLYLINE entities, so the later casts to
            // Polyline succeed.
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            acSSPrompt = acEd.GetSelection(acSelFtr);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;

                Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    try
                    {
                        // Ask the user for a Distance of desired angle
                        PromptDistanceOptions pdo = new PromptDistanceOptions("\nDesvio Ângular Máximo: ");
                        // The first prompt reads an angle in degrees through GetDistance, so the
                        // user may type it or pick two points on screen.
                        pdo.AllowNegative = false;
                        pdo.AllowNone = false;
                        pdo.AllowZero = false;
                        pdo.AllowArbitraryInput = true;
                        // Pick the distance on the screen
                        Double dist = acDoc.Editor.GetDistance(pdo).Value;
                        // Turns the tolerated deviation into a minimum angle in radians that the
                        // find_angle results must reach. For example, 10 degrees gives PI - 0.1745
                        // = 2.967, so a smaller deviation asks for angles closer to PI.
                        dist = Math.PI - dist / 180 * Math.PI;

                        // Ask the user for the maximum distance
                        PromptDistanceOptions pdo2 = new PromptDistanceOptions("\nDistância Máxima: ");
                        pdo2.AllowNegative = false;
                        pdo2.AllowNone = false;
                        pdo2.AllowZero = false;
                        pdo2.AllowArbitraryInput = true;
                        // Pick the distance on the screen
                        Double dist2 = acDoc.Editor.GetDistance(pdo2).Value;

                        // Holds every polyline already handled, whether it was joined or copied.
                        // Both loops skip these, so each source line ends up in exactly one output
                        // polyline.
                        List<ObjectId> ids_to_erase = new List<ObjectId>();

                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            // GetObjectIds is called again on every pass; the index order is the
                            // same in the outer and inner loops.
                            ObjectId acObjId = acSSet.GetObjectIds()[i];

                            Polyline pl = acTrans.GetObject(acObjId, OpenMode.ForWrite) as Polyline;
                            List<Point2d> ptos = new List<Point2d>();
                            // The source is erased before its points are read. Its geometry is
                            // still readable inside the transaction, and the replacement is drawn
                            // from the copied points in ptos.
                            pl.Erase();


                            // These hold the gap and average angle of the best partner found so
                            // far. With margin 0 and gap MaxValue the first score bar is 0, so the
                            // first candidate that passes the angle test is accepted.
                            double dist_lote = double.MaxValue;
                            double margin = 0;

                            if (pl != null)
                            {
                                for (int j = 0; j < pl.NumberOfVertices; j++)
                                {
                                    ptos.Add(pl.GetPoint2dAt(j));
                                }

                                // The second vertex and the second-to-last vertex give each end
                                // its direction. The indexes assume the polyline has at least two
                                // vertices.
                                Point2d P1_LOTE = pl.GetPoint2dAt(1);
                                Point2d P0_LOTE = pl.GetPoint2dAt(0);
                                Point2d P4_LOTE = pl.GetPoint2dAt(pl.NumberOfVertices - 1);
                                Point2d P3_LOTE = pl.GetPoint2dAt(pl.NumberOfVertices - 2);

                                bool encontrou = false;

                                var cor = Color.FromRgb(255, 255, 255);
                                Point2dCollection pline = new Point2dCollection();
                                ObjectId id_pline = ObjectId.Null;
                                // The type records which ends meet. 1 means start to partner
                                // start, 2 start to partner end, 3 end to partner start, and 4 end
                                // to partner end.
                                int type = 0;
                                List<Point2d> pline_fin = new List<Point2d>();
                                for (int i3 = 0; i3 < acSSet.Count; i3++)
                                {
                                    ObjectId id_pl2 = acSSet.GetObjectIds()[i3];
                                    // Skipping ids already handled keeps an earlier output's
                                    // source, which is already erased, from being opened or used
                                    // again.
                                    if (acObjId != id_pl2 && !ids_to_erase.Contains(id_pl2))
                                    {
                                        Polyline pl2 = acTrans.GetObject(id_pl2, OpenMode.ForWrite) as Polyline;
                                        if (pl2 != null)
                                        {
                                            Point2d P1_POL2 = pl2.GetPoint2dAt(1);
                                            Point2d P0_POL2 = pl2.GetPoint2dAt(0);
                                            Point2d P4_POL2 = pl2.GetPoint2dAt(pl2.NumberOfVertices - 1);
                                            Point2d P3_POL2 = pl2.GetPoint2dAt(pl2.NumberOfVertices - 2);


                                            double p1 = double.MaxValue;
                                            double p2 = double.MaxValue;
                                            double p3 = double.MaxValue;
                                            double p4 = double.MaxValue;

                                            // These are straight-line gaps between the four
                                            // endpoint pairings: p1 start–start, p2 start–end, p3
                                            // end–start, p4 end–end.
                                            p1 = Math.Sqrt(Math.Pow(P0_LOTE.X - P0_POL2.X, 2) + Math.Pow(P0_LOTE.Y - P0_POL2.Y, 2));
                                            p2 = Math.Sqrt(Math.Pow(P0_LOTE.X - P4_POL2.X, 2) + Math.Pow(P0_LOTE.Y - P4_POL2.Y, 2));
                                            p3 = Math.Sqrt(Math.Pow(P4_LOTE.X - P0_POL2.X, 2) + Math.Pow(P4_LOTE.Y - P0_POL2.Y, 2));
                                            p4 = Math.Sqrt(Math.Pow(P4_LOTE.X - P4_POL2.X, 2) + Math.Pow(P4_LOTE.Y - P4_POL2.Y, 2));

                                            // Each case is tested with its own pair of angles.
                                            // A1/A2 go with p1, A3/A4 with p2, A5/A6 with p3 and
                                            // A7/A8 with p4. Each pair combines one line's inner
                                            // vertex with the two endpoints that would meet.
                                            double angle_A1 = Form1.find_angle(P1_LOTE, P0_POL2, P0_LOTE);
                                            double angle_A2 = Form1.find_angle(P1_POL2, P0_LOTE, P0_POL2);
                                            double angle_A3 = Form1.find_angle(P1_LOTE, P4_POL2, P0_LOTE);
                                            double angle_A4 = Form1.find_angle(P3_POL2, P0_LOTE, P4_POL2);
                                            double angle_A5 = Form1.find_angle(P3_LOTE, P0_POL2, P4_LOTE);
                                            double angle_A6 = Form1.find_angle(P1_POL2, P4_LOTE, P0_POL2);
                                            double angle_A7 = Form1.find_angle(P3_LOTE, P4_POL2, P4_LOTE);
                                            double angle_A8 = Form1.find_angle(P3_POL2, P4_LOTE, P4_POL2);

                                            // Only the single closest pairing is tested. If that
                                            // pairing fails its angle test, the partner is
                                            // rejected even when another pairing would pass.
                                            double minor_dist = Math.Min(Math.Min(p1, p2), Math.Min(p3, p4));

                                            // The gap must be strictly below the maximum distance,
                                            // so a gap equal to the limit does not join.
                                            if (minor_dist < dist2)
                                            {
                                                // When two gaps are equal, the first match in the
                                                // order p1, p2, p3, p4 decides the join type.
                                                if (minor_dist == p1)
                                                {

                                                    if (angle_A1 >= dist && angle_A2 >= dist)
                                                    {
                                                        // Scores a candidate by average angle divided by gap
                                                        // and keeps it if the score is not below the best so
                                                        // far. For example, a best of 3.0 at gap 0.5 scores
                                                        // 6. A later candidate averaging 3.1 at gap 1.0
                                                        // scores 3.1 and is rejected.
                                                        if ((angle_A1 + angle_A2) / 2 / minor_dist >= margin / dist_lote)
                                                        {

                                                            encontrou = true;
                                                            dist_lote = minor_dist;
                                                            margin = (angle_A1 + angle_A2) / 2;
                                                            id_pline = id_pl2;
                                                            // The winner's vertices are copied now, because
                                                            // later candidates may replace this choice before
                                                            // the join is built.
                                                            pline_fin = new List<Point2d>();
                                                            for (int i2 = 0; i2 < pl2.NumberOfVertices; i2++)
                                                            {
                                                                pline_fin.Add(pl2.GetPoint2dAt(i2));
                                                            }
                                                            cor = Color.FromRgb(255, 0, 0);
                                                            type = 1;
                                                        }
                                                    }
                                                }
                                                else if (minor_dist == p2)
                                                {

                                                    if (angle_A3 >= dist && angle_A4 >= dist)
                                                    {
                                                        if ((angle_A3 + angle_A4) / 2 / minor_dist >= margin / dist_lote)
                                                        {
                                                            encontrou = true;
                                                            dist_lote = minor_dist;
                                                            margin = (angle_A3 + angle_A4) / 2;
                                                            id_pline = id_pl2;
                                                            pline_fin = new List<Point2d>();
                                                            for (int i2 = 0; i2 < pl2.NumberOfVertices; i2++)
                                                            {
                                                                pline_fin.Add(pl2.GetPoint2dAt(i2));
                                                            }
                                                            cor = Color.FromRgb(0, 255, 0);
                                                            type = 2;
                                                        }
                                                    }
                                                }
                                                else if (minor_dist == p3)
                                                {

                                                    if (angle_A5 >= dist && angle_A6 >= dist)
                                                    {
                                                        if ((angle_A5 + angle_A6) / 2 / minor_dist >= margin / dist_lote)
                                                        {
                                                            encontrou = true;
                                                            dist_lote = minor_dist;
                                                            margin = (angle_A5 + angle_A6) / 2;
                                                            id_pline = id_pl2;
                                                            pline_fin = new List<Point2d>();
                                                            for (int i2 = 0; i2 < pl2.NumberOfVertices; i2++)
                                                            {
                                                                pline_fin.Add(pl2.GetPoint2dAt(i2));
                                                            }
                                                            cor = Color.FromRgb(0, 0, 255);
                                                            type = 3;
                                                        }
                                                    }
                                                }
                                                else if (minor_dist == p4)
                                                {

                                                    if (angle_A7 >= dist && angle_A8 >= dist)
                                                    {
                                                        if ((angle_A7 + angle_A8) / 2 / minor_dist >= margin / dist_lote)
                                                        {

                                                            encontrou = true;
                                                            dist_lote = minor_dist;
                                                            margin = (angle_A7 + angle_A8) / 2;
                                                            id_pline = id_pl2;
                                                            pline_fin = new List<Point2d>();
                                                            for (int i2 = 0; i2 < pl2.NumberOfVertices; i2++)
                                                            {
                                                                pline_fin.Add(pl2.GetPoint2dAt(i2));
                                                            }
                                                            cor = Color.FromRgb(0, 255, 255);
                                                            type = 4;
                                                        }
                                                    }
                                                }

                                            }

                                        }
                                    }
                                }
                                // A line already joined as an earlier line's partner is not
                                // joined again, so its points go into one output line only.
                                if (encontrou && !ids_to_erase.Contains(acObjId))
                                {
                                    // Every branch orders the points so that the two touching ends
                                    // meet in the middle of the new vertex list.
                                    if (type == 1)
                                    {
                                        pline = new Point2dCollection();
                                        // Start to start: the own line is reversed so that its
                                        // start comes last, and the partner follows from its own
                                        // start.
                                        ptos.Reverse();

                                        pline.AddRange(ptos.ToArray());
                                        pline.AddRange(pline_fin.ToArray());
                                    }

                                    if (type == 2)
                                    {
                                        pline = new Point2dCollection();
                                        ptos.Reverse();
                                        // Start to partner end: both lists are reversed, so the
                                        // own start is followed by the partner's end.
                                        pline_fin.Reverse();
                                        pline.AddRange(ptos.ToArray());
                                        pline.AddRange(pline_fin.ToArray());
                                    }
                                    if (type == 3)
                                    {
                                        pline = new Point2dCollection();
                                        // End to start: both lines already run in the joined
                                        // direction, so neither is reversed.
                                        pline.AddRange(ptos.ToArray());
                                        pline.AddRange(pline_fin.ToArray());
                                    }
                                    if (type == 4)
                                    {
                                        pline = new Point2dCollection();
                                        // End to end: only the partner is reversed, so the own end
                                        // is followed by the partner's end.
                                        pline_fin.Reverse();
                                        pline.AddRange(ptos.ToArray());
                                        pline.AddRange(pline_fin.ToArray());
                                    }

                                    // The joined line goes to the layer named by the LISP variable
                                    // NOM_LAY_MANOBRAS, upper-cased.
                                    CriaPlineLayer(pline, acDoc.GetLispSymbol("NOM_LAY_MANOBRAS").ToString().ToUpper(), false, LineWeight.LineWeight000);

                                    // The partner is marked as handled. When the outer loop
                                    // reaches it, it is erased and produces no output of its own.
                                    ids_to_erase.Add(id_pline);
                                    ids_to_erase.Add(acObjId);
                                    encontrou = false;
                                }
                                else
                                {
                                    // A line with no partner is redrawn alone unless an earlier
                                    // line already took it as a partner.
                                    if (!ids_to_erase.Contains(acObjId))
                                    {
                                        pline = new Point2dCollection();
                                        pline.AddRange(ptos.ToArray());

                                        CriaPlineLayer(pline, acDoc.GetLispSymbol("NOM_LAY_MANOBRAS").ToString().ToUpper(), false, LineWeight.LineWeight000);
                                        ids_to_erase.Add(acObjId);
                                    }

                                    encontrou = false;
                                }
                                // Clears the point collection before the next source polyline.
                                pline = new Point2dCollection();
                            }
                        }
                        // One commit covers all erasures and new polylines. If any step throws,
                        // the catch aborts the transaction and nothing is changed.
                        acTrans.Commit();

                    }

                    catch (System.Exception ex)
                    {
                        // The exception message is shown in a Windows message box before the whole
                        // command is rolled back.
                        MessageBox.Show(ex.Message.ToString());
                        acTrans.Abort();
                    }
                }
            }
            // Restores the default mouse cursor once the command ends, whether or not a selection
            // was made.
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Smooths each selected polyline by fitting a spline through its vertices and redrawing it
        /// at precision 2. The source polylines are left in the drawing.
        /// </summary>
        [CommandMethod("SSMTH")]
        public static void SuperSmooth()
        {
            // Get the current document and database
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Editor acEd = acDoc.Editor;
            Database acCurDb = acDoc.Database;

            // The Map object data tables of the active project are passed to reconhece_cla for
            // each polyline.
            Autodesk.Gis.Map.ObjectData.Tables odTables = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;

            TypedValue[] acTypValAr = new TypedValue[1];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            acSSPrompt = acEd.GetSelection(acSelFtr);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;

                Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    // Each polyline is handled in its own try block, so one failure prints "Erro!"
                    // and the loop moves on to the next.
                    for (int i = 0; i < acSSet.Count; i++)
                    {
                        ObjectId acObjId = acSSet.GetObjectIds()[i];

                        Polyline pl = acTrans.GetObject(acObjId, OpenMode.ForWrite) as Polyline;

                        if (pl != null)
                        {
                            try
                            {
                                string layer = pl.Layer;
                                Point3dCollection ptColl = new Point3dCollection();
                                for (int j = 0; j < pl.NumberOfVertices; j++)
                                {
                                    // 3D vertices are collected because the Spline constructor in
                                    // AddPlineDensa takes a Point3dCollection.
                                    ptColl.Add(pl.GetPoint3dAt(j));
                                }
                                // The tuple returned by reconhece_cla is passed through unchanged
                                // to AddPlineDensa. It holds three strings, a table and a record.
                                var resultado = reconhece_cla(pl, odTables);
                                string AgkExport = resultado.Item1;
                                string AgkData = resultado.Item2;
                                string AgkGroup = resultado.Item3;

                                var TABELA = resultado.Item4;
                                var REGISTRO = resultado.Item5;
                                AddPlineDensa(ptColl, layer, 2, AgkExport, AgkData, AgkGroup, TABELA, REGISTRO);
                            }
                            catch
                            {
                                acEd.WriteMessage("Erro!");
                            }
                        }
                    }

                    // Commits the outer transaction, which also holds the nested transactions that
                    // AddPlineDensa committed.
                    acTrans.Commit();
                }
            }
        }

        //AddPloyline que aumenta a densidade de vertices conforme a precisão escolhida
        public static ObjectId AddPlineDensa(Point3dCollection ptColl, string LAYER, int PRE, string AGKEXPORT, string AGKDATA, string AGKGROUP, Autodesk.Gis.Map.ObjectData.Table TABELA, Autodesk.Gis.Map.ObjectData.Record REGISTRO)
        {
            // Works on the active document and opens its own transaction. When a command already
            // has one open, this one is nested inside it.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            ObjectId id_spline = ObjectId.Null;

            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                // Open the Block table record Model space for write
                BlockTable acBlkTbl;
                acBlkTbl = trans.GetObject(db.BlockTableId,
                                                OpenMode.ForRead) as BlockTable;

                BlockTableRecord acBlkTblRec;
                acBlkTblRec = trans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                OpenMode.ForWrite) as BlockTableRecord;
                Point3d center = new Point3d(0.5, 0.5, 0);

                Vector3d centroidVector = center.GetAsVector();

                // Builds a spline that passes through every given point, with order 4 and fit
                // tolerance 0. The spline is never added to the database; it is used only for the
                // conversion.
                Spline sp = new Spline(ptColl, 4, 0.0);
                sp.SetDatabaseDefaults();

                // Samples the spline back into a polyline. PRE sets how densely it is sampled:
                // SSMTH passes 2, and k63516463 passes the precision the user entered.
                var poly = sp.ToPolylineWithPrecision(PRE) as Polyline;

                Point2dCollection pline = new Point2dCollection();
                for (int i = 0; i < poly.NumberOfVertices; i++)
                {
                    // Only X and Y are kept, so any elevation on the input points is lost in the
                    // output.
                    pline.Add(poly.GetPoint2dAt(i));
                }
                // CriaPlineLayer creates the output polyline on the source layer and returns its
                // id, which is also this method's return value.
                id_spline = CriaPlineLayer(pline, LAYER, false);
                // The new polyline is opened for write inside this transaction so aplica_cla can
                // apply the values read from the source to it.
                Polyline pline_out = trans.GetObject(id_spline, OpenMode.ForWrite) as Polyline;

                aplica_cla(AGKEXPORT, AGKDATA, AGKGROUP, pline_out, TABELA, REGISTRO, doc);


                // Committing here makes the new polyline part of the caller's transaction. It is
                // kept only if the caller commits too.
                trans.Commit();
            }
            return id_spline;

        }

        //Splinefy, função no qual coloca o layer detectado pela spline original na mesma layer (sem reaplicar o script)
        public static void CSplinetoPline(Spline acSpline, int PRE)
        {
            // Converts an existing spline into a polyline with the given precision. The spline
            // itself stays in the drawing.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                // Open the Block table record Model space for write
                BlockTable acBlkTbl;
                acBlkTbl = trans.GetObject(db.BlockTableId,
                                                OpenMode.ForRead) as BlockTable;

                BlockTableRecord acBlkTblRec;
                acBlkTblRec = trans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                OpenMode.ForWrite) as BlockTableRecord;
                Point3d center = new Point3d(0.5, 0.5, 0);

                Vector3d centroidVector = center.GetAsVector();



                acSpline.SetDatabaseDefaults();
                // The conversion uses the same precision rule as AddPlineDensa, but the spline is
                // taken as it is, not rebuilt from fit points.
                var poly = acSpline.ToPolylineWithPrecision(PRE) as Polyline;

                Point2dCollection pline = new Point2dCollection();
                for (int i = 0; i < poly.NumberOfVertices; i++)
                {
                    pline.Add(poly.GetPoint2dAt(i));
                }

                // The output is created on the layer read from acSpline at this point. No object
                // data is read or applied for splines.
                CriaPlineLayer(pline, acSpline.Layer, false);


                trans.Commit();
            }

                }


        /// <summary>
        /// Resamples polylines at even spacing and smooths them into dense polylines; selected
        /// splines are converted directly.
        /// </summary>
        [CommandMethod("k63516463")]

        public static void SubdividePline()
        {
            // Get the current document and database
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Editor acEd = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            // These three lists run in parallel by index: table name, record and new polyline id.
            // They are consumed together after the commit.
            List<String> layers = new List<string>();
            List<Autodesk.Gis.Map.ObjectData.Record> record = new List<Autodesk.Gis.Map.ObjectData.Record>();
            List<ObjectId> list_pl = new List<ObjectId>();

            Autodesk.Gis.Map.ObjectData.Tables odTables = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;



            // The <or ... or> operator pair lets the selection accept either LWPOLYLINE or SPLINE
            // entities.
            TypedValue[] acTypValAr = new TypedValue[4];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<or"), 0);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "SPLINE"), 2);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "or>"), 3);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);

            acSSPrompt = acEd.GetSelection(acSelFtr);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;

                Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    // Ask the user for a distance to detect points
                    PromptDistanceOptions pdo = new PromptDistanceOptions("\nEspaçamento: ");
                    pdo.AllowNegative = false;
                    pdo.AllowNone = false;
                    pdo.AllowZero = false;
                    pdo.AllowArbitraryInput = true;
                    // The spacing defaults to 2 drawing units and must be positive.
                    pdo.DefaultValue = 2;
                    // Pick the distance on the screen
                    Double dist = acDoc.Editor.GetDistance(pdo).Value;

                    
                    // Ask the user for the precision
                    PromptIntegerOptions pio = new PromptIntegerOptions("\nPrecisão: ");
                    pio.AllowNegative = false;
                    pio.AllowNone = false;
                    pio.AllowZero = false;
                    pio.AllowArbitraryInput = true;
                    // The precision defaults to 10 and is passed as PRE to the spline-to-polyline
                    // conversion.
                    pio.DefaultValue = 10;
                    int par = acDoc.Editor.GetInteger(pio).Value;

                    // Ask the user how excluded
                    PromptStringOptions pio2 = new PromptStringOptions("\nExcluir: ");
                    pio2.AllowSpaces = false;
                    string exc = acDoc.Editor.GetString(pio2).ToString();
                    

                    double distanca_minima = dist;
                    List<String> layer_exc = new List<string>();
                    for (int i = 0; i < acSSet.Count; i++)
                    {
                        ObjectId acObjId = acSSet.GetObjectIds()[i];

                        DBObject obj = acTrans.GetObject(acObjId, OpenMode.ForWrite);
                        // Resets dist to the entered spacing, so one polyline's adjusted spacing
                        // does not carry over to the next.
                        dist = distanca_minima;

                        // Splines are detected by exact runtime type name; every other object goes
                        // through the Polyline cast.
                        if (obj.GetType().ToString() != "Autodesk.AutoCAD.DatabaseServices.Spline")
                        {
                            Polyline pl = obj as Polyline;

                            if (pl != null)
                            {
                                var resultado = reconhece_cla(pl, odTables);
                                string AgkExport = resultado.Item1;
                                string AgkData = resultado.Item2;
                                string AgkGroup = resultado.Item3;

                                Autodesk.Gis.Map.ObjectData.Table TABELA = resultado.Item4;
                                Autodesk.Gis.Map.ObjectData.Record REGISTRO = resultado.Item5;

                                if (pl.Length > dist)
                                {
                                    try
                                    {
                                        string layer = pl.Layer;
                                        Point3dCollection ptColl = new Point3dCollection();
                                        // The start point is added here; the loop adds the
                                        // points after it.
                                        ptColl.Add(pl.GetPointAtDist(0.0));
                                        // Stretches the spacing so that a whole number of steps
                                        // fills the length. For example, length 10.5 with spacing
                                        // 2 gives truncate(5.25) = 5 steps of 2.1.
                                        dist = pl.Length / Convert.ToDouble(Math.Truncate(pl.Length / dist));
                                        var a = Math.Truncate(pl.Length / dist);


                                        double tamanho = dist;
                                        // Adds sample points along the curve at each multiple of
                                        // the adjusted spacing that is still below the length.
                                        while (tamanho < pl.Length)
                                        {
                                            ptColl.Add(pl.GetPointAtDist(tamanho));
                                            tamanho += dist;

                                        }
                                        // The end point is added separately, so the resampled line
                                        // ends exactly where the source ended.
                                        ptColl.Add(pl.EndPoint);

                                        // The resampled points are fitted with a spline and
                                        // densified at the user's precision. The source polyline
                                        // is left in place.
                                        ObjectId id_pl = AddPlineDensa(ptColl, layer, par, AgkExport, AgkData, AgkGroup, TABELA, REGISTRO);


                                        // Object data is queued only when reconhece_cla returned a
                                        // table. Lines without one still get a smoothed copy but
                                        // no attachment.
                                        if (id_pl != ObjectId.Null && TABELA != null)
                                        {
                                            layers.Add(TABELA.Name);
                                            record.Add(REGISTRO);
                                            list_pl.Add(id_pl);
                                        }
                                    }
                                    catch
                                    {
                                        acEd.WriteMessage("Erro!");
                                    }
                                }
                            }

                        }
                        else
                        {

                            try
                            {
                                // A spline is converted with the same precision; its object data
                                // is neither read nor attached.
                                CSplinetoPline(obj as Spline, par);

                            }
                            catch
                            {
                                acEd.WriteMessage("Erro!");

                            }
                        }

                    }
                    // Commits all new polylines before AttachOdData2 runs, so each queued id
                    // refers to a committed entity.
                    acTrans.Commit();
                    // Attaches the queued records to the new polylines in selection order, outside
                    // the main transaction.
                    for (int i = 0; i < list_pl.Count; i++)
                    {
                        AttachOdData2(list_pl[i], layers[i], record[i]);
                    }
                }
            }
        }
            }
}
