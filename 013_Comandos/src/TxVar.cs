using System;
using System.Globalization;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;

namespace Comandos
{
    /// <summary>
    /// Variable rates: the user types points (X, Y, rate); on OK they are kept in
    /// AGK_TXVAR_POINTS, the rate as Z, for the rate surface (AgkTxv → ModeloTX).
    /// </summary>
    public class TxVar : Form
    {
        public static Point3dCollection AGK_TXVAR_POINTS = new Point3dCollection();

        internal readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true };

        public TxVar()
        {
            Text = "Taxas variáveis";
            grid.Columns.Add("X", "X");
            grid.Columns.Add("Y", "Y");
            grid.Columns.Add("TAXA", "Taxa");
            var ok = new Button { Text = "OK", Dock = DockStyle.Right };
            var cancel = new Button { Text = "Cancelar", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ok.Click += (s, e) => Accept();
        }

        /// <summary>
        /// Keeps the complete rows (numbers in all three cells) and closes with OK; a row with a
        /// cell that is not a number is named and the form stays open.
        /// </summary>
        internal void Accept()
        {
            var points = new Point3dCollection();
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.IsNewRow) continue;
                var v = new double[3];
                for (int i = 0; i < 3; i++)
                    if (!double.TryParse(Convert.ToString(row.Cells[i].Value), NumberStyles.Float, CultureInfo.CurrentCulture, out v[i]))
                    {
                        MessageBox.Show("Linha " + (row.Index + 1) + ": valor inválido.", Text);
                        return;
                    }
                points.Add(new Point3d(v[0], v[1], v[2]));
            }
            AGK_TXVAR_POINTS.Clear();
            AGK_TXVAR_POINTS.AddRange(points);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
