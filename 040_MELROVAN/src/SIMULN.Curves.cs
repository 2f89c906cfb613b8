/*
 * Lets the user pick terrain contours on a Civil 3D TIN surface and turns each pick into a
 * smoothed guide polyline, while the form tracks length statistics and loads its settings.
 * SelectCurve handles one contour and SelectCurves handles two border contours. Each pick samples
 * the surface elevation at the point, extracts contours at that height, keeps the one closest in
 * plan and erases the rest. The kept contour is then passed to SuavizaCurva, which resamples it
 * into the static PONTOS and PONTOS_ORI collections and stores the smoothed result in SVID.
 * IncStats adds lengths into the shared STATS_LINES list, and PreencheStats turns those slots into
 * label text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
namespace MELROVAN
{
    public partial class SIMULN : System.Windows.Forms.Form
    {
        #region DECLARACOES
        /// <summary>
        /// Set to true while SIMULN_Load assigns control values in bulk, and cleared once all of
        /// them are in place.
        /// </summary>
        private bool PROCESSANDOEVENTO = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnSIM;
        private System.Windows.Forms.Button btnEsCrv;
        private System.Windows.Forms.GroupBox grpDeclividade;
        private System.Windows.Forms.PictureBox pctLong;
        private System.Windows.Forms.Label lblpct1;
        private System.Windows.Forms.NumericUpDown nrLong;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.GroupBox grpVertices;
        private System.Windows.Forms.Label lblRaioGiro;
        private System.Windows.Forms.NumericUpDown nrRaioGiro;
        private System.Windows.Forms.Label lblAngInc;
        private System.Windows.Forms.NumericUpDown nrAngInc;
        private System.Windows.Forms.Label lblEspMin;
        private System.Windows.Forms.NumericUpDown nrEspMin;
        private System.Windows.Forms.Label lblEspMax;
        private System.Windows.Forms.NumericUpDown nrEspMax;
        private System.Windows.Forms.Label lblAmostras;
        private System.Windows.Forms.NumericUpDown nrAmostra;
        private System.Windows.Forms.Label lblEntre;
        private System.Windows.Forms.NumericUpDown nrEntre;
        private System.Windows.Forms.Label lblpct2;
        private System.Windows.Forms.NumericUpDown nrLat;
        private System.Windows.Forms.PictureBox pctLat;
        private System.Windows.Forms.CheckBox chkLat;
        private System.Windows.Forms.CheckBox chkLong;
        private System.Windows.Forms.GroupBox grpParalelas;
        private System.Windows.Forms.Label lblAmoCmp;
        private System.Windows.Forms.NumericUpDown nrAmoLong;
        private System.Windows.Forms.Label lblMedEixo;
        private System.Windows.Forms.NumericUpDown nrAmoLat;
        private System.Windows.Forms.Label lblIgnorar;
        private System.Windows.Forms.NumericUpDown nrIgnorar;
        private System.Windows.Forms.Button btnTrocaPT;
        private System.Windows.Forms.NumericUpDown nrgraus;
        private System.Windows.Forms.Button btnRetas;
        private System.Windows.Forms.Button btnSelAng;
        private System.Windows.Forms.Button btnArb;
        private System.Windows.Forms.GroupBox grpCurvas;
        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.Button btnPadrao;
        private System.Windows.Forms.Button btnCarregar;
        private System.Windows.Forms.Label lblgraus;
        private System.Windows.Forms.Button btnLimpar;
        private System.Windows.Forms.Button btnGravaCen;
        private System.Windows.Forms.GroupBox grpStats;
        private System.Windows.Forms.Label lblTitCmp;
        private System.Windows.Forms.Label lblCmpMed;
        private System.Windows.Forms.Label lblTitLong;
        private System.Windows.Forms.Label lblCmpTot;
        private System.Windows.Forms.Label lblTransIdeal;
        private System.Windows.Forms.Label lblTransAlta;
        private System.Windows.Forms.Label lblTitTrans;
        private System.Windows.Forms.Label lblLongIdeal;
        private System.Windows.Forms.Label lblLongAlta;
        private System.Windows.Forms.Label lblTitQtd;
        private System.Windows.Forms.Label lblQtd;
        private System.Windows.Forms.TabControl tabSimulador;
        private System.Windows.Forms.TabPage tbParams;
        private System.Windows.Forms.ListView lvCena;
        private System.Windows.Forms.TabPage tbAdvanced;
        private System.Windows.Forms.Button btnApagaCen;
        private System.Windows.Forms.Button btnAtuCen;
        private System.Windows.Forms.GroupBox grpSlopesAdv;
        private System.Windows.Forms.Button btnSelBnd;
        private System.Windows.Forms.Button btnFixar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSair2;
        private System.Windows.Forms.Button btnExtract;
        private System.Windows.Forms.Label lblMata;
        private System.Windows.Forms.Label lblTitMata;
        private System.Windows.Forms.CheckBox chkNoCutExt;
        private List<List<string>> LLAYCENARIOS = new List<List<string>>();
        public SIMULN()
        {
            // The invariant culture makes Convert.ToDecimal read the semicolon file with '.' as
            // decimal mark, and makes the ToString("0.00") labels print '.' as well, whatever the
            // machine's regional settings are.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            InitializeComponent();
        }
        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            // Escape with no modifier cancels the whole tool. It clears OPERACAO, erases every
            // kind of temporary entity through ApagaAntigas, closes the form as Cancel and hands
            // focus back to the drawing. The key is still passed to the base class afterwards.
            if ((System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.None) && (keyData == System.Windows.Forms.Keys.Escape))
            {
                OPERACAO = "";
                ApagaAntigas(true, true, true, true, true, true, true);
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
                Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
            }
            return base.ProcessDialogKey(keyData);
        }
        public void ZeraStats()
        {
            // Five slots are used. Slot 0 is the line count and slot 1 the total length. Slots 2
            // and 3 are the longitudinal and transverse "Alta" lengths. Slot 4 is shown as is in
            // lblMata.
            STATS_LINES = new List<double> { 0, 0, 0, 0, 0 };
            PreencheStats();
        }
        /// <summary>
        /// STATS_LINES must already hold at least POS+1 entries, as set up by ZeraStats. When VAL
        /// is 0, the length is measured from COORDS as a NetTopologySuite LineString. With fewer
        /// than two coordinates, or with a zero or negative VAL, nothing is added.
        /// </summary>
        public static void IncStats(NetTopologySuite.Geometries.Coordinate[] COORDS, int POS, double VAL = 0)
        {
            if (VAL == 0)
            {
                if (COORDS.Count() > 1)
                {
                    NetTopologySuite.Geometries.LineString SLINE = new NetTopologySuite.Geometries.LineString(COORDS);
                    VAL = SLINE.Length;
                }
            }
            if (VAL > 0)
            {
                STATS_LINES[POS] = STATS_LINES[POS] + VAL;
                // Only slot 1 counts lines. For example, (0,0),(3,4) with POS 1 adds 5 to the
                // total length and 1 to the count, while the same call with POS 2 adds 5 to slot 2
                // only.
                if (POS == 1)
                {
                    STATS_LINES[0] = STATS_LINES[0] + 1;

                }
            }
        }
        /// <summary>
        /// Each "Alta" figure is shown as a share of the total length in slot 1, and
        /// "Aceitável/Ideal" is the total minus that share. For example, a total of 200 with slot 2
        /// at 50 gives 50.00m (25.00%) and 150.00m (75.00%).
        /// </summary>
        public void PreencheStats()
        {
            this.lblQtd.Text = STATS_LINES[0].ToString("0") + " linhas";
            this.lblMata.Text = STATS_LINES[4].ToString("0") ;

            this.lblCmpTot.Text = "Total: " + STATS_LINES[1].ToString("0.00") + "m";
            // The count is checked for zero so that the average is never divided by zero.
            if (STATS_LINES[0] == 0)
            {
                this.lblCmpMed.Text = "Médio: 0.00m";
            }
            else
            {
                this.lblCmpMed.Text = "Médio: " + (STATS_LINES[1] / STATS_LINES[0]).ToString("0.00") + "m";
            }
            
            // The same test on the total length guards each of the four percentage labels below.
            // Without it, an empty run would show NaN or infinity.
            if (STATS_LINES[1] <= 0)
            {
                this.lblLongAlta.Text = "Alta: 0.00m  (0.00%)";
            }
            else
            {
                this.lblLongAlta.Text = "Alta: " + STATS_LINES[2].ToString("0.00") + "m  (" + ((STATS_LINES[2] / STATS_LINES[1]) * 100).ToString("0.00") + "%)";
            }
            if (STATS_LINES[1] <= 0)
            {
                this.lblLongIdeal.Text = "Aceitável/Ideal: 0.00m  (0.00%)";
            }
            else
            {
                this.lblLongIdeal.Text = "Aceitável/Ideal: " + (STATS_LINES[1] - STATS_LINES[2]).ToString("0.00") + "m  (" + (((STATS_LINES[1] - STATS_LINES[2]) / STATS_LINES[1]) * 100).ToString("0.00") + "%)";
            }
            if (STATS_LINES[1] <= 0)
            {
                this.lblTransAlta.Text = "Alta: 0.00m  (0.00%)";
            }
            else
            {
                this.lblTransAlta.Text = "Alta: " + STATS_LINES[3].ToString("0.00") + "m  (" + ((STATS_LINES[3] / STATS_LINES[1]) * 100).ToString("0.00") + "%)";
            }
            if (STATS_LINES[1] <= 0)
            {
                this.lblTransIdeal.Text = "Aceitável/Ideal: 0.00m  (0.00%)";
            }
            else
            {
                this.lblTransIdeal.Text = "Aceitável/Ideal: " + (STATS_LINES[1] - STATS_LINES[3]).ToString("0.00") + "m  (" + (((STATS_LINES[1] - STATS_LINES[3]) / STATS_LINES[1]) * 100).ToString("0.00") + "%)";
            }
        }
        private void SIMULN_Load(object sender, EventArgs e)
        {
            this.pctLat.ImageLocation = @"c:\teltano\agengine\images\transversal.png";
            this.pctLong.ImageLocation = @"c:\teltano\agengine\images\longitudinal.png";
            try
            {
                if (System.IO.File.Exists(@"c:\teltano\agrocad\config\SIM\default.sim"))
                {
                    using (System.IO.StreamReader objReader = new System.IO.StreamReader(@"c:\teltano\agrocad\config\SIM\default.sim"))
                    {
                        // Only the first line is read. It must hold at least 13 ';'-separated
                        // fields, in the order they are assigned below. An empty file makes
                        // ReadLine return null, so the Split throws and the catch applies the
                        // defaults.
                        string[] vals = objReader.ReadLine().Split(';');
                        bool L = false;
                        bool lt = false;
                        // The two check boxes are stored as fields 6 and 7. Only the exact text
                        // "1" turns a box on.
                        if (vals[6] == "1") { L = true; }
                        if (vals[7] == "1") { lt = true; }
                        PROCESSANDOEVENTO = true;

                        // A value outside a NumericUpDown's Minimum–Maximum range throws here. The
                        // catch then overwrites any fields already assigned with the static
                        // defaults, so a partly read file never stays half applied.
                        this.nrEntre.Value = Convert.ToDecimal(vals[0]);
                        this.nrEspMax.Value = Convert.ToDecimal(vals[1]);
                        this.nrEspMin.Value = Convert.ToDecimal(vals[2]);
                        this.nrRaioGiro.Value = Convert.ToDecimal(vals[3]);
                        this.nrAngInc.Value = Convert.ToDecimal(vals[4]);
                        this.nrAmostra.Value = Convert.ToDecimal(vals[5]);
                        this.chkLong.Checked = L;
                        this.chkLat.Checked = lt;
                        this.nrLong.Value = Convert.ToDecimal(vals[8]);
                        this.nrLat.Value = Convert.ToDecimal(vals[9]);
                        this.nrIgnorar.Value = Convert.ToDecimal(vals[10]);
                        this.nrAmoLong.Value = Convert.ToDecimal(vals[11]);
                        this.nrAmoLat.Value = Convert.ToDecimal(vals[12]);
                        PROCESSANDOEVENTO = false;
                    }
                }
                else
                {
                    PROCESSANDOEVENTO = true;
                    this.chkLat.Checked = UPDLAT;
                    this.chkLong.Checked = UPDLON;
                    this.nrEntre.Value = Convert.ToDecimal(ENTRELIN);
                    this.nrEspMin.Value = Convert.ToDecimal(MINSPA);
                    this.nrEspMax.Value = Convert.ToDecimal(MAXSPA);
                    this.nrRaioGiro.Value = Convert.ToDecimal(RAIOGI);
                    this.nrAngInc.Value = Convert.ToDecimal(MINANG);
                    this.nrAmostra.Value = Convert.ToDecimal(ESPAMO);
                    this.nrLong.Value = Convert.ToDecimal(MAXSLLNG);
                    this.nrLat.Value = Convert.ToDecimal(MAXSLLAT);
                    this.nrAmoLong.Value = Convert.ToDecimal(ESPAMOLON);
                    this.nrAmoLat.Value = Convert.ToDecimal(BITOLALAT);
                    PROCESSANDOEVENTO = false;
                }
            }
            catch
            {
                // Same default assignment as the branch for a missing file. It is reached on any
                // exception while reading or applying the file.
                PROCESSANDOEVENTO = true;
                this.chkLat.Checked = UPDLAT;
                this.chkLong.Checked = UPDLON;
                this.nrEntre.Value = Convert.ToDecimal(ENTRELIN);
                this.nrEspMin.Value = Convert.ToDecimal(MINSPA);
                this.nrEspMax.Value = Convert.ToDecimal(MAXSPA);
                this.nrRaioGiro.Value = Convert.ToDecimal(RAIOGI);
                this.nrAngInc.Value = Convert.ToDecimal(MINANG);
                this.nrAmostra.Value = Convert.ToDecimal(ESPAMO);
                this.nrLong.Value = Convert.ToDecimal(MAXSLLNG);
                this.nrLat.Value = Convert.ToDecimal(MAXSLLAT);
                this.nrAmoLong.Value = Convert.ToDecimal(ESPAMOLON);
                this.nrAmoLat.Value = Convert.ToDecimal(BITOLALAT);
                PROCESSANDOEVENTO = false;
            }
            // The swap button is only useful when two border curves exist, so single-curve mode
            // disables it.
            if (SINGLEONLY)
            {
                btnTrocaPT.Enabled = false;
            }
            else
            {
                btnTrocaPT.Enabled = true;
            }
            ZeraStats();
            LigaDesligaControlesBnd();
            // MontaLvCenarios has to fill the list before the selection below is checked.
            MontaLvCenarios();
            // When BDID is unset, the scenario selected in the list is restored. Its name is the
            // first column's text with the "AGK-" prefix added.
            if (BDID == ObjectId.Null)
            {
                if (lvCena.SelectedItems.Count > 0)
                {
                    RestauraCenario("AGK-"+lvCena.SelectedItems[0].SubItems[0].Text);
                }
            }
            // This assignment happens after PROCESSANDOEVENTO has already been cleared, unlike the
            // values loaded above.
            chkNoCutExt.Checked = DONTCUTEXT;
        }
        #endregion
        #region METODOS
        // SELEÇÃO DA CURVA E CRIAÇÃO DE PONTOS DE CONTROLE
        public void SelectCurve(bool CHANGE)
        {
            // Earlier temporary entities are erased before anything else, so a cancelled pick
            // below still leaves the drawing cleared.
            ApagaAntigas(true, true, true, true, true, true, true);
            if (CHANGE)
            {
                Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
            }
            // The lock covers the contour extraction and erasures below, which write to the
            // drawing database.
            using (DocumentLock DLK = Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
                if (CHANGE)
                {
                    // Any status other than OK returns at once, such as Enter with AllowNone or
                    // Esc. Without CHANGE, the stored PTCURVA is reused instead of prompting.
                    PromptPointOptions ppo = new PromptPointOptions("\nClique sobre a curva de referência desejada: ");
                    ppo.AllowNone = true;
                    ppo.AllowArbitraryInput = true;
                    PromptPointResult ppr = ed.GetPoint(ppo);
                    if (ppr.Status == PromptStatus.OK)
                    {
                        PTCURVA = ppr.Value;
                    }
                    else
                    {
                        return;
                    }
                }
                using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // The surface is opened even if erased. If SFID does not hold a
                        // TinSurface, TIN is null and the next call throws into the catch below.
                        Autodesk.Civil.DatabaseServices.TinSurface TIN = tr.GetObject(SFID, OpenMode.ForRead, true) as Autodesk.Civil.DatabaseServices.TinSurface;
                        double ELV = TIN.FindElevationAtXY(PTCURVA.X, PTCURVA.Y);
                        // ExtractContoursAt adds contour entities to the drawing at the picked
                        // elevation. A single height can yield several separate pieces.
                        ObjectIdCollection OCOLL = TIN.ExtractContoursAt(ELV);
                        // The piece closest to the pick in plan is kept, with Z dropped on both
                        // sides. For example, pieces at 12.4 and 0.8 from the point leave the 0.8
                        // one in CVID. Because the comparison is strict, a tie keeps the first
                        // piece.
                        double MENORDIST = Double.MaxValue;
                        CVID = ObjectId.Null;
                        foreach (ObjectId OID in OCOLL)
                        {
                            Polyline ECNT = tr.GetObject(OID, OpenMode.ForRead, true) as Polyline;
                            if (ECNT != null)
                            {
                                Point3d CLOS = ECNT.GetClosestPointTo(PTCURVA, false);
                                CLOS = new Point3d(CLOS.X, CLOS.Y, 0);
                                PTCURVA = new Point3d(PTCURVA.X, PTCURVA.Y, 0);
                                double DIST = (new Point2d(PTCURVA.X, PTCURVA.Y)).GetDistanceTo(new Point2d(CLOS.X, CLOS.Y));
                                if (DIST < MENORDIST)
                                {
                                    MENORDIST = DIST;
                                    CVID = OID;
                                }
                            }
                        }
                        // Every other extracted piece is erased, so the only contour left in the
                        // drawing is the chosen one.
                        foreach (ObjectId OID in OCOLL)
                        {
                            if (OID != CVID)
                            {
                                Polyline ECNT = tr.GetObject(OID, OpenMode.ForWrite, true) as Polyline;
                                if (ECNT != null)
                                {
                                    ECNT.Erase();
                                }
                            }
                        }
                        // The commit must come before SuavizaCurva, which opens its own
                        // transaction to read CVID.
                        tr.Commit();
                        ObjectId SC = SuavizaCurva(CVID);
                        // The offsets and the slope theme are built from the smoothed curve that
                        // SuavizaCurva left in SVID, so they must run after it.
                        OffsetsSimetricos();
                        TemaDeclividade();
                        return;
                    }
                    catch
                    {
                        // On any failure, the transaction is aborted, and with it the contours
                        // extracted in this call.
                        tr.Abort();
                        return;
                    }
                }
            }
        }
        // SELEÇÃO DAS CURVAS DAS BORDAS E CRIAÇÃO DOS PONTOS DE CONTROLE
        public List<ObjectId> SelectCurves(bool CHANGE)
        {
            List<ObjectId> RET = new List<ObjectId>();
            // Point3d.Origin marks "no point stored", so a re-run without new picks and without a
            // stored point returns an empty list. A pick made exactly at the origin is treated the
            // same way.
            if ((!CHANGE) && (PTCURVA == Point3d.Origin))
            {
                return RET;
            }
            using (DocumentLock DLK = Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                if (CHANGE)
                {
                    Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                }
                Document doc = Application.DocumentManager.MdiActiveDocument;
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
              
                if (CHANGE)
                {
                    // A new pair of curves invalidates the stored SOMBRA geometry and points.
                    SOMBRA = null;
                    PTCURVAS = new Point3d[2];
                }
                // Two passes, one for each border contour. Cancelling either prompt switches the
                // tool to single-curve mode and returns the curves gathered so far. Without new
                // picks, each pass takes the point stored for its curve, if any.
                for (int I=0;I<2;I++)
                {
                    if (CHANGE)
                    {
                        PromptPointOptions ppo = new PromptPointOptions("\nClique sobre a curva " + (I + 1).ToString("0") + ":");
                        ppo.AllowNone = true;
                        ppo.AllowArbitraryInput = true;
                        PromptPointResult ppr = ed.GetPoint(ppo);
                        if (ppr.Status == PromptStatus.OK)
                        {
                            PTCURVA = ppr.Value;
                            PTCURVAS[I] = PTCURVA;
                            SINGLEONLY = false;
                            btnTrocaPT.Enabled = true;
                        }
                        else
                        {
                            SINGLEONLY = true;
                            btnTrocaPT.Enabled = false;
                            return RET;
                        }
                    }
                    else if (PTCURVAS[I] != Point3d.Origin)
                    {
                        PTCURVA = PTCURVAS[I];
                    }
                    using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // CVID is reset at the start of each pass, so a failed pass leaves it
                            // null instead of repeating the previous curve.
                            CVID = ObjectId.Null;
                            Autodesk.Civil.DatabaseServices.TinSurface TIN = tr.GetObject(SFID, OpenMode.ForRead, true) as Autodesk.Civil.DatabaseServices.TinSurface;
                            double ELV = TIN.FindElevationAtXY(PTCURVA.X, PTCURVA.Y);
                            ObjectIdCollection OCOLL = TIN.ExtractContoursAt(ELV);
                            double MENORDIST = Double.MaxValue;
                            CVID = ObjectId.Null;
                            foreach (ObjectId OID in OCOLL)
                            {
                                Polyline ECNT = tr.GetObject(OID, OpenMode.ForRead, true) as Polyline;
                                if (ECNT != null)
                                {
                                    Point3d CLOS = ECNT.GetClosestPointTo(PTCURVA, false);
                                    CLOS = new Point3d(CLOS.X, CLOS.Y, 0);
                                    PTCURVA = new Point3d(PTCURVA.X, PTCURVA.Y, 0);
                                    double DIST = (new Point2d(PTCURVA.X, PTCURVA.Y)).GetDistanceTo(new Point2d(CLOS.X, CLOS.Y));
                                    if (DIST < MENORDIST)
                                    {
                                        MENORDIST = DIST;
                                        CVID = OID;
                                    }
                                }
                            }
                            foreach (ObjectId OID in OCOLL)
                            {
                                if (OID != CVID)
                                {
                                    Polyline ECNT = tr.GetObject(OID, OpenMode.ForWrite, true) as Polyline;
                                    if (ECNT != null)
                                    {
                                        ECNT.Erase();
                                    }
                                }
                            }
                            tr.Commit();
                        }
                        catch (Autodesk.AutoCAD.Runtime.Exception)
                        {
                            tr.Abort();
                        }
                    }
                    // CVID1 and CVID2 are only updated when their pass found a contour, so a
                    // failed pass keeps the earlier id.
                    if (CVID != ObjectId.Null)
                    {
                        if (I == 0)
                        {
                            CVID1 = CVID;
                        }
                        else
                        {
                            CVID2 = CVID;
                        }
                    }
                    // SuavizaCurva returns ObjectId.Null for a null or unusable contour, so a
                    // failed pass adds nothing to RET.
                    ObjectId SC = SuavizaCurva(CVID);
                    if (SC != ObjectId.Null)
                    {
                        RET.Add(SC);
                    }
               }
                // If only one curve was smoothed, the tool falls back to single-curve mode around
                // it. With two curves, SVID is left as set by the second SuavizaCurva call.
                if (RET.Count == 1)
                {
                    SVID = RET[0];
                    SVID1 = RET[0];
                    SINGLEONLY = true;
                }
               return RET;
            }
        }
        public static ObjectId SuavizaCurva(ObjectId CVID)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            ObjectId RES = ObjectId.Null;
            bool CLOSED = false;
            // Both collections are static and replaced on every call, so a call that fails leaves
            // them empty rather than holding the previous curve's points.
            PONTOS = new Point3dCollection();
            PONTOS_ORI = new Point3dCollection();
            using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    if (CVID != ObjectId.Null)
                    {
                        Polyline CNT = tr.GetObject(CVID, OpenMode.ForRead) as Polyline;
                        if (CNT != null)
                        {
                            if (CNT.IsErased == false)
                            {
                                if (CNT.Length > 0)
                                {
                                    PONTOS_ORI = new Point3dCollection();
                                    for (int I = 0; I < CNT.NumberOfVertices; I++)
                                    {
                                        // The original vertices are stored flattened to Z=0. The
                                        // resampled points below keep the Z of the curve.
                                        PONTOS_ORI.Add(new Point3d(CNT.GetPoint3dAt(I).X, CNT.GetPoint3dAt(I).Y, 0));
                                    }
                                    // The spacing is adjusted so that it divides the length into
                                    // whole steps. For example, a length of 105 with ESPAMO 10
                                    // gives nd=10 and a spacing of 10.5, with samples at 0, 10.5,
                                    // 21 and on up to just under 105.
                                    double ESPAM = ESPAMO;
                                    // A curve shorter than ESPAMO gets half its length as spacing,
                                    // which yields two samples, at 0 and at L/2.
                                    if (ESPAM > CNT.Length)
                                    {
                                        ESPAM = CNT.Length / 2;
                                    }
                                    else
                                    {
                                        // When ESPAMO equals the length, nd is 1 and the spacing
                                        // is the whole length. Only the start point is sampled,
                                        // and the method returns ObjectId.Null below.
                                        double nd = Math.Truncate(CNT.Length / ESPAM);
                                        ESPAM = CNT.Length / nd;
                                    }
                                    PONTOS = new Point3dCollection();
                                    // Samples start at distance 0 and stay below the full length,
                                    // so the curve's end point is never one of them.
                                    for (double I = 0; I < CNT.Length; I += ESPAM)
                                    {
                                        PONTOS.Add(CNT.GetPointAtDist(I));
                                    }
                                    CLOSED = CNT.Closed;
                                }
                            }
                        }
                    }
                    tr.Commit();
                    // This return happens inside the using block, after the commit, so the
                    // transaction is still disposed.
                    if (PONTOS.Count < 2)
                    {
                        return ObjectId.Null;
                    }
                }
                catch
                {
                    tr.Abort();
                }
            }
            // Smoothing needs more than two points in both sets. The two-sample case of a short
            // curve passes the check above but yields ObjectId.Null here.
            if ((PONTOS.Count > 2) && (PONTOS_ORI.Count > 2))
            {
                // The smoothed polyline is placed on AGE.AGENGINE.LAY_GUIDELINES, built with the
                // MINSPA, MAXSPA and MINANG limits, and closed if the source contour was. Its id
                // is also kept in the static SVID.
                SVID = AddPlineSuave(false, PONTOS, PONTOS_ORI, AGE.AGENGINE.LAY_GUIDELINES, 2, MINSPA, MAXSPA, MINANG, ObjectId.Null, CLOSED, "","","",null,null,doc,false,0);
                RES = SVID;
            }
            return RES;
        }
        /// <summary>
        /// Lengthens a polyline by DELTA at both ends, each along the direction of its own end
        /// segment. COORDS needs at least two entries. The returned list is the same instance as
        /// COORDS, so the caller's list is changed too. For example, (0,0),(10,0) with DELTA 5
        /// becomes (-5,0),(0,0),(10,0),(15,0).
        /// </summary>
        public static List<NetTopologySuite.Geometries.Coordinate> XTEND(List<NetTopologySuite.Geometries.Coordinate> COORDS, double DELTA)
        {
            List<NetTopologySuite.Geometries.Coordinate> RET = COORDS;
            // The start direction points from the second coordinate toward the first, which is
            // outward. In the example, atan2(0,-10) is π, so the new start point lands at (-5,0).
            double DescAng = Math.Atan2(COORDS[0].Y - COORDS[1].Y, COORDS[0].X - COORDS[1].X);
            double GeraAng = Math.Atan2(COORDS.Last().Y - COORDS[COORDS.Count - 2].Y, COORDS.Last().X - COORDS[COORDS.Count - 2].X);
            NetTopologySuite.Geometries.Coordinate DESCPT = PolarPT(COORDS[0], DescAng, DELTA);
            NetTopologySuite.Geometries.Coordinate GERAPT = PolarPT(COORDS.Last(), GeraAng, DELTA);
            // Reversing, adding and reversing again puts the new start point at the front of the
            // list.
            RET.Reverse();
            RET.Add(DESCPT);
            RET.Reverse();
            RET.Add(GERAPT);
            return RET;
        }
        /// <summary>
        /// Returns the point at distance dDis from pPt in direction dAng, given in radians. Only X
        /// and Y are set. For example, (1,1) with π/2 and 3 gives (1,4).
        /// </summary>
        public static NetTopologySuite.Geometries.Coordinate PolarPT(NetTopologySuite.Geometries.Coordinate pPt, double dAng, double dDis)
        {
            return new NetTopologySuite.Geometries.Coordinate((pPt.X + dDis * Math.Cos(dAng)), (pPt.Y + dDis * Math.Sin(dAng)));
        }
        #endregion
    }
}
