/*
 * Builds the import dialog that lets the user pick a data source in a brand tree, a folder and a
 * coordinate system, and shows only the options that apply to that source. The constructor sets up
 * controls, text and DPI scaling. It then fills the brand tree and coordinate list, checks the
 * license, and sets language-specific rate attribute names. LiberaControles reads _selectedBrand
 * to decide which controls are enabled and which folder hint appears in the status bar. ResizeForm
 * widens or narrows the window when the right-hand panel is shown or hidden. CS_CHECK decides the
 * coordinate system for incoming coordinates and keeps its answer in the shared _CS_ALLOWED and
 * _CS_CHECKED flags.
 */
using AGE;
using AGInterfaces.Models;
using AGInterfaces;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using Teltano;
using Teltano.IXRAREX;
using Teltano.GeoJson;
using Teltano.ISOXML;
using Teltano.JD;
using Teltano.WELBEBEX;
using Teltano.Licensing;
using Teltano.PRIVEREX;
using static AGE.AGENGINE;
using static Teltano.IO.Subst;

namespace AGInterfaces
{
    public partial class IMPORT : Form
    {
        /// <summary>
        /// Brand that LiberaControles switches on to choose which options are enabled and which
        /// folder hint is shown.
        /// </summary>
        Brands.Name _selectedBrand;
        object _impInstance;
        bool _convert2shp;
        bool _convertSuccess;
        bool _anyEmpty;

        /// <summary>
        /// Key passed to the license provider when the constructor initializes it.
        /// </summary>
        string secret = "";

        internal double _fator, _coverageWidth;

        AGInterfaces.Models.TRIMBLE_AG _trimbleAg;

        bool _haveReadContents;

        TAP _tap;

        #region Controls
        IContainer components;
        StatusStrip statusStrip;
        ToolStripStatusLabel lbStatus;
        ToolStripProgressBar pbrImport;
        TreeView treeBrands;
        ImageList imageListBrands;
        Button btnOK;
        Button btnCancel;
        Button btnFolder;
        TextBox txtFolder;
        ComboBox cbCoords;
        Button btnExpand;
        SplitContainer splitContainer1;
        TreeView tree;
        GroupBox gbGeneric;
        CheckBox ckbWorkStatus;
        CheckBox ckbSubfolders;
        GroupBox gbOrgs;
        ComboBox cbxOrgs;
        Button btnAuthOrgs;
        CheckBox ckbLandmarks;
        CheckBox ckbAtts;
        GroupBox gbPercent;
        Label txt100;
        Label txt90;
        Label txt80;
        Label txt70;
        Label txt60;
        Label txt50;
        Label txt40;
        Label txt30;
        Label txt20;
        Label txt10;
        TrackBar trackBar;
        Label lbSelect;
        ComboBox cbSelect;
        Button btnExpandFields;
        ToolTip toolTip1;
        GroupBox gbJD;
        ComboBox cbPerfil;
        CheckBox ckbPerfil;
        ToolTip ttPerfil;
        Button btnConvert;
        CheckBox ckbGenerateSHP;
        CheckBox ckbCvtInnerRingsRate;
        Button btnLimpaLogin;
        CheckBox ckbCoverages;
        TextBox txtDistLiga;
        Label lbDistLiga;
        CheckBox ckbLinesSHP;
        TextBox txtCoverageWidth;
        Label lbCoverageWidth;
        #endregion

        /// <summary>
        /// Created together with the form, so callers can read it right after construction without
        /// a null check.
        /// </summary>
        public IMPORT_RET _importRet = new IMPORT_RET();

        /// <summary>
        /// Both folder paths start as empty strings rather than null.
        /// </summary>
        string _selectedFolder = "";
        string _mappedFolder = "";

        /// <summary>
        /// Order matters here. Controls must exist before their text is set, and the brand tree and
        /// coordinate list are filled before the license check, so the form is fully populated even
        /// when the check fails and the constructor returns early.
        /// </summary>
        public IMPORT(string secret, int EPSG)
        {
            this.secret = secret;

            // CodePages support in .NET Core
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            // Every later line in the constructor touches controls that this call creates, so it
            // has to run first.
            InitializeComponent();

            Utils.IsAgroCAD();

            Utils.BasePathCheck();

            // Keeps the first two letters of the language code, for example "pt-BR" gives "pt".
            // The length guard stops Substring from throwing on a one-letter or empty code, and in
            // that case lang keeps whatever value it already had.
            if (AGK_Translation_Loader.I18n.language.Length > 1)
            {
                lang = AGK_Translation_Loader.I18n.language.Substring(0, 2);
            }
            Utils.SetDataFolder();

            this.Text = "AgEngine - " + AGK_Translation_Loader.I18n.TXT("@GEI_IMP_title") + "  |  V: " + this.ProductVersion.ToString();

            btnCancel.Text = AGK_Translation_Loader.I18n.TXT("@BT_SAIR");
            btnOK.Text = AGK_Translation_Loader.I18n.TXT("@BT_IMPORTAR");
            btnConvert.Text = AGK_Translation_Loader.I18n.TXT("@CONVERTER_VISUAL_gbConvert") + " SHP";
            lbStatus.Text = "";
            toolTip1.SetToolTip(btnExpandFields, AGK_Translation_Loader.I18n.TXT("@Adapt_btnExpandFields"));

            // Brand logos are sized for 120 DPI. On other screens they are scaled by DeviceDpi /
            // 120.0, where the 120.0 prevents integer division.
            if (DeviceDpi != 120)
            {
                // For example, at 144 DPI the factor is 1.2, so a 32-pixel side becomes
                // Truncate(38.4) = 38 pixels.
                double _emproporcao = DeviceDpi / 120.0d;
                imageListBrands.ImageSize = new Size(Convert.ToInt32(Math.Truncate(imageListBrands.ImageSize.Width * _emproporcao)), Convert.ToInt32(Math.Truncate(imageListBrands.ImageSize.Height * _emproporcao)));
            }
            // Tree rows are made two pixels taller than the logos so the scaled images are not
            // clipped.
            treeBrands.ItemHeight = imageListBrands.ImageSize.Height + 2;
            treeBrands.Indent = 0;

            gbGeneric.Text = AGK_Translation_Loader.I18n.TXT("@GEI_gbGeneric");
            ckbWorkStatus.Text = AGK_Translation_Loader.I18n.TXT("@Adapt_ckbWorkStatus");
            ckbSubfolders.Text = AGK_Translation_Loader.I18n.TXT("@SEL_chkSubpastas");
            gbPercent.Text = AGK_Translation_Loader.I18n.TXT("@Adapt_gb2");
            ckbAtts.Text = AGK_Translation_Loader.I18n.TXT("@GEI_IMP_ckbAtts");
            ckbCvtInnerRingsRate.Text = AGK_Translation_Loader.I18n.TXT("@GEI_IMP_ckbCvtInnerRingsRate");
            ckbGenerateSHP.Text = AGK_Translation_Loader.I18n.TXT("@CONVERTER_VISUAL_gbConvert") + " SHP"; ;
            ckbCoverages.Text = AGK_Translation_Loader.I18n.TXT("@Adapt_ckbCoverages");
            lbCoverageWidth.Text = AGK_Translation_Loader.I18n.TXT("@Trimble_ATT_width");
            ckbLinesSHP.Text = AGK_Translation_Loader.I18n.TXT("@Adapt_ckbLinesSHP");
            lbDistLiga.Text = AGK_Translation_Loader.I18n.TXT("@Adapt_lbDistLiga");
            ckbPerfil.Text = AGK_Translation_Loader.I18n.TXT("@JD_IMP_lbPerfil");
            ttPerfil.SetToolTip(ckbPerfil, AGK_Translation_Loader.I18n.TXT("@GEI_IMP_ttPerfil"));
            gbOrgs.Text = AGK_Translation_Loader.I18n.TXT("@OPC_gb1");
            btnLimpaLogin.Text = AGK_Translation_Loader.I18n.TXT("@TAP_btnLimpaLogin");
            ckbLandmarks.Text = AGK_Translation_Loader.I18n.TXT("@GEI_IMP_ckbLandmarks");

            // Items are appended in this order: twelve translated object types first, then six
            // fixed labels. An item's position in the combo is therefore its position in this
            // list.
            lbSelect.Text = AGK_Translation_Loader.I18n.TXT("@AUTOSELECT") + ":";
            cbSelect.Items.Add(AGK_Translation_Loader.I18n.TXT("@Adapt_obj_Boundary"));
            cbSelect.Items.Add(AGK_Translation_Loader.I18n.TXT("@Adapt_obj_AdaptiveCurve"));
            cbSelect.Items.Add(AGK_Translation_Loader.I18n.TXT("@Adapt_obj_AbLine"));
            cbSelect.Items.Add(AGK_Translation_Loader.I18n.TXT("@Adapt_obj_AbCurve"));
            cbSelect.Items.Add(AGK_Translation_Loader.I18n.TXT("@Adapt_obj_Pivot"));
            cbSelect.Items.Add(AGK_Translation_Loader.I18n.TXT("@Adapt_obj_Flags"));
            cbSelect.Items.Add(AGK_Translation_Loader.I18n.TXT("@Adapt_obj_Planting"));
            cbSelect.Items.Add(AGK_Translation_Loader.I18n.TXT("@Adapt_obj_Harvesting"));
            cbSelect.Items.Add(AGK_Translation_Loader.I18n.TXT("@Adapt_obj_Fertilizing"));
            cbSelect.Items.Add(AGK_Translation_Loader.I18n.TXT("@Adapt_obj_Tillage"));
            cbSelect.Items.Add(AGK_Translation_Loader.I18n.TXT("@Adapt_obj_DataCollection"));
            cbSelect.Items.Add(AGK_Translation_Loader.I18n.TXT("@Adapt_obj_Unknown"));
            cbSelect.Items.Add("Coverage");
            cbSelect.Items.Add("Swaths");
            cbSelect.Items.Add("LineFeature");
            cbSelect.Items.Add("PointFeature");
            cbSelect.Items.Add("AreaFeature");
            cbSelect.Items.Add("Track3D");

            // The right-hand panel starts collapsed, and ResizeForm(false) shrinks the window by
            // form_difference to match, so later expand and collapse calls stay symmetric.
            btnExpand.Visible = true;
            FormBorderStyle = FormBorderStyle.Sizable;
            splitContainer1.FixedPanel = FixedPanel.Panel2;
            splitContainer1.IsSplitterFixed = false;
            splitContainer1.SplitterDistance = form_SplitterDistance;
            splitContainer1.Panel1MinSize = form_Panel1MinSize;
            splitContainer1.Panel2MinSize = form_Panel2MinSize;
            splitContainer1.Panel2Collapsed = true;
            splitContainer1.Panel2.AutoScroll = true;
            ResizeForm(false);

            // Both arguments feed this form: secret goes to the license provider and EPSG becomes
            // EPSG_PROJ.
            EPSG_PROJ = EPSG;
            PopulateBrands();
            PopulateCS();
            LiberaControles();

            // Clears the shared static API client on the model class, so this dialog does not
            // reuse a client left over from an earlier instance.
            AGInterfaces.Models.TRIMBLE_AG._apiClient = null;

            //primeiro valida a licenca
            if (!Utils.IsAssemblyLoaded("Teltano.Licensing", null))
            {
                // The provider is initialized only when its assembly is not already loaded, which
                // avoids initializing it twice in one process.
                Teltano.Licensing.LicenseProvider.Initialize(secret, Path.Combine(Utils.basePath, "DLLs"));
            }
            // If the feature is not licensed, the constructor stops here. The form is still usable
            // as built, but the drive unmapping and the rate attribute names below are skipped.
            if (!Licensing.ValidateFeature("INTERFACES"))
            {
                return;
            }

            // Forma de desmapear o diretório caso não seja desmapeado automaticamente
            try
            {
                // Any exception is swallowed, so a drive that is not mapped or cannot be unmapped
                // does not abort construction.
                UnmapDrive(letra);
            }
            catch { }

            // Rate attribute names depend on lang. For any language other than the three handled
            // here, RATEACTUAL_ATT and RATETARGET_ATT keep their previous values.
            SIGNAL_ATT = AGK_Translation_Loader.I18n.TXT("@SignalType");
            if (lang == "pt")
            {
                RATEACTUAL_ATT = "vrTX_Aplicada";
                RATETARGET_ATT = "vrTX_Alvo";
            }
            else if (lang == "en")
            {
                RATEACTUAL_ATT = "vrRate_Actual";
                RATETARGET_ATT = "vrRate_Target";
            }
            else if (lang == "es")
            {
                RATEACTUAL_ATT = "vrTS_Aplicada";
                RATETARGET_ATT = "vrTS_Ideal";
            }
        }

        /// <summary>
        /// Drive letter handed to UnmapDrive in the constructor.
        /// </summary>
        char letra = 'a';
        string _charTemp = "$$$";

        /// <summary>
        /// EPSG 4326 is WGS 84 latitude/longitude. EPSG_PROJ starts there and is overwritten by the
        /// constructor argument.
        /// </summary>
        int EPSG_ORI = 4326;
        int EPSG_PROJ = 4326;

        List<string> LOpcFiles = new List<string>();
        #region TRIMBLE_AG
        int _currentOrgSelected = -2;
        internal double _distLiga = 2.5;
        #endregion

        List<string> LFILESPPDELETE = new List<string>();

        #region Form Resize
        /// <summary>
        /// While this is still 1.0, ResizeForm recomputes it from the current Width, so 1.0 also
        /// serves as the "not yet scaled" marker.
        /// </summary>
        double form_dpi_scale = 1.0d;
        double form_WidthOri = 1248;   // Required resolution in which MinWidht values are set
        /// <summary>
        /// Reapplied to the splitter by ResizeForm whenever the scale differs from 1.0.
        /// </summary>
        int form_SplitterDistance = 5000;
        int form_Panel2MinSize = 385;
        int form_Panel1MinSize = 300;
        // Difference between Panel1 (MinWidth) and Panel2 (MinWidth) and the margins of Form/Panel1/Panel2
        int form_difference = 486;
        /// <summary>
        /// On a call where the scale is still 1.0, the scale is derived from Width / 1248 and
        /// form_difference is scaled with it. For example, Width 1560 gives 1.25, and
        /// form_difference becomes Convert.ToInt32(607.5) = 608, since it rounds half to even. The
        /// panel minimums become 375 and 481. The window then grows or shrinks by form_difference
        /// and moves by half of it, so its centre stays put.
        /// </summary>
        private void ResizeForm(bool Expand)
        {
            // Adjusts MinWidth values and form_difference according to the DPI, if DPI is different from the initial
            if (form_dpi_scale == 1.0d)
            {
                form_dpi_scale = Width / form_WidthOri;  // Adjusted according to the form Width change, since Form/Panel1/Panel2 are affected by smaller Width (+125% swich a 125% smaller form than by default)
                form_difference = Convert.ToInt32(form_difference * form_dpi_scale);  // Updated for 125% resolution
            }

            if (form_dpi_scale != 1.0d)
            {
                splitContainer1.SplitterDistance = form_SplitterDistance;
                splitContainer1.Panel1MinSize = Convert.ToInt32(form_Panel1MinSize * form_dpi_scale);
                splitContainer1.Panel2MinSize = Convert.ToInt32(form_Panel2MinSize * form_dpi_scale);
            }

            // Resize the form
            Size formSize = new Size(Width, Height);
            // Expanding widens the window and shifts it left by half the difference, for example
            // 304 pixels for 608. Collapsing does the reverse.
            if (Expand)
            {
                formSize.Width += form_difference;
                Location = new Point(Location.X - (form_difference / 2), Location.Y);
            }
            else
            {
                formSize.Width -= form_difference;
                Location = new Point(Location.X + (form_difference / 2), Location.Y);
            }
            Size = formSize;
        }
        #endregion

        /// <summary>
        /// Loads every logo named in Brands.LLogos from a fixed folder into the image list, then
        /// adds one node per source. The first argument is the node key for Nodes[key] lookup, the
        /// second is the display text, and the third is the image index from Find_Brand_Logo. The
        /// nodes appear in the order they are added. A missing logo file makes Image.FromFile
        /// throw, and that exception propagates out of the constructor.
        /// </summary>
        private void PopulateBrands()
        {
            string brand_ImagesPath = Path.Combine("C:\\Teltano\\AgEngine\\IMAGES\\IE");
            foreach (var item in Brands.LLogos)
            {
                imageListBrands.Images.Add(Image.FromFile(Path.Combine(brand_ImagesPath, item)));
            }

            List<TreeNode> newMarcas = new List<TreeNode>();

            treeBrands.Nodes.Add("AGCO", "AGCO", Brands.Find_Brand_Logo("AGCO"));
            treeBrands.Nodes.Add("AGRES", "Agres", Brands.Find_Brand_Logo("AGRES"));
            treeBrands.Nodes.Add("IXRAREX", "IXRAREX Industrial", Brands.Find_Brand_Logo("IXRAREX"));
            treeBrands.Nodes.Add("CSV_TXT", "CSV / TXT", Brands.Find_Brand_Logo("CSV"));
            treeBrands.Nodes.Add("DJI", "DJI", Brands.Find_Brand_Logo("DJI"));
            treeBrands.Nodes.Add("FENDT", "Fendt", Brands.Find_Brand_Logo("FENDT"));
            treeBrands.Nodes.Add("FIELDVIEW", "FieldView", Brands.Find_Brand_Logo("FIELDVIEW"));
            treeBrands.Nodes.Add("FJDYNAMICS", "FJDynamics", Brands.Find_Brand_Logo("FJDYNAMICS"));
            treeBrands.Nodes.Add("GEOJSON", "GeoJson", Brands.Find_Brand_Logo("JSON"));
            treeBrands.Nodes.Add("HEXAGON", "Hexagon", Brands.Find_Brand_Logo("HEXAGON"));
            treeBrands.Nodes.Add("ISOXML", "Isoxml", Brands.Find_Brand_Logo("ISOXML"));
            treeBrands.Nodes.Add("WELBEBEX", "Welbebex", Brands.Find_Brand_Logo("WELBEBEX"));
            treeBrands.Nodes.Add("RALLARIA", "RallaRia", Brands.Find_Brand_Logo("IE_JD"));
            treeBrands.Nodes.Add("JD_OPSCENTER", "JD (Ops. Center)", Brands.Find_Brand_Logo("OPSCENTER"));
            treeBrands.Nodes.Add("KML", "KML/KMZ", Brands.Find_Brand_Logo("KML"));
            treeBrands.Nodes.Add("MASSEY", "Massey Ferguson", Brands.Find_Brand_Logo("MASSEY"));
            treeBrands.Nodes.Add("PLA", "PLA", Brands.Find_Brand_Logo("PLA"));
            treeBrands.Nodes.Add("PRECISION_PLANTING", "Precision Planting", Brands.Find_Brand_Logo("PRECISION"));
            treeBrands.Nodes.Add("TRIMBLE", "PTx Trimble", Brands.Find_Brand_Logo("PTx"));
            treeBrands.Nodes.Add("TRIMBLE_AG", "PTx FarmENGAGE", Brands.Find_Brand_Logo("PTx"));
            treeBrands.Nodes.Add("RAVEN", "Raven", Brands.Find_Brand_Logo("RAVEN"));
            treeBrands.Nodes.Add("SHP", "Shapefile " + AGK_Translation_Loader.I18n.TXT("@Generic"), Brands.Find_Brand_Logo(Brands.Name.SHP.ToString()));
            treeBrands.Nodes.Add("SOLINFTEC", "Solinftec", Brands.Find_Brand_Logo("SOLINFTEC"));
            treeBrands.Nodes.Add("PRIVEREX", "Priverex", Brands.Find_Brand_Logo("PRIVEREX"));
            treeBrands.Nodes.Add("TOPCON", "Topcon", Brands.Find_Brand_Logo("TOPCON"));
            treeBrands.Nodes.Add("TOPCON_TAP_API", "Topcon (TAP)", Brands.Find_Brand_Logo("TAP"));
            treeBrands.Nodes.Add("VALTRA", "Valtra", Brands.Find_Brand_Logo("VALTRA"));
            treeBrands.Nodes.Add("VERION", "Verion", Brands.Find_Brand_Logo("VERION"));

            // Any node placed in newMarcas gets a " [NEW]" suffix and highlight colours.
            foreach (TreeNode node in newMarcas)
            {
                node.Text = node.Text + " [NEW]";
                node.ForeColor = Color.Red;
                node.BackColor = Color.LightYellow;
            }

        }

        /// <summary>
        /// Returns (true, EPSG_IN) once _CS_ALLOWED is set. EPSG 4326 sets both flags and returns
        /// (true, 4326) without asking AGE_CSYS_AUTO. Otherwise, on the first unchecked call, the
        /// auto check runs. A result of 0 or 1 marks it checked and allowed. A result of -1 marks
        /// it checked but not allowed, still with ok true. Any other result leaves _CS_CHECKED
        /// false, so the next call asks again. After a check, the returned code comes from
        /// COORDINATES.AE_EPSG_CODE. Once the system is checked but not allowed, every later call
        /// returns (false, EPSG_IN).
        /// </summary>
        internal static (bool ok, int EPSGCode) CS_CHECK(double lat, double lon, int EPSG_IN)
        {
            if (_CS_ALLOWED)
            {
                return (true, EPSG_IN);
            }
            int result = 0;
            bool ok = false;
            int newEPSG = EPSG_IN;

            if (newEPSG == 4326)
            {
                _CS_ALLOWED = _CS_CHECKED = ok = true;
            }

            if (!_CS_CHECKED)
            {
                (_CS_ALLOWED, result) = AGENGINE.AGE_CSYS_AUTO(lat, lon);

                // Example: result -1 returns ok = true for this call, but _CS_ALLOWED is now
                // false, so any later call with an EPSG other than 4326 returns (false, EPSG_IN).
                if (result != -1)
                {
                    if (result == 0 || result == 1)
                    {
                        _CS_CHECKED = _CS_ALLOWED = true;
                        ok = true;
                    }
                }
                else
                {
                    _CS_CHECKED = true;
                    _CS_ALLOWED = false;
                    ok = true;
                }
                // The code is replaced whenever the auto check ran, whatever its result.
                newEPSG = Convert.ToInt32(COORDINATES.AE_EPSG_CODE);
            }
            return (ok, newEPSG);
        }
        #region [ LiberaControles ]
        /// <summary>
        /// Starts by disabling a base set of controls, then each brand case turns back on what it
        /// needs and builds tipo, the hint naming the expected folders or file extensions. Some
        /// controls, such as ckbSubfolders, ckbWorkStatus, btnConvert, ckbGenerateSHP and
        /// ckbCvtInnerRingsRate, are not reset at the top. They keep their state from an earlier
        /// call unless the chosen case sets them.
        /// </summary>
        private void LiberaControles()
        {
            btnFolder.Enabled = true;
            cbCoords.Enabled = false;
            gbGeneric.Enabled = false;
            cbxOrgs.Enabled = false;
            btnLimpaLogin.Enabled = false;
            ckbLandmarks.Enabled = false;
            ckbAtts.Enabled = false;
            gbJD.Enabled = false;
            // Brand-specific settings only apply when a tree node is selected. Otherwise the else
            // branch disables the folder button and asks for a manufacturer.
            if (treeBrands.SelectedNode != null)
            {
                gbGeneric.Enabled = true;
                string tipo = string.Empty;
                switch (_selectedBrand)
                {
                    #region AGCO
                    case Brands.Name.AGCO:
                        ckbSubfolders.Enabled = false;
                        ckbWorkStatus.Enabled = true;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = "\"Taskdata\" " + AGK_Translation_Loader.I18n.TXT("@Ou") + " " + AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".shp\"";
                        break;
                    #endregion
                    #region AGRES
                    case Brands.Name.AGRES:
                        ckbSubfolders.Enabled = true;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".shp\"";
                        break;
                    #endregion
                    #region IXRAREX
                    case Brands.Name.IXRAREX:
                        ckbSubfolders.Enabled = false;
                        ckbWorkStatus.Enabled = true;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = "\".cn1\" " + AGK_Translation_Loader.I18n.TXT("@Ou") + " \"Taskdata\"";
                        break;
                    #endregion
                    #region CSV
                    // This source needs no folder, so the folder button, conversion controls and
                    // the generic group are all turned off and the hint stays empty.
                    case Brands.Name.CSV_TXT:
                        btnConvert.Enabled = false;
                        ckbGenerateSHP.Enabled = false;
                        ckbSubfolders.Enabled = false;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = false;
                        gbPercent.Enabled = false;
                        gbGeneric.Enabled = false;
                        btnFolder.Enabled = false;
                        tipo = "";
                        break;
                    #endregion
                    #region DJI
                    case Brands.Name.DJI:
                        ckbSubfolders.Enabled = true;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".shp\"";
                        break;
                    #endregion
                    #region FENDT
                    case Brands.Name.FENDT:
                    case Brands.Name.MASSEY:
                    case Brands.Name.VALTRA:
                        ckbSubfolders.Enabled = false;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = "\"Taskdata\" " + AGK_Translation_Loader.I18n.TXT("@Ou") + " " + AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".zip\"";
                        break;
                    #endregion
                    #region FIELDVIEW
                    case Brands.Name.FIELDVIEW:
                        ckbSubfolders.Enabled = false;
                        ckbWorkStatus.Enabled = true;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".dat\"";
                        break;
                    #endregion
                    #region FJDYNAMICS
                    case Brands.Name.FJDYNAMICS:
                        cbCoords.Enabled = true;
                        ckbSubfolders.Enabled = true;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".shp\"";
                        break;
                    #endregion
                    #region GEOJSON
                    // Only the hint is set here, so the checkboxes and percentage group keep the
                    // states the base reset and any earlier selection left them in.
                    case Brands.Name.GEOJSON:
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".gjson\"" + AGK_Translation_Loader.I18n.TXT("@Ou") + " \".geojson\"";
                        break;
                    #endregion
                    #region HEXAGON
                    case Brands.Name.HEXAGON:
                        ckbSubfolders.Enabled = true;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".shp\"";
                        break;
                    #endregion
                    #region ISOXML
                    case Brands.Name.ISOXML:
                        ckbSubfolders.Enabled = false;
                        ckbWorkStatus.Enabled = true;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = "\"Taskdata\"";
                        break;
                    #endregion
                    #region WELBEBEX
                    case Brands.Name.WELBEBEX:
                        ckbSubfolders.Enabled = true;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".shp\"";
                        break;
                    #endregion
                    #region RALLARIA
                    case Brands.Name.RALLARIA:
                        ckbSubfolders.Enabled = false;
                        ckbWorkStatus.Enabled = true;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        // Only this case enables gbJD, the group holding the profile controls.
                        gbJD.Enabled = true;
                        tipo = "\"GS3_2630\", \"JD-Data\", \"Gen4\", \"GS2_1800\", \"RCD\"";
                        break;
                    #endregion
                    #region JD (Ops. Center)
                    // As in the CSV/TXT case, nothing is read from a folder, so the folder button
                    // and every generic option are turned off.
                    case Brands.Name.JD_OPSCENTER:
                        btnConvert.Enabled = false;
                        ckbGenerateSHP.Enabled = false;
                        ckbSubfolders.Enabled = false;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = false;
                        gbPercent.Enabled = false;
                        gbGeneric.Enabled = false;
                        btnFolder.Enabled = false;
                        tipo = "";
                        break;
                    #endregion
                    #region KML
                    case Brands.Name.KML:
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".kml\"" + AGK_Translation_Loader.I18n.TXT("@Ou") + " \".kmz\"";
                        break;
                    #endregion
                    #region PLA
                    case Brands.Name.PLA:
                        ckbSubfolders.Enabled = true;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".shp\"";
                        break;
                    #endregion
                    #region PRECISION PLANTING
                    case Brands.Name.PRECISION_PLANTING:
                        ckbSubfolders.Enabled = false;
                        ckbWorkStatus.Enabled = true;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = "\"SendTo2020\" " + AGK_Translation_Loader.I18n.TXT("@Ou") + " " + AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".2020\" " + AGK_Translation_Loader.I18n.TXT("@Ou") + " \".dat\"";
                        break;
                    #endregion
                    #region RAVEN
                    case Brands.Name.RAVEN:
                        ckbSubfolders.Enabled = true;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".shp\"";
                        break;
                    #endregion
                    #region SHP
                    case Brands.Name.SHP:
                        cbCoords.Enabled = true;
                        ckbSubfolders.Enabled = true;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".shp\"";
                        break;
                    #endregion
                    #region SOLINFTEC
                    case Brands.Name.SOLINFTEC:
                        ckbSubfolders.Enabled = true;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".shp\"";
                        break;
                    #endregion
                    #region PRIVEREX
                    case Brands.Name.PRIVEREX:
                        ckbSubfolders.Enabled = true;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".shp\"";
                        break;
                    #endregion
                    #region TOPCON
                    case Brands.Name.TOPCON:
                        ckbSubfolders.Enabled = true;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \".shp\"";
                        break;
                    #endregion
                    #region TOPCON TAP
                    // Opens a separate modal dialog every time this method runs with this brand
                    // selected. ShowDialog blocks until that dialog is closed.
                    case Brands.Name.TOPCON_TAP:
                        ckbSubfolders.Enabled = false;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = false;
                        gbPercent.Enabled = false;
                        tipo = "";
                        Teltano.Topcon.TAP.IMPORT_EXPORT a_imp = new Teltano.Topcon.TAP.IMPORT_EXPORT();
                        a_imp.ShowDialog();
                        break;
                    #endregion
                    #region TOPCON TAP API
                    // The clear-login button is enabled only when stored credentials read back
                    // non-null, so it is available only when there is something to clear. The
                    // folder button and SHP options stay off.
                    case Brands.Name.TOPCON_TAP_API:
                        TAP _tap = new TAP(4326);
                        if (AGInterfaces.OAuth2.ApiCredentials.Credencial_Ler() != null)
                        {
                            btnLimpaLogin.Enabled = true;
                        }
                        gbGeneric.Enabled = true;
                        btnFolder.Enabled = false;
                        ckbCvtInnerRingsRate.Enabled = false;
                        ckbGenerateSHP.Enabled = false;
                        break;
                    #endregion
                    #region TRIMBLE
                    case Brands.Name.TRIMBLE:
                        ckbSubfolders.Enabled = true;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = "\"AgGPS\" " + AGK_Translation_Loader.I18n.TXT("@Ou") + " \"AgData\"";
                        break;
                    #endregion
                    #region TRIMBLE FarmENGAGE
                    // This source works through an organization list rather than a folder, so the
                    // org combo and the landmarks option are enabled and the folder button and
                    // generic group are not.
                    case Brands.Name.TRIMBLE_AG:
                        gbGeneric.Enabled = false;
                        cbxOrgs.Enabled = true;
                        btnFolder.Enabled = false;
                        ckbLandmarks.Enabled = true;
                        break;
                    #endregion
                    #region VERION
                    case Brands.Name.VERION:
                        cbCoords.Enabled = false;
                        ckbSubfolders.Enabled = true;
                        ckbWorkStatus.Enabled = false;
                        ckbAtts.Enabled = true;
                        gbPercent.Enabled = true;
                        tipo = AGK_Translation_Loader.I18n.TXT("@QueContenham") + " " + AGK_Translation_Loader.I18n.TXT("@Files") + " \"WorkReg.txt\"";
                        break;
                        #endregion
                }

                // The five brand values listed here have no folder to pick, so the status bar
                // keeps its current text instead of showing a folder prompt.
                if (_selectedBrand != Brands.Name.IXRAREX_AFS &&
                    _selectedBrand != Brands.Name.JD_OPSCENTER &&
                    _selectedBrand != Brands.Name.TOPCON_TAP_API &&
                    _selectedBrand != Brands.Name.TOPCON_TAP &&
                    _selectedBrand != Brands.Name.TRIMBLE_AG)
                {
                    lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@PickFolder") + " " + tipo;
                }
            }
            else
            {
                btnFolder.Enabled = false;
                lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@GEI_lbStatus_SelFabricante");
            }
        }
        #endregion
        #region [ PopulateCS ]

        /// <summary>
        /// Each line of the coordinate-system file becomes one combo item, and the entry for EPSG
        /// 4326 is preselected. If the file is missing, the combo stays empty. If no line matches,
        /// SelectedIndex is set to -1, which leaves nothing selected.
        /// </summary>
        private void PopulateCS()
        {
            if (File.Exists(Utils._csFile))
            {
                String[] lines = File.ReadAllLines(Utils._csFile, Encoding.Default);
                cbCoords.Items.AddRange(lines);
                cbCoords.SelectedIndex = FindLLIndex(lines.ToList());
            }
        }
        #endregion
        #region Common
        /// <summary>
        /// Returns the index of the first line beginning with "4326;", or -1 if none does. The
        /// semicolon is part of the match, so a line starting "43260;" is not taken for 4326.
        /// </summary>
        private int FindLLIndex(List<string> csList)
        {
            return csList.FindIndex(x => x.StartsWith("4326;"));
        }
        #endregion
    }
}
