/*
 * Adds three AutoCAD commands to the partial form class, each working on the active document
 * through its own transactions. One reads a semicolon-separated text file and draws it as a Table
 * at a picked point in model space, with a title row, a header row, data rows and a total row.
 * Another turns two selections of lightweight polylines into DotSpatial boundary polygons and
 * lines. It then replaces each line that meets a boundary with new polylines for the parts inside
 * it. The third names each selected field boundary after the first attribute of an AREA_DE_TALHAO
 * block found inside it, counts and measures the selected access lines per name, and hands the
 * totals and the LISP variable LRG to Tabela_Areas_Linhas. In that command, block attribute
 * heights are scaled down in a first transaction and back up in the second, and the boundary
 * polygons and their names sit in two lists that share one index.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using System.IO;
using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using DotSpatial.Projections.Transforms;
using AGK_Translation_Loader;
using Autodesk.AutoCAD.GraphicsSystem;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {


        /// <summary>
        /// Builds the area table from the file. The first line holds the title in its first field
        /// and the column headers after it, the last line is the total row, and every line between
        /// is a data row. The user may drop the final column, and nothing is drawn unless a point
        /// is picked.
        /// </summary>
        [CommandMethod("k1n5748741")]
        public static void Tabela_Areas()
        {
            bool sim = true;
            Document doc = AcApp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            List<List<string>> listacsv = new List<List<string>>();
            // Each line becomes a list of its semicolon-separated fields, read with the system
            // default encoding; the fields stay as text and are not trimmed.
            StreamReader sw = new StreamReader("c:\\teltano\\agrocad\\data\\temp.txt", System.Text.Encoding.Default);
            string linha = sw.ReadLine();
            while (linha != null)
            {
                listacsv.Add(linha.Split(';').ToList());
                linha = sw.ReadLine();
            }
            sw.Close();
            // Scans every row after the header, the total row included, for a nonzero number in
            // the final field. A field that does not parse is passed over by the empty catch, and
            // the scan stops at the first nonzero value, which sets areaZerada.
            bool areaZerada = false;
            for (int j = 1; j < listacsv.Count; j++)
            {
                try
                {
                    if (Convert.ToDouble(listacsv[j].Last()) != 0)
                    {
                        areaZerada |= sim;
                        break;
                    }
                }
                catch { }
            }

            // When the final column holds no nonzero value it is dropped without asking; otherwise
            // the user chooses in a yes/no box, and answering No drops it too.
            var exclAmbiental0 = false;
            if (!areaZerada)
                exclAmbiental0 = true;
            else if (MessageBox.Show(I18n.TXT("@4004_$006"), I18n.TXT("@4004_$007"), MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.No)
                exclAmbiental0 = true;
            if (exclAmbiental0)
            {
                // The bound stops before the last row, so the total row keeps its final field; the
                // total-row block below reads it from there.
                for (int j = 0; j < listacsv.Count - 1; j++)
                {
                    listacsv[j].RemoveAt(listacsv[j].Count - 1);
                }
            }
            // A cancelled or failed point prompt ends the command with nothing added to the
            // drawing.
            PromptPointResult resPnt1 = ed.GetPoint("\nInsertion Point: ");
            if (resPnt1.Status == PromptStatus.OK)
            {
                Autodesk.AutoCAD.DatabaseServices.Table iTable = new Autodesk.AutoCAD.DatabaseServices.Table();
                iTable.TableStyle = db.Tablestyle;
                // Rows are the file's line count plus one, because the header line yields both the
                // title row and the header row. Columns are the header line's field count minus
                // the title field, counted after any removal. Example: a four-line file whose
                // five-field header lost its final column gives five rows and three columns.
                iTable.SetSize(listacsv.Count + 1, listacsv[0].Count - 1);
                iTable.SetRowHeight(50);
                iTable.SetColumnWidth(100);
                iTable.BreakOptions =
                    TableBreakOptions.EnableBreaking |
                    TableBreakOptions.RepeatTopLabels | TableBreakOptions.AllowManualHeights;
                iTable.Position = resPnt1.Value;
                iTable.Cells[0, 0].TextHeight = 10;
                iTable.Cells[0, 0].Alignment = CellAlignment.MiddleCenter;
                // Row 0 carries only the title, taken from field 0 of the first line.
                iTable.Cells[0, 0].TextString = listacsv[0][0];
                iTable.SetRowHeight(30);
                iTable.Rows[1].TextHeight = 10;
                // Fill the table
                for (int col = 1; col < listacsv[0].Count; col++)
                {
                    // Header text is shifted one column left because field 0 of the first line is
                    // the title, not a header.
                    iTable.Cells[1, col - 1].TextString = listacsv[0][col];
                }

                // File rows 1 to Count-2 land on table rows 2 to Count-1, one below their own
                // index, which leaves table row Count free for the totals.
                for (int row = 1; row < listacsv.Count - 1; row++)
                {
                    for (int col = 0; col < listacsv[row].Count; col++)
                    {
                        iTable.Cells[row + 1, col].TextHeight = 10;
                        iTable.Cells[row + 1, col].Alignment = CellAlignment.MiddleCenter;
                        iTable.Cells[row + 1, col].TextString = listacsv[row][col];
                    }
                }

                List<string> real = new List<string>();
                // The column layout of the total row decides which fields are shown. A 4-field row,
                // or a dropped extra column, means 3 cells are written, otherwise 4. The
                // percentage cell is always the literal "100.0".
                if (listacsv.Last().Count == 4 || exclAmbiental0)
                    real = new List<string>() { listacsv.Last().Last(), listacsv.Last()[0], "100.0" };
                else
                    real = new List<string>() { listacsv.Last()[4], listacsv.Last()[0], listacsv.Last()[1], "100.0" };

                // The totals go to the last table row, index listacsv.Count. Example: with total
                // fields f0 to f4 and the column kept, the cells read f4, f0, f1, "100.0"; with it
                // dropped they read f4, f0, "100.0", since the total row still holds its final
                // field.
                for (int col = 0; col < real.Count; col++)
                {
                    iTable.Cells[listacsv.Count, col].TextHeight = 10;
                    iTable.Cells[listacsv.Count, col].Alignment = CellAlignment.MiddleCenter;
                    iTable.Cells[listacsv.Count, col].TextString = real[col];
                }
                // The layout is computed before the table joins the drawing; one transaction then
                // appends it to model space using the drawing's current table style.
                iTable.GenerateLayout();
                Transaction tr = doc.TransactionManager.StartTransaction();
                using (tr)
                {
                    BlockTable bt = (BlockTable)tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
                    BlockTableRecord btr = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace],
                        OpenMode.ForWrite);
                    btr.AppendEntity(iTable);
                    tr.AddNewlyCreatedDBObject(iTable, true);
                    tr.Commit();
                }
            }
        }

        // Método que realiza o comando k791311n(cortar linhas). Utiliza uma polyline externa que mostra a largura da faixa. Uma polyline  interna que mostra a linha do media ou interna e uma array com o objeto polygono criado a partir da polyline externa.
        // Dois selectSets são criados, totalizando as polylines. Caso uma linha interna cruze uma linha externa a mesma será cortada e criado duas linhas novas a partir dos tracechos da linha interna.
        [CommandMethod("k791311n")]
        public static void cortar_linhas_internas()
        {
            Document doc = AcApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            {
                // Both prompts use this filter, so only objects of DXF type LWPOLYLINE can be
                // picked. The first selection gives the boundaries and the second the lines to
                // clip, and cancelling either one ends the command.
                TypedValue[] typedValue = new TypedValue[1];
                typedValue.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                SelectionFilter filter = new SelectionFilter(typedValue);
                PromptSelectionResult resultado = ed.GetSelection(filter);
                if (resultado.Status == PromptStatus.OK)
                {
                    SelectionSet EXTERNAS = resultado.Value;
                    PromptSelectionResult resultado_INTERNA = ed.GetSelection(filter);
                    if (resultado_INTERNA.Status == PromptStatus.OK)
                    {
                        SelectionSet INTERNAS = resultado_INTERNA.Value;
                        List<DotSpatial.Topology.Polygon> polys = new List<DotSpatial.Topology.Polygon>();
                        List<DotSpatial.Topology.LineString> listalinhainterna1 =
                            new List<DotSpatial.Topology.LineString>();
                        using (Transaction tr = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                // Every boundary is closed back to its first vertex whether or not
                                // the polyline is flagged closed, so an open polyline still
                                // becomes a polygon ring. Only vertices are read, so arc segments
                                // become straight edges.
                                for (int i = 0; i < EXTERNAS.Count; i++)
                                {
                                    ObjectId polylineId2 = EXTERNAS.GetObjectIds()[i];
                                    Polyline polyline2 = tr.GetObject(polylineId2, OpenMode.ForRead) as Polyline;
                                    List<DotSpatial.Topology.Coordinate> PTS =
                                        new List<DotSpatial.Topology.Coordinate>();
                                    if (polyline2 != null)
                                    {
                                        string original_layer1 = polyline2.Layer;
                                        for (int j = 0; j < polyline2.NumberOfVertices; j++)
                                        {
                                            PTS.Add(new DotSpatial.Topology.Coordinate((polyline2.GetPoint2dAt(j).X),
                                                (polyline2.GetPoint2dAt(j).Y)));
                                        }

                                        PTS.Add(PTS[0]);
                                        var ring = new DotSpatial.Topology.LinearRing(PTS.ToArray());
                                        polys.Add(new DotSpatial.Topology.Polygon(ring));
                                    }
                                }

                                // Lines are opened for write because each one that meets a
                                // boundary is erased after its pieces are drawn; lines that meet
                                // no boundary stay untouched.
                                for (int i = 0; i < INTERNAS.Count; i++)
                                {
                                    ObjectId polylineId = INTERNAS.GetObjectIds()[i];
                                    Polyline polyline1 = tr.GetObject(polylineId, OpenMode.ForWrite) as Polyline;
                                    List<DotSpatial.Topology.Coordinate> PTS =
                                        new List<DotSpatial.Topology.Coordinate>();
                                    if (polyline1 != null)
                                    {
                                        string original_layer = polyline1.Layer;
                                        for (int j = 0; j < polyline1.NumberOfVertices; j++)
                                        {
                                            PTS.Add(new DotSpatial.Topology.Coordinate((polyline1.GetPoint2dAt(j).X),
                                                (polyline1.GetPoint2dAt(j).Y)));
                                        }

                                        // A closed line gets its first point repeated so that its
                                        // closing segment is part of the geometry.
                                        if (polyline1.Closed)
                                            PTS.Add(PTS[0]);
                                        DotSpatial.Topology.LineString pol = new DotSpatial.Topology.LineString(PTS.ToArray());
                                        foreach (DotSpatial.Topology.Polygon p in polys)
                                        {
                                            if (p.Intersects(pol))
                                            {
                                                // The intersection holds only the parts of the line
                                                // lying inside or on the polygon, and each part
                                                // becomes its own polyline. Example: a line passing
                                                // straight through one boundary yields a single
                                                // inner piece, and its two outer ends are not
                                                // redrawn.
                                                DotSpatial.Topology.IGeometry intersection = (p.Intersection(pol));
                                                if (intersection != null)
                                                {
                                                    for (int numero_geometrias = 0;
                                                         numero_geometrias < intersection.NumGeometries;
                                                         numero_geometrias++)
                                                    {
                                                        Point2dCollection ponto_poly = new Point2dCollection();
                                                        foreach (DotSpatial.Topology.Coordinate s in intersection
                                                                     .GetGeometryN(
                                                                         numero_geometrias).Coordinates)
                                                        {
                                                            ponto_poly.Add(new Point2d(s.X, s.Y));
                                                        }

                                                        // Each piece is drawn on the original line's layer
                                                        // through CriaPlineLayer, with the same flag and
                                                        // LineWeight000 for every piece. A line meeting two
                                                        // boundaries gets pieces from both.
                                                        CriaPlineLayer(ponto_poly, original_layer, false, LineWeight.LineWeight000);
                                                    }

                                                    // Erase sits inside the loop over boundaries. If a
                                                    // line meets a second boundary, the object is
                                                    // already erased, so Erase is skipped.
                                                    if (!polyline1.IsErased)
                                                        polyline1.Erase();
                                                }
                                            }
                                        }
                                    }
                                }

                                // New pieces and erasures are committed together. An AutoCAD
                                // runtime exception shows its message and aborts, rolling back the
                                // erasures made in this transaction, while other exception types
                                // are not caught here.
                                tr.Commit();
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception ex)
                            {
                                MessageBox.Show(ex.Message.ToString());
                                tr.Abort();
                            }
                        }
                    }
                }
            }
            // Puts the cursor back to the default once the command ends, whichever path it took.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Totals access lines per field. The first selection is the field boundaries and the
        /// second the access lines; each line touching a field within 0.01 adds one to that field's
        /// count and its inside length to the field's sum.
        /// </summary>
        [CommandMethod("k5034r14r6")]
        public static void somar_larguras()
        {
            // Get the current document and database, and start a transaction 
            Document doc = AcApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;
            {
                TypedValue[] typedValue = new TypedValue[1];
                typedValue.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 0);
                SelectionFilter filter = new SelectionFilter(typedValue);
                PromptSelectionResult resultado = ed.GetSelection(filter);
                if (resultado.Status == PromptStatus.OK)
                {
                    SelectionSet TALHAO_INTERNO = resultado.Value;
                    PromptSelectionResult resultado_INTERNA = ed.GetSelection(filter);
                    if (resultado_INTERNA.Status == PromptStatus.OK)
                    {
                        SelectionSet ACESSO_INTERNO = resultado_INTERNA.Value;
                        List<DotSpatial.Topology.Polygon> polys = new List<DotSpatial.Topology.Polygon>();
                        // Receives one entry per boundary polygon, in the same order as polys.
                        // Each entry holds the boundary's handle until a block label replaces it,
                        // and the contador loop below relies on that shared index.
                        List<string> handle = new List<string>();
                        using (Transaction tr = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                {
                                    // Every AREA_DE_TALHAO block in the drawing has its attribute
                                    // heights cut to a thousandth before the boundaries are
                                    // searched, and the second transaction multiplies them back by
                                    // 1000. Any exception in this step aborts it without a
                                    // message, and the command goes on.
                                    TypedValue[] typedValue1 = new TypedValue[1];
                                    typedValue1.SetValue(new TypedValue((int)DxfCode.BlockName, "AREA_DE_TALHAO"),
                                        0);
                                    SelectionFilter filter1 = new SelectionFilter(typedValue1);
                                    var T1 = ed.SelectAll(filter1);
                                    if (T1.Status == PromptStatus.OK)
                                    {
                                        foreach (ObjectId objectId in T1.Value.GetObjectIds())
                                        {
                                            BlockReference blockRef =
                                                tr.GetObject(objectId, OpenMode.ForWrite) as BlockReference;
                                            AttributeCollection attCol = blockRef.AttributeCollection;
                                            if (attCol.Count > 0)
                                            {
                                                foreach (ObjectId arId in attCol)
                                                {
                                                    DBObject obj = tr.GetObject(arId, OpenMode.ForWrite);
                                                    if (obj is AttributeReference attRef)
                                                    {
                                                        // Example: a height of 2.5 becomes 0.0025 here and
                                                        // 2.5 again after the later multiply by 1000.
                                                        attRef.Height *= 0.001;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    tr.Commit();
                                }
                            }
                            catch
                            {
                                tr.Abort();
                            }
                        }

                        using (Transaction tr = db.TransactionManager.StartTransaction())
                        {
                            // The block filter is built once and reused for the search inside
                            // every boundary.
                            TypedValue[] typedValueBloco = new TypedValue[1];
                            typedValueBloco.SetValue(new TypedValue((int)DxfCode.BlockName, "AREA_DE_TALHAO"), 0);
                            SelectionFilter filterBloco = new SelectionFilter(typedValueBloco);

                            try
                            {
                                for (int i = 0; i < TALHAO_INTERNO.Count; i++)
                                {
                                    ObjectId polylineId = TALHAO_INTERNO.GetObjectIds()[i];
                                    Polyline polyline1 = tr.GetObject(polylineId, OpenMode.ForRead) as Polyline;
                                    List<DotSpatial.Topology.Coordinate> PTS =
                                        new List<DotSpatial.Topology.Coordinate>();
                                    // The 3D point list skips repeated vertices and serves only as
                                    // the crossing polygon for the block search.
                                    Point3dCollection pointCollection = new Point3dCollection();
                                    if (polyline1 != null)
                                    {
                                        string original_layer = polyline1.Layer;
                                        for (int k = 0; k < polyline1.NumberOfVertices; k++)
                                        {
                                            PTS.Add(new DotSpatial.Topology.Coordinate(
                                                (polyline1.GetPoint2dAt(k).X),
                                                (polyline1.GetPoint2dAt(k).Y)));
                                            if (!pointCollection.Contains(new Point3d(
                                                    (polyline1.GetPoint2dAt(k).X),
                                                    (polyline1.GetPoint2dAt(k).Y), 0)))
                                                pointCollection.Add(new Point3d(
                                                    (polyline1.GetPoint2dAt(k).X),
                                                    (polyline1.GetPoint2dAt(k).Y), 0));
                                        }

                                        // PTS is closed back to its first vertex so the DotSpatial
                                        // ring is valid even for an open polyline.
                                        PTS.Add(PTS[0]);
                                        if (!pointCollection.Contains(new Point3d(
                                                (polyline1.GetPoint2dAt(0).X),
                                                (polyline1.GetPoint2dAt(0).Y), 0)))
                                            pointCollection.Add(new Point3d((polyline1.GetPoint2dAt(0).X),
                                                (polyline1.GetPoint2dAt(0).Y), 0));
                                        var ring = new DotSpatial.Topology.LinearRing(PTS.ToArray());
                                        polys.Add(new DotSpatial.Topology.Polygon(ring));

                                        {
                                            handle.Add(polyline1.Handle.ToString());
                                            // Finds blocks crossing or inside the boundary
                                            // outline. Each one found overwrites this boundary's
                                            // name with its first attribute's text, so with
                                            // several blocks the last one wins and with none the
                                            // handle string stays as the name. Example: a boundary
                                            // holding one block whose first attribute reads T12 is
                                            // named T12.
                                            var T1 = ed.SelectCrossingPolygon(pointCollection, filterBloco);
                                            if (T1.Status == PromptStatus.OK)
                                            {
                                                foreach (ObjectId objectId in T1.Value.GetObjectIds())
                                                {
                                                    BlockReference blockRef =
                                                        tr.GetObject(objectId, OpenMode.ForRead) as
                                                            BlockReference;
                                                    tr.GetObject(blockRef.BlockTableRecord, OpenMode.ForRead)
                                                        .Dispose();
                                                    AttributeCollection attCol = blockRef.AttributeCollection;
                                                    if (attCol.Count > 0)
                                                    {
                                                        AttributeReference attRef =
                                                            (AttributeReference)tr.GetObject(attCol[0], OpenMode.ForRead);
                                                        handle[handle.Count - 1] = attRef.TextString;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                List<string> handle_distinct = new List<string>();
                                List<TAB_SOMA> TABELA_SOMATORIOS = new List<TAB_SOMA>();
                                // The LRG LISP value is read once and passed on to
                                // Tabela_Areas_Linhas unchanged. A null result converts to 0, and
                                // text that is not a number throws a FormatException, which is not
                                // the exception type caught below.
                                double area = Convert.ToDouble(doc.GetLispSymbol("LRG"));
                                for (int i = 0; i < ACESSO_INTERNO.Count; i++)
                                {
                                    ObjectId polylineId = ACESSO_INTERNO.GetObjectIds()[i];
                                    Polyline polyline1 =
                                        tr.GetObject(polylineId, OpenMode.ForWrite) as Polyline;
                                    List<DotSpatial.Topology.Coordinate> PTS =
                                        new List<DotSpatial.Topology.Coordinate>();
                                    if (polyline1 != null)
                                    {
                                        string original_layer = polyline1.Layer;
                                        for (int k = 0; k < polyline1.NumberOfVertices; k++)
                                        {
                                            PTS.Add(new DotSpatial.Topology.Coordinate(
                                                (polyline1.GetPoint2dAt(k).X),
                                                (polyline1.GetPoint2dAt(k).Y)));
                                        }

                                        // Access lines are not closed back to their start, so they
                                        // are measured as open paths even when flagged closed.
                                        DotSpatial.Topology.LineString pol = new DotSpatial.Topology.LineString(PTS.ToArray());
                                        // contador walks polys and handle in step, so the totals
                                        // for the nth polygon go to the nth name.
                                        int contador = 0;
                                        foreach (DotSpatial.Topology.Polygon p in polys)
                                        {
                                            // Each field is grown by 0.01 before testing, so a
                                            // line ending on the boundary, or within 0.01 outside
                                            // it, still counts.
                                            if (p.Buffer((0.01)).Intersects(pol) || p.Buffer((0.01)).Touches(pol) ||
                                                p.Buffer((0.01)).Crosses(pol))
                                            {
                                                DotSpatial.Topology.IGeometry intersection = ((p.Buffer((0.01))).Intersection(pol));
                                                if (intersection != null)
                                                {
                                                    string idtab = handle[contador];
                                                    // Only the first part of the intersection is
                                                    // measured. A line that enters the same field twice
                                                    // adds just its first inside piece and counts once.
                                                    // Example: inside pieces of 40 and 25 in one field
                                                    // add 40 to CMP and 1 to QTD.
                                                    double ll = intersection.GetGeometryN(0)
                                                        .Length;
                                                    // Totals are keyed by name, and handle_distinct and
                                                    // TABELA_SOMATORIOS share indexes, so boundaries
                                                    // with the same label pool into one entry. Example:
                                                    // lines of 120 and 80 inside two fields both
                                                    // labelled T1 give T1 a QTD of 2 and a CMP of 200.
                                                    if (handle_distinct.Contains(idtab))
                                                    {
                                                        int indice = handle_distinct.IndexOf(idtab);
                                                        TABELA_SOMATORIOS[indice].QTD += 1;
                                                        TABELA_SOMATORIOS[indice].CMP += ll;
                                                    }
                                                    else
                                                    {
                                                        handle_distinct.Add(idtab);
                                                        TAB_SOMA iTAB_SOMA = new TAB_SOMA();
                                                        iTAB_SOMA.COD = idtab;
                                                        iTAB_SOMA.QTD = 1;
                                                        iTAB_SOMA.CMP = ll;
                                                        TABELA_SOMATORIOS.Add(iTAB_SOMA);
                                                    }
                                                }
                                            }

                                            contador++;
                                        }
                                    }
                                }

                                {
                                    TypedValue[] typedValue1 = new TypedValue[1];
                                    typedValue1.SetValue(new TypedValue((int)DxfCode.BlockName, "AREA_DE_TALHAO"),
                                        0);
                                    SelectionFilter filter1 = new SelectionFilter(typedValue1);
                                    var T1 = ed.SelectAll(filter1);
                                    if (T1.Status == PromptStatus.OK)
                                    {

                                        foreach (ObjectId objectId in T1.Value.GetObjectIds())
                                        {
                                            BlockReference blockRef =
                                                tr.GetObject(objectId, OpenMode.ForWrite) as BlockReference;
                                            BlockTableRecord record =
                                                tr.GetObject(blockRef.BlockTableRecord, OpenMode.ForWrite) as
                                                    BlockTableRecord;
                                            double vs1 = blockRef.ScaleFactors.X;
                                            double vs2 = blockRef.ScaleFactors.Y;
                                            double vs3 = blockRef.ScaleFactors.Z;
                                            // Every AREA_DE_TALHAO block is set to scale 2, 2, 1
                                            // whatever its previous scale factors were.
                                            Scale3d IG = new Scale3d(2, 2, 1);
                                            blockRef.ScaleFactors = IG;
                                            AttributeCollection attCol = blockRef.AttributeCollection;
                                            if (attCol.Count > 0)
                                            {
                                                foreach (ObjectId arId in attCol)
                                                {
                                                    DBObject obj = tr.GetObject(arId, OpenMode.ForWrite);
                                                    if (obj is AttributeReference attRef)
                                                    {
                                                        // Reverses the 0.001 from the first transaction, so
                                                        // an attribute scaled there returns to its earlier
                                                        // height.
                                                        attRef.Height *= 1000;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (TABELA_SOMATORIOS.Count > 0)
                                    {
                                        // The totals are reordered by sorted label, compared
                                        // without regard to case. If two fields share a label,
                                        // their entry is still added only once.
                                        handle.Sort();
                                        // The totals are rebuilt in the sorted order of the names.
                                        // Example: names Q2, Q1, Q2 sort to Q1, Q2, Q2, which
                                        // gives the order Q1 then Q2.
                                        List<TAB_SOMA> TABELA_SOMATORIOS2 = new List<TAB_SOMA>();
                                        foreach (string i in handle.Select(h => h.ToUpper()).Distinct())
                                        {
                                            foreach (TAB_SOMA j in TABELA_SOMATORIOS)
                                            {
                                                if (j.COD.ToUpper() == i.ToUpper())
                                                {
                                                    TABELA_SOMATORIOS2.Add(j);
                                                }
                                            }
                                        }

                                        TABELA_SOMATORIOS = TABELA_SOMATORIOS2;
                                        // The table is built while this transaction is still open,
                                        // and the commit below stores it along with the rescaled
                                        // blocks. When no line touched any field, the table step
                                        // is skipped but the blocks are still restored.
                                        Tabela_Areas_Linhas(TABELA_SOMATORIOS, area);
                                    }

                                    tr.Commit();
                                }
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception ex)
                            {
                                // An AutoCAD runtime exception shows its message and aborts,
                                // rolling back every change made in this transaction.
                                MessageBox.Show(ex.Message.ToString());
                                tr.Abort();
                            }
                        }
                    }
                }
            }
            // Puts the cursor back to the default after either transaction path.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
    }
}
