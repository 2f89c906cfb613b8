/*
 * Adds arrows, marks and centrelines to the active AutoCAD drawing, working from picked points or
 * from selected lightweight polylines. FluxoVeiculos asks for an access string, a type, a spacing
 * and a chain of points. It then places one of two arrow blocks at each spacing interval along the
 * chain through InsereSetaLog, carrying the leftover distance from one leg to the next. AgkEspMin
 * reads three numbers from a settings file, walks each selected polyline at a fixed interval, and
 * draws red lines from each mark to nearby crossing polylines found with a fence selection. Cvl
 * averages the two halves of each selected polyline into a centreline and chains centrelines whose
 * ends meet into one polyline. JuntaPolylines merges one entity into another and erases the
 * second.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Npgsql;
using System.Windows.Forms;
using Autodesk.Gis.Map;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Gis.Map.Utilities;
using ap = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;
namespace MELROVAN
{

    public partial class PARALELISMO : System.Windows.Forms.Form
    {
        [CommandMethod("k1061571c4")]
        public static void FluxoVeiculos()
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database db = acDoc.Database;
            PromptStringOptions pso1 = new PromptStringOptions("\nAccess Nr: ");
            pso1.AllowSpaces = false;
            // Any input other than the fixed literal compared below skips the whole body, so
            // nothing is prompted for or drawn.
            string strACCNR = acDoc.Editor.GetString(pso1).StringResult;
            if (strACCNR == "phNSJC")
            {
                PromptStringOptions pso = new PromptStringOptions("\nType: ");
                pso1.AllowSpaces = false;
                // "E" selects the SETA-ENT block for every arrow; any other answer, including an
                // empty one, selects SETA-SAI.
                string strTipo = acDoc.Editor.GetString(pso).StringResult;
                PromptDistanceOptions pdo = new PromptDistanceOptions("\nEspaçamento: ");
                // Disallowing zero and negative input keeps espcSetas above zero, which the
                // arrow-count division further down depends on.
                pdo.AllowNegative = false;
                pdo.AllowNone = false;
                pdo.AllowZero = false;
                pdo.AllowArbitraryInput = true;
                pdo.DefaultValue = 150;
                double espcSetas = acDoc.Editor.GetDistance(pdo).Value;
                PromptPointOptions ppo = new PromptPointOptions("");
                ppo.Message = "\nPonto Inicial: ";
                PromptPointResult ppr = acDoc.Editor.GetPoint(ppo);
                Point3d pt3d = ppr.Value;
                // Cancelling the start point ends the command before any transaction is opened.
                if (ppr.Status == PromptStatus.Cancel)
                {
                    return;
                }
                // ptSetaP is the start of the current leg, and distAcumulada is the distance
                // walked since the last arrow. Because distAcumulada carries over between legs,
                // arrows stay evenly spaced across corners.
                double dist = 0;
                Point2d ptSetaP = new Point2d(pt3d.X, pt3d.Y);
                double distAcumulada = 0;
                int nroSetas = 0;
                // The loop takes one leg per pass and ends only when the user cancels the
                // next-point prompt. Each leg gets its own transaction.
                while (true)
                {
                    Transaction tr = db.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        try
                        {
                            ppo.Message = "\nPróximo Ponto: ";
                            ppo.UseBasePoint = true;
                            // With a base point set, the prompt draws a rubber-band line from the
                            // previous point.
                            ppo.BasePoint = pt3d;
                            ppr = acDoc.Editor.GetPoint(ppo);
                            Point3d novoPt3d = ppr.Value;
                            Point2d novoPt = new Point2d(novoPt3d.X, novoPt3d.Y);
                            pt3d = novoPt3d;
                            // Breaking here leaves the using block, which disposes the uncommitted
                            // transaction. No arrows have been inserted in this pass yet, so
                            // nothing is lost.
                            if (ppr.Status == PromptStatus.Cancel) { break; }
                            dist = Math.Sqrt(Math.Pow(novoPt.X - ptSetaP.X, 2) + Math.Pow(novoPt.Y - ptSetaP.Y, 2));
                            double beta = Math.Atan2(novoPt.Y - ptSetaP.Y, novoPt.X - ptSetaP.X);
                            // Counts the arrows that fit in this leg, including the carried
                            // distance. Example: spacing 150, carry 100, leg 320 gives
                            // (320+100)/150 = 2.8, truncated to 2.
                            nroSetas = (int)Math.Truncate((dist + distAcumulada) / espcSetas);
                            // Offset of the first arrow from the leg start. With the numbers
                            // above, 150-100 = 50, so arrows land at 50 and 200. On the first leg
                            // the carry is 0, so the first arrow sits one full spacing from the
                            // start point, not at it.
                            double dist1 = espcSetas - distAcumulada;
                            for (int i = 0; i < nroSetas; i++)
                            {
                                Point2d ptSeta = PolarPoints(ptSetaP, beta, dist1);
                                // InsereSetaLog opens its own transaction while tr is active, so
                                // that transaction nests inside tr. The arrows become permanent
                                // only when tr commits. If an exception skips that commit, the
                                // arrows of this leg are discarded.
                                if (strTipo == "E")
                                    InsereSetaLog("SETA-ENT", ptSeta, espcSetas / 2, beta);
                                else
                                    InsereSetaLog("SETA-SAI", ptSeta, espcSetas / 2, beta);

                                dist1 = dist1 + espcSetas;
                            }
                            // New carry is the distance from the last arrow to the leg end. With
                            // the example, 320+100-2*150 = 120, which equals 320-200.
                            distAcumulada = dist + distAcumulada - nroSetas * espcSetas;
                            ptSetaP = novoPt;
                            tr.Commit();
                        }
                        catch
                        {
                            ed.WriteMessage("Erro!");
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Inserts a reference to the block definition named strBloco at Pt with z = 0. It is
        /// scaled uniformly by esp, rotated by rot radians and placed in the drawing's current
        /// space (model space or the active layout). FluxoVeiculos passes half the spacing as scale
        /// and the leg direction as rotation.
        /// </summary>
        public static void InsereSetaLog(string strBloco, Point2d Pt, double esp, double rot)
        {
            Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            using (Transaction trans = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                ObjectId blkBlockDefId = ObjectId.Null;
                blkBlockDefId = bt[strBloco];

                // An insert happens only when the lookup yields a non-null id; otherwise the
                // transaction commits with no change.
                if (blkBlockDefId != ObjectId.Null)
                {
                    // After AddNewlyCreatedDBObject the transaction owns the new reference, and
                    // disposing the managed wrapper at the end of the using block closes it.
                    using (BlockReference bref = new BlockReference(new Point3d(Pt.X, Pt.Y, 0), blkBlockDefId))
                    {
                        BlockTableRecord otbtr = trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
                        bref.ScaleFactors = new Scale3d(esp, esp, esp);
                        bref.Rotation = rot;
                        otbtr.AppendEntity(bref);
                        trans.AddNewlyCreatedDBObject(bref, true);
                    }
                }

                trans.Commit();
            }
        }

        /// <summary>
        /// Processes each selected lightweight polyline longer than t. Every t units along it, a
        /// short guide line is drawn across it and intersected with neighbouring polylines. A red
        /// line is drawn to each hit within deltaDist, and the guide is then erased. One
        /// transaction covers the whole selection.
        /// </summary>
        [CommandMethod("agkespmin")]
        public static void AgkEspMin()
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database db = acDoc.Database;

            // Request objects to be selected in the drawing area
            TypedValue[] acTypValAr = new TypedValue[1];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter ssFtr = new SelectionFilter(acTypValAr);

            acSSPrompt = ed.GetSelection(ssFtr);

            // If the prompt status is OK, objects were selected
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                StreamReader sLeitura = new StreamReader("c:\\teltano\\agrocad\\data\\agkpllism.txt");
                string conexao = sLeitura.ReadLine();
                sLeitura.Close();
                // The form is shown modelessly as a progress display and closed once the
                // transaction has committed.
                PARALELISMO crs = new PARALELISMO();
                crs.Show();
                string[] con = conexao.Split(';');
                double t = Convert.ToDouble(con[2]);
                double deltaDist = Convert.ToDouble(con[0]);
                double deltaDist1 = Convert.ToDouble(con[1]);
                SelectionSet acSSet = acSSPrompt.Value;

                Transaction tr = db.TransactionManager.StartTransaction();
                using (tr)
                {
                    crs.andamento.Maximum = acSSet.Count;
                    crs.andamento.Minimum = 0;
                    crs.andamento.Value = 0;
                    crs.txtAndamento.Text = "PROCESSANDO...";
                    crs.txtAndamento.Refresh();
                    // h holds concatenated handle pairs, so each pair of polylines is handled from
                    // one side only. If A finds B, "AB" is stored. When B later finds A, the test
                    // for HANDLE2+HANDLE1 sees "AB" and B skips A.
                    List<string> h = new List<string>();
                    string HANDLE1 = "";
                    string HANDLE2 = "";

                    for (int i = 0; i < acSSet.Count; i++)
                    {
                        crs.andamento.Value = crs.andamento.Value + 1;
                        ObjectId objid = acSSet.GetObjectIds()[i];
                        HANDLE1 = objid.Handle.ToString();
                        DBObject obj = tr.GetObject(objid, OpenMode.ForRead);
                        Polyline pLine = obj as Polyline;
                        double dist = 0;

                        Point3dCollection ptIntersec = new Point3dCollection();
                        Point2d Pтline1 = new Point2d();
                        Point2d Pтline2 = new Point2d();
                        //========================================================PolyLines 2D======================================================

                        if (pLine != null)
                        {
                            // Polylines no longer than t are skipped without a message.
                            if (pLine.Length > t)
                            {
                                try
                                {
                                    int polyNroVert = pLine.NumberOfVertices;
                                    // Picks a reference segment near the middle to take the
                                    // polyline's direction from. Two vertices: midpoint to end.
                                    // Three: vertices 1 to 2. Otherwise vertex n/2 to n/2+1, e.g.
                                    // 3 to 4 for six vertices.
                                    switch (polyNroVert)
                                    {
                                        case 2:
                                            {
                                                Point2d ptV0 = pLine.GetPoint2dAt(0);
                                                Point2d ptV1 = pLine.GetPoint2dAt(1);
                                                Pтline1 = new Point2d((ptV0.X + ptV1.X) / 2, (ptV0.Y + ptV1.Y) / 2);
                                                Pтline2 = ptV1;
                                                break;
                                            }
                                        case 3:
                                            Pтline1 = pLine.GetPoint2dAt(1);
                                            Pтline2 = pLine.GetPoint2dAt(2);
                                            break;
                                        default:
                                            Pтline1 = pLine.GetPoint2dAt(polyNroVert / 2);
                                            Pтline2 = pLine.GetPoint2dAt((polyNroVert / 2) + 1);
                                            break;
                                    }

                                    double beta = Math.Atan2(Pтline1.Y - Pтline2.Y, Pтline1.X - Pтline2.X);
                                    // The fence runs perpendicular to beta, deltaDist1 to each
                                    // side of vertex polyNroVert/2 (vertex 1 for two- and
                                    // three-vertex polylines). The polyline crosses its own fence,
                                    // so it comes back in the fence selection and is dropped by
                                    // the handle comparison below.
                                    Point2d pt1234 = PolarPoints(pLine.GetPoint2dAt(polyNroVert / 2), beta + (Math.PI / 2), deltaDist1);
                                    Point2d pt1235 = PolarPoints(pLine.GetPoint2dAt(polyNroVert / 2), beta - (Math.PI / 2), deltaDist1);
                                    ptIntersec.Add(new Point3d(pt1234.X, pt1234.Y, 0));
                                    ptIntersec.Add(new Point3d(pt1235.X, pt1235.Y, 0));
                                    ////===================================Nesse ponto eu criei a primeira intersecção dessa polyLine e calvuluei o angutlo dela =========
                                    SelectionSet acSSet2 = ed.SelectFence(ptIntersec).Value;
                                    // Only neighbours not yet paired with this polyline are kept.
                                    // Objects the fence picks that are not polylines fail the cast
                                    // further down and are skipped.
                                    List<ObjectId> objectsIds = new List<ObjectId>();
                                    for (int z = 0; z < acSSet2.Count; z++)
                                    {
                                        HANDLE2 = acSSet2.GetObjectIds()[z].Handle.ToString();
                                        if (HANDLE1 != HANDLE2)
                                        {
                                            if (!h.Contains(HANDLE1 + HANDLE2) && !h.Contains(HANDLE2 + HANDLE1))
                                            {
                                                objectsIds.Add(acSSet2.GetObjectIds()[z]);
                                                h.Add(HANDLE1 + HANDLE2);
                                            }
                                        }

                                    }

                                    // Walks the vertices with the same carry scheme as
                                    // FluxoVeiculos. dist1 is the distance since the last mark,
                                    // and ptant is the previous vertex, which is valid only from j
                                    // = 1 onward.
                                    Point2d ptant = new Point2d();
                                    double dist1 = 0;
                                    int nroSeta1 = 0;
                                    List<string> stringValues1 = new List<string>();
                                    for (int j = 0; j < polyNroVert; j++)
                                    {
                                        Point2d pt2 = pLine.GetPoint2dAt(j);

                                        if (j > 0)
                                        {

                                            dist = Math.Sqrt(Math.Pow(pt2.X - ptant.X, 2) + Math.Pow(pt2.Y - ptant.Y, 2));
                                            double beta1 = Math.Atan2(pt2.Y - ptant.Y, pt2.X - ptant.X);
                                            // Example: t = 10, carry 4, segment 23 gives 27/10,
                                            // truncated to 2 marks. They fall at 6 and 16 from the
                                            // segment start, and the new carry is 27-20 = 7.
                                            nroSeta1 = (int)Math.Truncate((dist + dist1) / t);
                                            double dist2 = t - dist1;
                                            for (int k = 0; k < nroSeta1; k++)
                                            {
                                                // A new collection is made for each mark, but it is
                                                // shared by all neighbours in the loop below.
                                                // IntersectWith appends to it, so points found for
                                                // earlier neighbours are checked again. The
                                                // stringValues1 test stops those points from being
                                                // drawn twice.
                                                Point3dCollection ptIntersec1 = new Point3dCollection();
                                                Point2d ptSeta = PolarPoints(ptant, beta1, dist2);
                                                // The guide is a green line on layer "0", 0.1 to
                                                // each side of the mark, perpendicular to the
                                                // segment. Its id is reopened as a Polyline so that
                                                // IntersectWith can use it.
                                                ObjectId setaDesenhada = CriaEstaca(PolarPoints(ptSeta, beta1 + 1.5707963267948966, 0.100), PolarPoints(ptSeta, beta1 - 1.5707963267948966, 0.100), Autodesk.AutoCAD.Colors.Color.FromRgb(0, 255, 0), "0");
                                                DBObject defId = setaDesenhada.GetObject(OpenMode.ForWrite);
                                                Polyline linhaGuia = (defId as Polyline);
                                                // Criei pline de guia que passa no meio da polyline que estou fazendo as estacas
                                                foreach (ObjectId elements in objectsIds)
                                                {
                                                    DBObject defId1 = elements.GetObject(OpenMode.ForRead);
                                                    Polyline intersec = (defId1 as Polyline);
                                                    if (intersec == null) continue;
                                                    // ExtendThis intersects the guide's infinite
                                                    // extension, not just its 0.2 length, so neighbours
                                                    // far across the guide are reached. Only hits within
                                                    // deltaDist are kept below.
                                                    linhaGuia.IntersectWith(intersec, Intersect.ExtendThis, ptIntersec1, IntPtr.Zero, IntPtr.Zero);
                                                    //==========Fiz intersecção da linha guia com as outras polylines, é a parte mais cara do comando  =================
                                                    foreach (Point3d pt in ptIntersec1) // Fazo apartir daqui os calculos 
                                                    {
                                                        if (Math.Sqrt(Math.Pow(ptSeta.X - pt.X, 2) + Math.Pow(ptSeta.Y - pt.Y, 2)) <= deltaDist) //Verifico se a distancia do ponto da seta com o ponto de intersecção está dentro do limite
                                                        {
                                                            string stringA;
                                                            // Keys round both points to one decimal. stringB is
                                                            // the reversed pair, so the same mark-hit pair is
                                                            // recognised in either order. stringValues1 is
                                                            // created per polyline, so this check only works
                                                            // within the current polyline.
                                                            stringA = ptSeta.X.ToString("0.0") + ptSeta.Y.ToString("0.0") + pt.X.ToString("0.0") + pt.Y.ToString("0.0");
                                                            string stringB;
                                                            stringB = pt.X.ToString("0.0") + pt.Y.ToString("0.0") + ptSeta.X.ToString("0.0") + ptSeta.Y.ToString("0.0");
                                                            if (!stringValues1.Contains(stringA) && !stringValues1.Contains(stringB))
                                                            {
                                                                Autodesk.AutoCAD.Colors.Color colr = Autodesk.AutoCAD.Colors.Color.FromRgb(255, 0, 0);
                                                                // Draws a red line on layer "0" from the mark to the
                                                                // intersection.
                                                                setaDesenhada = CriaEstaca(ptSeta, new Point2d(pt.X, pt.Y), colr, "0");
                                                                stringValues1.Add(stringA);
                                                            }
                                                        }
                                                    }
                                                }
                                                // The guide was only a probe; erasing it leaves just
                                                // the red lines from this mark.
                                                linhaGuia.Erase(true);
                                                dist2 = dist2 + t;
                                            }
                                            // Carry to the next segment, computed as in
                                            // FluxoVeiculos.
                                            dist1 = (dist + dist1) - nroSeta1 * t;
                                        }
                                        ptant = pt2;
                                    }
                                }
                                catch
                                {
                                    // An exception stops work on this polyline only. The outer
                                    // loop continues, and the single commit still saves what other
                                    // polylines produced.
                                    ed.WriteMessage("Erro!");
                                }

                            }
                        }
                        else
                        {
                            Polyline2d pline2d = obj as Polyline2d;
                            if (pline2d != null)
                            {
                                foreach (ObjectId vId in pline2d)
                                {
                                    Vertex2d v =
                                        (Vertex2d)tr.GetObject(vId, OpenMode.ForRead);
                                    ed.WriteMessage("\n" + v.Position.ToString());
                                }
                            }
                            else
                            {
                                // Check whether this is a Polyline3d object
                                Polyline3d pline3d = obj as Polyline3d;
                                if (pline3d != null)
                                {
                                    foreach (ObjectId vId in pline3d)
                                    {
                                        PolylineVertex3d v =
                                            (PolylineVertex3d)tr.GetObject(vId, OpenMode.ForRead);
                                        ed.WriteMessage("\n" + v.Position.ToString());
                                    }
                                }
                            }
                        }
                    }
                    // One commit saves every mark for the whole selection. If the method throws
                    // outside the per-polyline catch, nothing is saved.
                    tr.Commit();
                }
                crs.Close();
            }
            else
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("Number of objects selected: 0");
        }

        //PARALELISMO COVERAGES
        [CommandMethod("k6512")]
        public static void Cvl()
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database db = acDoc.Database;

            // Request objects to be selected in the drawing area
            TypedValue[] acTypValAr = new TypedValue[1];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter ssFtr = new SelectionFilter(acTypValAr);

            acSSPrompt = ed.GetSelection(ssFtr);

            // If the prompt status is OK, objects were selected
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                PARALELISMO crs = new PARALELISMO();
                crs.Show();

                SelectionSet acSSet = acSSPrompt.Value;

                Transaction tr = db.TransactionManager.StartTransaction();
                using (tr)
                {
                    crs.andamento.Maximum = acSSet.Count;
                    crs.andamento.Minimum = 0;
                    crs.andamento.Value = 0;
                    crs.txtAndamento.Text = "PROCESSANDO...";
                    crs.txtAndamento.Refresh();
                    // pC is the chain under construction. It is shared across all polylines in the
                    // selection and flushed whenever a centreline does not connect to it.
                    Point2dCollection pC = new Point2dCollection();
                    for (int i = 0; i < acSSet.Count; i++)
                    {
                        crs.andamento.Value = crs.andamento.Value + 1;
                        ObjectId objid = acSSet.GetObjectIds()[i];
                        Polyline pLine = tr.GetObject(objid, OpenMode.ForRead) as Polyline;

                        if (pLine != null)
                        {
                            try
                            {
                                int polyNroVert = pLine.NumberOfVertices;
                                List<Point2d> V = new List<Point2d>();
                                for (int vertice = 0; vertice < polyNroVert; vertice++)
                                {
                                    V.Add(pLine.GetPoint2dAt(vertice));
                                }

                                //LINHA 1
                                if (V.Count > 5)
                                {
                                    // With more than five vertices, the order is reversed when
                                    // Form1.AnguloInterno for the first three vertices is below
                                    // 135.
                                    if (Form1.AnguloInterno(V[0], V[1], V[2]) < (135)) { V.Reverse(); }
                                }
                                else
                                {
                                    // With five vertices or fewer, the first two edge lengths
                                    // decide orientation. Fewer than three vertices makes V[2]
                                    // throw, which the catch below reports as "Erro!".
                                    double d1 = Math.Sqrt(Math.Pow(V[1].X - V[0].X, 2) + Math.Pow(V[1].Y - V[0].Y, 2));
                                    double d2 = Math.Sqrt(Math.Pow(V[2].X - V[1].X, 2) + Math.Pow(V[2].Y - V[1].Y, 2));
                                    // Five vertices: reverse if the second edge is longer, then
                                    // drop index 4, leaving four points.
                                    if ((V.Count == 5))
                                    {
                                        if (d2 > d1)
                                        {
                                            V.Reverse();
                                        }
                                        V.RemoveAt(4);
                                    }
                                    //LINHA2
                                    else
                                    {
                                        // Three or four vertices: append the first point, reverse
                                        // if the first edge is longer, then drop index 0. Example:
                                        // A B C D becomes A B C D A and then B C D A. Reversed, it
                                        // becomes A D C B A and then D C B A.
                                        V.Add(V[0]);
                                        if (d1 > d2)
                                        {
                                            V.Reverse();
                                        }
                                        V.RemoveAt(0);
                                    }
                                }

                                //LINHA3
                                int nroCordenadas = Convert.ToInt32(Math.Truncate((double)polyNroVert / 2));
                                List<Point2d> V1 = new List<Point2d>();
                                List<Point2d> V2 = new List<Point2d>();
                                for (int P1 = 0; P1 < nroCordenadas; P1++)  //Primeiro Objeto sendo preenchido com as cordenadas até metade da polyline
                                {
                                    Point2d Vertice = V[P1];
                                    V1.Add(Vertice);
                                }
                                for (int P2 = nroCordenadas; P2 < (nroCordenadas * 2); P2++) //Segundo Objeto sendo preenchido com as cordenadas até chegar na metade, ou seja o restante que ficou de fora
                                {
                                    Point2d Vertice = V[P2];
                                    V2.Add(Vertice);
                                }
                                // Reversing V2 pairs each vertex with the one opposite it. For
                                // (0,0),(10,0),(10,2),(0,2), V1 is (0,0),(10,0) and V2 becomes
                                // (0,2),(10,2). The midpoints are (0,1) and (10,1).
                                V2.Reverse(); //Girando V2 par ficar igual a V1
                                List<Point2d> new_point = new List<Point2d>();//LINHA4
                                for (int j = 0; j < nroCordenadas; j++) //Faz a media de todas as cordenadas de V1 com V2
                                {
                                    double x = (V1[j].X + V2[j].X) / 2;
                                    double y = (V1[j].Y + V2[j].Y) / 2;
                                    new_point.Add(new Point2d(x, y));

                                }
                                if (new_point.Count > 1)
                                {
                                    // Chaining uses a 1-unit tolerance. If the new start is near
                                    // the chain end, the points are appended. If the new end is
                                    // near it, they are reversed first and then appended.
                                    // Otherwise the current chain is drawn and a new one begins.
                                    // The near-duplicate junction point is kept in the chain.
                                    if (pC.Count > 0)
                                    {
                                        Point2d pt2 = pC[pC.Count - 1];
                                        Point2d pt3 = new_point[0];
                                        Point2d pt4 = new_point[new_point.Count - 1];
                                        double t1 = Math.Sqrt(Math.Pow(pt3.X - pt2.X, 2) + Math.Pow(pt3.Y - pt2.Y, 2));
                                        double t2 = Math.Sqrt(Math.Pow(pt4.X - pt2.X, 2) + Math.Pow(pt4.Y - pt2.Y, 2));
                                        if (t1 < 1)
                                        {
                                            pC.AddRange(new_point.ToArray());
                                        }
                                        else if (t2 < 1)
                                        {
                                            new_point.Reverse();
                                            pC.AddRange(new_point.ToArray());
                                        }
                                        else
                                        {
                                            CriaPlineLayer(pC, "AXS COVERAGES", false, LineWeight.LineWeight000);
                                            pC.Clear();
                                            pC.AddRange(new_point.ToArray());
                                        }
                                    }
                                    else
                                    {
                                        pC.AddRange(new_point.ToArray());
                                    }
                                }
                            }
                            catch
                            {
                                ed.WriteMessage("Erro!");
                            }

                        }
                    }
                    // Draws the last open chain, which no later centreline flushed.
                    if (pC.Count > 1)
                    {
                        CriaPlineLayer(pC, "AXS COVERAGES", false, LineWeight.LineWeight000);
                    }
                    tr.Commit();
                }
                crs.Close();
                // On Yes, the LISP expression (junta_eixos_cvg) is queued to the command line
                // without echo. It runs after this command returns and the progress form has
                // closed.
                if (MessageBox.Show("Deseja unir os segmentos como polilinhas?", "Unir?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(junta_eixos_cvg) ", false, true, false);
                }
            }
        }

        /// <summary>
        /// Merges the entity joinId into the entity srcId, then erases the one at joinId. Both ids
        /// must belong to the active document's database. Both are opened for read first and
        /// upgraded to write only when changed.
        /// </summary>
        public static void JuntaPolylines(ObjectId srcId, ObjectId joinId)
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Autodesk.AutoCAD.DatabaseServices.Database db = acDoc.Database;
            try
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    //Open both polylines for read at first
                    Entity src = tr.GetObject(srcId, OpenMode.ForRead) as Entity;
                    Entity join = tr.GetObject(joinId, OpenMode.ForRead) as Entity;

                    //Upgrade the source polyline for write and join the second polyline to it
                    src.UpgradeOpen();
                    src.JoinEntity(join);

                    //Open the join polyline for write and erase it
                    join.UpgradeOpen();
                    join.Erase();

                    tr.Commit();
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, such as a null cast or a join the entities reject, lands here. The
                // transaction is then disposed without commit, so neither entity is changed.
                ed.WriteMessage(ex.Message);
            }
        }
    }
}
