/*
 * Runs a dialog over an AutoCAD drawing that reads one or two contour lines from a TIN surface and
 * turns them into resampled polylines. It also keeps line statistics. On load, the controls are
 * filled either from a semicolon-separated config file or from settings fields. A picked point
 * gives an elevation on the surface SFID, and contours are extracted at that elevation. The
 * contour nearest the point in plan is kept, the others are erased, and SuavizaCurva samples the
 * kept one and passes the points to AddPlineSuave. Shared fields carry the results between steps:
 * PTCURVA/PTCURVAS for picked points, CVID/CVID1/CVID2 for kept contours, SVID for the smoothed
 * polyline, PONTOS/PONTOS_ORI for samples and vertices, and STATS_LINES for the four totals shown
 * in the statistics group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using ACAO = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Exception = Autodesk.AutoCAD.Runtime.Exception;

namespace MELROVAN
{
    public partial class SIMULN : Form
    {
        private IContainer components;
        private Panel panel1;
        private Button btnEsCrv;
        private GroupBox grpDeclividade;
        private PictureBox pctLong;
        private Label lblpct1;
        private NumericUpDown nrLong;
        private Button btnSair;
        private GroupBox grpVertices;
        private Label lblRaioGiro;
        private NumericUpDown nrRaioGiro;
        private Label lblAngInc;
        private NumericUpDown nrAngInc;
        private Label lblEspMin;
        private NumericUpDown nrEspMin;
        private Label lblEspMax;
        private NumericUpDown nrEspMax;
        private Label lblAmostras;
        private NumericUpDown nrAmostra;
        private Label lblEntre;
        private NumericUpDown nrEntre;
        private Label lblpct2;
        private NumericUpDown nrLat;
        private PictureBox pctLat;
        private CheckBox chkLat;
        private CheckBox chkLong;
        private GroupBox grpParalelas;
        private Label lblAmoCmp;
        private NumericUpDown nrAmoLong;
        private Label lblMedEixo;
        private NumericUpDown nrAmoLat;
        private Label lblIgnorar;
        private NumericUpDown nrIgnorar;
        private Button btnTrocaPT;
        private NumericUpDown nrgraus;
        private Button btnRetas;
        private Button btnSelAng;
        private Button btnArb;
        private GroupBox grpCurvas;
        private Button btnSalvar;
        private Button btnPadrao;
        private Button btnCarregar;
        private Label lblgraus;
        private Button btnLimpar;
        private Button btnExcluir;
        private Button btnDesenhar;
        private GroupBox grpStats;
        private Label lblTitCmp;
        private Label lblCmpMed;
        private Label lblTitLong;
        private Label lblCmpTot;
        private Label lblTransIdeal;
        private Label lblTransAlta;
        private Label lblTitTrans;
        private Label lblLongIdeal;
        private Label lblLongAlta;
        private Label lblTitQtd;
        private Label lblQtd;
        /// <summary>
        /// Picked points for the first and second curve. An element still equal to Point3d.Origin
        /// counts as not picked, and SelectCurves then does not reuse it.
        /// </summary>
        private Point3d[] PTCURVAS = new Point3d[2];

        // CONSTRUTOR
        public SIMULN()
        {
            // This is set before InitializeComponent, so Convert.ToDecimal on the config fields
            // and the "0.00" formats in PreencheStats use '.' as the decimal separator whatever
            // the machine's regional settings.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            this.InitializeComponent();
        }

        // SOBRESCRITA PARA BOTÃO VOLTAR 'ESC'
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only a bare Escape closes the dialog. It clears OPERACAO and calls ApagaAntigas with
            // every flag set before returning Cancel, and the key is still passed on to the base
            // handler afterwards.
            if (Control.ModifierKeys == Keys.None && keyData == Keys.Escape)
            {
                OPERACAO = "";
                ApagaAntigas(true, true, true, true, true, true, true);
                this.DialogResult = DialogResult.Cancel;
                base.Close();
            }
            return base.ProcessDialogKey(keyData);
        }

        // PBAR STATS
        public void ZeraStats()
        {
            // Slot 0 holds the line count and slot 1 the total length. Slots 2 and 3 hold the
            // lengths shown as "Alta" in the longitudinal and transverse rows.
            STATS_LINES = new List<double> { 0, 0, 0, 0 };
            PreencheStats();
        }

        // +STATS
        public static void IncStats(NetTopologySuite.Geometries.Coordinate[] COORDS, int POS, double VAL = 0)
        {
            // With no length given and at least two coordinates, the length of the line through
            // them is measured. A single point, or a zero or negative VAL, adds nothing.
            if (VAL == 0 && COORDS.Count() > 1)
            {
                VAL = new NetTopologySuite.Geometries.LineString(COORDS).Length;
            }
            if (VAL > 0)
            {
                STATS_LINES[POS] += VAL;
                // Only additions to slot 1 also count a line, so slot 0 stays the number of lines
                // behind the total. Example: a 12 m line with POS 1 adds 12 to slot 1 and 1 to
                // slot 0, while POS 2 with VAL 4.5 adds 4.5 to slot 2 only.
                if (POS ==1)
                {
                    STATS_LINES[0] += 1;
                }
            }
        }

        // EXIBE STATS
        public void PreencheStats()
        {
            this.lblQtd.Text = STATS_LINES[0].ToString("0") + " linhas";
            this.lblCmpTot.Text = "Total: " + STATS_LINES[1].ToString("0.00") + "m";
            // The average is total divided by count, and a zero count is printed directly to avoid
            // dividing by zero.
            if (STATS_LINES[0] == 0)
            {
                this.lblCmpMed.Text = "Médio: 0.00m";
            }
            else
            {
                this.lblCmpMed.Text = "Médio: " + (STATS_LINES[1] / STATS_LINES[0]).ToString("0.00") + "m";
            }
            // Every percentage divides by the total length in slot 1, so each row falls back to
            // zeros when that total is not positive.
            if (STATS_LINES[1] <= 0)
            {
                this.lblLongAlta.Text = "Alta: 0.00m  (0.00%)";
            }
            else
            {
                this.lblLongAlta.Text = "Alta: " + STATS_LINES[2].ToString("0.00") + "m  (" + (STATS_LINES[2] / STATS_LINES[1] * 100).ToString("0.00") + "%)";
            }
            if (STATS_LINES[1] <= 0)
            {
                this.lblLongIdeal.Text = "Aceitável/Ideal: 0.00m  (0.00%)";
            }
            else
            {
                // The acceptable part is the total minus the high part. Example: a 200 m total
                // with 50 m high shows Alta 50.00m (25.00%) and Aceitável/Ideal 150.00m (75.00%).
                this.lblLongIdeal.Text = "Aceitável/Ideal: " + (STATS_LINES[1] - STATS_LINES[2]).ToString("0.00") + "m  (" + ((STATS_LINES[1] - STATS_LINES[2]) / STATS_LINES[1] * 100).ToString("0.00") + "%)";
            }
            if (STATS_LINES[1] <= 0)
            {
                this.lblTransAlta.Text = "Alta: 0.00m  (0.00%)";
            }
            else
            {
                // This is the same calculation as the longitudinal rows, using slot 3.
                this.lblTransAlta.Text = "Alta: " + STATS_LINES[3].ToString("0.00") + "m  (" + (STATS_LINES[3] / STATS_LINES[1] * 100).ToString("0.00") + "%)";
            }
            if (STATS_LINES[1] <= 0)
            {
                this.lblTransIdeal.Text = "Aceitável/Ideal: 0.00m  (0.00%)";
            }
            else
            {
                this.lblTransIdeal.Text = "Aceitável/Ideal: " + (STATS_LINES[1] - STATS_LINES[3]).ToString("0.00") + "m  (" + ((STATS_LINES[1] - STATS_LINES[3]) / STATS_LINES[1] * 100).ToString("0.00") + "%)";
            }
        }

        // CARREGA TELA
        private void SIMULN_Load(object sender, EventArgs e)
        {
            // Any failure while reading the file lands in the catch, which reloads the settings
            // fields. Failures include an empty file, fewer than 13 fields, a non-numeric field,
            // or a value outside a control's range.
            try
            {
                if (File.Exists(@"c:\vendorsoft\agrocad\config\SIM\default.sim"))
                {
                    using (StreamReader Leitor = new StreamReader(@"c:\vendorsoft\agrocad\config\SIM\default.sim"))
                    {
                        // Only the first line is read. Fields are taken by position: 0–5 and 8–12
                        // as numbers, and 6 and 7 as flags where "1" means checked.
                        var CFG = Leitor.ReadLine().Split(';');

                        bool LON = false;
                        if (CFG[6] == "1") { LON = true; }

                        bool LAT = false;
                        if (CFG[7] == "1") { LAT = true; }

                        this.nrEntre.Value=Convert.ToDecimal(CFG[0]);
                        this.nrEspMax.Value = Convert.ToDecimal(CFG[1]);
                        this.nrEspMin.Value = Convert.ToDecimal(CFG[2]);
                        this.nrRaioGiro.Value = Convert.ToDecimal(CFG[3]);
                        this.nrAngInc.Value = Convert.ToDecimal(CFG[4]);
                        this.nrAmostra.Value = Convert.ToDecimal(CFG[5]);
                        this.chkLong.Checked = LON;
                        this.chkLat.Checked = LAT;
                        this.nrLong.Value = Convert.ToDecimal(CFG[8]);
                        this.nrLat.Value = Convert.ToDecimal(CFG[9]);
                        // nrIgnorar is set only here; both default paths leave it unchanged.
                        this.nrIgnorar.Value = Convert.ToDecimal(CFG[10]);
                        this.nrAmoLong.Value = Convert.ToDecimal(CFG[11]);
                        this.nrAmoLat.Value = Convert.ToDecimal(CFG[12]);
                    }
                }
                else
                {
                    // Without a saved file, the controls take the current values of the settings
                    // fields.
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
                }
            }
            catch
            {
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
            }

            // SelectCurves sets SINGLEONLY when it ends with fewer than two picked curves, and
            // btnTrocaPT is then left disabled.
            if(SINGLEONLY)
            {
                this.btnTrocaPT.Enabled = false;
            }
            else
            {
                this.btnTrocaPT.Enabled = true;
            }
            // The statistics always start from zero when the dialog opens.
            ZeraStats();
        }

        // SELECIONA CURVA PARAMETRO
        public void SelectCurve(bool CHANGE)
        {
            // Earlier results are erased before anything else, even when the pick below is later
            // cancelled.
            ApagaAntigas(true, true, true, true, true, true, true);

            if (CHANGE)
            {
                // Focus moves to the drawing so the point prompt can be answered there.
                Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
            }

            using (DocumentLock DL = ACAO.DocumentManager.MdiActiveDocument.LockDocument())
            {
                var dw = ACAO.DocumentManager.MdiActiveDocument;
                var db = dw.Database;
                var ed = ACAO.DocumentManager.MdiActiveDocument.Editor;

                // With CHANGE false, no prompt is shown and the PTCURVA from an earlier pick is
                // reused.
                if (CHANGE)
                {
                    var ppo = new PromptPointOptions("\nClique sobre a curva de referência desejada: ")
                    {
                        AllowNone = true,
                        AllowArbitraryInput = true
                    };
                    var ppr = ed.GetPoint(ppo);

                    if (ppr.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                    {
                        PTCURVA = ppr.Value;
                    }
                    else
                    {
                        // A cancelled or empty pick returns before any transaction and leaves
                        // PTCURVA as it was.
                        return;
                    }
                }

                using (Transaction T = ACAO.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // If the surface lookup or the extraction throws, the catch aborts the
                        // transaction, which also discards the contours extracted so far.
                        TinSurface Findings = T.GetObject(SFID, OpenMode.ForRead) as TinSurface;
                        double E = Findings.FindElevationAtXY(PTCURVA.X, PTCURVA.Y);

                        // ExtractContoursAt adds new polylines at elevation E to the drawing. All
                        // but the nearest are erased below.
                        ObjectIdCollection CurvesCollection = Findings.ExtractContoursAt(E);
                        double D = Double.MaxValue;
                        CVID = ObjectId.Null;

                        foreach (ObjectId OID in CurvesCollection)
                        {
                            Polyline Pla = T.GetObject(OID, OpenMode.ForRead) as Polyline;
                            if (Pla != null)
                            {
                                // Distances are compared in plan, with both points flattened to Z
                                // = 0. PTCURVA itself is stored back flattened.
                                Point3d PtMin = Pla.GetClosestPointTo(PTCURVA, false);
                                PtMin = new Point3d(PtMin.X, PtMin.Y, 0);
                                PTCURVA = new Point3d(PTCURVA.X, PTCURVA.Y, 0);

                                double Dis = new Point2d(PTCURVA.X, PTCURVA.Y).GetDistanceTo(new Point2d(PtMin.X, PtMin.Y));

                                // The strict less-than keeps the first of several equally near
                                // contours.
                                if (Dis < D)
                                {
                                    D = Dis;
                                    CVID = OID;
                                }
                            }
                        }

                        // Every extracted contour except CVID is erased. If none was a Polyline,
                        // CVID stays Null and nothing extracted is kept.
                        foreach (ObjectId OID in CurvesCollection)
                        {
                            if (OID != CVID)
                            {
                                Polyline Pla = T.GetObject(OID, OpenMode.ForWrite) as Polyline;

                                if (Pla != null)
                                {
                                    Pla.Erase();
                                }
                            }
                        }

                        // The commit comes before SuavizaCurva, which opens its own transaction to
                        // read CVID. OffsetsSimetricos and TemaDeclividade then run after SVID has
                        // been set.
                        T.Commit();
                        SuavizaCurva(CVID);
                        OffsetsSimetricos();
                        TemaDeclividade();
                    }
                    catch
                    {
                        T.Abort();
                    }
                }
            }
        }

        // SELECIONA CURVAS PARAMETRO
        public List<ObjectId> SelectCurves(bool CHANGE)
        {
            List<ObjectId> CRVS = new List<ObjectId>();
            // With no new pick and PTCURVA still at the origin, no curve has been chosen yet, so
            // an empty list is returned.
            if (!CHANGE && PTCURVA == Point3d.Origin)
            {
                return CRVS;
            }

            using (DocumentLock DL = ACAO.DocumentManager.MdiActiveDocument.LockDocument())
            {
                var dw = ACAO.DocumentManager.MdiActiveDocument;
                var db = dw.Database;
                var ed = ACAO.DocumentManager.MdiActiveDocument.Editor;

                if (CHANGE)
                {
                    Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                    // A new pick clears SOMBRA before the curves are chosen again.
                    SOMBRA = null;
                }

                // One pass per curve. When CHANGE is false, each pass reuses the point stored for its curve.
                for (int n = 0; n < 2; n++)
                {
                    ObjectId TMP;

                    if (CHANGE)
                    {
                        var ppo = new PromptPointOptions("\nClique sobre a curva " + (n + 1).ToString("0") + ":")
                        {
                            AllowNone = true,
                            AllowArbitraryInput = true
                        };
                        var ppr = ed.GetPoint(ppo);

                        if (ppr.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                        {
                            // PTCURVA is updated as well because the contour search below reads
                            // it.
                            PTCURVA = ppr.Value;
                            PTCURVAS[n] = PTCURVA;
                            SINGLEONLY = false;
                            this.btnTrocaPT.Enabled = true;
                        }
                        else
                        {
                            // Cancelling either prompt ends the whole selection in single-curve
                            // mode. The returned list then holds at most the first curve's
                            // smoothed polyline.
                            SINGLEONLY = true;
                            this.btnTrocaPT.Enabled = false;
                            return CRVS;
                        }
                    }
                    else if (PTCURVAS[n] != Point3d.Origin)
                    {
                        // When the slot is still at the origin, PTCURVA keeps whatever value it
                        // already had, such as the point used in the previous pass.
                        PTCURVA = PTCURVAS[n];
                    }

                    using (Transaction T = ACAO.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // This is the same nearest-contour search as in SelectCurve, except
                            // that errors are shown in a message box.
                            TinSurface Findings = T.GetObject(SFID, OpenMode.ForRead) as TinSurface;
                            double E = Findings.FindElevationAtXY(PTCURVA.X, PTCURVA.Y);
                            ObjectIdCollection CurvesCollection = Findings.ExtractContoursAt(E);
                            double D = Double.MaxValue;
                            CVID = ObjectId.Null;

                            foreach (ObjectId OID in CurvesCollection)
                            {
                                Polyline Pla = T.GetObject(OID, OpenMode.ForRead) as Polyline;
                                if (Pla != null)
                                {
                                    Point3d PtMin = Pla.GetClosestPointTo(PTCURVA, false);
                                    PtMin = new Point3d(PtMin.X, PtMin.Y, 0);
                                    PTCURVA = new Point3d(PTCURVA.X, PTCURVA.Y, 0);

                                    double Dis = new Point2d(PTCURVA.X, PTCURVA.Y).GetDistanceTo(new Point2d(PtMin.X, PtMin.Y));

                                    if (Dis < D)
                                    {
                                        D = Dis;
                                        CVID = OID;
                                    }
                                }
                            }

                            foreach (ObjectId OID in CurvesCollection)
                            {
                                if (OID != CVID)
                                {
                                    Polyline Pla = T.GetObject(OID, OpenMode.ForWrite) as Polyline;

                                    if (Pla != null)
                                    {
                                        Pla.Erase();
                                    }
                                }
                            }

                            T.Commit();
                        }
                        catch (Exception A)
                        {
                            MessageBox.Show(A.Message.ToString());
                            T.Abort();
                        }
                    }

                    // A curve found in pass 0 goes to CVID1 and one found in pass 1 goes to CVID2.
                    // A pass that finds none leaves the earlier value.
                    if (CVID != ObjectId.Null)
                    {
                        if (n==0)
                        {
                            CVID1 = CVID;
                        }
                        else
                        {
                            CVID2 = CVID;
                        }
                    }
                    // SuavizaCurva returns Null for a Null or too-short curve, so only created
                    // polylines reach the list. Each call also overwrites the shared SVID.
                    TMP = SuavizaCurva(CVID);
                    if (TMP != ObjectId.Null) { CRVS.Add(TMP); }
                }
            }

            // With exactly one curve, its smoothed polyline becomes SVID and single mode is
            // forced. With two, SVID keeps the value from the second SuavizaCurva call.
            if (CRVS.Count == 1)
            {
                SVID = CRVS[0];
                SINGLEONLY = true;
            }
            return CRVS;
        }

        // SUAVIZA CURVA PARAMETRO
        public static ObjectId SuavizaCurva(ObjectId CVID)
        {
            var dw = ACAO.DocumentManager.MdiActiveDocument;
            var ed = ACAO.DocumentManager.MdiActiveDocument.Editor;
            var db = dw.Database;

            ObjectId AUX = ObjectId.Null;
            bool isClosed = false;
            // Both lists are reset on every call, so a Null or unreadable CVID leaves them empty
            // and the method returns Null.
            PONTOS = new Point3dCollection();
            PONTOS_ORI = new Point3dCollection();

            using (Transaction T = ACAO.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    if (CVID != ObjectId.Null)
                    {
                        Polyline acPoly = T.GetObject(CVID, OpenMode.ForRead) as Polyline;
                        if (acPoly != null && acPoly.IsErased == false && acPoly.Length > 0)
                        {
                            PONTOS_ORI = new Point3dCollection();
                            // PONTOS_ORI receives the original vertices flattened to Z = 0. The
                            // samples in PONTOS are not flattened here.
                            for (int i = 0; i < acPoly.NumberOfVertices; i++)
                            {
                                PONTOS_ORI.Add(
                                    new Point3d(
                                        acPoly.GetPoint3dAt(i).X,
                                        acPoly.GetPoint3dAt(i).Y,
                                        0
                                        )
                                    );
                            }

                            // The spacing starts at ESPAMO and is stretched so that a whole number
                            // of steps fits the length. Example: a length of 105 with ESPAMO 10
                            // gives DIV 10 and a spacing of 10.5, so samples fall at 0, 10.5, …,
                            // 94.5.
                            double X = ESPAMO;
                            if (X > acPoly.Length)
                            {
                                // A curve shorter than the spacing is sampled only at its start
                                // and its middle, which gives two points.
                                X = (acPoly.Length / 2);
                            }
                            else
                            {
                                double DIV = Math.Truncate(acPoly.Length / X);
                                X = acPoly.Length / DIV;
                            }
                            PONTOS = new Point3dCollection();
                            // Sampling stops below the full length, so on a closed polyline the
                            // start point is not sampled again at the end, apart from rounding in
                            // F.
                            for (double F = 0; F < acPoly.Length; F = F + X)
                            {
                                PONTOS.Add(acPoly.GetPointAtDist(F));
                            }
                            isClosed = acPoly.Closed;
                        }
                    }
                    T.Commit();
                    // Returning here skips AddPlineSuave when there are fewer than two samples, as
                    // with a Null curve or DIV 1.
                    if (PONTOS.Count < 2) { return ObjectId.Null; }
                }
                catch
                {
                    T.Abort();
                }
            }

            // More than two samples and more than two vertices are required. A length under three
            // spacings (DIV 1 or 2), or a polyline with only two vertices, draws nothing and
            // returns Null.
            if (PONTOS.Count > 2 && PONTOS_ORI.Count > 2)
            {
                // The new polyline's id goes into the shared SVID as well as being returned. The
                // call passes the MINSPA, MAXSPA and MINANG settings and whether the source
                // polyline was closed.
                SVID = AddPlineSuave(false,
                        PONTOS,
                        PONTOS_ORI,
                        "0",
                        2,
                        MINSPA,
                        MAXSPA,
                        MINANG,
                        ObjectId.Null,
                        isClosed,
                        "",
                        "",
                        "",
                        null,
                        null,
                        dw,
                        false,
                        0);
                AUX = SVID;
            }
            return AUX;
        }

        // ESTENDE GEOMETRIAS
        public static List<NetTopologySuite.Geometries.Coordinate> XTEND(List<NetTopologySuite.Geometries.Coordinate> COORDS, double DELTA)
        {
            // XTCS is the same list object as COORDS, so the caller's list is lengthened in place
            // and also returned. At least two coordinates are needed.
            var XTCS = COORDS;

            //Angulos de inclinação
            double DAng1 = Math.Atan2(COORDS[0].Y - COORDS[1].Y, COORDS[0].X - COORDS[1].X);
            // Both angles point outward: from the second point toward the first, and from the
            // next-to-last point toward the last.
            double DAng2 = Math.Atan2(COORDS.Last().Y - COORDS[COORDS.Count - 2].Y, COORDS.Last().X - COORDS[COORDS.Count - 2].X);

            //Pontos projetados  
            NetTopologySuite.Geometries.Coordinate PtP1 = PolarPT(COORDS[0], DAng1, DELTA);
            // Each new point lies DELTA beyond its end, continuing the direction of the end
            // segment.
            NetTopologySuite.Geometries.Coordinate PtP2 = PolarPT(COORDS.Last(), DAng2, DELTA);

            //Insere no inicio
            XTCS.Reverse();
            // Reversing, appending and reversing back leaves PtP1 as the new first coordinate.
            // Example: (0,0),(10,0) with DELTA 5 becomes (-5,0),(0,0),(10,0),(15,0).
            XTCS.Add(PtP1);

            //Insere no final
            XTCS.Reverse();
            XTCS.Add(PtP2);

            //Devolve
            return XTCS;
        }

        // ÂNGULO POLAR
        public static NetTopologySuite.Geometries.Coordinate PolarPT(NetTopologySuite.Geometries.Coordinate pPt, double dAng, double dDis)
        {
            // dAng is in radians, measured counterclockwise from the +X axis. Example: from (1,1)
            // with angle π and distance 5 the result is (-4,1).
            return new NetTopologySuite.Geometries.Coordinate(pPt.X + dDis * Math.Cos(dAng), pPt.Y + dDis * Math.Sin(dAng));
        }
    }
}
