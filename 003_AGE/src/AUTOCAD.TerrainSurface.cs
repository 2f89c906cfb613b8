/*
 * Builds and shows a terrain surface inside the drawing, using POINT entities on the terrain
 * points layer as its source data. GetSurfacePoints reads those points into static state,
 * optionally cut by mask polylines. Then aeSurface_Show has the triangles rebuilt and draws
 * triangles, slope arrows, contours, boundaries and points back onto their own layers. The points
 * are refreshed before the triangles are rebuilt. Other commands add, remove or reset source
 * points, copy mask polylines, and query the last built triangulation at a picked point. Custom
 * drawing properties are read and written through summary info.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate.Tri;
using System;
using System.Collections.Generic;
using System.Linq;
using static AGE.AGENGINE;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// Refreshes the terrain drawing. Surface data is rebuilt first when UPD_SURFACE is set.
        /// Each layer whose flag is set is then emptied, except the points layer while the
        /// triangulation is empty, and every layer is switched on or off to
        /// match its flag. Only the enabled layers are redrawn. A layer whose flag is false is
        /// hidden but keeps its old entities, so turning it back on later shows stale geometry
        /// until it is redrawn.
        /// </summary>
        public void aeSurface_Show(Document doc, Database db, Editor ed, bool SELLIM, bool UPD_SURFACE, bool LIMTRI, bool SHOW_LIM, bool SHOW_TRI, bool SHOW_CUR, bool SHOW_PTS, bool SHOW_ELE, bool SHOW_DEC, bool SHOW_SET, bool FIXRARROWSZ, double ARROWSZ, double DVCURVAS, int IMESTRAS)
        {
            // When UPD_SURFACE is false, the points and triangles from the last rebuild are drawn
            // again unchanged, even if the points layer has been edited since.
            if (UPD_SURFACE)
            {
                // GetSurfacePoints applies the masks only while AGE_TERRAIN_TRIANGLES is still
                // non-empty from a previous build. On the first build, SELLIM has no effect.
                AGE_TERRAIN_POINTS = GetSurfacePoints(SELLIM);
                // Runs after the points are refreshed, so the rebuild happens after the new point
                // set is stored.
                AGE_TERRAIN_TRIANGLES = AGE_DTM_CREATE(LIMTRI);
            }
            if (SHOW_TRI)
            {
                // Each enabled layer is emptied before its redraw, so repeated calls do not stack
                // duplicate entities.
                aeClearLayer(db, ed, LAY_TERRAIN_TRIANGLES);
            }
            if (SHOW_SET)
            {
                aeClearLayer(db, ed, LAY_TERRAIN_SLOPEARROWS);
            }
            if (SHOW_LIM)
            {
                aeClearLayer(db, ed, LAY_TERRAIN_BOUNDARIES);
            }
            if (SHOW_PTS && AGE_TERRAIN_TRIANGLES.Count > 0)
            {
                // The points layer is also the input read by GetSurfacePoints, so clearing it
                // erases the source points. They are then redrawn from AGE_TERRAIN_POINTS below.
                // If masks cut that list, only the kept points come back.
                aeClearLayer(db, ed, LAY_TERRAIN_POINTS);
            }
            if (SHOW_CUR)
            {
                aeClearLayer(db, ed, LAY_TERRAIN_CONTOURS);
            }
            //-------------------------------------------------
            aeShowLay(doc, db, LAY_TERRAIN_TRIANGLES, SHOW_TRI);
            // Visibility is set after clearing and before drawing. Each call runs its own
            // transaction, and a layer that does not exist is skipped.
            aeShowLay(doc, db, LAY_TERRAIN_SLOPEARROWS, SHOW_SET);
            aeShowLay(doc, db, LAY_TERRAIN_BOUNDARIES, SHOW_LIM);
            aeShowLay(doc, db, LAY_TERRAIN_POINTS, SHOW_PTS);
            aeShowLay(doc, db, LAY_TERRAIN_CONTOURS, SHOW_CUR);
            //-------------------------------------------------
            using (var tr = db.TransactionManager.StartTransaction())
            {
                // With an empty triangulation nothing is drawn, points included. The points layer
                // is then left as it was, while the other enabled layers were cleared above.
                if (AGE_TERRAIN_TRIANGLES.Count > 0)
                {
                    //--------------------------------------------------------------------------------
                    //DESENHO DOS TRIANGULOS DA TRIANGULAÇÃO
                    //--------------------------------------------------------------------------------
                    if (SHOW_TRI | SHOW_SET | SHOW_CUR)
                    {
                        // A single pass over the triangles serves both triangle outlines and slope
                        // arrows.
                        foreach (Tri x in AGE_TERRAIN_TRIANGLES)
                        {
                            if (SHOW_TRI)
                            {
                                // The first vertex is repeated at the end, so each triangle is
                                // drawn as a closed four-point ring in colour index 4.
                                CriaPolyLayCor(new List<Coordinate> { x.GetCoordinate(0), x.GetCoordinate(1), x.GetCoordinate(2), x.GetCoordinate(0) }, LAY_TERRAIN_TRIANGLES, Color.FromColorIndex(ColorMethod.ByAci, 4));
                            }
                            if (SHOW_SET)
                            {
                                (double a, double s, Coordinate p, Coordinate p2, double l) = AGE_DTM_TRIANGLE_NATURAL_SLOPE(x);
                                // With FIXRARROWSZ, the length from the slope calculation is
                                // replaced by ARROWSZ, so every arrow has the same size.
                                if (FIXRARROWSZ) { l = ARROWSZ; }
                                // The arrow is centred on the returned point p and oriented by
                                // angle a. CriaSetaSlope opens its own transaction on the active
                                // document.
                                CriaSetaSlope(p, a, l, LAY_TERRAIN_SLOPEARROWS, RGB_TERRAIN_SLOPEARROWS);
                            }
                        }
                        // Contours are only computed when SHOW_CUR is set. They are built from the
                        // full triangle list at spacing DVCURVAS.
                        if (SHOW_CUR)
                        {
                            //--------------------------------------------------------------------------------
                            //DESENHO DE CURVAS DE NIVEL
                            //--------------------------------------------------------------------------------
                            List<CNIVEL> CURVAS_NIVEL = AGE_DTM_CONTOURS(AGE_TERRAIN_TRIANGLES, DVCURVAS);
                            for (int x = 0; x < CURVAS_NIVEL.Count; x++)
                            {
                                // The contour index is COTA / DVCURVAS truncated toward zero, and
                                // RESTO is that index modulo IMESTRAS. Example: DVCURVAS 1 and
                                // IMESTRAS 5 give COTA 15 → 15, remainder 0, so it is a master
                                // contour; COTA 17 → remainder 2, so it is a normal contour.
                                // IMESTRAS 0 throws DivideByZeroException. DVCURVAS 0 makes the
                                // quotient infinite, and Convert.ToInt32 then throws.
                                Math.DivRem(Convert.ToInt32(Math.Truncate(CURVAS_NIVEL[x].COTA / DVCURVAS)), IMESTRAS, out int RESTO);
                                // Every contour starts with the normal colour and is switched to
                                // the master colour only when RESTO is zero.
                                Color COR = Color.FromRgb(RGB_TERRAIN_CONTOURS.R, RGB_TERRAIN_CONTOURS.G, RGB_TERRAIN_CONTOURS.B);
                                if (RESTO == 0)
                                {
                                    COR = Color.FromRgb(RGB_TERRAIN_MASTERCONTOURS.R, RGB_TERRAIN_MASTERCONTOURS.G, RGB_TERRAIN_MASTERCONTOURS.B);
                                }
                                CriaPolyLayCor(CURVAS_NIVEL[x].COORDS, LAY_TERRAIN_CONTOURS, COR);
                            }
                        }
                    }
                    //--------------------------------------------------------------------------------
                    //DESENHO DE ENVELOPES OU LIMITES DO TERRENO
                    //--------------------------------------------------------------------------------
                    if (SHOW_LIM)
                    {
                        // Each returned coordinate list becomes one polyline in colour index 3.
                        List<List<Coordinate>> _boundaries = AGE_DTM_BOUNDARY();
                        for (int i = 0; i < _boundaries.Count; i++)
                        {
                            CriaPolyLayCor(_boundaries[i], LAY_TERRAIN_BOUNDARIES, Color.FromColorIndex(ColorMethod.ByAci, 3));
                        }
                    }
                    //--------------------------------------------------------------------------------
                    //DESENHO DA NUVEM DE PONTOS DECIMADOS
                    //--------------------------------------------------------------------------------
                    if (SHOW_PTS)
                    {
                        // This draws the current AGE_TERRAIN_POINTS list, which may be the
                        // mask-cut subset rather than every point originally read.
                        for (int i = 0; i < AGE_TERRAIN_POINTS.Count; i++)
                        {
                            CriaPontoLayer(AGE_TERRAIN_POINTS[i], LAY_TERRAIN_POINTS);
                        }
                    }
                }

                // Transactions started by the drawing helpers on the same database nest inside
                // this one, and their entities are kept only once this outer commit runs.
                tr.Commit();
                ed.UpdateScreen();
            }
        }

        /// <summary>
        /// Only the IsOff flag changes, so the layer's entities stay in the drawing while hidden. A
        /// missing layer name is ignored without error.
        /// </summary>
        public static void aeShowLay(Document acDoc, Database acCurDb, string sLayerName, bool Show)
        {
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                LayerTable acLyrTbl = acTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead) as LayerTable;
                if (acLyrTbl.Has(sLayerName))
                {
                    LayerTableRecord _lay = acTrans.GetObject(acLyrTbl[sLayerName], OpenMode.ForWrite) as LayerTableRecord;
                    _lay.IsOff = !Show;
                }
                acTrans.Commit();
            }
        }

        public static void aeSelectBoundary(Database db, Editor ed)
        {
            // The selection admits only LWPOLYLINE entities whose 16-bit flag value is exactly 1
            // or 129. The OR operators make either value acceptable.
            var selectionFilter = new SelectionFilter(
            new TypedValue[]
            {
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                new TypedValue((int)DxfCode.Operator, "<OR"),
                new TypedValue((int)DxfCode.Int16, 1),
                new TypedValue((int)DxfCode.Int16, 129),
                new TypedValue((int)DxfCode.Operator, "OR>")
            });
            var selectionResult = ed.GetSelection(selectionFilter);
            if (selectionResult.Status == PromptStatus.OK)
            {
                // Old masks are erased only after a successful pick, so cancelling the selection
                // leaves the existing masks in place.
                aeClearLayer(db, ed, LAY_TERRAIN_MASKS);
                SelectionSet selSet = selectionResult.Value;
                selSet.GetObjectIds();
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    for (int i = 0; i < selSet.Count; i++)
                    {
                        Polyline acPoly = tr.GetObject(selSet.GetObjectIds()[i], OpenMode.ForWrite) as Polyline;
                        List<Coordinate> vLista = new List<Coordinate>();
                        for (int j = 0; j < acPoly.NumberOfVertices; j++)
                        {
                            // Only the 2D vertex positions are copied. Elevation and segment
                            // bulges are dropped, so arc segments become straight chords in the
                            // mask.
                            vLista.Add(new Coordinate(acPoly.GetPoint2dAt(j).X, acPoly.GetPoint2dAt(j).Y));
                        }
                        // For a closed polyline the first vertex is appended again, so the mask
                        // ring ends where it starts.
                        if (acPoly.Closed) { vLista.Add(vLista[0]); }
                        Color COR = Color.FromRgb(RGB_TERRAIN_MASKS.R, RGB_TERRAIN_MASKS.G, RGB_TERRAIN_MASKS.B);
                        // The mask is a new polyline on the masks layer. The selected polyline
                        // itself is left unchanged.
                        CriaPolyLayCor(vLista, LAY_TERRAIN_MASKS, COR);
                    }
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Erases every entity on the named layer, whatever its type. If nothing matches, SelectAll
        /// does not return OK and nothing happens.
        /// </summary>
        public static void aeClearLayer(Database db, Editor ed, string LAYER)
        {
            var selectionFilter = new SelectionFilter(
            new TypedValue[]
            {
                new TypedValue((int)DxfCode.LayerName, LAYER)
            });
            // SelectAll takes no user input; the layer-name filter alone decides what is erased.
            var selectionResult = ed.SelectAll(selectionFilter);
            if (selectionResult.Status == PromptStatus.OK)
            {
                SelectionSet selSet = selectionResult.Value;
                selSet.GetObjectIds();
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    for (int i = 0; i < selSet.Count; i++)
                    {
                        Entity acEnt = tr.GetObject(selSet.GetObjectIds()[i], OpenMode.ForWrite) as Entity;
                        acEnt.Erase();
                    }
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Copies user-selected POINT entities from any layer onto the terrain points layer. The
        /// originals stay where they are, and the surface is not rebuilt here.
        /// </summary>
        public static void aeSurface_AddPts(Database db, Editor ed)
        {
            var selectionFilter = new SelectionFilter(
            new TypedValue[]
            {
                new TypedValue((int)DxfCode.Start, "POINT")
            });
            var selectionResult = ed.GetSelection(selectionFilter);
            if (selectionResult.Status == PromptStatus.OK)
            {
                SelectionSet selSet = selectionResult.Value;
                selSet.GetObjectIds();
                // With SELLIM false, no masks are read and AGE_TERRAIN_POINTS is not reassigned;
                // only the existing points layer content is returned.
                List<CoordinateZ> _layerPts = GetSurfacePoints(false);
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    for (int i = 0; i < selSet.Count; i++)
                    {
                        DBPoint acPt = tr.GetObject(selSet.GetObjectIds()[i], OpenMode.ForRead) as DBPoint;
                        // This checks against the entities currently on the points layer, read
                        // before the selection is processed. NTS Coordinate equality compares
                        // X and Y only, so a point with the same plan position but a different Z
                        // counts as present and is skipped.
                        if (!_layerPts.Contains(new CoordinateZ(acPt.Position.X, acPt.Position.Y, acPt.Position.Z)))
                        {
                            // _layerPts is not updated inside the loop. Two selected points at the
                            // same X and Y that are both missing from the layer are therefore both
                            // added.
                            CriaPontoLayer(new CoordinateZ(acPt.Position.X, acPt.Position.Y, acPt.Position.Z), LAY_TERRAIN_POINTS);
                        }
                    }
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Lets the user pick POINT entities on the terrain points layer and erases them.
        /// AGE_TERRAIN_POINTS and the triangles keep the old data until the next rebuild.
        /// </summary>
        public static void aeSurface_RemovePts(Database db, Editor ed)
        {
            // Congelar_Layer is called with false before the pick and with true afterwards. The
            // second call runs whether or not the selection succeeded.
            Congelar_Layer(LAY_TERRAIN_POINTS, false);
            var selectionFilter = new SelectionFilter(
            new TypedValue[]
            {
                new TypedValue((int)DxfCode.Start, "POINT"),
                new TypedValue((int)DxfCode.LayerName, LAY_TERRAIN_POINTS)
            });
            var selectionResult = ed.GetSelection(selectionFilter);
            if (selectionResult.Status == PromptStatus.OK)
            {
                SelectionSet selSet = selectionResult.Value;
                selSet.GetObjectIds();
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    for (int i = 0; i < selSet.Count; i++)
                    {
                        DBPoint acPt = tr.GetObject(selSet.GetObjectIds()[i], OpenMode.ForWrite) as DBPoint;
                        acPt.Erase();
                    }
                    tr.Commit();
                }
            }
            Congelar_Layer(LAY_TERRAIN_POINTS, true);
        }

        /// <summary>
        /// Same as aeSurface_RemovePts, but SelectAll erases every point on the points layer with
        /// no user pick.
        /// </summary>
        public static void aeSurface_ResetPts(Database db, Editor ed)
        {
            Congelar_Layer(LAY_TERRAIN_POINTS, false);
            var selectionFilter = new SelectionFilter(
            new TypedValue[]
            {
                new TypedValue((int)DxfCode.Start, "POINT"),
                new TypedValue((int)DxfCode.LayerName, LAY_TERRAIN_POINTS)
            });
            var selectionResult = ed.SelectAll(selectionFilter);
            if (selectionResult.Status == PromptStatus.OK)
            {
                SelectionSet selSet = selectionResult.Value;
                selSet.GetObjectIds();
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    for (int i = 0; i < selSet.Count; i++)
                    {
                        DBPoint acPt = tr.GetObject(selSet.GetObjectIds()[i], OpenMode.ForWrite) as DBPoint;
                        acPt.Erase();
                    }
                    tr.Commit();
                }
            }
            Congelar_Layer(LAY_TERRAIN_POINTS, true);
        }

        /// <summary>
        /// Reads the source points from the points layer and, when asked, reduces them to the parts
        /// returned for each mask polyline. The returned list becomes AGE_TERRAIN_POINTS in
        /// aeSurface_Show.
        /// </summary>
        public static List<CoordinateZ> GetSurfacePoints(bool SELLIM)
        {
            // Works on the active document rather than on a database passed in by the caller.
            Document doc = Application.DocumentManager.MdiActiveDocument; Editor ed = doc.Editor; Database db = doc.Database;
            List<CoordinateZ> POINTS = new List<CoordinateZ>();
            var selectionFilter1 = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "POINT"), new TypedValue((int)DxfCode.LayerName, LAY_TERRAIN_POINTS) });
            var selectionResult1 = ed.SelectAll(selectionFilter1);
            // With no points on the layer, an empty list is returned and the masks are never read.
            if (selectionResult1.Status == PromptStatus.OK)
            {
                SelectionSet selSet = selectionResult1.Value;
                selSet.GetObjectIds();
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    for (int i = 0; i < selSet.Count; i++)
                    {
                        DBPoint acPt = tr.GetObject(selSet.GetObjectIds()[i], OpenMode.ForWrite) as DBPoint;
                        POINTS.Add(new CoordinateZ(acPt.Position.X, acPt.Position.Y, acPt.Position.Z));
                    }
                    tr.Commit();
                }
                // Masks are applied only with SELLIM set and an existing non-empty triangulation.
                if (SELLIM && AGE_TERRAIN_TRIANGLES.Count > 0)
                {
                    // Only LWPOLYLINE entities on the masks layer count as masks. If none exist,
                    // the full point list is returned and AGE_TERRAIN_POINTS is left as it was.
                    var selectionFilter2 = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.LayerName, LAY_TERRAIN_MASKS) });
                    var selectionResult2 = ed.SelectAll(selectionFilter2);
                    if (selectionResult2.Status == PromptStatus.OK)
                    {
                        selSet = selectionResult2.Value;
                        selSet.GetObjectIds();
                        // The masks cut the points just read; each keeps its part of them.
                        AGE_TERRAIN_POINTS = POINTS;
                        POINTS = new List<CoordinateZ>();
                        using (var tr = db.TransactionManager.StartTransaction())
                        {
                            for (int i = 0; i < selSet.Count; i++)
                            {
                                Polyline acPt = tr.GetObject(selSet.GetObjectIds()[i], OpenMode.ForWrite) as Polyline;
                                List<Coordinate> _boundary = new List<Coordinate>();
                                for (int j = 0; j < acPt.NumberOfVertices; j++)
                                {
                                    _boundary.Add(new Coordinate(acPt.GetPoint2dAt(j).X, acPt.GetPoint2dAt(j).Y));
                                }
                                if (acPt.Closed) { _boundary.Add(_boundary[0]); }
                                // Except removes points already collected from earlier masks and
                                // also removes repeats within one result, comparing by X and Y.
                                // Example: mask 1 returns {P1, P2} and mask 2 returns {P2, P3},
                                // giving {P1, P2, P3}.
                                POINTS.AddRange(AGE_DTM_CUT_SURFACE(_boundary).Except(POINTS).ToList());
                            }
                            tr.Commit();
                        }
                    }
                }

            }
            // This is the full layer list when no mask step ran, and only the collected mask
            // results when it did.
            return POINTS;
        }

        /// <summary>
        /// Builds summary info from the drawing's current summary info, so existing fields and
        /// custom keys are kept and keys in LATTS are set or replaced. Each inner list is read as key at
        /// index 0 and value at index 1. A list shorter than two items throws.
        /// </summary>
        public static void WriteCustomFields(Database db, List<List<string>> LATTS)
        {
            DatabaseSummaryInfoBuilder dsiBuilder = new DatabaseSummaryInfoBuilder(db.SummaryInfo);
            foreach (List<string> _attb in LATTS)
            {
                // The indexer adds a new key or overwrites an existing one. If LATTS repeats a
                // key, the last value wins.
                dsiBuilder.CustomPropertyTable[_attb[0]] = _attb[1];
            }
            DatabaseSummaryInfo dsi = dsiBuilder.ToDatabaseSummaryInfo();
            // The builder only holds a copy. The drawing's properties change only when this
            // assignment stores the rebuilt summary info.
            db.SummaryInfo = dsi;
        }

        /// <summary>
        /// Returns one string per requested key, in the same order as keys. A key that is not
        /// present yields an empty string, so the result is always as long as keys.
        /// </summary>
        public static List<string> ReadCustomFields(Database db, List<string> keys)
        {
            List<string> LATTS = new List<string>();
            DatabaseSummaryInfoBuilder dsiBuilder = new DatabaseSummaryInfoBuilder(db.SummaryInfo);
            System.Collections.IDictionary custProps = dsiBuilder.CustomPropertyTable;
            foreach (string _k in keys)
            {
                if (custProps.Contains(_k))
                {
                    // The stored value is cast to string, since custom property values are
                    // expected to be text.
                    LATTS.Add((string)custProps[_k]);
                }
                else
                {
                    LATTS.Add("");
                }

            }
            return LATTS;
        }

        //CRIAR DESENHO DA SETA==================================================
        public static ObjectId CriaSetaSlope(Coordinate CENTRO, double ANG, double MED, string LAYER, System.Drawing.Color COR)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument; Database db = doc.Database;
            // A and B are taken with PolarPoint at half of MED along ANG + π and ANG from CENTRO.
            // M is CENTRO, so the arrow is MED long and centred on CENTRO.
            Coordinate A = PolarPoint(CENTRO, ANG + Math.PI, MED / 2);
            Coordinate M = new Coordinate(CENTRO.X, CENTRO.Y);
            Coordinate B = PolarPoint(CENTRO, ANG, MED / 2);            
            // Any exception returns ObjectId.Null. The transaction is then disposed without a
            // commit, so nothing is added.
            try
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    using (Polyline acPoly = new Polyline())
                    {
                        // The segment from A to M is a shaft of constant width MED/10. Example:
                        // MED 2 gives a shaft 0.2 wide and 1 long.
                        acPoly.AddVertexAt(0, new Point2d(A.X, A.Y), 0, (MED / 10), (MED / 10));
                        // The segment from M to B narrows from MED/2 to 0, forming the arrowhead
                        // that ends in a point at B.
                        acPoly.AddVertexAt(1, new Point2d(M.X, M.Y), 0, (MED / 2), 0);
                        // The widths on the last vertex of an open polyline belong to no segment,
                        // so only the first two vertices shape the arrow.
                        acPoly.AddVertexAt(2, new Point2d(B.X, B.Y), 0, (MED / 2), 0);
                        acPoly.Color = Color.FromRgb(COR.R, COR.G, COR.B);
                        acPoly.Layer = LAYER;
                        btr.AppendEntity(acPoly);
                        tr.AddNewlyCreatedDBObject(acPoly, true);
                        tr.Commit();
                        return acPoly.ObjectId;
                    }
                }
            }
            catch { return ObjectId.Null; }
        }

        /// <summary>
        /// Outlines, in colour index 2 on layer 0, the triangle of the last built triangulation
        /// that is found for the picked point's X and Y. Nothing is drawn if there is no
        /// triangulation or no triangle is found.
        /// </summary>
        [CommandMethod("GOTRI")]
        public void aeTRI()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument; Database db = doc.Database;
            PromptPointResult PROMPT = doc.Editor.GetPoint("\nIndique o ponto: ");
            if (PROMPT.Status == PromptStatus.OK)
            {
                Point3d p = PROMPT.Value;
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    if (AGE_TERRAIN_TRIANGLES.Count > 0)
                    {
                        Tri TRI = AGE_DTM_TRI_FROM_PT(new Coordinate(p.X, p.Y));
                        if (TRI != null)
                        {
                            Coordinate a = TRI.GetCoordinate(0);
                            Coordinate b = TRI.GetCoordinate(1);
                            Coordinate c = TRI.GetCoordinate(2);
                            CriaPolyLayCor(new List<Coordinate> { a, b, c, a }, "0", Color.FromColorIndex(ColorMethod.ByAci, 2));
                        }
                    }
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Prints the surface elevation at the picked point with two decimals. A returned value of
        /// exactly 0 is treated as no result, so an elevation of zero is not printed either.
        /// </summary>
        [CommandMethod("GOELE")]
        public void aeELE()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument; Database db = doc.Database; Editor ed = doc.Editor;
            PromptPointResult PROMPT = ed.GetPoint("\nIndique o ponto: ");
            if (PROMPT.Status == PromptStatus.OK)
            {
                Point3d p = PROMPT.Value;
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    if (AGE_TERRAIN_TRIANGLES.Count > 0)
                    {
                        double ELE = AGE_DTM_ELE_FROM_PT(new Coordinate(p.X, p.Y));
                        if (ELE != 0) { ed.WriteMessage(ELE.ToString("0.00")); }
                    }
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Draws one slope arrow for the triangle at the picked point on the slope arrows layer. It
        /// always uses the computed length l, and aeSurface_Show erases it when it redraws that
        /// layer.
        /// </summary>
        [CommandMethod("GODIR")]
        public static void aeDIR()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument; Database db = doc.Database;
            PromptPointResult PROMPT = doc.Editor.GetPoint("\nIndique o ponto: ");
            if (PROMPT.Status == PromptStatus.OK)
            {
                Point3d p = PROMPT.Value;
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    if (AGE_TERRAIN_TRIANGLES.Count > 0)
                    {
                        Tri TRI = AGE_DTM_TRI_FROM_PT(new Coordinate(p.X, p.Y));
                        if (TRI != null)
                        {
                            (double a, _, Coordinate c, _, double l) = AGE_DTM_TRIANGLE_NATURAL_SLOPE(TRI);
                            CriaSetaSlope(c, a, l, AGE.AGENGINE.LAY_TERRAIN_SLOPEARROWS, AGE.AGENGINE.RGB_TERRAIN_SLOPEARROWS);
                        }
                    }
                    tr.Commit();
                }
            }
        }

        //FIM DA CLASSE DO TERRENO
    }
}
