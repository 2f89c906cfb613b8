/*
 * Drawing commands and helpers for field boundary polylines, AREA_DE_TALHAO label blocks and Civil
 * 3D TIN surfaces. decmed_xdata writes LISP-supplied area and slope values as AGKTERRAIN xdata
 * onto label blocks, and runi toggles a suffix on AREA attributes. PtsPerField counts point
 * objects inside closed polylines and passes its rows to Tabela_Plantas, which draws them as a
 * table. gamo stores the chosen surface in SFCORI and its vertex extents in the static SAMPLING
 * bounds, then opens the SAMPLING form. atu_grade reads those bounds to rebuild a grid-sampled
 * surface named SAMPLING, and apagaSup erases surfaces. Several commands reuse the class-level
 * acSSPrompt field for selection results.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Gis.Map;
using Platform = Autodesk.Gis.Map.Platform;
using mctrl = System.Windows.Forms.MessageBoxButtons;
using marrow = System.Windows.Forms.MessageBoxIcon;
using mshow = System.Windows.Forms.MessageBox;
using AGCC = Autodesk.Gis.Map.Constants.CommonConstants;
using AGDC = Autodesk.Gis.Map.Constants.DataTypeConstants;
using AGFC = Autodesk.Gis.Map.Constants.EditCommandConstants;
using AGMC = Autodesk.Gis.Map.Constants.MapDimensionConstants;
using AGOC = Autodesk.Gis.Map.Constants.ObjectDataConstants;
using AGPC = Autodesk.Gis.Map.Constants.PropertyConstants;
using Autodesk.AutoCAD.GraphicsInterface;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using Autodesk.Civil.ApplicationServices;
using civSurf = Autodesk.Civil.DatabaseServices.Surface;
using civTinSurf = Autodesk.Civil.DatabaseServices.TinSurface;
using civTinSurfVert = Autodesk.Civil.DatabaseServices.TinSurfaceVertex;
using Autodesk.AutoCAD.Internal;
using AGK_Translation_Loader;

namespace MELROVAN
{
    public partial class PARALELISMO : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads area and slope from the LISP symbols DECMED_AREA and DECMED_SLOPE. For each picked
        /// lightweight polyline, it finds an AREA_DE_TALHAO block crossing the outline and writes
        /// both values into that block's AGKTERRAIN xdata. NUMBERED_FIELD is reset to 0 at the
        /// start and set to 1 once any block is written, which leaves a LISP-visible flag showing
        /// whether anything was stamped.
        /// </summary>
        [CommandMethod("kr39x6474")]
        public static void decmed_xdata()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor acEd = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            acDoc.SetLispSymbol("NUMBERED_FIELD", 0);
            double AT = 0;
            double DCL = 0;
            // If a symbol is missing or not numeric, the exception is swallowed and the value
            // stays 0. If only the slope fails, AT keeps its value and DCL stays 0, so the xdata
            // then records 0.00 for the slope.
            try
            {
                string lp1 = acDoc.GetLispSymbol("DECMED_AREA").ToString();
                string lp2 = acDoc.GetLispSymbol("DECMED_SLOPE").ToString();
                AT = Convert.ToDouble(lp1);
                DCL = Convert.ToDouble(lp2);
            }
            catch
            {
            }
            using (var transaction = acCurDb.TransactionManager.StartTransaction())
            {
                try
                {
                    TypedValue[] filList = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };
                    SelectionFilter filter = new SelectionFilter(filList);
                    // acSSPrompt is a class-level field shared with the other commands here, not a
                    // local, and each call overwrites it.
                    acSSPrompt = acEd.GetSelection(filter);
                    if (acSSPrompt.Status == PromptStatus.OK)
                    {
                        SelectionSet ss = acSSPrompt.Value;
                        for (int i = 0; i < ss.Count; i++)
                        {
                            ObjectId ID = ss.GetObjectIds()[i];
                            Polyline AUXP = (transaction.GetObject(ID, OpenMode.ForWrite) as Polyline);
                            if (AUXP != null)
                            {
                                TypedValue[] filList1 = new TypedValue[1] { new TypedValue((int)DxfCode.BlockName, "AREA_DE_TALHAO") };
                                SelectionFilter filter1 = new SelectionFilter(filList1);
                                Autodesk.AutoCAD.Geometry.Point3dCollection pts3 = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                                // Vertices are flattened to Z=0 and exact duplicates are dropped,
                                // so a polyline whose last vertex repeats the first does not give
                                // a doubled point to the crossing-polygon selection.
                                for (int j = 0; j < AUXP.NumberOfVertices; j++)
                                {
                                    if (!pts3.Contains(new Autodesk.AutoCAD.Geometry.Point3d(AUXP.GetPoint2dAt(j).X, AUXP.GetPoint2dAt(j).Y,0)))
                                    {
                                        pts3.Add(new Autodesk.AutoCAD.Geometry.Point3d(AUXP.GetPoint2dAt(j).X, AUXP.GetPoint2dAt(j).Y,0));
                                    }                                    
                                }
                                if (!pts3.Contains(new Autodesk.AutoCAD.Geometry.Point3d(AUXP.GetPoint2dAt(0).X, AUXP.GetPoint2dAt(0).Y,0)))
                                {
                                    pts3.Add(new Autodesk.AutoCAD.Geometry.Point3d(AUXP.GetPoint2dAt(0).X, AUXP.GetPoint2dAt(0).Y,0));
                                }
                                // SelectCrossingPolygon works through the editor's current view,
                                // so it only finds blocks visible on screen. Anything touching or
                                // inside the outline counts.
                                PromptSelectionResult AREABLOCK = acEd.SelectCrossingPolygon(pts3, filter1);
                                if (AREABLOCK.Status == PromptStatus.OK)
                                {
                                    // Only the first block found is used; if several
                                    // AREA_DE_TALHAO blocks cross the outline, the others are left
                                    // untouched.
                                    ObjectId AREAB = AREABLOCK.Value.GetObjectIds()[0];
                                    RegAppTable acRegAppTbl;
                                    acRegAppTbl = (RegAppTable)transaction.GetObject(acCurDb.RegAppTableId, OpenMode.ForRead);
                                    // An application name must be registered in the RegAppTable
                                    // before xdata can use it, so it is added once per drawing
                                    // when missing.
                                    if (!acRegAppTbl.Has("AGKTERRAIN"))
                                    {
                                        acRegAppTbl.UpgradeOpen();
                                        RegAppTableRecord acRegAppTblRec;
                                        acRegAppTblRec = new RegAppTableRecord();
                                        acRegAppTblRec.Name = "AGKTERRAIN";
                                        acRegAppTbl.Add(acRegAppTblRec);
                                        transaction.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                                    }
                                    BlockReference BREF = (transaction.GetObject(AREAB, OpenMode.ForWrite) as BlockReference);
                                    if (BREF != null)
                                    {
                                        // The block's AGKTERRAIN xdata becomes one string with the
                                        // two numbers joined by '#', each rounded to two decimals
                                        // in the current culture. For example, AT=12.347 and
                                        // DCL=3.1 give "12.35#3.10" when the separator is a point.
                                        ResultBuffer rb = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKTERRAIN"),new TypedValue((int) DxfCode.ExtendedDataAsciiString,AT.ToString("0.00") + "#" + DCL.ToString("0.00")));
                                        BREF.XData = rb;
                                        rb.Dispose();
                                        acDoc.SetLispSymbol("NUMBERED_FIELD", 1);
                                    }
                                }
                            }

                        }
                        // Commit only happens when the polyline prompt succeeded. After a
                        // cancelled prompt the transaction is disposed uncommitted, which rolls it
                        // back.
                        transaction.Commit();
                    }

                }
                catch (Autodesk.AutoCAD.Runtime.Exception exp)
                {
                    // Only AutoCAD runtime exceptions are caught here; the message is shown and
                    // every change from this run is discarded.
                    System.Windows.Forms.MessageBox.Show(exp.Message.ToString());
                    transaction.Abort();
                }
            }
        }
        /// <summary>
        /// Toggles a trailing suffix on the AREA attribute of every area_de_talhao block, after a
        /// license check that ends the command silently on failure. Text with exactly two
        /// space-separated parts loses its second part. Any other text keeps its first part and
        /// gets a space plus the LISP symbol #AG1 appended. For example, with #AG1 = "ha", "12.50"
        /// becomes "12.50 ha", and a second run turns it back into "12.50".
        /// </summary>
        [CommandMethod("runi")]
        public static void runi()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor acEd = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }
            Autodesk.Gis.Map.ObjectData.Tables acODt = Autodesk.Gis.Map.HostMapApplicationServices.Application.ActiveProject.ODTables;
            TypedValue[] filList = new TypedValue[1] { new TypedValue((int)DxfCode.BlockName, "area_de_talhao") };
            SelectionFilter filter = new SelectionFilter(filList);
            // SelectAll searches the whole drawing without prompting the user.
            acSSPrompt = acEd.SelectAll(filter);
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet ss = acSSPrompt.Value;
                using (var transaction = acCurDb.TransactionManager.StartTransaction())
                {
                    try
                    {
                        for (int i = 0; i < ss.Count; i++)
                        {
                            ObjectId ID = ss.GetObjectIds()[i];
                            BlockReference AUXP = (transaction.GetObject(ID, OpenMode.ForWrite) as BlockReference);
                            if (AUXP != null)
                            {
                                // Errors on a single block, including a missing #AG1 symbol, are
                                // swallowed here, so the remaining blocks are still processed and
                                // committed.
                                try
                                {
                                    AttributeCollection attCol = AUXP.AttributeCollection;
                                    if (attCol.Count > 0)
                                    {
                                        foreach (ObjectId attId in attCol)
                                        {
                                            AttributeReference attRef = (AttributeReference) transaction.GetObject(attId, OpenMode.ForWrite);
                                            // The tag comparison is case-sensitive, so only
                                            // attributes tagged exactly AREA are changed.
                                            if (attRef.Tag =="AREA")
                                            {
                                                string[] texto = attRef.TextString.Split(new char[] { ' ' });
                                                if (texto.Length ==2)
                                                {
                                                    attRef.TextString = texto[0];
                                                }
                                                else
                                                {
                                                    attRef.TextString = texto[0] +" " +acDoc.GetLispSymbol("#AG1").ToString();
                                                }
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                    
                            }
                        }
                        transaction.Commit();
                    }
                    catch
                    {
                        // Any error outside the per-block handler rolls back all attribute edits.
                        transaction.Abort();
                    }
                }

            }

        }
        /// <summary>
        /// Counts point objects inside each picked closed polyline on the layer named by the LISP
        /// symbol NOM_LAY_TALHOES. It passes one [label, count] row per polyline to Tabela_Plantas.
        /// If the symbol cannot be read, it returns before prompting.
        /// </summary>
        public static void PtsPerField()
        {

            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor acEd = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            string NOM_LAY_T = "0";
            try
            {
                NOM_LAY_T = acDoc.GetLispSymbol("NOM_LAY_TALHOES").ToString();
            }
            catch
            {
                return;
            }

            acEd.WriteMessage("\nSelecione os talhões: ");
            // The filter accepts lightweight polylines whose group 70 flags are 1 or 129 (closed,
            // with or without linetype generation, flag 128) on the chosen layer. Open polylines
            // and other flag combinations are rejected.
            TypedValue[] filList = new TypedValue[6] {  new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                                                        new TypedValue((int)DxfCode.Operator,"<OR"),
                                                        new TypedValue((int)DxfCode.Int16,1),
                                                        new TypedValue((int)DxfCode.Int16,129),
                                                        new TypedValue((int)DxfCode.Operator,"OR>"),
                                                        new TypedValue((int)DxfCode.LayerName,NOM_LAY_T)};
            SelectionFilter filter = new SelectionFilter(filList);
            acSSPrompt = acEd.GetSelection(filter);
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet ss = acSSPrompt.Value;
                using (var transaction = acCurDb.TransactionManager.StartTransaction())
                {
                    try
                    {
                        List<List<string>> Resultado = new List<List<string>>();
                        for (int i = 0; i < ss.Count; i++)
                        {
                            Autodesk.AutoCAD.Geometry.Point3dCollection pts3 = new Autodesk.AutoCAD.Geometry.Point3dCollection();
                            ObjectId ID = ss.GetObjectIds()[i];
                            Polyline AUXP = (transaction.GetObject(ID, OpenMode.ForRead) as Polyline);
                            if (AUXP != null)
                            {
                                int NP = AUXP.NumberOfVertices;
                                for (int j = 0; j < NP; j++)
                                {
                                    var pt = AUXP.GetPoint3dAt(j);
                                    // A vertex within 0.1 drawing units of the last kept vertex is
                                    // dropped. For example, vertices (0,0), (0.05,0), (10,0) keep
                                    // only (0,0) and (10,0).
                                    if (pts3.Count > 0)
                                    {
                                        if (pt.DistanceTo(pts3[pts3.Count - 1]) > 0.1)
                                        {
                                            pts3.Add(pt);
                                        }
                                    }
                                    else
                                    {
                                        pts3.Add(pt);
                                    }
                                }
                                TypedValue[] filList1 = new TypedValue[4] {  new TypedValue((int)DxfCode.Operator,"<OR"),
                                                                             new TypedValue((int)DxfCode.Start,"POINT"),
                                                                             new TypedValue((int)DxfCode.BlockName,"AREA_DE_TALHAO"),
                                                                             new TypedValue((int)DxfCode.Operator,"OR>")};
                                SelectionFilter filter1 = new SelectionFilter(filList1);
                                // Points and AREA_DE_TALHAO blocks are gathered in one crossing
                                // search, so the label and the count come from the same outline.
                                // Only objects visible on screen are found.
                                PromptSelectionResult resultado = acEd.SelectCrossingPolygon(pts3, filter1);
                                if (resultado.Status == PromptStatus.OK)
                                {
                                    // PLT counts points; TLH holds the label and stays "?" when no
                                    // label block is found.
                                    int PLT = 0;
                                    string TLH = "?";
                                    SelectionSet ss2 = resultado.Value;
                                    for (int k = 0; k < ss2.Count; k++)
                                    {
                                        ObjectId ID2 = ss2.GetObjectIds()[k];
                                        // The exact runtime type name decides the branch.
                                        // Everything else this filter lets through is an
                                        // AREA_DE_TALHAO block reference.
                                        if (transaction.GetObject(ID2, OpenMode.ForRead).GetType().ToString() == "Autodesk.AutoCAD.DatabaseServices.DBPoint")
                                        {
                                            PLT++;
                                        }
                                        else
                                        {
                                            AttributeCollection attCol = (transaction.GetObject(ID2, OpenMode.ForRead) as BlockReference).AttributeCollection;
                                            if (attCol.Count > 0)
                                            {
                                                // The label is the first attribute's text; if
                                                // several blocks are found, the last one read wins.
                                                AttributeReference attRef = (AttributeReference)transaction.GetObject(attCol[0], OpenMode.ForRead);
                                                TLH = attRef.TextString;
                                            }

                                        }

                                    }
                                    // A row is added only when the selection returned something,
                                    // so a polyline with neither points nor a label block produces
                                    // no row.
                                    Resultado.Add(new List<string>() { TLH, PLT.ToString() });
                                }
                                
                            }
                        }
                        transaction.Commit();
                        // The table is built after the commit; Tabela_Plantas opens its own
                        // transaction and prompts for the insertion point.
                        Tabela_Plantas(Resultado);
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception exp)
                    {
                        System.Windows.Forms.MessageBox.Show(exp.Message.ToString());
                        transaction.Abort();
                    }
                }

            }
            // The cursor is reset whatever the outcome, including after a cancelled selection.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Draws a two-column table in model space from rows of [label, count], after asking for an
        /// insertion point; a cancelled prompt draws nothing. Row 0 holds the title and row 1 the
        /// headers, and data row i goes to table row i+2, so 3 data rows give a 5-row table. Each
        /// inner list needs at least two entries.
        /// </summary>
        public static void Tabela_Plantas(List<List<string>> DADOS)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor Editor = doc.Editor;
            var PR = Editor.GetPoint("\nPonto de inserção da tabela: ");
            if (PR.Status ==PromptStatus.OK)
            {
                Table Tab = new Table();
                // The table starts from the drawing's current table style, and the sizes and
                // alignments set below override it per cell.
                Tab.TableStyle = db.Tablestyle;
                Tab.SetSize(DADOS.Count + 2, 2);
                Tab.SetRowHeight(3.5);
                Tab.Columns[0].Width = 15;
                Tab.Columns[1].Width = 15;
                Tab.Position = PR.Value;
                Tab.Cells[0, 0].TextHeight = 1;
                Tab.Cells[0, 0].Alignment =CellAlignment.MiddleCenter;
                Tab.Cells[0, 0].TextString = "CONTAGEM DE PLANTAS";
                Tab.SetRowHeight(3);
                Tab.Rows[1].TextHeight = 1;
                Tab.Cells[1, 0].TextString = "TALHÃO";
                Tab.Cells[1, 1].TextString = "PLANTAS";
                for (int i =0; i < DADOS.Count; i++)
                {
                    Tab.Cells[i + 2, 0].TextHeight=1;
                    Tab.Cells[i + 2, 0].Alignment = CellAlignment.MiddleCenter;
                    Tab.Cells[i + 2, 0].TextString = DADOS[i][0];
                    Tab.Cells[i + 2, 1].TextHeight = 1;
                    Tab.Cells[i + 2, 1].Alignment = CellAlignment.MiddleCenter;
                    Tab.Cells[i + 2, 1].TextString = DADOS[i][1];
                }
                // GenerateLayout recomputes the table geometry from the sizes and text set above
                // before the table is added.
                Tab.GenerateLayout();
                using (var tr = doc.TransactionManager.StartTransaction())
                {
                    var bt = (BlockTable)tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
                    // The table always goes into model space, regardless of the active layout.
                    var btr = (BlockTableRecord)tr.GetObject(bt[BlockTableRecord.ModelSpace],OpenMode.ForWrite);
                    btr.AppendEntity(Tab);
                    tr.AddNewlyCreatedDBObject(Tab, true);
                    tr.Commit();
                }
            }
        }
        /// <summary>
        /// Picks the TIN surface to sample, stores its id in SFCORI and its vertex XY extents in
        /// the static SAMPLING bounds, then opens the SAMPLING form. The bounds start at opposite
        /// extremes so that the first vertex sets all four. atu_grade reads these bounds, so they
        /// must be set here before it runs.
        /// </summary>
        [CommandMethod("gamo")]
        public static void grade_amostral()
        {
            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor acEd = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            SAMPLING.MINX = Double.MaxValue;
            SAMPLING.MINY = Double.MaxValue;
            SAMPLING.MAXX = Double.MinValue;
            SAMPLING.MAXY = Double.MinValue;
            ObjectId surfaceId = ObjectId.Null;
            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {


                    ObjectIdCollection m = civilDoc.GetSurfaceIds();
                    // With one surface, that surface is used directly; with several, the user
                    // picks one.
                    if (m.Count > 0)
                    {
                        surfaceId = m[0];
                        if (m.Count > 1)
                        {
                            PromptSelectionOptions PO = new PromptSelectionOptions();
                            PO.MessageForAdding = I18n.TXT("@SLOPES_string4");

                            PO.SingleOnly = true;
                            TypedValue[] filList = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "TINSURFACE") };
                            SelectionFilter filter = new SelectionFilter(filList);
                            acSSPrompt = acEd.GetSelection(PO);
                            if (acSSPrompt.Status == PromptStatus.OK)
                            {
                                surfaceId = acSSPrompt.Value[0].ObjectId;
                            }
                            else
                            {
                                // Returning inside the using block disposes the transaction
                                // uncommitted, and the form is not shown.
                                return;
                            }

                        }
                        // SFCORI is set before the surface is opened, so it holds the chosen id
                        // even if reading the vertices fails.
                        SFCORI = surfaceId;
                        civTinSurf acSurf = tr.GetObject(surfaceId, OpenMode.ForWrite) as civTinSurf;
                        // Only XY extents are collected. For example, vertices at (100,200) and
                        // (350,50) give MINX 100, MAXX 350, MINY 50 and MAXY 200.
                        foreach (civTinSurfVert TSV in acSurf.Vertices)
                        {
                            if (TSV.Location.X < SAMPLING.MINX)
                            {
                                SAMPLING.MINX = TSV.Location.X;
                            }
                            if (TSV.Location.X > SAMPLING.MAXX)
                            {
                                SAMPLING.MAXX = TSV.Location.X;
                            }
                            if (TSV.Location.Y < SAMPLING.MINY)
                            {
                                SAMPLING.MINY = TSV.Location.Y;
                            }
                            if (TSV.Location.Y > SAMPLING.MAXY)
                            {
                                SAMPLING.MAXY = TSV.Location.Y;
                            }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(I18n.TXT("@f2_string19"), I18n.TXT("@f2_string17"));
                    }

                    tr.Commit();
                }
                catch
                {
                    tr.Abort();
                }
            }
            // The form opens whenever a surface id was chosen, after the transaction has ended.
            if (surfaceId != ObjectId.Null)
            {
                SAMPLING SGF = new SAMPLING();
                SGF.Show();
            }
        }
        /// <summary>
        /// Erases a Civil 3D surface: the given id by default, or the surface named SAMPLING when
        /// DELSMP is true, in which case ID is ignored.
        /// </summary>
        public static void apagaSup(ObjectId ID, bool DELSMP = false)
        {

            CivilDocument civilDoc = CivilApplication.ActiveDocument;
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor acEd = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    if (!DELSMP)
                    {
                        (tr.GetObject(ID, OpenMode.ForWrite) as civTinSurf).Erase();
                    }
                    else
                    {
                        ObjectIdCollection ids = civilDoc.GetSurfaceIds();

                        foreach (ObjectId id in ids)
                        {
                            civTinSurf acSurf = tr.GetObject(id, OpenMode.ForWrite) as civTinSurf;
                            // Only the first surface named "SAMPLING", compared without case, is
                            // erased. Any surface that is not a TIN surface gives null here and
                            // is skipped.
                            if (acSurf != null && acSurf.Name.ToUpper() == "SAMPLING")
                            {
                                acSurf.Erase();
                                break;
                            }
                        }
                    }
                    tr.Commit();
                    // The screen is redrawn after the commit so the erased surface disappears from
                    // view.
                    acEd.UpdateScreen();
                }
                catch
                {
                    // Any failure shows a generic message and rolls back, so nothing is erased.
                    System.Windows.Forms.MessageBox.Show("Erro");
                    tr.Abort();
                }
            }
        }
        /// <summary>
        /// Rebuilds the surface named SAMPLING as a grid sample of surfaceId, with spacing AMO in X
        /// and Y. Its style draws contours every DV units and shows points when SHOWPTS is true. An
        /// existing SAMPLING surface is emptied and refilled; otherwise one is created. The grid
        /// spans the static SAMPLING bounds set by grade_amostral. AMO must be positive, because
        /// with zero or a negative step X never passes MAXX and the loop does not end.
        /// </summary>
        public static void atu_grade(ObjectId surfaceId, double AMO, double DV, bool SHOWPTS)
        {
            // The document lock allows database changes when this runs outside a command, for
            // example from a form's event handler.
            using (var LOCK = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                CivilDocument civilDoc = CivilApplication.ActiveDocument;
                Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor acEd = acDoc.Editor;
                Database acCurDb = acDoc.Database;
                using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        civTinSurf ORIGINAL = tr.GetObject(surfaceId, OpenMode.ForWrite) as civTinSurf;
                        ObjectIdCollection ids = civilDoc.GetSurfaceIds();
                        bool EXIST = false;
                        // This first value is only a starting point; the loop reassigns it. If no
                        // SAMPLING surface exists, the loop ends on the last surface tested, and
                        // that value is replaced by the new surface further down.
                        civTinSurf SAMP_ = tr.GetObject(ids[0], OpenMode.ForWrite) as civTinSurf;
                        foreach (ObjectId id in ids)
                        {
                            SAMP_ = tr.GetObject(id, OpenMode.ForWrite) as civTinSurf;
                            if (SAMP_ != null && SAMP_.Name.ToUpper() == "SAMPLING")
                            {
                                EXIST = true;
                                // Deleting every vertex empties the surface but keeps its id, name
                                // and style for the refill below.
                                SAMP_.DeleteVertices(SAMP_.Vertices);
                                break;
                            }

                        }
                        var STYLES = civilDoc.Styles.SurfaceStyles;
                        var SURFTYPE = STYLES[0];
                        // SAMPLING_STYLE is created once and then reused. Its settings are
                        // rewritten on every run, so manual edits to it are overwritten.
                        if (!STYLES.Contains("SAMPLING_STYLE"))
                        {
                            SURFTYPE = STYLES.Add("SAMPLING_STYLE");
                        }
                        else
                        {
                            SURFTYPE = STYLES["SAMPLING_STYLE"];
                        }
                        var SURFTYPE2 = tr.GetObject(SURFTYPE, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.SurfaceStyle;
                        // Minor and major intervals are both DV, so contours fall at one spacing,
                        // for example every 0.5 units when DV = 0.5.
                        SURFTYPE2.ContourStyle.MinorContourInterval = DV;
                        SURFTYPE2.ContourStyle.MajorContourInterval = DV;
                        SURFTYPE2.GetDisplayStylePlan(Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyleType.MinorContour).Visible = true;
                        SURFTYPE2.GetDisplayStylePlan(Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyleType.MajorContour).Visible = true;
                        // Only the two contour components and, on request, the points are shown;
                        // all the others listed are turned off.
                        SURFTYPE2.GetDisplayStylePlan(Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyleType.Points).Visible = SHOWPTS;
                        SURFTYPE2.GetDisplayStylePlan(Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyleType.UserContours).Visible = false;
                        SURFTYPE2.GetDisplayStylePlan(Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyleType.Directions).Visible = false;
                        SURFTYPE2.GetDisplayStylePlan(Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyleType.Slopes).Visible = false;
                        SURFTYPE2.GetDisplayStylePlan(Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyleType.Watersheds).Visible = false;
                        SURFTYPE2.GetDisplayStylePlan(Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyleType.SlopeArrows).Visible = false;
                        SURFTYPE2.GetDisplayStylePlan(Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyleType.Gridded).Visible = false;
                        SURFTYPE2.GetDisplayStylePlan(Autodesk.Civil.DatabaseServices.Styles.SurfaceDisplayStyleType.Border).Visible = false;
                        if (!EXIST)
                        {
                            // The new surface takes the style chosen above.
                            ObjectId ID = civTinSurf.Create("SAMPLING", SURFTYPE);
                            SAMP_ = tr.GetObject(ID, OpenMode.ForWrite) as civTinSurf;
                        }
                        double DELTA_VERT = AMO;
                        double DELTA_HORIZ = AMO;
                        // X steps from MINX by AMO and stops once it passes MAXX, so the last
                        // column may fall short of MAXX. For example, MINX 1000, MAXX 1025 and AMO
                        // 10 give columns at 1000, 1010 and 1020.
                        for (double X = SAMPLING.MINX; X <= SAMPLING.MAXX; X = X + DELTA_VERT)
                        {
                            // Sampling a line across the full Y range returns points where that
                            // line lies on the surface. The first and last points give this
                            // column's ends, with their real elevations, and both are added as
                            // vertices. A column with no samples makes the indexing throw, and the
                            // outer catch then discards the whole grid.
                            Point3dCollection pointsInBetween = ORIGINAL.SampleElevations(new Point3d(X, SAMPLING.MINY, 0), new Point3d(X, SAMPLING.MAXY, 0));
                            double YI = pointsInBetween[0][1];
                            double YF = pointsInBetween[pointsInBetween.Count - 1][1];
                            SAMP_.AddVertex(pointsInBetween[0]);
                            SAMP_.AddVertex(pointsInBetween[pointsInBetween.Count - 1]);
                            // Interior rows start one step above this column's lower end rather
                            // than at MINY. For example, ends at Y 500 and 537 with AMO 10 add
                            // vertices at 510, 520 and 530.
                            for (double Y = Math.Min(YI, YF) + DELTA_HORIZ; Y <= Math.Max(YI, YF); Y = Y + DELTA_HORIZ)
                            {
                                // FindElevationAtXY throws at a node where the surface has no
                                // elevation, such as inside a hole or a notch in its border. That
                                // node is skipped and sampling continues.
                                try
                                {
                                    double BASE_MEDIA = ORIGINAL.FindElevationAtXY(X, Y);
                                    SAMP_.AddVertex(new Point3d(X, Y, BASE_MEDIA));
                                }
                                catch
                                {
                                }

                            }
                        }

                        // All vertex additions commit together, and UpdateScreen then shows the
                        // rebuilt surface.
                        tr.Commit();
                        acEd.UpdateScreen();
                    }
                    catch
                    {
                        // Any error outside the per-node handler rolls back the whole rebuild,
                        // including the vertex deletion, leaving any earlier SAMPLING surface as
                        // it was.
                        tr.Abort();
                    }
                }
            }
        }
    }
}
