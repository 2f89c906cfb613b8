/*
 * Hosts AutoCAD commands and drawing helpers on the PARALELISMO form: a PDF export that draws
 * selected polylines with PDFsharp, creators for a point and for two-vertex polylines, a command
 * that lifts block references to the elevation stored in an attribute, a block-definition builder,
 * and a command that passes polyline vertices on to CriaPlineLayer. Commands take the active
 * document, start a transaction on its database and commit it when their work succeeds. The point
 * and polyline creators each open and commit their own transaction, so they can be called one
 * after another. The PDF and k70342 commands share the static acSSPrompt field for their
 * selection.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using System.Text;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Drawing.BarCodes;
using PdfSharp.Pdf;
using System.Linq;
using PdfSharp.Pdf.IO; 
using System.Reflection;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms.VisualStyles;
using System.Security.Cryptography;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Interop.Common;

namespace MELROVAN
{
    public partial class PARALELISMO : Form
    {
        /// <summary>
        /// Looks up a localized string by key from the MELROVAN.Idioma resources for
        /// Program.myCulture; a new ResourceManager is built on every call, and the result is
        /// whatever GetString returns for that key and culture.
        /// </summary>
        public static string TXT(string ID)
        {
            //Carregando recursos
            System.Resources.ResourceManager res = new System.Resources.ResourceManager("MELROVAN.Idioma", typeof(Idioma).Assembly);
            return res.GetString(ID, Program.myCulture);
        }


        #region variaveis

        /// <summary>
        /// Holds the most recent selection result of the PDF and k70342 commands; each of them
        /// overwrites it, so it reflects only the last of those commands run.
        /// </summary>
        public static PromptSelectionResult acSSPrompt;
        public static PromptSelectionResult acSSPrompt0;

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ProgressBar andamento;
        public System.Windows.Forms.Label txtAndamento;

        #endregion
        public PARALELISMO()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Exports the selected polylines as green strokes onto a single PDF page and writes the
        /// file to a fixed path. Vertices are gathered and extents measured in one pass, then the
        /// page is sized and drawn in a second pass, because the shifted coordinates and page size
        /// depend on the final extents.
        /// </summary>
        [CommandMethod("PDF")]
        public static void GeoPDF()

        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices
         .Core.Application.DocumentManager.MdiActiveDocument;
            Editor acEd = acDoc.Editor;
            Database acCurDb = acDoc.Database;

            #region pdf_variaveis


            // Cria um novo documento PDF
            PdfDocument document = new PdfDocument();
            document.Info.Title = "Created with PDFsharp";           
            #endregion

            //Add a page to the document

            PdfPage page = document.AddPage();
            // The page is marked for 180-degree display rotation before anything is drawn; the
            // drawing coordinates themselves are not changed by this.
            page.Rotate = 180;

            // Get an XGraphics object for drawing
            XGraphics gfx;

            // The filter is built but the prompt below is called without it, so any entity type
            // can be picked; non-polylines are dropped later by the as-cast.
            TypedValue[] acTypValAr = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };

            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);

            acSSPrompt = acEd.GetSelection();
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
                using (Transaction tran = acCurDb.TransactionManager.StartTransaction())
                {

                    try
                    {
                        // Extents start at the opposite extremes so the first vertex read replaces
                        // all four; if no polyline is found they stay untouched and the page keeps
                        // its default size.
                        double MAXY = double.MinValue;
                        double MAXX = double.MinValue;
                        double MINX = double.MaxValue;
                        double MINY = double.MaxValue;

                        List<List<XPoint>> acPlineAr = new List<List<XPoint>>();


                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            ObjectId _ReferenceId = acSSet.GetObjectIds()[i];
                            // The as-cast yields null for anything that is not a Polyline, and
                            // such objects contribute neither points nor extents.
                            Polyline Pl01 = tran.GetObject(_ReferenceId, OpenMode.ForRead) as Polyline;
                            List<XPoint> Lxp = new List<XPoint>();

                            if (Pl01 != null)
                            {                               
                                for (int j = 0; j < Pl01.NumberOfVertices; j++)
                                {
                                    // Only vertex positions are read, so bulges and the closed
                                    // flag are ignored and each polyline becomes straight segments
                                    // between consecutive vertices.
                                    Lxp.Add(new XPoint(Pl01.GetPoint2dAt(j).X, Pl01.GetPoint2dAt(j).Y));

                                    if (Pl01.GetPoint2dAt(j).X > MAXX)
                                    {   MAXX = Pl01.GetPoint2dAt(j).X;  }

                                    if (Pl01.GetPoint2dAt(j).Y > MAXY)
                                    { MAXY = Pl01.GetPoint2dAt(j).Y; }

                                    if (Pl01.GetPoint2dAt(j).X < MINX)
                                    { MINX = Pl01.GetPoint2dAt(j).X; }

                                    if (Pl01.GetPoint2dAt(j).Y < MINY)
                                    { MINY = Pl01.GetPoint2dAt(j).Y; }
                                }
                                acPlineAr.Add(Lxp);
                            }
                        }


                        // Nothing is drawn when no polyline was selected, but the document is
                        // still saved below.
                        if (acPlineAr.Count > 0)
                        {
                            page.Orientation = PdfSharp.PageOrientation.Portrait;
                            // The crop box uses the unshifted maxima: MAXX 350 and MAXY 450 give a
                            // box from (0,0) to (350,900).
                            page.CropBox = new PdfRectangle(new XPoint(0, 0), new XPoint(MAXX, MAXY *2));
                            // The page is sized from the drawing extents in PDF points, one drawing
                            // unit per point. For example, X from 100 to 350 and Y from 50 to 450 give
                            // a page 250 wide and 400 + 200 = 600 high. Vertices are drawn shifted
                            // by MINX and MINY so the extents start at the page origin.
                            page.Width = MAXX - MINX;
                            page.Height = MAXY - MINY+200;

                            // The graphics context is created only after Width and Height have
                            // their final values.
                            gfx = XGraphics.FromPdfPage(page);

                            foreach(List<XPoint> item in acPlineAr)
                            {
                                // Each polyline is drawn as its own path, so no segment joins the
                                // end of one polyline to the start of the next; a vertex (120,70)
                                // with MINX 100 and MINY 50 is drawn at (20,20).
                                DrawLines(gfx, item.Select(p => new XPoint(p.X - MINX, p.Y - MINY)).ToArray());
                            }
                        }


                        // Commit only ends the transaction; the polylines were opened for read and
                        // nothing in the drawing changed.
                        tran.Commit();

                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // Only AutoCAD runtime exceptions are caught here, and the PDF is still
                        // saved afterwards with whatever was drawn before the failure.
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        tran.Abort();

                    }

                }
            }
            Cursor.Current = Cursors.Default;
            try
            {
                // Save runs whether or not a selection was made; only I/O failures such as a
                // missing folder or a locked file are shown, other exceptions leave the command.
                document.Save("d:\\estudos\\HelloWorld.pdf");
            }
            catch (System.IO.IOException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }


        }
        /// <summary>
        /// Strokes the points as one connected open path with a dark sea green pen of width 6;
        /// round caps and bevel joins shape the ends and corners of the thick line.
        /// </summary>
        public static void DrawLines(XGraphics gfx, XPoint[] points)
        {
            XPen pen = new XPen(XColors.DarkSeaGreen, 6);
            pen.LineCap = XLineCap.Round;
            pen.LineJoin = XLineJoin.Bevel;
            gfx.DrawLines(pen, points);
        }

        #region cria ponto com id

        /// <summary>
        /// Adds a DBPoint at PT to model space in its own transaction and returns its ObjectId. It
        /// also sets the drawing-wide point display mode and size, which changes how every point in
        /// the database is shown, not only this one.
        /// </summary>
        public static ObjectId CriaPontoID(Point3d PT)
        {
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
            ObjectId ID = ObjectId.Null;
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                try
                {
                    // Lê a Tabela Blocks para o modelo atual.
                    BlockTable acBlkTbl;
                    acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId,
                                                 OpenMode.ForRead) as BlockTable;
                    BlockTableRecord acBlkTblRec;
                    // Model space has to be opened for write before AppendEntity can add to it.
                    acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                    OpenMode.ForWrite) as BlockTableRecord;

                    // Cria uma nova entidade dbPoint.
                    using (DBPoint acPoint = new DBPoint(new Point3d(PT.X, PT.Y, PT.Z)))
                    {
                        // Adiciona a nova entidade dbPoint para o
                        // espaço de modelo e a transação.
                        acBlkTblRec.AppendEntity(acPoint);
                        // AddNewlyCreatedDBObject follows AppendEntity so the transaction owns the
                        // new point and drops it on Abort.
                        acTrans.AddNewlyCreatedDBObject(acPoint, true);
                        ID = acPoint.ObjectId;
                    }

                    // Confirma a alteração.
                    acCurDb.Pdmode = 34;
                    acCurDb.Pdsize = 1;
                    acTrans.Commit();
                }
                catch
                {
                    // Any exception is swallowed and the transaction aborted; the caller learns of
                    // it only through the returned id.
                    acTrans.Abort();
                }


            }
            return ID;
        }
        #endregion
        #region cria estaca

        /// <summary>
        /// Returns the point dDis away from pPt in direction dAng, in radians counterclockwise from
        /// +X; for example pPt (2,3), dAng PI/2 and dDis 5 give (2,8), up to rounding of the
        /// cosine.
        /// </summary>
        public static Point2d PolarPoints(Point2d pPt, double dAng, double dDis)
        {
            return new Point2d(pPt.X + dDis * Math.Cos(dAng),
                               pPt.Y + dDis * Math.Sin(dAng));
        }
        /// <summary>
        /// Draws a two-vertex lightweight polyline from P1 to P2 in model space with the given
        /// color and layer, committed in its own transaction, and returns its ObjectId. Any
        /// exception yields ObjectId.Null, and leaving the using block without Commit discards the
        /// partial work.
        /// </summary>
        public static ObjectId CriaEstaca(Point2d P1,Point2d P2,Color COR, string LAYER)
        {
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            try
            {
                // Inicia a transação de comando
                using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                {

                    //percorre os documentos
                    BlockTable acBlkTbl;
                    acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as BlockTable;

                    //transacao no modelo
                    BlockTableRecord acBlkTblRec;
                    acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],OpenMode.ForWrite) as BlockTableRecord;


                    using (Polyline acPoly = new Polyline())
                    {
                        // Indices 0 and 1 fix the direction from P1 to P2; zero bulge gives a
                        // straight segment and zero start and end widths leave it thin.
                        acPoly.AddVertexAt(0, P1, 0, 0, 0);
                        acPoly.AddVertexAt(1, P2, 0, 0, 0);
                        acPoly.Color = COR;
                        acPoly.Layer = LAYER;                       
                        // criando a estaca no autocad                       
                        acBlkTblRec.AppendEntity(acPoly);
                        acTrans.AddNewlyCreatedDBObject(acPoly, true);
                        //Confirma a alteração.
                        acTrans.Commit();
                        // The id is read after Commit but before the using block disposes the
                        // polyline wrapper.
                        return acPoly.ObjectId;
                    }
                }
            }
            catch
            {
                return ObjectId.Null;
            }
        }
        /// <summary>
        /// Same as CriaEstaca except that ConstantWidth is set to ESP, giving the segment a uniform
        /// drawn width in drawing units.
        /// </summary>
        public static ObjectId CriaEstacaEsp(Point2d P1,Point2d P2, Color COR, string LAYER,double ESP)
        {
            Autodesk.AutoCAD.DatabaseServices.Database acCurDb = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

            try
            {
                // Inicia a transação de comando
                using (Autodesk.AutoCAD.DatabaseServices.Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                {

                    //percorre os documentos
                    BlockTable acBlkTbl;
                    acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as BlockTable;

                    //transacao no modelo
                    BlockTableRecord acBlkTblRec;
                    acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;


                    using (Polyline acPoly = new Polyline())
                    {
                        acPoly.AddVertexAt(0, P1, 0, 0, 0);
                        acPoly.AddVertexAt(1,  P2, 0, 0, 0);
                        acPoly.Color = COR;
                        acPoly.Layer = LAYER;
                        acPoly.ConstantWidth = ESP;

                        // criando a estaca no autocad                       
                        acBlkTblRec.AppendEntity(acPoly);
                        acTrans.AddNewlyCreatedDBObject(acPoly, true);
                        //Confirma a alteração.
                        acTrans.Commit();
                        return acPoly.ObjectId;
                    }
                }
            }
            catch
            {
                return ObjectId.Null;
            }
        }
        #endregion
        #region corrige apoios

        /// <summary>
        /// Moves each selected block reference to the elevation stored in one of its attributes and
        /// can also place a DBPoint there. The user gives the attribute's position in the attribute
        /// collection and whether points should be created. As an instance command, AutoCAD creates
        /// a PARALELISMO object for the document before the first call.
        /// </summary>
        [CommandMethod("k3156")]
        public void elvb()
        {


            Document oDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor oEditor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            var oDb = HostApplicationServices.WorkingDatabase;

            // The transaction is started before any prompt so the finally block can always dispose
            // it; disposing without Commit, as on the early return below, discards changes.
            var oTrans = oDb.TransactionManager.StartTransaction();
            try
            {
                var oTypes = new TypedValue[] { new TypedValue((int)DxfCode.Start, "INSERT"),
                 };
                var oFilter = new SelectionFilter(oTypes);

                var oSelectOpts = new PromptSelectionOptions();
                oSelectOpts.MessageForAdding = "Select block references: ";



                var oResult = oEditor.GetSelection(oSelectOpts, oFilter);
                // Returning here still runs the finally block, so the transaction is disposed.
                if (oResult.Status != PromptStatus.OK) return;

                PromptStringOptions CAMPO = new PromptStringOptions("\nNúmero do Campo? ");
                CAMPO.AllowSpaces = false;
                // StringResult is taken without checking the prompt status; a non-numeric answer
                // makes the index conversion throw inside each block's try, so every block is
                // skipped silently.
                string RESCAMPO = oDoc.Editor.GetString(CAMPO).StringResult;

                PromptStringOptions PONTO = new PromptStringOptions("\nCriar Ponto? ");
                PONTO.AllowSpaces = false;
                string RESPONTO = oDoc.Editor.GetString(PONTO).StringResult;

                PromptStringOptions EXCLUIR = new PromptStringOptions("\nApagar Blocos? ");
                EXCLUIR.AllowSpaces = false;
                string RESEXCLUIR = oDoc.Editor.GetString(EXCLUIR).StringResult;

                foreach (var oId in oResult.Value.GetObjectIds())
                {
                    // Both the reference and its definition are opened for write inside the shared
                    // transaction; only the reference is changed.
                    BlockReference blk = (BlockReference)oTrans.GetObject(oId, OpenMode.ForWrite);
                    BlockTableRecord btr = (BlockTableRecord)oTrans.GetObject(blk.BlockTableRecord, OpenMode.ForWrite);
                    try
                    {
                        Autodesk.AutoCAD.DatabaseServices.AttributeCollection ATTColec = blk.AttributeCollection;

                        // The answer is used as a zero-based index into the reference's attribute
                        // collection, so 0 means its first attribute; an index past the end throws
                        // and that block is skipped.
                        AttributeReference att1 = (AttributeReference)oTrans.GetObject(ATTColec[Convert.ToInt16(RESCAMPO)], OpenMode.ForRead);

                        // Commas become dots and the text is parsed with the invariant culture, so
                        // "12,5" and "12.5" both set Z to 12.5 while X and Y keep their values.
                        blk.Position = new Point3d(blk.Position.X, blk.Position.Y, Convert.ToDouble(att1.TextString.Replace(',', '.'), CultureInfo.InvariantCulture));
                        // Only the exact answer 1 creates a point; any other text skips it.
                        if (RESPONTO == "1")
                        {
                            BlockTable acBlkTbl;
                            acBlkTbl = oTrans.GetObject(oDb.BlockTableId,
                                                         OpenMode.ForRead) as BlockTable;
                            BlockTableRecord acBlkTblRec;
                            acBlkTblRec = oTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace],
                                                            OpenMode.ForWrite) as BlockTableRecord;

                            // Cria uma nova entidade dbPoint.
                            DBPoint acPoint = new DBPoint(new Point3d(blk.Position.X, blk.Position.Y, Convert.ToDouble(att1.TextString.Replace(',', '.'), CultureInfo.InvariantCulture)));
                            // SetDatabaseDefaults gives the point the drawing's current layer,
                            // color and other entity defaults.
                            acPoint.SetDatabaseDefaults();
                            // Adiciona a nova entidade dbPoint para o
                            // espaço de modelo e a transação.
                            acBlkTblRec.AppendEntity(acPoint);
                            oTrans.AddNewlyCreatedDBObject(acPoint, true);
                        }
                    }
                    catch { }
                    btr.Dispose();

                }
                // All new positions and points are committed together, so an AutoCAD exception
                // raised outside a block's own try loses the whole batch.
                oTrans.Commit();

            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // Only AutoCAD runtime exceptions are reported; other exception types leave the
                // method, still passing through the finally block.
                oEditor.WriteMessage("Exception: " + ex.Message);
            }
            finally
            {
                oTrans.Dispose();
            }
        }
        #endregion
        #region criaBloco

        /// <summary>
        /// Defines a block named ABCDEF from the entities returned by AGK_VIRGULA and inserts one
        /// reference to it at the origin of model space, all within one transaction.
        /// </summary>
        public void CreateBlock()
        {
            var acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var acCurDb = acDoc.Database;
            var acDocEd = acDoc.Editor;

            // Start a transaction to make sure that we are not in read-only mode.
            using (var acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                var acBlkTbl = (BlockTable)acTrans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead);

                string blockName = "ABCDEF"; 
                var tmpBlkRec = new BlockTableRecord();
                tmpBlkRec.Name = blockName;              

                // UpgradeOpen switches the table, opened for read above, to write mode, which Add
                // requires.
                acBlkTbl.UpgradeOpen();

                ObjectId tmpBlkId = acBlkTbl.Add(tmpBlkRec);
                // The record is registered with the transaction right after Add so entities can be
                // appended to it and it is dropped if Commit is never reached.
                acTrans.AddNewlyCreatedDBObject(tmpBlkRec, true);

                // Each returned entity is appended to the definition before being registered with
                // the transaction, the order AutoCAD needs for new objects.
                foreach (Entity ent in AGK_VIRGULA(3.5, 37.5, 29))
                {
                    tmpBlkRec.AppendEntity(ent);
                    acTrans.AddNewlyCreatedDBObject(ent, true);
                }

                // Insert the drawing as a block with each block reference.
                var mSpaceRec = (BlockTableRecord)acTrans.GetObject(
                    acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                BlockReference acBlkRef;

                // The reference points to the new definition by its id, with the origin as
                // insertion point and default scale and rotation.
                acBlkRef = new BlockReference(Autodesk.AutoCAD.Geometry.Point3d.Origin, tmpBlkId);

                mSpaceRec.AppendEntity(acBlkRef);
                acTrans.AddNewlyCreatedDBObject(acBlkRef, true);

                // There is no exception handling: if any step throws, the using block disposes the
                // transaction without Commit and nothing is added.
                acTrans.Commit();
            }

        }
        #endregion




        DBObjectCollection AGK_VIRGULA(double BASE, double CMPT, double RAIO)
        {
            DBObjectCollection vnts = new DBObjectCollection();

            return vnts;
        }
        /// <summary>
        /// For each selected polyline, copies its 2D vertices into a Point2dCollection and hands
        /// them to CriaPlineLayer together with the layer name held in the LISP variable
        /// NOM_LAY_MANOBRAS, uppercased. The transaction here only serves to read the selected
        /// polylines.
        /// </summary>
        [CommandMethod("k70342")]
        public static void k70342()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices
         .Core.Application.DocumentManager.MdiActiveDocument;
            Editor acEd = acDoc.Editor;
            Database acCurDb = acDoc.Database;

            TypedValue[] acTypValAr = new TypedValue[1] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE") };

            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);

            // Stored in the shared static field, replacing the PDF command's selection; the filter
            // above is not passed, so any entity may be picked.
            acSSPrompt = acEd.GetSelection();
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = acSSPrompt.Value;
            using (Transaction tran = acCurDb.TransactionManager.StartTransaction())
                {

                    try
                    {


                        for (int i = 0; i < acSSet.Count; i++)
                        {
                            ObjectId _ReferenceId = acSSet.GetObjectIds()[i];
                            Polyline Pl01 = tran.GetObject(_ReferenceId, OpenMode.ForRead) as Polyline;
                            Point2dCollection LPT = new Point2dCollection();
                            if (Pl01 != null)
                            {
                                for (int j = 0; j < Pl01.NumberOfVertices; j++)
                                {
                                    // As in the PDF command, only vertex positions are copied;
                                    // bulges and widths of the source are not passed on.
                                    LPT.Add(Pl01.GetPoint2dAt(j));
                                }

                                // The LISP symbol is read again for every polyline, so each call
                                // sees its current value; an exception here stops the loop and is
                                // shown by the catch below.
                                CriaPlineLayer(LPT, acDoc.GetLispSymbol("NOM_LAY_MANOBRAS").ToString().ToUpper(), false, LineWeight.LineWeight000);


                            }




                        }

                        tran.Commit();

                    }
                    catch (System.Exception ex)
                    {
                        // This catch takes every exception type and aborts the read transaction;
                        // polylines after the failing one are not processed.
                        System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                        tran.Abort();
                    }
                }
            }


            // Runs after both the selected and the cancelled paths.
            Cursor.Current = Cursors.Default;
        }

      
    }

}
