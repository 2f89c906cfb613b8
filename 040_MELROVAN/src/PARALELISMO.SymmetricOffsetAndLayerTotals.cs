/*
 * Adds AutoCAD commands to the PARALELISMO form class. Offset_Simetrico clips open axis polylines,
 * and copies of them offset step by step to both sides, against closed boundary polylines, and
 * draws each clipped piece through CriaPlineLayerLw. somalayers groups selected polylines by
 * normalised layer name and keeps their count, total length and mean length in the static lists
 * LLAY, LQTD, LCMP and LMED before it opens the SOMALAY dialog. TabelaComprimentos writes rows of
 * four strings into a model-space table, and tela_vinhaca stores a filtered selection in
 * acSSPrompt0 before it opens the VINHACA dialog. The Lisp symbols CAN_EIXOS, PULAORI and
 * NOM_LAY_PLANTIO carry the offset step, the flag interval and the target layer between commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.Eventing;
using System.Drawing;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using AGK_Translation_Loader;
using DotSpatial.Topology;
using DotSpatial.Topology.Utilities;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using MPoint3D = Autodesk.AutoCAD.Geometry.Point3d;
using NTSPolyline = NetTopologySuite.Geometries.LineString;
using NTSPoint = NetTopologySuite.Geometries.Coordinate;
using NTSPolygon = NetTopologySuite.Geometries.Polygon;
using NTSLinearRing = NetTopologySuite.Geometries.LinearRing;
using NetTopologySuite.Operation.Buffer;
using NetTopologySuite.Geometries.Utilities;
using static AGK_Translation_Loader.I18n;


namespace MELROVAN
{
    public partial class PARALELISMO : System.Windows.Forms.Form
    {
        /// <summary>
        /// Repeats until the user declines the spacing prompt. Each round takes a set of closed
        /// boundaries and a set of open axes. For every axis and boundary pair that meet at two or
        /// more points, it draws the axis clipped to the boundary. It then marches offsets of the
        /// axis outward on one side and then the other, drawing each clipped piece, until an offset
        /// no longer reaches the boundary.
        /// </summary>
        [CommandMethod("k07753751")]
        public static void Offset_Simetrico()
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Editor acEd = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            // Read once per command run, so changing PULAORI while the loop is running has no
            // effect until the command is started again.
            int PULAORI = Convert.ToInt32(acDoc.GetLispSymbol("PULAORI").ToString());
            // The only exit is the break after the spacing prompt, so a successful run of
            // processing returns here and asks for boundaries again.
            while (true)
            {
                // Shows the current step with two decimals; a step of 2.5 prints as 2.50.
                acEd.WriteMessage(I18n.TXT("@CPS_string1") + Convert.ToDouble(acDoc.GetLispSymbol("CAN_EIXOS").ToString()).ToString("0.00"));
                acEd.WriteMessage(I18n.TXT("@CPS_string2"));
                PromptSelectionOptions PSelOpt = new PromptSelectionOptions();
                SelectionFilter SSF;
                // Group 70 (DxfCode.Int16) holds the polyline flags. An exact match on 1 or 129
                // accepts closed polylines with or without the 128 linetype-generation bit, and
                // any other flag combination is excluded.
                SSF = new SelectionFilter(new TypedValue[]
                {
            new TypedValue((int)DxfCode.Operator, "<AND"),
            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
            new TypedValue((int)DxfCode.Operator, "<OR"),
            new TypedValue((int)DxfCode.Int16, 1),
            new TypedValue((int)DxfCode.Int16, 129),
            new TypedValue((int)DxfCode.Operator, "OR>"),
            new TypedValue((int)DxfCode.Operator, "AND>")
                });

                // Stored in the class field acSSPrompt, which somalayers also writes. The second
                // prompt overwrites it, so the boundary set is kept in objSelSet first.
                acSSPrompt = acEd.GetSelection(PSelOpt, SSF);
                if (acSSPrompt.Status == PromptStatus.OK)
                {

                    // CAN_EIXOS is read again here because the else branch may have changed it.
                    // Its sign is flipped during processing.
                    double CAN_EIXOS = Convert.ToDouble(acDoc.GetLispSymbol("CAN_EIXOS"));
                    SelectionSet objSelSet = acSSPrompt.Value;
                    // One transaction covers every axis and boundary. Nothing is committed until
                    // all pairs are done, so a failure in any pair rolls back the whole round.
                    Transaction trans = acCurDb.TransactionManager.StartTransaction();
                    using (trans)
                    {
                        try
                        {
                            acEd.WriteMessage(I18n.TXT("@CPS_string3"));
                            // Flags 0 or 128 select open polylines, which serve as the axes.
                            SSF = new SelectionFilter(new TypedValue[]
                            {
                        new TypedValue((int)DxfCode.Operator, "<AND"),
                        new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                        new TypedValue((int)DxfCode.Operator, "<OR"),
                        new TypedValue((int)DxfCode.Int16, 0),
                        new TypedValue((int)DxfCode.Int16, 128),
                        new TypedValue((int)DxfCode.Operator, "OR>"),
                        new TypedValue((int)DxfCode.Operator, "AND>")
                            }); ;
                            acSSPrompt = acEd.GetSelection(PSelOpt, SSF);
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            if (acSSPrompt.Status == PromptStatus.OK)
                            {
                                SelectionSet SSEIXOS = acSSPrompt.Value;
                                // CAN_EIXOS2 is the running offset distance, and CAN_EIXOS stays
                                // the step that is added to it.
                                double CAN_EIXOS2 = CAN_EIXOS;
                                for (int i = 0; i < SSEIXOS.Count; i++)
                                {
                                    ObjectId PLDTM = SSEIXOS.GetObjectIds()[i];
                                    Polyline PLEIXO = trans.GetObject(PLDTM, OpenMode.ForWrite) as Polyline;
                                    // Axes and boundaries are both flattened to elevation 0 before
                                    // IntersectWith. These changes to the drawing are saved when
                                    // the transaction commits.
                                    PLEIXO.Elevation = 0;
                                    // G starts at -1 for each axis and changes sign with each side
                                    // pass; it goes to AGE_ROUND_OFFSET with the current distance.
                                    int G = -1;
                                    for (int j = 0; j < objSelSet.Count; j++)
                                    {
                                        ObjectId NOVPL = objSelSet.GetObjectIds()[j];
                                        Polyline PLTEMP = trans.GetObject(NOVPL, OpenMode.ForWrite) as Polyline;
                                        PLTEMP.Elevation = 0;

                                        if (PLTEMP != null)
                                        {

                                            Point3dCollection Intersec = new Point3dCollection();
                                            PLEIXO.IntersectWith(PLTEMP, Intersect.OnBothOperands, Intersec, IntPtr.Zero, IntPtr.Zero);
                                            // A boundary that the axis misses, or meets at a
                                            // single point, is skipped entirely.
                                            if (Intersec.Count > 1)
                                            {
                                                var TEMP_Layer = PLTEMP.Layer;
                                                var NTSLIST = new List<NTSPoint>();
                                                // Only vertices are copied, so arc segments of the
                                                // boundary become straight chords in the polygon.
                                                for (int i2 = 0; i2 < PLTEMP.NumberOfVertices; i2++)
                                                {
                                                    NTSLIST.Add(new NTSPoint(PLTEMP.GetPoint2dAt(i2).X, PLTEMP.GetPoint2dAt(i2).Y));
                                                }
                                                // Repeating the start point closes the ring, which
                                                // an NTS LinearRing requires.
                                                NTSLIST.Add(new NTSPoint(PLTEMP.StartPoint.X, PLTEMP.StartPoint.Y));
                                                var _NTSGEOM1 = new NTSPolygon(new NTSLinearRing(NTSLIST.ToArray()));

                                                var NTSLISTZERO = new List<NTSPoint>();
                                                for (int i2 = 0; i2 < PLEIXO.NumberOfVertices; i2++)
                                                {
                                                    NTSLISTZERO.Add(new NTSPoint(PLEIXO.GetPoint2dAt(i2).X, PLEIXO.GetPoint2dAt(i2).Y));
                                                }
                                                NTSLISTZERO = AGE.AGENGINE.AGE_EXTEND_CURVE(NTSLISTZERO, 1.0, new NTSPoint(0, 0));
                                                NTSPolyline _NTSGEOM2 = new NTSPolyline(NTSLISTZERO.ToArray());

                                                // Crosses decides whether any drawing happens for
                                                // this pair at all. If the processed axis line does
                                                // not cross the polygon, none of the offset passes
                                                // below run.
                                                if (_NTSGEOM1.Crosses(_NTSGEOM2))
                                                {
                                                    NTSLISTZERO = AGE.AGENGINE.AGE_EXTEND_CURVE(NTSLISTZERO, 1000.0, new NTSPoint(0, 0));
                                                    _NTSGEOM2 = new NTSPolyline(NTSLISTZERO.ToArray());
                                                    // The intersection of the polygon with a line is the
                                                    // part of the line lying inside it. It can come back
                                                    // as several pieces, and each piece is drawn as its
                                                    // own polyline.
                                                    var NTSIntersec = _NTSGEOM1.Intersection(_NTSGEOM2);
                                                    if (NTSIntersec != null)
                                                    {
                                                        for (int xg = 0; xg < NTSIntersec.NumGeometries; xg++)
                                                        {
                                                            List<NTSPoint> NTSArea = NTSIntersec.GetGeometryN(xg).Coordinates.ToList();
                                                            Point2dCollection OPA = new Point2dCollection();
                                                            foreach (var Coord in NTSArea)
                                                            {
                                                                OPA.Add(new Point2d(Coord.X, Coord.Y));
                                                            }
                                                            // The clipped axis is always drawn with the last
                                                            // argument set to true, unlike offsets, where it
                                                            // depends on IF_LINECHECK.
                                                            CriaPlineLayerLw(OPA, acDoc.GetLispSymbol("NOM_LAY_PLANTIO").ToString(), false, true);
                                                        }
                                                    }

                                                    // Two side passes: the first uses positive
                                                    // distances, and the second uses negative ones after
                                                    // CAN_EIXOS is negated at the end of the first pass.
                                                    for (int x = 0; x < 2; x++)
                                                    {
                                                        int IPX = 1;
                                                        bool CTRL_INTER_FIND1 = true;
                                                        while (CTRL_INTER_FIND1)
                                                        {
                                                            var TETI = 0;
                                                            bool IF_LINECHECK = false;
                                                            // TETI is IPX modulo PULAORI, so only every
                                                            // PULAORI-th offset gets IF_LINECHECK true. With
                                                            // PULAORI = 4, offsets 4, 8, 12 are flagged and the
                                                            // others are not. A PULAORI of 0 throws inside the
                                                            // try and ends in the catch below.
                                                            Math.DivRem(IPX, PULAORI, out TETI);
                                                            if (TETI == 0)
                                                            {
                                                                IF_LINECHECK = true;
                                                            }



                                                            // The sign of CAN_EIXOS2 picks the side of the axis.
                                                            // GetOffsetCurves can return several curves.
                                                            DBObjectCollection OFFSET_LIST = PLEIXO.GetOffsetCurves(CAN_EIXOS2);
                                                            // Each curve in OFFSET_LIST overwrites the flag, so
                                                            // the last curve's intersection result decides
                                                            // whether the march goes on.
                                                            CTRL_INTER_FIND1 = false;
                                                            foreach (var OFSET in OFFSET_LIST)
                                                            {
                                                                NTSLISTZERO = new List<NTSPoint>();
                                                                var OFFSETLOCAL = (OFSET as Polyline);
                                                                for (int i2 = 0; i2 < OFFSETLOCAL.NumberOfVertices; i2++)
                                                                {
                                                                    NTSLISTZERO.Add(new NTSPoint(OFFSETLOCAL.GetPoint2dAt(i2).X, OFFSETLOCAL.GetPoint2dAt(i2).Y));
                                                                }
                                                                NTSLISTZERO = AGE.AGENGINE.AGE_EXTEND_CURVE(NTSLISTZERO, 1000.0, new NTSPoint(0, 0));

                                                                // AGE_ROUND_OFFSET receives the side marker G and
                                                                // the distance without its sign.
                                                                NTSLISTZERO = AGE.AGENGINE.AGE_ROUND_OFFSET(NTSLISTZERO, G, Math.Abs(CAN_EIXOS2));
                                                                _NTSGEOM2 = new NTSPolyline(NTSLISTZERO.ToArray());

                                                                // Intersects is used here instead of Crosses, so an
                                                                // offset that only touches the boundary still keeps
                                                                // the march going.
                                                                if (_NTSGEOM1.Intersects(_NTSGEOM2))
                                                                {
                                                                    CTRL_INTER_FIND1 = true;
                                                                    NTSIntersec = _NTSGEOM1.Intersection(_NTSGEOM2);
                                                                    if (NTSIntersec != null)
                                                                    {
                                                                        for (int xg = 0; xg < NTSIntersec.NumGeometries; xg++)
                                                                        {
                                                                            List<NTSPoint> NTSArea = NTSIntersec.GetGeometryN(xg).Coordinates.ToList();
                                                                            Point2dCollection OPA = new Point2dCollection();
                                                                            foreach (var Coord in NTSArea)
                                                                            {
                                                                                OPA.Add(new Point2d(Coord.X, Coord.Y));
                                                                            }
                                                                            CriaPlineLayerLw(OPA, acDoc.GetLispSymbol("NOM_LAY_PLANTIO").ToString(), false, IF_LINECHECK);
                                                                        }
                                                                    }


                                                                }
                                                                else
                                                                {
                                                                    // The first offset that stops reaching the boundary
                                                                    // ends this side.
                                                                    CTRL_INTER_FIND1 = false;
                                                                }

                                                            }
                                                            // The distance grows by one step each round. With a
                                                            // step of 3, the first side uses 3, 6, 9…, and the
                                                            // second uses -3, -6, -9….
                                                            CAN_EIXOS2 = CAN_EIXOS2 + CAN_EIXOS;
                                                            IPX = IPX + 1;
                                                        }
                                                        // Both G and CAN_EIXOS flip once per pass. After the
                                                        // two passes they are back at their start values, so
                                                        // the next boundary again begins on the positive
                                                        // side.
                                                        G = G * (-1);
                                                        CAN_EIXOS = CAN_EIXOS * -1;
                                                        CAN_EIXOS2 = CAN_EIXOS;

                                                    }


                                                }

                                            }
                                        }


                                    }


                                }
                            }


                            // Reached only when the whole round succeeded, so the wait cursor is
                            // cleared and every change is saved together.
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            trans.Commit();
                        }
                        catch
                        {
                            // Catches any exception. It shows a generic message and aborts the
                            // transaction, which discards the elevation changes and everything
                            // else made in it.
                            System.Windows.Forms.MessageBox.Show("Error");
                            trans.Abort();
                        }
                    }
                }
                else
                {
                    // Reached when the boundary selection is not OK, for example on Enter or
                    // Escape. The prompt asks for a new step, defaults to the current one, and
                    // rejects zero and negative values.
                    PromptDoubleOptions PROPT = new PromptDoubleOptions(I18n.TXT("@CPS_string4"));
                    PROPT.DefaultValue = Convert.ToDouble(acDoc.GetLispSymbol("CAN_EIXOS"));
                    PROPT.UseDefaultValue = true;
                    PROPT.AllowNegative = false;
                    PROPT.AllowZero = false;
                    PromptDoubleResult pdr1 = acEd.GetDouble(PROPT);
                    // Declining the spacing prompt is the way out of the command.
                    if (pdr1.Status != PromptStatus.OK) { break; }
                    // Saving the step in the Lisp symbol makes it the value the next round and
                    // later runs read.
                    acDoc.SetLispSymbol("CAN_EIXOS", pdr1.Value);


                }

            }


        }
        /// <summary>
        /// Returns the same list object it receives, with one point inserted before the first
        /// coordinate and one appended after the last. The points come from PolarPT, called with
        /// the directions from the second point toward the first and from the second-last point
        /// toward the last. For [(0,0), (10,0)], angle1 is π and angle2 is 0. The list needs at
        /// least two coordinates.
        /// </summary>
        public static List<DotSpatial.Topology.Coordinate> XTEND(List<DotSpatial.Topology.Coordinate> COORDS, double DELTA)
        {
            // NEWCOORDS is the caller's list, not a copy, so the caller sees the added points.
            List<Coordinate> NEWCOORDS = COORDS;
            double angle1 = Math.Atan2(COORDS[0].Y - COORDS[1].Y, COORDS[0].X - COORDS[1].X);
            double angle2 = Math.Atan2(COORDS.Last().Y - COORDS[COORDS.Count - 2].Y, COORDS.Last().X - COORDS[COORDS.Count - 2].X);
            Coordinate POINT1 = PolarPT(COORDS[0], angle1, DELTA);
            Coordinate POINT2 = PolarPT(COORDS.Last(), angle2, DELTA);
            // Reversing, adding and reversing again puts POINT1 at the front of the list.
            NEWCOORDS.Reverse();
            NEWCOORDS.Add(POINT1);
            NEWCOORDS.Reverse();
            NEWCOORDS.Add(POINT2);
            return NEWCOORDS;

        }
        /// <summary>
        /// Totals polyline lengths by layer and opens the SOMALAY dialog when at least one polyline
        /// was found.
        /// </summary>
        [CommandMethod("K5147")]
        public static void somalayers()
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor acEd = acDoc.Editor;



            // Create a TypedValue array to define the filter criteria

            TypedValue[] acTypValAr = new TypedValue[1];

            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);

            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);



            // Assign the PromptSelectionResult object

            acSSPrompt = acEd.GetSelection();

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                // The four lists are rebuilt on every run and kept parallel: the same index refers
                // to one layer in each of them.
                LLAY = new List<string>();
                LQTD = new List<double>();
                LCMP = new List<double>();
                LMED = new List<double>();


                // Get the selection set object from the

                // PromptSelectionResult object

                SelectionSet acSSet = acSSPrompt.Value;



                // Start a transaction

                Transaction acTrans = acCurDb.TransactionManager.StartTransaction();

                using (acTrans)
                {
                    try
                    {

                        for (int i = 0; i < acSSet.Count; ++i)
                        {
                            ObjectId PLDTM = acSSet.GetObjectIds()[i];
                            // The as-cast turns entities that are not polylines into null, and the
                            // null check below skips them.
                            Polyline PLEIXO = acTrans.GetObject(PLDTM, OpenMode.ForRead) as Polyline;

                            if (PLEIXO != null)
                            {
                                string TEMP_Layer = PLEIXO.Layer;
                                double TEMP_LENGTH = PLEIXO.Length;
                                // Layer names are trimmed of spaces and upper-cased before
                                // grouping, so "Vias " and "VIAS" are counted under one key.
                                if (!LLAY.Contains(TEMP_Layer.Trim(' ').ToUpper()))
                                {
                                    LLAY.Add(TEMP_Layer.Trim(' ').ToUpper());
                                    LCMP.Add(TEMP_LENGTH);
                                    LQTD.Add(1);
                                    LMED.Add(TEMP_LENGTH);
                                }
                                else
                                {
                                    int INDEX__ = LLAY.IndexOf(TEMP_Layer.Trim(' ').ToUpper());
                                    LCMP[INDEX__] = LCMP[INDEX__] + TEMP_LENGTH;
                                    LQTD[INDEX__] = LQTD[INDEX__] + 1;
                                    // The mean is recalculated after each addition. Lengths 10 and
                                    // 20 on one layer give a total of 30, a count of 2 and a mean
                                    // of 15.
                                    LMED[INDEX__] = LCMP[INDEX__] / LQTD[INDEX__];
                                }
                            }

                        }
                        // The transaction only reads, so committing it changes nothing in the
                        // drawing.
                        acTrans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // Only AutoCAD runtime exceptions are caught here; other exception types
                        // propagate out of the command.
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        acTrans.Abort();
                    }
                }
                // An empty selection, or one with no polylines, shows no dialog.
                if (LLAY.Count > 0)
                {
                    Application.ShowModalDialog(new SOMALAY());
                }

            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

        }

        /// <summary>
        /// Each inner list must hold at least four strings: layer name, count, total and mean, in
        /// that order. A shorter list throws when its row is filled. Nothing is created if the user
        /// cancels the insertion-point prompt.
        /// </summary>
        public static void TabelaComprimentos(List<List<string>> LLAY)
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            PromptPointResult pPtRes;
            PromptPointOptions pPtOpts = new PromptPointOptions("");

            // Prompt for the start point  
            pPtOpts.Message = "\nIndique o ponto de inserção: ";
            pPtRes = acDoc.Editor.GetPoint(pPtOpts);
            if (pPtRes.Status == PromptStatus.OK)
            {
                Table TAB_PROP = new Table();
                TAB_PROP.TableStyle = acCurDb.Tablestyle;
                TAB_PROP.Layer = "0";
                TAB_PROP.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 7);
                // Two extra rows hold the title and the column headers, so data row i goes to
                // table row i + 2.
                TAB_PROP.NumRows = LLAY.Count + 2;
                TAB_PROP.NumColumns = 4;
                TAB_PROP.SetRowHeight(4);
                TAB_PROP.SetColumnWidth(15);
                TAB_PROP.Position = pPtRes.Value;
                // The per-column widths replace the uniform width of 15 set just above.
                TAB_PROP.Columns[0].Width = 60;
                TAB_PROP.Columns[1].Width = 15;
                TAB_PROP.Columns[2].Width = 25;
                TAB_PROP.Columns[3].Width = 25;

                // Row 0 holds the title and row 1 holds the headers; every cell uses text height
                // 2.
                TAB_PROP.SetTextHeight(0, 0, 2); TAB_PROP.SetTextString(0, 0, "COMPRIMENTOS POR LAYER");
                TAB_PROP.SetAlignment(0, 0, CellAlignment.MiddleCenter);


                TAB_PROP.SetTextHeight(1, 0, 2); TAB_PROP.SetTextString(1, 0, "NOME DO LAYER");
                TAB_PROP.SetAlignment(1, 0, CellAlignment.MiddleLeft);
                TAB_PROP.SetTextHeight(1, 1, 2); TAB_PROP.SetTextString(1, 1, "QTD");
                TAB_PROP.SetAlignment(1, 1, CellAlignment.MiddleCenter);
                TAB_PROP.SetTextHeight(1, 2, 2); TAB_PROP.SetTextString(1, 2, "TOTAL (m)");
                TAB_PROP.SetAlignment(1, 2, CellAlignment.MiddleCenter);
                TAB_PROP.SetTextHeight(1, 3, 2); TAB_PROP.SetTextString(1, 3, "MÉDIA (m)");
                TAB_PROP.SetAlignment(1, 3, CellAlignment.MiddleCenter);
                for (int i = 0; i < LLAY.Count; i++)
                {
                    TAB_PROP.SetTextHeight(i + 2, 0, 2); TAB_PROP.SetTextString(i + 2, 0, LLAY[i][0]);
                    TAB_PROP.SetAlignment(i + 2, 0, CellAlignment.MiddleLeft);
                    TAB_PROP.SetTextHeight(i + 2, 1, 2); TAB_PROP.SetTextString(i + 2, 1, LLAY[i][1]);
                    TAB_PROP.SetAlignment(i + 2, 1, CellAlignment.MiddleCenter);
                    TAB_PROP.SetTextHeight(i + 2, 2, 2); TAB_PROP.SetTextString(i + 2, 2, LLAY[i][2]);
                    TAB_PROP.SetAlignment(i + 2, 2, CellAlignment.MiddleCenter);
                    TAB_PROP.SetTextHeight(i + 2, 3, 2); TAB_PROP.SetTextString(i + 2, 3, LLAY[i][3]);
                    TAB_PROP.SetAlignment(i + 2, 3, CellAlignment.MiddleCenter);


                }
                // The layout is generated before the table is added to model space, after all
                // cells have their text.
                TAB_PROP.GenerateLayout();
                Transaction trans = acDoc.TransactionManager.StartTransaction();
                using (trans)
                {
                    // block table  
                    Autodesk.AutoCAD.DatabaseServices.BlockTable blocktable =
                        trans.GetObject(acDoc.Database.BlockTableId,
                        OpenMode.ForRead) as
                        Autodesk.AutoCAD.DatabaseServices.BlockTable;
                    // model space block table record  
                    Autodesk.AutoCAD.DatabaseServices.BlockTableRecord modelspacetablerecord =
                        trans.GetObject(blocktable[Autodesk.AutoCAD.DatabaseServices.BlockTableRecord.ModelSpace],
                        OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTableRecord;
                    // The table is appended to model space and registered with the transaction
                    // before the commit, so it is saved to the drawing.
                    modelspacetablerecord.AppendEntity(TAB_PROP);
                    trans.AddNewlyCreatedDBObject(TAB_PROP, true);
                    trans.Commit();
                }
            }
        }


        /// <summary>
        /// An instance command method, unlike the static ones above. It stores the selection in the
        /// field acSSPrompt0 and opens VINHACA modelessly only when the selection succeeds.
        /// </summary>
        [CommandMethod("K51N4464")]
        public void tela_vinhaca()
        {
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor acEd = acDoc.Editor;



            // Create a TypedValue array to define the filter criteria
            PromptSelectionOptions PSO = new PromptSelectionOptions();
            PSO.MessageForAdding = "\nSelecione as Curvas: ";

            // The filter accepts lightweight polylines on the NOM_LAY_PLANTIO layer or the
            // NOM_LAY_MATACAO layer whose group 70 flags are exactly 128 or 0, which means open
            // polylines. NOM_LAY_PLANTIO is the same layer name Offset_Simetrico passes to
            // CriaPlineLayerLw.
            TypedValue[] acTypValAr = new TypedValue[11];

            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<AND"), 0);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 2);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.LayerName, acDoc.GetLispSymbol("NOM_LAY_PLANTIO").ToString()), 3);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.LayerName, acDoc.GetLispSymbol("NOM_LAY_MATACAO").ToString()), 4);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 5);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 6);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Int16, 128), 7);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Int16, 0), 8);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 9);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "AND>"), 10);


            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);



            // Assign the PromptSelectionResult object

            acSSPrompt0 = acEd.GetSelection(PSO, acSelFtr);

            if (acSSPrompt0.Status == PromptStatus.OK)
            {
                // A modeless dialog leaves the drawing usable while VINHACA is open.
                Application.ShowModelessDialog(new VINHACA());
            }

        }
    }
}
