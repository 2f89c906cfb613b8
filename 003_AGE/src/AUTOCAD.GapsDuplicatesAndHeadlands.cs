/*
 * Three AutoCAD commands that repair or mark up polyline drawings. GOGAP either splits polylines
 * at sharp angles or bridges the gap between two chosen lines. GODUP finds overlapping points and
 * polylines and either erases them or draws markers over them. GOTRA joins closed guideline loops
 * crossed by a picked fence. Each command checks the login first and reads its options from the
 * dialog result fields on AGENGINE or from Lisp symbols. It then copies 2D vertices (Z is dropped)
 * into NetTopologySuite Coordinate lists, passes them to an AGENGINE routine, and writes the
 * results back inside one transaction, so a caught error rolls back every erase and every new
 * entity together.
 */
using AGK_Translation_Loader;
using NetTopologySuite.Geometries;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// Runs the FIXLINES dialog and then one of two modes chosen there; any RETURN value other
        /// than 1 or 2 ends the command without touching the drawing.
        /// </summary>
        [CommandMethod("GOGAP")]
        public void aeFillGaps()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            if (Teltano.LicenseSystem.CheckLogin() == false) { return; }
            // The modal dialog blocks until it closes and leaves its choices in
            // AGENGINE._fixlinesRet, so both fields below must be read after this call and not
            // before.
            Application.ShowModalDialog(new FIXLINES());
            int TYPG = AGENGINE._fixlinesRet.RETURN;
            double angleBreak = AGENGINE._fixlinesRet.ANGLE;
            if (TYPG == 1)
            {
                ed.WriteMessage(I18n.TXT("@GOFARM_string3"));
                // The filter admits only lightweight polylines, so the "as Polyline" casts below
                // are expected to succeed.
                var lpSelFilter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") });
                PromptSelectionResult m_selsetResult = ed.GetSelection(lpSelFilter);
                if (m_selsetResult.Status == PromptStatus.OK)
                {
                    SelectionSet selSet = m_selsetResult.Value;
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    Transaction tr = db.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        try
                        {
                            List<List<Coordinate>> lines = new List<List<Coordinate>>();
                            for (int i = 0; i < selSet.Count; i++)
                            {
                                ObjectId objId = selSet.GetObjectIds()[i];
                                // Opened for write because each processed polyline is erased once
                                // its replacement pieces have been drawn.
                                Polyline pl = tr.GetObject(objId, OpenMode.ForWrite) as Polyline;
                                if (pl != null)
                                {
                                    List<Coordinate> coordinates = new List<Coordinate>();
                                    for (int j = 0; j < pl.NumberOfVertices; j++)
                                    {
                                        coordinates.Add(new Coordinate(pl.GetPoint2dAt(j).X, pl.GetPoint2dAt(j).Y));
                                    }
                                    // A closed polyline has no repeated vertex, so the first
                                    // vertex is appended to make the ring explicit; for example, a
                                    // closed square with 4 vertices becomes 5 coordinates ending
                                    // at its start.
                                    if (pl.Closed)
                                    {
                                        coordinates.Add(new Coordinate(pl.GetPoint2dAt(0).X, pl.GetPoint2dAt(0).Y));
                                    }
                                    // A polyline with a single vertex cannot be split, so it is
                                    // skipped and left in the drawing unchanged.
                                    if (coordinates.Count > 1)
                                    {
                                        lines.Add(coordinates);
                                        // AGE_BREAK_BYANGLE receives the dialog's angle and
                                        // returns pieces; each piece is redrawn on the source
                                        // polyline's layer with the same fixed trailing arguments.
                                        var cl = AGENGINE.AGE_BREAK_BYANGLE(coordinates, angleBreak);
                                        foreach (var item in cl)
                                        {
                                            CriaPlineLayer(item,
                                        pl.Layer,
                                        0, false, 0
                                        );
                                        }
                                        // The erase happens in the same transaction as the new
                                        // pieces, so an abort restores the original and drops the
                                        // pieces together.
                                        pl.Erase();
                                    }
                                }
                            }
                            tr.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            // Only AutoCAD runtime exceptions reach this handler; after the abort
                            // nothing from this selection is kept.
                            tr.Abort();
                        }
                    }
                    // The wait cursor set before the transaction is restored here, after commit or
                    // abort.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
            if (TYPG == 2)
            {
                bool invalido = false;
                // Repeats the gap fill pair after pair: the loop ends only when a selection prompt
                // returns anything other than OK.
                while (!(invalido))
                {
                    ed.WriteMessage(I18n.TXT("@FIXLINES_string1"));
                    var lpSelFilter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") });
                    PromptSelectionResult m_selsetResult = ed.GetSelection(lpSelFilter);
                    // Keeps prompting until the selection holds exactly two polylines; a cancelled
                    // or failed prompt sets invalido, which stops the outer loop as well.
                    while (!(invalido))
                    {
                        if (m_selsetResult.Status == PromptStatus.OK)
                        {
                            if (m_selsetResult.Value.Count == 2)
                            {
                                invalido = true;
                            }
                            else { m_selsetResult = ed.GetSelection(lpSelFilter); }
                        }
                        else { invalido = true; }
                    }
                    // Reached with OK only when exactly two polylines were picked; otherwise the
                    // else branch below ends the command.
                    if (m_selsetResult.Status == PromptStatus.OK)
                    {
                        SelectionSet selSet = m_selsetResult.Value;
                        Transaction tr = db.TransactionManager.StartTransaction();
                        using (tr)
                        {
                            try
                            {
                                System.Windows.Forms.Cursor.Current =
                          System.Windows.Forms.Cursors.WaitCursor;
                                List<List<Coordinate>> lines = new List<List<Coordinate>>();
                                for (int i = 0; i < selSet.Count; i++)
                                {
                                    List<Coordinate> coordinates = new List<Coordinate>();
                                    ObjectId objId = selSet.GetObjectIds()[i];
                                    // The two guide lines are only read here; unlike mode 1, no
                                    // closing vertex is added even if a guide line is closed.
                                    Polyline pl = tr.GetObject(objId, OpenMode.ForRead) as Polyline;
                                    if (pl != null)
                                    {
                                        for (int j = 0; j < pl.NumberOfVertices; j++)
                                        {
                                            coordinates.Add(new Coordinate(pl.GetPoint2dAt(j).X, pl.GetPoint2dAt(j).Y));
                                        }
                                        lines.Add(coordinates);
                                    }
                                }
                                //Cria uma linha
                                List<Coordinate> line01 = lines[0];
                                //Cria outra linha
                                List<Coordinate> line02 = lines[1];
                                //Faz uma spliter entre as linhas, e define qual é o poligono pelo eixo
                                var result = AGENGINE.AGE_POLYGONBYAXIS(line01, line02);
                                // AGE_POLYGONBYAXIS returns two outlines: edges are used as the
                                // crossing window to find polylines on screen, and polygon is what
                                // AGE_FIXGAPS uses to build the bridged line.
                                List<Coordinate> polygon = result.polygon;
                                List<Coordinate> edges = result.edges;
                                Point3dCollection opts = new Point3dCollection();
                                foreach (var item in edges)
                                {
                                    opts.Add(new Point3d(item.X, item.Y, 0));
                                }
                                // Reuses the LWPOLYLINE filter, so every polyline inside or
                                // touching the edges outline is collected.
                                PromptSelectionResult res = ed.SelectCrossingPolygon(opts, lpSelFilter);
                                if (res.Status == PromptStatus.OK)
                                {
                                    SelectionSet selSet1 = res.Value;
                                    List<List<Coordinate>> lines02 = new List<List<Coordinate>>();

                                    // Starts as "0" and ends as the layer of the last polyline
                                    // read, so the single replacement line goes on that layer.
                                    string layer = "0";
                                    for (int i = 0; i < selSet1.Count; i++)
                                    {
                                        List<Coordinate> coordinates = new List<Coordinate>();
                                        ObjectId objId = selSet1.GetObjectIds()[i];
                                        Polyline pl = tr.GetObject(objId, OpenMode.ForWrite) as Polyline;
                                        if (pl != null)
                                        {
                                            for (int j = 0; j < pl.NumberOfVertices; j++)
                                            {
                                                coordinates.Add(new Coordinate(pl.GetPoint2dAt(j).X, pl.GetPoint2dAt(j).Y));
                                            }
                                            lines02.Add(coordinates);
                                            layer = pl.Layer;
                                            // Every captured polyline is erased; together they are
                                            // replaced by the one line AGE_FIXGAPS returns.
                                            pl.Erase();
                                        }
                                    }
                                    // All captured lines are merged into one coordinate list and
                                    // drawn as a single polyline.
                                    List<Coordinate> gaps = AGENGINE.AGE_FIXGAPS(polygon, lines02);
                                    CriaPlineLayer(gaps,
                                              layer,
                                              0
                                               , false, 0
                                                );
                                }
                                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                tr.Commit();
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception ex)
                            {
                                // Shows the AutoCAD error text before rolling back this pair; the
                                // outer loop still goes on to prompt for the next pair.
                                System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                                tr.Abort();
                            }
                        }
                        // Resetting the flag sends the outer loop back to ask for the next pair.
                        invalido = false;
                    }
                    else { invalido = true; }
                }
            }
        }

        /// <summary>
        /// Runs the OVERLAP dialog, then gathers points and polylines and either erases the
        /// duplicates found or draws coloured markers over the overlaps.
        /// </summary>
        [CommandMethod("GODUP")]
        public void aeDuplicated()
        {
            if (Teltano.LicenseSystem.CheckLogin() == false) { return; }
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            Application.ShowModalDialog(new OVERLAP());
            // A value of 1 erases duplicates; any other non-zero value draws markers instead.
            int remdup = AGENGINE._overlapRet.RETURN; //If 0 do nothing
            if (remdup != 0)
            {
                // The tolerances for points, open lines and closed polylines, plus the minimum
                // length and higrad, are passed to AGE_REMOVE_DUPLICATES unchanged; higrad also
                // sets the marker size below.
                double tolpts = AGENGINE._overlapRet.TOLPTS;
                double tollin = AGENGINE._overlapRet.TOLLIN;
                double tolpol = AGENGINE._overlapRet.TOLPOL;
                double minlen = AGENGINE._overlapRet.MINLEN;
                double higrad = AGENGINE._overlapRet.HIGRAD;

                ed.WriteMessage(I18n.TXT("@GOFARM_string4"));
                // The OR operator pair lets one selection take both lightweight polylines and
                // points.
                var lpSelFilter = new SelectionFilter(new TypedValue[] {
                        new TypedValue((int)DxfCode.Operator, "<OR"), // begin OR selection
                        new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                        new TypedValue((int)DxfCode.Start, "POINT"),
                        new TypedValue((int)DxfCode.Operator, "OR>")  // end of OR selection
                    }
                    );

                PromptSelectionResult m_selsetResult = ed.GetSelection(lpSelFilter);
                if (m_selsetResult.Status == PromptStatus.OK)
                {
                    SelectionSet selSet = m_selsetResult.Value;
                    // The id array is read once and indexed in the loop.
                    ObjectId[] lpObjId = selSet.GetObjectIds();
                    Transaction tr = db.TransactionManager.StartTransaction();

                    using (tr)
                    {
                        try
                        {
                            List<Coordinate> points = new List<Coordinate>();
                            List<List<Coordinate>> lines = new List<List<Coordinate>>();
                            List<List<Coordinate>> lines2 = new List<List<Coordinate>>();
                            // Each id list grows in step with its matching coordinate list, so
                            // index i of a result flag list refers to the entity at index i of the
                            // id list of the same kind.
                            List<ObjectId> P_OBJ = new List<ObjectId>();
                            List<ObjectId> L_OBJ = new List<ObjectId>();
                            List<ObjectId> L2_OBJ = new List<ObjectId>();
                            for (int i = 0; i < selSet.Count; i++)
                            {
                                // Points are told apart by the full runtime type name; anything
                                // else the filter let through is cast to Polyline.
                                if (tr.GetObject(lpObjId[i], OpenMode.ForRead).GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.DBPoint")
                                {
                                    var p = (DBPoint)tr.GetObject(lpObjId[i], OpenMode.ForRead, false);
                                    points.Add(new Coordinate(p.Position.X, p.Position.Y));
                                    P_OBJ.Add(lpObjId[i]);
                                }
                                else
                                {
                                    List<Coordinate> coordinates = new List<Coordinate>();
                                    var pl = (Polyline)tr.GetObject(lpObjId[i], OpenMode.ForRead, false);
                                    for (int j = 0; j < pl.NumberOfVertices; j++)
                                    {
                                        coordinates.Add(new Coordinate(pl.GetPoint2dAt(j).X, pl.GetPoint2dAt(j).Y));
                                    }
                                    // Closed polylines go to lines2 and open ones to lines, each
                                    // without a repeated closing vertex, so the engine gets the
                                    // two kinds separately.
                                    if (pl.Closed)
                                    {
                                        lines2.Add(coordinates);
                                        L2_OBJ.Add(lpObjId[i]);
                                    }
                                    else
                                    {
                                        L_OBJ.Add(lpObjId[i]);
                                        lines.Add(coordinates);
                                    }
                                }
                            }
                            var result = AGENGINE.AGE_REMOVE_DUPLICATES(remdup, points, lines, lines2, tolpts, tollin, tolpol, minlen, higrad);

                            List<bool> pointDuplicated = result.pointDuplicated;
                            List<bool> polyDuplicated = result.polyDuplicated;
                            List<bool> poly2Duplicated = result.poly2Duplicated;
                            List<List<Coordinate>> dupliLine = result.dupliLine;
                            List<List<Coordinate>> dupliLine2 = result.dupliLine2;
                            if (remdup == 1) //Erase overlaps
                            {
                                // pointDuplicated, polyDuplicated and poly2Duplicated are aligned
                                // with P_OBJ, L_OBJ and L2_OBJ, so each flagged entity is reopened
                                // for write and erased.
                                for (int i = 0; i < P_OBJ.Count; i++)
                                {
                                    var obj = P_OBJ[i];
                                    bool rem = pointDuplicated[i];
                                    if (rem)
                                    {
                                        var p = tr.GetObject(obj, OpenMode.ForWrite) as DBPoint;
                                        p.Erase();
                                    }
                                }

                                for (int i = 0; i < L_OBJ.Count; i++)
                                {
                                    var obj = L_OBJ[i];
                                    bool rem = polyDuplicated[i];
                                    if (rem)
                                    {
                                        var pl = tr.GetObject(obj, OpenMode.ForWrite) as Polyline;
                                        pl.Erase();
                                    }
                                }

                                for (int i = 0; i < L2_OBJ.Count; i++)
                                {
                                    var obj = L2_OBJ[i];
                                    bool rem = poly2Duplicated[i];
                                    if (rem)
                                    {
                                        var pl = tr.GetObject(obj, OpenMode.ForWrite) as Polyline;
                                        pl.Erase();
                                    }
                                }
                            }
                            else //Create Visual duplicate overlaps
                            {
                                // Overlaps of open lines are drawn in ACI colour 1 and those of
                                // closed polylines in colour 4, both on layer "0", with higrad / 6
                                // as the fourth argument; for example, a higrad of 3 gives 0.5.
                                foreach (var item in dupliLine)
                                {
                                    CriaPolyLayCor(item, "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 1), higrad / 6);
                                }
                                foreach (var item in dupliLine2)
                                {
                                    CriaPolyLayCor(item, "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 4), higrad / 6);
                                }
                            }
                            tr.Commit();
                        }
                        catch
                        {
                            // Any exception, not only AutoCAD ones, aborts the whole pass without
                            // a message.
                            tr.Abort();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Asks for two points as a fence, collects the closed guideline polylines it crosses, and
        /// replaces them with the transition lines from AGE_HEADLAND_TRANSITION.
        /// </summary>
        [CommandMethod("GOTRA")]
        public void conectar_headlands()
        {
            if (Teltano.LicenseSystem.CheckLogin() == false) { return; }
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            try
            {
                // Probes the Lisp symbol; if reading or converting it throws, the symbol is set to
                // "AGKEZ", so the check below always has a value to read.
                string sym = doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            }
            catch
            {
                doc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }

            // For any product other than "AGKEZ", the guideline layer name and colour are taken
            // from Lisp symbols; for "AGKEZ", the current AGENGINE values stay.
            if (doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                AGENGINE.LAY_GUIDELINES = doc.GetLispSymbol("NOM_LAY_PLANTIO").ToString();
                AGENGINE.RGB_GUIDELINES = AGENGINE.AGE_STR2COLOR(doc.GetLispSymbol("COR_LAY_PLANTIO").ToString());
            }

            // Ensures the guideline layer exists with its colour before it is used in the
            // selection filter and as the output layer.
            Cria_Layer(AGENGINE.LAY_GUIDELINES, AGENGINE.RGB_GUIDELINES);

            Point3dCollection opts = new Point3dCollection();
            PromptPointOptions pp = new PromptPointOptions("Start Point: ");
            PromptPointResult pr = ed.GetPoint(pp);
            if (pr.Status == PromptStatus.OK)
            {
                PromptPointOptions pp1 = new PromptPointOptions("End Point: ");
                // The end point prompt rubber-bands a dashed line from the start point, so the
                // user can see the fence segment.
                pp1.BasePoint = pr.Value;
                pp1.UseBasePoint = true;
                pp1.UseDashedLine = true;
                PromptPointResult pr1 = ed.GetPoint(pp1);
                if (pr1.Status == PromptStatus.OK)
                {
                    // The fence holds exactly these two picked points, and opts[0] and opts[1] are
                    // read again further down.
                    opts.Add(pr.Value);
                    opts.Add(pr1.Value);
                }
                else { return; }
            }
            else { return; }
            // The AND group requires both the entity type and the guideline layer, so polylines on
            // other layers are ignored even when the fence crosses them.
            var lpSelFilter = new SelectionFilter(new TypedValue[] {
                        new TypedValue((int)DxfCode.Operator, "<AND"), // begin AND selection
                        new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                        new TypedValue((int)DxfCode.LayerName, AGENGINE.LAY_GUIDELINES), // layer
                        new TypedValue((int)DxfCode.Operator, "AND>")  // end of AND selection
                    }
                    );
            PromptSelectionResult prSelResult =
                ed.SelectFence(opts, lpSelFilter);

            if (prSelResult.Status == PromptStatus.OK)
            {
                SelectionSet selSet = prSelResult.Value;
                Transaction tr = db.TransactionManager.StartTransaction();
                using (tr)
                {
                    try
                    {
                        List<List<Coordinate>> lines = new List<List<Coordinate>>();

                        for (int i = 0; i < selSet.Count; i++)
                        {
                            ObjectId objId = selSet.GetObjectIds()[i];
                            Polyline pl = tr.GetObject(objId, OpenMode.ForWrite) as Polyline;
                            if (pl != null)
                            {
                                // Only loops whose start and end points lie within 0.01 drawing
                                // units are processed; open guidelines crossed by the fence are
                                // left in place.
                                if (pl.StartPoint.DistanceTo(pl.EndPoint) < 0.01)
                                {
                                    List<Coordinate> coordinates = new List<Coordinate>();
                                    for (int j = 0; j < pl.NumberOfVertices; j++)
                                    {
                                        coordinates.Add(new Coordinate(pl.GetPoint2dAt(j).X, pl.GetPoint2dAt(j).Y));
                                    }
                                    // The first vertex is appended even though the ends already
                                    // nearly meet; for example, vertices v0, v1, v2 and v3 with v3
                                    // near v0 become v0, v1, v2, v3, v0.
                                    coordinates.Add(new Coordinate(pl.GetPoint2dAt(0).X, pl.GetPoint2dAt(0).Y));
                                    lines.Add(coordinates);
                                    // Each loop passed to the engine is erased, since the results
                                    // below replace it.
                                    pl.Erase();
                                }
                            }
                        }
                        // The fence points are passed as 2D coordinates so the engine knows where
                        // the transition is to be made.
                        List<Coordinate> points = new List<Coordinate>();
                        points.Add(new Coordinate(opts[0].X, opts[0].Y));
                        points.Add(new Coordinate(opts[1].X, opts[1].Y));

                        List<List<Coordinate>> result = AGENGINE.AGE_HEADLAND_TRANSITION(lines, points);
                        foreach (var item in result)
                        {
                            // Each returned line is drawn on the guideline layer through the LWT
                            // helper with fixed flags.
                            CriaPlineLayerLWT(
                        item,
                        AGENGINE.LAY_GUIDELINES,
                        0, false, false, false, 0
                        );
                        }
                        tr.Commit();
                        // Refreshes the view after commit so the new lines show at once.
                        ed.UpdateScreen();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // Shows the AutoCAD error text, then rolls back, which also restores every
                        // erased loop.
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        tr.Abort();
                    }
                }
            }
        }
    }
}
