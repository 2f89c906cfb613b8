/*
 * Builds AutoCAD summary tables from per-group result lists and keeps each group's parameters in
 * sync between a form grid and the drawing. Tabela_Eitos_Geral takes a totals list and a nested
 * list per group. It asks for an insertion point when given the origin, then adds a general table
 * and one detail table per group to model space, stacking them downward and tagging each with
 * extended data. The grid handlers reject bad numbers in columns 1–4, copy accepted values into
 * the shared LINFOBLOCOS list, recompute and refresh the grid, and call AtualizaCVMP. AtualizaCVMP
 * rewrites the tagged string on each group's polylines.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace MELROVAN
{
    public partial class EITOS : System.Windows.Forms.Form
    {
        /// <summary>
        /// Expects at least four entries in LGERAL, and a non-empty row list for every group. Each
        /// group's first row needs indices up to 6, and every row needs indices 1, 2, 4 and 5; a
        /// shorter list throws before that table is written. An empty LRESBLOCOS yields only the
        /// general table.
        /// </summary>
        public static void Tabela_Eitos_Geral(List<string> LGERAL, List<List<List<string>>> LRESBLOCOS, Point3d PTINS)
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = doc.Database;
            Editor ed = doc.Editor;

            // The default Point3d (the origin) means no point was given, so the user is asked for
            // one.
            if (PTINS == new Point3d())
            {
                PromptPointResult PP = ed.GetPoint("\nPonto de inserção da tabela: ");
                if (PP.Status == PromptStatus.OK)
                {
                    PTINS = PP.Value;
                }
            }

            // Checked again because the prompt may have been cancelled; then PTINS is still the
            // origin and nothing is drawn. A point picked exactly at the origin gives the same
            // result.
            if (PTINS != new Point3d())
            {
                //--------------------------------------------------------------//
                //---------- Tabela Geral -------------------------------------//
                //--------------------------------------------------------------//
                Table acTbl = new Table();
                // Uses the drawing's current table style, so borders and title behaviour follow
                // that style.
                acTbl.TableStyle = acCurDb.Tablestyle;
                // Three rows (title, column headers, values) by four columns of 25 units, 100
                // units wide in all.
                acTbl.SetSize(3, 4);
                //----------------- Cria as colunas e ajusta o texto ------------//
                acTbl.SetRowHeight(8);
                acTbl.Columns[0].Width = 25;
                acTbl.Columns[1].Width = 25;
                acTbl.Columns[2].Width = 25;
                acTbl.Columns[3].Width = 25;
                // One text style id is reused for every cell of the general table and of all
                // detail tables.
                ObjectId IDESTILO = PARALELISMO.Weltetra_Estilo_Texto();
                acTbl.Position = PTINS;
                acTbl.Cells[0, 0].TextHeight = 2.5;
                acTbl.Cells[0, 0].Alignment = CellAlignment.MiddleCenter;

                acTbl.Cells[0, 0].TextString = "RESUMO GERAL";
                acTbl.Cells[0, 0].TextStyleId = IDESTILO;

                // Every row is set to 8, then row 1 is raised to 12 so the two-line headers split
                // by "\n" fit.
                acTbl.SetRowHeight(8);
                acTbl.Rows[1].Height = 12;
                acTbl.Rows[1].TextHeight = 2;

                acTbl.Cells[1, 0].TextString = "ÁREA\n(ha)";
                acTbl.Cells[1, 0].TextStyleId = IDESTILO;
                acTbl.Cells[1, 1].TextString = "TONELADAS\n(ton)";
                acTbl.Cells[1, 1].TextStyleId = IDESTILO;
                acTbl.Cells[1, 2].TextString = "NÚMERO\nDE GRUPOS";
                acTbl.Cells[1, 2].TextStyleId = IDESTILO;
                acTbl.Cells[1, 3].TextString = "TEMPO\nTOTAL (h)";
                acTbl.Cells[1, 3].TextStyleId = IDESTILO;

                //---------------- Distribui os textos GERAL -------------------//
                acTbl.Rows[2].TextHeight = 2;
                acTbl.Cells[2, 0].Alignment = CellAlignment.MiddleCenter;
                // LGERAL entries 0–3 fill the value cells left to right, in the same order as the
                // header texts above.
                acTbl.Cells[2, 0].TextString = LGERAL[0];
                acTbl.Cells[2, 0].TextStyleId = IDESTILO;
                acTbl.Cells[2, 1].Alignment = CellAlignment.MiddleCenter;
                acTbl.Cells[2, 1].TextString = LGERAL[1];
                acTbl.Cells[2, 1].TextStyleId = IDESTILO;
                acTbl.Cells[2, 2].Alignment = CellAlignment.MiddleCenter;
                acTbl.Cells[2, 2].TextString = LGERAL[2];
                acTbl.Cells[2, 2].TextStyleId = IDESTILO;
                acTbl.Cells[2, 3].Alignment = CellAlignment.MiddleCenter;
                acTbl.Cells[2, 3].TextString = LGERAL[3];
                acTbl.Cells[2, 3].TextStyleId = IDESTILO;

                // The layout is computed before the table is added to the database, so the row
                // heights set above are applied.
                acTbl.GenerateLayout();
                Transaction AcTrans;

                //------------------ Grava os Dados -----------------------------//
                using (AcTrans = doc.TransactionManager.StartTransaction())
                {

                    // The application name must exist in the RegApp table before xdata under it
                    // can be set; it is added here if missing, in the same transaction.
                    RegAppTable acRegAppTbl = (RegAppTable)AcTrans.GetObject(acCurDb.RegAppTableId, OpenMode.ForRead, false);
                    if (acRegAppTbl.Has("AGKTABEITOS") == false)
                    {
                        acRegAppTbl.UpgradeOpen();

                        RegAppTableRecord acRegAppTblRec;
                        acRegAppTblRec = new RegAppTableRecord();
                        acRegAppTblRec.Name = "AGKTABEITOS";
                        acRegAppTbl.Add(acRegAppTblRec);
                        AcTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                    }

                    BlockTable acBlkTbl;
                    acBlkTbl = (BlockTable)AcTrans.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
                    BlockTableRecord acBlkTblRec;
                    acBlkTblRec = (BlockTableRecord)AcTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                    acBlkTblRec.AppendEntity(acTbl);
                    AcTrans.AddNewlyCreatedDBObject(acTbl, true);
                    ResultBuffer acRes;
                    // Both kinds of table share the application name; the string "GERAL" marks the
                    // general table, and detail tables get "BLOCO".
                    acRes = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKTABEITOS"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, "GERAL"));
                    acTbl.XData = acRes;
                    acRes.Dispose();
                    // Each table commits in its own transaction, so a failure on a later table
                    // leaves the tables already committed in the drawing.
                    AcTrans.Commit();
                }

                // Moves down 32 units: with the set heights the general table is 8 + 12 + 8 = 28
                // tall, which leaves a 4-unit gap. Z is reset to 0.
                PTINS = new Point3d(PTINS.X, PTINS.Y - 32, 0);

                //--------------------------------------------------------------//
                //---------- Tabela Detalhamento dos Blocos -------------------//
                //--------------------------------------------------------------//
                int n = 0; // Contagem geral dos blocos
                for (int i = 0; i < LRESBLOCOS.Count; i++)
                {
                    List<List<string>> LBLOCO = LRESBLOCOS[i];
                    acTbl = new Table();
                    acTbl.TableStyle = acCurDb.Tablestyle;

                    // Rows are the title, the header, one row per entry of the group and a merged
                    // footer. For example, 4 entries give 7 rows.
                    acTbl.SetSize(LBLOCO.Count + 3, 4);

                    //----------------- Cria as colunas e ajusta o texto ------------//
                    acTbl.SetRowHeight(8);
                    acTbl.Columns[0].Width = 25;
                    acTbl.Columns[1].Width = 25;
                    acTbl.Columns[2].Width = 25;
                    acTbl.Columns[3].Width = 25;


                    acTbl.Position = PTINS;
                    acTbl.Cells[0, 0].TextHeight = 2.5;
                    acTbl.Cells[0, 0].Alignment = CellAlignment.MiddleCenter;

                    // The first row of each group supplies the group label at index 0.
                    acTbl.Cells[0, 0].TextString = "DETALHAMENTO DO GRUPO " + LRESBLOCOS[i][0][0];
                    acTbl.Cells[0, 0].TextStyleId = IDESTILO;

                    acTbl.SetRowHeight(8);
                    acTbl.Rows[1].Height = 12;
                    acTbl.Rows[1].TextHeight = 2;

                    acTbl.Cells[1, 0].TextString = "EITO";
                    acTbl.Cells[1, 0].TextStyleId = IDESTILO;
                    acTbl.Cells[1, 1].TextString = "ÁREA\n(ha)";
                    acTbl.Cells[1, 1].TextStyleId = IDESTILO;
                    acTbl.Cells[1, 2].TextString = "TONELADAS\n(ton)";
                    acTbl.Cells[1, 2].TextStyleId = IDESTILO;
                    acTbl.Cells[1, 3].TextString = "TEMPO\n(h)";
                    acTbl.Cells[1, 3].TextStyleId = IDESTILO;


                    // Running vertical offset for the next table. It starts at 16, gains 8 per
                    // data row and 8 for the footer, and gets 8 more at the move below. Example: 3
                    // rows give 16 + 24 + 8 = 48, and a step of 56. The table itself is 8 + 12 +
                    // 24 + 8 = 52 tall, which leaves a 4-unit gap.
                    double PTCARDY = 16;
                    string TCH = "";
                    string VEL = "";

                    // Indices 3 and 6 are taken only from the group's first row and appear only in
                    // the footer text.
                    TCH = LRESBLOCOS[i][0][3];
                    VEL = LRESBLOCOS[i][0][6];

                    //---------------- Distribui os textos GERAL -------------------//
                    for (int j = 0; j < LRESBLOCOS[i].Count; j++)
                    {
                        acTbl.Rows[j + 2].TextHeight = 2;
                        // Every row except the last gets the next running number. The last row
                        // shows its own index-1 text in column 0 and does not advance n.
                        if (j < LRESBLOCOS[i].Count - 1)
                        {
                            n++; acTbl.Cells[j + 2, 0].TextString = n.ToString("0");
                        }
                        else { acTbl.Cells[j + 2, 0].TextString = LRESBLOCOS[i][j][1]; }
                        acTbl.Cells[j + 2, 0].TextStyleId = IDESTILO;
                        acTbl.Cells[j + 2, 0].Alignment = CellAlignment.MiddleCenter;
                        // The three value columns come from indices 2, 4 and 5; index 3 is not
                        // shown per row.
                        acTbl.Cells[j + 2, 1].TextString = LRESBLOCOS[i][j][2];
                        acTbl.Cells[j + 2, 1].TextStyleId = IDESTILO;
                        acTbl.Cells[j + 2, 1].Alignment = CellAlignment.MiddleCenter;
                        acTbl.Cells[j + 2, 2].TextString = LRESBLOCOS[i][j][4];
                        acTbl.Cells[j + 2, 2].TextStyleId = IDESTILO;
                        acTbl.Cells[j + 2, 2].Alignment = CellAlignment.MiddleCenter;
                        acTbl.Cells[j + 2, 3].TextString = LRESBLOCOS[i][j][5];
                        acTbl.Cells[j + 2, 3].TextStyleId = IDESTILO;
                        acTbl.Cells[j + 2, 3].Alignment = CellAlignment.MiddleCenter;

                        PTCARDY += 8;
                    }
                    // LBLOCO and LRESBLOCOS[i] are the same list, so both counts give the footer
                    // row, the last row of the table.
                    acTbl.Rows[LBLOCO.Count + 2].TextHeight = 2;
                    // The footer's four cells are merged into one, so the parameter line spans the
                    // table width.
                    CellRange CR = CellRange.Create(acTbl, LRESBLOCOS[i].Count + 2, 0, LRESBLOCOS[i].Count + 2, 3);
                    acTbl.MergeCells(CR);
                    acTbl.Cells[LBLOCO.Count + 2, 0].TextString = "PARÂMETROS DE PROJETO: TCH " + TCH + " e VELOCIDADE " + VEL + " km/h";
                    acTbl.Cells[LBLOCO.Count + 2, 0].TextStyleId = IDESTILO;
                    acTbl.Cells[LBLOCO.Count + 2, 0].Alignment = CellAlignment.MiddleCenter;

                    // Adds the footer's height, so the next table clears it.
                    PTCARDY += 8;

                    acTbl.GenerateLayout();

                    //------------------ Grava os Dados -----------------------------//
                    using (AcTrans = doc.TransactionManager.StartTransaction())
                    {

                        RegAppTable acRegAppTbl = (RegAppTable)AcTrans.GetObject(acCurDb.RegAppTableId, OpenMode.ForRead, false);
                        if (acRegAppTbl.Has("AGKTABEITOS") == false)
                        {
                            acRegAppTbl.UpgradeOpen();

                            RegAppTableRecord acRegAppTblRec;
                            acRegAppTblRec = new RegAppTableRecord();
                            acRegAppTblRec.Name = "AGKTABEITOS";
                            acRegAppTbl.Add(acRegAppTblRec);
                            AcTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                        }

                        BlockTable acBlkTbl;
                        acBlkTbl = (BlockTable)AcTrans.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
                        BlockTableRecord acBlkTblRec;
                        acBlkTblRec = (BlockTableRecord)AcTrans.GetObject(acBlkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                        acBlkTblRec.AppendEntity(acTbl);
                        AcTrans.AddNewlyCreatedDBObject(acTbl, true);
                        ResultBuffer acRes;
                        acRes = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKTABEITOS"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, "BLOCO"));
                        acTbl.XData = acRes;
                        acRes.Dispose();
                        AcTrans.Commit();
                    }

                    // The next group's table starts below this one, using the offset built up
                    // above.
                    PTINS = new Point3d(PTINS.X, PTINS.Y - (PTCARDY + 8), 0);
                }//fim do for(i)
            }
        }
        /// <summary>
        /// Closes the form with a Cancel result.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// The OK result is set and Close is requested before CriarEitosBlocos runs, so that work
        /// happens after the form has begun closing.
        /// </summary>
        private void btnEitos_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
            CriarEitosBlocos();

        }
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
        private void dgEitos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        private void dgEitos_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// Column 1 must parse as a non-negative integer, and columns 2–4 as non-negative doubles,
        /// in the current culture. Setting e.Cancel keeps the user in the cell until the value is
        /// accepted. The other columns are not checked.
        /// </summary>
        private void dgEitos_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                if (!int.TryParse(e.FormattedValue.ToString(), out int valorInt) || valorInt < 0)
                {
                    e.Cancel = true;
                }
            }

            if (e.ColumnIndex == 2)
            {
                if (!double.TryParse(e.FormattedValue.ToString(), out double valorVel) || valorVel < 0)
                {
                    e.Cancel = true;
                }
            }
            if (e.ColumnIndex == 3)
            {
                if (!double.TryParse(e.FormattedValue.ToString(), out double valorMano) || valorMano < 0)
                {
                    e.Cancel = true;
                }
            }
            if (e.ColumnIndex == 4)
            {
                if (!double.TryParse(e.FormattedValue.ToString(), out double valorTch) || valorTch < 0)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Runs only once validation has passed. It copies columns 1–4 of every grid row into the
        /// LINFOBLOCOS entry with the same index, so the grid rows and the list must match in count
        /// and order.
        /// </summary>
        private void dgEitos_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1 || e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 4)
            {

                for (int i = 0; i < dgEitos.Rows.Count; i++)
                {
                    LINFOBLOCOS[i].NCOLHE = Convert.ToDouble(dgEitos.Rows[i].Cells[1].Value.ToString());
                    LINFOBLOCOS[i].VELMAQ = Convert.ToDouble(dgEitos.Rows[i].Cells[2].Value.ToString());
                    LINFOBLOCOS[i].TMANO = Convert.ToDouble(dgEitos.Rows[i].Cells[3].Value.ToString());
                    LINFOBLOCOS[i].TCH = Convert.ToDouble(dgEitos.Rows[i].Cells[4].Value.ToString());
                }

                // BeginInvoke queues the recompute and refresh to run after this handler returns,
                // so the grid cells are rewritten outside the validation event.
                this.BeginInvoke(new MethodInvoker(() =>
                {


                    // PrevisaoEito recomputes the derived fields from the updated inputs. Columns
                    // 0–8 are then written back as formatted text, and columns 9–12 get the raw
                    // values.
                    PrevisaoEito();
                    for (int i = 0; i < LINFOBLOCOS.Count; i++)
                    {
                        dgEitos.Rows[i].Cells[0].Value = LINFOBLOCOS[i].NRO.ToString("0");
                        dgEitos.Rows[i].Cells[1].Value = LINFOBLOCOS[i].NCOLHE.ToString("0");
                        dgEitos.Rows[i].Cells[2].Value = LINFOBLOCOS[i].VELMAQ.ToString("0.00");
                        dgEitos.Rows[i].Cells[3].Value = LINFOBLOCOS[i].TMANO.ToString("0.00");
                        dgEitos.Rows[i].Cells[4].Value = LINFOBLOCOS[i].TCH.ToString("0.00");
                        dgEitos.Rows[i].Cells[5].Value = LINFOBLOCOS[i].QTDLIN.ToString("0");
                        dgEitos.Rows[i].Cells[6].Value = LINFOBLOCOS[i].CMPTOT.ToString("0.00");
                        dgEitos.Rows[i].Cells[7].Value = LINFOBLOCOS[i].PRODTOT.ToString("0.00");
                        dgEitos.Rows[i].Cells[8].Value = LINFOBLOCOS[i].PRODMAQ.ToString("0.00");
                        dgEitos.Rows[i].Cells[9].Value = LINFOBLOCOS[i].TPERCTOT;
                        dgEitos.Rows[i].Cells[10].Value = LINFOBLOCOS[i].TMANOTOT;
                        dgEitos.Rows[i].Cells[11].Value = LINFOBLOCOS[i].TTOTALOP;
                        dgEitos.Rows[i].Cells[12].Value = LINFOBLOCOS[i].TPORMAQ;
                    }
                }));

                // Runs before the queued recompute. This works because AtualizaCVMP reads only the
                // four input fields, which were already copied above.
                AtualizaCVMP();
            }
        }
        /// <summary>
        /// Locks the active document and opens one transaction per group, so a failure in one group
        /// only aborts that group's changes.
        /// </summary>
        public static void AtualizaCVMP()
        {
            Cursor.Current = Cursors.WaitCursor;
            Autodesk.AutoCAD.ApplicationServices.Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            using (acDoc.LockDocument())
            {
                Editor ed = acDoc.Editor;
                Database acCurDb = acDoc.Database;

                foreach (INFOBLOCO infobloco in LINFOBLOCOS)
                {
                    using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            RegAppTable acRegAppTbl = (RegAppTable)acTrans.GetObject(acCurDb.RegAppTableId, OpenMode.ForRead, false);
                            // Registers the application name if missing, so the xdata written
                            // below can be assigned.
                            if (acRegAppTbl.Has("AGKFRONTS") == false)
                            {
                                acRegAppTbl.UpgradeOpen();

                                RegAppTableRecord acRegAppTblRec;
                                acRegAppTblRec = new RegAppTableRecord();
                                acRegAppTblRec.Name = "AGKFRONTS";
                                acRegAppTbl.Add(acRegAppTblRec);
                                acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                            }

                            for (int i = 0; i < infobloco.IDSLINHAS.Count; i++)
                            {
                                try
                                {
                                    ObjectId objectId_1 = infobloco.IDSLINHAS[i];
                                    // Objects that are not polylines give null and are skipped.
                                    // Any exception on one line is swallowed, and the loop moves
                                    // on to the next line.
                                    Polyline linha = acTrans.GetObject(objectId_1, OpenMode.ForWrite) as Polyline;
                                    if (linha != null)
                                    {
                                        // Only lines that already carry xdata for this application
                                        // are rewritten; others are left as they are.
                                        ResultBuffer ResBuff = linha.GetXDataForApplication("AGKFRONTS");
                                        if (ResBuff != null)
                                        {
                                            foreach (TypedValue VALOR in ResBuff.AsArray())
                                            {
                                                // 1000 is the DXF group code for an xdata ASCII
                                                // string.
                                                if (VALOR.TypeCode == 1000)
                                                {
                                                    try
                                                    {
                                                        // The first four ';'-separated fields are kept, and
                                                        // the group's four current parameters are added
                                                        // after them. With '.' as the decimal separator,
                                                        // "3;2;150;4" with parameters 2, 5.5, 0.3 and 80
                                                        // becomes "3;2;150;4;2;5.50;0.30;80.00". A
                                                        // non-integer field throws, and the catch below
                                                        // leaves that line unchanged.
                                                        string[] VALORES = VALOR.Value.ToString().ToUpper().Split(';');
                                                        int INDICE = Convert.ToInt16(VALORES[0]);

                                                        int NCOLHE = Convert.ToInt32(VALORES[1]);
                                                        int TONELADAS = Convert.ToInt32(VALORES[2]);
                                                        int TEMPO = Convert.ToInt32(VALORES[3]);
                                                        string DETALHE = "";
                                                        DETALHE += ";" + infobloco.NCOLHE.ToString("0");
                                                        DETALHE += ";" + infobloco.VELMAQ.ToString("0.00");
                                                        DETALHE += ";" + infobloco.TMANO.ToString("0.00");
                                                        DETALHE += ";" + infobloco.TCH.ToString("0.00");

                                                        string TXTXDATA = INDICE.ToString("0") + ";" + NCOLHE.ToString("0") +
                                                                ";" + TONELADAS.ToString("0") + ";" + TEMPO.ToString("0") +
                                                                DETALHE;

                                                        ResultBuffer acRes;
                                                        // Setting XData replaces this application's xdata on
                                                        // the line with this buffer. If several string
                                                        // values are present, each parsable one overwrites
                                                        // the previous write, so the last one wins.
                                                        acRes = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKFRONTS"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, TXTXDATA));
                                                        linha.XData = acRes;
                                                        acRes.Dispose();
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }

                                    }
                                }
                                catch
                                {

                                }
                            }

                            // Reached after every line of the group has been tried. Only an
                            // AutoCAD runtime exception skips the commit; it shows a message and
                            // aborts this group.
                            acTrans.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception e)
                        {
                            MessageBox.Show(e.Message.ToString());
                            acTrans.Abort();
                        }

                    }
                }
            }
            Cursor.Current = Cursors.Default;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {

        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// The form is hidden while ClaBlocos works in the drawing with the two numeric settings.
        /// The report is refilled before the form is shown again.
        /// </summary>
        private void btnCla_Click(object sender, EventArgs e)
        {
            this.Hide();
            ClaBlocos(Convert.ToDouble(nrMinAng.Value), Convert.ToDouble(nrMaxDist.Value));
            PreencheRelat();
            this.Show();
        }

        /// <summary>
        /// Same hide, run and show pattern, around MudaEntradas.
        /// </summary>
        private void btnEntrada_Click(object sender, EventArgs e)
        {
            this.Hide();
            MudaEntradas();
            this.Show();
        }
    }
}
