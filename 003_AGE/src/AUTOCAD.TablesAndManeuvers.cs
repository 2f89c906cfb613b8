/*
 * Defines AutoCAD commands that try out polyline measurement, draw a ruled table from a
 * descriptor, and run a maneuver dialog that either turns curves or cuts open polylines against
 * offsets of a closed boundary. The two measurement commands copy each picked polyline's vertices
 * into a NetTopologySuite coordinate list and pass it to AGENGINE, then draw a point or show a
 * number. The table code draws the frame and grid lines through CriaPolilinha and fills the cells
 * with MText through CriaTextoCelula. The maneuver command reads its choices from the static
 * AGENGINE._turnsRet after the modal TURNS dialog closes, so the dialog must fill that object
 * before the switch runs.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using NetTopologySuite.Geometries;
using System.Windows.Forms;
using AGK_Translation_Loader;
using System.Linq;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace AGE
{
    public partial class AUTOCAD
    {
        /// <summary>
        /// TESTE POINT AT DISTANCE
        /// </summary>
        [CommandMethod("TPAD")]
        public void teste_point_at_distance()
        {
            Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            #region COMANDO

            ed.WriteMessage("\nSelecione as polilinhas: ");
            TypedValue[] filList = new TypedValue[1] {
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE")
            };
            SelectionFilter filter = new SelectionFilter(filList);
            PromptSelectionResult res = ed.GetSelection();

            if (res.Status == PromptStatus.OK)
            {
                SelectionSet set = res.Value;

                PromptDistanceOptions optD = new PromptDistanceOptions("\nDistância: ");
                // Pressing Enter accepts 1.5 because UseDefaultValue is set; a cancel or any other
                // non-OK status returns before a transaction is started.
                optD.DefaultValue = 1.5;
                optD.UseDefaultValue = true;

                PromptDoubleResult resD = ed.GetDistance(optD);
                if (resD.Status != PromptStatus.OK) return;
                double distAT = resD.Value;


                using (Transaction Tx = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.Default;

                        // One list is reused for every polyline and cleared per entity; only
                        // vertex positions are copied, so arc bulges carry no information into
                        // AGENGINE.
                        List<Coordinate> AUX = new List<Coordinate>();
                        for (int i = 0; i < set.Count; i++)
                        {
                            ObjectId id = set.GetObjectIds()[i];
                            Polyline poly = Tx.GetObject(id, OpenMode.ForRead) as Polyline;
                            // Entities that are not polylines come back null from the as cast and
                            // are skipped, so a mixed selection does not stop the loop.
                            if (poly == null) continue;
                            AUX.Clear();

                            //PEGA COORDENADAS
                            for (int z = 0; z < poly.NumberOfVertices; z++)
                            {
                                AUX.Add(new Coordinate(poly.GetPoint2dAt(z).X, poly.GetPoint2dAt(z).Y));
                            }
                            // For a closed polyline the first vertex is appended again so the
                            // closing segment is part of the path; a square with 4 vertices
                            // becomes a 5-coordinate ring.
                            if (poly.Closed) AUX.Add(AUX[0]);

                            //PEGA PONTO A DISTANCIA
                            Coordinate PTD = AGENGINE.AGE_POINTATDIST(AUX, distAT);
                            // A result equal to (0,0) in X and Y is read as no point found, and
                            // nothing is drawn for that polyline.
                            if (!PTD.Equals2D(new Coordinate(0, 0))) CriaPonto(new Point3d(PTD.X, PTD.Y, 0));
                        }

                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                        // Commit ends the read-only transaction; the catch handles only AutoCAD
                        // runtime exceptions, and any other exception leaves the command.
                        Tx.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        MessageBox.Show(ex.Message.ToString());
                        Tx.Abort();
                    }
                }
            }
            #endregion
        }


        /// <summary>
        /// TESTE DISTANCE AT POINT
        /// </summary>
        [CommandMethod("TDAP")]
        public void teste_distance_at_point()
        {
            Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            #region COMANDO

            ed.WriteMessage("\nSelecione as polilinhas: ");
            TypedValue[] filList = new TypedValue[1] {
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE")
            };
            SelectionFilter filter = new SelectionFilter(filList);
            PromptSelectionResult res = ed.GetSelection();

            if (res.Status == PromptStatus.OK)
            {
                SelectionSet set = res.Value;

                using (Transaction Tx = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        //PEGA PONTO
                        PromptPointOptions opt = new PromptPointOptions("");
                        opt.Message = "\nClique no Ponto: ";
                        opt.AllowNone = true;
                        // The point is asked inside the transaction; a cancel returns from within
                        // the using block, and disposing an uncommitted transaction ends it
                        // without a commit.
                        PromptPointResult resP = doc.Editor.GetPoint(opt);
                        if (resP.Status != PromptStatus.OK) return;
                        Point3d p3d = resP.Value;

                        System.Windows.Forms.Cursor.Current = Cursors.Default;

                        List<Coordinate> AUX = new List<Coordinate>();
                        for (int i = 0; i < set.Count; i++)
                        {
                            ObjectId id = set.GetObjectIds()[i];
                            Polyline poly = Tx.GetObject(id, OpenMode.ForRead) as Polyline;
                            if (poly == null) continue;
                            AUX.Clear();
                            for (int z = 0; z < poly.NumberOfVertices; z++)
                            {
                                AUX.Add(new Coordinate(poly.GetPoint2dAt(z).X, poly.GetPoint2dAt(z).Y));
                            }
                            if (poly.Closed) AUX.Add(AUX[0]);

                            // Every polyline in the selection is measured against the same picked
                            // point, using only its X and Y.
                            double DIST = AGENGINE.AGE_DISTATPOINT(AUX, new Coordinate(p3d.X, p3d.Y));
                            // Zero is read as no result and shows nothing; otherwise one message
                            // box per polyline shows the value with two decimals, so 12.3456
                            // appears as 12.35.
                            if (DIST != 0) MessageBox.Show(DIST.ToString("0.00"));
                        }

                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                        Tx.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        MessageBox.Show(ex.Message.ToString());
                        Tx.Abort();
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// TESTE INSERIR TABELA DWG
        /// </summary>
        [CommandMethod("ITAB")]
        public void insere_tabela_dwg()
        {
            Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            #region COMANDO

            //PREENCHE DESCRITIVO
            DESCRITIVO_TABELA DESC = new DESCRITIVO_TABELA();
            // Sample descriptor with a title, three header cells, four body rows and a footer,
            // each row holding three entries to match the three column widths; heights, text sizes
            // and colours keep the descriptor's own values.
            DESC.TIT_STEXTO = "EXEMPLO DE TABELA";
            DESC.CAB_STEXTOS = new List<string> { "COR", "FAIXA", "TOTAL" };
            DESC.BDY_STEXTOS = new List<List<string>>
            {
                new List<string> { "||||||||||||||||", "< 1", "50" },
                new List<string> { "||||||||||||||||", "1-2", "150" },
                new List<string> { "||||||||||||||||", "2-3", "20" },
                new List<string> { "||||||||||||||||", "> 3", "75" }
            };
            // Widths 50 + 100 + 50 give a total table width of 200 drawing units in
            // MontaTabelaDWG.
            DESC.CAB_WCOLUNAS = new List<double> { 50, 100, 50 };
            DESC.ROD_STEXTOS = new List<string> { "", "TOTAL", "XXXXXXX" };

            // Both colour lists are passed empty; MontaTabelaDWG takes every colour from the
            // descriptor fields.
            List<string> IDXCORS = new List<string>();
            List<System.Drawing.Color> RGBCORS = new List<System.Drawing.Color>();

            PromptPointOptions opt = new PromptPointOptions("");
            opt.Message = "\nClique no Ponto de Inserção da Tabela: ";
            opt.AllowNone = true;
            PromptPointResult res = doc.Editor.GetPoint(opt);
            // Only an OK pick draws the table; with AllowNone set, pressing Enter gives a None
            // status and nothing is drawn.
            if (res.Status == PromptStatus.OK)
            {
                Point3d p3d = res.Value;
                MontaTabelaDWG(DESC, IDXCORS, RGBCORS, new Coordinate(p3d.X, p3d.Y));
            }
            #endregion
        }

        /// <summary>
        /// Draws a ruled table whose top-left corner is PTINS and which grows right and down: an
        /// outer frame, a title row spanning the full width, a header row, one row per BDY_STEXTOS
        /// entry and a footer, then centred MText in every cell. Header, body and footer texts are
        /// all indexed against CAB_WCOLUNAS, so none of them may hold more entries than there are
        /// widths.
        /// </summary>
        public void MontaTabelaDWG(DESCRITIVO_TABELA INFO, List<string> IDX_CORES, List<System.Drawing.Color> RGB_CORES, Coordinate PTINS)
        {
            try
            {
                // TOTW is the sum of the column widths; with 50, 100, 50 it is 200.
                double TOTW = 0;
                foreach (double aux in INFO.CAB_WCOLUNAS) TOTW = TOTW + aux;

                // TOTH stacks the title, header and footer heights plus one body height per row;
                // for example heights 10, 8, 8 and body 6 with 4 rows give 10 + 8 + 8 + 24 = 50.
                double TOTH = INFO.TIT_HLINHA + INFO.CAB_HLINHA + INFO.ROD_HLINHA + (INFO.BDY_HLINHA * INFO.BDY_STEXTOS.Count);

                //CANTOS DA CELULA
                Coordinate p1 = PTINS;
                // Corners go clockwise from top-left: p2 lies TOTW along angle 0, while p3 and p4
                // lie TOTH along -π/2, matching the +X/-Y growth used for the text positions
                // below; the five-point list repeats p1 to close the frame.
                Coordinate p2 = AGENGINE.PolarPoints(p1, 0, TOTW);
                Coordinate p3 = AGENGINE.PolarPoints(p2, -(Math.PI / 2), TOTH);
                Coordinate p4 = AGENGINE.PolarPoints(p1, -(Math.PI / 2), TOTH);
                List<Coordinate> linha = new List<Coordinate> { p1, p2, p3, p4, p1 };
                Color COR;
                // The line colour is built from the descriptor's RGB value and is shared by the
                // frame and every grid line.
                COR = Color.FromRgb(INFO.COR_LINHAS.R, INFO.COR_LINHAS.G, INFO.COR_LINHAS.B);
                CriaPolilinha(linha, COR);

                //LINHA TITULO-CABEÇALHO
                double SOM = INFO.TIT_HLINHA + INFO.CAB_HLINHA;
                // The title-header separator sits TIT_HLINHA below the top edge and runs the full
                // width.
                Coordinate pt1 = AGENGINE.PolarPoints(p1, -(Math.PI / 2), INFO.TIT_HLINHA);
                Coordinate pt2 = AGENGINE.PolarPoints(p2, -(Math.PI / 2), INFO.TIT_HLINHA);
                CriaPolilinha(new List<Coordinate> { pt1, pt2 }, COR);

                //LINHA HORIZONTAIS
                for (int l = 0; l <= INFO.BDY_STEXTOS.Count; l++)
                {
                    pt1 = AGENGINE.PolarPoints(p1, -(Math.PI / 2), SOM + (INFO.BDY_HLINHA * l));
                    pt2 = AGENGINE.PolarPoints(p2, -(Math.PI / 2), SOM + (INFO.BDY_HLINHA * l));
                    CriaPolilinha(new List<Coordinate> { pt1, pt2 }, COR);
                }

                //LINHA VERTICAIS
                double W_BW = 0;
                // Dividers start below the title, which keeps the title row one merged cell, and
                // end at the bottom edge p4.
                Coordinate e1 = AGENGINE.PolarPoints(p1, -(Math.PI / 2), INFO.TIT_HLINHA);
                Coordinate e2 = p4;
                // The last column is skipped because its right edge is the frame side; with widths
                // 50, 100, 50 the dividers fall at x+50 and x+150.
                for (int c = 0; c < INFO.CAB_WCOLUNAS.Count - 1; c++)
                {
                    Coordinate PC = AGENGINE.PolarPoints(e1, 0, W_BW + INFO.CAB_WCOLUNAS[c]);
                    Coordinate PE = AGENGINE.PolarPoints(e2, 0, W_BW + INFO.CAB_WCOLUNAS[c]);
                    List<Coordinate> vertical = new List<Coordinate> { PC, PE };

                    W_BW = W_BW + INFO.CAB_WCOLUNAS[c];
                    CriaPolilinha(vertical, COR);
                }

                //INSERE TEXTOS
                //TIT-TEXTO
                double THE, WID, HEI;
                string TXT;
                System.Drawing.Color COR_T;
                Coordinate LOC;
                THE = INFO.TIT_HTEXTO;
                WID = TOTW;
                HEI = INFO.TIT_HLINHA;
                TXT = INFO.TIT_STEXTO;
                COR_T = INFO.TIT_CTEXTO;
                // With MiddleCenter attachment the location is the cell centre: half the width
                // right and half the height down from the cell's top-left.
                LOC = new Coordinate(PTINS.X + WID / 2, PTINS.Y - HEI / 2);
                CriaTextoCelula(THE, LOC, WID, HEI, TXT, COR_T);

                // X_INI and Y_INI track the top-left of the current cell; Y_INI starts directly
                // under the title row.
                double X_INI = PTINS.X;
                double Y_INI = PTINS.Y - INFO.TIT_HLINHA;
                //CAB-TEXTO
                for (int c = 0; c < INFO.CAB_STEXTOS.Count; c++)
                {
                    THE = INFO.CAB_HTEXTO;
                    WID = INFO.CAB_WCOLUNAS[c];
                    HEI = INFO.CAB_HLINHA;
                    TXT = INFO.CAB_STEXTOS[c];
                    LOC = new Coordinate(X_INI + WID / 2, Y_INI - HEI / 2);
                    COR_T = INFO.CAB_CTEXTO;
                    CriaTextoCelula(THE, LOC, WID, HEI, TXT, COR_T);
                    X_INI = X_INI + WID;
                }
                // After the header row, step down once by its height to reach the top of the first
                // body row.
                Y_INI = Y_INI - INFO.CAB_HLINHA;

                //BODY-TEXTO
                for (int l = 0; l < INFO.BDY_STEXTOS.Count; l++)
                {
                    // Each body row restarts at the left edge and steps right by each column's
                    // width.
                    X_INI = PTINS.X;
                    for (int c = 0; c < INFO.BDY_STEXTOS[l].Count; c++)
                    {
                        THE = INFO.BDY_HTEXTO;
                        WID = INFO.CAB_WCOLUNAS[c];
                        HEI = INFO.BDY_HLINHA;
                        TXT = INFO.BDY_STEXTOS[l][c];
                        LOC = new Coordinate(X_INI + WID / 2, Y_INI - HEI / 2);
                        COR_T = INFO.BDY_CTEXTO;
                        CriaTextoCelula(THE, LOC, WID, HEI, TXT, COR_T);
                        X_INI = X_INI + WID;
                    }
                    Y_INI = Y_INI - INFO.BDY_HLINHA;
                }

                //ROD-TEXTO
                X_INI = PTINS.X;
                for (int c = 0; c < INFO.ROD_STEXTOS.Count; c++)
                {
                    THE = INFO.ROD_HTEXTO;
                    WID = INFO.CAB_WCOLUNAS[c];
                    HEI = INFO.ROD_HLINHA;
                    TXT = INFO.ROD_STEXTOS[c];
                    LOC = new Coordinate(X_INI + WID / 2, Y_INI - HEI / 2);
                    COR_T = INFO.ROD_CTEXTO;
                    CriaTextoCelula(THE, LOC, WID, HEI, TXT, COR_T);
                    X_INI = X_INI + WID;
                }
            }
            catch { }
        }
        /// <summary>
        /// Adds one MText to model space of the active drawing in its own transaction and commits
        /// it at once, so every call stands alone. THE is the character height, WID and HEI bound
        /// the text box, LOC is the middle-centre anchor, and COR becomes an AutoCAD true colour
        /// from its RGB parts.
        /// </summary>
        public static void CriaTextoCelula(double THE, Coordinate LOC, double WID, double HEI, string TXT, System.Drawing.Color COR)
        {
            Database acCurDb = AcadApp.DocumentManager.MdiActiveDocument.Database;
            using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
            {
                BlockTable acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord acBlkTblRec = acTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                using (MText acText = new MText())
                {
                    acText.Color = Color.FromRgb(COR.R, COR.G, COR.B);
                    acText.TextHeight = THE;
                    acText.Location = new Autodesk.AutoCAD.Geometry.Point3d(LOC.X, LOC.Y, 0);
                    acText.Width = WID;
                    acText.Height = HEI;
                    acText.Contents = TXT;
                    acText.Attachment = AttachmentPoint.MiddleCenter;
                    acBlkTblRec.AppendEntity(acText);
                    acTrans.AddNewlyCreatedDBObject(acText, true);
                }
                acTrans.Commit();
            }
        }

        /// <summary>
        /// TESTE MANEUVERS
        /// </summary>
        [CommandMethod("GOTUR")]
        public void aeManeuvers()
        {
            #region LICENCIAMENTO
            // Nothing runs unless the license login check passes.
            if (!Teltano.LicenseSystem.CheckLogin()) return;

            #endregion

            try
            {
                // ShowModalDialog blocks until TURNS closes; its results are then read from
                // AGENGINE._turnsRet, whose RETURN value picks the action: 1 turns curves, 2 cuts
                // lines, and any other value does nothing.
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new TURNS());
                switch (AGENGINE._turnsRet.RETURN)
                {
                    //CURVE TURNING
                    case 1:
                        aeNewTurning(AGENGINE._turnsRet.RG, AGENGINE._turnsRet.AFA, AGENGINE._turnsRet.ESPV, AGENGINE._turnsRet.STEP, AGENGINE._turnsRet.JOIN,
                            AGENGINE._turnsRet.DEL, AGENGINE._turnsRet.PAT, AGENGINE._turnsRet.SNA, AGENGINE._turnsRet.M135);
                        break;

                    //LINE CUT
                    case 2:
                        aeCutLines(AGENGINE._turnsRet.RG, AGENGINE._turnsRet.AFA, AGENGINE._turnsRet.ESPV, AGENGINE._turnsRet.STEP, AGENGINE._turnsRet.JOIN,
                            AGENGINE._turnsRet.DEL, AGENGINE._turnsRet.PAT);
                        break;
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // Only AutoCAD runtime exceptions are caught here, and they are shown with their
                // full text including the stack.
                MessageBox.Show(ex.ToString());
            }
        }


        /// <summary>
        /// Takes one closed boundary polyline, builds offset rings from it with AGE_AFASTA_BDY at
        /// distance AFA, and draws those rings on the boundary's layer and colour. Each selected
        /// open polyline is then replaced by the pieces AGE_CUT_LINE returns against those rings.
        /// </summary>
        public static void aeCutLines(double RGIRO, double AFA, double ESPV, int STEP, bool JOIN, bool DEL, int PAT)
        {
            #region SELECIONA
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            Database db = doc.Database;

            //SELECIONA RODOVIA CENTRAL
            PromptSelectionOptions opt1 = new PromptSelectionOptions();
            opt1.MessageForAdding = AGK_Translation_Loader.I18n.TXT("@TURNS_string1");
            // Group code 70 is the LWPOLYLINE flag word, where 1 means closed and 128 means
            // linetype generation, so the values 1 and 129 admit closed polylines with or without
            // that flag.
            TypedValue[] flist1 = new TypedValue[7] {
                new TypedValue((int)DxfCode.Operator, "<AND"),
                    new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                        new TypedValue((int)DxfCode.Operator, "<OR"),
                            new TypedValue((int)DxfCode.Int16, 129), new TypedValue((int)DxfCode.Int16, 1),
                        new TypedValue((int)DxfCode.Operator, "OR>"),
                    new TypedValue((int)DxfCode.Operator, "AND>")           
                };
            SelectionFilter filter1 = new SelectionFilter(flist1);
            PromptSelectionResult result1 = ed.GetSelection(opt1, filter1);

            if (result1.Status == PromptStatus.OK)
            {
                List<Coordinate> COORD = new List<Coordinate>();
                List<List<Coordinate>> AE_AFA = new List<List<Coordinate>>();
                string LAYERID = "0";
                Color LAYERCOLOR = Color.FromColorIndex(ColorMethod.ByAci, 7);
                using (Transaction Tx = db.TransactionManager.StartTransaction())
                {
                    // Any failure in this block is swallowed and leaves AE_AFA empty, which ends
                    // the command at the Count check below.
                    try
                    {
                        // Only the first selected object is used as the boundary; its vertices are
                        // copied without repeating the first one.
                        ObjectId id = result1.Value.GetObjectIds()[0];
                        Polyline poly = Tx.GetObject(id, OpenMode.ForRead) as Polyline;
                        if (poly != null) for (int i = 0; i < poly.NumberOfVertices; i++)
                        {
                            COORD.Add(new Coordinate(poly.GetPoint2dAt(i).X, poly.GetPoint2dAt(i).Y));
                        }

                        // The boundary's layer and colour are kept so the offset rings are drawn
                        // to match it.
                        LAYERID = poly.Layer;
                        LAYERCOLOR = poly.Color;
                        AE_AFA = AGENGINE.AGE_AFASTA_BDY(COORD, AFA);
                    }
                    catch { }
                }

                //SELECIONA LINHAS DE CORTE
                if (AE_AFA.Count > 0)
                {
                    PromptSelectionOptions opt2 = new PromptSelectionOptions();
                    opt2.MessageForAdding = AGK_Translation_Loader.I18n.TXT("@GOFARM_string3");
                    // Values 0 and 128 are the same flags without the closed bit, so this pass
                    // admits open polylines only.
                    TypedValue[] flist2 = new TypedValue[7] {
                        new TypedValue((int)DxfCode.Operator, "<AND"),
                            new TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                                new TypedValue((int)DxfCode.Operator, "<OR"),
                                    new TypedValue((int)DxfCode.Int16, 128), new TypedValue((int)DxfCode.Int16, 0),
                                new TypedValue((int)DxfCode.Operator, "OR>"),
                            new TypedValue((int)DxfCode.Operator, "AND>")           
                };
                    SelectionFilter filter2 = new SelectionFilter(flist2);
                    PromptSelectionResult result2 = ed.GetSelection(opt2, filter2);

                    if (result2.Status == PromptStatus.OK)
                    {
                        SelectionSet SET2 = result2.Value;
                        using (Transaction Tx = db.TransactionManager.StartTransaction())
                        {
                            try
                            {
                                //CRIA BORDAS DE TRATAR
                                foreach (List<Coordinate> R in AE_AFA)
                                {
                                    // The offset rings are drawn before any cutting, inside the
                                    // same transaction as the erasures.
                                    CriaPolyLayCor(R, LAYERID, LAYERCOLOR, 0);
                                }

                                //CORTA E PLOTA
                                for (int s2 = 0; s2 < SET2.Count; s2++)
                                {
                                    List<Coordinate> RODOVIA = new List<Coordinate>();
                                    ObjectId id = SET2.GetObjectIds()[s2];
                                    // Opened for write because each original is erased once it has
                                    // been processed.
                                    Polyline poly = Tx.GetObject(id, OpenMode.ForWrite) as Polyline;
                                    if (poly != null)
                                    {
                                        // Layer and colour are overwritten with the current cut
                                        // line's, so its pieces keep that line's look; the
                                        // boundary values are no longer needed once the rings are
                                        // drawn.
                                        LAYERID = poly.Layer;
                                        LAYERCOLOR = poly.Color;
                                        RODOVIA = new List<Coordinate>();
                                        for (int i = 0; i < poly.NumberOfVertices; i++)
                                        {
                                            RODOVIA.Add(new Coordinate(poly.GetPoint2dAt(i).X, poly.GetPoint2dAt(i).Y));
                                        }
                                        // A line needs at least two vertices to be cut; one with
                                        // fewer is still erased below with no replacement.
                                        if (RODOVIA.Count > 1)
                                        {
                                            //CORTA
                                            List<List<Coordinate>> COORD_CUT = AGENGINE.AGE_CUT_LINE(RODOVIA, AE_AFA);
                                            foreach (List<Coordinate> R in COORD_CUT) CriaPolyLayCor(R, LAYERID, LAYERCOLOR, 0);
                                        }
                                        poly.Erase();
                                    }
                                }
                                // Commit makes the rings, pieces and erasures final; on an AutoCAD
                                // exception the transaction is aborted instead, undoing the
                                // erasures made through it.
                                Tx.Commit();
                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception ex)
                            {
                                MessageBox.Show(ex.Message.ToString());
                                Tx.Abort();
                            }
                        }
                    }
                }
            }
            #endregion
        }
    }
}
