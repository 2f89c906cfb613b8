/*
 * Builds the Trimble Ag import tree on this form and reads the checked items from it into
 * featuresets. PopulateTrimble turns a catalog summary into client, farm and field nodes, and
 * AddFieldContents hangs boundary, guidance, landmark and task nodes under each field, storing the
 * source object in each node's Tag. ReadAgData later walks that tree exactly four levels deep and
 * passes each checked item's Tag to the shared TRIMBLE instance for extraction. ConnectTrimbleAg,
 * PopulateTrimbleAgOrgs and GetTrimbleAgCFT connect, list organizations in the combo box, and load
 * clients, farms and fields for the chosen one, in that order.
 */
using AGInterfaces.Models;
using AGK_Translation_Loader;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Teltano.GeoAPI;
using Teltano.TRIMBLE.AgAPI;
using Teltano.TRIMBLE.AgAPI.Models;
using Trimble.Ag.FarmModel;
using Trimble.Ag.FarmModel.Extensions;
using Trimble.Ag.FarmModel.Guidance;
using Trimble.Ag.FarmModel.Spatial;
using static AGInterfaces.Models.TRIMBLE;
using Task = Trimble.Ag.FarmModel.Task;
using Field = Trimble.Ag.FarmModel.Field;
using Client = Trimble.Ag.FarmModel.Client;
using Landmark = Trimble.Ag.FarmModel.Landmark;
using Line = Trimble.Ag.FarmModel.Spatial.Line;
using Polygon = Trimble.Ag.FarmModel.Spatial.Polygon;

namespace AGInterfaces
{
    public partial class IMPORT : Form
    {
        #region TRIMBLE AG
        /// <summary>
        /// Adds one root node per client (sorted by name), a farm node per farm whose Client key
        /// matches, and a field node per field whose Farm key matches, reusing an existing node
        /// with the same key instead of adding a duplicate. Fields with a null Farm are set aside
        /// first and attached at the end under a localized placeholder client and farm, so no field
        /// is dropped from the tree.
        /// </summary>
        private void PopulateTrimble(Summary _catalog)
        {
            TreeNode _TreeClient = null;
            TreeNode _TreeFarm = null;
            TreeNode _TreeField = null;
            TreeNode[] _TreeNodes = null;

            //Talhões sem fazenda
            List<Field> _fields = _catalog.Fields.Where(x => x.Farm == null).OrderBy(x => x.Name).ToList();
            // Node keys are lower-cased names while the text keeps the original case, so the key
            // is used for lookup and the text for display.
            List<Client> _Clients = _catalog.Clients.OrderBy(x => x.Name).ToList();
            for (int i = 0; i < _Clients.Count; i++)
            {
                var _Client = _Clients.ElementAt(i);
                _TreeNodes = tree.Nodes.Find(_Client.Name, false);
                if (_TreeNodes.Length == 0)
                {
                    _TreeClient = tree.Nodes.Add(_Client.Name.ToLowerInvariant(), _Client.Name);
                }
                else
                {
                    _TreeClient = _TreeNodes[0];
                }

                //Fazendas
                var _Farms = _catalog.Farms.Where(x => x.Client.Key == _Client.Key).OrderBy(x => x.Name).ToList();
                // Farms are matched by Client.Key, not by name, so two clients that share a name
                // still get only their own farms.
                for (int j = 0; j < _Farms.Count; j++)
                {
                    var _Farm = _Farms[j];
                    _TreeNodes = _TreeClient.Nodes.Find(_Farm.Name.ToLowerInvariant(), false);
                    if (_TreeNodes.Length == 0)
                    {
                        _TreeFarm = _TreeClient.Nodes.Add(_Farm.Name.ToLowerInvariant(), _Farm.Name);
                    }
                    else
                    {
                        _TreeFarm = _TreeNodes[0];
                    }

                    //Talhões da fazenda
                    List<Field> _fieldsFarm = _catalog.Fields.Where(x => x.Farm != null && x.Farm.Key == _Farm.Key).OrderBy(x => x.Name).ToList();
                    // Each field node is then filled with its contents, whether the node is new or
                    // was found already present.
                    for (int k = 0; k < _fieldsFarm.Count; k++)
                    {
                        var _field = _fieldsFarm[k];
                        _TreeNodes = _TreeFarm.Nodes.Find(_field.Name.ToLowerInvariant(), false);
                        if (_TreeNodes.Length == 0)
                        {
                            _TreeField = _TreeFarm.Nodes.Add(_field.Name.ToLowerInvariant(), _field.Name);
                        }
                        else
                        {
                            _TreeField = _TreeNodes[0];
                        }
                        AddFieldContents(_field, _TreeField);
                    }
                }
            }
            // Farm-less fields go under a client node and a farm node that both use the localized
            // "@NotDefinedName" text as key and label.
            if (_fields.Count > 0)
            {
                string _key = I18n.TXT("@NotDefinedName");
                _TreeClient = tree.Nodes.Add(_key, _key);
                _TreeFarm = _TreeClient.Nodes.Add(_key, _key);
                foreach (Field _field in _fields)
                {
                    _TreeNodes = _TreeFarm.Nodes.Find(_field.Name.ToLowerInvariant(), false);
                    if (_TreeNodes.Length == 0)
                    {
                        _TreeField = _TreeFarm.Nodes.Add(_field.Name.ToLowerInvariant(), _field.Name);
                    }
                    else
                    {
                        _TreeField = _TreeNodes[0];
                    }
                    AddFieldContents(_field, _TreeField);
                }
            }
        }
        /// <summary>
        /// Adds the importable items of one field as children of its tree node, each with a label
        /// of "(kind) name [local date]" and the object that ReadAgData will later extract stored
        /// in the node's Tag. Boundary, curves, AB lines, adaptive lines, obstacles, flags and
        /// tasks are each handled in turn; kinds with nothing to show add no node.
        /// </summary>
        private void AddFieldContents(Field field, TreeNode nodeTal)
        {
            Field _field = field;

            //Limites
            if (_field.Boundary != null)
            {
                // The boundary is wrapped together with its update time so the Tag carries both;
                // the date suffix is added only when BoundaryUpdatedUTC has a value.
                BOUNDARY _bdy = new(_field.Boundary, _field.BoundaryUpdatedUTC);
                var _id = "(" + NomeAmigavel("Boundary") + ")";
                if (_field.BoundaryUpdatedUTC.HasValue)
                {
                    _id += " [" + _field.BoundaryUpdatedUTC.Value.ToLocalTime().ToString(_dateFormatInfo) + "]";
                }
                var _node = nodeTal.Nodes.Add(_id.ToLowerInvariant(), _id);
                _node.Tag = _bdy;
            }

            //Guias
            if (_field.GuidanceGroups.Count > 0)
            {
                List<Pattern> _c = new List<Pattern>();//curvas
                List<Pattern> _l = new List<Pattern>();//linhas

                //Classificando as guias
                foreach (PatternGroup _group in _field.GuidanceGroups)
                {
                    foreach (var _pattern in _group.Patterns.ToList())
                    {
                        // Patterns are classified by their runtime class name; any pattern whose
                        // class is neither Curve nor ABLine gets no node.
                        var _draw = _pattern.GetType().Name;
                        if (_draw == "Curve")
                        {
                            _c.Add(_pattern);
                        }
                        else if (_draw == "ABLine")
                        {
                            _l.Add(_pattern);
                        }
                    }
                }
                // Curves are listed before AB lines, and each group is sorted by name on its own.
                if (_c.Count > 0)
                {
                    foreach (Pattern _guia in _c.OrderBy(x => x.Name))
                    {
                        var _id = "(" + NomeAmigavel("Curve") + ") " + _guia.Name;
                        if (_guia.UpdatedUTC.HasValue)
                        {
                            _id += " [" + _guia.UpdatedUTC.Value.ToLocalTime().ToString(_dateFormatInfo) + "]";
                        }
                        var _node = nodeTal.Nodes.Add(_id.ToLowerInvariant(), _id);
                        _node.Tag = _guia;
                    }
                }

                if (_l.Count > 0)
                {
                    foreach (Pattern _guia in _l.OrderBy(x => x.Name))
                    {
                        var _id = "(" + NomeAmigavel("ABLine") + ") " + _guia.Name;
                        if (_guia.UpdatedUTC.HasValue)
                        {
                            _id += " [" + _guia.UpdatedUTC.Value.ToLocalTime().ToString(_dateFormatInfo) + "]";
                        }
                        var _node = nodeTal.Nodes.Add(_id.ToLowerInvariant(), _id);
                        _node.Tag = _guia;
                    }
                }
            }

            //Obstáculos, Flags e pontos de aplicação ADAPTATIVA
            List<Landmark> _landmarks = _field.GetLandmarks(true, false).ToList();
            // Landmarks are sorted into three buckets by type and, for Adaptive ones, by geometry
            // class: Line goes to lines, Point to flags, Polygon or MultiPolygon to obstacles, and
            // any other geometry is ignored. Obstacle2Point landmarks count as flags, and every
            // remaining type counts as an obstacle.
            List<Landmark> _myLines = new List<Landmark>();
            List<Landmark> _myObstacles = new List<Landmark>();
            List<Landmark> _myFlags = new List<Landmark>();
            if (_landmarks.Count > 0)
            {
                foreach (Landmark _landmark in _landmarks)
                {
                    if (_landmark.Type == LandmarkType.Adaptive)
                    {
                        var tipo = _landmark.Geometry.GetType().ToString();
                        if (tipo == "Trimble.Ag.FarmModel.Spatial.Line")
                        {
                            _myLines.Add(_landmark);
                        }
                        else if (tipo == "Trimble.Ag.FarmModel.Spatial.Point")
                        {
                            _myFlags.Add(_landmark);
                        }
                        else if (tipo == "Trimble.Ag.FarmModel.Spatial.Polygon" | tipo == "Trimble.Ag.FarmModel.Spatial.MultiPolygon")
                        {
                            _myObstacles.Add(_landmark);
                        }
                    }
                    else if (_landmark.Type == LandmarkType.Obstacle2Point)
                    {
                        _myFlags.Add(_landmark);
                    }
                    else
                    {
                        // For these polygon types the first vertex of the first ring is compared
                        // with the first vertex of each boundary polygon's first ring; an exact
                        // latitude and longitude match marks the landmark as the field boundary
                        // itself, and it is skipped rather than listed as an obstacle.
                        if (_landmark.Type == LandmarkType.ExclusionPolygon | _landmark.Type == LandmarkType.Obstacle | _landmark.Type == LandmarkType.PartialObstacle)
                        {
                            // The cast assumes the geometry of these three types is a single
                            // Polygon with at least one ring holding at least one point.
                            Polygon _polygon = (Polygon)_landmark.Geometry;
                            Line _line = _polygon[0];
                            var _point = _line[0];
                            bool _isBoundary = false;
                            // The loop runs only when the field has a boundary.
                            if (_field.Boundary != null)
                            foreach (Polygon _border in _field.Boundary)
                            {
                                var _line2 = _border[0];
                                var _point2 = _line2[0];
                                if (_point.Latitude == _point2.Latitude && _point.Longitude == _point2.Longitude)
                                {
                                    _isBoundary = true;
                                    break;
                                }
                            }
                            if (_isBoundary)
                            {
                                continue;
                            }
                        }
                        _myObstacles.Add(_landmark);
                    }
                }

                //LINHAS
                if (_myLines.Count > 0)
                {
                    // Adaptive lines are grouped by name, so each distinct name gives one node
                    // whose Tag is the whole list of lines with that name; for example three lines
                    // named "A" and one named "B" give two nodes.
                    List<IGrouping<string, Landmark>> _adaptives = _myLines.OrderBy(x => x.Name).GroupBy(x => x.Name).ToList();
                    foreach (var _adaptive in _adaptives)
                    {
                        var _id = "(" + NomeAmigavel("Adaptive") + ") " + _adaptive.Key;
                        // The date shown for a group is taken from its first member only.
                        var _ada = _adaptive.ToList()[0];
                        if (_ada.UpdatedUTC.HasValue)
                        {
                            _id += " [" + _ada.UpdatedUTC.Value.ToLocalTime().ToString(_dateFormatInfo) + "]";
                        }
                        var _node = nodeTal.Nodes.Add(_id.ToLowerInvariant(), _id);
                        _node.Tag = _adaptive.ToList();
                    }
                }

                //OBSTÁCULOS
                if (_myObstacles.Count > 0)
                {
                    // All obstacles share one node with the full list as Tag, and the date shown
                    // comes from the first obstacle in the list; flags are handled the same way
                    // below.
                    var _id = NomeAmigavel("Obstacle");
                    var _ada = _myObstacles[0];
                    if (_ada.UpdatedUTC.HasValue)
                    {
                        _id += " [" + _ada.UpdatedUTC.Value.ToLocalTime().ToString(_dateFormatInfo) + "]";
                    }
                    var _node = nodeTal.Nodes.Add(_id.ToLowerInvariant(), _id);
                    _node.Tag = _myObstacles;
                }

                //FLAGS
                if (_myFlags.Count > 0)
                {
                    var _id = NomeAmigavel("Flag");
                    var _ada = _myFlags[0];
                    if (_ada.UpdatedUTC.HasValue)
                    {
                        _id += " [" + _ada.UpdatedUTC.Value.ToLocalTime().ToString(_dateFormatInfo) + "]";
                    }
                    var _node = nodeTal.Nodes.Add(_id.ToLowerInvariant(), _id);
                    _node.Tag = _myFlags;
                }
            }

            //Tarefas
            IEnumerable<Task> _tasks = ((TRIMBLE)_impInstance).summaryR.Tasks
                .Where(x => x.Field != null && x.Field.Key == _field.Key)
                .OrderByDescending(x => x.StartedUTC);
            // Tasks come from the summaryR catalog of the shared TRIMBLE instance, not from the
            // field, and are matched by field key and listed with the most recently started first.
            foreach (Task _tarefa in _tasks)
            {
                // Tasks without sessions are not listed, because the label and product text below
                // read the first session.
                if (_tarefa.Sessions == null || _tarefa.Sessions.Count == 0)
                {
                    continue;
                }
                // The label is built as "(type) name - crop - product + product [date]", and
                // OPERACAO_TIPO, OPERACAO_NOME and PRODUTO on the TASK copy the same parts. For
                // example, type Planting, name "T1", crop "Soy" and products A and B give
                // "(Planting) T1 - Soy - A + B" and PRODUTO "Soy - A + B".
                TASK _myTask = new(_tarefa);
                Session _sessao = _tarefa.Sessions[0];
                var opTelemetrica = NomeAmigavel(_tarefa.Type.ToString());
                var _id = "(" + opTelemetrica + ")";

                _myTask.OPERACAO_TIPO = "(" + opTelemetrica + ")";
                if (!string.IsNullOrEmpty(_tarefa.Name))
                {
                    _id += " " + _tarefa.Name;
                    _myTask.OPERACAO_NOME = _tarefa.Name;
                }
                if (_tarefa.Crop != null)
                {
                    _id += " - " + _tarefa.Crop.Name;
                    _myTask.PRODUTO = _tarefa.Crop.Name;
                }
                // Only the first session's products are listed, and products with a null Product
                // are skipped.
                if (_sessao.Products != null && _sessao.Products.Count > 0)
                {
                    _id += " - ";
                    if (_tarefa.Crop != null)
                    {
                        _myTask.PRODUTO += " - ";
                    }
                    foreach (ProductUse _prod in _sessao.Products)
                    {
                        if (_prod.Product != null)
                        {
                            _id += _prod.Product.Name + " + ";
                            _myTask.PRODUTO += _prod.Product.Name + " + ";
                        }
                    }
                    // Each product adds a trailing " + ", so the last one is cut by three
                    // characters from both the label and PRODUTO; when no product had a name, the
                    // label keeps its trailing " - ".
                    if (_id.EndsWith(" + "))
                    {
                        _id = _id.Substring(0, _id.Length - 3);
                        _myTask.PRODUTO = _myTask.PRODUTO.Substring(0, _myTask.PRODUTO.Length - 3);
                    }
                }
                if (_tarefa.UpdatedUTC.HasValue)
                {
                    _id += " [" + _tarefa.UpdatedUTC.Value.ToLocalTime().ToString(_dateFormatInfo) + "]";
                }
                // The node key is the lower-cased type name alone, so several tasks of the same
                // type share one key while keeping distinct labels.
                var _node = nodeTal.Nodes.Add(opTelemetrica.ToLowerInvariant(), _id);
                _node.Tag = _myTask;
            }
        }
        /// <summary>
        /// Extracts every checked item node into featuresets appended to LFS, coloring each node to
        /// show progress: green while it is read, blue and unchecked on success, and red with
        /// _anyEmpty set when extraction fails or returns no features. Only nodes at the fourth
        /// level (client, farm, field, item) are visited.
        /// </summary>
        private void ReadAgData(List<Featureset> LFS)
        {
            TRIMBLE _myInstance = (TRIMBLE)_impInstance;
            // Shapefile conversion forces output in EPSG 4326 (WGS 84 longitude and latitude);
            // otherwise the form's projection EPSG_PROJ is used.
            if (_convert2shp)
            {
                _myInstance.EPSG_OUT = 4326;
            }
            else
            {
                _myInstance.EPSG_OUT = EPSG_PROJ;
            }
            // These options are copied into static members of TRIMBLE before any extraction, so
            // every ExtraiDados call in this loop sees the same settings.
            TRIMBLE.ckbAtts = ckbAtts.Checked;
            TRIMBLE._percent = _percent;
            TRIMBLE._fator = _fator;
            foreach (TreeNode nodeClient in tree.Nodes)
            {
                foreach (TreeNode nodeFarm in nodeClient.Nodes)
                {
                    foreach (TreeNode nodeField in nodeFarm.Nodes)
                    {
                        foreach (TreeNode nodeItem in nodeField.Nodes)
                        {
                            if (nodeItem.Checked)
                            {
                                var tag = nodeItem.Tag;
                                // The status label is repainted at once because the loop runs
                                // without returning to the message loop between items.
                                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Extrair") + ": " + nodeItem.Text + "...";
                                statusStrip.Update();

                                //Colore o nó atual de "verde" para indicar leitura
                                tree.Invoke(new Action(() =>
                                {
                                    nodeItem.ForeColor = Color.Green;
                                    tree.Update();
                                }));

                                (bool r, Featureset fs) = _myInstance.ExtraiDados(tag, nodeItem.Text, nodeClient.Text, nodeFarm.Text, nodeField.Text);
                                // Success needs both a true result and at least one feature.
                                if (r & fs.Features.Count > 0)
                                {
                                    // Missing attribute fields are added across the features
                                    // before the set is stored, exported or converted.
                                    fs.Features.AddMissingFields();

                                    //Colore o nó atual de "azul" para indicar que foi concluído
                                    tree.Invoke(new Action(() =>
                                    {
                                        nodeItem.Checked = false;
                                        nodeItem.ForeColor = Color.Blue;
                                        tree.Update();
                                    }));

                                    // The source set is added to LFS before any coverage or line
                                    // set derived from it, so derived sets always follow their
                                    // source in the list.
                                    LFS.Add(fs);

                                    if (_LATTs?.Count > 0)
                                    {
                                        ExportFullAttNames(";", _LATTs, nodeItem.Text, nodeClient.Text, nodeFarm.Text, nodeField.Text);
                                    }

                                    if (ckbGenerateSHP.Checked || _convert2shp)
                                    {
                                        Convert2Shapefile(fs, nodeItem.Text, nodeClient.Text, nodeFarm.Text, nodeField.Text);
                                    }

                                    Featureset fsNew = null;
                                    if (ckbCoverages.Checked)
                                    {
                                        // Coverage polygons are built from the points using the
                                        // coverage width and the link distance only when the
                                        // coverage option is checked; an empty result adds
                                        // nothing.
                                        fsNew = fs.Points2Coverage(_coverageWidth, _distLiga);
                                    }
                                    if ( fsNew != null && fsNew.Features.Count > 0)
                                    {
                                        LFS.Add(fsNew);
                                        if (ckbGenerateSHP.Checked || _convert2shp)
                                        {
                                            Convert2Shapefile(
                                                fsNew,
                                                nodeItem.Text,
                                                nodeClient.Text,
                                                nodeFarm.Text,
                                                nodeField.Text,
                                                "COVERAGES"
                                            );
                                        }
                                    }

                                    // Lines built from the points use the same link distance and
                                    // are written to a "LINES" shapefile, just as coverages go to
                                    // "COVERAGES".
                                    Featureset fsLineFromPoints = null;
                                    if (ckbLinesSHP.Checked)
                                    {
                                        fsLineFromPoints = fs.Points2Line(_distLiga);
                                    }
                                    if (fsLineFromPoints != null && fsLineFromPoints.Features.Count > 0)
                                    {
                                        LFS.Add(fsLineFromPoints);
                                        if (ckbGenerateSHP.Checked || _convert2shp)
                                        {
                                            Convert2Shapefile(
                                                fsLineFromPoints,
                                                nodeItem.Text,
                                                nodeClient.Text,
                                                nodeFarm.Text,
                                                nodeField.Text,
                                                "LINES"
                                            );
                                        }
                                    }
                                }
                                else
                                {
                                    // A failed or empty item stays checked, so it is still
                                    // selected in the tree after the run.
                                    _anyEmpty = true;
                                    tree.Invoke(new Action(() =>
                                    {
                                        nodeItem.ForeColor = Color.Red;
                                        tree.Update();
                                    }));
                                    lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Vazio");
                                    statusStrip.Update();
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Connects to Trimble Ag and fills the organization combo box, blocking the calling thread
        /// on each async call. The client object is created once and reused, and both connection
        /// and organization loading are skipped when they have already succeeded; any exception is
        /// shown in a message box.
        /// </summary>
        private void ConnectTrimbleAg()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lbStatus.Text = I18n.TXT("@TAP_CONECTANDO");
                ExpandCollapsePanel(true);
                if (_trimbleAg == null)
                {
                    // The client is created with the form's projection only on first use; later
                    // calls reuse it.
                    _trimbleAg = new TRIMBLE_AG(EPSG_PROJ);
                }
                // The shared import instance is pointed at the Trimble Ag client so the rest of
                // the form works through it.
                _impInstance = _trimbleAg;
                if (TRIMBLE_AG._apiClient == null)
                {
                    // The API client is static on TRIMBLE_AG, so a connection made earlier is
                    // reused and connecting is only attempted when it is null.
                    _trimbleAg.ConnectTrimbleAg().ConfigureAwait(false).GetAwaiter().GetResult();
                }
                // If connecting still left no API client, the method returns without a message.
                if (TRIMBLE_AG._apiClient == null)
                {
                    return;
                }
                if (_trimbleAg._LOrgs == null || _trimbleAg._LOrgs.Count == 0)
                {
                    _trimbleAg.GetOrgs().ConfigureAwait(false).GetAwaiter().GetResult();
                }
                // An empty organization list is reported through the status label and then thrown,
                // so the catch below also shows it in a message box.
                if (_trimbleAg._LOrgs.Count > 0)
                {
                    lbStatus.Text = I18n.TXT("@OPC_CONECTADO");
                    PopulateTrimbleAgOrgs(_trimbleAg._LOrgs);
                }
                else
                {
                    lbStatus.Text = I18n.TXT("@OPC_ORGANIZACAO_ERRO");
                    throw new Exception(I18n.TXT("@OPC_ORGANIZACAO_ERRO"));
                }
            }
            catch (Exception e)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(
                    e.Message,
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error
                );
            }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Fills the combo box with organization names in list order, so a combo index equals the
        /// index into the same list, which GetTrimbleAgCFT relies on. A null or empty list leaves
        /// the combo box unchanged; otherwise the first organization is selected.
        /// </summary>
        private void PopulateTrimbleAgOrgs(List<Organization> LOrgs)
        {
            if (LOrgs == null || LOrgs.Count == 0)
            {
                return;
            }
            cbxOrgs.Items.Clear();
            foreach (var item in LOrgs)
            {
                cbxOrgs.Items.Add(item.Name);
            }
            cbxOrgs.SelectedIndex = 0;
        }
        /// <summary>
        /// Loads the clients, farms and fields of the organization selected in the combo box, in
        /// that order, then rebuilds the tree from them. A failure while loading is shown but the
        /// tree is still repopulated with whatever was loaded; the status label is cleared at the
        /// end in every case.
        /// </summary>
        private void GetTrimbleAgCFT()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var _selectedIndex = cbxOrgs.SelectedIndex;
                // The combo index is used directly into _LOrgs; with nothing selected the index is
                // -1 and the exception goes to the outer catch.
                var _oID = _trimbleAg._LOrgs[_selectedIndex].Id;
                try
                {
                    lbStatus.Text = I18n.TXT("@ObtendoDados") + ": " + cbxOrgs.SelectedItem?.ToString() + " - " + I18n.TXT("@Adapt_CLIENTE") + "...";
                    // Each resource is fetched synchronously so the status text shown matches the
                    // step in progress.
                    _trimbleAg.GetResource<Clients>(_oID).ConfigureAwait(false).GetAwaiter().GetResult();

                    lbStatus.Text = I18n.TXT("@ObtendoDados") + ": " + cbxOrgs.SelectedItem?.ToString() + " - " + I18n.TXT("@Adapt_FAZENDA") + "...";
                    _trimbleAg.GetResource<Farms>(_oID).ConfigureAwait(false).GetAwaiter().GetResult();

                    lbStatus.Text = I18n.TXT("@ObtendoDados") + ": " + cbxOrgs.SelectedItem?.ToString() + " - " + I18n.TXT("@Adapt_TALHAO") + "...";
                    _trimbleAg.GetResource<Fields>(_oID).ConfigureAwait(false).GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    // Errors from the three requests are caught here so the tree is still
                    // refreshed below.
                    lbStatus.Text = ex.Message;
                    MessageBox.Show(
                        ex.Message,
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
                }
                // The read-contents flag is reset before repopulating, because the tree now
                // reflects a fresh load.
                _haveReadContents = false;
                PopulateTrimbleAgCFTs();
            }
            catch (Exception ex)
            {
                lbStatus.Text = ex.Message;
                MessageBox.Show(
                    ex.Message,
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error
                );
            }
            finally
            {
                // Clearing runs in finally, so any error text placed in the status label is
                // removed once the message box has been closed.
                lbStatus.Text = "";
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion


    }
}
