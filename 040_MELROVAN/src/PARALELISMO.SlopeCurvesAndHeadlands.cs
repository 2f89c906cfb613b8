/*
 * Draws terrain-based geometry on a Civil 3D TIN surface and lightweight polylines, and hands
 * values to AutoLISP routines. slope_curvas_routine traces a path one step at a time: from the
 * current point it extracts a contour one DELTA away, samples it every 0.1 units, and offers as
 * next steps the samples whose percent grade to the point lies between SRMIN and SRMAX, picked by
 * the nearest click or, in auto mode, by a direction score. AgkPares looks for open neighbours of
 * each selected open polyline along a perpendicular fence and joins some pairs into a new
 * polyline. pt_por_dv walks polylines downhill and calls calcula_virgula at every DV of elevation
 * change, wrapping a Lisp list in a transfer file. The Lisp-facing methods set global symbols and
 * then queue a Lisp call, which runs only after the .NET method returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using Microsoft.Win32;
using AGK_Translation_Loader;

namespace MELROVAN
{
    public partial class PARALELISMO : System.Windows.Forms.Form
    {

        // CÁLCULO DO SLOPE DAS CURVAS
        public static void slope_curvas_routine(double SRMIN, double SRMAX, double DELTA, int SINAL, bool AUTOMODE)
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            Database acCurDb = acDoc.Database;
            Editor ed = acDoc.Editor;


            PromptPointResult result;
            PromptPointOptions pPtOpts = new PromptPointOptions("");

            // Get the surfaces in the current drawing
            ObjectIdCollection surfaceIds = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.GetSurfaceIds();
            ObjectId surfaceId = ObjectId.Null;

            // Candidate next points found on the previous pass; the next step is chosen from
            // these, and the list is rebuilt on every pass.
            List<Point2d> EsbocosDisponiveis = new List<Point2d>();
            // Points accepted so far, in order; their count switches auto mode to the direction
            // rule, and they are never offered again as candidates.
            Point2dCollection EsbocosUtilizados = new Point2dCollection();
            // Id of the white polyline through the accepted points; it is erased and redrawn each
            // time a point is added.
            ObjectId LinhaUtilizados = ObjectId.Null;
            // Ids of the temporary candidate stubs on screen; they are erased at the start of each
            // pass and on cancel.
            ObjectIdCollection LinhasEsbocosAtuais = new ObjectIdCollection();

            // Loop flag, cleared by a cancel or when an extracted contour ends near the current
            // point.
            bool executando = true;
            Point2d Selecionado = new Point2d();
            Point3d p3d = new Point3d();

            // Without any TIN surface there is nothing to extract contours from, so the routine
            // reports this and returns.
            if (surfaceIds.Count > 0)
            {
                // Use the first surface in the collection
                surfaceId = surfaceIds[0];

                // Ask the user to pick one if there are more surfaces to choose from
                if (surfaceIds.Count > 1)
                {
                    // With more than one surface the user must pick one; a cancelled or failed
                    // pick ends the routine.
                    PromptSelectionOptions pso = new PromptSelectionOptions();
                    pso.MessageForAdding = I18n.TXT("@SLOPES_string4");
                    pso.SingleOnly = true;

                    TypedValue[] filList = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "TINSURFACE") };
                    SelectionFilter filter = new SelectionFilter(filList);

                    acSSPrompt = ed.GetSelection(pso);

                    if (acSSPrompt.Status != PromptStatus.OK)
                        return;
                    else
                        surfaceId = acSSPrompt.Value[0].ObjectId;
                }
            }
            else
            {
                ed.WriteMessage(I18n.TXT("@SLOPES_string5"));
                return;
            }

            // Contours are taken at atual - DELTA, so a positive SINAL turns the step uphill: with
            // DELTA 0.5 and a point at 100.0, SINAL 1 gives the contour at 100.5, and SINAL 0
            // gives 99.5.
            if (SINAL > 0) DELTA *= -1;

            while (executando)
            {
                // One transaction per pass. It is committed at the end of the pass (or on cancel)
                // and disposed by the using block further down.
                Transaction tr = acCurDb.TransactionManager.StartTransaction();
                {
                    // Open the TIN surface for read
                    Autodesk.Civil.DatabaseServices.TinSurface ovSurface = tr.GetObject(surfaceId, OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.TinSurface;

                    // The user is prompted on every pass in manual mode. In auto mode the prompt
                    // appears until two points are accepted and whenever no candidate exists;
                    // otherwise the loop advances without input.
                    if (!AUTOMODE || (EsbocosDisponiveis.Count == 0 || EsbocosUtilizados.Count < 2))
                    {
                        pPtOpts.Message = I18n.TXT("@SLOPES_string6");
                        pPtOpts.AllowNone = false;
                        result = acDoc.Editor.GetPoint(pPtOpts);

                        // Cancel erases the temporary stubs, commits that, and ends the trace, so
                        // the accepted path polyline stays.
                        if (result.Status == PromptStatus.Cancel)
                        {
                            executando = false;

                            // deleta linhas de esboços atuais
                            foreach (ObjectId id in LinhasEsbocosAtuais)
                            {
                                Polyline polyline = tr.GetObject(id, OpenMode.ForWrite) as Polyline;
                                polyline.Erase();
                            }
                            tr.Commit();

                            // encerrar o traçado
                            return;
                        }

                        p3d = result.Value;
                        // The click is kept in 2D. If candidates exist it is replaced below by the
                        // nearest one, so the click only needs to land near the wanted step.
                        Selecionado = new Point2d(p3d.X, p3d.Y);
                    }

                    // calculo das linhas de esboços possíveis--------------------------------
                    // deleta linhas de esboços atuais
                    foreach (ObjectId id in LinhasEsbocosAtuais)
                    {
                        Polyline polyline = tr.GetObject(id, OpenMode.ForWrite) as Polyline;
                        polyline.Erase();
                    }

                    // placa de msg Aguarde
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                    // colocar em transação
                    using (tr)
                    {
                        try
                        {
                            // In auto mode, once two points are accepted, the next step follows
                            // the path's direction instead of a click.
                            if (AUTOMODE && EsbocosUtilizados.Count >= 2) // se possui uma direção/orientação definida (somente na metade do traçado para a frente)
                            {
                                if (EsbocosDisponiveis.Count > 0) // seleciona o ponto mais próximo PelaDireção
                                {
                                    // seleciona no mais próximo entre os EsbocosDisponiveis
                                    double OldDist = -9999;
                                    Point2d New = new Point2d();
                                    foreach (Point2d p in EsbocosDisponiveis)
                                    {
                                        // Each candidate is scored with Form1.find_angle on the
                                        // second-to-last accepted point, the candidate and the
                                        // last accepted point; the highest score wins.
                                        double dist = Form1.find_angle(EsbocosUtilizados[EsbocosUtilizados.Count - 2], p, EsbocosUtilizados[EsbocosUtilizados.Count - 1]);
                                        // The -9999 start makes the first candidate always taken.
                                        // A score that formats as "NaN" is taken at once and pins
                                        // OldDist at 9999, so only a later NaN candidate can
                                        // replace it.
                                        if (dist > OldDist || OldDist == -9999 || (dist.ToString("0.00") == "NaN"))
                                        {
                                            OldDist = dist;
                                            if (dist.ToString("0.00") == "NaN")
                                                OldDist = 9999;
                                            New = p;
                                        }
                                    }
                                    Selecionado = New; // selecionado será utilizado mais abaixo para calculo dos novos esboços
                                }
                            }
                            else // se não possui uma direção/orientação definida (metade do traçado para o primeiro ponto) (comportamento original)
                            {
                                // In manual mode, or in auto mode before two points exist, the
                                // candidate nearest the click is chosen. With no candidates, as on
                                // the very first step, the click itself is used.
                                if (EsbocosDisponiveis.Count > 0) // seleciona o ponto mais próximo Distancia
                                {
                                    // seleciona no mais próximo entre os EsbocosDisponiveis
                                    double OldDist = double.MaxValue;
                                    Point2d New = new Point2d();
                                    foreach (Point2d p in EsbocosDisponiveis)
                                    {
                                        double dist = Selecionado.GetDistanceTo(p);
                                        if (dist < OldDist)
                                        {
                                            OldDist = dist;
                                            New = p;
                                        }
                                    }
                                    Selecionado = New; // selecionado será utilizado mais abaixo para calculo dos novos esboços
                                }
                            }

                            // define os esbocos disponiveis para o ponto seguinte na recursão
                            EsbocosDisponiveis = new List<Point2d>();

                            // The chosen point joins the path before contours are scanned, so it
                            // cannot be offered as its own next candidate.
                            EsbocosUtilizados.Add(Selecionado); // adiciona novo esboço na lista de escolhidos

                            // A path needs at least two points to be drawn; after the first point
                            // nothing is drawn yet.
                            if (EsbocosUtilizados.Count > 1) // se houve alguma seleção de esboço no passo anterior
                            {
                                if (!LinhaUtilizados.Equals(ObjectId.Null))
                                {
                                    Polyline polyline = tr.GetObject(LinhaUtilizados, OpenMode.ForWrite) as Polyline;
                                    polyline.Erase();
                                }
                                // Redraws the whole path in color 7 from every accepted point.
                                LinhaUtilizados = CriaPolilinha(EsbocosUtilizados, Color.FromColorIndex(ColorMethod.ByAci, 7));
                            }

                            ObjectIdCollection Curvas = new ObjectIdCollection();

                            double atual = 0;
                            try
                            {
                                // lança contorno nas elevações maiores que o atual, fixando na elevação no ponto selecionado
                                atual = ovSurface.FindElevationAtXY(Selecionado.X, Selecionado.Y);
                                // Extracts the contours at the single elevation one DELTA from the
                                // current point; each polyline it returns is erased after
                                // scanning.
                                Curvas = ovSurface.ExtractContoursAt(atual - DELTA);
                            }
                            catch
                            {
                                break;
                            }

                            // A new stub list replaces the old one, whose stubs were erased above.
                            LinhasEsbocosAtuais = new ObjectIdCollection();
                            foreach (ObjectId id in Curvas)
                            {
                                Polyline polyline = tr.GetObject(id, OpenMode.ForWrite) as Polyline;
                                if (polyline != null)
                                {
                                    double contorno = polyline.Elevation;
                                    bool tracar = true;

                                    // Distances from the current point to the first and last
                                    // vertex of the contour.
                                    double a = Selecionado.GetDistanceTo(polyline.GetPoint2dAt(0));
                                    double b = Selecionado.GetDistanceTo(polyline.GetPoint2dAt(polyline.NumberOfVertices - 1));

                                    // A contour with either end within 15 units of the current
                                    // point counts as closed at the origin. The trace stops, both
                                    // lists are cleared and the contour is erased.
                                    if (a < 15 || b < 15) // fechado na origem
                                    {
                                        tracar = false; // fecha programa e deleta linhas
                                        executando = false;
                                        EsbocosUtilizados = new Point2dCollection();
                                        EsbocosDisponiveis = new List<Point2d>();
                                        polyline.Erase();
                                    }

                                    if (tracar)
                                    {
                                        // Rise from the current point to the contour; it is
                                        // negative when the contour lies below the point.
                                        double desnivel = contorno - atual;
                                        Point2dCollection podeplotar = new Point2dCollection();
                                        Point2d maisproximo = new Point2d();
                                        // descobre os vértices que podem ter esboços criados
                                        for (double i = 0; i <= polyline.Length; i += 0.1)
                                        {
                                            p3d = polyline.GetPointAtDist(i);
                                            Point2d em2d = new Point2d(p3d.X, p3d.Y);
                                            double dist = Selecionado.GetDistanceTo(em2d);
                                            // Grade in percent: a rise of 0.5 over a distance of
                                            // 25 gives 2, which is kept when SRMIN <= 2 <= SRMAX.
                                            // A sample at zero distance gives an infinite or NaN
                                            // grade, which fails finite bounds.
                                            double slope = (desnivel / dist) * 100;
                                            if (slope >= SRMIN && slope <= SRMAX)
                                            {
                                                // Points already on the path are not offered again.
                                                if (!EsbocosUtilizados.Contains(em2d))
                                                {
                                                    podeplotar.Add(em2d);
                                                }
                                            }
                                            else
                                            {
                                                if (slope >= SRMIN && slope <= SRMAX)
                                                {
                                                    if (!EsbocosUtilizados.Contains(em2d))
                                                    {
                                                        maisproximo = em2d;
                                                    }
                                                }
                                            }
                                        }
                                        // Every in-range sample becomes a candidate. In manual
                                        // mode, or before two points are accepted, each is also
                                        // drawn as a green stub on layer TEMP.
                                        if (podeplotar.Count > 0)
                                        {
                                            foreach (Point2d p in podeplotar) // plota os esbocos em verde
                                            {
                                                if (!AUTOMODE || EsbocosUtilizados.Count < 2) // em automode não mostra esbocos até o meio 
                                                    LinhasEsbocosAtuais.Add(CriaEstaca(Selecionado, p, Color.FromColorIndex(ColorMethod.ByAci, 3), "TEMP"));

                                                // Skipping duplicates across contours keeps each
                                                // candidate in the list once.
                                                if (!EsbocosDisponiveis.Contains(p))
                                                {
                                                    EsbocosDisponiveis.Add(p);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With no in-range sample, maisproximo is offered only
                                            // if it lies within 15 units of the current point; it
                                            // is drawn as a yellow stub under the same display
                                            // rule.
                                            if (Selecionado.GetDistanceTo(maisproximo) < 15)
                                            {
                                                if (!AUTOMODE || EsbocosUtilizados.Count < 2) // em automode não mostra esbocos até o meio 
                                                    LinhasEsbocosAtuais.Add(CriaEstaca(Selecionado, maisproximo, Color.FromColorIndex(ColorMethod.ByAci, 2), "TEMP"));
                                                
                                                if (!EsbocosDisponiveis.Contains(maisproximo))
                                                {
                                                    EsbocosDisponiveis.Add(maisproximo);
                                                }
                                            }
                                        }
                                    }
                                }
                                // Each extracted contour is erased after scanning, so only stubs
                                // and the path remain in the drawing.
                                if (!polyline.IsErased) polyline.Erase();
                            }

                            // The commit keeps the new stubs, the redrawn path, and the erasure of
                            // old stubs and contours.
                            tr.Commit();
                        }
                        catch (Exception ex)
                        {
                            // An AutoCAD error shows its message and aborts this pass. The flag is
                            // unchanged, so the loop begins another pass.
                            MessageBox.Show(ex.Message.ToString());
                            tr.Abort();
                        }
                    }
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
            }
        }

        // CALCULA CABECEIRAS

        [CommandMethod("k94635")] 
        public static void AgkPares()
        {
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            Editor ed = acDoc.Editor;
            Database acCurDb = acDoc.Database;

            // Request objects to be selected in the drawing area
            TypedValue[] filList = new TypedValue[5] 
            { new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
            new TypedValue((int)DxfCode.Operator, "<or"),
            new TypedValue((int)DxfCode.Int16, 0),
            new TypedValue((int)DxfCode.Int16, 128),
            new TypedValue((int)DxfCode.Operator, "or>") };

            SelectionFilter filter = new SelectionFilter(filList);
            acSSPrompt = ed.GetSelection(filter);

            // If the selection is successful
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                // Both distance prompts share this option set. The first gives RAIO, the
                // half-length of the test stub; the second gives LARG, the half-length of the
                // search fence. Both must be positive and default to 2.
                PromptDistanceOptions pdo = new PromptDistanceOptions("\nDistância: ");
                pdo.AllowNegative = false;
                pdo.AllowZero = false;
                pdo.DefaultValue = 2;
                pdo.AllowArbitraryInput = true;
                PromptDoubleResult pdr = acDoc.Editor.GetDistance(pdo);
                if (pdr.Status != PromptStatus.OK) return;
                double RAIO = pdr.Value;

                pdo.AllowNegative = false;
                pdo.AllowZero = false;
                pdo.DefaultValue = 2;
                pdo.AllowArbitraryInput = true;
                pdr = acDoc.Editor.GetDistance(pdo);
                if (pdr.Status != PromptStatus.OK) return;
                double LARG = pdr.Value;



                // The progress form is shown without blocking, so the loop below can update it.
                PARALELISMO PiForm = new PARALELISMO();
                PiForm.Show();

                SelectionSet acSSet = acSSPrompt.Value;

                Transaction tr = acCurDb.TransactionManager.StartTransaction();
                using (tr)
                {
                    // The bar runs from 0 to the selection count and advances once per selected
                    // object.
                    PiForm.andamento.Maximum = acSSet.Count;
                    PiForm.andamento.Minimum = 0;
                    PiForm.andamento.Value = 0;

                    PiForm.txtAndamento.Text = "PROCESSANDO...";
                    PiForm.txtAndamento.Refresh();

                    // Pairs already handled, each stored as two handle strings joined together, so
                    // a pair is joined only once, whichever polyline is met first.
                    List<string> arrayACombinacoes = new List<string>();
                    string PolylineHandle = "";
                    string Polyline2Handle = "";

                    ObjectIdCollection Esbocos = new ObjectIdCollection();

                    for (int i = 0; i < acSSet.Count; i++)
                    {
                        PiForm.andamento.Value = PiForm.andamento.Value + 1;
                        ObjectId acEntity = acSSet.GetObjectIds()[i];
                        PolylineHandle = acEntity.Handle.ToString();
                        Polyline Polyline = tr.GetObject(acEntity, OpenMode.ForRead) as Polyline;
                        Point3d pfim, pini;
                        Point3dCollection pontos = new Point3dCollection();
                        Point2d pIni2d = new Point2d(), pFim2d = new Point2d();
                        if (Polyline != null)
                        {
                            try
                            {
                                int vertices = Polyline.NumberOfVertices;
                                // Only open polylines (ends more than 0.1 apart) longer than LARG
                                // are processed.
                                if (Polyline.GetPoint2dAt(0).GetDistanceTo(Polyline.GetPoint2dAt(Polyline.NumberOfVertices - 1)) > 0.1 && Polyline.Length > LARG)
                                {
                                    // Picks a segment that sets the direction. With 2 vertices it
                                    // runs from the midpoint to the end; with 3, from vertex 1 to
                                    // vertex 2; with more, from vertex n/2 to n/2+1, for example
                                    // vertices 2 and 3 of a 5-vertex line.
                                    switch (vertices)
                                    {
                                        case 2:
                                            Point2d ponto1 = Polyline.GetPoint2dAt(0);
                                            Point2d ponto2 = Polyline.GetPoint2dAt(1);
                                            Point2d PM = new Point2d((ponto1.X + ponto2.X) / 2, (ponto1.Y + ponto2.Y) / 2);
                                            pIni2d = PM;
                                            pFim2d = ponto2;
                                            break;
                                        case 3:
                                            pIni2d = Polyline.GetPoint2dAt(1);
                                            pFim2d = Polyline.GetPoint2dAt(2);
                                            break;
                                        default:
                                            pIni2d = Polyline.GetPoint2dAt(vertices / 2);
                                            pFim2d = Polyline.GetPoint2dAt(vertices / 2 + 1);
                                            break;
                                    }

                                    // Angle in radians of the vector from pFim2d to pIni2d.
                                    double angle = Math.Atan2(pIni2d.Y - pFim2d.Y,
                                                              pIni2d.X - pFim2d.X);
                                    // The fence ends lie LARG away on both sides, at right angles
                                    // (plus and minus pi/2) to that angle, centred on vertex
                                    // vertices/2. For a 2-vertex line that is the end vertex,
                                    // index 1.
                                    Point2d polongado1 = PolarPoints(Polyline.GetPoint2dAt(vertices / 2), angle + (1.5707963267948966), LARG);
                                    Point2d polongado2 = PolarPoints(Polyline.GetPoint2dAt(vertices / 2), angle - (1.5707963267948966), LARG);

                                    pontos.Add(new Point3d(polongado1.X, polongado1.Y, 0));
                                    pontos.Add(new Point3d(polongado2.X, polongado2.Y, 0));

                                    List<ObjectId> PolilinhasQueIntersectam = new List<ObjectId>();
                                    // SelectFence with the same filter finds open polylines
                                    // crossing the fence; the current polyline is skipped by
                                    // comparing handles.
                                    SelectionSet acSSet3 = ed.SelectFence(pontos, filter).Value;
                                    for (int j = 0; j < acSSet3.Count; j++)
                                    {
                                        acEntity = acSSet3.GetObjectIds()[j];
                                        Polyline2Handle = acEntity.Handle.ToString();
                                        if (Polyline2Handle != PolylineHandle)
                                        {
                                            // Both joined orders are checked, so the pair A-B is
                                            // not added again when B is processed later.
                                            if (!arrayACombinacoes.Contains(PolylineHandle + Polyline2Handle))
                                            {
                                                if (!arrayACombinacoes.Contains(Polyline2Handle + PolylineHandle))
                                                {
                                                    PolilinhasQueIntersectam.Add(acSSet3.GetObjectIds()[j]);
                                                    arrayACombinacoes.Add(PolylineHandle + Polyline2Handle);
                                                }
                                            }
                                        }
                                    }

                                    // A shorter stub of half-length RAIO through the same vertex
                                    // tests which fence neighbours are close.
                                    Point2d polongado3 = PolarPoints(Polyline.GetPoint2dAt(vertices / 2), angle + (1.5707963267948966), RAIO);
                                    Point2d polongado4 = PolarPoints(Polyline.GetPoint2dAt(vertices / 2), angle - (1.5707963267948966), RAIO);
                                    ObjectId linha2trechocriado = CriaEstaca(polongado3, polongado4, Color.FromRgb(0, 255, 0), "0");
                                    // ObjectId.GetObject opens through the top transaction, here
                                    // tr.
                                    Polyline polylinha2 = linha2trechocriado.GetObject(OpenMode.ForWrite) as Polyline;
                                    Esbocos.Add(linha2trechocriado);

                                    foreach (ObjectId idp in PolilinhasQueIntersectam)
                                    {
                                        Polyline p2 = idp.GetObject(OpenMode.ForRead) as Polyline;
                                        Point3dCollection int1 = new Point3dCollection();
                                        polylinha2.IntersectWith(p2, Intersect.OnBothOperands, int1, IntPtr.Zero, IntPtr.Zero);
                                        // Only neighbours that crossed the LARG fence but do not
                                        // cross the RAIO stub are joined, and only if they are
                                        // open.
                                        if (int1.Count == 0)
                                        {
                                            if (p2.GetPoint2dAt(0).GetDistanceTo(p2.GetPoint2dAt(p2.NumberOfVertices - 1)) > 0.1)
                                            {
                                                // Distances from the current polyline's last vertex
                                                // to each end of the neighbour set the neighbour's
                                                // direction.
                                                double dist1 = Polyline.GetPoint2dAt(Polyline.NumberOfVertices - 1).GetDistanceTo(p2.GetPoint2dAt(0));
                                                double dist2 = Polyline.GetPoint2dAt(Polyline.NumberOfVertices - 1).GetDistanceTo(p2.GetPoint2dAt(p2.NumberOfVertices - 1));
                                                Point2dCollection pts = new Point2dCollection();
                                                // If the neighbour's first vertex is nearer, its
                                                // vertices follow in order; otherwise they follow
                                                // reversed. For example, a neighbour whose end is 3
                                                // away and whose start is 10 away is reversed, so
                                                // the joined line runs continuously.
                                                if (dist1 < dist2)
                                                {
                                                    for (int r = 0; r < Polyline.NumberOfVertices; r++)
                                                    {
                                                        pts.Add(Polyline.GetPoint2dAt(r));
                                                    }
                                                    for (int r = 0; r < p2.NumberOfVertices; r++)
                                                    {
                                                        pts.Add(p2.GetPoint2dAt(r));
                                                    }
                                                }
                                                else
                                                {
                                                    for (int r = 0; r < Polyline.NumberOfVertices; r++)
                                                    {
                                                        pts.Add(Polyline.GetPoint2dAt(r));
                                                    }
                                                    for (int r = p2.NumberOfVertices - 1; r >= 0; r--)
                                                    {
                                                        pts.Add(p2.GetPoint2dAt(r));
                                                    }
                                                }
                                                // The joined polyline is created on layer 0 as a new
                                                // object; both source polylines stay in place.
                                                CriaPlineLayer(pts, "0", true, LineWeight.LineWeight000);
                                            }
                                        }
                                    }
                                    // The stub is erased right after its tests, before the next
                                    // selected polyline.
                                    polylinha2.Erase();
                                }
                            }
                            catch
                            {
                                // An error on one polyline is reported, and the loop goes on with
                                // the next one.
                                ed.WriteMessage("Erro!");
                            }
                            
                        }
                    }
                    // All stubs are erased before the commit (those a neighbour test erased already are
                    // skipped), so no test geometry stays in the drawing.
                    foreach (ObjectId idp in Esbocos)
                    {
                        if (idp.IsErased) continue;
                        Polyline p = idp.GetObject(OpenMode.ForWrite) as Polyline;
                        p.Erase();
                    }
                    // The commit keeps only the joined polylines, since all stubs are erased; the
                    // progress form is closed afterwards.
                    tr.Commit();
                }
                PiForm.Close();
                
            }
            else
            {
                // Any selection status other than OK, including a cancel, is reported as zero
                // objects.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("Number of objects selected: 0");
            }
        }
        // ABRE FORMULÁRIO DE VIRGULA DE PONTO
        [CommandMethod("k51961145")] 
        public static void tela_virgulas()
        {
            // Shows VIRGULAS modally, so AutoCAD waits until the form closes.
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new VIRGULAS());
        }

        // envia valores para o lisp
        public static void LSP_VIRGULA_PONTOS(double R, double B, double A, double C, double S, double DV)
        {
            // Publishes the values as Lisp globals and queues (vi2). R goes to RAIO, B to BASE, C
            // to CMPT, A to LGCA and S to DEC.
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            doc.SetLispSymbol("RAIO", R);
            doc.SetLispSymbol("BASE", B);
            doc.SetLispSymbol("CMPT", C);
            doc.SetLispSymbol("LGCA", A);
            doc.SetLispSymbol("DEC", S);

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // SendStringToExecute only queues the expression, with echo off, and it runs after
            // this method returns; the wait cursor therefore covers just the queuing.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(vi2) ", false, true, false);
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Marks points down each selected polyline at every DV of surface elevation change,
        /// brackets the results as a Lisp list in the transfer file, erases the ids collected in
        /// ESBOCOS_VIRGULAS, and then queues geometria_virgula with PARALADO set.
        /// </summary>
        public static void pt_por_dv(double R, double B, double A, double C, double S, double DV, bool LADO)
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            // These are the same symbols as in LSP_VIRGULA_PONTOS except DEC, which is not set; S
            // goes to calcula_virgula instead.
            doc.SetLispSymbol("RAIO", R);
            doc.SetLispSymbol("BASE", B);
            doc.SetLispSymbol("CMPT", C);
            doc.SetLispSymbol("LGCA", A);

            // request file to vertex transfer
            StreamWriter sw;
            // The transfer file is first reset to set LVIRGS to nil, so a cancelled selection
            // still leaves a valid, empty value.
            sw = new StreamWriter(@"c:\teltano\agrocad\data\ltransfer.txt");
            sw.WriteLine("(setq LVIRGS nil)");
            sw.Close();

            // Request objects to be selected in the drawing area
            TypedValue[] filList = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };
            SelectionFilter filter = new SelectionFilter(filList);
            PromptSelectionResult res = ed.GetSelection(filter);

            Transaction tr;
            string aux;
            SelectionSet acSSet;

            // If the selection is successful
            if (res.Status == PromptStatus.OK)
            {
                // After a successful selection the file is overwritten with the opening of the
                // list. The closing ")) " is appended after the transaction, so text appended in
                // between becomes the list items.
                sw = new StreamWriter(@"c:\teltano\agrocad\data\ltransfer.txt");
                sw.WriteLine("(setq LVIRGS (list ");
                sw.Close();

                acSSet = res.Value;

                using (tr = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // Get the surfaces in the current drawing
                        ObjectIdCollection surfaceIds = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.GetSurfaceIds();
                        // Only the first surface is used. With no surface the indexing throws, and
                        // the catch below shows the message.
                        ObjectId surfaceId = surfaceIds[0];
                        // Open the TIN surface for write
                        Autodesk.Civil.DatabaseServices.TinSurface ovSurface = tr.GetObject(surfaceId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.TinSurface;

                        List<Point2dCollection> poligonoPontos;
                        poligonoPontos = new List<Point2dCollection>();

                        // Reset before the walk, so the cleanup transaction further down sees only
                        // ids gathered during this run.
                        ESBOCOS_VIRGULAS = new List<ObjectId>();

                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            ObjectId acEntity = acSSet.GetObjectIds()[i];
                            Polyline Polyline = tr.GetObject(acEntity, OpenMode.ForWrite) as Polyline;
                            Entity en = tr.GetObject(acEntity, OpenMode.ForWrite) as Entity;
                            if (Polyline != null)
                            {
                                double len = Polyline.Length;

                                Point3dCollection intPts = new Point3dCollection();
                                // SampleElevations gives the points along the polyline where it
                                // crosses the surface, with their elevations.
                                intPts = ovSurface.SampleElevations(acEntity);

                                // At least two sample points are needed to compare the elevations
                                // at the two ends.
                                if (intPts.Count > 1) // Ha pelo menos um vértice neste poliline que intercepta a superfície
                                {
                                    double First = intPts[0].Z;
                                    double Final = intPts[intPts.Count - 1].Z;

                                    double old = First;
                                    // If the end is higher, the polyline is reversed in the
                                    // drawing so the walk starts at its high end, and old takes
                                    // that new start's elevation. For example, First 98 and Final
                                    // 103 cause a reversal with old 103.
                                    if (Final > First)
                                    {
                                        Polyline.ReverseCurve();
                                        old = Final;
                                    }
                                    // Walks every 0.1 units. When the elevation differs from the
                                    // last mark by DV or more, calcula_virgula is called there and
                                    // the mark moves. With DV 0.5 and old 103.0, the first sample
                                    // at 102.5 or below (or 103.5 or above) triggers.
                                    for (double i2 = 0; i2 < len; i2 += 0.1)
                                    {
                                        Point3d em3d = Polyline.GetPointAtDist(i2);
                                        try
                                        {
                                            double elev = ovSurface.FindElevationAtXY(em3d.X, em3d.Y);
                                            if (Math.Abs(old - elev) >= DV)
                                            {
                                                calcula_virgula(C, S, em3d);
                                                old = elev;
                                            }

                                        }
                                        catch
                                        {

                                        }
                                    }
                                }
                            }
                        }
                        // The commit keeps the polyline reversals along with the rest of the
                        // transaction's changes.
                        tr.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.Message.ToString());
                        tr.Abort();
                    }
                }
                // The closing is appended even when the transaction aborted, so the Lisp text in
                // the file is always closed.
                using (StreamWriter sw1 = new StreamWriter(@"c:\teltano\agrocad\data\ltransfer.txt", true))
                {
                    sw1.WriteLine(")) ");
                }
            }

            // A separate transaction erases each polyline listed in ESBOCOS_VIRGULAS; it runs
            // whether or not the selection succeeded.
            using (tr = db.TransactionManager.StartTransaction())
            {
                try
                {
                    foreach (ObjectId acEntity in ESBOCOS_VIRGULAS)
                    {
                        Polyline Polyline = tr.GetObject(acEntity, OpenMode.ForWrite) as Polyline;
                        Entity en = tr.GetObject(acEntity, OpenMode.ForWrite) as Entity;
                        if (Polyline != null)
                        {
                            Polyline.Erase();
                        }
                    }
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    // A failure aborts the transaction, so none of these erasures is kept.
                    tr.Abort();
                }
            }

            // PARALADO is passed as the string "1" or "0", not as a Lisp boolean.
            if (LADO) { aux = "1"; } else { aux = "0"; }
            doc.SetLispSymbol("PARALADO", aux);
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // geometria_virgula is queued last, so it runs after the transfer file is closed and
            // the collected polylines are erased.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute("(geometria_virgula) ", false, true, false);
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
    }
}
