/*
 * Lets an AutoCAD user pick a set of lightweight polylines (traffic lines) and one basculamento
 * line, then splits the traffic lines into groups of roughly equal total length and marks one
 * point per group on the basculamento line. The NALOG command stores both selections and the
 * summed length in static fields, then opens a new instance of this form as a modal dialog. The
 * dialog's load and value-changed handlers turn that length into a suggested group count and
 * per-group figures. The calculate button copies the chosen count into EITOS and then runs the
 * grouping. The grouping colors each group's polylines and places its point at the group's
 * length-weighted center, projected onto the basculamento line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;

namespace MELROVAN
{
    /// <summary>
    /// The form is both the parameter dialog and the holder of the command and geometry methods,
    /// which pass data to one another only through the static fields below.
    /// </summary>
    public class TRANSBD : System.Windows.Forms.Form
    {
        /// <summary>
        /// These are static because the command method builds a separate form instance to show, so
        /// instance fields would not carry the selections and totals across. acSSet0 holds the
        /// traffic-line selection and can include the basculamento line itself.
        /// </summary>
        public static SelectionSet acSSet0;
        /// <summary>
        /// Single-entity selection holding the basculamento line; index 0 of its ids is read as
        /// that line.
        /// </summary>
        public static SelectionSet acSSet1;
        /// <summary>
        /// Number of groups to build, set from nrPontos just before processing; the default of 1
        /// puts everything in a single group.
        /// </summary>
        public static int EITOS = 1;
        /// <summary>
        /// Sum of the lengths of the traffic polylines other than the basculamento line, reset and
        /// refilled on each NALOG run.
        /// </summary>
        public static double TOTLIN = 0.0;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTman;
        private System.Windows.Forms.Label lblVel;
        private System.Windows.Forms.Label lblTCH;
        private System.Windows.Forms.NumericUpDown nrTCH;
        private System.Windows.Forms.GroupBox grpParam;
        private System.Windows.Forms.NumericUpDown nrVel;
        private System.Windows.Forms.Button btnSair;
        private System.Windows.Forms.Button btnCalcular;
        private System.Windows.Forms.NumericUpDown nrTman;
        private System.Windows.Forms.NumericUpDown nrPontos;
        private System.Windows.Forms.Label lblPontos;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox chkDeclividade;
        private System.Windows.Forms.Label lblMLPT;
        private System.Windows.Forms.Label lblTonPP;
        private System.Windows.Forms.Label lblHaPPT;
        private System.Windows.Forms.GroupBox grpResultados;
        private System.Windows.Forms.Label lblCarga;
        private System.Windows.Forms.NumericUpDown nrCarga;

        public TRANSBD()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Suggests a point count from the load target and TCH, clamps it to the control's maximum
        /// of 30, then fills the result labels. Example: TOTLIN 100000, carga 500, TCH 75 gives
        /// 500/75*10000/1.5 ≈ 44444 per point, 100000/44444 ≈ 2.25, truncated to 2 plus 1 = 3.
        /// </summary>
        private void TRANSBD_Load(object sender, EventArgs e)
        {
            int EITOSN = Convert.ToInt32(Math.Truncate(TOTLIN / (Convert.ToDouble(nrCarga.Value) / Convert.ToDouble(nrTCH.Value) * 10000 / 1.5))) + 1;
            nrPontos.Value = Math.Min(EITOSN, nrPontos.Maximum);

            // With 100000 and 3 points: MLPT ≈ 33333.33, HAPT = 33333.33*1.5/10000 ≈ 5.00, TONPT =
            // 75*5 = 375.
            double MLPT = TOTLIN / Convert.ToDouble(nrPontos.Value);
            lblMLPT.Text = MLPT.ToString("0.00") + " metros lineares por ponto.";

            double HAPT = MLPT * 1.5 / 10000;
            lblHaPPT.Text = HAPT.ToString("0.00") + " hectares por ponto.";

            double TONPT = Convert.ToDouble(nrTCH.Value) * HAPT;
            lblTonPP.Text = TONPT.ToString("0.00") + " toneladas efetivas por ponto.";
        }

        /// <summary>
        /// Escape without modifier keys cancels and closes, because the form is built with no
        /// control box.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((ModifierKeys == 0) && (keyData == Keys.Escape))
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            return base.ProcessDialogKey(keyData);
        }

        public void custo_reforma()
        {

        }

        // Metodo principal
        [CommandMethod("NALOG")]
        public void aeStartPoints()
        {
            // When the login check fails, the command ends before anything is prompted.
            if (!Teltano.LicenseSystem.CheckLogin())
            {
                return;
            }
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor acDocEd = acDoc.Editor;
            Database acCurDb = acDoc.Database;

            acDocEd.WriteMessage("\nSelecione as linhas de tráfego: ");
            // The <OR/OR> pair wraps a single entity type, so the filter admits only LWPOLYLINE
            // entities.
            TypedValue[] acTypValAr = new TypedValue[3];
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 0);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 2);

            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            PromptSelectionResult acSSPrompt;
            acSSPrompt = acDocEd.GetSelection(acSelFtr);

            if (acSSPrompt.Status == PromptStatus.OK)
            {
                acSSet0 = acSSPrompt.Value;

                acDocEd.WriteMessage("\nSelecione a linha de basculamento: ");
                TypedValue[] acTypValAr1 = new TypedValue[3];
                acTypValAr1.SetValue(new TypedValue((int)DxfCode.Operator, "<OR"), 0);
                acTypValAr1.SetValue(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), 1);
                acTypValAr1.SetValue(new TypedValue((int)DxfCode.Operator, "OR>"), 2);

                PromptSelectionOptions acSelOpt = new PromptSelectionOptions();
                // SingleOnly ends the prompt after the first pick, so acSSet1 is expected to hold
                // exactly one entity.
                acSelOpt.SingleOnly = true;
                SelectionFilter acSelFtr1 = new SelectionFilter(acTypValAr1);
                PromptSelectionResult acSSPrompt1;
                acSSPrompt1 = acDocEd.GetSelection(acSelOpt, acSelFtr1);

                if (acSSPrompt1.Status == PromptStatus.OK)
                {
                    acSSet1 = acSSPrompt1.Value;

                    using (Transaction tr = acCurDb.TransactionManager.StartTransaction())
                    {
                        List<ObjectId> selectedObjectIds = acSSet0.GetObjectIds().ToList();

                        // Reset here so that a second run does not add onto the previous total.
                        TOTLIN = 0;

                        for (int i = 0; i < selectedObjectIds.Count; i++)
                        {
                            ObjectId selectedObjectId = selectedObjectIds[i];

                            // Skips the basculamento line when it was also picked among the
                            // traffic lines, so its length is not counted.
                            if (selectedObjectId != acSSet1.GetObjectIds()[0])
                            {
                                // The cast yields null for anything that is not a Polyline, and
                                // such entities are then ignored.
                                Polyline polyline = tr.GetObject(selectedObjectId, OpenMode.ForRead) as Polyline;
                                if (polyline != null)
                                {
                                    TOTLIN = TOTLIN + polyline.Length;
                                }
                            }
                        }
                    }

                    //Defini os Totais e abre o Form.
                    TRANSBD RND = new TRANSBD();
                    // The dialog runs modally, and processing happens only from its calculate
                    // button while it is open.
                    Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(RND);

                }

            }
        }

        /// <summary>
        /// Reads both stored selections and EITOS, so it must run after NALOG has filled them and
        /// after EITOS is set from the dialog.
        /// </summary>
        public static void processa_linhas_basc()
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor acDocEd = acDoc.Editor;
            Database acCurDb = acDoc.Database;

            //Pega a polyline ou 3d mais próxima do objeto.

            using (Transaction tr = acCurDb.TransactionManager.StartTransaction())
            {
                try
                {
                    // The basculamento line is identified by id, so the same id is excluded from
                    // the traffic lines below.
                    ObjectId basculationId = acSSet1.GetObjectIds()[0];
                    Polyline basculationPolyline = tr.GetObject(basculationId, OpenMode.ForRead) as Polyline;
                    List<List<double>> pointcoordenates = new List<List<double>>();

                    if (basculationPolyline != null)
                    {
                        // Mapeia os pontos de integração com os eixos de basculamento.
                        List<ObjectId> selectedObjectIds = acSSet0.GetObjectIds().ToList();

                        for (int i = 0; i < selectedObjectIds.Count; i++)
                        {
                            ObjectId selectedObjectId = selectedObjectIds[i];

                            if (selectedObjectId != basculationId)
                            {
                                Polyline polyline = tr.GetObject(selectedObjectId, OpenMode.ForRead) as Polyline;
                                if (polyline != null)
                                {
                                    // For each traffic polyline, only its vertices are tested, and
                                    // the vertex nearest the basculamento line picks the contact
                                    // point; segments between vertices are not measured.
                                    double closestDistance = Double.MaxValue;
                                    Point3d closestPoint = new Point3d(0, 0, 0);

                                    for (int j = 0; j < polyline.NumberOfVertices; j++)
                                    {
                                        Point3d vertice = polyline.GetPoint3dAt(j);
                                        // extend false keeps the projected point on the
                                        // basculamento line itself rather than on its extension.
                                        Point3d closestVertice = basculationPolyline.GetClosestPointTo(vertice, extend: false);

                                        if (vertice.DistanceTo(closestVertice) < closestDistance)
                                        {
                                            closestPoint = closestVertice;
                                            closestDistance = vertice.DistanceTo(closestVertice);
                                        }
                                    }

                                    // Each record is [distance along the basculamento line, X, Y,
                                    // polyline length, index in selectedObjectIds]. The index is
                                    // stored as a double so that it fits the list and is truncated
                                    // back to an int when coloring. The list is then sorted by
                                    // field 0, so the groups follow the line's direction.
                                    List<double> PointData = new List<double> { basculationPolyline.GetDistAtPoint(closestPoint), closestPoint.X, closestPoint.Y, polyline.Length, i };
                                    pointcoordenates.Add(PointData);
                                }
                            }
                        }

                        //Organiza a Lista pela distancia.
                        pointcoordenates = pointcoordenates.OrderBy(list => list[0]).ToList();

                        //Faz o primeiro agrupamento pelos pontos existentes na lista.
                        List<List<List<double>>> startPT = new List<List<List<double>>> { pointcoordenates };
                        // The first pass treats all records as one group, which yields the overall
                        // weighted center and total length used as the split target.
                        List<Point3d> clusterC;
                        List<double> clusterLEN;

                        //Calcule os Centros de Massa Iniciais        
                        (_, clusterC, clusterLEN) = CentrosMassa(startPT);

                        //Eitos*
                        List<List<List<double>>> nstartPT = new List<List<List<double>>>();

                        for (int i = 0; i < clusterLEN.Count; i++)
                        {
                            // Target length per group. Example: lengths 40, 30, 50, 20, 60 (total
                            // 200) with EITOS 2 give 100.
                            double avgcarga = clusterLEN[i] / Convert.ToDouble(EITOS); //Realiza a média das Toneladas
                            double lastcarga = 0;
                            List<List<double>> tempcluster = new List<List<double>>();

                            for (int j = 0; j < pointcoordenates.Count; j++)
                            {
                                // Continuing the example: 40, then 70, then 120 ≥ 100 closes
                                // {40,30,50} with a carry of 20. Then 40, then 100 ≥ 100 closes
                                // {20,60} with a carry of 0, which yields two groups.
                                if ((lastcarga + pointcoordenates[j][3]) >= avgcarga) //Verifica se com o ponto atual ultrapassa o valor médio
                                {
                                    tempcluster.Add(pointcoordenates[j]); //Adiciona o ponto
                                    nstartPT.Add(tempcluster); //Adiciona o cluster
                                    tempcluster = new List<List<double>>(); //Zera os temporarios para iniciar um novo conjunto.
                                    // The overshoot carries into the next group's running total,
                                    // so the next group closes earlier and the drift does not
                                    // build up over the groups.
                                    lastcarga = (lastcarga + pointcoordenates[j][3]) - avgcarga;
                                }
                                else
                                {
                                    tempcluster.Add(pointcoordenates[j]); //Adiciona o ponto
                                    lastcarga += pointcoordenates[j][3];
                                }
                            }

                            // Points left below the target after the last split form one more
                            // group, so the group count can exceed EITOS by one.
                            if (tempcluster.Count > 0)
                            {
                                nstartPT.Add(tempcluster); //Adiciona o último cluster com os pontos restantes se houver.
                            }
                        }

                        //Recalcula os novos centros de massa.
                        (_, List<Point3d> clusterC2, List<double> clusterLEN2) = CentrosMassa(nstartPT);
                        // Group i takes ACI color i+1 both for its point and for its polylines,
                        // which ties them together visually.
                        for (int i = 0; i < clusterC2.Count; i++)
                        {
                            // The weighted center can lie off the line, so it is projected onto
                            // the basculamento line before the point is placed.
                            CriaPontoBasc(basculationPolyline.GetClosestPointTo(clusterC2[i], false), Color.FromColorIndex(ColorMethod.ByAci, Convert.ToByte(i + 1)));
                            foreach (List<double> item in nstartPT[i])
                            {
                                // Uses the stored index to return to the original ObjectId,
                                // because the records lost their order when they were sorted.
                                ObjectId polylineId = selectedObjectIds[Convert.ToInt32(Math.Truncate(item[4]))];
                                Polyline NewPolyline = tr.GetObject(polylineId, OpenMode.ForWrite) as Polyline;
                                if (NewPolyline != null)
                                {
                                    NewPolyline.Color = Color.FromColorIndex(ColorMethod.ByAci, Convert.ToByte(i + 1));
                                }

                            }
                        }

                    }


                    //Commit the selections
                    tr.Commit();
                }
                catch
                {
                    // Any exception aborts this transaction, so none of the color changes it made
                    // are kept.
                    tr.Abort();
                }


            }
        }

        /// <summary>
        /// Adds one colored DBPoint to model space in its own transaction and commits it.
        /// </summary>
        public static void CriaPontoBasc(Point3d PT, Color COR)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acCurDb = acDoc.Database;
            using (Transaction tr = acCurDb.TransactionManager.StartTransaction())
            {
                BlockTable bt = tr.GetObject(acCurDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord modelSpace = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                // Create the point

                using (DBPoint point = new DBPoint(new Point3d(PT.X, PT.Y, PT.Z)))
                {
                    modelSpace.AppendEntity(point);
                    // The new point must be added to the transaction before it is committed; the
                    // color is set afterwards while it is still open.
                    tr.AddNewlyCreatedDBObject(point, true);
                    point.Color = COR;
                }

                // PDMODE and PDSIZE are drawing-wide settings, so each call restyles every point
                // in the drawing, not just this one.
                acCurDb.Pdmode = 34;
                acCurDb.Pdsize = 3;

                tr.Commit();
            }
        }

        /// <summary>
        /// For each group, computes the length-weighted average of the X and Y fields and the total
        /// length, with Z always 0. Example: (0,0) with length 10 and (10,0) with length 30 give X
        /// = 300/40 = 7.5.
        /// </summary>
        public static (List<List<List<double>>>, List<Point3d>, List<double>) CentrosMassa(List<List<List<double>>> LPTLST)
        {
            List<List<List<double>>> nLPTLST = new List<List<List<double>>>();
            List<Point3d> pCMLST = new List<Point3d>();
            List<double> pCMLENLST = new List<double>();

            foreach (List<List<double>> pgroup in LPTLST)
            {
                double Xsoma = 0;
                double Ysoma = 0;
                double sLEN = 0;


                foreach (List<double> point in pgroup)
                {
                    Xsoma = Xsoma + (point[1] * point[3]);
                    Ysoma = Ysoma + (point[2] * point[3]);
                    sLEN = sLEN + point[3];
                }

                Point3d pCM = new Point3d(Xsoma / sLEN, Ysoma / sLEN, 0);

                pCMLST.Add(pCM);
                pCMLENLST.Add(sLEN);
            }

            return (nLPTLST, pCMLST, pCMLENLST);
        }

        // Caixa de Diálogo
        private void btnSair_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnCalcular_Click(object sender, EventArgs e)
        {
            // EITOS has to be set before processa_linhas_basc runs, because that method reads it.
            EITOS = Convert.ToInt32(nrPontos.Value);
            this.DialogResult = DialogResult.OK;
            processa_linhas_basc();
        }

        /// <summary>
        /// Refreshes the result labels for the new TCH only; unlike nrCarga, it does not recompute
        /// the suggested point count.
        /// </summary>
        private void nrTCH_ValueChanged(object sender, EventArgs e)
        {
            double MLPT = TOTLIN / Convert.ToDouble(nrPontos.Value);
            lblMLPT.Text = MLPT.ToString("0.00") + " metros lineares por ponto.";

            double HAPT = MLPT * 1.5 / 10000;
            lblHaPPT.Text = HAPT.ToString("0.00") + " hectares por ponto.";

            double TONPT = Convert.ToDouble(nrTCH.Value) * HAPT;
            lblTonPP.Text = TONPT.ToString("0.00") + " toneladas efetivas por ponto.";
        }

        private void nrVel_ValueChanged(object sender, EventArgs e)
        {
            // Only shows a notice that just TCH and the point count enter the calculation; the
            // speed value itself is not used.
            MessageBox.Show("Neste primeiro momento do desenvolvimento, apenas o TCH\ne o número de pontos de basculamento foram considerados" +
                "\npara os cálculos.\n\n" +
                "Aguardamos a equação final relacionando todos os parâmetros."
                , "Aguardando Definição", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                MessageBoxDefaultButton.Button1);
        }

        private void nrTman_ValueChanged(object sender, EventArgs e)
        {
            MessageBox.Show("Neste primeiro momento do desenvolvimento, apenas o TCH\ne o número de pontos de basculamento foram considerados" +
                "\npara os cálculos.\n\n" +
                "Aguardamos a equação final relacionando todos os parâmetros."
                , "Aguardando Definição", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                MessageBoxDefaultButton.Button1);
        }

        private void chkDeclividade_CheckedChanged(object sender, EventArgs e)
        {
            MessageBox.Show("Neste primeiro momento do desenvolvimento, apenas o TCH\ne o número de pontos de basculamento foram considerados" +
                "\npara os cálculos.\n\n" +
                "Aguardamos a equação final relacionando todos os parâmetros."
                , "Aguardando Definição", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                MessageBoxDefaultButton.Button1);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            MessageBox.Show("Neste primeiro momento do desenvolvimento, apenas o TCH\ne o número de pontos de basculamento foram considerados" +
                "\npara os cálculos.\n\n" +
                "Aguardamos a equação final relacionando todos os parâmetros."
                , "Aguardando Definição", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Same label arithmetic as the load handler; nrPontos has a minimum of 1, so the division
        /// always has a nonzero divisor.
        /// </summary>
        private void nrPontos_ValueChanged(object sender, EventArgs e)
        {
            double MLPT = TOTLIN / Convert.ToDouble(nrPontos.Value);
            lblMLPT.Text = MLPT.ToString("0.00") + " metros lineares por ponto.";

            double HAPT = MLPT * 1.5 / 10000;
            lblHaPPT.Text = HAPT.ToString("0.00") + " hectares por ponto.";

            double TONPT = Convert.ToDouble(nrTCH.Value) * HAPT;
            lblTonPP.Text = TONPT.ToString("0.00") + " toneladas efetivas por ponto.";
        }

        private void nrCarga_ValueChanged(object sender, EventArgs e)
        {
            // Recomputes the suggested count with the load handler's formula. Setting nrPontos
            // then raises nrPontos_ValueChanged, which refreshes the labels whenever the value
            // actually changes.
            int EITOSN = Convert.ToInt32(Math.Truncate(TOTLIN / (Convert.ToDouble(nrCarga.Value) / Convert.ToDouble(nrTCH.Value) * 10000 / 1.5))) + 1;
            nrPontos.Value = Math.Min(EITOSN, nrPontos.Maximum);
        }

        /// <summary>
        /// Disposes the designer components container, if one exists, along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their handlers. nrPontos has range 1–30 (default 3), nrTCH
        /// 1–300 (default 75), nrCarga 1–999 (default 500), and these minimums keep the divisors in
        /// the formulas above positive.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpResultados = new System.Windows.Forms.GroupBox();
            this.lblMLPT = new System.Windows.Forms.Label();
            this.lblHaPPT = new System.Windows.Forms.Label();
            this.lblTonPP = new System.Windows.Forms.Label();
            this.btnSair = new System.Windows.Forms.Button();
            this.btnCalcular = new System.Windows.Forms.Button();
            this.grpParam = new System.Windows.Forms.GroupBox();
            this.chkDeclividade = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.nrPontos = new System.Windows.Forms.NumericUpDown();
            this.lblPontos = new System.Windows.Forms.Label();
            this.nrTman = new System.Windows.Forms.NumericUpDown();
            this.nrVel = new System.Windows.Forms.NumericUpDown();
            this.lblTCH = new System.Windows.Forms.Label();
            this.nrTCH = new System.Windows.Forms.NumericUpDown();
            this.lblVel = new System.Windows.Forms.Label();
            this.lblTman = new System.Windows.Forms.Label();
            this.lblCarga = new System.Windows.Forms.Label();
            this.nrCarga = new System.Windows.Forms.NumericUpDown();
            this.panel1.SuspendLayout();
            this.grpResultados.SuspendLayout();
            this.grpParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrPontos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrTman)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrVel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrTCH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrCarga)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grpResultados);
            this.panel1.Controls.Add(this.btnSair);
            this.panel1.Controls.Add(this.btnCalcular);
            this.panel1.Controls.Add(this.grpParam);
            this.panel1.Location = new System.Drawing.Point(1, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(419, 515);
            this.panel1.TabIndex = 0;
            // 
            // grpResultados
            // 
            this.grpResultados.Controls.Add(this.lblMLPT);
            this.grpResultados.Controls.Add(this.lblHaPPT);
            this.grpResultados.Controls.Add(this.lblTonPP);
            this.grpResultados.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.grpResultados.Location = new System.Drawing.Point(21, 316);
            this.grpResultados.Name = "grpResultados";
            this.grpResultados.Size = new System.Drawing.Size(376, 123);
            this.grpResultados.TabIndex = 13;
            this.grpResultados.TabStop = false;
            this.grpResultados.Text = "Resultados Esperados";
            // 
            // lblMLPT
            // 
            this.lblMLPT.AutoSize = true;
            this.lblMLPT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblMLPT.Location = new System.Drawing.Point(21, 33);
            this.lblMLPT.Name = "lblMLPT";
            this.lblMLPT.Size = new System.Drawing.Size(271, 22);
            this.lblMLPT.TabIndex = 10;
            this.lblMLPT.Text = "XXXX metros lineares por ponto.";
            // 
            // lblHaPPT
            // 
            this.lblHaPPT.AutoSize = true;
            this.lblHaPPT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblHaPPT.Location = new System.Drawing.Point(21, 59);
            this.lblHaPPT.Name = "lblHaPPT";
            this.lblHaPPT.Size = new System.Drawing.Size(218, 22);
            this.lblHaPPT.TabIndex = 12;
            this.lblHaPPT.Text = "XXXX hectares por ponto.";
            // 
            // lblTonPP
            // 
            this.lblTonPP.AutoSize = true;
            this.lblTonPP.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblTonPP.Location = new System.Drawing.Point(21, 85);
            this.lblTonPP.Name = "lblTonPP";
            this.lblTonPP.Size = new System.Drawing.Size(294, 22);
            this.lblTonPP.TabIndex = 11;
            this.lblTonPP.Text = "XXXX toneladas efetivas por ponto.";
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(270, 454);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(127, 39);
            this.btnSair.TabIndex = 6;
            this.btnSair.Text = "Sair";
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // btnCalcular
            // 
            this.btnCalcular.Location = new System.Drawing.Point(21, 454);
            this.btnCalcular.Name = "btnCalcular";
            this.btnCalcular.Size = new System.Drawing.Size(243, 39);
            this.btnCalcular.TabIndex = 5;
            this.btnCalcular.Text = "Posicionar Pontos";
            this.btnCalcular.UseVisualStyleBackColor = true;
            this.btnCalcular.Click += new System.EventHandler(this.btnCalcular_Click);
            // 
            // grpParam
            // 
            this.grpParam.Controls.Add(this.lblCarga);
            this.grpParam.Controls.Add(this.nrCarga);
            this.grpParam.Controls.Add(this.chkDeclividade);
            this.grpParam.Controls.Add(this.checkBox1);
            this.grpParam.Controls.Add(this.nrPontos);
            this.grpParam.Controls.Add(this.lblPontos);
            this.grpParam.Controls.Add(this.nrTman);
            this.grpParam.Controls.Add(this.nrVel);
            this.grpParam.Controls.Add(this.lblTCH);
            this.grpParam.Controls.Add(this.nrTCH);
            this.grpParam.Controls.Add(this.lblVel);
            this.grpParam.Controls.Add(this.lblTman);
            this.grpParam.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.grpParam.Location = new System.Drawing.Point(21, 18);
            this.grpParam.Name = "grpParam";
            this.grpParam.Size = new System.Drawing.Size(376, 283);
            this.grpParam.TabIndex = 4;
            this.grpParam.TabStop = false;
            this.grpParam.Text = "Parâmetros Gerais";
            // 
            // chkDeclividade
            // 
            this.chkDeclividade.AutoSize = true;
            this.chkDeclividade.ForeColor = System.Drawing.Color.Gray;
            this.chkDeclividade.Location = new System.Drawing.Point(25, 209);
            this.chkDeclividade.Name = "chkDeclividade";
            this.chkDeclividade.Size = new System.Drawing.Size(313, 26);
            this.chkDeclividade.TabIndex = 8;
            this.chkDeclividade.Text = "Ponderar a Declividade do Terreno";
            this.chkDeclividade.UseVisualStyleBackColor = true;
            this.chkDeclividade.CheckedChanged += new System.EventHandler(this.chkDeclividade_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.ForeColor = System.Drawing.Color.Gray;
            this.checkBox1.Location = new System.Drawing.Point(25, 241);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(318, 26);
            this.checkBox1.TabIndex = 9;
            this.checkBox1.Text = "Ponderar a Complexidade da Curva";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // nrPontos
            // 
            this.nrPontos.Location = new System.Drawing.Point(264, 172);
            this.nrPontos.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nrPontos.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nrPontos.Name = "nrPontos";
            this.nrPontos.Size = new System.Drawing.Size(87, 28);
            this.nrPontos.TabIndex = 7;
            this.nrPontos.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nrPontos.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nrPontos.ValueChanged += new System.EventHandler(this.nrPontos_ValueChanged);
            // 
            // lblPontos
            // 
            this.lblPontos.AutoSize = true;
            this.lblPontos.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblPontos.Location = new System.Drawing.Point(21, 174);
            this.lblPontos.Name = "lblPontos";
            this.lblPontos.Size = new System.Drawing.Size(209, 22);
            this.lblPontos.TabIndex = 6;
            this.lblPontos.Text = "Pontos de Basculamento";
            // 
            // nrTman
            // 
            this.nrTman.DecimalPlaces = 1;
            this.nrTman.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nrTman.Location = new System.Drawing.Point(264, 104);
            this.nrTman.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.nrTman.Name = "nrTman";
            this.nrTman.Size = new System.Drawing.Size(87, 28);
            this.nrTman.TabIndex = 5;
            this.nrTman.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nrTman.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.nrTman.ValueChanged += new System.EventHandler(this.nrTman_ValueChanged);
            // 
            // nrVel
            // 
            this.nrVel.DecimalPlaces = 1;
            this.nrVel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nrVel.Location = new System.Drawing.Point(264, 70);
            this.nrVel.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nrVel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nrVel.Name = "nrVel";
            this.nrVel.Size = new System.Drawing.Size(87, 28);
            this.nrVel.TabIndex = 4;
            this.nrVel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nrVel.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nrVel.ValueChanged += new System.EventHandler(this.nrVel_ValueChanged);
            // 
            // lblTCH
            // 
            this.lblTCH.AutoSize = true;
            this.lblTCH.ForeColor = System.Drawing.Color.Black;
            this.lblTCH.Location = new System.Drawing.Point(21, 38);
            this.lblTCH.Name = "lblTCH";
            this.lblTCH.Size = new System.Drawing.Size(183, 22);
            this.lblTCH.TabIndex = 0;
            this.lblTCH.Text = "TCH da Área (ton/ha)";
            // 
            // nrTCH
            // 
            this.nrTCH.DecimalPlaces = 1;
            this.nrTCH.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nrTCH.Location = new System.Drawing.Point(264, 36);
            this.nrTCH.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nrTCH.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nrTCH.Name = "nrTCH";
            this.nrTCH.Size = new System.Drawing.Size(87, 28);
            this.nrTCH.TabIndex = 3;
            this.nrTCH.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nrTCH.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this.nrTCH.ValueChanged += new System.EventHandler(this.nrTCH_ValueChanged);
            // 
            // lblVel
            // 
            this.lblVel.AutoSize = true;
            this.lblVel.ForeColor = System.Drawing.Color.Gray;
            this.lblVel.Location = new System.Drawing.Point(21, 72);
            this.lblVel.Name = "lblVel";
            this.lblVel.Size = new System.Drawing.Size(197, 22);
            this.lblVel.TabIndex = 1;
            this.lblVel.Text = "Velocidade Ideal (km/h)";
            // 
            // lblTman
            // 
            this.lblTman.AutoSize = true;
            this.lblTman.ForeColor = System.Drawing.Color.Gray;
            this.lblTman.Location = new System.Drawing.Point(21, 106);
            this.lblTman.Name = "lblTman";
            this.lblTman.Size = new System.Drawing.Size(192, 22);
            this.lblTman.TabIndex = 2;
            this.lblTman.Text = "Tempo de Manobra (s)";
            // 
            // lblCarga
            // 
            this.lblCarga.AutoSize = true;
            this.lblCarga.ForeColor = System.Drawing.Color.Black;
            this.lblCarga.Location = new System.Drawing.Point(21, 140);
            this.lblCarga.Name = "lblCarga";
            this.lblCarga.Size = new System.Drawing.Size(232, 22);
            this.lblCarga.TabIndex = 10;
            this.lblCarga.Text = "Meta de Carga / Ponto (ton)";
            // 
            // nrCarga
            // 
            this.nrCarga.DecimalPlaces = 1;
            this.nrCarga.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nrCarga.Location = new System.Drawing.Point(264, 138);
            this.nrCarga.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nrCarga.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nrCarga.Name = "nrCarga";
            this.nrCarga.Size = new System.Drawing.Size(87, 28);
            this.nrCarga.TabIndex = 11;
            this.nrCarga.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nrCarga.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.nrCarga.ValueChanged += new System.EventHandler(this.nrCarga_ValueChanged);
            // 
            // TRANSBD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(422, 522);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "TRANSBD";
            this.Text = "Pontos de Basculamento";
            this.Load += new System.EventHandler(this.TRANSBD_Load);
            this.panel1.ResumeLayout(false);
            this.grpResultados.ResumeLayout(false);
            this.grpResultados.PerformLayout();
            this.grpParam.ResumeLayout(false);
            this.grpParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrPontos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrTman)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrVel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrTCH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nrCarga)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
