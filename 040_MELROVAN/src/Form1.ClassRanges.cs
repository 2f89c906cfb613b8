/*
 * Builds the class ranges of a colour legend and offers small AutoCAD drawing helpers. Each
 * Calcula_ method fills the lv list view with from/to/colour rows, rebuilds Globais.VALORESFX
 * (lower and upper bound per range) and Globais.CORESFX (RGB per range), writes the break list
 * into txtFaixas and stores its method number in Globais.METODO. The check-box handlers change the
 * palette or the palette stride Globais.FATAJU, then rerun whichever method METODO names. The
 * static helpers add a two-vertex polyline or a point to model space of the active drawing, and
 * measure the angle at a vertex.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;


namespace MELROVAN
{
    public partial class Form1 : Form
    {


        /// <summary>
        /// When chkAjustar is checked, FATAJU becomes the palette stride that spreads the breaks
        /// across the whole palette: 256 colours and 5 breaks give trunc(51.2) = 51, so rows use
        /// colours 0, 51, 102, 153, 204. When unchecked, FATAJU keeps whatever value it already
        /// had. A break count of 0 makes the division infinite and Convert.ToInt16 throws
        /// OverflowException.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (chkAjustar.Checked == true)
                Globais.FATAJU = Convert.ToInt16(System.Math.Truncate((double)Globais.EstaPaleta.Count() / Convert.ToInt16(numQuebras.Value)));

            // Equal intervals run first. Afterwards the method and parameter controls are enabled,
            // while chkInverter, chkAjustar, lv and btnGMT are disabled.
            Calcula_faixas_iguais();
            passoLei.Enabled = true;
            btnCarregar.Enabled = true;
            lcampos.Enabled = true;
            OUT_MIN.Enabled = true;
            OUT_MAX.Enabled = true;
            txtArestaMax.Enabled = true;
            dataDE.Enabled = true;
            dataATE.Enabled = true;
            btnFiltraDatas.Enabled = true;
            btnIC.Enabled = true;
            btnQN.Enabled = true;
            btnFC.Enabled = true;
            btnDV.Enabled = true;
            vAlvo.Enabled = true;
            tolMais.Enabled = true;
            tolMenos.Enabled = true;
            numQuebras.Enabled = true;
            txtFaixas.Enabled = true;
            paletas.Enabled = true;
            chkInverter.Enabled = false;
            chkAjustar.Enabled = false;
            lv.Enabled = false;
            btnGMT.Enabled = false;


        }

        private void chkInverter_CheckedChanged(object sender, EventArgs e)
        {
            // The palette order is flipped and the current method is rerun at once, so the legend
            // colours follow without pressing a method button again.
            Globais.EstaPaleta.Reverse();

            // Only 0 (equal intervals) and 3 (deviations) are assigned in these methods; any value
            // outside 0–3 falls through to the custom ranges.
            switch (Globais.METODO)
            {
                case 0:
                    Calcula_faixas_iguais();
                    break;
                case 1:
                    Calcula_quebras_naturais();
                    break;
                case 2:
                    Calcula_faixas_discretas();
                    break;
                case 3:
                    Calcula_por_desvios();
                    break;
                default:
                    Calcula_customizadas();
                    break;
            }
        }

        private void chkAjustar_CheckedChanged(object sender, EventArgs e)
        {
            // Resetting to 1 first means that unchecking the box makes every method take
            // consecutive palette entries from index 0.
            Globais.FATAJU = 1;
            switch (Globais.METODO)
            {
                case 0:
                    if (chkAjustar.Checked == true)
                        Globais.FATAJU = Convert.ToInt16(System.Math.Truncate((double)Globais.EstaPaleta.Count() / Convert.ToInt16(numQuebras.Value)));
                    Calcula_faixas_iguais();
                    break;
                case 1:
                    if (chkAjustar.Checked == true)
                        Globais.FATAJU = Convert.ToInt16(System.Math.Truncate((double)Globais.EstaPaleta.Count() / Convert.ToInt16(numQuebras.Value)));
                    Calcula_quebras_naturais();
                    break;
                case 2:
                    if (chkAjustar.Checked == true)
                        Globais.FATAJU = Convert.ToInt16(System.Math.Truncate((double)Globais.EstaPaleta.Count() / Convert.ToInt16(numQuebras.Value)));
                    Calcula_faixas_discretas();
                    break;
                case 3:
                    // For deviations the divisor is the current row count of lv, which
                    // Calcula_por_desvios always sets to three, e.g. 256 colours give a stride of
                    // 85.
                    if (chkAjustar.Checked == true)
                        Globais.FATAJU = Convert.ToInt16(System.Math.Truncate((double)Globais.EstaPaleta.Count() / Convert.ToInt16(lv.Items.Count)));
                    Calcula_por_desvios();
                    break;
                default:
                    if (chkAjustar.Checked == true)
                    {
                        // Commas are turned into dots before parsing, and the list is split on
                        // semicolons, the same separator the methods write into txtFaixas.
                        String quebras = txtFaixas.Text; quebras = quebras.Replace(",", ".");
                        Double temp = 0;
                        // Pieces that fail TryParse are dropped. Select reads the temp that Where
                        // just set for the same piece, which works because LINQ passes each piece
                        // through Where and then Select before taking the next one. "0;10;abc;20"
                        // gives [0, 10, 20].
                        Double[] hx = quebras.Split(';').Where(item => double.TryParse(item, out temp)).Select(i => temp).ToArray();
                        Array.Sort(hx);
                        // The divisor is the number of break values, not the number of ranges:
                        // three breaks over 256 colours give a stride of 85. An empty or
                        // unparsable txtFaixas gives a count of 0, and Convert.ToInt16 then
                        // overflows.
                        Globais.FATAJU = Convert.ToInt16(System.Math.Truncate((double)Globais.EstaPaleta.Count() / (Convert.ToInt16(hx.Count()))));

                    }
                    Calcula_customizadas();
                    break;

            }
        }

        private void groupBox4_Enter(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Draws a straight segment from P1 to P2 with the given colour into model space of the
        /// active drawing, inside its own transaction.
        /// </summary>
        public static void CriaPolyline(Autodesk.AutoCAD.Geometry.Point2d P1, Autodesk.AutoCAD.Geometry.Point2d P2, Autodesk.AutoCAD.Colors.Color COR)
        {
            Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

            // Any exception is swallowed here, so on failure the transaction is disposed
            // uncommitted, nothing is drawn and the caller gets no signal.
            try
            {

                using (Transaction trans1 = db.TransactionManager.StartTransaction())
                {
                    BlockTable bt = trans1.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr = trans1.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                    using (Polyline objpoly = new Polyline())
                    {

                        // Arguments are index, point, bulge 0 (straight segment), start width 1
                        // and end width 1.
                        objpoly.AddVertexAt(0, P1, 0, 1, 1);
                        objpoly.AddVertexAt(1, P2, 0, 1, 1);
                        objpoly.Color = COR;
                        btr.AppendEntity(objpoly);
                        trans1.AddNewlyCreatedDBObject(objpoly, true);

                    }

                    trans1.Commit();
                }
            }
            catch { }
        }

        /// <summary>
        /// Unlike CriaPolyline, exceptions are not caught here and reach the caller.
        /// </summary>
        public static void CriaPonto(Autodesk.AutoCAD.Geometry.Point2d P1, Autodesk.AutoCAD.Colors.Color COR)
        {

            Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;

            using (Transaction trans1 = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = trans1.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord btr = trans1.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                using (DBPoint acPoint = new DBPoint(new Point3d(P1.X, P1.Y, 0)))
                {
                    acPoint.Color = COR;
                    btr.AppendEntity(acPoint);
                    trans1.AddNewlyCreatedDBObject(acPoint, true);
                }

                // Pdmode and Pdsize are database-wide settings, so every call restyles every point
                // in the drawing, not only the one just added.
                db.Pdmode = 99;
                db.Pdsize = 1;

                trans1.Commit();
            }
        }

        /// <summary>
        /// Returns the angle at vertex P1 between the rays to P2 and P3, in degrees within [0,
        /// 180]. The raw atan2 difference can be anywhere in (-360, 360) degrees, so the smaller of
        /// |d| and 360-|d| is kept. Rays at 170° and -170° give d = -340, hence 20.
        /// </summary>
        public static double AnguloInterno(Point2d P2, Point2d P1, Point2d P3)
        {
            double ang = Math.Atan2(P3.Y - P1.Y, P3.X - P1.X) - Math.Atan2(P2.Y - P1.Y, P2.X - P1.X);
            if (Math.Abs(ang / Math.PI * 180) < 360 - Math.Abs(ang / Math.PI * 180))
            {
                ang = Math.Abs(ang / Math.PI * 180);
            }
            else
            {
                ang = 360 - Math.Abs(ang / Math.PI * 180);
            }
            return ang;

        }

        /// <summary>
        /// Splits OUT_MIN..OUT_MAX into numQuebras ranges of equal width. Min 0, max 100 and 4
        /// breaks give width 25, rows 0–25, 25–50, 50–75 and 75–100, and txtFaixas "0.00 ; 25.00 ;
        /// 50.00 ; 75.00 ; 100.00".
        /// </summary>
        public void Calcula_faixas_iguais()
        {

            btnIC.BackColor = System.Drawing.Color.GreenYellow;

            btnQN.BackColor = System.Drawing.SystemColors.Control;
            btnFC.BackColor = System.Drawing.SystemColors.Control;
            btnDV.BackColor = System.Drawing.SystemColors.Control;
            btnDis.BackColor = System.Drawing.SystemColors.Control;
            // Update forces a repaint because the calculation runs on the UI thread and the
            // message would otherwise not show until it ends.
            txtMessage.Text = AGK_Translation_Loader.I18n.TXT("@f1_string12");
            txtMessage.Update();

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            Globais.METODO = 0;
            Globais.CORESFX = new List<List<Int32>>();
            Globais.VALORESFX = new List<List<Double>>();

            lv.Items.Clear();
            ColumnHeader header = new ColumnHeader();
            header.Text = AGK_Translation_Loader.I18n.TXT("@f1_string1");
            header.TextAlign = HorizontalAlignment.Center;
            header.Width = 90;
            lv.Items.Clear();
            lv.View = View.Details;
            // Columns are rebuilt each time: from, to, an empty third column and the colour swatch
            // in the fourth.
            lv.Columns.Clear();
            lv.Columns.Add(header);
            lv.Columns.Add(AGK_Translation_Loader.I18n.TXT("@f1_string2"), 90);
            lv.Columns.Add(AGK_Translation_Loader.I18n.TXT("@"), 50);
            lv.Columns.Add(AGK_Translation_Loader.I18n.TXT("@f1_string3"), 50);

            List<Double> valores = new List<Double>();
            Double h = Convert.ToDouble(OUT_MIN.Text);
            String hTxt = Convert.ToDouble(OUT_MIN.Text).ToString("0.00");
            String h1 = Convert.ToDouble(OUT_MIN.Text).ToString("0.00");
            Double somaQ = (Convert.ToDouble(OUT_MAX.Text) - Convert.ToDouble(OUT_MIN.Text)) / Convert.ToInt16(numQuebras.Value);
            for (int i = 0; i < Convert.ToInt16(numQuebras.Value); i++)
            {
                ListViewItem item = new ListViewItem(new[] { hTxt, (h + somaQ).ToString("0.00"), "", "" });
                // Row i takes palette entry i*FATAJU, so (numQuebras-1)*FATAJU must be a valid
                // palette index. With a stride of 1, more breaks than colours run past the end of
                // the palette.
                item.SubItems[3].BackColor = System.Drawing.Color.FromArgb(255, Globais.EstaPaleta[i * Globais.FATAJU][0], Globais.EstaPaleta[i * Globais.FATAJU][1], Globais.EstaPaleta[i * Globais.FATAJU][2]);
                Globais.VALORESFX.Add(new List<Double>() { h, h + somaQ }); Globais.CORESFX.Add(new List<Int32>() { Globais.EstaPaleta[i * Globais.FATAJU][0], Globais.EstaPaleta[i * Globais.FATAJU][1], Globais.EstaPaleta[i * Globais.FATAJU][2] });
                item.UseItemStyleForSubItems = false;
                // The bound is accumulated by repeated addition, so the last upper value stored in
                // VALORESFX can differ from OUT_MAX by rounding, even though the two-decimal text
                // shows the same value.
                hTxt = (h + somaQ).ToString("0.00"); h = h + somaQ;
                h1 = h1 + " ; " + hTxt;
                lv.Items.Add(item);
            }

            txtFaixas.Text = h1;
            txtMessage.Text = "";
            txtMessage.Update();
            System.Windows.Forms.Cursor.Current = Cursors.Default;

        }


        /// <summary>
        /// Builds three fixed ranges around the target vAlvo, widened downward by tolMenos percent
        /// and upward by tolMais percent: below (red), within (green) and above (blue). The palette
        /// and FATAJU are not used here.
        /// </summary>
        public void Calcula_por_desvios()
        {

            btnIC.BackColor = System.Drawing.SystemColors.Control;

            btnQN.BackColor = System.Drawing.SystemColors.Control;
            btnFC.BackColor = System.Drawing.SystemColors.Control;
            btnDis.BackColor = System.Drawing.SystemColors.Control;
            btnDV.BackColor = System.Drawing.Color.GreenYellow;
            txtMessage.Text = AGK_Translation_Loader.I18n.TXT("@f1_string13");
            txtMessage.Update();
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            Globais.METODO = 3;

            Globais.CORESFX = new List<List<Int32>>();
            Globais.VALORESFX = new List<List<Double>>();

            // Target 50 with tolMenos 10 and tolMais 20 gives MENOS 45 and MAIS 60. With a
            // negative target the percentage terms change sign, so MENOS ends up above MAIS.
            Double MENOS = Convert.ToDouble(vAlvo.Text) - (Convert.ToDouble(tolMenos.Text) / 100) * Convert.ToDouble(vAlvo.Text);
            Double MAIS = Convert.ToDouble(vAlvo.Text) + (Convert.ToDouble(tolMais.Text) / 100) * Convert.ToDouble(vAlvo.Text);

            lv.Items.Clear();
            ColumnHeader header = new ColumnHeader();
            header.Text = AGK_Translation_Loader.I18n.TXT("@f1_string1");
            header.TextAlign = HorizontalAlignment.Center;
            header.Width = 90;
            lv.Items.Clear();
            lv.View = View.Details;
            lv.Columns.Clear();
            lv.Columns.Add(header);
            lv.Columns.Add(AGK_Translation_Loader.I18n.TXT("@f1_string2"), 90);
            lv.Columns.Add(AGK_Translation_Loader.I18n.TXT("@"), 50);
            lv.Columns.Add(AGK_Translation_Loader.I18n.TXT("@f1_string3"), 50);

            List<Double> valores = new List<Double>();
            // The outer bounds go into the text exactly as typed in OUT_MIN and OUT_MAX, while the
            // inner bounds are formatted to two decimals.
            String hTxt = OUT_MIN.Text + " ; " + MENOS.ToString("0.00") + " ; " + MAIS.ToString("0.00") + " ; " + OUT_MAX.Text;

            ListViewItem item = new ListViewItem(new[] { OUT_MIN.Text, MENOS.ToString("0.00"), "", "" });
            item.SubItems[3].BackColor = System.Drawing.Color.FromArgb(255, 255, 0, 0);
            // VALORESFX parses the typed outer bounds again, so its rows line up one-to-one with
            // the three list rows and the three CORESFX colours.
            Globais.VALORESFX.Add(new List<Double>() { Convert.ToDouble(OUT_MIN.Text), MENOS }); Globais.CORESFX.Add(new List<Int32>() { 255, 0, 0 });
            item.UseItemStyleForSubItems = false;
            lv.Items.Add(item);

            item = new ListViewItem(new[] { MENOS.ToString("0.00"), MAIS.ToString("0.00"), "", "" });
            item.SubItems[3].BackColor = System.Drawing.Color.FromArgb(255, 0, 255, 0);
            Globais.VALORESFX.Add(new List<Double>() { MENOS, MAIS }); Globais.CORESFX.Add(new List<Int32>() { 0, 255, 0 });
            item.UseItemStyleForSubItems = false;
            lv.Items.Add(item);

            item = new ListViewItem(new[] { MAIS.ToString("0.00"), OUT_MAX.Text, "", "" });
            item.SubItems[3].BackColor = System.Drawing.Color.FromArgb(255, 0, 0, 255);
            Globais.VALORESFX.Add(new List<Double>() { MAIS, Convert.ToDouble(OUT_MAX.Text) }); Globais.CORESFX.Add(new List<Int32>() { 0, 0, 255 });
            item.UseItemStyleForSubItems = false;
            lv.Items.Add(item);

            txtFaixas.Text = hTxt;
            txtMessage.Text = "";
            txtMessage.Update();
            System.Windows.Forms.Cursor.Current = Cursors.Default;

        }
    }
}
