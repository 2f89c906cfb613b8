/*
 * Colours and labels the polylines of a drawing by group, by row class or by harvester pass, and
 * can add a legend table or text labels. The polylines carry an AGKFRONTS extended-data string
 * with semicolon-separated fields, written by CriaPline and parsed by Tematizar. Tematizar walks
 * the shared static LINFOBLOCOS collection, reads that string from every polyline listed in a
 * group's IDSLINHAS, and recolours or collects rows depending on TIPO. A second pass then numbers
 * the collected entries and hands labels to CriaTxt or LegendaTema. ColetaDadosEitos splits one
 * group's rows into passes by their estimated time. When the legend box is ticked, the button
 * handlers close the form before theming, and LegendaTema then asks for a point in the drawing.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace MELROVAN
{
    public partial class EITOS : Form
    {
        /// <summary>
        /// Builds a straight-segment polyline in model space from the X and Y of LPTS, with Z
        /// dropped and elevation 0, then attaches one AGKFRONTS ASCII xdata string and returns the
        /// new ObjectId. Fewer than two points, or any exception, returns ObjectId.Null. In the
        /// exception case the transaction is disposed uncommitted, so nothing is added to the
        /// drawing; callers must check for Null.
        /// </summary>
        public static ObjectId CriaPline(List<Coordinate> LPTS, string LAYER, short COR, string AGKFRONTSDATA)
        {
            // Get the current document and database
            Document acDoc = Application.DocumentManager.MdiActiveDocument;

            Database acCurDb = acDoc.Database;

            try
            {
                // A polyline needs at least two vertices, so with zero or one point no transaction
                // is opened at all.
                if (LPTS.Count > 1)
                {
                    // Start a transaction
                    using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                    {

                        // Open the Block table for read
                        RegAppTable acRegAppTbl;
                        acRegAppTbl = acTrans.GetObject(acCurDb.RegAppTableId,
                                                        OpenMode.ForRead) as RegAppTable;

                        // Xdata can only be stored under a registered application name, so the
                        // AGKFRONTS record is created on first use; the table is switched to write
                        // only when that is needed.
                        if (!acRegAppTbl.Has("AGKFRONTS"))
                        {
                            acRegAppTbl.UpgradeOpen();
                            RegAppTableRecord acRegAppTblRec;
                            acRegAppTblRec = new RegAppTableRecord();
                            acRegAppTblRec.Name = "AGKFRONTS";
                            acRegAppTbl.Add(acRegAppTblRec);
                            acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                        }

                        BlockTable acBlkTbl;
                        acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId,
                                                        OpenMode.ForRead) as BlockTable;


                        // Open the Block table record Model space for write
                        BlockTableRecord acBlkTblRec;
                        // Model space is opened for write because AppendEntity changes it.
                        acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                        OpenMode.ForWrite) as BlockTableRecord;

                        // Define 2D Polyline
                        using (Polyline acPoly = new Polyline())
                        {
                            // The vertex index follows the list index; bulge 0 and start/end
                            // widths 0 give straight, thin segments.
                            for (int ipt = 0; ipt < LPTS.Count; ipt++)
                            {
                                Point2d pt1 = new Point2d(LPTS[ipt].X, LPTS[ipt].Y);
                                acPoly.AddVertexAt(ipt, pt1, 0, 0, 0);
                            }



                            acPoly.Layer = LAYER;
                            acPoly.Elevation = 0;
                            acPoly.ConstantWidth = 0.0;
                            // COR is an AutoCAD Color Index value.
                            acPoly.ColorIndex = COR;

                            // Add the new object to the block table record and the transaction

                            acBlkTblRec.AppendEntity(acPoly);
                            // The xdata is attached only after the entity has been appended and
                            // added to the transaction.
                            acTrans.AddNewlyCreatedDBObject(acPoly, true);

                            using (ResultBuffer rb = new ResultBuffer(
                              new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKFRONTS"),
                              new TypedValue((int)DxfCode.ExtendedDataAsciiString, AGKFRONTSDATA)
                            ))
                            {
                                acPoly.XData = rb;
                            }

                            acTrans.Commit();

                            // The id is read before the using block disposes the managed wrapper;
                            // it stays valid after the commit.
                            return acPoly.ObjectId;
                        }
                    }
                }

                return ObjectId.Null;
            }
            catch
            {
                return ObjectId.Null;
            }
        }

        /// <summary>
        /// Tests whether segment p1-p2 crosses segment p3-p4 with the parametric form P = p1 +
        /// t1(p2-p1) = p3 + t2(p4-p3); the denominator is the cross product of the two directions.
        /// Example: p1 (0,0), p2 (2,2), p3 (0,2), p4 (2,0) give denominator -8, t1 = -4/-8 = 0.5
        /// and t2 = 0.5, so the point is (1,1). The 0.0001 limit is absolute and is not scaled by
        /// segment length.
        /// </summary>
        public static bool FindIntersection(Point2d p1, Point2d p2, Point2d p3, Point2d p4, out Point2d intersectionPoint)
        {
            intersectionPoint = new Point2d();

            double x1 = p1.X, y1 = p1.Y;
            double x2 = p2.X, y2 = p2.Y;
            double x3 = p3.X, y3 = p3.Y;
            double x4 = p4.X, y4 = p4.Y;

            double denominator = (x2 - x1) * (y4 - y3) - (y2 - y1) * (x4 - x3);

            // If the denominator is zero, the lines are parallel or collinear (no single intersection point)
            if (Math.Abs(denominator) < 0.0001)
                return false;

            // Calculate the intersection point using the formulas.
            double t1 = ((x3 - x1) * (y4 - y3) - (y3 - y1) * (x4 - x3)) / denominator;
            double t2 = ((x3 - x1) * (y2 - y1) - (y3 - y1) * (x2 - x1)) / denominator;

            // Check if the intersection point is within the bounds of both line segments.
            if (t1 >= 0 && t1 <= 1 && t2 >= 0 && t2 <= 1)
            {
                // Both ends are inclusive, so segments that only touch at an endpoint count as
                // intersecting; the point is computed from the first segment alone.
                intersectionPoint = new Point2d(x1 + t1 * (x2 - x1), y1 + t1 * (y2 - y1));
                return true;
            }

            // On false, intersectionPoint stays the default Point2d, which is (0,0).
            return false;
        }

        private void btnLay_Click(object sender, EventArgs e)
        {
        }

        private void dgEitos_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {

        }
        private void btnMapBlocos_Click(object sender, EventArgs e)
        {

            // When legends are wanted, the form is closed first and Tematizar runs afterwards,
            // since it is static and does not use this form instance.
            if (chkLegendas.Checked)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            Tematizar("BLOCOS", chkLegendas.Checked);
        }

        /// <summary>
        /// TIPO selects the theme: "EITOS", "BLOCOS" or "COLHEDORAS"; any other value still opens
        /// every listed polyline and commits, but changes nothing. The document is locked for the
        /// whole run because the form is also shown modeless, outside a command. LEGENDA adds
        /// either text labels or a table, depending on the theme.
        /// </summary>
        public static void Tematizar(string TIPO, bool LEGENDA)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            using (DocumentLock docLock = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor ed = doc.Editor;
                Database db = doc.Database;

                // Collects one entry per row code in the first pass; only the EITOS and COLHEDORAS
                // branches add to it.
                List<INFOTEMA> LTEMA = new List<INFOTEMA>();

                // Each group gets its own transaction, so an AutoCAD exception in one group aborts
                // only that group's changes. Other exception types are not caught here.
                foreach (INFOBLOCO infoBLOCO in LINFOBLOCOS)
                {
                    using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {

                            RegAppTable acRegAppTbl;
                            acRegAppTbl = tr.GetObject(db.RegAppTableId,
                                                            OpenMode.ForRead) as RegAppTable;

                            // This check repeats for every group; after the first committed group
                            // it finds the record and skips.
                            if (!acRegAppTbl.Has("AGKFRONTS"))
                            {
                                acRegAppTbl.UpgradeOpen();

                                RegAppTableRecord acRegAppTblRec;
                                acRegAppTblRec = new RegAppTableRecord();
                                acRegAppTblRec.Name = "AGKFRONTS";
                                acRegAppTbl.Add(acRegAppTblRec);
                                tr.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                            }

                            for (int i = 0; i < infoBLOCO.IDSLINHAS.Count; i++)
                            {
                                // A failure on a single row is swallowed, and the loop moves on to
                                // the next row.
                                try
                                {
                                    ObjectId ID = infoBLOCO.IDSLINHAS[i];
                                    Polyline acEnt = tr.GetObject(ID, OpenMode.ForWrite) as Polyline;

                                    if (acEnt != null)
                                    {
                                        ResultBuffer acRes = acEnt.GetXDataForApplication("AGKFRONTS");
                                        if (acRes != null)
                                        {
                                            // These stay -1 when the polyline has no 1000-code
                                            // string or when parsing fails before they are set. -1
                                            // formats as "-001", so the code for such a row reads
                                            // "-001-001".
                                            Int16 iBLOCO = -1;
                                            int iEIXO = -1;
                                            int iLIN = -1;

                                            TypedValue[] tHANDLE = acRes.AsArray();
                                            foreach (TypedValue tP in tHANDLE)
                                            {
                                                if (tP.TypeCode == 1000)
                                                {
                                                    try
                                                    {
                                                        // Fields 0, 1 and 3 are kept; fields 2 and 4 to 7
                                                        // are only converted, so a bad value there throws
                                                        // and is ignored. Because fields are assigned in
                                                        // order, a value can end up half parsed: "3;12;x;1"
                                                        // leaves iBLOCO 3 and iEIXO 12 but iLIN -1. If there
                                                        // are several 1000-code values, the last one that
                                                        // parses wins.
                                                        string[] IDS = tP.Value.ToString().ToUpper().Split(';');
                                                        iBLOCO = Convert.ToInt16(IDS[0]);
                                                        iEIXO = Convert.ToInt32(IDS[1]);
                                                        Convert.ToInt32(IDS[2]);
                                                        iLIN = Convert.ToInt32(IDS[3]);
                                                        Convert.ToInt32(IDS[4]);
                                                        Convert.ToDouble(IDS[5]);
                                                        Convert.ToDouble(IDS[6]);
                                                        Convert.ToDouble(IDS[7]);
                                                    }
                                                    catch { }
                                                }
                                            }

                                            // In the EITOS theme, rows whose iLIN is 1 are drawn
                                            // in ACI 12 at width 2 and get a label anchor; all
                                            // other rows are set to ACI 8 at width 0.
                                            if (TIPO == "EITOS")
                                            {
                                                if (iLIN == 1)
                                                {
                                                    acEnt.Color = Color.FromColorIndex(ColorMethod.ByAci, 12);
                                                    acEnt.ConstantWidth = 2.0;



                                                    // The direction is taken between the midpoint and a
                                                    // point 0.01 further along. On a polyline shorter
                                                    // than 0.02 the second point lies past the end, and
                                                    // GetPointAtDist throws. The row then keeps its new
                                                    // colour and width, because the transaction still
                                                    // commits, but gets no label.
                                                    Point3d ptINS = acEnt.GetPointAtDist(acEnt.Length / 2);

                                                    Coordinate startingPoint = new Coordinate(ptINS.X, ptINS.Y);
                                                    Point3d ptINS2 = acEnt.GetPointAtDist(acEnt.Length / 2 + .01);
                                                    Coordinate endingPoint = new Coordinate(ptINS2.X, ptINS2.Y);
                                                    double ang = AGE.AGENGINE.angpts(startingPoint, endingPoint);

                                                    // These two steps fold an angle between -π and π
                                                    // into (-π/2, π/2], so the text does not read upside
                                                    // down. For example, 3π/4 becomes -π/4 and -π/2
                                                    // becomes π/2.
                                                    if (ang > Math.PI / 2)
                                                    {
                                                        ang -= Math.PI;
                                                    }

                                                    if (ang <= -Math.PI / 2)
                                                    {
                                                        ang += Math.PI;
                                                    }

                                                    // The anchor comes from PolarPoints, given the
                                                    // midpoint, the angle turned by a quarter turn and
                                                    // 10; the result's Z is fixed at 0.
                                                    Coordinate coord = AGE.AGENGINE.PolarPoints(new Coordinate(ptINS.X, ptINS.Y), ang + Math.PI / 2, 10);

                                                    ptINS = new Point3d(coord.X, coord.Y, 0);

                                                    // The code joins block and axis, each padded to
                                                    // three digits: iBLOCO 2 and iEIXO 15 give "002015".
                                                    // Sorting these strings then orders rows by block,
                                                    // then by axis, as long as both values are between 0
                                                    // and 999.
                                                    string codigo = (iBLOCO.ToString("000") + iEIXO.ToString("000"));
                                                    INFOTEMA infoTEMA = new INFOTEMA();
                                                    infoTEMA.CODIGO = codigo;
                                                    infoTEMA.IDS = new List<ObjectId>() { acEnt.ObjectId };
                                                    infoTEMA.PTINS = ptINS;
                                                    infoTEMA.ANGRAD = ang;
                                                    LTEMA.Add(infoTEMA);

                                                }
                                                else
                                                {
                                                    acEnt.Color = Color.FromColorIndex(ColorMethod.ByAci, 8);
                                                    acEnt.ConstantWidth = 0.0;
                                                }
                                            }
                                            // In the BLOCOS theme the group number NRO is used
                                            // directly as the ACI colour. 7, the white/black
                                            // index, is swapped for 171.
                                            if (TIPO == "BLOCOS")
                                            {
                                                if (infoBLOCO.NRO != 7)
                                                {
                                                    acEnt.Color = Color.FromColorIndex(ColorMethod.ByAci, Convert.ToInt16(infoBLOCO.NRO));
                                                }
                                                else
                                                {
                                                    acEnt.Color = Color.FromColorIndex(ColorMethod.ByAci, 171);
                                                }

                                                acEnt.ConstantWidth = 0.0;
                                            }

                                            // In the COLHEDORAS theme, rows are only grouped here,
                                            // by code, with a linear search. The first row with a
                                            // code creates the entry and later rows with that code
                                            // are appended; colours are set in the second pass.
                                            if (TIPO == "COLHEDORAS")
                                            {
                                                string codigo = (iBLOCO.ToString("000") + iEIXO.ToString("000"));
                                                bool bFOUND = false;
                                                int iCONT = 0;
                                                for (int iT = 0; iT < LTEMA.Count; iT++)
                                                {
                                                    if (LTEMA[iT].CODIGO == codigo)
                                                    {
                                                        bFOUND = true;
                                                        iCONT = iT;
                                                        break;
                                                    }
                                                }

                                                if (!bFOUND)
                                                {
                                                    INFOTEMA infoTEMA = new INFOTEMA();
                                                    infoTEMA.CODIGO = codigo;
                                                    infoTEMA.IDS = new List<ObjectId>() { acEnt.ObjectId };
                                                    LTEMA.Add(infoTEMA);
                                                }
                                                else
                                                {
                                                    LTEMA[iCONT].IDS.Add(acEnt.ObjectId);
                                                }
                                            }
                                        }
                                    }
                                }
                                catch { }
                            }

                            // Save the new object to the database
                            tr.Commit();

                            // The screen is refreshed after each group, so colours appear group by
                            // group.
                            ed.UpdateScreen();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception er)
                        {
                            System.Windows.Forms.MessageBox.Show(er.Message.ToString());
                            // Abort the transaction
                            tr.Abort();
                        }
                    }
                }


                // Entries are sorted by code and numbered from 1; that number is both the ACI
                // colour and the "EITO n" label. For example, codes "001002" and "001001" become
                // EITO 1 in ACI 1 for "001001" and EITO 2 in ACI 2 for "001002". The seventh entry
                // uses 171.
                if (TIPO == "COLHEDORAS")
                {

                    LTEMA = LTEMA.OrderBy(s => s.CODIGO).ToList();

                    List<string> LLABELS = new List<string>();
                    List<Color> LCORES = new List<Color>();

                    using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            for (int i = 0; i < LTEMA.Count; i++)
                            {
                                LLABELS.Add("EITO " + (i + 1));

                                if ((i + 1) != 7)
                                {
                                    LCORES.Add(Color.FromColorIndex(ColorMethod.ByAci, Convert.ToInt16(i + 1)));
                                }
                                else
                                {
                                    LCORES.Add(Color.FromColorIndex(ColorMethod.ByAci, 171));
                                }

                                foreach (ObjectId ID in LTEMA[i].IDS)
                                {
                                    Polyline acEnt = tr.GetObject(ID, OpenMode.ForWrite) as Polyline;
                                    if (acEnt != null)
                                    {
                                        if ((i + 1) != 7)
                                        {
                                            acEnt.Color = Color.FromColorIndex(ColorMethod.ByAci, Convert.ToInt16(i + 1));
                                        }
                                        else
                                        {
                                            acEnt.Color = Color.FromColorIndex(ColorMethod.ByAci, 171);
                                        }
                                    }
                                }
                            }

                            tr.Commit();
                            ed.UpdateScreen();

                            if (LEGENDA)
                            {
                                // The legend is drawn after the recolouring is committed, so it
                                // cannot roll back the colours.
                                LegendaTema("EITOS", LLABELS, LCORES);
                            }
                        }
                        catch
                        {
                            tr.Abort();
                        }
                    }
                }

                // One legend row per group, in LINFOBLOCOS order, labelled "GRUPO" plus NRO
                // without decimals and coloured by the same NRO/171 rule as the rows.
                if (TIPO == "BLOCOS")
                {

                    List<string> LLABELS = new List<string>();
                    List<Color> LCORES = new List<Color>();

                    using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            for (int i = 0; i < LINFOBLOCOS.Count; i++)
                            {
                                LLABELS.Add("GRUPO " + LINFOBLOCOS[i].NRO.ToString("0"));

                                if (LINFOBLOCOS[i].NRO != 7)
                                {
                                    LCORES.Add(Color.FromColorIndex(ColorMethod.ByAci, Convert.ToInt16(LINFOBLOCOS[i].NRO)));
                                }
                                else
                                {
                                    LCORES.Add(Color.FromColorIndex(ColorMethod.ByAci, 171));
                                }
                            }

                            tr.Commit();

                            if (LEGENDA)
                            {
                                LegendaTema("GRUPOS", LLABELS, LCORES);
                            }
                        }
                        catch
                        {
                            tr.Abort();
                        }
                    }
                }


                // The EITOS legend is placed as text, not as a table: each highlighted row gets
                // "EITO n" at its anchor, height 8, numbered in code order. Without LEGENDA,
                // nothing is placed.
                if (TIPO == "EITOS")
                {
                    if (LEGENDA)
                    {
                        LTEMA = LTEMA.OrderBy(s => s.CODIGO).ToList();

                        using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                for (int i = 0; i < LTEMA.Count; i++)
                                {
                                    // CriaTxt starts its own transaction while tr is active, so it
                                    // becomes a nested transaction; its text is kept only once tr
                                    // commits.
                                    CriaTxt("EITO " + (i + 1).ToString("0"), LTEMA[i].PTINS, 8, LTEMA[i].ANGRAD);
                                }

                                tr.Commit();
                                ed.UpdateScreen();

                            }
                            catch
                            {
                                tr.Abort();
                            }
                        }
                    }
                }
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Adds one single-line text to model space in its own transaction. ROTACAO is in radians,
        /// as DBText expects, and POSICAO is the insertion point for the default left alignment.
        /// </summary>
        public static void CriaTxt(string TEXTO, Point3d POSICAO, double ALTURA, double ROTACAO)
        {
            // Get the current document and database
            Document acDoc = Application.DocumentManager.MdiActiveDocument;

            Database acCurDb = acDoc.Database;

            // Start a transaction
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                // Open the Block table for read

                BlockTable acBlkTbl;
                acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId,
                                                OpenMode.ForRead) as BlockTable;

                // Open the Block table record Model space for write
                BlockTableRecord acBlkTblRec;
                acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                OpenMode.ForWrite) as BlockTableRecord;


                DBText acText = new DBText();
                // Defaults are applied first, so the explicit position, height, text and rotation
                // set after them take effect.
                acText.SetDatabaseDefaults();
                acText.Position = POSICAO;
                acText.Height = ALTURA;
                acText.TextString = TEXTO;
                acText.Rotation = ROTACAO;


                // Add the new object to the block table record and the transaction
                acBlkTblRec.AppendEntity(acText);
                acTrans.AddNewlyCreatedDBObject(acText, true);

                // Save the new object to the database
                acTrans.Commit();

            }
        }

        /// <summary>
        /// Asks the user for a point; if the prompt is cancelled, nothing is drawn. Otherwise it
        /// builds a two-column table in model space: row 0 holds TITULO, and each further row has a
        /// colour swatch in column 0 and its label in column 1. LCORES needs at least as many items
        /// as LLABELS, or indexing throws.
        /// </summary>
        public static void LegendaTema(string TITULO, List<string> LLABELS, List<Color> LCORES)
        {

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            PromptPointResult PP = doc.Editor.GetPoint("\nPonto de inserção da tabela: ");


            if (PP.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
            {
                Table tb = new Table();

                // Return the tablestyleID of the preferred tablestyle
                tb.TableStyle = db.Tablestyle;

                // One extra row for the title: five labels give six rows.
                tb.SetSize(LLABELS.Count + 1, 2);
                tb.SetRowHeight(8);
                tb.Columns[0].Width = 15;
                tb.Columns[1].Width = 35;

                // This text style is used for the title cell and every label cell.
                ObjectId PIDStile = PARALELISMO.Weltetra_Estilo_Texto();

                tb.Position = PP.Value;


                tb.Cells[0, 0].TextHeight = 2.5;
                tb.Cells[0, 0].Alignment = CellAlignment.MiddleCenter;
                tb.Cells[0, 0].TextString = TITULO;
                tb.Cells[0, 0].TextStyleId = PIDStile;

                tb.SetRowHeight(8);

                for (int ic = 0; ic < LLABELS.Count; ic++)
                {
                    tb.Rows[ic + 1].TextHeight = 2;
                    tb.Cells[ic + 1, 1].Alignment = CellAlignment.MiddleCenter;
                    tb.Cells[ic + 1, 1].TextString = LLABELS[ic];
                    tb.Cells[ic + 1, 1].TextStyleId = PIDStile;
                    tb.Cells[ic + 1, 0].BackgroundColor = LCORES[ic];
                }

                // The layout is generated before the table is appended, so row and column sizes
                // are set when it enters the drawing.
                tb.GenerateLayout();

                // The table is built outside any transaction and only added to model space here.
                Transaction acTrans = doc.TransactionManager.StartTransaction();

                using (acTrans)
                {
                    BlockTable acBlkTbl;
                    acBlkTbl = acTrans.GetObject(doc.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord acBlkTblRec;
                    acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                    // Add the new object to the block table record and the transaction
                    acBlkTblRec.AppendEntity(tb);
                    acTrans.AddNewlyCreatedDBObject(tb, true);

                    // Save the new object to the database and close the transaction

                    acTrans.Commit();

                }


            }
        }
        private void btnMapEitos_Click(object sender, EventArgs e)
        {
            // Same flow as the groups button, with the EITOS theme.
            if (chkLegendas.Checked)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            Tematizar("EITOS", chkLegendas.Checked);
        }
        private void btnMapCols_Click(object sender, EventArgs e)
        {
            // Same flow again, with the harvester theme.
            if (chkLegendas.Checked)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            Tematizar("COLHEDORAS", chkLegendas.Checked);
        }

        /// <summary>
        /// Closes this form, runs ModificarEitos, then opens a new modeless EITOS instance instead
        /// of reusing this one.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
            ModificarEitos();
            Application.ShowModelessDialog(new MELROVAN.EITOS());

        }

        /// <summary>
        /// Splits the polylines of group iBLOCO, grouped in LGIDS, into NCOLHE passes of about
        /// equal estimated time. It also recolours each row by group and can mark each row's pass.
        /// Returns the pass list, where each item is [pass number, time, length], every polyline id
        /// in visit order, and the target time per pass.
        /// </summary>
        public static (List<List<double>>, List<ObjectId>, double) ColetaDadosEitos(List<List<ObjectId>> LGIDS, Transaction tr, Database db, int iBLOCO, bool MARCAREITOS)
        {
            // Total time is QTDLIN·TMANO/60 + CMPTOT/1000/VELMAQ. For example, QTDLIN 10, TMANO
            // 1.5, CMPTOT 6000 and VELMAQ 6 give 0.25 + 1 = 1.25. With NCOLHE 2, the target per
            // pass is 0.625.
            double tempo_hora = LINFOBLOCOS[iBLOCO].QTDLIN * LINFOBLOCOS[iBLOCO].TMANO / 60.0 + (LINFOBLOCOS[iBLOCO].CMPTOT / 1000.0) / LINFOBLOCOS[iBLOCO].VELMAQ;

            // With NCOLHE 0 the double division gives infinity, so every row fits in pass 1.
            double tempo = tempo_hora / Convert.ToDouble(LINFOBLOCOS[iBLOCO].NCOLHE);


            List<List<double>> LEITOS = new List<List<double>>();
            List<ObjectId> ID = new List<ObjectId>();

            int NUM = 1;
            List<double> acumulo = new List<double>() { NUM, 0, 0 };

            double tempo_acumulado = 0;

            bool bPRIMEIRO = true;
            int iCONT = 0;
            for (int i = 0; i < LGIDS.Count; i++)
            {
                double tempo_individual = 0;
                for (int t = 0; t < LGIDS[i].Count; t++)
                {
                    // Entities that are not polylines are skipped and add nothing to ID or to the
                    // time totals.
                    Polyline acEnt = tr.GetObject(LGIDS[i][t], OpenMode.ForWrite) as Polyline;
                    if (acEnt != null)
                    {
                        ID.Add(acEnt.ObjectId);
                        acEnt.ConstantWidth = 0.0;

                        if (LINFOBLOCOS[iBLOCO].NRO != 7)
                        {
                            acEnt.Color = Color.FromColorIndex(ColorMethod.ByAci, Convert.ToInt16(LINFOBLOCOS[iBLOCO].NRO));
                        }
                        else
                        {
                            acEnt.Color = Color.FromColorIndex(ColorMethod.ByAci, 171);
                        }

                        string IDPSTART = "-1";

                        // Row time uses the same terms as the total. For example, length 600,
                        // VELMAQ 6 and TMANO 1.5 give 0.1 + 0.025 = 0.125.
                        tempo_individual = acEnt.Length / 1000 / LINFOBLOCOS[iBLOCO].VELMAQ + LINFOBLOCOS[iBLOCO].TMANO / 60.0;
                        tempo_acumulado += tempo_individual;

                        // Greedy fill: a row stays in the current pass while the running time
                        // stays at or under the target. With a target of 0.625 and rows of 0.125,
                        // five rows fill pass 1 exactly, and the sixth overflows into pass 2.
                        if (acumulo[1] + tempo_individual <= tempo)
                        {
                            acumulo[1] = acumulo[1] + tempo_individual;
                            acumulo[2] = acumulo[2] + acEnt.Length;
                        }
                        else
                        {
                            // Once NUM reaches NCOLHE, every remaining row is added to the last
                            // pass, which can then go over the target.
                            if (NUM < LINFOBLOCOS[iBLOCO].NCOLHE)
                            {
                                IDPSTART = "1";
                                LEITOS.Add(acumulo);
                                NUM++;
                                // The overflowing row opens the new pass, so the fresh
                                // accumulator starts with that row's time and length.
                                acumulo = new List<double>() { NUM, tempo_individual, acEnt.Length };
                            }
                            else
                            {
                                acumulo[1] = acumulo[1] + tempo_individual;
                                acumulo[2] = acumulo[2] + acEnt.Length;
                            }

                        }

                        // The very first row always marks a pass start, even though it never
                        // overflows.
                        if (bPRIMEIRO)
                        {
                            IDPSTART = "1";
                            bPRIMEIRO = false;
                        }

                        if (MARCAREITOS)
                        {
                            // Receives the final pass number and start flag of this row, and works
                            // inside the caller's transaction.
                            MarcarDesmarcarEito(acEnt.ObjectId, NUM, IDPSTART, db, tr);
                        }
                    }
                    iCONT++;
                }
            }

            // The open accumulator is added after the loop, so LEITOS ends with NUM entries; with
            // no rows at all it holds just [1, 0, 0].
            LEITOS.Add(acumulo);

            return (LEITOS, ID, tempo);
        }
    }
}
