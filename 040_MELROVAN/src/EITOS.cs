/*
 * Reads block data that is stored as AGKFRONTS extended-data strings on the lightweight polylines
 * of the active AutoCAD drawing. It groups the polylines by block number, works out production and
 * operating times for each block, and shows the results in the dgEitos grid. Each string holds
 * semicolon-separated fields: block, COLHE, START and AEITO, then NCOLHE, VELMAQ, TMANO and TCH.
 * The static lists LIDXBLOCOS (block numbers) and LINFOBLOCOS (per-block data) are parallel, so
 * index k of one must always describe the same block as index k of the other.
 * ClassificaBlocosEitos rewrites the string on chosen polylines, and TrocaCorLinhasEitos recolours
 * polylines according to one of three views.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AGE;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using System.Collections.Generic;
using System.Linq;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace MELROVAN
{
    public partial class EITOS : Form
    {
        private System.ComponentModel.IContainer components;


        public EITOS()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the three steps in a fixed order: collect, compute, display. PreencheRelat prints
        /// the fields that PrevisaoEito fills, so those two calls cannot be swapped.
        /// </summary>
        private void EITOS_Load(object sender, EventArgs e)
        {
            // When a key is not stored, it falls back to "10" or "150". The returned text is
            // converted using AGENGINE.INVARIANT as the format provider.
            nrMaxDist.Value = Convert.ToDecimal(AGENGINE.AGE_GETKEY("NAE_01", "10"), AGENGINE.INVARIANT);
            nrMinAng.Value = Convert.ToDecimal(AGENGINE.AGE_GETKEY("NAE_02", "150"), AGENGINE.INVARIANT);

            // Starts from empty lists. If no tagged polyline is found, ColetaDadosBlocos leaves
            // the lists untouched, and the grid then shows nothing instead of blocks from an
            // earlier run.
            LINFOBLOCOS = new List<INFOBLOCO> ();
            LIDXBLOCOS = new List<int>();
            ColetaDadosBlocos();
            PrevisaoEito();
            PreencheRelat();
        }      

        /// <summary>
        /// Scans the whole drawing once and builds one INFOBLOCO per distinct block number found in
        /// the polylines' extended data, adding up the length of every polyline in that block.
        /// </summary>
        public static void ColetaDadosBlocos()
        {            
            Document acDoc = AcAp.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            Editor ed = acDoc.Editor;            
            PromptSelectionOptions selOpts = new PromptSelectionOptions();
            selOpts.SingleOnly = true;
            // SelectAll with this filter returns only LWPOLYLINE entities that carry extended data
            // under AGKFRONTS. If none match, the status is not OK and nothing below runs.
            TypedValue[] filList = new TypedValue[2] { new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKFRONTS") };
            SelectionFilter filter = new SelectionFilter(filList);
            PromptSelectionResult selRes = ed.SelectAll(filter);
            if (selRes.Status == PromptStatus.OK)
            {
                SelectionSet acSSet = selRes.Value;
                Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    try
                    {
                        RegAppTable acRegAppTbl;
                        acRegAppTbl = (RegAppTable)acTrans.GetObject(acCurDb.RegAppTableId, OpenMode.ForRead, false);
                        // Adds the AGKFRONTS application record only when it is missing. The table
                        // is upgraded to write access only in that case.
                        if (!acRegAppTbl.Has("AGKFRONTS"))
                        {
                            acRegAppTbl.UpgradeOpen();
                            RegAppTableRecord acRegAppTblRec = new RegAppTableRecord();
                            acRegAppTblRec.Name = "AGKFRONTS";
                            acRegAppTbl.Add(acRegAppTblRec);
                            acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                        }

                        // Rebuilds both lists inside the transaction, so each scan starts from
                        // scratch and the parallel index rule holds from the first Add.
                        LIDXBLOCOS = new List<int>();
                        LINFOBLOCOS = new List<INFOBLOCO>();
                      
                        for (int i = 0; i < acSSet.Count; i++)
                        {                            
                            Polyline acEnt = acTrans.GetObject(acSSet.GetObjectIds()[i], OpenMode.ForWrite) as Polyline;
                            if (acEnt != null)
                            {
                                ResultBuffer rb = acEnt.GetXDataForApplication("AGKFRONTS");
                                if (rb != null)
                                {
                                    foreach (TypedValue tv in rb.AsArray())
                                    {
                                        // Parses only ASCII string entries (group code 1000). The
                                        // application-name entry in the same buffer is skipped.
                                        if (tv.TypeCode == 1000)
                                        {
                                            // An entry with fewer than eight fields, a non-numeric
                                            // field, or a block number outside the Int16 range
                                            // throws here and is silently skipped, so that
                                            // polyline adds nothing to any block. Doubles are
                                            // parsed with the current culture, the same culture
                                            // ClassificaBlocosEitos uses to format them.
                                            try
                                            {
                                                string[] VAR = tv.Value.ToString().ToUpper().Split(';');

                                                int BLOCO = Convert.ToInt16(VAR[0]);
                                                int COLHE = Convert.ToInt32(VAR[1]);
                                                int START = Convert.ToInt32(VAR[2]);
                                                int AEITO = Convert.ToInt32(VAR[3]);
                                                int NCOLHE = Convert.ToInt32(VAR[4]);
                                                double VELMAQ = Convert.ToDouble(VAR[5]);
                                                double TMANO = Convert.ToDouble(VAR[6]);
                                                double TCH = Convert.ToDouble(VAR[7]);

                                                // The first polyline of a block creates its entry
                                                // and appends it to both lists together, which keeps
                                                // their indexes aligned.
                                                if (!LIDXBLOCOS.Contains(BLOCO))
                                                {   
                                                    LIDXBLOCOS.Add(BLOCO);
                                                    INFOBLOCO INFORMACOESBLOCO = new INFOBLOCO();
                                                    INFORMACOESBLOCO.NRO = BLOCO;
                                                    INFORMACOESBLOCO.IDSLINHAS.Add(acEnt.ObjectId);
                                                    if (START == 1){ INFORMACOESBLOCO.IDSTART = acEnt.ObjectId; }
                                                    INFORMACOESBLOCO.CMPTOT += acEnt.Length;
                                                    INFORMACOESBLOCO.NCOLHE = NCOLHE;
                                                    INFORMACOESBLOCO.VELMAQ = VELMAQ;
                                                    INFORMACOESBLOCO.TMANO = TMANO;
                                                    INFORMACOESBLOCO.TCH = TCH;
                                                    INFORMACOESBLOCO.COR = acEnt.Color.ColorValue;
                                                    LINFOBLOCOS.Add(INFORMACOESBLOCO);
                                                }
                                                else
                                                { 
                                                    // For later polylines of a known block, the length
                                                    // is added and the id appended. NCOLHE, VELMAQ,
                                                    // TMANO, TCH and COR are overwritten, so the block
                                                    // keeps the values of whichever polyline comes last
                                                    // in the selection set; IDSTART also ends on the
                                                    // last START = 1 polyline. Example: lines of 100 m
                                                    // and 250 m in block 2 give CMPTOT 350.
                                                    int INDEXBLOCO = LIDXBLOCOS.IndexOf(BLOCO);                                                    
                                                    LINFOBLOCOS[INDEXBLOCO].IDSLINHAS.Add(acEnt.ObjectId);
                                                    if (START == 1) { LINFOBLOCOS[INDEXBLOCO].IDSTART = acEnt.ObjectId; }
                                                    LINFOBLOCOS[INDEXBLOCO].CMPTOT += acEnt.Length;
                                                    LINFOBLOCOS[INDEXBLOCO].NCOLHE = NCOLHE;
                                                    LINFOBLOCOS[INDEXBLOCO].VELMAQ = VELMAQ;
                                                    LINFOBLOCOS[INDEXBLOCO].TMANO = TMANO;
                                                    LINFOBLOCOS[INDEXBLOCO].TCH = TCH;
                                                    LINFOBLOCOS[INDEXBLOCO].COR = acEnt.Color.ColorValue;
                                                }
                                            }
                                            catch { }
                                        }
                                    }
                                }
                            }
                        }
                        acTrans.Commit();
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception ex)
                    {
                        // Only AutoCAD runtime exceptions are shown and rolled back here;
                        // exceptions of any other type leave the method.
                        MessageBox.Show(ex.Message.ToString());
                        acTrans.Abort();
                    }
                }                                
            }
        }

        /// <summary>
        /// Turns LINFOBLOCOS into a 13-column DataTable, one row per block, binds it to dgEitos,
        /// and then styles and colours the grid.
        /// </summary>
        public void PreencheRelat()
        {        
            DataTable grid = new DataTable("Relat");
            DataTable TABLE = new DataTable("Report");         
            TABLE.Columns.Add(new DataColumn("GRUPO"));
            TABLE.Columns.Add(new DataColumn("COLHE-\nDORAS"));
            TABLE.Columns.Add(new DataColumn("VEL. DE\nCOLHEITA\n(km/h)"));
            TABLE.Columns.Add(new DataColumn("TEMPO /\nMANOBRA\n(min)"));
            TABLE.Columns.Add(new DataColumn("TCH\n(ton/ha)"));
            TABLE.Columns.Add(new DataColumn("QTD DE\nLINHAS"));
            TABLE.Columns.Add(new DataColumn("COMPR.\nTOTAL\n(m)"));
            TABLE.Columns.Add(new DataColumn("PROD.\nTOTAL\n(ton)"));
            TABLE.Columns.Add(new DataColumn("PROD. POR\nMÁQUINA\n(ton)"));
            TABLE.Columns.Add(new DataColumn("TEMPO DE\nPERCURSO\n(h)"));
            TABLE.Columns.Add(new DataColumn("TEMPO DE\nMANOBRAS\n(h)"));
            TABLE.Columns.Add(new DataColumn("TEMPO\nTOTAL\n(h)"));
            TABLE.Columns.Add(new DataColumn("TEMPO /\nMÁQUINA\n(h)"));
            dgEitos.RowHeadersVisible = false;

            // Sorts by block number and rebuilds LIDXBLOCOS from the sorted list so the two lists
            // stay aligned. The grid rows follow this order, which the colouring loop at the end
            // depends on.
            LINFOBLOCOS = LINFOBLOCOS.OrderBy(DATA => DATA.NRO).ToList();
            LIDXBLOCOS = LINFOBLOCOS.Select(DATA => DATA.NRO).ToList();

            foreach (INFOBLOCO LINHA in LINFOBLOCOS)
            {
                DataRow ROW = TABLE.NewRow();
                ROW[0] = LINHA.NRO.ToString("0");
                ROW[1] = LINHA.NCOLHE.ToString("0");
                ROW[2] = LINHA.VELMAQ.ToString("0.00");
                ROW[3] = LINHA.TMANO.ToString("0.00");
                ROW[4] = LINHA.TCH.ToString("0.00");
                ROW[5] = LINHA.QTDLIN.ToString("0");
                ROW[6] = LINHA.CMPTOT.ToString("0.00");
                ROW[7] = LINHA.PRODTOT.ToString("0.00");
                ROW[8] = LINHA.PRODMAQ.ToString("0.00");
                // Columns 9 to 12 are already "HH:MM" strings produced by DEC2HR in PrevisaoEito,
                // so they are stored as they are.
                ROW[9] = LINHA.TPERCTOT;
                ROW[10] = LINHA.TMANOTOT;
                ROW[11] = LINHA.TTOTALOP;
                ROW[12] = LINHA.TPORMAQ;
                TABLE.Rows.Add(ROW);
            }

            dgEitos.DataSource = TABLE;
            dgEitos.DefaultCellStyle.Font = new Font("Tahoma", 8);
            dgEitos.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma", 8, FontStyle.Bold);
            dgEitos.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgEitos.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgEitos.AllowUserToResizeColumns = false;
            dgEitos.AllowUserToResizeRows = false;
            dgEitos.ColumnHeadersDefaultCellStyle.ForeColor = Color.Gray;

            dgEitos.Columns[1].DefaultCellStyle.Format = "N0";            
            dgEitos.Columns[2].DefaultCellStyle.Format = "N2";
            dgEitos.Columns[3].DefaultCellStyle.Format = "N2";
            dgEitos.Columns[4].DefaultCellStyle.Format = "N2";

            // Only columns 1 to 4 (machines, speed, time per manoeuvre, TCH) can be edited. The
            // block number and every computed column are read-only.
            dgEitos.Columns[0].ReadOnly = true;
            dgEitos.Columns[1].ReadOnly = false;
            dgEitos.Columns[2].ReadOnly = false;
            dgEitos.Columns[3].ReadOnly = false;
            dgEitos.Columns[4].ReadOnly = false;
            dgEitos.Columns[5].ReadOnly = true;
            dgEitos.Columns[6].ReadOnly = true;
            dgEitos.Columns[7].ReadOnly = true;
            dgEitos.Columns[8].ReadOnly = true;
            dgEitos.Columns[9].ReadOnly = true;
            dgEitos.Columns[10].ReadOnly = true;
            dgEitos.Columns[11].ReadOnly = true;
            dgEitos.Columns[12].ReadOnly = true;

            dgEitos.Columns[0].Width = 60;
            dgEitos.Columns[1].Width = 80;
            dgEitos.Columns[2].Width = 100;
            dgEitos.Columns[3].Width = 100;
            dgEitos.Columns[4].Width = 80;
            dgEitos.Columns[5].Width = 80;
            dgEitos.Columns[6].Width = 80;
            dgEitos.Columns[7].Width = 80;
            dgEitos.Columns[8].Width = 100;
            dgEitos.Columns[9].Width = 100;
            dgEitos.Columns[10].Width = 100;
            dgEitos.Columns[11].Width = 100;
            dgEitos.Columns[12].Width = 100;
            dgEitos.RowTemplate.Height = 35;

            // Row i is coloured from LINFOBLOCOS[i]. This works because the rows were added in
            // list order and bound just above. The block number serves as the ACI index, except
            // that block 7 uses 171, the same substitution TrocaCorLinhasEitos makes in its BLOCOS
            // view, so the grid cell matches the drawing.
            for (int i = 0; i < LINFOBLOCOS.Count; i++)
            {
                Color COR = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, Convert.ToInt16(LINFOBLOCOS[i].NRO)).ColorValue;
                if (LINFOBLOCOS[i].NRO == 7) { COR = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 171).ColorValue; }                
                dgEitos.Rows[i].Cells[0].Style.BackColor = COR;
            }
        }

        /// <summary>
        /// Fills the derived fields of every block from CMPTOT, QTDLIN and the four block
        /// parameters. Times are stored as "HH:MM" text.
        /// </summary>
        public static void PrevisaoEito()
        {            
            // Sorts the same way PreencheRelat does and rebuilds LIDXBLOCOS, so lookups by block
            // number in ClassificaBlocosEitos still find the matching entry.
            LINFOBLOCOS = LINFOBLOCOS.OrderBy(DATA => DATA.NRO).ToList();
            LIDXBLOCOS = LINFOBLOCOS.Select(DATA => DATA.NRO).ToList();

            for (int i = 0; i < LINFOBLOCOS.Count; i++)
            {
                LINFOBLOCOS[i].QTDLIN = LINFOBLOCOS[i].IDSLINHAS.Count;
                // Example: CMPTOT 13332 gives AREACOB 2.0; with TCH 80, PRODTOT is 160; with
                // NCOLHE 2, PRODMAQ is 80.
                LINFOBLOCOS[i].AREACOB = LINFOBLOCOS[i].CMPTOT / 6666;
                LINFOBLOCOS[i].PRODTOT = (LINFOBLOCOS[i].CMPTOT / 6666) * LINFOBLOCOS[i].TCH;
                // These are double divisions, so an NCOLHE or VELMAQ of 0 gives Infinity or NaN
                // instead of throwing.
                LINFOBLOCOS[i].PRODMAQ = LINFOBLOCOS[i].PRODTOT / LINFOBLOCOS[i].NCOLHE;
                
                // Metres divided by (km/h × 1000) gives hours. Example: 13332 / 5000 = 2.6664 h,
                // which prints as 02:40. Manoeuvre time is minutes × line count / 60: 1.5 × 20 /
                // 60 = 0.5 h, which prints as 00:30.
                LINFOBLOCOS[i].TPERCTOT = DEC2HR((LINFOBLOCOS[i].CMPTOT / (LINFOBLOCOS[i].VELMAQ * 1000)));
                LINFOBLOCOS[i].TMANOTOT = DEC2HR((LINFOBLOCOS[i].TMANO * LINFOBLOCOS[i].QTDLIN) / 60);
                // The total is recomputed from unrounded hours instead of by adding the two
                // rounded strings, so it is rounded only once. In the example, 3.1664 h gives
                // 03:10, and split over 2 machines, 1.5832 h gives 01:35.
                double TTOTOP = (LINFOBLOCOS[i].CMPTOT / (LINFOBLOCOS[i].VELMAQ * 1000) + ((LINFOBLOCOS[i].TMANO * LINFOBLOCOS[i].QTDLIN) / 60));                
                LINFOBLOCOS[i].TTOTALOP = DEC2HR(TTOTOP);
                LINFOBLOCOS[i].TPORMAQ = DEC2HR(TTOTOP / LINFOBLOCOS[i].NCOLHE);
            }
        }

        /// <summary>
        /// Escape with no modifier key cancels and closes the form. The key is still passed on to
        /// the base handler.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (Control.ModifierKeys == Keys.None && keyData == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                Close();
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Converts decimal hours to "HH:MM". It rounds to whole minutes first, so 0.9999 h becomes
        /// 60 minutes and prints as 01:00, not 00:60. Math.Round uses banker's rounding by default,
        /// so exactly 0.5 minute rounds to 0. Hours of 100 or more print with three digits.
        /// </summary>
        public static string DEC2HR(double DECHR)
        {
            double TOTMIN = Math.Round(DECHR * 60);
            double HRR = Convert.ToDouble(Math.Truncate(TOTMIN / 60));
            double MIN = TOTMIN - HRR * 60;
            return HRR.ToString("00") + ":" + MIN.ToString("00");
        }

        /// <summary>
        /// Recolours the given polylines for one of three views, "BLOCOS", "EITOS" or "COLHE",
        /// using the first four fields of each AGKFRONTS string.
        /// </summary>
        public static void TrocaCorLinhasEitos (string VIEW, List<ObjectId> IDS)
        {            
            Document acDoc = AcAp.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
            using (acTrans)
            {
                try
                {
                    RegAppTable acRegAppTbl;
                    acRegAppTbl = (RegAppTable)acTrans.GetObject(acCurDb.RegAppTableId, OpenMode.ForRead, false);
                    if (!acRegAppTbl.Has("AGKFRONTS"))
                    {
                        acRegAppTbl.UpgradeOpen();
                        RegAppTableRecord acRegAppTblRec = new RegAppTableRecord();
                        acRegAppTblRec.Name = "AGKFRONTS";
                        acRegAppTbl.Add(acRegAppTblRec);
                        acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                    }

                    foreach (ObjectId ID in IDS)
                    {
                        // Ids that are not polylines yield null and are skipped.
                        Polyline acEnt = acTrans.GetObject(ID, OpenMode.ForWrite) as Polyline;
                        if (acEnt != null)
                        {
                            ResultBuffer rb = acEnt.GetXDataForApplication("AGKFRONTS");
                            if (rb != null)
                            {
                                foreach (TypedValue tv in rb.AsArray())
                                {
                                    if (tv.TypeCode == 1000)
                                    {
                                        // Needs only four fields. A shorter or non-numeric string
                                        // throws and is skipped, leaving that polyline's colour
                                        // unchanged.
                                        try
                                        {
                                            string[] VAR = tv.Value.ToString().ToUpper().Split(';');
                                            int BLOCO = Convert.ToInt16(VAR[0]);
                                            int COLHE = Convert.ToInt32(VAR[1]);
                                            int START = Convert.ToInt32(VAR[2]);
                                            int AEITO = Convert.ToInt32(VAR[3]);

                                            // The block number is the ACI colour, with 7 replaced
                                            // by 171 as in the grid. Start lines (START = 1) are
                                            // drawn with width 1.
                                            if (VIEW == "BLOCOS")
                                            {
                                                if (BLOCO != 7) { acEnt.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, Convert.ToInt16(BLOCO)); } else { acEnt.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 171); }                                                
                                                if (START == 1) { acEnt.ConstantWidth = 1; }
                                            }
                                            // Greys every tagged line with ACI 8, then highlights
                                            // lines flagged AEITO = 1 with width 1 and ACI 30.
                                            if (VIEW == "EITOS")
                                            {
                                                acEnt.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 8);
                                                if (AEITO == 1)
                                                {
                                                    acEnt.ConstantWidth = 1;
                                                    acEnt.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 30);
                                                }
                                            }
                                            // The COLHE field is used directly as the ACI index.
                                            if (VIEW == "COLHE") 
                                            {
                                                acEnt.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, Convert.ToInt16(COLHE));
                                                if (AEITO == 1) { acEnt.ConstantWidth = 1; }
                                            }                                            
                                        }
                                        catch { }
                                    }
                                }
                            }
                            else
                            {
                                // Polylines with no AGKFRONTS data get ACI 252 in every view.
                                // Tagged lines are not touched when VIEW matches none of the three
                                // names. ConstantWidth is only ever set to 1 in this method, never
                                // set back.
                                acEnt.Color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 252);
                            }
                        }
                    }
                    acTrans.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                    acTrans.Abort();
                }
            }
        }

        /// <summary>
        /// Rewrites the AGKFRONTS string on each polyline. An argument of -1 keeps that polyline's
        /// current value for the field. The last four fields come from the collected block data, so
        /// LIDXBLOCOS and LINFOBLOCOS must already be filled.
        /// </summary>
        public static void ClassificaBlocosEitos(int BLOCO, int COLHE, int START, int AEITO, List<ObjectId> IDS)
        {
            Document acDoc = AcAp.DocumentManager.MdiActiveDocument;
            Editor ed = acDoc.Editor;
            Database acCurDb = acDoc.Database;
            Transaction acTrans = acCurDb.TransactionManager.StartTransaction();
            using (acTrans)
            {
                try
                {
                    RegAppTable acRegAppTbl;
                    acRegAppTbl = (RegAppTable)acTrans.GetObject(acCurDb.RegAppTableId, OpenMode.ForRead, false);
                    if (!acRegAppTbl.Has("AGKFRONTS"))
                    {
                        acRegAppTbl.UpgradeOpen();
                        RegAppTableRecord acRegAppTblRec = new RegAppTableRecord();
                        acRegAppTblRec.Name = "AGKFRONTS";
                        acRegAppTbl.Add(acRegAppTblRec);
                        acTrans.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                    }

                    foreach (ObjectId ID in IDS)
                    {
                        Polyline acEnt = acTrans.GetObject(ID, OpenMode.ForWrite) as Polyline;
                        // The working copies are reset for each polyline, so one polyline's old
                        // values never carry over to the next.
                        int BLOCON = BLOCO;
                        int COLHEN = COLHE;
                        int STARTN = START;
                        int AEITON = AEITO;
                        if (acEnt != null)
                        {
                            ResultBuffer rb = acEnt.GetXDataForApplication("AGKFRONTS");
                            if (rb != null)
                            {
                                // The old values stay -1 when the polyline has no parseable string
                                // entry. A -1 argument then writes -1 into the new string.
                                int OLDBLOCO = -1;
                                int OLDCOLHE = -1;
                                int OLDSTART = -1;
                                int OLDAEITO = -1;
                                foreach (TypedValue tv in rb.AsArray())
                                {
                                    if (tv.TypeCode == 1000)
                                    {
                                        // A string that cannot be parsed shows a message box for
                                        // that entry and leaves the old values as they were.
                                        try
                                        {
                                            string[] VAR = tv.Value.ToString().ToUpper().Split(';');                                            

                                            OLDBLOCO = Convert.ToInt16(VAR[0]);
                                            OLDCOLHE = Convert.ToInt32(VAR[1]);
                                            OLDSTART = Convert.ToInt32(VAR[2]);
                                            OLDAEITO = Convert.ToInt32(VAR[3]);
                                        }
                                        catch { MessageBox.Show("Erro");}
                                    }
                                }
                                // Substitutes the old value only where the caller passed -1.
                                // Example: the arguments (3, -1, -1, -1) move a polyline to block
                                // 3 and keep its COLHE, START and AEITO.
                                if (BLOCO == -1) { BLOCON = OLDBLOCO; }
                                if (COLHE == -1) { COLHEN = OLDCOLHE; }
                                if (START == -1) { STARTN = OLDSTART; }
                                if (AEITO == -1) { AEITON = OLDAEITO; }
                            }

                            // Defaults used when the target block is not among the collected
                            // blocks: NCOLHE 1, VELMAQ 5.0, TMANO 1.5 and TCH 80, in the field
                            // order ColetaDadosBlocos reads.
                            string COMPLE = ";1;" + (5.0).ToString("0.0") + ";" + (1.5).ToString("0.0") + ";80";
                            
                            // A polyline moved into a known block takes that block's current
                            // NCOLHE, VELMAQ, TMANO and TCH, so the whole block stays consistent
                            // the next time it is collected.
                            if (LIDXBLOCOS.Contains(BLOCON))
                            {   
                                COMPLE = "";
                                COMPLE += ";" + LINFOBLOCOS[LIDXBLOCOS.IndexOf(BLOCON)].NCOLHE.ToString("0");
                                COMPLE += ";" + LINFOBLOCOS[LIDXBLOCOS.IndexOf(BLOCON)].VELMAQ.ToString("0.00");
                                COMPLE += ";" + LINFOBLOCOS[LIDXBLOCOS.IndexOf(BLOCON)].TMANO.ToString("0.00");
                                COMPLE += ";" + LINFOBLOCOS[LIDXBLOCOS.IndexOf(BLOCON)].TCH.ToString("0.00");
                            }
                                                        
                            // Example: block 3 known with 4, 6, 2 and 90 gives
                            // "3;2;0;1;4;6.00;2.00;90.00". Because ';' is the separator, a decimal
                            // comma in the current culture does not split a field.
                            string EXTENDVAR = BLOCON.ToString("0") + ";" + COLHEN.ToString("0") + ";" + STARTN.ToString("0") + ";" + AEITON.ToString("0") + COMPLE;
                            // The new buffer names AGKFRONTS and holds one string, and assigning
                            // it replaces that application's previous extended data on the
                            // polyline.
                            ResultBuffer rbNew = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, "AGKFRONTS"), new TypedValue((int)DxfCode.ExtendedDataAsciiString, EXTENDVAR));
                            acEnt.XData = rbNew;
                            rbNew.Dispose();                            
                        }
                    }
                    acTrans.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                    acTrans.Abort();
                }
            }
        }        
    }
}
