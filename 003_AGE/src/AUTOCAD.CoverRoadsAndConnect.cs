/*
 * Reads lightweight polylines from one or two user selections, turns their vertices into
 * NetTopologySuite coordinates and geometries, passes them to geometry helpers, and draws the
 * results as new polylines or points. Every method that takes a selection opens one transaction
 * for its reads and writes. It commits when the work finishes, and on an AutoCAD runtime exception
 * it shows the message and aborts. create_roads has no command attribute and gets its three
 * arguments from its caller. It may overwrite the fields-layer name and colour, and those values
 * outlive the call. AGK_DRAW_POLYLINE is the drawing step that connect_lines uses for its chains.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using static AGE.AGENGINE;
using MessageBox = System.Windows.Forms.MessageBox;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.ApplicationServices;
using static Teltano.LicenseSystem;
using Autodesk.AutoCAD.EditorInput;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using AGK_Translation_Loader;
using Autodesk.AutoCAD.Windows;
using Data = System.Data;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using OSGeo.MapGuide;
using Autodesk.AutoCAD.GraphicsSystem;

namespace AGE
{
    public partial class AUTOCAD
    {
        [CommandMethod("AGK-OCV")]
        public void offset_cover()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            // The buffers are drawn on this layer, which CriaPlineLayer needs to exist.
            Cria_Layer(LAY_FIELD_POINTS, RGB_FIELD_POINTS);
            TypedValue[] value = new TypedValue[1];
            value.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter filter = new SelectionFilter(value);
            // The first selection gives the outlines, read as closed rings. The second, prompted
            // straight after with no message of its own, gives the lines passed to the buffer
            // helper with each outline. Both prompts accept any object type, and the as-casts
            // below skip anything that is not a polyline.
            PromptSelectionResult selection = ed.GetSelection();
            if (selection.Status == PromptStatus.OK)
            {
                SelectionSet sset = selection.Value;
                TypedValue[] value2 = new TypedValue[1];
                value2.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                SelectionFilter filter2 = new SelectionFilter(value2);
                PromptSelectionResult selection2 = ed.GetSelection();
                if (selection2.Status == PromptStatus.OK)
                {
                    SelectionSet sset2 = selection2.Value;
                    // All reads and every polyline CriaPlineLayer adds belong to this transaction.
                    // A caught AutoCAD exception aborts it. Any other exception leaves the using
                    // block without Commit, and disposing the uncommitted transaction rolls it
                    // back.
                    Transaction trans = db.TransactionManager.StartTransaction();
                    using (trans)
                    {
                        try
                        {
                            Cursor.Current = Cursors.Default;
                            for (int i = 0; i < sset.Count; ++i)
                            {
                                ObjectId Id = sset.GetObjectIds()[i];
                                Polyline poly = trans.GetObject(Id, OpenMode.ForRead) as Polyline;


                                // Recreated for each outline polyline, so it holds at most one
                                // ring when it reaches AGE_MPOLYGON.
                                List<List<Coordinate>> LLCOORDTALH = new List<List<Coordinate>>();

                                if (poly != null)
                                {
                                    CoordinateList LCOORD = new CoordinateList();
                                    for (int I = 0; I < poly.NumberOfVertices; ++I)
                                    {
                                        LCOORD.Add(new Coordinate(poly.GetPoint2dAt(I).X, poly.GetPoint2dAt(I).Y));
                                    }
                                    // Repeating the first vertex closes the ring whatever the
                                    // polyline's Closed flag is. A one-vertex polyline gives two
                                    // coordinates and fails the count test, so LLCOORDTALH stays
                                    // empty for it. Only vertex positions are read, so arc
                                    // segments become straight chords.
                                    LCOORD.Add(new Coordinate(poly.GetPoint2dAt(0).X, poly.GetPoint2dAt(0).Y));
                                    if (LCOORD.Count > 2)
                                    {
                                        LLCOORDTALH.Add(LCOORD.ToList());
                                    }
                                    // The outline is converted once and reused for every line of
                                    // the second selection, so the buffer helper runs once per
                                    // pair: 4 outlines and 5 lines make 20 calls.
                                    MultiPolygon MP = AGE_MPOLYGON(LLCOORDTALH);
                                    for (int I1 = 0; I1 < sset2.Count; ++I1)
                                    {
                                        ObjectId Id2 = sset2.GetObjectIds()[I1];
                                        Polyline poly2 = trans.GetObject(Id2, OpenMode.ForRead) as Polyline;
                                        List<CoordinateList> LLINESTRING = new List<CoordinateList>();

                                        if (poly2 != null)
                                        {
                                            LCOORD = new CoordinateList();
                                            for (int J = 0; J < poly2.NumberOfVertices; ++J)
                                            {
                                                LCOORD.Add(new Coordinate(poly2.GetPoint2dAt(J).X, poly2.GetPoint2dAt(J).Y));
                                            }
                                            // Unlike the outline above, the first vertex is not
                                            // repeated here, so an open polyline stays an open
                                            // LineString.
                                            LineString LS = AGE_LINESTRING(LCOORD.ToList());
                                            // The 3.0 is passed to AGK_CVR_MBUFFER unchanged, and
                                            // each geometry in the returned list becomes one new
                                            // polyline.
                                            List<Geometry> Buffers = AGK_CVR_MBUFFER(MP, LS, 3.0);

                                            foreach (Geometry Geo in Buffers)
                                            {
                                                
                                                // Geo.Coordinates flattens every vertex of the
                                                // geometry into one array, so a result with several
                                                // parts or holes is drawn as a single polyline that
                                                // runs through them in order.
                                                Coordinate[] COORD = Geo.Coordinates;
                                                List<Coordinate> A = new List<Coordinate>();
                                                foreach (Coordinate C in COORD)
                                                {
                                                    // Only X and Y are copied into new Coordinate
                                                    // objects, so the drawn polyline shares no
                                                    // coordinate object with the NTS geometry.
                                                    A.Add(new Coordinate(C.X, C.Y));
                                                }
                                                CriaPlineLayer(A, LAY_FIELD_POINTS, 0, false, 0);
                                            }



                                        }
                                    }
                                }
                            }
                            Cursor.Current = Cursors.Default;
                            trans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            trans.Abort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one MultiPolygon per selected fields-layer outline and one LineString per
        /// selected axis polyline, then hands both lists to AGE_ROAD with LG unchanged. KEEPORI
        /// keeps the selected outlines; when it is false they are erased once a new region has been
        /// drawn. DELAXIS erases the selected axis polylines after their vertices have been copied.
        /// </summary>
        public void create_roads(double LG, bool KEEPORI, bool DELAXIS)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            // If reading or converting the symbol throws for any reason, the catch defines it as
            // AGKEZ so the comparison below has a value to read.
            try
            {
                string IsOnline = doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString();
            }
            catch
            {
                doc.SetLispSymbol("AGK_PRODUCT_DESCRIPTION", "AGKEZ");
            }


            // Any product value other than AGKEZ takes the layer name and colour from the
            // NOM_LAY_TALHOES and COR_LAY_TALHOES symbols. These overwrite LAY_FIELDS and
            // RGB_FIELDS, which live outside this method, so the new values stay in effect after
            // it returns.
            if (doc.GetLispSymbol("AGK_PRODUCT_DESCRIPTION").ToString() != "AGKEZ")
            {
                LAY_FIELDS = doc.GetLispSymbol("NOM_LAY_TALHOES").ToString();
                RGB_FIELDS = AGE_STR2COLOR(doc.GetLispSymbol("COR_LAY_TALHOES").ToString());

            }
            // Read before any layer is created or selected; the second list returned by AGE_ROAD
            // is drawn on this layer at the end.
            string LAYATUAL = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CLAYER").ToString();


            Cria_Layer(LAY_FIELDS, RGB_FIELDS);

            ed.WriteMessage(I18n.TXT("@ROADS_string1"));
            // The filter means LWPOLYLINE, group 70 flags equal to exactly 1 (closed) or 129
            // (closed plus linetype generation), and layer LAY_FIELDS. Open polylines, and closed
            // ones with other flag values, cannot be picked at this prompt.
            TypedValue[] value = new TypedValue[6];
            value.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            value.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 1);
            value.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 1), 2);
            value.SetValue(new TypedValue((int)DxfCode.PolylineFlag, 129), 3);
            value.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 4);
            value.SetValue(new TypedValue((int)DxfCode.LayerName, LAY_FIELDS), 5);

            SelectionFilter filter = new SelectionFilter(value);
            PromptSelectionResult selection = ed.GetSelection(filter);
            if (selection.Status == PromptStatus.OK)
            {
                SelectionSet sset = selection.Value;
                ed.WriteMessage(I18n.TXT("@ROADS_string2"));

                TypedValue[] value2 = new TypedValue[1];
                value2.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                SelectionFilter filter2 = new SelectionFilter(value2);
                // This prompt accepts any object; only polylines are used below.
                PromptSelectionResult selection2 = ed.GetSelection();
                if (selection2.Status == PromptStatus.OK)
                {
                    SelectionSet sset2 = selection2.Value;
                    Transaction trans = db.TransactionManager.StartTransaction();
                    using (trans)
                    {
                        try
                        {
                            Cursor.Current = Cursors.Default;

                            // One entry per outline polyline, in selection order. An outline that
                            // fails the count test still adds an entry, built from an empty ring
                            // list.
                            List<MultiPolygon> FIELDS = new List<MultiPolygon>();
                            for (int i = 0; i < sset.Count; ++i)
                            {
                                ObjectId Id = sset.GetObjectIds()[i];
                                Polyline poly = trans.GetObject(Id, OpenMode.ForRead) as Polyline;
                                List<List<Coordinate>> LLCOORDTALH = new List<List<Coordinate>>();

                                if (poly != null)
                                {
                                    List<Coordinate> LCOORD = new List<Coordinate>();
                                    for (int I = 0; I < poly.NumberOfVertices; ++I)
                                    {
                                        LCOORD.Add(new Coordinate(poly.GetPoint2dAt(I).X, poly.GetPoint2dAt(I).Y));
                                    }
                                    LCOORD.Add(new Coordinate(poly.GetPoint2dAt(0).X, poly.GetPoint2dAt(0).Y));
                                    if (LCOORD.Count > 2)
                                    {
                                        LLCOORDTALH.Add(LCOORD);
                                    }
                                    MultiPolygon MP= AGE_MPOLYGON(LLCOORDTALH);
                                    FIELDS.Add(MP);



                                }
                            }
                            List<LineString> LINES= new List<LineString>();
                            for (int I = 0; I < sset2.Count; ++I)
                            {
                                ObjectId Id = sset2.GetObjectIds()[I];
                                // Opened for write because DELAXIS may erase it. Its vertices are
                                // copied into LINES before the erase, so AGE_ROAD still receives
                                // the line. The erase only lasts if the transaction commits.
                                Polyline poly2 = trans.GetObject(Id, OpenMode.ForWrite) as Polyline;
                                List<CoordinateList> LLINESTRING = new List<CoordinateList>();

                                if (poly2 != null)
                                {
                                    List<Coordinate> LCOORD = new List<Coordinate>();
                                    for (int J = 0; J < poly2.NumberOfVertices; ++J)
                                    {
                                        LCOORD.Add(new Coordinate(poly2.GetPoint2dAt(J).X, poly2.GetPoint2dAt(J).Y));
                                    }
                                    LineString LS= AGE_LINESTRING(LCOORD);
                                    LINES.Add(LS);

                                }
                                if (DELAXIS && poly2 != null)
                                {
                                    poly2.Erase();
                                }
                            }
                            
                            (List<List<Coordinate>> LLEGIOES, List<List<Coordinate>> LLESTRADAS) = AGE_ROAD(FIELDS, LINES, LG);

                            // AGE_ROAD returns two coordinate lists. Each entry of the first is
                            // drawn closed on the fields layer, and each entry of the second is
                            // drawn closed on the layer saved in LAYATUAL.
                            foreach(List<Coordinate> REG in LLEGIOES)
                            {
                                if (KEEPORI)
                                {

                                    CriaPlineLayer(REG, LAY_FIELDS, 0, true, 0);


                                }
                                else
                                {
                                    // Both branches draw the region the same way; they differ only
                                    // in the erase loop that follows.
                                    CriaPlineLayer(REG, LAY_FIELDS, 0, true, 0);

                                    //delete
                                    for (int I = 0; I < sset.Count; ++I)
                                    {
                                        // The erase loop sits inside the region loop, so it runs
                                        // once per region. The IsErased check makes every run
                                        // after the first skip all outlines. If AGE_ROAD returns
                                        // no regions, the loop never runs and the outlines stay
                                        // even when KEEPORI is false.
                                        ObjectId Id = sset.GetObjectIds()[I];
                                        if (Id.IsErased)
                                        {
                                            continue;
                                        }
                                        Polyline poly2 = trans.GetObject(Id, OpenMode.ForWrite) as Polyline;
                                        if (poly2 != null)
                                        {
                                           poly2.Erase();
                                        }
                                    }
                                }
                            }

                            foreach(List<Coordinate> STRADA in LLESTRADAS)
                            {
                                // Drawn with the same closed flag as the regions, but on the layer
                                // that was current when the method began.
                                CriaPlineLayer(STRADA, LAYATUAL, 0, true, 0);
                            }
                            
                            Cursor.Current = Cursors.Default;
                            trans.Commit();
                            // Runs after Commit so the display shows the added and erased
                            // entities.
                            ed.UpdateScreen();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception ex)
                        {
                            // Aborting also undoes any outline or axis erasures made above,
                            // because they were done in this transaction.
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                            trans.Abort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Joins the selected polylines end to end into chains and draws each chain as a new
        /// polyline on layer 0. The selected polylines stay in place.
        /// </summary>
        [CommandMethod("AGK-CON")]
        public void connect_lines()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            ed.WriteMessage("\nSelecione os segmentos: ");
            TypedValue[] value = new TypedValue[1];
            value.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter filter = new SelectionFilter(value);
            PromptSelectionResult selection = ed.GetSelection();
            if (selection.Status == PromptStatus.OK)
            {
                SelectionSet sset = selection.Value;
                Transaction trans = db.TransactionManager.StartTransaction();
                using (trans)
                {
                    try
                    {
                        Cursor.Current = Cursors.Default;


                        List<List<Coordinate>> LLPTS = new List<List<Coordinate>>();

                        for (int i = 0; i < sset.Count; ++i)
                        {
                            ObjectId Id = sset.GetObjectIds()[i];
                            Polyline poly2 = trans.GetObject(Id, OpenMode.ForRead) as Polyline;
                            if (poly2 != null)
                            {
                                // Only the start and end points are kept. Each polyline therefore
                                // counts as a single straight segment, and its inner vertices and
                                // arcs do not appear in the output.
                                Coordinate P1 = new Coordinate(poly2.StartPoint.X, poly2.StartPoint.Y);
                                Coordinate P2 = new Coordinate(poly2.EndPoint.X, poly2.EndPoint.Y);
                                LLPTS.Add(new List<Coordinate> { P1, P2 });
                            }
                        }

                        List<List<Coordinate>> LLPTS2 = new List<List<Coordinate>>();
                        // MATRIZ is the chain being grown and LLPTS2 collects finished chains. An
                        // empty MATRIZ tells the loop to seed a new chain.
                        List<Coordinate> MATRIZ = new List<Coordinate>();

                        // Example: A (0,0)-(1,0), B (1,0)-(1,1), C (5,5)-(6,6). A seeds
                        // [(0,0),(1,0)]. B's start matches the tail, giving [(0,0),(1,0),(1,1)]. C
                        // touches neither end, so that chain is stored. C then seeds a chain,
                        // nothing is left to join, and [C] is stored too.
                        while (LLPTS.Count > 0)
                        {
                            if (MATRIZ.Count == 0)
                            {
                                MATRIZ = new List<Coordinate> { LLPTS[0][0], LLPTS[0][1] };
                                LLPTS.RemoveAt(0);
                            }

                            bool CONECTADO = false;

                            for (int i = 0; i < LLPTS.Count; ++i)
                            {
                                List<Coordinate> PL_ATUAL = new List<Coordinate> { LLPTS[i][0], LLPTS[i][1] };

                                // Two points match when X and Y, each formatted to four decimals
                                // and concatenated, give the same string. For example, 1.00004 and
                                // 1.00001 both read 1.0000 and join. The head is tested before the
                                // tail, and a segment's start before its end.
                                if (PL_ATUAL[0].X.ToString("0.0000") + PL_ATUAL[0].Y.ToString("0.0000") == MATRIZ[0].X.ToString("0.0000") + MATRIZ[0].Y.ToString("0.0000"))
                                {
                                    MATRIZ.Insert(0, PL_ATUAL[1]);
                                    CONECTADO = true;
                                }
                                else if (PL_ATUAL[1].X.ToString("0.0000") + PL_ATUAL[1].Y.ToString("0.0000") == MATRIZ[0].X.ToString("0.0000") + MATRIZ[0].Y.ToString("0.0000"))
                                {
                                    MATRIZ.Insert(0, PL_ATUAL[0]);
                                    CONECTADO = true;
                                }
                                else if (PL_ATUAL[0].X.ToString("0.0000") + PL_ATUAL[0].Y.ToString("0.0000") == MATRIZ.Last().X.ToString("0.0000") + MATRIZ.Last().Y.ToString("0.0000"))
                                {
                                    MATRIZ.Add(PL_ATUAL[1]);
                                    CONECTADO = true;
                                }
                                else if (PL_ATUAL[1].X.ToString("0.0000") + PL_ATUAL[1].Y.ToString("0.0000") == MATRIZ.Last().X.ToString("0.0000") + MATRIZ.Last().Y.ToString("0.0000"))
                                {
                                    MATRIZ.Add(PL_ATUAL[0]);
                                    CONECTADO = true;
                                }
                                // After a join the scan starts again from the first remaining
                                // segment, because the chain's ends have moved and a segment
                                // skipped earlier may now fit. At a junction of three segments,
                                // only one can continue the chain; the others end up in chains of
                                // their own.
                                if (CONECTADO)
                                {
                                    LLPTS.RemoveAt(i);
                                    break;
                                }
                            }

                            // No remaining segment touches either end, so the chain is finished.
                            // The next pass seeds a new chain from the first remaining segment.
                            if (!CONECTADO)
                            {
                                if (MATRIZ.Count > 0)
                                {
                                    LLPTS2.Add(MATRIZ);
                                }
                                MATRIZ = new List<Coordinate>();
                            }
                        }

                        // The loop ends as soon as the last segment is removed, so a chain that
                        // has just absorbed it is stored only here.
                        if (MATRIZ.Count > 0)
                        {
                            LLPTS2.Add(MATRIZ);
                        }
                        // Chains are drawn in the order they were finished, each as one polyline.
                        AGK_DRAW_POLYLINE(LLPTS2);

                        Cursor.Current = Cursors.Default;
                        trans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        trans.Abort();
                    }
                }
            }


        }
        /// <summary>
        /// Draws each coordinate list as its own polyline on layer 0, using the false flag and
        /// fresh X/Y copies of the coordinates. An empty outer list draws nothing.
        /// </summary>
        public void AGK_DRAW_POLYLINE(List<List<Coordinate>> LLPTS)
        {
            
            foreach(List<Coordinate> PTS in LLPTS)
            {
                Coordinate[] ArrayPTS = new Coordinate[PTS.Count];
                List<Coordinate> PTS2 = new List<Coordinate>();
                int I = 0;
                foreach (Coordinate P in PTS)
                {
                    ArrayPTS[I] = P;
                    PTS2.Add(new Coordinate(P.X, P.Y));
                    I++;
                }
                CriaPlineLayer(PTS2, "0", 0, false, 0);

            }

        }

        /// <summary>
        /// Collects the vertices of all selected polylines into one list, passes it to
        /// AGK_CURVE_SAMPLE with 60, marks each returned coordinate with a point, and draws one
        /// polyline on layer 0 from the coordinates AGK_SPL_BY_POINTS returns.
        /// </summary>
        [CommandMethod("AGK-SMP")]
        public void pline_sampling()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            ed.WriteMessage("\nSelecione os segmentos: ");
            TypedValue[] value = new TypedValue[1];
            value.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter filter = new SelectionFilter(value);
            PromptSelectionResult selection = ed.GetSelection();
            if (selection.Status == PromptStatus.OK)
            {
                SelectionSet sset = selection.Value;
                Transaction trans = db.TransactionManager.StartTransaction();
                using (trans)
                {
                    try
                    {
                        Cursor.Current = Cursors.Default;


                        List<Coordinate> LLPTS = new List<Coordinate>();

                        for (int i = 0; i < sset.Count; ++i)
                        {
                            ObjectId Id = sset.GetObjectIds()[i];
                            Polyline poly2 = trans.GetObject(Id, OpenMode.ForRead) as Polyline;
                            if (poly2 != null)
                            {
                                // Vertices are appended in selection order with no separator
                                // between polylines, so the last vertex of one is followed
                                // directly by the first of the next. The first vertex is not
                                // repeated, so a closed polyline's closing segment is left out.
                                for (int I = 0; I < poly2.NumberOfVertices; ++I)
                                {
                                    LLPTS.Add(new Coordinate(poly2.GetPoint2dAt(I).X, poly2.GetPoint2dAt(I).Y));
                                }
                              
                              
                            }
                        }
                        List<Coordinate> LLPTS2 = AGK_CURVE_SAMPLE(LLPTS, 60);

                        foreach(Coordinate C in LLPTS2)
                        {
                           // C[0] and C[1] are X and Y through the Coordinate indexer; each point
                           // is placed at Z 0.
                           CriaPonto(new Point3d(C[0], C[1],0));
                        }
                        

                        CriaPlineLayer(AGK_SPL_BY_POINTS(LLPTS2),"0",0,false,0);

                        Cursor.Current = Cursors.Default;
                        trans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        trans.Abort();
                    }
                }
            }


        }


        /// <summary>
        /// For each selected polyline, places one point at the coordinate GetPointAtDist returns
        /// for the fixed distance 76.243 along its vertex list. The selected polylines are only
        /// read.
        /// </summary>
        [CommandMethod("pad")]
        public void pad_agk()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

           
            ed.WriteMessage("\nSelecione as curvas: ");
            TypedValue[] value = new TypedValue[1];
            value.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
            SelectionFilter filter = new SelectionFilter(value);
            PromptSelectionResult selection = ed.GetSelection();
            if (selection.Status == PromptStatus.OK)
            {
                SelectionSet sset = selection.Value;
                Transaction trans = db.TransactionManager.StartTransaction();
                using (trans)
                {
                    try
                    {
                        Cursor.Current = Cursors.Default;
                        //levantar as curvas
                        
                        for (int I = 0; I < sset.Count; ++I)
                        {
                            ObjectId Id = sset.GetObjectIds()[I];
                            Polyline poly = trans.GetObject(Id, OpenMode.ForRead) as Polyline;

                            if (poly != null)
                            {
                                List<Coordinate> LCOORD = new List<Coordinate>();
                                for (int J = 0; J < poly.NumberOfVertices; ++J)
                                {
                                    // GetPointAtDist sees only these vertices, so an arc segment
                                    // counts as its straight chord. The first vertex is not
                                    // repeated, so a closed polyline's closing segment is not part
                                    // of the path.
                                    LCOORD.Add(new Coordinate(poly.GetPoint2dAt(J).X, poly.GetPoint2dAt(J).Y));
                                }
                                Coordinate Midle = GetPointAtDist(LCOORD, 76.243);
                                

                                CriaPonto(new Point3d(Midle.X, Midle.Y, 0));
                            }

                        }

                        trans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        trans.Abort();
                    }
                }
            }

        }

    }
}
