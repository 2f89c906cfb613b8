/*
 * Adds AutoCAD drawing commands and plane-geometry helpers to Form1. The slope commands bgd, vir2
 * and dira each read a distance, a target percentage and a centre point. They then sweep
 * directions around that point in 0.1 degree steps on the drawing's first Civil surface and keep
 * the directions whose elevation drop matches the target. bgd and dira draw lines from the centre,
 * while vir2 hands two results to DesenhaVirgula, which orders them with angincpts and angccw and
 * stores them in a LISP variable. The other commands echo a pick point, draw a line-and-arc
 * polyline, hook a quit alert and open the form after a typed check. No fields hold state, so
 * commands share only the drawing and that LISP symbol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

namespace MELROVAN
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reports where a single pick landed. PrepareOptionalDetails asks the editor to record
        /// pick details, and SinglePickInSpace ends the prompt after one pick.
        /// </summary>
        [CommandMethod("TestMe2")]
        public void test2()
        {
            Autodesk.AutoCAD.EditorInput.Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection avoids = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
            Autodesk.AutoCAD.EditorInput.PromptSelectionOptions prSelOpts = new Autodesk.AutoCAD.EditorInput.PromptSelectionOptions();
            prSelOpts.MessageForAdding = "Selecione a curva: ";
            prSelOpts.PrepareOptionalDetails = true;
            prSelOpts.SinglePickInSpace = true;
            Autodesk.AutoCAD.EditorInput.PromptSelectionResult res = ed.GetSelection(prSelOpts);
            if (res.Status != Autodesk.AutoCAD.EditorInput.PromptStatus.OK) return;
            foreach (Autodesk.AutoCAD.EditorInput.SelectedObject s in res.Value)
            {
                // Only picked objects carry a pick-point descriptor; objects gathered by a window
                // or fence are skipped, so the cast below gets the type it expects.
                if (s.SelectionMethod == Autodesk.AutoCAD.EditorInput.SelectionMethod.Pick)
                {
                    Autodesk.AutoCAD.EditorInput.PickPointDescriptor pt = (s as Autodesk.AutoCAD.EditorInput.PickPointSelectedObject).PickPoint;
                    ed.WriteMessage(pt.PointOnLine.ToString());
                }
            }
        }
        /// <summary>
        /// Draws a polyline through three picked points whose second segment is an arc leaving the
        /// middle point tangent to the first segment.
        /// </summary>
        [CommandMethod("Testo")]
        public void Testo()
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            // Get the first, second and the third point
            PromptPointOptions ppo =
              new PromptPointOptions("\nFirst point: ");
            PromptPointResult ppr = ed.GetPoint(ppo);
            if (ppr.Status != PromptStatus.OK)
                return;
            Point3d first = ppr.Value;

            ppo.Message = "\nSecond point: ";
            // With UseBasePoint set, the editor draws a rubber-band line from the previous point
            // while the next one is picked. The third prompt reuses the flag and only moves the
            // base.
            ppo.BasePoint = first;
            ppo.UseBasePoint = true;
            ppr = ed.GetPoint(ppo);
            if (ppr.Status != PromptStatus.OK)
                return;
            Point3d second = ppr.Value;

            ppo.Message = "\nThird point: ";
            ppo.BasePoint = second;
            ppr = ed.GetPoint(ppo);
            if (ppr.Status != PromptStatus.OK)
                return;
            Point3d third = ppr.Value;

            // Plane at the origin with the Z axis as normal
            Plane plane =
              new Plane(
                Point3d.Origin,
                Vector3d.ZAxis
              );
            // Convert points to 2D 

            Point2d i2d = first.Convert2d(plane);
            // Projecting onto the XY plane through the origin drops each Z. GetPoint returns
            // current-UCS coordinates, so these are UCS X and Y values, and the later TransformBy
            // carries the finished polyline into world space.
            Point2d j2d = second.Convert2d(plane);
            Point2d k2d = third.Convert2d(plane);

            // Determine direction angle
            double ang =
              i2d.GetVectorTo(j2d).Angle;

            // Determine bulge of second segment
            double bulge =
              Math.Tan(
                (j2d.GetVectorTo(k2d).Angle - ang)
                  / 2
              );

            // Appends to the current space, model or the active layout, rather than always to
            // model space.
            using (Transaction tr =
                db.TransactionManager.StartTransaction())
            {
                BlockTableRecord btr =
                    (BlockTableRecord)tr.GetObject(
                    db.CurrentSpaceId,
                    OpenMode.ForWrite
                  );
                using (Polyline pl = new Polyline())
                {
                    // Add the vertices to the Polyline
                    // Remember: we're working in 2D already
                    pl.AddVertexAt(0, i2d, 0.0, 0.0, 0.0);
                    // The bulge sits on vertex 1, so it shapes the segment from j2d to k2d. A
                    // bulge of tan(d/2), where d is the chord direction minus the incoming
                    // direction, gives an arc with an included angle of 2d that is tangent to the
                    // first segment. For example, incoming 0 and chord 90 degrees give tan(45°) =
                    // 1, a half circle. d is not reduced to ±pi, but tan repeats every pi, so
                    // incoming 350 and chord 10 degrees still give tan(10°), the same as a 20
                    // degree turn.
                    pl.AddVertexAt(1, j2d, bulge, 0.0, 0.0);
                    pl.AddVertexAt(2, k2d, 0.0, 0.0, 0.0);
                    // Transform from the original coord system...
                    pl.TransformBy(
                        ed.CurrentUserCoordinateSystem
                    );
                    btr.AppendEntity(pl);
                    tr.AddNewlyCreatedDBObject(pl, true);
                }
                // Without Commit the transaction aborts when disposed, and the new polyline is not
                // kept.
                tr.Commit();
            }
        }
        /// <summary>
        /// Returns the turn direction of p1→p2→p3 from a cross product written with the opposite
        /// sign to the usual one. A positive val is a clockwise turn (1) and a negative val is
        /// counterclockwise (2). For (0,0),(1,0),(1,1), val = 0·0 − 1·1 = −1, a left turn, so 2.
        /// Zero is tested exactly, so nearly collinear points still get 1 or 2.
        /// </summary>
        public static int orientation(Point2d p1, Point2d p2, Point2d p3)
        {
            double val = (p2.Y - p1.Y) * (p3.X - p2.X) - (p2.X - p1.X) * (p3.Y - p2.Y);

            if (val == 0) return 0; // collinear 
            return (val > 0) ? 1 : 2; // clock or counterclock wise 
        }
        /// <summary>
        /// Measures the angle at C, the middle argument, between directions C→A and C→B as the
        /// absolute difference of two Atan2 angles, so the result lies in [0, 2pi]. With A at 170
        /// degrees and B at −170 degrees from C, it gives 340 degrees in radians, about 5.93, not
        /// 20 degrees.
        /// </summary>
        public static double angincpts(Point2d A, Point2d C, Point2d B)
        {
            double ang = Math.Abs(angpts(C, A) - angpts(C, B));
            // angpts gives radians, so the difference (at most 2 pi) is always the smaller and is
            // returned unfolded; DesenhaVirgula's point order rests on that.
            return Math.Min(ang, Math.Abs(180 - ang));
        }
        /// <summary>
        /// Direction of p1→p2 measured counterclockwise from +X, in the range (−pi, pi]; two equal
        /// points give 0.
        /// </summary>
        public static double angpts(Point2d p1, Point2d p2)
        {
            double deltaX = p2.X - p1.X;
            double deltaY = p2.Y - p1.Y;

            // Calculate the angle in radians
            return Math.Atan2(deltaY, deltaX);
        }
        /// <summary>
        /// Unsigned angle at vertex c, in [0, pi]; c2 is the side opposite c. For p0 (1,0), p1
        /// (0,1) and c (0,0): a = 1, b = 1, c2 = √2, so (1 + 1 − 2) / 2 = 0 and Acos gives pi/2. If
        /// p0 or p1 coincides with c, the divisor is zero and the result is NaN.
        /// </summary>
        public static double find_angle(Point2d p0, Point2d p1, Point2d c)
        {
            //computing the sides length--
            // side 'a' between vertex c and p0
            double a = Math.Sqrt(Math.Pow(c.X - p0.X, 2) + Math.Pow(c.Y - p0.Y, 2));
            // side 'b' between vertex c and p1
            double b = Math.Sqrt(Math.Pow(c.X - p1.X, 2) + Math.Pow(c.Y - p1.Y, 2));
            // side 'c' between vertex p0 and p1
            double c2 = Math.Sqrt(Math.Pow(p1.X - p0.X, 2) + Math.Pow(p1.Y - p0.Y, 2));

            // computing the value of angle at vertex c using the Law Of Cosines formula we get:
            return Math.Acos(((b * b) + (a * a) - (c2 * c2)) / (2 * b * a));
        }
        /// <summary>
        /// Treats 2·RMIN as a hypotenuse and ELIN/2 + RMIN as one leg, and returns the other leg.
        /// RMIN 5 and ELIN 4 give 100 − 49 = 51, about 7.14. With non-negative inputs, the clamp to
        /// 0 applies exactly when ELIN ≥ 2·RMIN; for example, ELIN 12 and RMIN 5 give 100 − 121
        /// &lt; 0, so 0.
        /// </summary>
        public static double c_htri(double ELIN, double RMIN)
        {
            double rst = Math.Pow((RMIN * 2), 2) - Math.Pow((ELIN / 2 + RMIN), 2);
            double htri = 0;
            if (rst <= 0)
            {
                htri = 0;
            }
            else
            {
                htri = Math.Sqrt(rst);
            }
            return htri;
        }
        [CommandMethod("AGKDNETLOADLANG")]
        public static void CARREGA()
        {
            Program.Load();
        }
        /// <summary>
        /// Repeatedly takes a centre point and draws one line from it for each separate band of
        /// directions in which the surface drops by the requested percentage over the given
        /// distance. The line ends at the middle of its band. Distance and slope are asked once;
        /// points are asked until the user cancels.
        /// </summary>
        [CommandMethod("bgd")]
        public static void bgd()
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.Civil.ApplicationServices.CivilDocument civDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            Database dbc = acDoc.Database;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            // AllowNegative and AllowZero both false leave raio positive, which the slope division
            // below requires; GetDistance also accepts two picked points.
            PromptDistanceOptions pd = new PromptDistanceOptions(AGK_Translation_Loader.I18n.TXT("@f1_string19"));
            pd.AllowNegative = false;
            pd.AllowNone = false;
            pd.AllowZero = false;
            pd.AllowArbitraryInput = true;
            PromptDoubleResult pdr = acDoc.Editor.GetDistance(pd);
            double raio = pdr.Value;
            if (pdr.Status == PromptStatus.Cancel)
                return;
            // The slope target is read through a distance prompt, so it may be typed or measured.
            // It is a percentage compared with decl1 below.
            PromptDistanceOptions pd2 = new PromptDistanceOptions(AGK_Translation_Loader.I18n.TXT("@f1_string20"));
            pd2.AllowZero = true;
            pd2.AllowArbitraryInput = true;
            PromptDoubleResult pdr2 = acDoc.Editor.GetDistance(pd2);
            if (pdr2.Status == PromptStatus.Cancel)
                return;
            PromptPointResult ppr;
            PromptPointOptions ppo =
              new PromptPointOptions("");
            // AllowNone lets Enter answer the prompt. The loop stops only on Cancel, so an Enter
            // reply is processed like a picked point.
            ppo.AllowNone = true;
            ppo.Message = AGK_Translation_Loader.I18n.TXT("@f1_string21");
            ppr = acDoc.Editor.GetPoint(ppo);
            if (ppr.Status == PromptStatus.Cancel)
                return;

            do
            {
                // Only X and Y are kept; the picked Z is ignored and surface elevations are used
                // instead.
                Point2d pc = new Point2d(ppr.Value.X, ppr.Value.Y);

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // Always uses the first surface the drawing lists. If there is none, it is
                        // not a TIN surface, or the centre lies off it, the exception that follows
                        // is caught by the outer catch: nothing is drawn for that point and no
                        // message appears.
                        ObjectId TinID = civDoc.GetSurfaceIds()[0];
                        Autodesk.Civil.DatabaseServices.TinSurface TINsurface = (tr.GetObject(TinID, OpenMode.ForRead)) as Autodesk.Civil.DatabaseServices.TinSurface;

                        List<Point2d> pontosPossiveis = new List<Point2d>();
                        List<Point2d> pontosRetorno = new List<Point2d>();
                        double el0 = TINsurface.FindElevationAtXY(ppr.Value.X, ppr.Value.Y);
                        // Sweeps the full circle in 0.1 degree steps, about 3600 samples, from the
                        // first direction off the slope (inicio), so a run across 0 degrees is one.
                        // The angle builds up by repeated addition, so the last sample may fall just
                        // short of or just past the end.
                        double inicio = 360;
                        for (double ang = 0; ang < inicio + 360; ang += 0.1)
                        {
                            try
                            {
                                // Angles run counterclockwise from +X, and each sample lies on the
                                // circle of radius raio around pc.
                                double angrd = ang / 180 * Math.PI;
                                Point2d pt = new Point2d(pc.X + raio * Math.Cos(angrd), pc.Y + raio * Math.Sin(angrd));
                                // Samples off the surface throw and are dropped by the inner
                                // catch. They neither join nor close a run, so one run can bridge
                                // a gap in the surface.
                                double el1 = TINsurface.FindElevationAtXY(pt.X, pt.Y);
                                // Percentage drop from the centre to the sample: el0 100, el1 99.5
                                // and raio 10 give 5. Uphill samples give negative values.
                                double decl1 = (el0 - el1) / raio * 100;

                                // Matches when decl1 is within 1% of the target, so a target of 5
                                // accepts 4.95 to 5.05. A target of 0 accepts only exactly 0.
                                if (decl1 <= pdr2.Value * 1.01 && decl1 >= pdr2.Value * 0.99)
                                { if (ang > inicio) pontosPossiveis.Add(pt); }
                                else
                                {
                                    // Consecutive matching angles form one run, and the run
                                    // becomes its middle sample, so a wide band of suitable
                                    // directions yields a single line. A run is closed by a
                                    // non-matching sample, or by the end of the sweep (below).
                                    inicio = Math.Min(inicio, ang);
                                    if (pontosPossiveis.Count > 0)
                                    {
                                        // Count / 2 takes the upper middle sample for even counts,
                                        // so 4 samples give index 2.
                                        pontosRetorno.Add(pontosPossiveis[pontosPossiveis.Count / 2]);
                                        pontosPossiveis.Clear();
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                            }
                        }
                        // If every sample matched, inicio stays 360, and the samples from just
                        // past 360 up to 720 form a single run and a single line.
                        if (pontosPossiveis.Count > 0)
                            pontosRetorno.Add(pontosPossiveis[pontosPossiveis.Count / 2]);
                        if (pontosRetorno.Count > 0)
                        {
                            foreach (Point2d PTS in pontosRetorno)
                            {
                                BlockTable TabBlocos = tr.GetObject(dbc.BlockTableId, OpenMode.ForRead) as BlockTable;
                                // Lines always go to model space, whatever space is current.
                                BlockTableRecord rsBloco = tr.GetObject(TabBlocos[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                                using (Polyline acPoly = new Polyline())
                                {
                                    // A two-vertex polyline at elevation 0 from the centre to the
                                    // run's middle sample, so its length is raio.
                                    acPoly.AddVertexAt(0, pc, 0.0, 0.0, 0.0);
                                    acPoly.AddVertexAt(1, PTS, 0.0, 0.0, 0.0);
                                    rsBloco.AppendEntity(acPoly);
                                    tr.AddNewlyCreatedDBObject(acPoly, true);
                                }
                            }
                        }
                        else
                        {
                            ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@f1_string22"));
                        }
                    }
                    catch { }
                    // Commit also runs after a caught exception, so lines added before the failure
                    // are kept.
                    tr.Commit();
                }
                // The same options, including AllowNone, are reused for every later point.
                ppr = acDoc.Editor.GetPoint(ppo);
            } while (ppr.Status != PromptStatus.Cancel);
        }
        /// <summary>
        /// Runs the bgd sweep once, for one point, and draws nothing. It needs at least two runs
        /// and passes them to DesenhaVirgula, which sets a LISP variable from the first two.
        /// </summary>
        [CommandMethod("vir2")]
        public static void virgula()
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.Civil.ApplicationServices.CivilDocument civDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            Database dbc = acDoc.Database;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            PromptDistanceOptions pd = new PromptDistanceOptions(AGK_Translation_Loader.I18n.TXT("@f1_string19"));
            pd.AllowNegative = false;
            pd.AllowNone = false;
            pd.AllowZero = false;
            pd.AllowArbitraryInput = true;
            PromptDoubleResult pdr = acDoc.Editor.GetDistance(pd);
            double raio = pdr.Value;
            if (pdr.Status == PromptStatus.Cancel)
                return;
            PromptDistanceOptions pd2 = new PromptDistanceOptions(AGK_Translation_Loader.I18n.TXT("@f1_string20"));
            pd2.AllowZero = true;
            pd2.AllowArbitraryInput = true;
            PromptDoubleResult pdr2 = acDoc.Editor.GetDistance(pd2);
            if (pdr2.Status == PromptStatus.Cancel)
                return;
            PromptPointResult ppr;
            PromptPointOptions ppo =
              new PromptPointOptions("");
            ppo.AllowNone = true;
            ppo.Message = AGK_Translation_Loader.I18n.TXT("@f1_string21");
            ppr = acDoc.Editor.GetPoint(ppo);
            if (ppr.Status == PromptStatus.Cancel)
                return;
            Point2d pc = new Point2d(ppr.Value.X, ppr.Value.Y);

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                try
                {
                    ObjectId TinID = civDoc.GetSurfaceIds()[0];
                    Autodesk.Civil.DatabaseServices.TinSurface TINsurface = (tr.GetObject(TinID, OpenMode.ForRead)) as Autodesk.Civil.DatabaseServices.TinSurface;

                    List<Point2d> pontosPossiveis = new List<Point2d>();
                    List<Point2d> pontosRetorno = new List<Point2d>();                    
                    double el0 = 0;
                    // A centre off the surface leaves el0 at 0, which the test below treats as
                    // missing. Every sample is then skipped and the not-found message follows.
                    try { el0 = TINsurface.FindElevationAtXY(ppr.Value.X, ppr.Value.Y); }
                    catch { }
                      
                    // As in bgd: one turn from the first direction off the slope.
                    double inicio = 360;
                    for (double ang = 0; ang < inicio + 360; ang += 0.1)
                    {
                        try
                        {
                            double angrd = ang / 180 * Math.PI;
                            Point2d pt = new Point2d(pc.X + raio * Math.Cos(angrd), pc.Y + raio * Math.Sin(angrd));
                            double el1 = 0;
                            try { el1 = TINsurface.FindElevationAtXY(pt.X, pt.Y); }
                            catch { }

                            // An elevation of exactly 0 counts as no data. Such samples neither
                            // match nor close a run, so ground that really lies at elevation 0 is
                            // skipped as well.
                            if (el0 != 0 && el1 != 0)
                            {
                                double decl1 = (el0 - el1) / raio * 100;

                                if (decl1 <= pdr2.Value * 1.01 && decl1 >= pdr2.Value * 0.99)
                                { if (ang > inicio) pontosPossiveis.Add(pt); }
                                else
                                {
                                    inicio = Math.Min(inicio, ang);
                                    if (pontosPossiveis.Count > 0)
                                    {
                                        pontosRetorno.Add(pontosPossiveis[pontosPossiveis.Count / 2]);
                                        pontosPossiveis.Clear();
                                    }
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                        }
                    }
                    if (pontosPossiveis.Count > 0)
                        pontosRetorno.Add(pontosPossiveis[pontosPossiveis.Count / 2]);

                    // Two runs are needed because DesenhaVirgula reads PTS[0] and PTS[1] and
                    // ignores the rest. A single run gets the same message as none.
                    if (pontosRetorno.Count > 1)
                    {
                        DesenhaVirgula(pontosRetorno, pc);
                    }
                    else
                    {
                        ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@f1_string22"));
                    }
                }
                catch { }
                // Nothing was added to the drawing, so the commit only ends the surface read.
                tr.Commit();
            }
        }
        /// <summary>
        /// Orders the first two points relative to PC and stores them as a two-point list in the
        /// LISP symbol DADOSVIRGULA; nothing is drawn.
        /// </summary>
        public static void DesenhaVirgula(List<Point2d> PTS, Point2d PC)
        {
            Point2d P1 = PTS[0];
            Point2d P2 = PTS[1];

            double ang1 = Form1.angincpts(P1, PC, P2);                     //você primeiro determina o ângulo do P1 entre P2 e PC
            double ang2 = Form1.angccw(P1, P2, PC);                        //Depois você verifica se o angulo de P1 é comparado ao P2 em sentido horário ou anti-horário usando o ponto C como centro
            Point2d ptComp = P1;
            Point2d ptRet = P2;
            // Let d be P1's direction minus P2's direction as seen from PC. ang1 is |d|, and ang2
            // is d reduced to [−pi, pi]. The two agree within 0.1 when d lies between 0 and pi,
            // meaning P1 is up to half a turn counterclockwise of P2 without crossing the −X axis,
            // and then the points swap. For PC (0,0), P1 (0,1), P2 (1,0): d = pi/2, both values
            // are pi/2, so ptComp = P2. With P1 and P2 exchanged, ang1 = pi/2 and ang2 = −pi/2, so
            // there is no swap.
            if (Math.Abs(ang1 - ang2) < 0.1) { ptComp = P2; ptRet = P1; }    //se o angulo de P1 é comparado ao P2 em sentido anti-horário, você segue com P1 sendo comparado, caso contrário, troca para P2.

            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            // LISP receives a list of two 2D points, ptComp first, and each call replaces the
            // symbol's earlier value.
            TypedValue[] args = new TypedValue[4];
            args.SetValue(new TypedValue((int)LispDataType.ListBegin), 0);        //Com a comparação em mãos, você monta uma lista com os dois pontos
            args.SetValue(new TypedValue((int)LispDataType.Point2d, ptComp), 1);  //O ponto ptComp sendo o ponto comparado
            args.SetValue(new TypedValue((int)LispDataType.Point2d, ptRet), 2);   //o ponto ptRet sendo o ponto que será usado como o direcionador do virgula na função do Lisp.
            args.SetValue(new TypedValue((int)LispDataType.ListEnd), 3);      
            doc.SetLispSymbol("DADOSVIRGULA", args);
        }
        /// <summary>
        /// Signed angle from direction C→B to direction C→A, positive counterclockwise. Each Atan2
        /// lies in (−pi, pi], so the raw difference is inside (−2pi, 2pi) and one 2pi correction
        /// brings it into [−pi, pi]. For example, 170° and −170° give 340°, corrected to −20°.
        /// </summary>
        public static double angccw(Point2d A, Point2d B, Point2d C)
        {
            // Calculate the angle between point A and C using the positive X-axis.
            double angleAC = Math.Atan2(A.Y - C.Y, A.X - C.X);

            // Calculate the angle between point B and C using the positive X-axis.
            double angleBC = Math.Atan2(B.Y - C.Y, B.X - C.X);

            // Calculate the angle between point A and B as viewed from point C.
            double angleABC = angleAC - angleBC;

            // Normalize the angle to the range [-pi, pi].
            if (angleABC > Math.PI)
            {
                angleABC -= 2 * Math.PI;
            }
            else if (angleABC < -Math.PI)
            {
                angleABC += 2 * Math.PI;
            }

            return angleABC;
        }
        /// <summary>
        /// Works like bgd, but tests the slope right at the centre in each direction and draws a
        /// line of length raio for every matching 0.1 degree step, not one per band. If no
        /// direction matches, it draws the direction whose slope came closest.
        /// </summary>
        [CommandMethod("dira")]
        public static void dira()
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.Civil.ApplicationServices.CivilDocument civDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            Database dbc = acDoc.Database;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            PromptDistanceOptions pd = new PromptDistanceOptions("\nMedida: ");
            pd.AllowNegative = false;
            pd.AllowNone = false;
            pd.AllowZero = false;
            pd.AllowArbitraryInput = true;
            PromptDoubleResult pdr = acDoc.Editor.GetDistance(pd);
            double raio = pdr.Value;
            if (pdr.Status == PromptStatus.Cancel)
                return;
            PromptDistanceOptions pd2 = new PromptDistanceOptions("\nDeclividade: ");
            pd2.AllowZero = true;
            pd2.AllowArbitraryInput = true;
            PromptDoubleResult pdr2 = acDoc.Editor.GetDistance(pd2);
            if (pdr2.Status == PromptStatus.Cancel)
                return;
            PromptPointResult ppr;
            PromptPointOptions ppo =
              new PromptPointOptions("");
            ppo.AllowNone = true;
            ppo.Message = "\nPosição: ";
            ppr = acDoc.Editor.GetPoint(ppo);
            if (ppr.Status == PromptStatus.Cancel)
                return;

            do
            {
                Point2d pc = new Point2d(ppr.Value.X, ppr.Value.Y);

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        ObjectId TinID = civDoc.GetSurfaceIds()[0];
                        Autodesk.Civil.DatabaseServices.TinSurface TINsurface = (tr.GetObject(TinID, OpenMode.ForRead)) as Autodesk.Civil.DatabaseServices.TinSurface;

                        List<Point2d> pontosPossiveis = new List<Point2d>();
                        List<Point2d> pontosPossiveis2 = new List<Point2d>();
                        List<Point2d> pontosRetorno = new List<Point2d>();
                        List<double> pontodel = new List<double>();
                        double el0 = TINsurface.FindElevationAtXY(ppr.Value.X, ppr.Value.Y);
                        // A plain 0 to 360 sweep without run grouping, so a 2 degree band of
                        // matches gives about 20 lines.
                        for (double ang = 0; ang < 360; ang += 0.1)
                        {
                            try
                            {
                                double angrd = ang / 180 * Math.PI;
                                // vg sits 0.001 drawing units from the centre, so decl1 is the
                                // local slope in that direction: a drop of 0.00005 gives 0.00005 /
                                // 0.001 × 100 = 5 percent. The drawn line still ends at pt, at
                                // distance raio.
                                Point2d vg = new Point2d(pc.X + 1 * 0.001 * Math.Cos(angrd), pc.Y + 1 * 0.001 * Math.Sin(angrd));
                                Point2d pt = new Point2d(pc.X + raio * Math.Cos(angrd), pc.Y + raio * Math.Sin(angrd));
                                double el1 = TINsurface.FindElevationAtXY(vg.X, vg.Y);
                                double decl1 = (el0 - el1) / 0.001 * 100;

                                if (decl1 <= pdr2.Value * 1.01 && decl1 >= pdr2.Value * 0.99)
                                { pontosPossiveis.Add(pt); }
                                else
                                {
                                    if(pontosPossiveis2.Count > 0)
                                    {
                                        // Keeps a new fallback sample only when its absolute
                                        // difference from the target is below that of the last one
                                        // kept, so pontosPossiveis2.Last() is the best fallback
                                        // found.
                                        if (Math.Abs(decl1 - pdr2.Value) < Math.Abs(pontodel.Last() - pdr2.Value))
                                        {
                                            pontosPossiveis2.Add(pt);
                                            pontodel.Add(decl1);
                                        }
                                    }
                                    else
                                    {
                                        pontosPossiveis2.Add(pt);
                                        pontodel.Add(decl1);
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                            }
                        }

                        // Falls back to the best non-matching direction. If every sample threw,
                        // the fallback list is empty and Last() throws, and the outer catch then
                        // ends this point with nothing drawn.
                        if(pontosPossiveis.Count == 0)
                        {
                            pontosPossiveis.Add(pontosPossiveis2.Last());
                        }

                        if (pontosPossiveis.Count > 0)
                        {
                            foreach (Point2d PTS in pontosPossiveis)
                            {
                                BlockTable TabBlocos = tr.GetObject(dbc.BlockTableId, OpenMode.ForRead) as BlockTable;
                                BlockTableRecord rsBloco = tr.GetObject(TabBlocos[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                                using (Polyline acPoly = new Polyline())
                                {
                                    acPoly.AddVertexAt(0, pc, 0.0, 0.0, 0.0);
                                    acPoly.AddVertexAt(1, PTS, 0, 0.0, 0.0);                                    

                                    rsBloco.AppendEntity(acPoly);
                                    tr.AddNewlyCreatedDBObject(acPoly, true);
                                }
                            }
                        }
                        else
                        {
                            ed.WriteMessage("\nImpossível criar bigode a partir deste ponto com a declividade especificada!");
                        }
                    }
                    catch { }
                    tr.Commit();
                }
                ppr = acDoc.Editor.GetPoint(ppo);
            } while (ppr.Status != PromptStatus.Cancel);
        }

        /// <summary>
        /// Each run of this command subscribes one more handler, so saindo's alert appears once per
        /// run when the application begins to quit. No handler is removed here.
        /// </summary>
        [CommandMethod("CriaEvento")]
        public void AddAppEvent()
        {
            Autodesk.AutoCAD.ApplicationServices.Core.Application.BeginQuit += new Autodesk.AutoCAD.ApplicationServices.BeginQuitEventHandler(saindo);
        }

        /// <summary>
        /// Only shows a modal alert and does nothing with the event arguments, so quitting goes on
        /// once the alert is closed.
        /// </summary>
        public void saindo(object sender, EventArgs e)
        {
            Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("Captura de evento de saída...");
        }

        /// <summary>
        /// Opens a new Form1 as a modal dialog only when the reply equals a fixed literal exactly,
        /// case included; any other reply ends the command silently. With AllowSpaces false, the
        /// space key ends the input like Enter.
        /// </summary>
        [CommandMethod("k732")]
        public void Melrovan()
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = 
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Autodesk.AutoCAD.EditorInput.PromptStringOptions pso = new Autodesk.AutoCAD.EditorInput.PromptStringOptions("\nAccess Nr: ");
            pso.AllowSpaces = false;
            Autodesk.AutoCAD.EditorInput.PromptResult pr = doc.Editor.GetString(pso);
            if (pr.StringResult == "phNSJC")
            {
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new MELROVAN.Form1());
            }
        }
    }
}
