/*
 * Builds a dialog that loads license areas through DBase, shows each as a tile with a thumbnail,
 * and returns the user's choice in _areaRet. On Load, GetAreasFromServer decodes each area's WKB
 * into points, turns lat/long points into UTM, renders two bitmaps, sorts the areas by description
 * and publishes the boundaries to DBase and the AGE engine. PopulateAreasWindow then fills the
 * labels and the list from the sorted _LAREAS. Selection changes keep LSelected and the
 * selected-area label current. The buttons and Escape set RETURN to 0, 1 or 2 for the caller.
 */
using AgroCADBaselib.LicenseArea;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using Teltano.FieldData;
using Teltano.GeoAPI;
using Teltano.Licensing;
using static Teltano.Utils.TeltanoMath;
using static Teltano.Utils.StringExtensions;
using Point = Teltano.FieldData.Point;

namespace AGAreaManager
{
    public partial class AREAS : Form
    {
        public AREA_RET _areaRet = new AREA_RET();

        /// <summary>
        /// Parallel lists in the sorted order of _LAREAS: index k in each one, the image index k
        /// and list item k all refer to the same area. Selection code relies on this when it
        /// indexes LAreas and LLarge by item index.
        /// </summary>
        List<Bitmap> LLarge = new List<Bitmap>();
        List<double> LAreas = new List<double>();
        List<string> LNames = new List<string>();
        List<List<Point>> LBnds = new List<List<Point>>();
        List<List<Point>> LSelected = new List<List<Point>>();
        string unitOri = "ha";
        string unitDest = "ha";
        /// <summary>
        /// Passed to DBase.GetAreas on every load.
        /// </summary>
        static double _tolerance = 0;
        private List<AREA_OBJ> _LAREAS = new List<AREA_OBJ>();
        internal static bool reloadFromServer = false;
        /// <summary>
        /// Index of the item whose large bitmap is shown; -1 once nothing is selected.
        /// </summary>
        int posImage;

        internal static string str_title = "CADASTRO DE ÁREAS";
        internal static string str_no_description = "Área sem descrição";
        internal string str_area_selected = "Selecionada";
        internal string str_area_used = "Utilizada";
        internal string str_area_available = "Disponível";
        internal string str_area_bought = "Adquirida";
        internal string str_boundaries = "LIMITES";
        internal string str_boundaries_registereds = "LIMITES CADASTRADOS";

        public AREAS(string secret, string unitDest = "ha")
        {
            // Setting the invariant culture on this thread makes number formatting and parsing use
            // '.' as the decimal separator, whatever the system locale.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // The field unitDest takes the argument and is used for every area label;
            // DBase.unitOri ends with this form's unitOri, because the next line overwrites it.
            DBase.unitOri = this.unitDest = unitDest;
            DBase.unitOri = unitOri;

            InitializeComponent();
            Text = str_title;
            // Makes each tile 25 pixels narrower than the list, so the designer width of 350 gives
            // 325.
            lvBoundaries.TileSize = new Size(lvBoundaries.Width - 25, lvBoundaries.TileSize.Height);
            
            // The license provider is set up here, before Load triggers any DBase call.
            LicenseProvider.Initialize(secret, "");
        }

        public void GetAreasFromServer()
        {
            LAreas = new List<double>();
            LNames = new List<string>();
            LLarge = new List<Bitmap>();
            LBnds = new List<List<Point>>();
            GetLicenseAreasResponse LR = null;
            _LAREAS = new List<AREA_OBJ>();

            imListSmall.Images.Clear();
            pictureBox1.Image = null;

            // Reads the areas from DBase; the other three values are read but not used in this
            // method.
            LR = DBase.GetAreas(_tolerance);
            var Used = DBase.UsedArea;
            var Bought = DBase.BoughtArea;
            var Available = DBase.AvailableArea;

            // With no response or no areas, the empty lists are still published, so DBase and the
            // engine drop any earlier boundaries; _areaRet keeps its previous value.
            if(LR == null || LR.LicenseAreas == null)
            {
                DBase.LBndsCadastradas = LBnds;
                AGE.AGENGINE.AGE_ALLOWED_LIMITS = LBnds;
                AGE.AGENGINE.AGE_ALLOWED_DESCRIPTIONS = LNames;
                return;
            }

            for (int i = 0; i < LR.LicenseAreas.Count; i++)
            {
                LicenseAreaData AD = LR.LicenseAreas[i];
                List<Point> ListPoints = new List<Point>();
                AD.Points = AreaUtils.FromWKB(AD.WKB);
                foreach (var p in AD.Points)
                {
                    // ToUtm receives Y before X, so lat/long points are passed latitude first.
                    // Points already outside the lat/long range are copied unchanged.
                    if (CoordinateSystemConversion.IsLatLong(p.X, p.Y))
                    {
                        Point utmpt = CoordinateSystemConversion.ToUtm(p.Y, p.X);
                        ListPoints.Add(utmpt);
                    }
                    else
                    {
                        ListPoints.Add(new Point(p.X, p.Y));
                    }
                }

                var pnts = ListPoints.ToCoordinateList_NTS();
                // Both bitmaps share one colour and differ in the last arguments (5 versus 40, and
                // false for the small one); the small one goes to the tile image list.
                Bitmap bmpLarge = AGE.AGENGINE.AGE_BITMAP(pnts, 0x42, 0xC8, 0xF6, 5);
                Bitmap bmpSmall = AGE.AGENGINE.AGE_BITMAP(pnts, 0x42, 0xC8, 0xF6, 40, false);
                AttributesJSON attributes = new AttributesJSON();
                string json = AD.AttributesJSON;
                // Only the exact text "{}" gets the default description. Any other JSON is
                // deserialized, and if it has no Name the description stays "".
                if(json != "{}")
                    attributes = JsonConvert.DeserializeObject<AttributesJSON>(json);
                else
                {
                    attributes.Name = str_no_description;
                }


                AREA_OBJ AO = new AREA_OBJ
                {
                    AreaData = AD,
                    BitmapLarge = bmpLarge,
                    BitmapSmall = bmpSmall,
                    Description = attributes.Name,
                    Points = ListPoints
                };
                _LAREAS.Add(AO);
            }
            // Sorting AREA_OBJ records keeps each area's points, bitmaps and server data together,
            // so the parallel lists below stay aligned.
            _LAREAS = _LAREAS.OrderBy(x => x.Description).ToList();

            for (int k = 0; k < _LAREAS.Count; k++)
            {
                AREA_OBJ AO = _LAREAS[k];
                imListSmall.Images.Add(AO.BitmapSmall);
                LLarge.Add(AO.BitmapLarge);
                LAreas.Add(AO.AreaData.AreaSize.HasValue ? AO.AreaData.AreaSize.Value : 0);
                LNames.Add(AO.Description);
                LBnds.Add(AO.Points);
            }
            _areaRet = new AREA_RET()
            {
                RETURN = 1,
                LBoundaries = LBnds,
                LDescriptions = LNames
            };
            // These are assignments of the same list references, not copies, so DBase, the engine
            // and _areaRet share the lists filled above.
            DBase.LBndsCadastradas = LBnds;
            AGE.AGENGINE.AGE_ALLOWED_LIMITS = LBnds;
            AGE.AGENGINE.AGE_ALLOWED_DESCRIPTIONS = LNames;

        }

        private void PopulateAreasWindow()
        {
            double Used = 0, Bought = 0, Available = 0;
            LAreas = new List<double>();
            LNames = new List<string>();
            LLarge = new List<Bitmap>();
            LBnds = new List<List<Point>>();

            Bought = DBase.BoughtArea;
            Used = DBase.UsedArea;
            Available = DBase.AvailableArea;

            // The selected label starts at zero and is replaced by the first area's size at the
            // end, if any areas exist.
            lbAreaSelecionada.Text = str_area_selected + ": " + Area_Str(0, unitOri, unitDest, "0.00");
            lbAreaTotal.Text = str_area_used + ": " + Area_Str(Used, unitOri, unitDest, "0.00");
            lbAreaDisponivel.Text = str_area_available + ": " + Area_Str(Available, unitOri, unitDest, "0.00");
            lbAreaComprada.Text = str_area_bought + ": " + Area_Str(Bought, unitOri, unitDest, "0.00");

            lvBoundaries.Clear();

            // Registering is enabled only when some area is still available; the designer starts
            // the button disabled.
            if (Available > 0)
                btnCadastrar.Enabled = true;

            // With no areas the labels stay filled and the list stays empty.
            if (_LAREAS.Count == 0)
            {
                pictureBox1.Image = null;
                return;
            }

            // Add Group - LIMITES
            ListViewGroup llg = lvBoundaries.Groups.Add(str_boundaries, str_boundaries_registereds);

            for (int k = 0; k < _LAREAS.Count; k++)
            {
                AREA_OBJ AO = _LAREAS[k];
                imListSmall.Images.Add(AO.BitmapSmall);
                LLarge.Add(AO.BitmapLarge);
                LAreas.Add(AO.AreaData.AreaSize.HasValue?AO.AreaData.AreaSize.Value:0);
                LNames.Add(AO.Description);
                LBnds.Add(AO.Points);

                // ImageIndex k matches the k-th sorted area because images were added in that same
                // order; Tag carries the AREA_OBJ for the selection handler.
                ListViewItem axItem = new ListViewItem()
                {
                    Tag = AO,
                    Name = AO.Description,
                    Text = AO.Description,
                    ImageIndex = k,
                    Group = llg
                };
                lvBoundaries.Items.Add(axItem);
                
            }
            // The first area's picture and size are shown even though no item is selected yet.
            pictureBox1.Image = LLarge[0];
            lbAreaSelecionada.Text = str_area_selected + ": " + Area_Str(LAreas[0], unitOri, unitDest, "0.00");
        }

        /// <summary>
        /// Groups one area's server record, converted points, description and bitmaps so they move
        /// together when sorted.
        /// </summary>
        private class AREA_OBJ
        {
            internal LicenseAreaData AreaData;
            internal List<Point> Points;
            internal string Description;
            internal Bitmap BitmapLarge, BitmapSmall;
        }

        internal class AttributesJSON
        {
            /// <summary>
            /// The empty default is what a JSON object without a Name property leaves in place.
            /// </summary>
            public string Name = "";
        }

        public static bool AddNewArea(List<List<Point>> LLPoints, string Description, int EPSG_IN)
        {
            // The description is first passed through ValidateString with the listed punctuation
            // and replaced by that result; a null or empty result falls back to
            // str_no_description.
            if (string.IsNullOrEmpty(Description = ValidateString(Description,
                new List<string> { ".", ",", ";", " ", "_", "-", "(", ")", "[", "]", "'","$", "%", "&" })))
            {
                Description = str_no_description;
            }
            // silentMode is always false on this path.
            bool Ret = DBase.SetArea(LLPoints, Description, EPSG_IN, false);
            return Ret;
        }

        public static bool AddNewArea_CRM(List<List<Point>> LLPoints, List<string> LDescriptions, int EPSG_IN, bool silentMode)
        {
            for(int i = 0;i< LDescriptions.Count; i++)
            {
                // Each description is replaced in the caller's own list, so the caller sees the
                // cleaned values.
                if (string.IsNullOrEmpty(LDescriptions[i] = ValidateString(LDescriptions[i],
                new List<string> { ".", ",", ";", " ", "_", "-", "(", ")", "[", "]", "'", "$", "%", "&" })))
                {
                    LDescriptions[i] = str_no_description;
                }
            }
            // Sends the literal "EXPORT" as the single description and the cleaned list alongside.
            bool Ret = DBase.SetArea(LLPoints, "EXPORT", EPSG_IN, silentMode, LDescriptions);
            return Ret;
        }

        private void lvBoundaries_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // The event fires once for each item that changes. The image follows a new item only
            // while exactly one item is selected.
            if (e.IsSelected & lvBoundaries.SelectedItems.Count == 1)
            {
                posImage = e.ItemIndex;
                pictureBox1.Image = LLarge[e.ItemIndex];
            }
            else if (!e.IsSelected && e.ItemIndex == posImage)
            {
                if (lvBoundaries.SelectedItems.Count == 0)
                {
                    posImage = -1;
                    pictureBox1.Image = null;
                }
                else
                {
                    posImage = lvBoundaries.SelectedItems[0].Index;
                    pictureBox1.Image = LLarge[lvBoundaries.SelectedItems[0].Index];
                }
            }


            // LSelected and the total are rebuilt from the whole current selection on every event.
            // For example, selected areas of 2.5 and 4.0 give a total of 6.5.
            LSelected.Clear();
            double areaSelected = 0;
            if (lvBoundaries.SelectedItems.Count == 0)
            {
                btnDraw.Enabled = false;
                pictureBox1.Image = null;
            }
            else
            {
                btnDraw.Enabled = true;
                for (int i = 0; i < lvBoundaries.SelectedItems.Count; i++)
                {
                    var st = lvBoundaries.SelectedItems[i];
                    areaSelected += LAreas[st.Index];
                    AREA_OBJ AO = (AREA_OBJ)(st.Tag);
                    LSelected.Add(AO.Points);
                }
            }
            lbAreaSelecionada.Text = str_area_selected + ": " + Area_Str(areaSelected, unitOri, unitDest, "0.00");
        }

        private void btnCadastrar_Click(object sender, EventArgs e)
        {
            // The designer sets DialogResult OK on this button, so the form closes with RETURN 1
            // and every registered boundary.
            _areaRet = new AREA_RET()
            {
                RETURN = 1,
                LBoundaries = LBnds,
                LDescriptions = LNames
            };

        }

        private void btnDraw_Click(object sender, EventArgs e)
        {
            // Returns only the selected boundaries, with RETURN 2; LSelected is the same list that
            // selection events rebuild.
            _areaRet = new AREA_RET()
            {
                RETURN = 2,
                LBoundaries = LSelected
            };
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            _areaRet = new AREA_RET()
            {
                RETURN = 0
            };
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only a bare Escape cancels; the key is still passed to the base class afterwards.
            if (ModifierKeys == Keys.None && (keyData == Keys.Escape))
            {
                _areaRet = new AREA_RET()
                {
                    RETURN = 0
                }; DialogResult = DialogResult.Cancel; Close();
            }

            return base.ProcessDialogKey(keyData);
        }

        private void AREAS_Load(object sender, EventArgs e)
        {
            btnDraw.Enabled = false;
            _areaRet = new AREA_RET();
            LSelected.Clear();
            // The flag is set just before the test, so each Load fetches from the server,
            // repopulates the window and then clears the flag.
            reloadFromServer = true;
            if (reloadFromServer)
            {
                GetAreasFromServer();
                PopulateAreasWindow();
                reloadFromServer = false;
            }
            else
                PopulateAreasWindow();
        }
    }
}
