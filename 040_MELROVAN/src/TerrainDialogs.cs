// The terrain dialogs: SAVERESTORE (k349340), SAMPLING (gamo), BGDVAR (variable whiskers), written from
// their openers and the PARALELISMO methods they drive (save_/restore_ elevations, slopes, slope arrows; atu_grade and
// apagaSup; Offset_Variavel; BigodeVariavel, BigodeVariavelPT).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;

namespace MELROVAN
{
    /// <summary>Saves the first surface's analysis ranges (elevations, slopes or slope arrows) to a file, or restores them
    /// from one.</summary>
    public partial class SAVERESTORE
    {
        public RadioButton rbElevacoes, rbDeclividades, rbSetas;
        public TextBox txtArquivo;
        public Button btnProcurar, btnSalvar, btnRestaurar, btnSair;

        public SAVERESTORE()
        {
            Text = "Salvar / restaurar mapas temáticos";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 170);
            var grupo = new GroupBox { Text = "Análise", Location = new Point(10, 8), Size = new Size(400, 50) };
            rbElevacoes = new RadioButton { Text = "Elevações", Location = new Point(10, 20), AutoSize = true, Checked = true };
            rbDeclividades = new RadioButton { Text = "Declividades", Location = new Point(140, 20), AutoSize = true };
            rbSetas = new RadioButton { Text = "Setas de declividade", Location = new Point(270, 20), AutoSize = true };
            grupo.Controls.AddRange(new Control[] { rbElevacoes, rbDeclividades, rbSetas });
            txtArquivo = new TextBox { Location = new Point(10, 70), Size = new Size(360, 22) };
            btnProcurar = new Button { Text = "...", Location = new Point(376, 69), Size = new Size(34, 24) };
            btnSalvar = new Button { Text = "Salvar", Location = new Point(10, 120), Size = new Size(120, 30) };
            btnRestaurar = new Button { Text = "Restaurar", Location = new Point(150, 120), Size = new Size(120, 30) };
            btnSair = new Button { Text = "Sair", Location = new Point(290, 120), Size = new Size(120, 30), DialogResult = DialogResult.Cancel };
            btnProcurar.Click += btnProcurar_Click;
            btnSalvar.Click += btnSalvar_Click;
            btnRestaurar.Click += btnRestaurar_Click;
            Controls.AddRange(new Control[] { grupo, txtArquivo, btnProcurar, btnSalvar, btnRestaurar, btnSair });
            // Sair closes the dialog through its DialogResult, and Esc does the same through
            // CancelButton; Salvar and Restaurar leave it open.
            CancelButton = btnSair;
        }

        private void btnProcurar_Click(object sender, EventArgs e)
        {
            // Restaurar uses this same picker, so picking an existing file must not raise an
            // overwrite prompt.
            using (var dlg = new SaveFileDialog { Filter = "Mapas temáticos (*.txt)|*.txt|Todos (*.*)|*.*", OverwritePrompt = false })
                if (dlg.ShowDialog(this) == DialogResult.OK) txtArquivo.Text = dlg.FileName;
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // With no path the picker opens first; if it is cancelled the path stays empty and
            // nothing is written.
            if (txtArquivo.Text == "") { btnProcurar_Click(sender, e); if (txtArquivo.Text == "") return; }
            // Elevations and slopes are picked by their radio buttons; any other state falls to
            // slope arrows.
            if (rbElevacoes.Checked) PARALELISMO.save_elevations(txtArquivo.Text);
            else if (rbDeclividades.Checked) PARALELISMO.save_slopes(txtArquivo.Text);
            else PARALELISMO.save_slope_arrows(txtArquivo.Text);
        }

        private void btnRestaurar_Click(object sender, EventArgs e)
        {
            // As in Salvar: no path opens the picker, and cancelling it restores nothing.
            if (txtArquivo.Text == "") { btnProcurar_Click(sender, e); if (txtArquivo.Text == "") return; }
            if (rbElevacoes.Checked) PARALELISMO.restore_elevations(txtArquivo.Text);
            else if (rbDeclividades.Checked) PARALELISMO.restore_slopes(txtArquivo.Text);
            else PARALELISMO.restore_slope_arrows(txtArquivo.Text);
        }
    }

    /// <summary>The sampling grid of the surface gamo picked (PARALELISMO.SFCORI) over the extent gamo found: the
    /// "SAMPLING" surface rebuilt at the chosen spacing and contour interval, or erased.</summary>
    public partial class SAMPLING
    {
        public NumericUpDown nrAmostragem, nrCurvas;
        public CheckBox chkPontos;
        public Label lblExtensao;
        public Button btnGerar, btnApagar, btnSair;

        public SAMPLING()
        {
            Text = "Grade amostral";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 190);
            lblExtensao = new Label { Location = new Point(10, 8), Size = new Size(280, 34) };
            // MINX..MAXY are read once, when the dialog is built, so later changes to the extent
            // don't reach this label.
            lblExtensao.Text = string.Format(CultureInfo.CurrentCulture, "X: {0:0.00} a {1:0.00}\nY: {2:0.00} a {3:0.00}", MINX, MAXX, MINY, MAXY);
            var l1 = new Label { Text = "Espaçamento da grade:", Location = new Point(10, 50), AutoSize = true };
            // A minimum of 0.01 keeps the grid spacing and the contour interval above zero.
            nrAmostragem = new NumericUpDown { Location = new Point(180, 48), Size = new Size(110, 22), DecimalPlaces = 2, Minimum = 0.01m, Maximum = 100000m, Value = 10m };
            var l2 = new Label { Text = "Intervalo das curvas:", Location = new Point(10, 80), AutoSize = true };
            nrCurvas = new NumericUpDown { Location = new Point(180, 78), Size = new Size(110, 22), DecimalPlaces = 2, Minimum = 0.01m, Maximum = 10000m, Value = 1m };
            chkPontos = new CheckBox { Text = "Mostrar pontos", Location = new Point(10, 110), AutoSize = true };
            btnGerar = new Button { Text = "Gerar", Location = new Point(10, 145), Size = new Size(85, 30) };
            btnApagar = new Button { Text = "Apagar", Location = new Point(107, 145), Size = new Size(85, 30) };
            btnSair = new Button { Text = "Sair", Location = new Point(205, 145), Size = new Size(85, 30) };
            btnGerar.Click += btnGerar_Click;
            btnApagar.Click += btnApagar_Click;
            btnSair.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { lblExtensao, l1, nrAmostragem, l2, nrCurvas, chkPontos, btnGerar, btnApagar, btnSair });
        }

        private void btnGerar_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The surface rebuilt is always SFCORI; the decimal box values go as double.
            PARALELISMO.atu_grade(PARALELISMO.SFCORI, (double)nrAmostragem.Value, (double)nrCurvas.Value, chkPontos.Checked);
            Cursor.Current = Cursors.Default;
        }

        private void btnApagar_Click(object sender, EventArgs e)
        {
            // The drawing is changed from a form event, so the active document is locked, and the
            // using releases the lock after apagaSup.
            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
                PARALELISMO.apagaSup(ObjectId.Null, true);
        }
    }

    /// <summary>Variable whiskers: the step DV (an elevation change, or a distance along the line in linear mode) and three
    /// segments (length M, slope S in percent) that BigodeVariavel draws along the picked polylines, or BigodeVariavelPT at
    /// each picked point; kept as splines or turned into polylines.</summary>
    public partial class BGDVAR
    {
        public NumericUpDown nrDV, nrM1, nrS1, nrM2, nrS2, nrM3, nrS3;
        public RadioButton rbDesnivel, rbLinear;
        public CheckBox chkSpline;
        public Button btnLinhas, btnPontos, btnSair;

        public BGDVAR()
        {
            Text = "Bigode variável";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 270);
            rbDesnivel = new RadioButton { Text = "A cada desnível", Location = new Point(10, 10), AutoSize = true, Checked = true };
            rbLinear = new RadioButton { Text = "A cada distância", Location = new Point(150, 10), AutoSize = true };
            var l0 = new Label { Text = "Desnível / distância:", Location = new Point(10, 42), AutoSize = true };
            nrDV = Numero(new Point(180, 40), 1m);
            var controles = new List<Control> { rbDesnivel, rbLinear, l0, nrDV };
            // The pairs sit side by side: even index is a stretch length M, odd index its slope S.
            // Row i is at y = 75 + 30·i, giving 75, 105 and 135.
            var nrs = new NumericUpDown[6];
            for (int i = 0; i < 3; i++)
            {
                int y = 75 + i * 30;
                controles.Add(new Label { Text = "Trecho " + (i + 1) + " (m / %):", Location = new Point(10, y + 2), AutoSize = true });
                controles.Add(nrs[2 * i] = Numero(new Point(130, y), 10m));
                // Defaults are 10 m for each length and i + 1 for the slopes, so 1, 2 and 3 %.
                controles.Add(nrs[2 * i + 1] = Numero(new Point(215, y), i + 1));
            }
            // Unpacking follows the even/odd order: nrs[0..5] become M1, S1, M2, S2, M3, S3.
            nrM1 = nrs[0]; nrS1 = nrs[1]; nrM2 = nrs[2]; nrS2 = nrs[3]; nrM3 = nrs[4]; nrS3 = nrs[5];
            chkSpline = new CheckBox { Text = "Manter como spline", Location = new Point(10, 175), AutoSize = true, Checked = true };
            btnLinhas = new Button { Text = "Polilinhas", Location = new Point(10, 220), Size = new Size(85, 30) };
            btnPontos = new Button { Text = "Pontos", Location = new Point(107, 220), Size = new Size(85, 30) };
            btnSair = new Button { Text = "Sair", Location = new Point(205, 220), Size = new Size(85, 30), DialogResult = DialogResult.Cancel };
            // Guarda runs first on each click, so the drawing uses the values shown at that
            // moment. Pontos passes no linear flag; rbLinear only reaches BigodeVariavel.
            btnLinhas.Click += (s, e) => { Guarda(); PARALELISMO.BigodeVariavel(chkSpline.Checked, rbLinear.Checked); };
            btnPontos.Click += (s, e) => { Guarda(); PARALELISMO.BigodeVariavelPT(chkSpline.Checked); };
            controles.AddRange(new Control[] { chkSpline, btnLinhas, btnPontos, btnSair });
            Controls.AddRange(controles.ToArray());
            CancelButton = btnSair;
        }

        /// <summary>
        /// Minimum and Maximum are set before Value in the initializer; a Value outside the range
        /// at that point would throw. A minimum of 0.01 rules out zero or negative steps, lengths
        /// and slopes.
        /// </summary>
        static NumericUpDown Numero(Point onde, decimal valor) =>
            new NumericUpDown { Location = onde, Size = new Size(75, 22), DecimalPlaces = 2, Minimum = 0.01m, Maximum = 100000m, Value = valor };

        /// <summary>
        /// Copies every box as double into DV and M1..S3; only the two draw buttons call it, so
        /// editing a box alone changes none of them.
        /// </summary>
        private void Guarda()
        {
            DV = (double)nrDV.Value;
            M1 = (double)nrM1.Value; S1 = (double)nrS1.Value;
            M2 = (double)nrM2.Value; S2 = (double)nrS2.Value;
            M3 = (double)nrM3.Value; S3 = (double)nrS3.Value;
        }
    }
}
