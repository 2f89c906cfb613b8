/*
 * Implements four AutoCAD commands. Each reads the vertices of selected lightweight polylines into
 * NetTopologySuite coordinates, passes them to AGENGINE routines, and draws the results. GOLLB
 * writes a length label for each open polyline, placed relative to one picked point, and keeps
 * asking for new selections until the user stops. GOPLL reads MIN and MAX from a modal dialog,
 * splits the selected lines into two groups, draws them in colours 4 and 1 on layer "0", and
 * places a summary table built by InsereLegendaParalelismo. GORDD draws circles of several radii
 * around a picked centre. VSO erases closed polylines that AGE_CHECK matches against an earlier
 * kept polyline on the same layer, then saves the affected layer names to a CSV file. The
 * dialog-driven commands receive their input through the static AGENGINE._parallelismRet and
 * AGENGINE._pivotRet, which are read only after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Colors;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using NetTopologySuite.Geometries;
using AGK_Translation_Loader;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// Labels lengths: the text height is asked once, then each pass takes a selection plus one
        /// point and places a length text for every polyline in that selection.
        /// </summary>
        [CommandMethod("GOLLB")]
        public void aeLabelLength()
        {
            // Stops before any prompt if the license login check fails.
            if (!Teltano.LicenseSystem.CheckLogin()) return;
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            string AlturaResposta = AGE.AGENGINE.AGE_PROMPT("N", "AlURA DO TEXTO", "Informe a altura do texto", 2, 0.1, 100.0, 0.6, false);
            // An empty answer from the height prompt ends the command without asking for a
            // selection.
            if (AlturaResposta != "")
            {
                ed.WriteMessage(I18n.TXT("@AGENGINE_037"));
                // DXF group 70 is the polyline flag word, and it must equal exactly 0 or 128. Bit
                // 1 (closed) is therefore excluded, so only open polylines are selectable, with or
                // without the linetype-generation bit 128.
                TypedValue[] filList = new TypedValue[7] { new TypedValue(-4, "<AND"), new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue(-4, "<OR"), new TypedValue(70, 128), new TypedValue(70, 0), new TypedValue(-4, "OR>"), new TypedValue(-4, "AND>") };
                SelectionFilter filter = new SelectionFilter(filList);
                PromptSelectionResult selRes = ed.GetSelection(filter);
                // Repeats until a selection is cancelled or comes back empty. Each pass gets a
                // fresh selection and its own transaction.
                while (selRes.Status == PromptStatus.OK)
                {
                    // Parsed with the current culture on every pass. The same answer is reused for
                    // every selection.
                    double AlturaTexto = Convert.ToDouble(AlturaResposta);
                    SelectionSet selSet = selRes.Value;
                    // This single point is shared by every polyline in the set, so all labels are
                    // positioned relative to the same pick.
                    PromptPointResult result = ed.GetPoint(I18n.TXT("@AGENGINE_047"));
                    if (result.Status == PromptStatus.OK)
                    {
                        Point3d spt = result.Value;

                        // The wait cursor stays set across loop passes and is restored only after
                        // the loop ends.
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                        using (Transaction trans = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                for (int i = 0; i < selSet.Count; i++)
                                {
                                    ObjectId idSel = selSet.GetObjectIds()[i];
                                    Polyline selectedObject = trans.GetObject(idSel, OpenMode.ForWrite) as Polyline;

                                    if (selectedObject != null)
                                    {
                                        string LAYER = selectedObject.Layer;

                                        List<Coordinate> Points = new List<Coordinate>();
                                        // Only vertex positions are read. Bulges are ignored, so
                                        // arc segments reach AGE_LABEL_LENGTH as straight chords,
                                        // and Z is dropped.
                                        for (int j = 0; j < selectedObject.NumberOfVertices; j++)
                                        {
                                            Points.Add(new Coordinate(selectedObject.GetPoint2dAt(j).X, selectedObject.GetPoint2dAt(j).Y));
                                        }

                                        // A polyline needs at least two vertices to have a length.
                                        // Shorter ones are skipped silently.
                                        if (Points.Count > 1)
                                        {
                                            // Item1 is the text position, Item2 the rotation
                                            // angle, and Item3 the length that is printed.
                                            var ret = AGENGINE.AGE_LABEL_LENGTH(Points, new Coordinate(spt.X, spt.Y), AlturaTexto);
                                            Coordinate Pt = ret.Item1;
                                            double ANG = ret.Item2;
                                            double LEN = ret.Item3;

                                            // The text is centred both ways on Pt. The length is
                                            // rounded to two decimals, so 12.345 prints as
                                            // "12.35", using the current culture's separator.
                                            CriaTexto(LEN.ToString("0.00"), AlturaTexto, new Point3d(Pt.X, Pt.Y, 0), ANG, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);

                                        }
                                    }
                                }
                                // One commit covers every polyline in the selection.
                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                // Exception here is the Autodesk.AutoCAD.Runtime alias, so only
                                // AutoCAD runtime errors are caught. Other exceptions leave the
                                // using block, which disposes the transaction and exits the
                                // command.
                                System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                                trans.Abort();
                            }
                        }

                        
                    }
                    // Prompts for the next selection. Cancelling it ends the loop.
                    ed.WriteMessage(I18n.TXT("@AGENGINE_037"));
                    selRes = ed.GetSelection(filter);
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Analyses parallelism. The dialog must return RETURN == 1; any other value ends the
        /// command silently.
        /// </summary>
        [CommandMethod("GOPLL")]
        public void aeParallelism()
        {
            if (!Teltano.LicenseSystem.CheckLogin()) return;
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new PARALLELISM());
            if ((AGENGINE._parallelismRet.RETURN == 1))
            {
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                Database db = doc.Database;

                ed.WriteMessage(I18n.TXT("@AGENGINE_037"));

                // Unlike GOLLB, this filter accepts both open and closed lightweight polylines.
                TypedValue[] filList = new TypedValue[3] { new TypedValue(-4, "<AND"), new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue(-4, "AND>") };
                PromptSelectionOptions opt = new PromptSelectionOptions();
                SelectionFilter filter = new SelectionFilter(filList);
                PromptSelectionResult selRes = ed.GetSelection(opt, filter);

                if (selRes.Status == PromptStatus.OK)
                {
                    SelectionSet selSet = selRes.Value;

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            List<List<Coordinate>> TOTALLINES = new List<List<Coordinate>>();
                            for (int i = 0; i < selSet.Count; i++)
                            {
                                ObjectId idSel = selSet.GetObjectIds()[i];
                                Polyline selectedObject = trans.GetObject(idSel, OpenMode.ForWrite) as Polyline;

                                if (selectedObject != null)
                                {
                                    List<Coordinate> Points = new List<Coordinate>();
                                    for (int j = 0; j < selectedObject.NumberOfVertices; j++)
                                    {
                                        Points.Add(new Coordinate(selectedObject.GetPoint2dAt(j).X, selectedObject.GetPoint2dAt(j).Y));
                                    }
                                    // Closed polylines get their first vertex appended again so
                                    // the closing segment is analysed too. For example, a 4-vertex
                                    // square becomes 5 points and 4 segments.
                                    if (selectedObject.Closed)
                                    {
                                        Points.Add(Points[0]);
                                    }
                                    // Polylines with fewer than two points give no segment and are
                                    // left out of TOTALLINES.
                                    if (Points.Count > 1)
                                    {
                                        TOTALLINES.Add(Points);
                                    }
                                }
                            }
                            // The transaction only read the polylines, so it is committed before
                            // analysis. The new geometry drawn below is not part of it.
                            trans.Commit();
                            // Returns five items: the two groups of lines, the total length, and
                            // two partial lengths. The legend pairs PERTOLEN with MIN and LONGELEN
                            // with MAX.
                            var ret = AGENGINE.AGE_PARALLELISM(TOTALLINES, AGENGINE._parallelismRet.MIN, AGENGINE._parallelismRet.MAX);
                            var POS = ret.Item1;
                            var NEG = ret.Item2;
                            var TOTALEN = ret.Item3;
                            var PERTOLEN = ret.Item4;
                            var LONGELEN = ret.Item5;

                            foreach (List<Coordinate> P in POS)
                            {
                                // Lines in the first group go on layer "0" in ACI colour 4. The
                                // legend's colour-4 row matches this group.
                                CriaPolyLayCor(P, "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 4), 0.5);
                            }

                            // Lines in the second group use ACI colour 1, matching the legend's
                            // colour-1 row.
                            foreach (List<Coordinate> P in NEG)
                            {
                                CriaPolyLayCor(P, "0", Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 1), 0.5);
                            }
                            // The legend asks for its own insertion point and uses its own
                            // transaction. Cancelling that point keeps the drawn lines but places
                            // no table.
                            InsereLegendaParalelismo(AGENGINE._parallelismRet.MIN, AGENGINE._parallelismRet.MAX, TOTALEN, PERTOLEN, LONGELEN);
                        }
                        catch (System.Exception ex)
                        {
                            // The error may come after the commit above, so trans is not aborted
                            // here: leaving the using block aborts it only if it is still open.
                            System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        }
                    }

                    // This is reached after both success and a caught error, so the cursor is
                    // always restored once a selection was made.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Builds a 6-row by 4-column summary table at a picked point in model space. Row 0 is the
        /// title and row 1 holds column headings. Rows 2 and 3 show a colour swatch, the limit, the
        /// length and its share of TOTALEN. Row 4 is the remainder and row 5 is the total. Example:
        /// with TOTALEN 200, LONGELEN 50 and PERTOLEN 30, the percentages are 25.00 and 15.00, and
        /// the remainder row shows 120.00 and 60.00. If TOTALEN is 0, double division gives NaN or
        /// Infinity, which are printed as such rather than thrown.
        /// </summary>
        public static void InsereLegendaParalelismo(double MIN,double MAX,double TOTALEN,double PERTOLEN,double LONGELEN)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            PromptPointResult Pprompt = ed.GetPoint(I18n.TXT("@NUMBERING_string4"));

            // Cancelling the point skips the whole table. Nothing is created or added to the
            // database.
            if (Pprompt.Status == PromptStatus.OK)
            {

                Autodesk.AutoCAD.DatabaseServices.Table table = new Autodesk.AutoCAD.DatabaseServices.Table();
                // Uses the drawing's current table style, so borders and any title-row merging
                // come from that style.
                table.TableStyle = db.Tablestyle;
                // Must come before any cell access, because indexes up to row 5 and column 3 are
                // used below.
                table.SetSize(6, 4);
                table.SetRowHeight(50);
                // Sets a uniform width first, then overrides each column: swatch 70, description
                // 220, length 150, percent 100, for a total of 540 drawing units.
                table.SetColumnWidth(100);
                table.Columns[0].Width = 70;
                table.Columns[1].Width = 220;
                table.Columns[2].Width = 150;
                table.Columns[3].Width = 100;


                table.Position = Pprompt.Value;

                //HEADER
                table.Cells[0, 0].TextHeight = 10;
                table.Cells[0, 0].Alignment = CellAlignment.MiddleCenter;
                table.Cells[0, 0].TextString = I18n.TXT("@GOPLL_string1");
                table.Cells[1, 0].TextHeight = 10;
                table.Cells[1, 0].Alignment = CellAlignment.MiddleCenter;
                table.Cells[1, 0].TextString = I18n.TXT("@GOPLL_string2");
                table.Cells[1, 1].TextHeight = 10;
                table.Cells[1, 1].Alignment = CellAlignment.MiddleCenter;
                table.Cells[1, 1].TextString = I18n.TXT("@GOPLL_string3");
                table.Cells[1, 2].TextHeight = 10;
                table.Cells[1, 2].Alignment = CellAlignment.MiddleCenter;
                table.Cells[1, 2].TextString = I18n.TXT("@GOPLL_string4");
                table.Cells[1, 3].TextHeight = 10;
                table.Cells[1, 3].Alignment = CellAlignment.MiddleCenter;
                table.Cells[1, 3].TextString = "%";
                // This call applies to all rows, so the later height of 30 replaces the height of
                // 50 set earlier.
                table.SetRowHeight(30);
                table.Rows[1].TextHeight = 10;
                table.Rows[2].TextHeight = 10;

                //RODAPE
                table.Cells[2, 0].BackgroundColor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 4);
                table.Cells[2, 1].Alignment = CellAlignment.MiddleCenter;
                table.Cells[2, 1].TextString = I18n.TXT("@GOPLL_string5") + MAX.ToString("0.00") + " m";
                table.Cells[2, 2].Alignment = CellAlignment.MiddleCenter;
                table.Cells[2, 2].TextString = LONGELEN.ToString("0.00");
                table.Cells[2, 3].Alignment = CellAlignment.MiddleCenter;
                // Share of the total length as a percentage: LONGELEN over TOTALEN times 100.
                table.Cells[2, 3].TextString = (LONGELEN / TOTALEN * 100).ToString("0.00");

                table.Rows[3].TextHeight = 10;
                // Row 3's swatch uses ACI 1, matching the second group drawn by GOPLL.
                table.Cells[3, 0].BackgroundColor = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 1);
                table.Cells[3, 1].Alignment = CellAlignment.MiddleCenter;
                table.Cells[3, 1].TextString = I18n.TXT("@GOPLL_string6") + MIN.ToString("0.00") + " m";
                table.Cells[3, 2].Alignment = CellAlignment.MiddleCenter;
                table.Cells[3, 2].TextString = PERTOLEN.ToString("0.00");
                table.Cells[3, 3].Alignment = CellAlignment.MiddleCenter;
                table.Cells[3, 3].TextString = (PERTOLEN / TOTALEN * 100).ToString("0.00");

                table.Rows[4].TextHeight = 10;
                // Merges columns 0 and 1 of row 4 so its label spans the swatch and description
                // columns, because this row has no colour.
                CellRange Crange = CellRange.Create(table, 4, 0, 4, 1);
                table.MergeCells(Crange);
                table.Cells[4, 0].Alignment = CellAlignment.MiddleCenter;
                table.Cells[4, 0].TextString = I18n.TXT("@GOPLL_string7");
                table.Cells[4, 2].Alignment = CellAlignment.MiddleCenter;
                // Remainder: the length in neither group, TOTALEN minus PERTOLEN and LONGELEN.
                table.Cells[4, 2].TextString = (TOTALEN - (PERTOLEN + LONGELEN)).ToString("0.00");
                table.Cells[4, 3].Alignment = CellAlignment.MiddleCenter;
                table.Cells[4, 3].TextString = ((TOTALEN - (PERTOLEN + LONGELEN)) / TOTALEN * 100).ToString("0.00");

                table.Rows[5].TextHeight = 10;
                Crange = CellRange.Create(table, 5, 0, 5, 1);
                table.MergeCells(Crange);
                table.Cells[5, 0].Alignment = CellAlignment.MiddleCenter;
                table.Cells[5, 0].TextString = I18n.TXT("@GOPLL_string8");
                table.Cells[5, 2].Alignment = CellAlignment.MiddleCenter;
                table.Cells[5, 2].TextString = TOTALEN.ToString("0.00");
                table.Cells[5, 3].Alignment = CellAlignment.MiddleCenter;
                // The total row always shows 100.00 as a fixed string rather than a computed
                // value.
                table.Cells[5, 3].TextString = "100.00";

                // Lays out the cells before the table is added to the database.
                table.GenerateLayout();

                // Always appends to model space, whatever space is current, in its own transaction
                // committed immediately.
                Transaction trans = doc.TransactionManager.StartTransaction();
                using (trans)
                {
                    BlockTable bt = (BlockTable)trans.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
                    BlockTableRecord btr = (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                    btr.AppendEntity(table);

                    trans.AddNewlyCreatedDBObject(table, true);
                    trans.Commit();
                }

            }
        }
        /// <summary>
        /// Draws circles for a pivot. The dialog supplies comma-separated radii in RODADOS, and the
        /// centre is picked after the dialog.
        /// </summary>
        [CommandMethod("GORDD")]
        public void aeRodados()
        {
            if (!Teltano.LicenseSystem.CheckLogin()) return;
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new PIVOT());

            if ((AGENGINE._pivotRet.RETURN == 1))
            {
                PromptPointResult Pprompt = ed.GetPoint("\nPonto central do pivô: ");

                // Splits on commas, so with a culture whose decimal separator is a comma, "12,5"
                // becomes two radii, 12 and 5.
                string[] STR = AGENGINE._pivotRet.RODADOS.Split(',');
                List<double> RAIOS = new List<double>();
                foreach (string S in STR)
                {
                    // Entries that do not parse are skipped silently. For example, "10, 20,x,30"
                    // yields the radii 10, 20 and 30.
                    try
                    {
                        double D = Convert.ToDouble(S.Trim());
                        RAIOS.Add(D);
                    }
                    catch
                    {

                    }
                }
                // If the centre prompt is cancelled, no circle is drawn even though the radii were
                // parsed.
                if (Pprompt.Status == PromptStatus.OK)
                {
                    Point3d CENTRO = Pprompt.Value;

                    foreach (double RADIUS in RAIOS)
                    {
                        // Each radius gives a list of points from AGE_CIRCLE around the centre's
                        // XY. Z is dropped.
                        var CIRC = AGENGINE.AGE_CIRCLE(new Coordinate(CENTRO.X, CENTRO.Y), RADIUS, 5);
                        // Radii that produce fewer than two points draw nothing.
                        if (CIRC.Count > 1)
                        {
                            CriaPlineLayerLWT(CIRC, "0", 0.0, true, false, false, 0.0);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Unlike the other commands, this one has no license check. It keeps one copy of matching
        /// closed polylines per layer.
        /// </summary>
        [CommandMethod("VSO")]
        public void weltetra_sbp()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            ed.WriteMessage("\nSelecione os limites permitidos: ");
            PromptSelectionOptions opt = new PromptSelectionOptions();
            opt.SingleOnly = false;
            // Flag word 1 or 129 means closed, with or without linetype generation, so only closed
            // polylines are selectable.
            TypedValue[] filList = new TypedValue[7] { new TypedValue(-4, "<AND"), new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue(-4, "<OR"), new TypedValue(70, 1), new TypedValue(70, 129), new TypedValue(-4, "OR>"), new TypedValue(-4, "AND>") };
            SelectionFilter filter = new SelectionFilter(filList);
            PromptSelectionResult selRes = ed.GetSelection(opt, filter);

            if (selRes.Status == PromptStatus.OK)
            {
                SelectionSet selSet = selRes.Value;

                Transaction trans = db.TransactionManager.StartTransaction();
                using (trans)
                {
                    try
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                        // BOUNDARIES, BOUNDLAY and BOUND run in parallel. Index k holds the kept
                        // rings, the layer name and the object ids for one layer.
                        List<List<List<Coordinate>>> BOUNDARIES = new List<List<List<Coordinate>>>();
                        List<string> BOUNDLAY = new List<string>();
                        List<List<ObjectId>> BOUND = new List<List<ObjectId>>();
                        List<string> DELLAYERS = new List<string>();

                        for (int i = 0; i < selSet.Count; i++)
                        {
                            ObjectId idSel = selSet.GetObjectIds()[i];
                            // Opened for write because a matched polyline is erased in this same
                            // transaction.
                            Polyline selectedObject = trans.GetObject(idSel, OpenMode.ForWrite) as Polyline;

                            if (selectedObject != null)
                            {
                                List<Coordinate> Points = new List<Coordinate>();
                                for (int j = 0; j < selectedObject.NumberOfVertices; j++)
                                {
                                    Points.Add(new Coordinate(selectedObject.GetPoint2dAt(j).X, selectedObject.GetPoint2dAt(j).Y));
                                }
                                // Repeats the first vertex so the ring is explicitly closed before
                                // comparison.
                                Points.Add(Points[0]);
                                // The first polyline seen on a layer is always kept, because there
                                // is nothing to compare it with.
                                if (!BOUNDLAY.Contains(selectedObject.Layer))
                                {
                                    BOUNDARIES.Add(new List<List<Coordinate>> { Points });
                                    BOUNDLAY.Add(selectedObject.Layer);
                                    BOUND.Add(new List<ObjectId> { idSel });
                                }
                                else
                                {


                                    int index = BOUNDLAY.IndexOf(selectedObject.Layer);
                                    bool CONTINUE = false;
                                    // The new ring is compared with every kept ring on its layer,
                                    // and any single true result marks it for erasure.
                                    foreach (List<Coordinate> inc in BOUNDARIES[index])
                                    {
                                        // An exception from AGE_CHECK is ignored, so that pair
                                        // counts as no match.
                                        try
                                        {
                                            CONTINUE |= AGENGINE.AGE_CHECK(inc, Points, 1, 0.8, true, false);
                                        }
                                        catch
                                        {

                                        }
                                    }

                                    if (!CONTINUE)
                                    {
                                        // Only unmatched polylines are added, so later polylines
                                        // are compared only against kept ones. Selection order
                                        // decides which of two matching polylines survives.
                                        BOUNDARIES[index].Add(Points);
                                        BOUND[index].Add(idSel);
                                    }
                                    else
                                    {
                                        selectedObject.Erase();
                                        // Each layer is recorded once, however many polylines were
                                        // erased on it.
                                        if (!DELLAYERS.Contains(selectedObject.Layer))
                                        {
                                            DELLAYERS.Add(selectedObject.Layer);
                                        }
                                    }
                                }
                            }
                        }
                        // The erasures are committed before the report dialog, so they remain even
                        // if saving is cancelled.
                        trans.Commit();

                        if (DELLAYERS.Count > 0)
                        {
                            System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
                            saveDialog.Title = "Gravação do relatório";
                            saveDialog.Filter = "CSV Files (*.CSV)|*.CSV";
                            saveDialog.FilterIndex = 2;
                            saveDialog.RestoreDirectory = true;
                            saveDialog.InitialDirectory = "c:\\teltano\\agrocad\\data\\";
                            if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // Sorted with the default string comparer. The file then gets one
                                // layer name per line and no header.
                                DELLAYERS.Sort();
                                using (System.IO.StreamWriter file = new System.IO.StreamWriter(saveDialog.FileName))
                                {
                                    foreach (string ROW in DELLAYERS) file.WriteLine(ROW);
                                    // Closing before OpenFileOrFolder ensures the content is
                                    // flushed to disk before the file is opened.
                                    file.Close();
                                    Teltano.Utils.TeltanoIO.OpenFileOrFolder(saveDialog.FileName, "");
                                }
                            }
                        }
                        else
                        {
                            // Shown when no selected polyline was erased.
                            System.Windows.Forms.MessageBox.Show("Nenhum talhão totalmente sobreposto foi identificado.");
                        }

                    }
                    catch (Exception ex)
                    {
                        // Catches only AutoCAD runtime exceptions, because of the Exception alias.
                        // Other errors, such as file-writing failures, leave the using block
                        // instead.
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        trans.Abort();
                    }
                }
            }
        }
    }
}
