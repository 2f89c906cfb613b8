using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AGE
{
    /// <summary>
    /// Project coordinate system: a system from config\coordinate_systems.txt (lines "code&lt;TAB&gt;name") or a KML file to
    /// import. The result goes back through AGENGINE._coordinatesRet: RETURN 1 with CoordinateSys ("code&lt;TAB&gt;name"),
    /// RETURN 2 with CoordKMLFile, RETURN 0 on cancel.
    /// </summary>
    public class COORDINATES : Form
    {
        /// <summary>The drawing's EPSG code and its description ("FOUND"/"NOT FOUND" while the drawing is read).</summary>
        public static string AE_EPSG_CODE = "31982";
        public static string AE_EPSG_DESCRIPTION = "SIRGAS 2000 / UTM zone 22S";

        internal ListBox lstSystems = new ListBox { Name = "lstSystems", Left = 10, Top = 10, Width = 460, Height = 220 };
        internal TextBox txtKml = new TextBox { Name = "txtKml", Left = 10, Top = 240, Width = 380 };
        internal Button btnKml = new Button { Name = "btnKml", Text = "...", Left = 395, Top = 238, Width = 75 };
        internal Button btnOk = new Button { Name = "btnOk", Text = "OK", Left = 310, Top = 275 };
        internal Button btnCancel = new Button { Name = "btnCancel", Left = 395, Top = 275 };

        public COORDINATES()
        {
            Text = "Sistema de Coordenadas";
            btnCancel.Text = "Cancelar";
            ClientSize = new System.Drawing.Size(480, 310);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { lstSystems, txtKml, btnKml, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            string file = Path.Combine(AGENGINE.CONFIG_FOLDER, "coordinate_systems.txt");
            // When the config folder has no list, the copy beside the assembly is read.
            if (!File.Exists(file)) file = Path.Combine(Path.GetDirectoryName(typeof(COORDINATES).Assembly.Location), "coordinate_systems.txt");
            // Only lines with a tab are offered, so header or blank lines are skipped.
            lstSystems.Items.AddRange(File.ReadAllLines(file).Where(l => l.Contains('\t')).ToArray<object>());
            // The match uses the text before the first tab, trimmed. With no match FirstOrDefault
            // gives 0, so the first system is selected.
            lstSystems.SelectedIndex = Enumerable.Range(0, lstSystems.Items.Count)
                .FirstOrDefault(i => lstSystems.Items[i].ToString().Split('\t')[0].Trim() == AE_EPSG_CODE);
            btnKml.Click += (s, e) =>
            {
                using (var dlg = new OpenFileDialog { Filter = "KML/KMZ|*.kml;*.kmz" })
                    if (dlg.ShowDialog() == DialogResult.OK) txtKml.Text = dlg.FileName;
            };
            btnOk.Click += (s, e) =>
            {
                // Any text in the KML box wins over the list: it gives RETURN 2 and leaves
                // CoordinateSys null.
                AGENGINE._coordinatesRet = new COORDINATES_RET
                {
                    RETURN = txtKml.Text == "" ? 1 : 2,
                    CoordinateSys = txtKml.Text == "" ? lstSystems.SelectedItem?.ToString() : null,
                    CoordKMLFile = txtKml.Text == "" ? null : txtKml.Text,
                };
                // With no KML and no selected system, the dialog stays open.
                if (AGENGINE._coordinatesRet.CoordinateSys == null && AGENGINE._coordinatesRet.CoordKMLFile == null) return;
                DialogResult = DialogResult.OK;
                Close();
            };
            btnCancel.Click += (s, e) =>
            {
                // Escape runs this handler too, through CancelButton.
                AGENGINE._coordinatesRet = new COORDINATES_RET { RETURN = 0 };
                DialogResult = DialogResult.Cancel;
                Close();
            };
        }
    }

    public class COORDINATES_RET
    {
        public int RETURN;
        public string CoordinateSys;
        public string CoordKMLFile;
    }

    public static partial class AGENGINE
    {
        public static COORDINATES_RET _coordinatesRet = new COORDINATES_RET();
    }
}
