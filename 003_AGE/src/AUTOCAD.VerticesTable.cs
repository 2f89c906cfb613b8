/*
 * Implements the GOVER command. It labels the vertices and sides of one closed lightweight
 * polyline, then either draws a vertex table or produces a memorial document, depending on how the
 * options dialog closed. After a login check, the modal VERTICES dialog fills
 * AGENGINE._verticesRet, whose RETURN, text height and flag values steer everything that follows.
 * Both branches select a polyline, copy its vertices into NetTopologySuite coordinates and pass
 * them, with a point the user picks, to AGENGINE.AGE_VERTICES_TABLE. Vertex numbers and segment
 * labels are then drawn from the point list and string rows it returns. Branch 1 lets the user
 * preview the start vertex with a marker before the table is placed; branch 2 takes one point and
 * hands the rows to AGENGINE.AGE_MEMORIAL.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// Everything runs against the active document. Both branches read the same four dialog
        /// values and repeat the same labelling code, so a change to one branch usually needs the
        /// same change in the other.
        /// </summary>
        [CommandMethod("GOVER")]
        public void aeVerticesTable()
        {
            // When the license login check fails, the command returns before any dialog or prompt
            // appears.
            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }
            Document psDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = psDoc.Editor;
            Database db = psDoc.Database;
            // ShowModalDialog blocks until the dialog closes; its results are then read from
            // AGENGINE._verticesRet, not from the dialog object.
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new VERTICES());
            // RETURN 1 selects the interactive table path and RETURN 2, checked further down,
            // selects the memorial path; if RETURN holds any other value at both checks, nothing
            // is drawn.
            if (AGENGINE._verticesRet.RETURN == 1)
            {
                double Htext = AGENGINE._verticesRet.HText;
                bool antH = AGENGINE._verticesRet.AntiH;
                bool numV = AGENGINE._verticesRet.NumerarV;
                int logr = AGENGINE._verticesRet.LabelSegs;
                // tipo is "H" when the AntiH option is set and "A" otherwise; it is only passed on
                // to AGE_VERTICES_TABLE, which decides what the letter means.
                string tipo = "H";
                if (!antH)
                {
                    tipo = "A";
                }
                ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@VERTICES_string1"));
                // Selection filter in DXF group codes: an LWPOLYLINE whose flag group 70 equals
                // exactly 1 (closed) or 129 (closed plus linetype generation). Open polylines and
                // any other flag combination are rejected at pick time.
                TypedValue[] acTypValAr = new TypedValue[7] { new TypedValue(-4, "<AND"), new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue(-4, "<OR"), new TypedValue(70, 1), new TypedValue(70, 129), new TypedValue(-4, "OR>"), new TypedValue(-4, "AND>") };
                var options = new PromptSelectionOptions();
                // SingleOnly ends the selection after one pick, which is why later code reads only
                // the first id of the set.
                options.SingleOnly = true;
                var filter = new SelectionFilter(acTypValAr);
                var result = ed.GetSelection(options, filter);
                // If the selection is cancelled or empty, the command ends without drawing
                // anything.
                if (result.Status == PromptStatus.OK)
                {
                    SelectionSet selectionSet = result.Value;

                    // PVertices is filled in its own short transaction because the preview loop
                    // below opens a new transaction for every pick and works from these in-memory
                    // coordinates.
                    List<NetTopologySuite.Geometries.Coordinate> PVertices = new List<NetTopologySuite.Geometries.Coordinate>();
                    using (Transaction transaction2 = db.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // Assuming the first object in the selection set is a polyline
                            Autodesk.AutoCAD.DatabaseServices.Polyline polyline = transaction2.GetObject(selectionSet.GetObjectIds()[0], OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;

                            if (polyline != null)
                            {
                                // Only the 2D vertex positions are copied; bulge and width data
                                // are not, so arc segments reach everything downstream as straight
                                // chords.
                                for (int i = 0; i < polyline.NumberOfVertices; i++)
                                {
                                    PVertices.Add(new NetTopologySuite.Geometries.Coordinate(polyline.GetPoint2dAt(i).X, polyline.GetPoint2dAt(i).Y));
                                }
                            }
                            transaction2.Commit();
                        }
                        catch
                        {
                            // Any failure is swallowed here. PVertices may then be empty, in which
                            // case the preview marks (0,0) and the later Count > 2 check stops the
                            // table step.
                            transaction2.Abort();
                        }
                    }
                    var P = new PromptPointOptions(AGK_Translation_Loader.I18n.TXT("@VERTICES_string2"));
                    // AllowNone lets the user press Enter to finish the preview loop; each
                    // accepted point redraws the start marker.
                    P.AllowNone = true;
                    var Pt = ed.GetPoint(P);
                    Autodesk.AutoCAD.Geometry.Point3d P3 = new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0);
                    // ciclo holds the id of the marker drawn in the previous round so it can be
                    // erased before the next one is drawn; the marker from the final pick stays in
                    // the drawing.
                    ObjectId ciclo = ObjectId.Null;
                    // The loop ends on Enter, Esc or any other non-OK status. P3 keeps the last
                    // accepted point, which is the raw pick and not the vertex it snapped to.
                    while (Pt.Status == PromptStatus.OK)
                    {
                        P3 = Pt.Value;
                        using (Transaction transaction = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                if (ciclo != ObjectId.Null)
                                {
                                    Entity eid = transaction.GetObject(ciclo, OpenMode.ForWrite) as Entity;
                                    if (eid != null)
                                    {
                                        eid.Erase();
                                    }
                                }
                                // This is a linear search for the vertex nearest the pick, and the
                                // strict < keeps the first of equally distant vertices. Example:
                                // vertices (0,0), (10,0) and (10,10) with a pick at (9,2) give
                                // distances of about 9.2, 2.2 and 8.1, so (10,0) is marked.
                                double dist = double.MaxValue;
                                NetTopologySuite.Geometries.Coordinate ptaux = new NetTopologySuite.Geometries.Coordinate(0,0);
                                foreach (var item in PVertices)
                                {
                                    if (item.Distance(new NetTopologySuite.Geometries.Coordinate(P3.X, P3.Y)) < dist)
                                    {
                                        dist = item.Distance(new NetTopologySuite.Geometries.Coordinate(P3.X, P3.Y));
                                        ptaux= item;
                                    }
                                }
                                Autodesk.AutoCAD.Colors.Color cor = Autodesk.AutoCAD.Colors.Color.FromRgb(0, 255, 255);
                                // AddDonut draws the marker at the chosen vertex, passing the text
                                // height, a cyan colour and "0". The returned id is kept so the
                                // next round can erase it.
                                ciclo = AddDonut(transaction, new Point2d(ptaux.X, ptaux.Y), Htext, cor, "0");
                                transaction.Commit();
                                // Committing first and then calling UpdateScreen makes the marker
                                // visible while the next point prompt is waiting.
                                ed.UpdateScreen();
                            }
                            catch
                            {
                                transaction.Abort();
                            }
                        }
                        Pt = ed.GetPoint(P);
                    }

                    // The table step runs only when both coordinates of the last pick are nonzero.
                    // If no point was accepted, P3 is still the origin and the step is skipped.
                    if (P3.X != 0 && P3.Y != 0)
                    {
                        // The wait cursor is set back to the default after the transaction block
                        // ends.
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        using (Transaction transaction = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                // Assuming the first object in the selection set is a polyline
                                var obij = selectionSet.GetObjectIds()[0];
                                // The polyline is opened again in this new transaction, but the
                                // vertex list collected before the loop is reused, not read again.
                                Autodesk.AutoCAD.DatabaseServices.Polyline polyline = transaction.GetObject(obij, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;

                                // At least three vertices are needed. With fewer, or if the object
                                // is not a polyline, nothing is drawn but the transaction still
                                // commits.
                                if (polyline != null && PVertices.Count > 2)
                                {
                                    List<List<string>> tab = new List<List<string>>();
                                    List<List<string>> memo = new List<List<string>>();
                                    // AGE_VERTICES_TABLE receives the vertices, the picked start
                                    // point and tipo. It returns the points used for labelling
                                    // (P2), the rows of strings (tab) and a second row list
                                    // (memo); the empty lists created here are replaced by its
                                    // result.
                                    List<NetTopologySuite.Geometries.Coordinate> P2 = new List<NetTopologySuite.Geometries.Coordinate>();
                                    (P2, tab, memo) = AGENGINE.AGE_VERTICES_TABLE(PVertices, new NetTopologySuite.Geometries.Coordinate(P3.X, P3.Y), tipo);
                                    // Vertex numbers start at 1 and follow the order of P2, each
                                    // centred on its point with zero rotation.
                                    if (numV)
                                    {
                                        for (int i = 0; i < P2.Count; i++)
                                        {
                                            var textp = CriaTexto((i + 1).ToString("0"), Htext, new Point3d(P2[i].X, P2[i].Y, 0), 0, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);
                                        }
                                    }
                                    // logr chooses the segment labels. 1 writes column 1 of each
                                    // row on one side of the segment, 2 adds column 3 on the other
                                    // side, and 3 adds column 4 instead; other positive values
                                    // behave like 1, and 0 draws none.
                                    if (logr > 0)
                                    {
                                        // i runs from 1 to P2.Count so that P2.Count segments are
                                        // labelled: P2[i-1] to P2[i], and in the last round the
                                        // closing segment from the last point back to the first.
                                        // Segment i reads row i-1 of tab, so tab needs at least
                                        // P2.Count rows.
                                        for (int i = 1; i < P2.Count + 1; i++)
                                        {
                                            if (i < P2.Count)
                                            {
                                                double Angs = AGENGINE.angpts(P2[i - 1], P2[i]);
                                                // Turning the angle by π whenever its cosine is
                                                // negative keeps the label from reading upside down.
                                                // Example: a segment at 135° (cosine about -0.71) is
                                                // labelled at 315°, while one at 45° keeps its
                                                // angle.
                                                if (Math.Cos(Angs) < 0)
                                                {
                                                    Angs += Math.PI;
                                                }
                                                // Both labels sit at the segment midpoint, moved one
                                                // text height along the perpendicular: Pta1 at the
                                                // angle plus 90° and Pta2 at the angle minus 90°.
                                                var PontoMedio = new NetTopologySuite.Geometries.Coordinate((P2[i - 1].X + P2[i].X) / 2, (P2[i - 1].Y + P2[i].Y) / 2);
                                                var Pta1 = AGENGINE.PolarPoint(PontoMedio, Angs + Math.PI / 2, Htext);
                                                var Pta2 = AGENGINE.PolarPoint(PontoMedio, Angs - Math.PI / 2, Htext);

                                                var ltexto = CriaTexto(tab[i - 1][1], Htext, new Point3d(Pta1.X, Pta1.Y, 0), Angs, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);
                                                switch (logr)
                                                {
                                                    case 2:
                                                        CriaTexto(tab[i - 1][3], Htext, new Point3d(Pta2.X, Pta2.Y, 0), Angs, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);
                                                        break;
                                                    case 3:
                                                        CriaTexto(tab[i - 1][4], Htext, new Point3d(Pta2.X, Pta2.Y, 0), Angs, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                // Closing segment: the same steps as above, using
                                                // the last point of P2 and the first.
                                                double Angs = AGENGINE.angpts(P2.Last(), P2[0]);
                                                if (Math.Cos(Angs) < 0)
                                                {
                                                    Angs += Math.PI;
                                                }
                                                var PontoMedio = new NetTopologySuite.Geometries.Coordinate((P2.Last().X + P2[0].X) / 2, (P2.Last().Y + P2[0].Y) / 2);
                                                var Pta1 = AGENGINE.PolarPoint(PontoMedio, Angs + Math.PI / 2, Htext);
                                                var Pta2 = AGENGINE.PolarPoint(PontoMedio, Angs - Math.PI / 2, Htext);

                                                var ltexto = CriaTexto(tab[i - 1][1], Htext, new Point3d(Pta1.X, Pta1.Y, 0), Angs, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);
                                                switch (logr)
                                                {
                                                    case 2:
                                                        CriaTexto(tab[i - 1][3], Htext, new Point3d(Pta2.X, Pta2.Y, 0), Angs, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);
                                                        break;
                                                    case 3:
                                                        CriaTexto(tab[i - 1][4], Htext, new Point3d(Pta2.X, Pta2.Y, 0), Angs, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    // InserirTabVertices receives both row lists and the text
                                    // height; it runs even when no numbers or labels were drawn.
                                    InserirTabVertices(tab, memo, Htext);

                                }
                                transaction.Commit();
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception exception339)
                            {
                                // Only AutoCAD runtime exceptions are caught here; the message is
                                // shown to the user and this transaction is aborted.
                                MessageBox.Show(exception339.Message.ToString());
                                transaction.Abort();
                            }
                        }
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                    }
                }
            }

            // Memorial path: the same selection and labelling as above, but the start point is
            // picked once, with no preview marker, and the rows go to AGE_MEMORIAL instead of a
            // drawing table.
            if (AGENGINE._verticesRet.RETURN == 2)
            {
                double Htext = AGENGINE._verticesRet.HText;
                bool antH = AGENGINE._verticesRet.AntiH;
                bool numV = AGENGINE._verticesRet.NumerarV;
                int logr = AGENGINE._verticesRet.LabelSegs;
                string tipo = "H";
                if (!antH)
                {
                    tipo = "A";
                }
                ed.WriteMessage(AGK_Translation_Loader.I18n.TXT("@VERTICES_string1"));
                TypedValue[] acTypValAr = new TypedValue[7] { new TypedValue(-4, "<AND"), new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue(-4, "<OR"), new TypedValue(70, 1), new TypedValue(70, 129), new TypedValue(-4, "OR>"), new TypedValue(-4, "AND>") };
                var options = new PromptSelectionOptions();
                options.SingleOnly = true;
                var filter = new SelectionFilter(acTypValAr);
                var result = ed.GetSelection(options, filter);
                if (result.Status == PromptStatus.OK)
                {
                    SelectionSet selectionSet = result.Value;
                    // Without AllowNone, Enter or Esc here gives a non-OK status and the command
                    // ends without changes.
                    var P = ed.GetPoint(AGK_Translation_Loader.I18n.TXT("@VERTICES_string2"));
                    if (P.Status == PromptStatus.OK)
                    {
                        Autodesk.AutoCAD.Geometry.Point3d P3 = P.Value;
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        using (Transaction transaction = db.TransactionManager.StartTransaction())
                        {
                            try
                            {

                                // Assuming the first object in the selection set is a polyline
                                var obij = selectionSet.GetObjectIds()[0];

                                Autodesk.AutoCAD.DatabaseServices.Polyline polyline = transaction.GetObject(obij, OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                                if (polyline != null)
                                {
                                    // In this branch the vertices are read inside the same
                                    // transaction that draws the labels.
                                    List<NetTopologySuite.Geometries.Coordinate> PVertices = new List<NetTopologySuite.Geometries.Coordinate>();
                                    for (int i = 0; i < polyline.NumberOfVertices; i++)
                                    {
                                        PVertices.Add(new NetTopologySuite.Geometries.Coordinate(polyline.GetPoint2dAt(i).X, polyline.GetPoint2dAt(i).Y));
                                    }
                                    
                                    double ar = polyline.Area / 10000;
                                    double per = polyline.Length;

                                    // As in the table path, fewer than three vertices skips
                                    // labelling and the memorial while the transaction still
                                    // commits.
                                    if (PVertices.Count > 2)
                                    {
                                        List<List<string>> tab = new List<List<string>>();
                                        List<List<string>> memo = new List<List<string>>();
                                        List<NetTopologySuite.Geometries.Coordinate> P2 = new List<NetTopologySuite.Geometries.Coordinate>();
                                        (P2, tab, memo) = AGENGINE.AGE_VERTICES_TABLE(PVertices, new NetTopologySuite.Geometries.Coordinate(P3.X, P3.Y), tipo);
                                        if (numV)
                                        {
                                            for (int i = 0; i < P2.Count; i++)
                                            {
                                                var textp = CriaTexto((i + 1).ToString("0"), Htext, new Point3d(P2[i].X, P2[i].Y, 0), 0, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);
                                            }
                                        }
                                        if (logr > 0)
                                        {
                                            // This is the same segment labelling as the table
                                            // path, including the closing segment and the
                                            // upside-down turn.
                                            for (int i = 1; i < P2.Count + 1; i++)
                                            {
                                                if (i < P2.Count)
                                                {
                                                    double Angs = AGENGINE.angpts(P2[i - 1], P2[i]);
                                                    if (Math.Cos(Angs) < 0)
                                                    {
                                                        Angs += Math.PI;
                                                    }
                                                    var PontoMedio = new NetTopologySuite.Geometries.Coordinate((P2[i - 1].X + P2[i].X) / 2, (P2[i - 1].Y + P2[i].Y) / 2);
                                                    var Pta1 = AGENGINE.PolarPoint(PontoMedio, Angs + Math.PI / 2, Htext);
                                                    var Pta2 = AGENGINE.PolarPoint(PontoMedio, Angs - Math.PI / 2, Htext);

                                                    var ltexto = CriaTexto(tab[i - 1][1], Htext, new Point3d(Pta1.X, Pta1.Y, 0), Angs, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);
                                                    switch (logr)
                                                    {
                                                        case 2:
                                                            CriaTexto(tab[i - 1][3], Htext, new Point3d(Pta2.X, Pta2.Y, 0), Angs, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);
                                                            break;
                                                        case 3:
                                                            CriaTexto(tab[i - 1][4], Htext, new Point3d(Pta2.X, Pta2.Y, 0), Angs, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);
                                                            break;
                                                    }
                                                }
                                                else
                                                {
                                                    double Angs = AGENGINE.angpts(P2.Last(), P2[0]);
                                                    if (Math.Cos(Angs) < 0)
                                                    {
                                                        Angs += Math.PI;
                                                    }
                                                    var PontoMedio = new NetTopologySuite.Geometries.Coordinate((P2.Last().X + P2[0].X) / 2, (P2.Last().Y + P2[0].Y) / 2);
                                                    var Pta1 = AGENGINE.PolarPoint(PontoMedio, Angs + Math.PI / 2, Htext);
                                                    var Pta2 = AGENGINE.PolarPoint(PontoMedio, Angs - Math.PI / 2, Htext);

                                                    var ltexto = CriaTexto(tab[i - 1][1], Htext, new Point3d(Pta1.X, Pta1.Y, 0), Angs, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);
                                                    switch (logr)
                                                    {
                                                        case 2:
                                                            CriaTexto(tab[i - 1][3], Htext, new Point3d(Pta2.X, Pta2.Y, 0), Angs, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);
                                                            break;
                                                        case 3:
                                                            CriaTexto(tab[i - 1][4], Htext, new Point3d(Pta2.X, Pta2.Y, 0), Angs, TextHorizontalMode.TextMid, TextVerticalMode.TextVerticalMid);
                                                            break;
                                                    }
                                                }
                                            }
                                        }

                                        // AGE_MEMORIAL gets the table rows, the vertices in the
                                        // polyline's own order and the template file name
                                        // "MEMORIAL_TEMPLATE.docx".
                                        AGENGINE.AGE_MEMORIAL(tab, PVertices, "MEMORIAL_TEMPLATE.docx");

                                    }
                                }
                                transaction.Commit();
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception exception339)
                            {
                                // Only AutoCAD runtime exceptions are caught; the user sees the
                                // message and the transaction is aborted.
                                MessageBox.Show(exception339.Message.ToString());
                                transaction.Abort();
                            }
                        }
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                    }
                }
            }
        }
    }
}
