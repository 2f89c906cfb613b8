using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AGInterfaces.Models;
using Teltano.GeoAPI;
using Field = Teltano.FieldData.Field;
using Point = System.Drawing.Point;

namespace AGInterfaces
{
    /// <summary>
    /// Export dialog for fields or feature sets (opened by 003's k60EXP): the user picks a brand's
    /// layout, the output folder and coordinate system and the layout's options; Export writes the
    /// shapefiles through SHP_EXPORT (fields can also go to GeoJSON through 009). rename: SHP_EXPORT
    /// names the files (field names in nameMode's order, feature sets by a file dialog each).
    /// </summary>
    public partial class EXPORT : Form
    {
        internal string secret;
        internal int EPSG;
        internal bool rename;
        internal List<Field> fields;
        internal List<Featureset> featuresets;
        internal Teltano.GeoJson.GEOJSON_EXPORT geojson;
        internal string _exception = "";

        internal ComboBox cbBrand, cbFormat, cbCoords, cbNameMode;
        internal TextBox txtFolder, txtRate;
        internal CheckBox ckbSubfolders, ckbGroups, ckbAtts, ckbSubtract, ckbAddInternals;
        internal Button btnFolder, btnOK, btnCancel;
        internal Label lbStatus;

        public EXPORT(string secret, int EPSG, List<Field> fields, bool rename) : this(secret, EPSG, rename)
        {
            this.fields = fields;
        }

        public EXPORT(string secret, int EPSG, List<Featureset> featuresets, bool rename) : this(secret, EPSG, rename)
        {
            this.featuresets = featuresets;
            // Feature sets always go to shapefiles and are named by a file dialog each. These
            // controls therefore stay at their defaults, and the two INTERNAL options are passed
            // unchecked.
            cbFormat.Enabled = cbNameMode.Enabled = ckbSubtract.Enabled = ckbAddInternals.Enabled = false;
        }

        private EXPORT(string secret, int EPSG, bool rename)
        {
            this.secret = secret;
            this.EPSG = EPSG;
            this.rename = rename;
            InitializeComponent();
            Utils.BasePathCheck();
            Utils.SetDataFolder();
            Text = "AgEngine - " + AGK_Translation_Loader.I18n.TXT("@BT_EXPORTAR");
            cbBrand.Items.AddRange(new object[] { Brands.Name.SHP, Brands.Name.AGRES, Brands.Name.DJI, Brands.Name.FJDYNAMICS, Brands.Name.HEXAGON, Brands.Name.PRIVEREX,
                Brands.Name.RALLARIA, Brands.Name.RAVEN, Brands.Name.SOLINFTEC, Brands.Name.TOPCON, Brands.Name.TRIMBLE, Brands.Name.WELBEBEX });
            // Every combo starts with a selection, so the SelectedItem casts in Export always have
            // an item to cast.
            cbBrand.SelectedIndex = 0;
            cbFormat.Items.AddRange(Enum.GetValues(typeof(exportFormat)).Cast<object>().ToArray());
            cbFormat.SelectedIndex = 0;
            cbNameMode.Items.AddRange(Enum.GetValues(typeof(SHP_EXPORT.ShpNameMode)).Cast<object>().ToArray());
            cbNameMode.SelectedIndex = 0;
            // The coordinate systems offered are the program's list (lines "EPSG;name"); the
            // drawing's own code is chosen by default and always offered.
            if (File.Exists(Utils._csFile))
                cbCoords.Items.AddRange(File.ReadAllLines(Utils._csFile, Encoding.Default).Where(l => l.Contains(';')).ToArray());
            // The prefix includes the ';', so code 3198 does not match "31982;...".
            int own = cbCoords.Items.Cast<string>().ToList().FindIndex(l => l.StartsWith(EPSG + ";"));
            // Add returns the new index. The bare "EPSG;" entry still parses in Export, as the
            // code before the ';'.
            if (own < 0) own = cbCoords.Items.Add(EPSG + ";");
            cbCoords.SelectedIndex = own;
            // _lastFolder is static, so later dialogs in the same process open on the last folder
            // picked.
            txtFolder.Text = Utils.CheckLastUsedFolder(_lastFolder);
        }

        static string _lastFolder = "";

        private void btnFolder_Click(object sender, EventArgs e)
        {
            var picker = new FolderPicker { Title = lbStatus.Text, InputPath = Utils.CheckLastUsedFolder(txtFolder.Text) };
            // Only a picked folder replaces the text and the remembered folder.
            if (picker.ShowDialog(Handle).HasValue)
                txtFolder.Text = _lastFolder = picker.ResultPath;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            bool ok = Export();
            Cursor = Cursors.Default;
            lbStatus.Text = ok ? AGK_Translation_Loader.I18n.TXT("@Adapt_lbStatus_Concluido") : _exception;
            if (ok)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Writes the fields or feature sets into the chosen folder in the chosen layout; false (and
        /// _exception) when the licence is refused, the folder is missing or a file was not written.
        /// </summary>
        internal bool Export()
        {
            // Licensing is initialized only when its assembly is not yet loaded.
            if (!Utils.IsAssemblyLoaded("Teltano.Licensing", null))
                Teltano.Licensing.LicenseProvider.Initialize(secret, Path.Combine(Utils.basePath, "DLLs"));
            if (!Licensing.ValidateFeature("INTERFACES"))
            {
                _exception = Teltano.Licensing.LicenseProvider.exception?.Message;
                return false;
            }
            string folder = txtFolder.Text;
            if (!Directory.Exists(folder))
            {
                _exception = AGK_Translation_Loader.I18n.TXT("@InvalidFolder");
                return false;
            }
            // The output code is the text before the first ';', e.g. "31982;SIRGAS 2000 / UTM zone
            // 22S" gives 31982.
            int epsgOut = int.Parse(cbCoords.Text.Split(';')[0]);
            // An empty or unreadable rate becomes null. TryParse uses the current culture, so the
            // decimal separator follows it.
            double? rate = double.TryParse(txtRate.Text, out double r) ? r : (double?)null;
            try
            {
                if (fields != null && (exportFormat)cbFormat.SelectedItem == exportFormat.GJSON)
                {
                    // One file for all the fields, named as SHP_EXPORT names a field's files (client__farm__field); the
                    // field's name is left out when there are several.
                    var first = fields.First();
                    // Client and farm come from the first field, even when later fields have
                    // others.
                    string baseName = fields.Count == 1 ? $"{first.ClientName}__{first.FarmName}__{first.FieldName}" : $"{first.ClientName}__{first.FarmName}";
                    geojson = new Teltano.GeoJson.GEOJSON_EXPORT(secret, Teltano.GeoJson.GEOJSON_EXPORT.OutputFormat.FILE, folder, baseName);
                    // Fields are reprojected only when the output code differs from the drawing's.
                    var (done, message) = geojson.ExportGeoJSON(fields.Select(f => EPSG == epsgOut ? f : f.Reproject(EPSG, epsgOut)).ToList());
                    // On success _exception holds the exporter's message, which the status label
                    // then replaces.
                    _exception = done ? message : geojson._exceptions.LastOrDefault()?.Message ?? AGK_Translation_Loader.I18n.TXT("@Adapt_lbStatus_Vazio");
                    return done;
                }
                var shp = new SHP_EXPORT(folder, EPSG, epsgOut, (Brands.Name)cbBrand.SelectedItem, ckbSubfolders.Checked, ckbGroups.Checked,
                    ckbAtts.Checked, ckbSubtract.Checked, ckbAddInternals.Checked, rate);
                bool result = true;
                // &= does not short-circuit, so every field is written even after one fails, and
                // any failure makes the result false.
                if (fields != null)
                    foreach (var field in fields)
                        result &= shp.ExportSHP(field, rename, (SHP_EXPORT.ShpNameMode)cbNameMode.SelectedItem);
                else
                    result = shp.ExportSHP(featuresets, rename);
                if (!result) _exception = AGK_Translation_Loader.I18n.TXT("@Adapt_lbStatus_Vazio");
                return result;
            }
            catch (Exception ex)
            {
                // Errors from reprojection or writing end up as status text instead of leaving the
                // dialog.
                _exception = ex.Message;
                return false;
            }
        }

        private void InitializeComponent()
        {
            T Add<T>(T control, int x, int y, int width, string text = "") where T : Control
            {
                control.Location = new Point(x, y);
                control.Size = new Size(width, control is Button ? 27 : 22);
                control.Text = text;
                Controls.Add(control);
                return control;
            }
            Add(new Label(), 12, 15, 110, AGK_Translation_Loader.I18n.TXT("@Brand"));
            cbBrand = Add(new ComboBox { Name = "cbBrand", DropDownStyle = ComboBoxStyle.DropDownList }, 130, 12, 190);
            cbFormat = Add(new ComboBox { Name = "cbFormat", DropDownStyle = ComboBoxStyle.DropDownList }, 330, 12, 90);
            txtFolder = Add(new TextBox { Name = "txtFolder" }, 12, 44, 366);
            btnFolder = Add(new Button { Name = "btnFolder" }, 384, 42, 36, "...");
            btnFolder.Click += btnFolder_Click;
            cbCoords = Add(new ComboBox { Name = "cbCoords", DropDownStyle = ComboBoxStyle.DropDownList }, 12, 74, 408);
            cbNameMode = Add(new ComboBox { Name = "cbNameMode", DropDownStyle = ComboBoxStyle.DropDownList }, 12, 104, 200);
            Add(new Label(), 222, 107, 110, "RATE");
            txtRate = Add(new TextBox { Name = "txtRate" }, 340, 104, 80);
            ckbSubfolders = Add(new CheckBox { Name = "ckbSubfolders" }, 12, 134, 200, AGK_Translation_Loader.I18n.TXT("@SEL_chkSubpastas"));
            ckbGroups = Add(new CheckBox { Name = "ckbGroups" }, 222, 134, 200, "Groups");
            ckbAtts = Add(new CheckBox { Name = "ckbAtts", Checked = true }, 12, 160, 200, AGK_Translation_Loader.I18n.TXT("@Adapt_ckbAtts"));
            ckbSubtract = Add(new CheckBox { Name = "ckbSubtract" }, 222, 160, 200, "- INTERNAL");
            ckbAddInternals = Add(new CheckBox { Name = "ckbAddInternals" }, 222, 186, 200, "+ INTERNAL");
            btnOK = Add(new Button { Name = "btnOK" }, 194, 220, 110, AGK_Translation_Loader.I18n.TXT("@BT_EXPORTAR"));
            btnOK.Click += btnOK_Click;
            btnCancel = Add(new Button { Name = "btnCancel", DialogResult = DialogResult.Cancel }, 310, 220, 110, AGK_Translation_Loader.I18n.TXT("@BT_SAIR"));
            lbStatus = Add(new Label { Name = "lbStatus" }, 12, 256, 408);
            CancelButton = btnCancel;
            ClientSize = new Size(432, 284);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
