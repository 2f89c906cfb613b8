/*
 * Registers AutoCAD commands that read selected lightweight polylines or points into
 * NetTopologySuite Coordinate lists, pass them to AGENGINE geometry routines, and draw the results
 * back into the drawing. Most commands get the active document, prompt for a selection filtered by
 * DXF entity type, and copy vertices inside a transaction. The lists are then handed to an
 * AGENGINE call such as AGE_ENCLOSED_AREAS, AGE_POLYGON_GRID, AGE_SAMPLES_BYGRID, AGE_GET_LL or
 * AGE_SUM_AREAS. Output is created through helpers such as CriaPlineLayer, CriaPT and CriaPonto,
 * or as text placed by InserirResumoCoordenada and InserirResumoArea. GOGRD relies on shared
 * static state: the GRID dialog must fill AGENGINE._gridRet before the command reads its return
 * flag, cell size and output mode.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Microsoft.Win32;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Teltano;
using AGK_Translation_Loader;

namespace AGE
{
    // AUTOCAD OPERATIONS
    public partial class AUTOCAD
    {
        /// <summary>
        /// Draws enclosed areas from two polyline selections. The first selection is read into LLL1
        /// and the second into LLL2, both are passed to AGENGINE.AGE_ENCLOSED_AREAS, and each
        /// returned coordinate list is drawn as a new polyline on layer "0". Cancelling either
        /// prompt ends the command with nothing drawn.
        /// </summary>
        [CommandMethod("aeENC")]
        public void aeENC()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database db = acDoc.Database;

            ed.WriteMessage(I18n.TXT("@GOFARM_string8"));
            // The filter admits only LWPOLYLINE entities, so the Polyline cast below is expected
            // to succeed; the null check still skips anything that does not cast.
            TypedValue[] fl = { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };
            SelectionFilter selF = new SelectionFilter(fl);
            PromptSelectionResult selRes = ed.GetSelection(selF);

            if (selRes.Status == PromptStatus.OK)
            {
                SelectionSet SSetDrw = selRes.Value;

                ed.WriteMessage(I18n.TXT("@GOFARM_string3"));

                TypedValue[] fl2 = { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };
                SelectionFilter selF2 = new SelectionFilter(fl2);
                PromptSelectionResult selRes2 = ed.GetSelection(selF2);

                if (selRes2.Status == PromptStatus.OK)
                {
                    SelectionSet SSetBou = selRes2.Value;

                    using (Transaction Tx = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // LLL1 holds the rings from the first selection, LLL2 those from the
                            // second, and LLL3 receives the rings returned by the engine.
                            List<List<Coordinate>> LLL1 = new List<List<Coordinate>>();
                            List<List<Coordinate>> LLL2 = new List<List<Coordinate>>();
                            List<List<Coordinate>> LLL3 = new List<List<Coordinate>>();

                            for (int i = 0; i < SSetDrw.Count; i++)
                            {
                                //Tu creas un ObjectId de la entidad a partir de la Selección
                                ObjectId Obj = SSetDrw.GetObjectIds()[i];
                                //Abres la entidad en Modo Escritura
                                Polyline PL2D = Tx.GetObject(Obj, OpenMode.ForWrite) as Polyline;

                                if (PL2D != null)
                                {
                                    List<Coordinate> L = new List<Coordinate>();

                                    for (int x = 0; x < PL2D.NumberOfVertices; x++)
                                    {
                                        L.Add(new Coordinate(PL2D.GetPoint2dAt(x).X, PL2D.GetPoint2dAt(x).Y));
                                    }

                                    // A closed polyline stores its first vertex only once, so that
                                    // vertex is appended again to make the ring end where it
                                    // starts; a closed square with 4 vertices yields 5
                                    // coordinates.
                                    if (PL2D.Closed)
                                    {
                                        L.Add(new Coordinate(PL2D.GetPoint2dAt(0).X, PL2D.GetPoint2dAt(0).Y));
                                    }

                                    // Lists with fewer than three coordinates are dropped. An open
                                    // two-vertex polyline gives 2 coordinates and is skipped,
                                    // while a closed two-vertex one gives 3 and is kept.
                                    if (L.Count > 2)
                                    {
                                        LLL1.Add(L);
                                    }
                                }
                            }


                            // Same vertex extraction as the loop above, applied to the second
                            // selection and stored in LLL2.
                            for (int i = 0; i < SSetBou.Count; i++)
                            {
                                //Tu creas un ObjectId de la entidad a partir de la Selección
                                ObjectId Obj = SSetBou.GetObjectIds()[i];
                                //Abres la entidad en Modo Escritura
                                Polyline PL2D = Tx.GetObject(Obj, OpenMode.ForWrite) as Polyline;

                                if (PL2D != null)
                                {
                                    List<Coordinate> L = new List<Coordinate>();
                                    for (int x = 0; x < PL2D.NumberOfVertices; x++)
                                    {
                                        L.Add(new Coordinate(PL2D.GetPoint2dAt(x).X, PL2D.GetPoint2dAt(x).Y));
                                    }
                                    if (PL2D.Closed)
                                    {
                                        L.Add(new Coordinate(PL2D.GetPoint2dAt(0).X, PL2D.GetPoint2dAt(0).Y));
                                    }
                                    if (L.Count > 2)
                                    {
                                        LLL2.Add(L);
                                    }
                                }
                            }

                            (List<List<Coordinate>>, List<double>) TP = AGENGINE.AGE_ENCLOSED_AREAS(LLL1, LLL2);
                            // Only Item1, the list of coordinate rings, is drawn. The List<double>
                            // in Item2 is not read in this command.
                            LLL3 = TP.Item1;

                            foreach (List<Coordinate> lll3 in LLL3)
                            {
                                CriaPlineLayer(lll3, "0", 0, true);
                            }

                            // Commit comes after every polyline is drawn, so an AutoCAD runtime
                            // exception anywhere in the loops aborts the transaction. Other
                            // exception types are not caught here.
                            Tx.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception Er)
                        {
                            // Rollbacks the transaction if an error occurs
                            Tx.Abort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a grid over polygons. After a license check, the GRID dialog collects settings
        /// into AGENGINE._gridRet. Each selected polyline is then passed with the cell size D to
        /// AGE_POLYGON_GRID, and each returned list is drawn as a polyline, a centroid point, or
        /// both.
        /// </summary>
        [CommandMethod("GOGRD")]
        public void aeGRD()
        {
            // Without a successful login check the command returns before any dialog or prompt is
            // shown.
            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }

            // The outer try wraps the dialog and the whole command. Its empty catch ends the
            // command silently on any exception, including types the inner catch does not handle.
            try
            {
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new GRID());
                // ShowModalDialog blocks until GRID closes, so _gridRet is read only after the
                // dialog has written it. Any RETURN value other than 1 ends the command.
                if (AGENGINE._gridRet.RETURN == 1)
                {
                    Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                    Editor ed = acDoc.Editor;
                    Database db = acDoc.Database;

                    ed.WriteMessage(I18n.TXT("@GOGRD_string1"));
                    TypedValue[] fl = { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };
                    SelectionFilter selF = new SelectionFilter(fl);
                    PromptSelectionResult selRes = ed.GetSelection(selF);

                    if (selRes.Status == PromptStatus.OK)
                    {
                        SelectionSet SSetDrw = selRes.Value;

                        // Diam is read once from the dialog result and used as the cell size for
                        // every polygon.
                        double Diam = AGENGINE._gridRet.D;

                        using (Transaction Tx = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                List<List<Coordinate>> LLL = new List<List<Coordinate>>();
                                // The output layer defaults to "0". It takes the layer of the
                                // first selected entity only when that entity is a Polyline; later
                                // polylines do not change it, so all output goes to one layer.
                                string IL = "0";

                                for (int i = 0; i < SSetDrw.Count; i++)
                                {
                                    //Tu creas un ObjectId de la entidad a partir de la Selección
                                    ObjectId Obj = SSetDrw.GetObjectIds()[i];
                                    //Abres la entidad en Modo Escritura
                                    Polyline PL2D = Tx.GetObject(Obj, OpenMode.ForWrite) as Polyline;

                                    if (PL2D != null)
                                    {
                                        if (i == 0)
                                        {
                                            IL = PL2D.Layer;
                                        }

                                        List<Coordinate> L = new List<Coordinate>();
                                        for (int x = 0; x < PL2D.NumberOfVertices; x++)
                                        {
                                            L.Add(new Coordinate(PL2D.GetPoint2dAt(x).X, PL2D.GetPoint2dAt(x).Y));
                                        }
                                        if (PL2D.Closed)
                                        {
                                            L.Add(new Coordinate(PL2D.GetPoint2dAt(0).X, PL2D.GetPoint2dAt(0).Y));
                                        }
                                        // The threshold here is more than one coordinate, lower
                                        // than the three that aeENC requires, so an open
                                        // two-vertex polyline is still passed to the grid routine.
                                        if (L.Count > 1)
                                        {
                                            LLL.Add(L);
                                        }
                                    }
                                }

                                // OQDES selects the output: "0" draws cell polylines, "1" draws a
                                // point at each cell's centroid, and "2" draws both. Any other
                                // value draws nothing for every cell.
                                string OQDES = AGENGINE._gridRet.OQDES;

                                foreach (List<Coordinate> lll in LLL)
                                {
                                    List<List<Coordinate>> LLL_RES = AGENGINE.AGE_POLYGON_GRID(lll, Diam);
                                    foreach (List<Coordinate> lll_res in LLL_RES)
                                    {
                                        if (OQDES == "0" || OQDES == "2")
                                        {
                                            CriaPlineLayer(lll_res, IL, 0, true);
                                        }

                                        if (OQDES == "1" || OQDES == "2")
                                        {
                                            // The centroid comes from AGENGINE.AGE_CENTROID and is
                                            // placed at Z = 0 on the same layer IL as the cells.
                                            Coordinate C = AGENGINE.AGE_CENTROID(lll_res);
                                            CriaPT(new List<double>() { C.X, C.Y, 0 }, IL);
                                        }
                                    }
                                }

                                Tx.Commit();
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception Er)
                            {
                                // Rollbacks the transaction if an error occurs
                                Tx.Abort();
                            }
                        }

                    }
                }
            }
            catch
            {
                
            }
        }


        /// <summary>
        /// Connects selected points into open polylines. The points are ordered by
        /// PROGRESS.SortByDistance and walked in that order, and a new polyline starts whenever the
        /// step to the next point reaches the maximum distance the user entered. Unlike the other
        /// commands here, it is static.
        /// </summary>
        [CommandMethod("aeLGP")]
        public static void LGP()
        {
            // Get the current document and database
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor ed = acDoc.Editor;

            SelectionFilter filter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "POINT") });
            PromptSelectionOptions opts = new PromptSelectionOptions
            {
                MessageForAdding = "Select Points:",
                AllowDuplicates = false
            };

            // Only POINT entities are selectable, and AllowDuplicates is false, so picking the
            // same point twice adds it once.
            PromptSelectionResult response = ed.GetSelection(opts, filter);

            if (response.Status == PromptStatus.Cancel)
                return;

            if (response.Status == PromptStatus.Error)
                return;

            SelectionSet selectionSet = response.Value;

            int nCnt = selectionSet.Count;

            ObjectId[] idArray = selectionSet.GetObjectIds();

            // The distance must be positive because negative and zero values are rejected.
            // DefaultValue is set to 20.
            PromptDistanceOptions PD = new PromptDistanceOptions("\nDistância Máxima: ");
            PD.AllowNegative = false;
            PD.AllowNone = false;
            PD.AllowZero = false;
            PD.AllowArbitraryInput = true;
            PD.DefaultValue = 20;

            var rPromptDouble = acDoc.Editor.GetDistance(PD);

            if (rPromptDouble.Status == PromptStatus.Cancel)
                return;

            if (rPromptDouble.Status == PromptStatus.Error)
                return;

            double GGV = rPromptDouble.Value;

            // Start the transaction
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                List<Coordinate> LC = new List<Coordinate>();

                for (int i = 0; i < nCnt; i++)
                {
                    // This is a direct cast because the selection filter limits objects to POINT,
                    // which map to DBPoint.
                    DBPoint acPoint = (DBPoint)acTrans.GetObject(idArray[i], OpenMode.ForRead, false);

                    Coordinate COO = new Coordinate(acPoint.Position.X, acPoint.Position.Y);

                    LC.Add(COO);
                }

                List<Coordinate> L = PROGRESS.SortByDistance(LC);

                // Sorted Cooodinates to begin the Process
                List<Coordinate> LN = new List<Coordinate>();
                // LN is the run being built. It starts with the first sorted point, so the
                // selection must hold at least one point.
                LN.Add(L[0]); // Primeiro Ponto será o Inicial já no LN

                for (int i = 1; i < L.Count; i++)
                {
                    // Consecutive points 0.01 or less apart are skipped as duplicates. The
                    // comparison always uses the previous sorted point L[i-1], even when that
                    // point was itself skipped.
                    if (L[i - 1].Distance(L[i]) > 0.01)
                    {
                        // Worked case with GGV = 20 and sorted steps of 5, 5, 30, 5: the first
                        // three points form one run. The step of 30 draws that run and starts a
                        // new one, which gets the fifth point and is drawn after the loop.
                        if (L[i - 1].Distance(L[i]) < GGV)
                        {
                            LN.Add(L[i]);
                        }
                        else
                        {
                            // A run of a single point is discarded rather than drawn, so only runs
                            // with two or more vertices become polylines.
                            if (LN.Count() > 1)
                            {
                                CriaPlineLayer(LN, "0", 0, false);
                            }
                            LN = new List<Coordinate>();
                            LN.Add(L[i]);
                        }
                    }
                }

                // The loop never draws the last run, so it is drawn here if it has at least two
                // points.
                if (LN.Count > 1)
                {
                    CriaPlineLayer(LN, "0", 0, false);
                }
                acTrans.Commit();
            }
        }

        /// <summary>
        /// Grids the area covered by a set of points. It first ensures the fields layer exists,
        /// then collects the selected points, builds a boundary with AGENGINE.AGE_BOUNDARY, and
        /// draws each list returned by AGE_POLYGON_GRID on layer "0".
        /// </summary>
        [CommandMethod("aePTG")]
        public void aePTG()
        {
            Cria_Layer(AGENGINE.LAY_FIELDS, AGENGINE.RGB_FIELDS);

            // Get the current document and database
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor ed = acDoc.Editor;

            List<Coordinate> P = new List<Coordinate>();

            SelectionFilter filter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "POINT") });
            PromptSelectionOptions opts = new PromptSelectionOptions
            {
                MessageForAdding = "Select Points:",
                AllowDuplicates = false
            };

            PromptSelectionResult response = ed.GetSelection(opts, filter);

            if (response.Status == PromptStatus.OK)
            {
                SelectionSet selectionSet = response.Value;

                ObjectId[] idArray = selectionSet.GetObjectIds();
                // Start the transaction
                using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                {
                    // Unlike the catch in aeENC, this catch takes every exception type and aborts
                    // this transaction.
                    try
                    {
                        // The cell-size prompt runs inside the transaction. Pressing Enter accepts
                        // the default of 10, and any non-OK status returns, which disposes the
                        // transaction without committing.
                        PromptDistanceOptions pd1 = new PromptDistanceOptions("\nTamanho da quadrícula: ");
                        pd1.DefaultValue = 10;
                        pd1.UseDefaultValue = true;
                        var rPromptDouble = ed.GetDistance(pd1);

                        if (rPromptDouble.Status != PromptStatus.OK)
                            return;

                        double Diam = rPromptDouble.Value;

                        // Iterates through all point found with specific objectIds
                        for (int i = 0; i < selectionSet.Count; i++)
                        {
                            DBPoint acPoint = (DBPoint)acTrans.GetObject(idArray[i], OpenMode.ForRead, false);

                            Coordinate COO = new Coordinate(acPoint.Position.X, acPoint.Position.Y);

                            P.Add(COO);
                        }

                        // Here AGE_POLYGON_GRID receives the boundary array built from the points,
                        // not a polyline ring as in GOGRD.
                        Coordinate[] cPTs = AGENGINE.AGE_BOUNDARY(P);
                        List<List<Coordinate>> LLL = AGENGINE.AGE_POLYGON_GRID(cPTs, Diam);

                        foreach (List<Coordinate> lll in LLL)
                        {
                            CriaPlineLayer(lll, "0", 0, true);
                        }

                        acTrans.Commit();
                    }
                    catch
                    {
                        // Rollbacks the transaction if an error occurs
                        acTrans.Abort();
                    }

                }

            }
        }

        /// <summary>
        /// Replaces selected points with grid samples. Each point's XY goes to P and its XYZ to PZ,
        /// and the original is then erased. AGE_SAMPLES_BYGRID receives the boundary of P, the 3D
        /// points and the cell size, and the coordinates it returns are drawn with CriaPonto.
        /// </summary>
        [CommandMethod("aeSMG")]
        public void aeSMG()
        {
            // Get the current document and database
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor ed = acDoc.Editor;

            List<Coordinate> P = new List<Coordinate>();
            List<CoordinateZ> PZ = new List<CoordinateZ>();

            SelectionFilter filter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "POINT") });
            PromptSelectionOptions opts = new PromptSelectionOptions
            {
                MessageForAdding = "Select Points:",
                AllowDuplicates = false
            };

            PromptSelectionResult response = ed.GetSelection(opts, filter);

            if (response.Status == PromptStatus.OK)
            {
                SelectionSet selectionSet = response.Value;

                ObjectId[] idArray = selectionSet.GetObjectIds();
                // Start the transaction
                using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                {
                    try
                    {
                        PromptDistanceOptions pd1 = new PromptDistanceOptions("\nTamanho da quadrícula: ");
                        pd1.DefaultValue = 10;
                        pd1.UseDefaultValue = true;
                        var rPromptDouble = ed.GetDistance(pd1);

                        if (rPromptDouble.Status != PromptStatus.OK)
                            return;

                        double Diam = rPromptDouble.Value;

                        // Iterates through all point found with specific objectIds
                        for (int i = 0; i < selectionSet.Count; i++)
                        {
                            // Each point is opened for write because it is erased after its
                            // coordinates are copied. The erase happens inside this transaction,
                            // so the abort in the catch below leaves the originals in place.
                            DBPoint acPoint = (DBPoint)acTrans.GetObject(idArray[i], OpenMode.ForWrite, false);

                            Coordinate COO = new Coordinate(acPoint.Position.X, acPoint.Position.Y);
                            CoordinateZ COOZ = new CoordinateZ(acPoint.Position.X, acPoint.Position.Y, acPoint.Position.Z);

                            P.Add(COO);
                            PZ.Add(COOZ);
                            acPoint.Erase();
                        }

                        Coordinate[] cPTs = AGENGINE.AGE_BOUNDARY(P);
                        // Z values travel only through PZ, since P and the boundary carry XY only.
                        // The returned coordinates supply the Z of the new points.
                        Coordinate[] cSMP = AGENGINE.AGE_SAMPLES_BYGRID(cPTs, PZ, Diam);

                        foreach (Coordinate cPTS in cSMP)
                        {
                            CriaPonto(new Autodesk.AutoCAD.Geometry.Point3d(cPTS.X, cPTS.Y, cPTS.Z));
                        }

                        acTrans.Commit();
                    }
                    catch
                    {
                        // Rollbacks the transaction if an error occurs
                        acTrans.Abort();
                    }
                }
            }
        }
        
        /// <summary>
        /// Reports the coordinates of a picked point. The drawing XY is converted with AGE_GET_LL
        /// using the code in COORDINATES.AE_EPSG_CODE, a point is drawn at the pick, and three
        /// formatted lines are handed to InserirResumoCoordenada.
        /// </summary>
        [Autodesk.AutoCAD.Runtime.CommandMethod("GOPTO")]
        public void aePT()
        {
            // Get the current document and database
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor ed = acDoc.Editor;

            PromptPointResult RES;
            PromptPointOptions PPOINT = new PromptPointOptions("");
            PPOINT.Message = I18n.TXT("@AGENGINE_041");
            // AllowNone lets the user press Enter. That returns a non-OK status, so nothing is
            // drawn.
            PPOINT.AllowNone = true;
            RES = acDoc.Editor.GetPoint(PPOINT);

            if (RES.Status == PromptStatus.OK)
            {
                Autodesk.AutoCAD.Geometry.Point3d AP = RES.Value;

                List<Coordinate> LLV = new List<Coordinate>()
                {
                    new Coordinate(AP.X, AP.Y)
                };
                // A single coordinate is passed in, so only RLLV[0] is read from the result.
                List<Coordinate> RLLV = AGENGINE.AGE_GET_LL(LLV, Convert.ToInt32(COORDINATES.AE_EPSG_CODE));
                List<string> STRRES = new List<string>();
                // The three text lines are, in order: drawing X , Y to 2 decimals (1234.567 prints
                // as 1234.57); RLLV[0].Y before RLLV[0].X to 7 decimals; and the same pair in
                // degrees, minutes and seconds from AGE_DECIMAL_DMS.
                STRRES.Add(AP.X.ToString("0.00") + " , " + AP.Y.ToString("0.00"));
                STRRES.Add(RLLV[0].Y.ToString("0.0000000") + " , " + RLLV[0].X.ToString("0.0000000"));
                STRRES.Add(AGENGINE.AGE_DECIMAL_DMS(RLLV[0].Y) + " , " + AGENGINE.AGE_DECIMAL_DMS(RLLV[0].X));
                CriaPonto(AP);

                InserirResumoCoordenada(STRRES, AP);
            }
        }

        /// <summary>
        /// Places a one-column, four-row table at a second picked point. Row 0 holds a translated
        /// heading and rows 1 to 3 hold LSTR[0], LSTR[1] and LSTR[2], so LSTR needs at least three
        /// entries. A two-vertex line from PT to the picked point links the table to the source
        /// point. If the pick is cancelled, nothing is added.
        /// </summary>
        public static void InserirResumoCoordenada(List<string> LSTR, Autodesk.AutoCAD.Geometry.Point3d PT)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = acDoc.Database;


            PromptPointResult PP = acDoc.Editor.GetPoint(I18n.TXT("@GOFARM_string12"));

            if (PP.Status == PromptStatus.OK)
            {
                Table acTable = new Table();
                acTable.TableStyle = db.Tablestyle;

                // Row height 3, column width 20 and text height 1 are in drawing units. Each row's
                // alignment is set before its text.
                acTable.NumRows = 4;
                acTable.NumColumns = 1;
                acTable.SetRowHeight(3);
                acTable.Color = Autodesk.AutoCAD.Colors.Color.FromRgb(255, 255, 255);

                acTable.SetColumnWidth(0, 20);
                acTable.Position = PP.Value;

                acTable.SetTextHeight(0, 0, 1);
                acTable.SetAlignment(0, 0, CellAlignment.MiddleCenter);
                acTable.SetTextString(0, 0, I18n.TXT("@AGENGINE_042"));
                acTable.SetAlignment(1, 0, CellAlignment.MiddleCenter);

                acTable.SetTextHeight(1, 0, 1);
                acTable.SetTextString(1, 0, LSTR[0]);
                acTable.SetAlignment(2, 0, CellAlignment.MiddleCenter);

                acTable.SetTextHeight(2, 0, 1);
                acTable.SetTextString(2, 0, LSTR[1]);
                acTable.SetAlignment(3, 0, CellAlignment.MiddleCenter);

                acTable.SetTextHeight(3, 0, 1);
                acTable.SetTextString(3, 0, LSTR[2]);

                // GenerateLayout lays out the table from the rows, sizes and text set above,
                // before the table is added to the database.
                acTable.GenerateLayout();

                List<Coordinate> LC = new List<Coordinate>()
                {
                    new Coordinate(PT.X, PT.Y),
                    new Coordinate(PP.Value.X, PP.Value.Y)
                };

                // The connecting line is drawn through CriaPlineLayer before the table's own
                // transaction starts. The table itself is appended to model space below.
                CriaPlineLayer(LC, "0", 0, false);

                using (Transaction acTrans = acDoc.TransactionManager.StartTransaction())
                {
                    BlockTable acBlkTbl = acTrans.GetObject(acDoc.Database.BlockTableId,
                                               OpenMode.ForRead) as BlockTable;
                    // Open the Block table record Model space for write
                    BlockTableRecord acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                              OpenMode.ForWrite) as BlockTableRecord;

                    // Add the table to model space
                    acBlkTblRec.AppendEntity(acTable);
                    // AddNewlyCreatedDBObject registers the new table with the transaction, so it
                    // is saved when the transaction commits.
                    acTrans.AddNewlyCreatedDBObject(acTable, true);
                    acTrans.Commit();
                }
            }
        }


        /// <summary>
        /// Sums the areas of the selected closed polylines. The document is locked, vertices are
        /// collected into LLL1, and AGENGINE.AGE_SUM_AREAS is called. The last value it returns is
        /// converted to hectares and passed to InserirResumoArea.
        /// </summary>
        [CommandMethod("GOSUM")]
        public void aeSUM()
        {
            using (DocumentLock acLckDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = acDoc.Editor;
                Database db = acDoc.Database;

                ed.WriteMessage(I18n.TXT("@AGENGINE_039"));
                // The filter requires LWPOLYLINE and group code 70 equal to 1 or 129. Flag 1 marks
                // a closed polyline and 128 marks linetype generation, so open polylines cannot be
                // selected.
                TypedValue[] fl = { new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue(-4, "<OR"), new TypedValue((int)DxfCode.Int16, 1), new TypedValue((int)DxfCode.Int16, 129), new TypedValue(-4, "OR>") };
                SelectionFilter selF = new SelectionFilter(fl);
                PromptSelectionResult selRes = ed.GetSelection(selF);

                if (selRes.Status == PromptStatus.OK)
                {
                    SelectionSet SS = selRes.Value;

                    using (Transaction Tx = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            List<List<Coordinate>> LLL1 = new List<List<Coordinate>>();

                            for (int i = 0; i < SS.Count; i++) // For para fazer a soma da área total
                            {
                                //Tu creas un ObjectId de la entidad a partir de la Selección
                                ObjectId Obj = SS.GetObjectIds()[i];
                                //Abres la entidad en Modo Escritura
                                Polyline PL2D = Tx.GetObject(Obj, OpenMode.ForWrite) as Polyline;

                                if (PL2D != null)
                                {
                                    List<Coordinate> L = new List<Coordinate>();
                                    for (int x = 0; x < PL2D.NumberOfVertices; x++)
                                    {
                                        L.Add(new Coordinate(PL2D.GetPoint2dAt(x).X, PL2D.GetPoint2dAt(x).Y));
                                    }
                                    if (PL2D.Closed)
                                    {
                                        L.Add(new Coordinate(PL2D.GetPoint2dAt(0).X, PL2D.GetPoint2dAt(0).Y));
                                    }
                                    // Unlike aeENC and GOGRD, there is no vertex-count check here:
                                    // every polyline read is passed to the area sum.
                                    LLL1.Add(L);
                                }
                            }

                            // The last element of the AGE_SUM_AREAS result is divided by 10000 and
                            // shown with two decimals, so 25000 becomes "2.50 ha". Dividing by
                            // 10000 gives hectares when drawing units are metres.
                            string Area = (AGENGINE.AGE_SUM_AREAS(LLL1).Last() / 10000).ToString("0.00") + " ha";

                            InserirResumoArea(Area);
                            Tx.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception Er)
                        {
                            // Rollbacks the transaction if an error occurs
                            Tx.Abort();
                        }
                    }
                }
            }
        }
    }
}
