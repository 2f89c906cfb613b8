/*
 * Defines AutoCAD commands that read polylines and points from the drawing, pass their coordinates
 * to the AGENGINE geometry routines, and draw the results back as polylines or points. These
 * routines find field outlines under picked points, centroids, a boundary around a selection,
 * joined lines, point samples, broken curves and a connected point path. Each command opens the
 * active document, prompts for a selection or points, then reads, erases and creates entities
 * inside one transaction. Abort is reached only through the catch blocks, and several of those
 * catch only AutoCAD runtime exceptions. aeSEG gets its settings from a modal BREAK dialog through
 * the shared AGENGINE._breakRet value and then calls break_curves. Several commands also depend on
 * the static AGENGINE.LAY_FIELDS and RGB_FIELDS layer settings.
 */
using AGK_Translation_Loader;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using NetTopologySuite.Geometries;
using OSGeo.OGR;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// Repeatedly asks for a point and draws, on the fields layer, every outline AGE_GET_FIELD
        /// returns for that point, until the user presses Enter or cancels.
        /// </summary>
        [CommandMethod("aeCAD")]
        public void CADEADO()
        {
            // Answering Yes ends the command at once, so only a No answer goes on to the point
            // prompt.
            if (System.Windows.Forms.MessageBox.Show("Destacar apenas os talh\u00F5es cadastrados DO PROJETO ATUAL?\n\nClique NÃO se quiser destacar todos os talh\u00F5es registrados,\nmesmo que n\xE3o estejam desenhados neste projeto.", "Visualiza\xE7\xE3o de Talh\u00F5es", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) return;
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            _ = doc.Database;

            // The fields layer is created before any outline is drawn, so CriaPlineLayer always
            // has a target layer to place the outlines on.
            Cria_Layer(AGENGINE.LAY_FIELDS, AGENGINE.RGB_FIELDS);

            PromptPointResult PPR;
            PromptPointOptions PPO = new PromptPointOptions("")
            {
                AllowNone = true
            };
            PPO.Message = "\nClique dentro da área: ";
            // AllowNone lets Enter return a non-OK status, which is what ends the loop below.
            PPR = doc.Editor.GetPoint(PPO);
            // Value is read before the status is checked, but it is only used inside the loop,
            // which runs only while the status is OK.
            Point3d ptInicio = PPR.Value;
            while (PPR.Status == PromptStatus.OK)
            {
                // One click can yield several outlines (zero, one or many), and each is drawn as a
                // closed polyline.
                foreach (List<Coordinate> pts in AGENGINE.AGE_GET_FIELD(ptInicio.X, ptInicio.Y))
                {
                    CriaPlineLayer(pts, AGENGINE.LAY_FIELDS, 0, true);
                }

                PPO = new PromptPointOptions("")
                {
                    Message = "\nClique dentro da área: ",
                    AllowNone = true
                };
                PPR = doc.Editor.GetPoint(PPO);
                ptInicio = PPR.Value;
            }
        }

        /// <summary>
        /// Places a point entity at the centroid of each selected closed lightweight polyline.
        /// </summary>
        [CommandMethod("GOCEN")]
        public void GET_CENTROID()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            ed.WriteMessage(I18n.TXT("@AGENGINE_039"));

            // Filter: LWPOLYLINE whose DXF group 70 flag equals 1 (closed) or 129 (closed plus
            // linetype generation), so open polylines are never selected.
            TypedValue[] filterlist = new TypedValue[5];
            filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            filterlist.SetValue(new TypedValue(-4, "<OR"), 1);
            filterlist.SetValue(new TypedValue(70, 1), 2);
            filterlist.SetValue(new TypedValue(70, 129), 3);
            filterlist.SetValue(new TypedValue(-4, "OR>"), 4);
            SelectionFilter filter = new SelectionFilter(filterlist);
            PromptSelectionResult acSSPrompt = ed.GetSelection(filter);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet selectionSet = acSSPrompt.Value;

                Transaction TR = db.TransactionManager.StartTransaction();

                using (TR)
                {
                    try
                    {
                        for (int i = 0; i < selectionSet.Count; i++)
                        {
                            // GetObjectIds builds the whole id array again on every pass, and only
                            // element i is used from it.
                            ObjectId id = selectionSet.GetObjectIds()[i];
                            Polyline Poly = TR.GetObject(id, OpenMode.ForWrite) as Polyline;
                            if (Poly != null)
                            {
                                List<Coordinate> pts = new List<Coordinate>();
                                for (int j = 0; j < Poly.NumberOfVertices; j++)
                                {
                                    // Only the 2D vertex positions are taken; bulges and elevation
                                    // are ignored when the centroid is computed.
                                    pts.Add(new Coordinate(Poly.GetPoint2dAt(j).X, Poly.GetPoint2dAt(j).Y));
                                }
                                // Repeating the first vertex closes the ring, so for a square 0,0
                                // 1,0 1,1 0,1 the list holds five coordinates, ending at 0,0.
                                if (Poly.Closed)
                                {
                                    pts.Add(new Coordinate(Poly.GetPoint2dAt(0).X, Poly.GetPoint2dAt(0).Y));
                                }
                                Coordinate center = AGENGINE.AGE_CENTROID(pts);
                                CriaPonto(new Point3d(center.X, center.Y, 0));
                            }
                        }

                        TR.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception _)
                    {
                        TR.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Builds one boundary polyline on the fields layer from the vertices of all selected
        /// lightweight polylines and the positions of all selected points.
        /// </summary>
        [CommandMethod("K60BND")]
        public void borda()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            // Nothing runs, not even layer setup, unless the license login check passes.
            if (!Teltano.LicenseSystem.CheckLogin()) return;

            // When the AGK_PRODUCT_DESCRIPTION symbol cannot be read, the catch block stores
            // "AGKEZ" in it. The comparison below then uses the default layer settings.
            try
            {
                _ = doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            }
            catch
            {
                doc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }
            // For any product other than AGKEZ, the layer name and colour come from the LISP
            // symbols NOM_LAY_TALHOES and COR_LAY_TALHOES and overwrite the shared AGENGINE
            // settings used by later commands.
            if (doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                AGENGINE.LAY_FIELDS = doc.GetLispSymbol("NOM_LAY_TALHOES").ToString();
                AGENGINE.RGB_FIELDS = AGENGINE.AGE_STR2COLOR(doc.GetLispSymbol("COR_LAY_TALHOES").ToString());
            }
            Cria_Layer(AGENGINE.LAY_FIELDS, AGENGINE.RGB_FIELDS);

            List<Coordinate> pts = new List<Coordinate>();

            // Filter: accept either LWPOLYLINE or POINT entities.
            TypedValue[] typedValues = new TypedValue[4];
            typedValues.SetValue(new TypedValue(-4, "<OR"), 0);
            typedValues.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            typedValues.SetValue(new TypedValue((int)DxfCode.Start, "POINT"), 2);
            typedValues.SetValue(new TypedValue(-4, "OR>"), 3);
            SelectionFilter selFt = new SelectionFilter(typedValues);
            PromptSelectionOptions pso = new PromptSelectionOptions
            {
                AllowDuplicates = false
            };
            PromptSelectionResult psp = ed.GetSelection(pso, selFt);
            if (psp.Status == PromptStatus.OK)
            {
                SelectionSet ss = psp.Value;
                ObjectId[] ids = ss.GetObjectIds();
                Transaction TR = db.TransactionManager.StartTransaction();
                using (TR)
                {
                    try
                    {
                        for (int i = 0; i < ss.Count; i++)
                        {
                            // The entity type is decided by comparing the full type name as a
                            // string. Anything that is not a DBPoint is cast to Polyline.
                            if (TR.GetObject(ids[i], OpenMode.ForRead).GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.DBPoint")
                            {
                                DBPoint pt = (DBPoint)TR.GetObject(ids[i], OpenMode.ForRead, false);
                                // Position indexes 0 and 1 are X and Y; Z is dropped.
                                pts.Add(new Coordinate(pt.Position[0], pt.Position[1]));
                            }
                            else
                            {
                                Polyline poly = (Polyline)TR.GetObject(ids[i], OpenMode.ForRead, false);
                                for (int j = 0; j < poly.NumberOfVertices; j++)
                                {
                                    // Every vertex goes into one shared list, so the boundary is
                                    // computed over the union of all selected objects and not per
                                    // polyline.
                                    pts.Add(new Coordinate(poly.GetPoint2dAt(j).X, poly.GetPoint2dAt(j).Y));
                                }
                            }
                        }
                        // A single closed polyline is drawn from whatever AGE_BOUNDARY returns.
                        // The source entities are not erased.
                        CriaPlineLayer(AGENGINE.AGE_BOUNDARY(pts), AGENGINE.LAY_FIELDS, 0, true);

                        TR.Commit();
                    }
                    catch
                    {
                        TR.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Erases the selected polylines and redraws them as the joined lines returned by
        /// AGK_JOIN_LINES_SPACE, using a maximum join distance the user enters.
        /// </summary>
        [CommandMethod("aeJOI")]
        public void aeJOI()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            ed.WriteMessage(I18n.TXT("@GOFARM_string3"));
            TypedValue[] filterlist = new TypedValue[1];
            filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);

            SelectionFilter filter = new SelectionFilter(filterlist);
            PromptSelectionResult acSSPrompt = ed.GetSelection(filter);
            List<string> Sorted_List = new List<string>();
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet selectionSet = acSSPrompt.Value;
                // Pressing Enter accepts the default distance of 10 drawing units.
                PromptDistanceOptions Maxdist = new PromptDistanceOptions("\nDistância Máxima: ")
                {
                    DefaultValue = 10,
                    UseDefaultValue = true
                };
                PromptDoubleResult result = doc.Editor.GetDistance(Maxdist);
                // A cancelled distance prompt returns before the transaction starts, so no
                // polyline is erased.
                if (result.Status != PromptStatus.OK) return;

                double Dist = result.Value;

                Transaction TR = db.TransactionManager.StartTransaction();
                using (TR)
                {
                    try
                    {
                        List<List<Coordinate>> Todos = new List<List<Coordinate>>();
                        List<string> AllHandles = new List<string>();
                        // The output layer starts as "0". It is replaced only when the first
                        // selected object is a polyline, and every joined result goes onto that
                        // one layer.
                        string LayerCad = "0";
                        for (int i = 0; i < selectionSet.Count; i++)
                        {
                            ObjectId id = selectionSet.GetObjectIds()[i];
                            Polyline Poly = TR.GetObject(id, OpenMode.ForWrite) as Polyline;
                            if (Poly != null)
                            {
                                if (i == 0)
                                {
                                    LayerCad = Poly.Layer;
                                }
                                List<Coordinate> Pontos = new List<Coordinate>();
                                for (int j = 0; j < Poly.NumberOfVertices; j++)
                                {
                                    Pontos.Add(new Coordinate(Poly.GetPoint2dAt(j).X, Poly.GetPoint2dAt(j).Y));
                                }
                                if (Poly.Closed)
                                {
                                    // For closed polylines the start vertex is appended again, so
                                    // the engine sees the closing edge and the result can be
                                    // recognised as closed later.
                                    Pontos.Add(new Coordinate(Poly.GetPoint2dAt(0).X, Poly.GetPoint2dAt(0).Y));
                                }
                                // Polylines with fewer than two coordinates are skipped and left
                                // in the drawing. Each kept polyline is erased, and its handle is
                                // passed on alongside its coordinates in the same order.
                                if (Pontos.Count > 1)
                                {
                                    Todos.Add(Pontos);
                                    AllHandles.Add(Poly.Handle.ToString());
                                    Poly.Erase();
                                }
                            }
                        }
                        (Todos, Sorted_List) = AGENGINE.AGK_JOIN_LINES_SPACE(Todos, AllHandles, Dist);
                        foreach (List<Coordinate> pts in Todos)
                        {
                            // A result is drawn closed when its first and last points match in 2D,
                            // for example a chain that runs 0,0 → 5,0 → 0,0.
                            CriaPlineLayer(pts, LayerCad, 0, pts.First().Equals2D(pts[pts.Count - 1]));
                        }

                        TR.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception _)
                    {
                        TR.Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the selected points with a subset chosen by AGE_POINTS_SAMPLING_BYSTEP, using a
        /// step the user types in.
        /// </summary>
        [CommandMethod("aeSMP")]
        public void aeSMP()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            List<CoordinateZ> AMOSTRA = new List<CoordinateZ>();

            #region Select Objects
            SelectionFilter filter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "POINT") });
            PromptSelectionOptions opts = new PromptSelectionOptions
            {
                MessageForAdding = "Select Points:",
                AllowDuplicates = false
            };
            PromptSelectionResult selRes = ed.GetSelection(opts, filter);

            if (selRes.Status == PromptStatus.OK)
            {
                string Step = AGENGINE.AGE_PROMPT("N", "AMOSTRAGEM DE PONTOS", "Considerar uma amostra a cada quantos pontos?", 0, 2, 100000, 2);
                // An empty answer from AGE_PROMPT ends the command before anything is touched.
                if (Step == "")
                {
                    return;
                }

                int PtEvery = Convert.ToInt32(Step);
                SelectionSet selSet = selRes.Value;

                // When the step is at least the number of selected points, for example a step of 5
                // with 5 points, the command returns and every point is kept.
                if (PtEvery >= selSet.Count)
                {
                    return;
                }

                ObjectId[] selIds = selSet.GetObjectIds();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                Transaction TR = db.TransactionManager.StartTransaction();
                using (TR)
                {
                    try
                    {
                        for (int i = 0; i < selSet.Count; i++)
                        {
                            // Z is kept here, unlike the other commands, so the recreated points
                            // keep their elevation.
                            DBPoint Dp2 = (DBPoint)TR.GetObject(selIds[i], OpenMode.ForWrite, false);
                            AMOSTRA.Add(new CoordinateZ(Dp2.Position[0], Dp2.Position[1], Dp2.Position[2]));
                            // All original points are erased, and only the sampled ones are drawn
                            // again by CriaPonto below.
                            Dp2.Erase();
                        }
                        List<CoordinateZ> Sample = AGENGINE.AGE_POINTS_SAMPLING_BYSTEP(AMOSTRA, PtEvery);
                        foreach (CoordinateZ pto in Sample)
                        {
                            CriaPonto(new Point3d(pto.X, pto.Y, pto.Z));
                        }
                        TR.Commit();
                    }
                    catch
                    {
                        TR.Abort();
                    }
                }
                // The default cursor is restored after the transaction finishes, whether it
                // committed or aborted.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            #endregion
        }

        /// <summary>
        /// Shows the BREAK dialog and, if it reports confirmation, breaks the selected polylines
        /// using the settings it stored.
        /// </summary>
        [CommandMethod("GOSEG")]
        public void aeSEG()
        {
            if (!Teltano.LicenseSystem.CheckLogin()) return;

            try
            {
                BREAK Frm = new BREAK();
                _ = Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(Frm);
                // The dialog passes its result through the shared AGENGINE._breakRet value; only a
                // RETURN of 1 leads to break_curves.
                if (AGENGINE._breakRet.RETURN == 1)
                {
                    break_curves(AGENGINE._breakRet.Criterio, AGENGINE._breakRet.Distancia, AGENGINE._breakRet.Vertices, AGENGINE._breakRet.Angulo, AGENGINE._breakRet.Round);
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.ToString());
            }
        }

        /// <summary>
        /// Breaks each selected lightweight polyline into pieces using the chosen CRITERIO.
        /// "Distancia" uses DISTANCIA and ROUND, "Vertices" uses VERTICES, and "Angulo" uses
        /// ANGULO.
        /// </summary>
        public void break_curves(string CRITERIO, double DISTANCIA, int VERTICES, double ANGULO, string ROUND)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            ed.WriteMessage(I18n.TXT("@GOFARM_string3"));

            TypedValue[] filterlist = new TypedValue[1];
            filterlist.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);

            SelectionFilter filter = new SelectionFilter(filterlist);
            PromptSelectionResult acSSPrompt = ed.GetSelection(filter);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet selectionSet = acSSPrompt.Value;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                Transaction TR = db.TransactionManager.StartTransaction();
                using (TR)
                {
                    try
                    {
                        List<List<Coordinate>> Todos = new List<List<Coordinate>>();
                        for (int i = 0; i < selectionSet.Count; i++)
                        {
                            ObjectId id = selectionSet.GetObjectIds()[i];
                            Polyline Poly = TR.GetObject(id, OpenMode.ForWrite) as Polyline;
                            if (Poly != null)
                            {
                                List<Coordinate> Pontos = new List<Coordinate>();
                                for (int j = 0; j < Poly.NumberOfVertices; j++)
                                {
                                    Pontos.Add(new Coordinate(Poly.GetPoint2dAt(j).X, Poly.GetPoint2dAt(j).Y));
                                }
                                // Closed polylines get their start vertex appended, so the closing
                                // edge is included when the polyline is split.
                                if (Poly.Closed)
                                {
                                    Pontos.Add(new Coordinate(Poly.GetPoint2dAt(0).X, Poly.GetPoint2dAt(0).Y));
                                }
                                if (Pontos.Count > 1)
                                {
                                    Todos.Add(Pontos);
                                    List<List<Coordinate>> Segmentos = new List<List<Coordinate>>();
                                    // Any other CRITERIO string leaves Segmentos empty, so that
                                    // polyline is left unchanged.
                                    switch (CRITERIO)
                                    {
                                        case "Distancia":
                                            Segmentos = AGENGINE.AGE_BREAK_BYDIST(Pontos, DISTANCIA, ROUND);
                                            break;
                                        case "Vertices":
                                            Segmentos = AGENGINE.AGE_BREAK_BYVERTICES(Pontos, VERTICES);
                                            break;
                                        case "Angulo":
                                            Segmentos = AGENGINE.AGE_BREAK_BYANGLE(Pontos, ANGULO);
                                            break;
                                    }

                                    // The pieces are drawn as open polylines on the original
                                    // polyline's layer, and only when the split produced at least
                                    // two pieces.
                                    if (Segmentos.Count > 1)
                                    {
                                        foreach (List<Coordinate> Seg in Segmentos)
                                        {
                                            CriaPlineLayer(Seg, Poly.Layer, 0, false);
                                        }
                                    }

                                    // The original is erased under the same condition, so a
                                    // polyline that yields one piece or none stays as it was.
                                    if (Segmentos.Count > 1)
                                    {
                                        Poly.Erase();
                                    }
                                }
                            }
                        }
                        TR.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception _)
                    {
                        TR.Abort();
                    }
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Replaces the selected points with one open polyline on layer "0", following the order
        /// AGE_CONNECT_POINTS returns.
        /// </summary>
        [CommandMethod("aeLIG")]
        public void aeLIG()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            List<Coordinate> Amostra = new List<Coordinate>();
            #region Select Objects
            SelectionFilter filter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "POINT") });
            PromptSelectionOptions opts = new PromptSelectionOptions
            {
                MessageForAdding = "Select Points:",
                AllowDuplicates = false
            };
            PromptSelectionResult selRes = ed.GetSelection(opts, filter);

            if (selRes.Status == PromptStatus.OK)
            {
                SelectionSet selSet = selRes.Value;
                ObjectId[] selIds = selSet.GetObjectIds();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                Transaction TR = db.TransactionManager.StartTransaction();
                using (TR)
                {
                    try
                    {
                        for (int i = 0; i < selSet.Count; i++)
                        {
                            // Each point is cast straight to DBPoint, which holds because the
                            // filter admits only POINT entities. Each point is erased once its X
                            // and Y have been read.
                            DBPoint Dp2 = (DBPoint)TR.GetObject(selIds[i], OpenMode.ForWrite, false);
                            Amostra.Add(new Coordinate(Dp2.Position[0], Dp2.Position[1]));
                            Dp2.Erase();
                        }
                        List<Coordinate> Resultado = AGENGINE.AGE_CONNECT_POINTS(Amostra);
                        // The number of vertices in the connected path is shown in a message box
                        // before the polyline is drawn.
                        System.Windows.Forms.MessageBox.Show(Resultado.Count.ToString());
                        CriaPlineLayer(Resultado, "0", 0, false);
                        TR.Commit();
                    }
                    catch
                    {
                        TR.Abort();
                    }
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            #endregion
        }
    }
}
