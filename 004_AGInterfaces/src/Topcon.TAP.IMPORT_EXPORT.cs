using System;
using System.Drawing;
using System.Windows.Forms;

namespace Teltano.Topcon.TAP
{
    /// <summary>
    /// The Topcon TAP (file) dialog that IMPORT opens for the TOPCON_TAP brand. TAP files are exchanged through the TAP
    /// web API (brand TOPCON_TAP_API); this dialog says so and closes.
    /// </summary>
    public class IMPORT_EXPORT : Form
    {
        public IMPORT_EXPORT()
        {
            Text = "Topcon (TAP)";
            ClientSize = new Size(360, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new Label { Text = "Topcon (TAP) API", AutoSize = false, Location = new Point(12, 12), Size = new Size(336, 50) });
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(273, 75) };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
