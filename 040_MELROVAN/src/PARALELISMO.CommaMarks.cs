/*
 * Places comma marks on a Civil 3D TIN surface. For each picked or selected centre, it sweeps a
 * circle of radius C and finds the directions where the ground falls at the target percent slope
 * S. The first two such zones become the two arms of the mark. pt_por_pt drives the run and calls
 * calcula_virgula for each centre, which calls DesenhaVirgula to draw a three-vertex sketch
 * polyline and append one entry to ltransfer.txt in the data folder. The file is opened as a Lisp
 * (setq LVIRGS (list ...)) form before any centre and closed with "))" after all of them, so
 * entries must be written in between. The sketches, collected in the shared ESBOCOS_VIRGULAS list,
 * are erased at the end, and geometria_virgula is queued to run on the result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;

using AGK_Translation_Loader;


namespace MELROVAN
{
    public partial class PARALELISMO : System.Windows.Forms.Form
    {



        /// <summary>
        /// R, B, C and A are published as the Lisp variables RAIO, BASE, CMPT and LGCA. C is also
        /// the sweep radius and S the target percent slope handed to calcula_virgula. Both input
        /// paths, repeated picks or a selection set of POINT entities, produce the same file layout
        /// and the same cleanup.
        /// </summary>
        public static void pt_por_pt(double R, double B, double A, double C, double S, double DV)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database db = acDoc.Database;

            // These symbols are set before any prompt, so they are in place even when the user
            // processes no point at all.
            acDoc.SetLispSymbol("RAIO", R);
            acDoc.SetLispSymbol("BASE", B);
            acDoc.SetLispSymbol("CMPT", C);
            acDoc.SetLispSymbol("LGCA", A);


            acDoc.SetLispSymbol("PARALADO", "0");


            System.IO.StreamWriter file1 = new System.IO.StreamWriter("c:\\teltano\\agrocad\\data" + "\\ltransfer.txt");
            file1.WriteLine("(setq LVIRGS nil)");
            file1.Close();
            // This writer is opened without append and replaces the file again, so the file starts
            // with just the opening of the setq list form that each DesenhaVirgula call appends
            // to.
            System.IO.StreamWriter file2 = new System.IO.StreamWriter("c:\\teltano\\agrocad\\data" + "\\ltransfer.txt");
            file2.WriteLine("(setq LVIRGS (list ");
            file2.Close();

            // solicitando a selecao de pontos 
            PromptPointOptions opt = new PromptPointOptions("\nIndique o ponto de inserção ou [Enter] para selecionar pontos: ");
            // AllowNone lets a bare Enter return PromptStatus.None, which leads to the
            // POINT-entity branch below; each picked point returns OK.
            opt.AllowNone = true;
            opt.AllowArbitraryInput = true;
            PromptPointResult ptRes = ed.GetPoint(opt);

            // Starts a fresh list for this run; DesenhaVirgula adds each sketch polyline id to it,
            // and both branches erase those ids afterwards.
            ESBOCOS_VIRGULAS = new List<ObjectId>();

            if (ptRes.Status == PromptStatus.OK)
            {
                // Prompting repeats until the user presses Enter or cancels; each accepted point
                // runs the full circular sweep in calcula_virgula, inside that method's own
                // transaction.
                while (ptRes.Status == PromptStatus.OK)
                {
                    Point3d p = ptRes.Value;

                    calcula_virgula(C, S, p);
                    ptRes = ed.GetPoint(opt);
                }
                // Append mode adds the closing parentheses after all entries, completing the (setq
                // LVIRGS (list ...)) form.
                System.IO.StreamWriter file = new System.IO.StreamWriter("c:\\teltano\\agrocad\\data" + "\\ltransfer.txt", true);
                file.WriteLine("))" + " ");
                file.Close();

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    try
                    {

                        // Erases the sketch polylines drawn for each mark so they do not remain in
                        // the drawing; an id that does not open as a Polyline is left alone.
                        foreach (ObjectId id in ESBOCOS_VIRGULAS)
                        {
                            Polyline acPoly = tr.GetObject(id, OpenMode.ForWrite) as Polyline;
                            Autodesk.AutoCAD.DatabaseServices.Entity ent = (Autodesk.AutoCAD.DatabaseServices.Entity)tr.GetObject(id, OpenMode.ForWrite);
                            if ((acPoly != null))
                            {
                                acPoly.Erase();
                            }
                        }
                        tr.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception e)
                    {
                        tr.Abort();
                    }
                }

            }
            else
            {
                // The DxfCode.Start filter limits the selection to POINT entities, whose positions
                // become the centres.
                TypedValue[] TvPTS = new TypedValue[1]; //Use this variable for aets of points

                TvPTS.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 0);
                SelectionFilter filter = new SelectionFilter(TvPTS);

                acSSPrompt = ed.GetSelection(filter);

                if (acSSPrompt.Status == PromptStatus.OK)
                {
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // Rewrites the file from the start with the same opening the earlier
                            // writer left, so the list opening appears only once.
                            System.IO.StreamWriter file1c = new System.IO.StreamWriter("c:\\teltano\\agrocad\\data" + "\\ltransfer.txt");
                            file1c.WriteLine("(setq LVIRGS (list ");
                            file1c.Close();



                            SelectionSet setOfObjects = acSSPrompt.Value;

                            // Selected entries that do not open as DBPoint are skipped and produce
                            // no mark.
                            for (int i = 0; i < setOfObjects.Count; i++)
                            {
                                ObjectId Pid = setOfObjects.GetObjectIds()[i];
                                DBPoint esb = tr.GetObject(Pid, OpenMode.ForRead) as DBPoint;

                                if (esb != null)
                                {

                                    Point3d p = esb.Position;
                                    calcula_virgula(C, S, p);

                                }
                            }


                            System.IO.StreamWriter file1d = new System.IO.StreamWriter("c:\\teltano\\agrocad\\data" + "\\ltransfer.txt", true);
                            file1d.WriteLine("))" + " ");
                            file1d.Close();




                            // Opens a nested transaction inside tr. If tr_in aborts, the erases
                            // are lost. The outer tr is committed afterwards, which keeps them.
                            using (Transaction tr_in = db.TransactionManager.StartTransaction())
                            {
                                try
                                {
                                    foreach (ObjectId id in ESBOCOS_VIRGULAS)
                                    {
                                        Polyline acPoly = tr_in.GetObject(id, OpenMode.ForWrite) as Polyline;
                                        Autodesk.AutoCAD.DatabaseServices.Entity ent = (Autodesk.AutoCAD.DatabaseServices.Entity)tr_in.GetObject(id, OpenMode.ForWrite);
                                        if ((acPoly != null))
                                        {
                                            acPoly.Erase();
                                        }
                                    }
                                    tr_in.Commit();
                                }
                                catch (Autodesk.AutoCAD.Runtime.Exception e)
                                {
                                    tr_in.Abort();
                                }
                            }
                            // Committing the outer transaction keeps the erases made in the nested
                            // one.
                            tr.Commit();
                        }
                        catch
                        { }
                    }
                }


            }
            System.Windows.Forms.Cursor.Current =
              System.Windows.Forms.Cursors.WaitCursor;
            // SendStringToExecute queues the Lisp call to run after this code returns, so
            // geometria_virgula sees the finished file and symbols; the cursor changes around it
            // therefore cover only the queueing.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(geometria_virgula) ", false, true, false);

            System.Windows.Forms.Cursor.Current =
              System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// distance is the sweep radius, pSloRes the target slope in percent and pPtRes the centre,
        /// of which only X and Y are used. The first surface of the Civil document is read; if
        /// there is none, or anything else throws, the outer catch swallows it and nothing is
        /// drawn.
        /// </summary>
        public static void calcula_virgula(double distance, double pSloRes, Point3d pPtRes)
        {

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            CivilDocument civDoc = CivilApplication.ActiveDocument;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database db2 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            Point2d ptRes2 = new Point2d(pPtRes.X, pPtRes.Y);

            using (Transaction tr = db2.TransactionManager.StartTransaction())
            {
                try
                {
                    ObjectId SurfId = civDoc.GetSurfaceIds()[0];
                    TinSurface tinSurface = tr.GetObject(SurfId, OpenMode.ForRead) as TinSurface;

                    List<Point2d> listPT = new List<Point2d>();
                    List<Point2d> listOKzone = new List<Point2d>();
                    double CutElev = 0;
                    try
                    {
                        // A failed lookup leaves CutElev at 0, which the test below treats as
                        // off-surface, so no zone is found for that centre.
                        CutElev = tinSurface.FindElevationAtXY(pPtRes.X, pPtRes.Y);
                    }
                    catch
                    { }
                    // Sweeps the full circle in 0.1 degree steps, which is about 3600 surface
                    // lookups per point, from the first direction off the target grade (inicio),
                    // so a zone across 0 degrees is taken whole. The step is added as a
                    // floating-point value, so the last angle may land slightly before or after.
                    double inicio = 360;
                    for (double ang = 0; ang < inicio + 360; ang = ang + 0.1)
                    {
                        try
                        {
                            // For example, an angle of 90 gives rad = π/2, so P1 lies distance
                            // units in the +Y direction from the centre.
                            double rad = ang / 180 * Math.PI;
                            Point2d P1 = new Point2d(ptRes2.X + distance * Math.Cos(rad), ptRes2.Y + distance * Math.Sin(rad));


            // verifica se ponto eh valido (dentro da superficie)
                            double PTele = 0;
                            try
                            {
                                // A point off the surface throws and keeps PTele at 0, so a true
                                // elevation of exactly 0 is treated the same way.
                                PTele = tinSurface.FindElevationAtXY(P1.X, P1.Y);
                            }
                            catch
                            { }

                            if (CutElev != 0 && PTele != 0)
                            {
                // calcula e guarda no vetor de pontos 
                                double edcalc = (CutElev - PTele) / distance * 100;
                                // edcalc is the percent drop from the centre to P1: with distance
                                // 20, CutElev 100 and PTele 99.6 it is 0.4 / 20 * 100 = 2. The
                                // band is ±1% of the target, so S = 2 accepts 1.98 to 2.02. For a
                                // negative S the lower bound exceeds the upper, and no direction
                                // passes.
                                if (edcalc <= pSloRes * 1.01 && edcalc >= pSloRes * 0.99)
                                {
                                    // While inicio is still 360, on-grade directions before the
                                    // first off-grade one are skipped; the sweep reaches them
                                    // again past 360, in its last stretch.
                                    if (ang > inicio) listPT.Add(P1);
                                }
                                else
                                {
                                    // The first off-grade angle fixes inicio, which also moves the
                                    // loop bound to inicio + 360, one full turn from that
                                    // direction.
                                    inicio = Math.Min(inicio, ang);
                                    // A zone ends at the first off-grade direction after on-grade
                                    // ones, and its middle point is kept; for example, 5 points
                                    // give index 2, and 4 points also give index 2.
                                    if (listPT.Count > 0)
                                    {
                    // detectou fim de uma zona de cumprimento possivel (guarda o valor do meio da zona na lista de pontos OK)
                                        listOKzone.Add(listPT[listPT.Count / 2]);
                                        listPT.Clear();
                                    }
                                }
                            }

                        }
                        catch
                        { }
                    }
                    // Flushes a zone still open when the sweep ends. If every direction was on
                    // grade, inicio stays 360 and the whole second turn forms this single zone.
                    if (listPT.Count > 0)
                    {
                        listOKzone.Add(listPT[listPT.Count / 2]);
                        listPT.Clear();
                    }
                    // desenha a virgula no meio da zona disponivel
                    if (listOKzone.Count > 1)
                    {
                        // A mark needs two or more zones. DesenhaVirgula uses only the first two
                        // in sweep order, and any others are dropped.
                        DesenhaVirgula(listOKzone, ptRes2);
                    }
                    else
                    {
                        // With fewer than two zones, the translated message is shown and this
                        // centre adds no file entry.
                        ed.WriteMessage(I18n.TXT("@f1_string22"));
                    }
                }
                catch
                { }

                // Commit runs even after a swallowed error; this transaction only reads the
                // surface.
                tr.Commit();


            }
        }

        /// <summary>
        /// PTS holds at least two zone midpoints and PC is the centre, so the arms are PC to PTS[0]
        /// and PC to PTS[1]. The surface is sampled only to decide which arm end is written first.
        /// </summary>
        public static void DesenhaVirgula(List<Point2d> PTS, Point2d PC)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            CivilDocument civDoc = CivilApplication.ActiveDocument;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database db2 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;


            // Pontos da virgula
            Point2d P1 = PTS[0];
            Point2d P2 = PTS[1];

            // ponto medio de cada trecho da virgula
            Point2d PM1 = new Point2d((PC.X + P1.X) / 2, (PC.Y + P1.Y) / 2);
            Point2d PM2 = new Point2d((PC.X + P2.X) / 2, (PC.Y + P2.Y) / 2);

            // angulo 
            double ang = PC.GetVectorTo(P1).Angle;
            double ang2 = PC.GetVectorTo(P2).Angle;

            // PolarPoints is given the first arm's midpoint, a direction 90° to either side of
            // that arm, and 0.25, so that ground can be sampled on both sides of it.
            Point2d PPF = PolarPoints(PM1, ang + (Math.PI / 2), 0.25);
            Point2d PTF = PolarPoints(PM1, ang - (Math.PI / 2), 0.25);
            Point2d PPF2 = PolarPoints(PM2, ang2 + (Math.PI / 2), 0.25);
            Point2d PTF2 = PolarPoints(PM2, ang2 - (Math.PI / 2), 0.25);


            double CutElev = 0;
            double FillElev = 0;

            using (Transaction tr = db2.TransactionManager.StartTransaction())
            {
                try
                {
                    ObjectId SurfId = civDoc.GetSurfaceIds()[0];
                    TinSurface tinSurface = tr.GetObject(SurfId, OpenMode.ForRead) as TinSurface;

                    List<Point2d> listPT = new List<Point2d>();
                    List<Point2d> listOKzone = new List<Point2d>();

                    try
                    {
                        // A failed lookup leaves that elevation at 0, which then decides the
                        // comparison below.
                        CutElev = tinSurface.FindElevationAtXY(PPF.X, PPF.Y);
                        FillElev = tinSurface.FindElevationAtXY(PTF.X, PTF.Y);
                    }
                    catch
                    { }

                }
                catch
                { }

            }


            // Desenha uma linha na virgula
            Form1.angincpts(P1, PC, P2);
            Form1.angccw(P1, P2, PC);


            // Vertex order P1, PC, P2 draws the mark as two arms meeting at the centre.
            Point2dCollection p2ds = new Point2dCollection();
            p2ds.Add(P1);
            p2ds.Add(PC);
            p2ds.Add(P2);

            //desenha o esboco
            ObjectId PlineId = CriaPlineLayer(p2ds, "0", false, 0);
            // Recording the id lets pt_por_pt erase this sketch once all centres are processed.
            if (PlineId != ObjectId.Null)
            {
                ESBOCOS_VIRGULAS.Add(PlineId);
            }


            Point2d P2d1 = P1;
            Point2d P2d2 = P2;

            // When the ground sampled at PTF is lower than at PPF, the ends are swapped, so their
            // order in DADOSVIRGULA and in the file encodes the cross-slope of the first arm.
            if (FillElev < CutElev)
            {
                P2d1 = P2;
                P2d2 = P1;

            }
            Document doc2 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            TypedValue[] xx = new TypedValue[4];
            xx.SetValue(new TypedValue((int)LispDataType.ListBegin), 0);
            xx.SetValue(new TypedValue((int)LispDataType.Point2d, P2d1), 1);
            xx.SetValue(new TypedValue((int)LispDataType.Point2d, P2d2), 2);
            xx.SetValue(new TypedValue((int)LispDataType.ListEnd), 3);
            // DADOSVIRGULA is overwritten on every call, so after a run it holds only the last
            // mark's two ends, while the file keeps all of them.
            doc2.SetLispSymbol("DADOSVIRGULA", xx);

            // For example, PC (10,20), P2d1 (12.5,20) and P2d2 (10,22) append the line (list (list
            // 10 20)(list 12.5 20)(list 10 22)).
            System.IO.StreamWriter file = new System.IO.StreamWriter("c:\\teltano\\agrocad\\data" + "\\ltransfer.txt", true);
            // Each entry is (centre end1 end2) in Lisp list form. The numbers are formatted using
            // the invariant culture, so the decimal separator is always a point.
            System.Globalization.CultureInfo ic = System.Globalization.CultureInfo.InvariantCulture;
            file.WriteLine("(list (list " + PC.X.ToString(ic) + " " + PC.Y.ToString(ic) + ")" + "(list " + P2d1.X.ToString(ic) + " " + P2d1.Y.ToString(ic) + ")" + "(list " + P2d2.X.ToString(ic) + " " + P2d2.Y.ToString(ic) + "))");
            file.Close();
        }


        /// <summary>
        /// Produces the same polyline, symbol and file entry as DesenhaVirgula, but orders the ends
        /// from the values Form1.angincpts and Form1.angccw return instead of sampling the surface.
        /// Its polyline id is not added to ESBOCOS_VIRGULAS, so pt_por_pt's cleanup does not erase
        /// it.
        /// </summary>
        public static void DesenhaVirgula2(List<Point2d> PTS, Point2d PC, ObjectId SurfaceId)
        {


            Point2d P1 = PTS[0];
            Point2d P2 = PTS[1];
            double A_inc = Form1.angincpts(P1, PC, P2);
            double A_hor = Form1.angccw(P1, P2, PC);

            Point2dCollection p2ds = new Point2dCollection();
            p2ds.Add(P1);
            p2ds.Add(PC);
            p2ds.Add(P2);

            ObjectId PlineId = CriaPlineLayer(p2ds, "0", false, 0);


            Point2d P2d1 = P1;
            Point2d P2d2 = P2;
            // The ends are swapped when the two returned values differ by less than 0.1.
            if (Math.Abs(A_inc - A_hor) < 0.1)
            {
                P2d1 = P2;
                P2d2 = P1;

            }
            TypedValue[] xx = new TypedValue[4];
            xx.SetValue(new TypedValue((int)LispDataType.ListBegin), 0);
            xx.SetValue(new TypedValue((int)LispDataType.Point2d, P2d1), 1);
            xx.SetValue(new TypedValue((int)LispDataType.Point2d, P2d2), 2);
            xx.SetValue(new TypedValue((int)LispDataType.ListEnd), 3);
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SetLispSymbol("DADOSVIRGULA", xx);

            // Appends one entry in the same format as DesenhaVirgula, so this call must also fall
            // between the file's opening and closing writes.
            System.IO.StreamWriter file = new System.IO.StreamWriter("c:\\teltano\\agrocad\\data" + "\\ltransfer.txt", true);
            System.Globalization.CultureInfo ic = System.Globalization.CultureInfo.InvariantCulture;
            file.WriteLine("(list (list " + PC.X.ToString(ic) + " " + PC.Y.ToString(ic) + ")" + "(list " + P2d1.X.ToString(ic) + " " + P2d1.Y.ToString(ic) + ")" + "(list " + P2d2.X.ToString(ic) + " " + P2d2.Y.ToString(ic) + "))");
            file.Close();


        }


    }
}
