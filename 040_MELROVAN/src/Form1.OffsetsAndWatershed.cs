/*
 * Adds AutoCAD and Civil 3D commands that draw evenly spaced offsets of polylines, insert a
 * polyline's crossing points as vertices, lay clipped track strips along offset lines, style
 * watershed depressions on a surface, and store a language string. Each drawing command opens one
 * transaction on the active document and reads its input from editor prompts. It calls Commit only
 * at the end, so an exception skips the commit and disposing the transaction undoes everything
 * that run added or changed. The track command is the longest path: picked polylines are split
 * into closed boundaries and lines to offset, and the offsets become DotSpatial line strings.
 * Those line strings are buffered by the LAR width, clipped to the boundaries shrunk by GAP, and
 * written back as polylines tagged with XData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using AGE;
using Npgsql;
using System.Data;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.PlottingServices;
using Autodesk.Gis.Map;
using System.Xml.Linq;
using DotSpatial.Data;
using DotSpatial.Topology;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using Autodesk.AutoCAD.Windows;
using static MELROVAN.Form1;
using DotSpatial.Topology.Utilities;
using NetTopologySuite.Operation.Polygonize;
using IGeometry = DotSpatial.Topology.IGeometry;

namespace MELROVAN
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Command k6662 draws several offset copies of each picked lightweight polyline, spaced
        /// evenly, with the first copy half a spacing away from the line.
        /// </summary>
        [CommandMethod("k6662")]
        public void bdd2()
        {
            Document doc45 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db45 = doc45.Database;
            Editor editor45 = doc45.Editor;


            // The new offset curves are appended inside this transaction, so the catch below
            // leaves none of them in the drawing.
            using (Transaction tr7 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    PromptSelectionOptions pso45 = new PromptSelectionOptions();

                    pso45.SingleOnly = false;
                    pso45.SinglePickInSpace = true;
                    TypedValue[] filterlist45 = new TypedValue[1];
                    // The DXF start type LWPOLYLINE limits the pick to lightweight polylines,
                    // which are the objects later opened as Polyline.
                    filterlist45[0] = new TypedValue((int)DxfCode.Start, "LWPOLYLINE");
                    PromptSelectionResult psr45;
                    SelectionFilter filter45 = new SelectionFilter(filterlist45);
                    psr45 = editor45.GetSelection(pso45, filter45);

                    if (psr45.Status == PromptStatus.OK)
                    {
                        Autodesk.AutoCAD.DatabaseServices.BlockTable acBlkTbl45;
                        acBlkTbl45 = tr7.GetObject(db45.BlockTableId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTable;

                        Autodesk.AutoCAD.DatabaseServices.BlockTableRecord acBlkTblRec45;
                        acBlkTblRec45 = tr7.GetObject(acBlkTbl45[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace], OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;

                        List<ObjectId> ischeck = new List<ObjectId>();

                        SelectionSet acSSet45 = psr45.Value;
                        PromptDoubleOptions prE = new PromptDoubleOptions("\nEspaçamento: ");

                        prE.AllowNegative = false;
                        prE.AllowNone = false;
                        // Zero and negative spacings are refused at the prompt.
                        prE.AllowZero = false;
                        prE.AllowArbitraryInput = true;

                        double spac = doc45.Editor.GetDouble(prE).Value;

                        PromptIntegerOptions prP = new PromptIntegerOptions("\nPassadas: ");

                        // The pass count has no bounds set; zero or a negative count makes the
                        // inner loop run no passes, so nothing is drawn for any polyline.
                        int qnt = doc45.Editor.GetInteger(prP).Value;

                        for (int i = 0; i < acSSet45.Count; i++)
                        {
                            ObjectId acObjId45 = acSSet45.GetObjectIds()[i];


                            Polyline mPolyline = tr7.GetObject(acObjId45, OpenMode.ForWrite) as Polyline;

                            // The first offset is half a spacing, and each pass adds a full
                            // spacing. Spacing 4 with 3 passes gives offsets 2, 6 and 10, each
                            // measured from the picked polyline and not from the previous copy.
                            double buff = spac / 2;

                            double egg = GetAreaDMD(mPolyline);
                            // masc is the sign of GetAreaDMD's result, +1 or -1, and multiplies
                            // every distance. A result of -12.5 gives -1, which turns all passes
                            // for that polyline to the other side.
                            double masc = egg / Math.Abs(egg);

                            for (int q = 0; q < qnt; q++)
                            {
                                DBObjectCollection dbOffsetCollection2 = mPolyline.GetOffsetCurves(Convert.ToDouble(buff) * masc);

                                List<List<Point3d>> ijjj = new List<List<Point3d>>();

                                // GetOffsetCurves returns a collection, and every curve in it is
                                // appended to model space and registered with the transaction.
                                foreach (Autodesk.AutoCAD.DatabaseServices.Entity entObj3 in dbOffsetCollection2)
                                {
                                    acBlkTblRec45.AppendEntity(entObj3);
                                    tr7.AddNewlyCreatedDBObject(entObj3, true);
                                }

                                buff = buff + spac;
                            }
                        }
                    }

                    tr7.Commit();
                }

                catch (System.Exception e)
                {
                    // Only the message is shown; Commit was not reached, so no offsets from this
                    // run stay.
                    editor45.WriteMessage(e.Message);
                }
            }


            return;
        }

        /// <summary>
        /// Returns the point dDis units from pPt in direction dAng, in radians from the X axis,
        /// using Math.Cos and Math.Sin. From (1,1) at angle 0 and distance 2 it gives (3,1).
        /// </summary>
        public static Autodesk.AutoCAD.Geometry.Point2d PolarPoints(Autodesk.AutoCAD.Geometry.Point2d pPt, double dAng, double dDis)
        {
            return new Autodesk.AutoCAD.Geometry.Point2d(pPt.X + dDis * Math.Cos(dAng), pPt.Y + dDis * Math.Sin(dAng));
        }

        /// <summary>
        /// Command beto uses the first object of the first selection as the crossing line and the
        /// first object of the second selection as the polyline to edit. It inserts a vertex into
        /// the edited polyline at each point where the two meet.
        /// </summary>
        [CommandMethod("beto")]
        public void ofcv()
        {
            Document doc64 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db64 = doc64.Database;
            Editor editor64 = doc64.Editor;

            using (Transaction tr9 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    PromptSelectionOptions pso64 = new PromptSelectionOptions();

                    pso64.SingleOnly = false;
                    pso64.SinglePickInSpace = true;

                    TypedValue[] filterlist64 = new TypedValue[1];
                    filterlist64[0] = new TypedValue((int)DxfCode.Start, "LWPOLYLINE");

                    PromptSelectionResult psr64;
                    SelectionFilter filter64 = new SelectionFilter(filterlist64);
                    psr64 = editor64.GetSelection(pso64, filter64);

                    if (psr64.Status == PromptStatus.OK)
                    {
                        TypedValue[] filterlist65 = new TypedValue[1];
                        filterlist65[0] = new TypedValue((int)DxfCode.Start, "LWPOLYLINE");

                        PromptSelectionResult psr65;
                        SelectionFilter filter65 = new SelectionFilter(filterlist65);
                        // The second prompt reuses the first prompt's options with a fresh filter
                        // of the same type.
                        psr65 = editor64.GetSelection(pso64, filter65);

                        if (psr65.Status == PromptStatus.OK)
                        {
                            Autodesk.AutoCAD.DatabaseServices.BlockTable acBlkTbl = tr9.GetObject(db64.BlockTableId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTable;

                            Autodesk.AutoCAD.DatabaseServices.BlockTableRecord acBlkTblRec;
                            acBlkTblRec = tr9.GetObject(acBlkTbl[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace], OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;

                            List<ObjectId> ischeck = new List<ObjectId>();

                            SelectionSet acSSet64 = psr64.Value;
                            SelectionSet acSSet65 = psr65.Value;

                            ObjectId acObjId64 = acSSet64.GetObjectIds()[0];

                            Polyline crossingLine = tr9.GetObject(acObjId64, OpenMode.ForWrite) as Polyline;

                            ObjectId acObjId65 = acSSet65.GetObjectIds()[0];

                            Polyline editedLine = tr9.GetObject(acObjId65, OpenMode.ForWrite) as Polyline;


                            Point3dCollection crossings = new Point3dCollection();

                            // ExtendArgument treats the edited polyline, the argument, as if
                            // extended past its ends. Crossings can therefore lie beyond it as
                            // well as on it, and the catch below handles those off-curve points.
                            crossingLine.IntersectWith(editedLine, Autodesk.AutoCAD.DatabaseServices.Intersect.ExtendArgument, crossings, IntPtr.Zero, IntPtr.Zero);

                            if (crossings.Count > 0)
                            {
                                Point3dCollection vertices = new Point3dCollection();

                                for (int il = 0; il < editedLine.NumberOfVertices; il++)
                                {
                                    vertices.Add(editedLine.GetPoint3dAt(il));
                                }

                                for (int k = 0; k < crossings.Count; k++)
                                {
                                    try
                                    {
                                        // The integer part of a polyline parameter is the index of
                                        // the vertex that starts its segment. A crossing at
                                        // parameter 2.4 is inserted at index 3, between vertices 2
                                        // and 3. The parameter is read from the line as already
                                        // edited, so vertices inserted earlier in this loop shift
                                        // the index.
                                        double param = editedLine.GetParameterAtPoint(crossings[k]);

                                        // At EndParam, which is n-1 for an open polyline with n
                                        // vertices, the index comes out as n and the point is
                                        // appended after the last vertex.
                                        if (param != editedLine.EndParam)
                                        {
                                            editedLine.AddVertexAt(Convert.ToInt32(Math.Truncate(param)) + 1, new Point2d(crossings[k].X, crossings[k].Y), 0, 0, 0);
                                        }

                                        else
                                        {
                                            editedLine.AddVertexAt(Convert.ToInt32(Math.Truncate(param)) + 1, new Point2d(crossings[k].X, crossings[k].Y), 0, 0, 0);
                                        }
                                    }

                                    catch
                                    {
                                        // Projecting onto the polyline itself puts the closest
                                        // point at its start or its end. The truncated parameter
                                        // then decides whether the vertex goes in at the front or
                                        // the back.
                                        Autodesk.AutoCAD.Geometry.Point3d closest = editedLine.GetClosestPointTo(crossings[k], false);

                                        // A closest point at the start has parameter 0, so index 0
                                        // makes the crossing the new first vertex. At the end, the
                                        // truncated EndParam plus one appends it, which stretches
                                        // the line out to the crossing.
                                        double closestParam = editedLine.GetParameterAtPoint(closest);

                                        if (closestParam != editedLine.EndParam)
                                        {
                                            editedLine.AddVertexAt(Convert.ToInt32(Math.Truncate(closestParam)), new Point2d(crossings[k].X, crossings[k].Y), 0, 0, 0);
                                        }

                                        else
                                        {
                                            editedLine.AddVertexAt(Convert.ToInt32(Math.Truncate(closestParam)) + 1, new Point2d(crossings[k].X, crossings[k].Y), 0, 0, 0);
                                        }

                                        // Only crossings handled by this catch are passed to
                                        // CriaPonto; those found on the polyline itself are not.
                                        CriaPonto(crossings[k]);
                                    }
                                }
                            }
                        }
                    }

                    tr9.Commit();
                }

                catch (System.Exception e)
                {
                    editor64.WriteMessage(e.Message);
                }
            }


            return;
        }

        /// <summary>
        /// Command k0513 reads offset distances and sorts the picked polylines into closed boundary
        /// outlines and lines to offset. It then draws strips of width LAR along every offset,
        /// clipped to stay GAP inside the boundaries.
        /// </summary>
        [CommandMethod("k0513")]
        public void osim()
        {
            Document doc4 = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db4 = doc4.Database;
            Editor editor4 = doc4.Editor;


            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    PromptSelectionOptions pso4 = new PromptSelectionOptions();

                    pso4.SingleOnly = false;
                    pso4.SinglePickInSpace = true;
                    TypedValue[] filterlist8 = new TypedValue[1];
                    filterlist8[0] = new TypedValue((int)DxfCode.Start, "LWPOLYLINE");
                    PromptSelectionResult psr8;
                    SelectionFilter filter8 = new SelectionFilter(filterlist8);
                    psr8 = editor4.GetSelection(pso4, filter8);

                    PromptStringOptions spacesOptions = new PromptStringOptions("\nSpaces: ");


                    // With spaces not allowed, pressing space ends the entry like Enter, so the
                    // distances must be joined by another character.
                    spacesOptions.AllowSpaces = false;

                    String[] arrSpaces = editor4.GetString(spacesOptions).StringResult.Split(';');

                    if (psr8.Status == PromptStatus.OK)
                    {
                        SelectionSet acSSet4 = psr8.Value;

                        // ischeck collects the lines to offset and starts as the whole selection.
                        // ischeck2 collects closed outlines that become clipping boundaries.
                        List<ObjectId> ischeck = acSSet4.GetObjectIds().ToList();
                        List<ObjectId> ischeck2 = new List<ObjectId>();

                        for (int i = 0; i < acSSet4.Count; i++)
                        {
                            Point3dCollection pts77 = new Point3dCollection();
                            ObjectId acObjId3 = acSSet4.GetObjectIds()[i];

                            Polyline mPolyline0 = tr.GetObject(acObjId3, OpenMode.ForWrite) as Polyline;

                            if (mPolyline0 != null)
                            {
                                if (mPolyline0.Closed)
                                {
                                    // A vertex within 0.1 of the last kept one is skipped. For
                                    // vertices (0,0), (0.05,0) and (10,0), the fence polygon gets
                                    // (0,0) and (10,0).
                                    for (int y = 0; y < mPolyline0.NumberOfVertices; y++)
                                    {
                                        Point3d p123 = mPolyline0.GetPoint3dAt(y);

                                        if (pts77.Count > 0)
                                        {
                                            if (p123.DistanceTo(pts77[pts77.Count - 1]) > 0.1)
                                            {
                                                pts77.Add(p123);
                                            }
                                        }

                                        else
                                        {
                                            pts77.Add(p123);
                                        }
                                    }


                                    // Group 70 of a lightweight polyline holds its flags: bit 1
                                    // marks it closed and 128 is the linetype-generation flag.
                                    // Matching only 0 or 128 selects open polylines and leaves out
                                    // closed ones.
                                    TypedValue[] filterlist77 = new TypedValue[5];
                                    filterlist77[0] = new TypedValue((int)DxfCode.Start, "LWPOLYLINE");
                                    filterlist77[1] = new TypedValue((int)DxfCode.Operator, "<OR");
                                    filterlist77[2] = new TypedValue(70, 0);
                                    filterlist77[3] = new TypedValue(70, 128);
                                    filterlist77[4] = new TypedValue((int)DxfCode.Operator, "OR>");
                                    PromptSelectionResult psr77;
                                    SelectionFilter filter77 = new SelectionFilter(filterlist77);
                                    // The crossing selection takes open polylines inside or
                                    // crossing the outline. When it finds nothing, the status is
                                    // not OK and the outline stays in ischeck, so it is offset
                                    // like any line.
                                    psr77 = editor4.SelectCrossingPolygon(pts77, filter77);

                                    if (psr77.Status == PromptStatus.OK)
                                    {
                                        SelectionSet crossingSet = psr77.Value;

                                        // The filter keeps the outline out of its own crossing set,
                                        // so any hit means other lines touch it, and it is made a
                                        // clipping boundary and not offset.
                                        if (crossingSet.Count > 0)
                                        {
                                            ischeck.Remove(acObjId3);

                                            if (!ischeck2.Contains(acObjId3))
                                            {
                                                ischeck2.Add(acObjId3);
                                            }
                                        }

                                        // Open lines found here join ischeck even if they were not
                                        // picked, so a boundary brings in the lines around it.
                                        for (int il = 0; il < crossingSet.Count; il++)
                                        {
                                            ObjectId crossingId = crossingSet.GetObjectIds()[il];

                                            if (crossingId != acObjId3 && tr.GetObject(crossingId, OpenMode.ForWrite) as Polyline != null)
                                            {
                                                if (!ischeck.Contains(crossingId))
                                                {
                                                    ischeck.Add(crossingId);
                                                }
                                            }
                                        }

                                        ischeck.Remove(acObjId3);
                                    }

                                }

                                else if (!ischeck.Contains(mPolyline0.ObjectId))
                                {
                                    // Contains keeps each id in the offset list only once.
                                    ischeck.Add(mPolyline0.ObjectId);
                                }
                            }
                        }

                        BlockTable acBlkTbl;

                        acBlkTbl = tr.GetObject(db4.BlockTableId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.BlockTable;

                        BlockTableRecord acBlkTblRec;

                        acBlkTblRec = tr.GetObject(acBlkTbl[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace], OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;

                        List<ObjectId> tracklist = new List<ObjectId>();
                        List<List<Coordinate>> listLnstring = new List<List<Coordinate>>();

                        // The rebuilt set holds the picked open lines plus those found by the
                        // crossing selections, without the boundaries.
                        acSSet4 = SelectionSet.FromObjectIds(ischeck.ToArray());

                        var finalPoly = (MultiPolygon)null;

                        // Boundaries exist only when a closed outline had crossing lines. Without
                        // them finalPoly stays null and the strips are not clipped.
                        if (0 >= 0 && ischeck2.Count > 0)
                        {
                            List<Polygon> finalPoly3 = new List<Polygon>();

                            for (int il = 0; il < ischeck2.Count; il++)
                            {
                                ObjectId boundaryId = ischeck2[il];

                                Polyline mPolyline3 = tr.GetObject(boundaryId, OpenMode.ForWrite) as Polyline;


                                List<Coordinate> ringCoords = new List<Coordinate>();

                                // Only vertex positions are copied, so an arc segment of the
                                // outline becomes a straight edge in the polygon.
                                for (int i1 = 0; i1 < mPolyline3.NumberOfVertices; i1++)
                                {
                                    Autodesk.AutoCAD.Geometry.Point2d vertex = mPolyline3.GetPoint2dAt(i1);

                                    ringCoords.Add(new Coordinate(vertex.X, vertex.Y));
                                }


                                // The comparison is exact, so first and last vertices that differ
                                // by any amount get a closing copy.
                                if (ringCoords.Count > 0 && (ringCoords[0].X != ringCoords[ringCoords.Count - 1].X || ringCoords[0].Y != ringCoords[ringCoords.Count - 1].Y))
                                {
                                    ringCoords.Add(new Coordinate(ringCoords[0].X, ringCoords[0].Y));
                                }

                                // A DotSpatial ring must be closed. A closed polyline does not
                                // repeat its first vertex, so it is added at the end above.
                                var finalPoly1 = new Polygon(new LinearRing(ringCoords.ToArray()));

                                finalPoly3.Add(finalPoly1);
                            }

                            // All boundary rings go into one MultiPolygon, and every strip is
                            // clipped against all of them at once.
                            finalPoly = new MultiPolygon(finalPoly3.ToArray());
                        }

                        for (int i = 0; i < acSSet4.Count; i++)
                        {
                            ObjectId acObjId3 = acSSet4.GetObjectIds()[i];

                            Polyline mPolyline3 = tr.GetObject(acObjId3, OpenMode.ForWrite) as Polyline;

                            // Boundary ids are passed over, so only the open lines are offset.
                            if (!ischeck2.Contains(acObjId3))
                            {
                                foreach (string spacing in arrSpaces)
                                {
                                    // Each distance is offset to both sides, positive here and
                                    // negated below. These curves are never appended to the
                                    // drawing; only their vertex positions are kept, so arcs again
                                    // become chords.
                                    DBObjectCollection offsetCurves = mPolyline3.GetOffsetCurves(Convert.ToDouble(spacing));

                                    foreach (Autodesk.AutoCAD.DatabaseServices.Entity e in offsetCurves)
                                    {
                                        e.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 178);

                                        Polyline pACir = e as Polyline;

                                        List<Coordinate> lineCoords = new List<Coordinate>();

                                        for (int i1 = 0; i1 < pACir.NumberOfVertices; i1++)
                                        {
                                            Autodesk.AutoCAD.Geometry.Point2d vertex = pACir.GetPoint2dAt(i1);

                                            lineCoords.Add(new Coordinate(vertex.X, vertex.Y));
                                        }

                                        // A line string needs at least two points, so shorter
                                        // lists are not kept.
                                        if (lineCoords.Count > 1)
                                        {
                                            listLnstring.Add(lineCoords);
                                        }
                                    }

                                    foreach (Autodesk.AutoCAD.DatabaseServices.Entity e in mPolyline3.GetOffsetCurves(Convert.ToDouble(spacing) * -1))
                                    {
                                        e.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 178);

                                        Polyline pACir = e as Polyline;

                                        List<Coordinate> lineCoords = new List<Coordinate>();

                                        for (int i1 = 0; i1 < pACir.NumberOfVertices; i1++)
                                        {
                                            Autodesk.AutoCAD.Geometry.Point2d vertex = pACir.GetPoint2dAt(i1);

                                            lineCoords.Add(new Coordinate(vertex.X, vertex.Y));
                                        }

                                        if (lineCoords.Count > 1)
                                        {
                                            listLnstring.Add(lineCoords);
                                        }
                                    }
                                }
                            }
                        }

                        // The strip width and clearance come from the LISP variables LAR and GAP,
                        // read as text and converted. A value that does not convert to a number
                        // throws, and nothing is committed.
                        double largura = Convert.ToDouble(doc4.GetLispSymbol("LAR").ToString());
                        double gap = Convert.ToDouble(doc4.GetLispSymbol("GAP").ToString());


                        Autodesk.AutoCAD.DatabaseServices.RegAppTable acRadTbl;
                        acRadTbl = (Autodesk.AutoCAD.DatabaseServices.RegAppTable)tr.GetObject(db4.RegAppTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false);

                        // XData may only name applications listed in the RegApp table, so both
                        // names are registered before any track is tagged. UpgradeOpen switches
                        // the table to write only when a name is missing.
                        if (!acRadTbl.Has("AGKTRACKS"))
                        {

                            acRadTbl.UpgradeOpen();
                            RegAppTableRecord acRadTblRec;
                            acRadTblRec = new RegAppTableRecord();

                            acRadTblRec.Name = "AGKTRACKS";

                            acRadTbl.Add(acRadTblRec);
                            tr.AddNewlyCreatedDBObject(acRadTblRec, true);
                        }

                        if (!acRadTbl.Has("AGKDATA"))
                        {

                            acRadTbl.UpgradeOpen();
                            RegAppTableRecord acRadTblRec;
                            acRadTblRec = new RegAppTableRecord();

                            acRadTblRec.Name = "AGKDATA";

                            acRadTbl.Add(acRadTblRec);
                            tr.AddNewlyCreatedDBObject(acRadTblRec, true);
                        }

                        foreach (var row in listLnstring)
                        {
                            if (row.Count > 1)
                            {
                                // A buffer of half the width on each side with square caps gives a
                                // strip LAR wide that also runs half the width past each end. With
                                // LAR 3, the strip is 3 wide and reaches 1.5 beyond both ends.
                                var buffered = ((DotSpatial.Topology.Geometry)new LineString(row.ToArray())).Buffer(largura / 2, 0, BufferStyle.CapSquare);

                                if (buffered != null)
                                {
                                    if (finalPoly != null)
                                    {
                                        // Shrinking the boundaries by GAP and intersecting keeps
                                        // only the part of the strip that lies at least GAP inside
                                        // them. With GAP 1, a band 1 wide along each outline stays
                                        // clear.
                                        buffered = finalPoly.Buffer(-gap).Intersection(buffered);
                                    }

                                    if (buffered != null)
                                    {
                                        // The clipping can cut a strip into several pieces, and
                                        // each piece becomes its own polyline.
                                        for (int il = 0; il < buffered.NumGeometries; il++)
                                        {
                                            List<Coordinate> pieceCoords = buffered.GetGeometryN(il).Coordinates.ToList();

                                            Point2dCollection pts = new Point2dCollection();

                                            foreach (var ds in pieceCoords)
                                            {
                                                pts.Add(new Point2d(ds.X, ds.Y));
                                            }

                                            // The piece's points go to
                                            // PARALELISMO.CriaPlineLayerLw with the name TRACKS
                                            // and two flags. The ObjectId it returns is reopened
                                            // here so the new polyline can be tagged.
                                            ObjectId Id6 = PARALELISMO.CriaPlineLayerLw(pts, "TRACKS", true, false);

                                            Polyline track = tr.GetObject(Id6, OpenMode.ForWrite) as Polyline;

                                            if (track != null)
                                            {
                                                using (var resbuf = new ResultBuffer(
                                                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKTRACKS"),
                                                    new TypedValue((int)DxfCode.ExtendedDataAsciiString, "TRACKS")))
                                                {
                                                    track.XData = resbuf;
                                                }

                                                using (var resbuf = new ResultBuffer(
                                                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKDATA"),
                                                    new TypedValue((int)DxfCode.ExtendedDataAsciiString, "0#S#-501#TRACKS")))
                                                {
                                                    // Assigning XData replaces the data only for the
                                                    // applications named in the buffer, so this AGKDATA
                                                    // entry leaves the AGKTRACKS entry set just above in
                                                    // place.
                                                    track.XData = resbuf;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    tr.Commit();
                }



                catch (System.Exception e)
                {
                    editor4.WriteMessage(e.Message);
                }
            }


            return;
        }

        /// <summary>
        /// Command SWA styles the watershed regions of the drawing's first Civil 3D surface so that
        /// only depressions show, as solid blue areas described LAGOA. It then prints every region.
        /// </summary>
        [CommandMethod("SWA")]
        public void SurfaceWatershedAnalysis()
        {
            CivilDocument doc1 = CivilApplication.ActiveDocument;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // Take the first surface as a TIN surface:
                ObjectId tinSurfaceId1 = doc1.GetSurfaceIds()[0];
                // The first surface id is used without checks. With no surfaces the index throws;
                // a surface that is not a TIN leaves tinSurface1 null, so the next call throws.
                // There is no catch, so the exception leaves the command and the transaction is
                // disposed uncommitted.
                TinSurface tinSurface1 =
                  tinSurfaceId1.GetObject(OpenMode.ForWrite) as TinSurface;
                // Get the watershed data for this surface:
                SurfaceAnalysisWatershedDataCollection watershedData =
                  tinSurface1.Analysis.GetWatershedData();

                // The count covers every watershed region, whatever its type.
                ed.WriteMessage(
                  "Number of watershed regions: {0}\n",
                  watershedData.Count
                );


                foreach (SurfaceAnalysisWatershedData item in watershedData)
                {
                    // Show depressions as lagoons, hide everything else
                    if (item.Type == Autodesk.Civil.WatershedType.Depression)
                    {
                        item.Visible = true;
                        item.AreaHatchPatternName = "Solid";
                        item.AreaColor = Autodesk.AutoCAD.Colors.Color.FromRgb(0, 0, 255);
                        item.Description = "LAGOA";
                    }

                    else
                    {
                        // Every region type other than a depression is hidden.
                        item.Visible = false;
                    }
                }

                // Write the modified data back to the Civil 3D drawing
                // and set the watershed data for the TIN surface
                tinSurface1.Analysis.SetWatershedData(watershedData);

                // Rebuild the surface to show the changes
                tinSurface1.Rebuild();

                // Output the watershed data
                foreach (SurfaceAnalysisWatershedData item in watershedData)
                {
                    // DrainsInto is joined into one comma-separated line, so a region draining
                    // into areas 3 and 7 prints "3, 7". The values printed are those after the
                    // styling above.
                    ed.WriteMessage(
                "Data item AreaId: {0} \nDescription: {1}\nType: {2}\nDrains into areas: {3}\nVisible? {4}\n",
                item.AreaID,
                item.Description,
                item.Type,
                string.Join(", ", item.DrainsInto),
                item.Visible
                );
                }

                tr.Commit();
            }
        }


        /// <summary>
        /// Command idiomac stores the answer to the language prompt in the static field
        /// Program.AGKLANG_. Because the method is static, the command needs no Form1 instance.
        /// </summary>
        [CommandMethod("idiomac")]
        public static void GetStringFromUser()
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;

            Autodesk.AutoCAD.EditorInput.PromptStringOptions languageOptions = new Autodesk.AutoCAD.EditorInput.PromptStringOptions("\nIdioma: ");


            // With spaces allowed, space is part of the answer instead of ending the entry.
            languageOptions.AllowSpaces = true;

            Program.AGKLANG_ = doc.Editor.GetString(languageOptions).StringResult;
        }
    }
}
