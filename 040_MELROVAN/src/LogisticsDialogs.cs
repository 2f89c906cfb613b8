// The harvest-logistics dialogs that PARALELISMO opens and no file holds.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MELROVAN
{
    /// <summary>Re-supply times (TREA, PARALELISMO.StateAndResupply.cs): the tanker's speed (km/h), the turnaround time of each trip (h)
    /// and the start time; OK closes the window and times the selected REABAST blocks (reatime_do).</summary>
    public partial class TEMPOREA : Form
    {
        public NumericUpDown nrVel, nrTRB;
        public DateTimePicker dtInicio;
        public Button btnOK, btnCancelar;

        public TEMPOREA()
        {
            Text = "TEMPOREA";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 150);
            // Minimum 0.1 keeps the speed passed to reatime_do above zero. The default is 30 km/h.
            nrVel = new NumericUpDown { Name = "nrVel", Location = new Point(150, 12), Width = 95, DecimalPlaces = 1, Minimum = 0.1m, Maximum = 200, Value = 30 };
            // Turnaround time runs from 0 to 24 h in quarter-hour steps. Zero is allowed.
            nrTRB = new NumericUpDown { Name = "nrTRB", Location = new Point(150, 42), Width = 95, DecimalPlaces = 2, Increment = 0.25m, Minimum = 0, Maximum = 24, Value = 0.5m };
            // Only HH:mm is shown, but Value also carries the date and seconds from when the
            // picker was built. reatime_do gets that full value as well as the split hour and
            // minute.
            dtInicio = new DateTimePicker { Name = "dtInicio", Location = new Point(150, 72), Width = 95, Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(90, 112), DialogResult = DialogResult.OK };
            btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Location = new Point(170, 112), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Velocidade (km/h):", Location = new Point(12, 14), AutoSize = true }, nrVel,
                new Label { Text = "Tempo de retorno (h):", Location = new Point(12, 44), AutoSize = true }, nrTRB,
                new Label { Text = "Início:", Location = new Point(12, 74), AutoSize = true }, dtInicio,
                btnOK, btnCancelar,
            });
            AcceptButton = btnOK;
            CancelButton = btnCancelar;
        }

        /// <summary>
        /// This runs after the window has closed, on any close that leaves DialogResult at OK (the
        /// OK button or Enter through AcceptButton). Esc, Cancel or the close box leave it Cancel,
        /// and nothing is timed.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (DialogResult == DialogResult.OK)
            {
                DateTime inicio = dtInicio.Value;
                PARALELISMO.reatime_do(Convert.ToDouble(nrVel.Value), Convert.ToDouble(nrTRB.Value), inicio.Hour, inicio.Minute, inicio);
            }
        }
    }

    /// <summary>Lanes between paired rows (VANTM, PARALELISMO.CentreLines.cs): the widest and narrowest gap between two rows that
    /// makes a pair, the lane on one side only, and whether the row's AGK data goes to its lane. OK keeps them and sets RET.</summary>
    public partial class VANTM : Form
    {
        /// <summary>
        /// These are static so they survive between openings; the constructor reads them back as
        /// the dialog's defaults.
        /// </summary>
        public static double ALMAX, ALMIN;
        public static bool COPYKLA, RET, SINGLESIDE;

        public NumericUpDown nrALMAX, nrALMIN;
        public CheckBox chkSingleSide, chkCopyKla;
        public Button btnOK, btnCancelar;

        public VANTM()
        {
            // RET is reset on every construction, so a cancelled dialog reports false even after
            // an earlier OK.
            RET = false;
            Text = "VANTM";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 170);
            // Maximum is assigned before Value in the initializer because NumericUpDown throws
            // when Value is outside its range. A stored value of 0 or less falls back to 3.0 (and
            // to 0.5 below).
            nrALMAX = new NumericUpDown { Name = "nrALMAX", Location = new Point(150, 12), Width = 95, DecimalPlaces = 2, Maximum = 1000, Value = ALMAX > 0 ? (decimal)ALMAX : 3.0m };
            nrALMIN = new NumericUpDown { Name = "nrALMIN", Location = new Point(150, 42), Width = 95, DecimalPlaces = 2, Maximum = 1000, Value = ALMIN > 0 ? (decimal)ALMIN : 0.5m };
            chkSingleSide = new CheckBox { Name = "chkSingleSide", Text = "Um lado só", Location = new Point(12, 74), AutoSize = true, Checked = SINGLESIDE };
            chkCopyKla = new CheckBox { Name = "chkCopyKla", Text = "Copiar dados AGK", Location = new Point(12, 98), AutoSize = true, Checked = COPYKLA };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(90, 132), DialogResult = DialogResult.OK };
            btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Location = new Point(170, 132), DialogResult = DialogResult.Cancel };
            // Only the OK click copies the controls into the statics. Cancel leaves the previous
            // values untouched.
            btnOK.Click += (s, e) =>
            {
                ALMAX = Convert.ToDouble(nrALMAX.Value);
                ALMIN = Convert.ToDouble(nrALMIN.Value);
                SINGLESIDE = chkSingleSide.Checked;
                COPYKLA = chkCopyKla.Checked;
                RET = true;
            };
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Distância máxima:", Location = new Point(12, 14), AutoSize = true }, nrALMAX,
                new Label { Text = "Distância mínima:", Location = new Point(12, 44), AutoSize = true }, nrALMIN,
                chkSingleSide, chkCopyKla, btnOK, btnCancelar,
            });
            AcceptButton = btnOK;
            CancelButton = btnCancelar;
        }
    }
}
