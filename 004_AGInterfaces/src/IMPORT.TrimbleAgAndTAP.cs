/*
 * Imports data from two farm cloud services into the import dialog. For Trimble Ag, it loads the
 * resources of the organization chosen in cbxOrgs into the lists held by _trimbleAg, and builds a
 * tree of clients, farms and fields from them. When a field node is first expanded, the field is
 * filled with branches for boundaries, landmarks, guidance lines and field operations.
 * ReadTrimbleAgItems then turns every checked branch into featuresets, and can also write
 * shapefiles. For TAP, it connects a shared client and fetches clients. The _haveReadContents flag
 * decides whether the next content read is a full organization load or a lighter per-field
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Teltano.GeoAPI;
using Teltano.TRIMBLE.AgAPI.Models;
using AGInterfaces.Models;
using static AGInterfaces.Models.TRIMBLE;

namespace AGInterfaces
{
    public partial class IMPORT : Form
    {
        /// <summary>
        /// Blocks the calling thread on each request through GetAwaiter().GetResult(), so the form
        /// does not respond while data loads. On the first call it loads boundaries, guidance
        /// lines, optional landmarks, crop zones and field operations for the organization.
        /// Boundaries, crop zones and operations are always requested with a null id. On later
        /// calls it reloads only guidance lines and, if asked, landmarks for objId.
        /// </summary>
        private void GetTrimbleAgContents(string objId = null, bool landMarks = false)
        {
            // A negative SelectedIndex, meaning no organization is selected, fails on the next
            // line, which is outside any try block, so the caller must handle it.
            int ind = cbxOrgs.SelectedIndex;
            string OrgId = _trimbleAg._LOrgs[ind].Id;
            if (!_haveReadContents)
            {
                // mensagem de que está acessando os dados...
                Cursor.Current = Cursors.WaitCursor;
                // The first failing request shows a message box and skips every request after it,
                // but the flag check below still runs.
                try
                {
                    lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@ObtendoDados") + ": " + cbxOrgs.SelectedItem?.ToString() + " - Boundaries...";
                    _trimbleAg.GetResource<Boundaries>(OrgId, null).ConfigureAwait(false).GetAwaiter().GetResult();

                    lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@ObtendoDados") + ": " + cbxOrgs.SelectedItem?.ToString() + " - GuidanceLines...";
                    _trimbleAg.GetResource<GuidanceLines>(OrgId, objId).ConfigureAwait(false).GetAwaiter().GetResult();
                    if (landMarks)
                    {
                        lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@ObtendoDados") + ": " + cbxOrgs.SelectedItem?.ToString() + " - Landmarks...";
                        _trimbleAg.GetResource<Landmarks>(OrgId, objId).ConfigureAwait(false).GetAwaiter().GetResult();
                    }
                    lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@ObtendoDados") + ": " + cbxOrgs.SelectedItem?.ToString() + " - CropZones...";
                    _trimbleAg.GetResource<CropZones>(OrgId, null).ConfigureAwait(false).GetAwaiter().GetResult();
                    lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@ObtendoDados") + ": " + cbxOrgs.SelectedItem?.ToString() + " - Tasks...";
                    _trimbleAg.GetResource<FieldOperations>(OrgId, null).ConfigureAwait(false).GetAwaiter().GetResult();
                }
                catch (Exception e)
                {
                    // erro na falha de leitura
                    MessageBox.Show(e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // validação final para verificar a necessidade de ler novamente os dados do contents
                if (_trimbleAg._LBoundaries != null || _trimbleAg._LGuidances != null || _trimbleAg._LLandmarks != null || _trimbleAg._LCropZones != null || _trimbleAg._LFieldOperations != null)
                {
                    // The flag is set as soon as any one of the five lists is non-null. A partly
                    // failed first load therefore counts as done, and later calls never fetch
                    // boundaries, crop zones or operations again.
                    _haveReadContents = true;
                }

                // mensagem de fim da leitura
                Cursor.Current = Cursors.Default;
                lbStatus.Text = "";
            }
            else
            {
                // This refresh path has no try block, so request errors go straight to the caller.
                // FieldNodeExpandTrimbleAg catches them and shows them in the status bar.
                lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@ObtendoDados") + ": " + cbxOrgs.SelectedItem?.ToString() + " - GuidanceLines...";
                _trimbleAg.GetResource<GuidanceLines>(OrgId, objId).ConfigureAwait(false).GetAwaiter().GetResult();

                if (landMarks)
                {
                    lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@ObtendoDados") + ": " + cbxOrgs.SelectedItem?.ToString() + " - Landmarks...";
                    _trimbleAg.GetResource<Landmarks>(OrgId, objId).ConfigureAwait(false).GetAwaiter().GetResult();
                }
            }
        }

        // PopulaCFT adaptado para o Trimble Ag
        private void PopulateTrimbleAgCFTs()
        {
            // Rebuilds the tree from scratch at three levels: clients that are not retired, then
            // their farms sorted by name, then their fields sorted by name. Only field nodes get a
            // Tag, the Field object itself, which FieldNodeExpandTrimbleAg later casts back to a
            // Field.
            tree.Nodes.Clear();

            //Obtém os nodes dos Clients
            foreach (Client client in _trimbleAg._LClients.Where(x => !x.IsRetired))
            {
                TreeNode clientNode = tree.Nodes.Add(client.Name);

                // obtém os nodes das Farms
                foreach (var farm in _trimbleAg._LFarms.Where(x => x.ClientId == client.Id)
                                                       .OrderBy(x => x.Name)
                                                       .ToList())
                {
                    // adiciona os fields
                    var farmNode = clientNode.Nodes.Add(farm.Name);
                    foreach (Field field in _trimbleAg._LFields.Where(x => x.FarmId == farm.Id)
                                                               .OrderBy(x => x.Name)
                                                               .ToList())
                    {
                        var fieldNode = farmNode.Nodes.Add(field.Name);
                        fieldNode.Tag = field;
                    }
                }
            }

            // The expand handler loads a field only when its first child reads _charTemp, so the
            // nodes built here rely on that child being present.
            if (tree.Nodes.Count > 0)
            {
                tree.ExpandAll();
                LimpaNodesVazios(tree);
                AddTempNode();
                tree.Nodes[0].EnsureVisible();
            }
        }

        // popula as tabelas por field selecionado
        private void PopulateTrimbleAgFieldContents(Teltano.TRIMBLE.AgAPI.Models.Field field,
                                                    TreeNode nodeTal)
        {
            // BOUNDARY (branch)
            var LBoundaries = _trimbleAg._LBoundaries?.Where(x => !x.IsRetired && x.FieldId == field.Id).ToList();
            // A null list gives a null Count, and a null compared with 0 is false, so an unloaded
            // list simply adds no branch. Branch keys are lower-cased copies of their labels. The
            // branch Tag holds the whole list of active boundaries for the field.
            if (LBoundaries?.Count > 0)
            {
                string key1 = "(" + NomeAmigavel("Boundary") + ")";
                var branch1 = nodeTal.Nodes.Add(key1.ToLowerInvariant(), key1);

                branch1.Tag = LBoundaries;
            }

            // LANDMARKS (branch)
            var LLandmarks = _trimbleAg._LLandmarks?.Where(x => !x.IsRetired && x.FieldId == field.Id).OrderBy(x => x.Name).ThenByDescending(y => y.ModifiedAt).ToList();
            if (LLandmarks?.Count > 0)
            {
                // get landmarks geometry for different types
                var LAdaptiveLines = new List<Landmark>();
                var LObstaclePolygon = new List<Landmark>();
                var LFlagPoint = new List<Landmark>();
                foreach (var itemLandmark in LLandmarks)
                {
                    // The landmark list has no geometry, so each landmark is fetched on its own
                    // and the fetch is retried once if it returns null. A second null throws the
                    // service's stored exception, which stops the whole field population.
                    Landmark Temp = _trimbleAg.GetResource<Landmark>(_trimbleAg._LOrgs[cbxOrgs.SelectedIndex].Id, itemLandmark.Id).ConfigureAwait(false).GetAwaiter().GetResult();
                    if (Temp == null)
                        Temp = _trimbleAg.GetResource<Landmark>(_trimbleAg._LOrgs[cbxOrgs.SelectedIndex].Id, itemLandmark.Id).ConfigureAwait(false).GetAwaiter().GetResult();
                    if (Temp == null)
                        throw _trimbleAg.exception;
                    itemLandmark.Geometry = Temp.Geometry;

                    // Landmarks are sorted by geometry type: LineString goes to adaptive lines,
                    // Point to flags, and Polygon or MultiPolygon to obstacles. Any other geometry
                    // type ends up in no branch.
                    if (itemLandmark.Geometry.Type == "LineString")
                        LAdaptiveLines.Add(itemLandmark);
                    else if (itemLandmark.Geometry.Type == "Point")
                        LFlagPoint.Add(itemLandmark);

                    else if (itemLandmark.Geometry.Type == "Polygon" || itemLandmark.Geometry.Type == "MultiPolygon")
                        LObstaclePolygon.Add(itemLandmark);
                }

                // OBSTACLE (POLYGON)
                if (LObstaclePolygon.Count > 0)
                {
                    string key1 = "(" + NomeAmigavel("Obstacle") + ")";
                    var branch1 = nodeTal.Nodes.Add(key1.ToLowerInvariant(), key1);
                    branch1.Tag = LObstaclePolygon;
                }

                // ADAPTATIVE LINES
                if (LAdaptiveLines.Count > 0)
                {
                    // adiciona um node para cada nome de linha
                    var LAdaptationGroup = LAdaptiveLines.OrderBy(x => x.Name).GroupBy(x => x.Name).ToList();
                    // Each distinct line name gets its own branch, whose Tag holds every line with
                    // that name. For example, lines named A, A and B give two branches: the one
                    // for A holds two landmarks and the one for B holds one.
                    foreach (var itemGrupo in LAdaptationGroup)
                    {
                        string key1 = "(" + NomeAmigavel("Adaptive") + ") " + itemGrupo.Key;
                        var branch1 = nodeTal.Nodes.Add(key1.ToLowerInvariant(), key1);
                        branch1.Tag = itemGrupo.ToList();
                    }
                }

                // PONTO
                if (LFlagPoint.Count > 0)
                {
                    string key1 = "(" + NomeAmigavel("Flag") + ")";
                    var branch1 = nodeTal.Nodes.Add(key1.ToLowerInvariant(), key1);
                    branch1.Tag = LFlagPoint;
                }
            }

            // PISTAS AB
            var LGuidanceLines = _trimbleAg._LGuidances?.Where(x => !x.IsRetired && x.FieldId == field.Id).OrderBy(x => x.Name).ThenByDescending(y => y.ModifiedAt).ToList();
            if (LGuidanceLines?.Count > 0)
            {
                // Each guidance line gets its own branch, and its Tag is the single line, not a
                // list.
                foreach (var itemLine in LGuidanceLines)
                {
                    string key = "(AB) " + itemLine.Name;
                    string key1 = key;
                    int count = 1;
                    // Keeps labels unique when names repeat. If "(AB) Row" already exists, the
                    // next line becomes "(AB) Row 1", then "(AB) Row 2", and so on. The counter
                    // restarts at 1 for each line.
                    while (nodeTal.Nodes.ContainsKey(key1))
                    {
                        key1 = key + " " + (count++).ToString();
                    }

                    var branch1 = nodeTal.Nodes.Add(key1, key1);
                    branch1.Tag = itemLine;
                }
            }

            // APPLIED
            var LCropZones = _trimbleAg._LCropZones?.Where(x => x.FieldId == field.Id).ToList();
            if (LCropZones?.Count > 0)
            {
                // Operations are linked to the field through its crop zones: an operation is kept
                // when its CropZoneId matches any crop zone of this field. They are sorted by
                // ModifiedAt from oldest to newest, then by name in descending order.
                var LSubFieldOperations = _trimbleAg._LFieldOperations?.Where(x => LCropZones.Any(y => y.Id == x.CropZoneId)).OrderBy(y => y.ModifiedAt).ThenByDescending(y => y.Name).ToList();
                if (LSubFieldOperations?.Count > 0)
                {
                    foreach (var itemFieldOperation in LSubFieldOperations)
                    {

                        // The label reads as the friendly operation type in brackets, then the
                        // name, then the local modification time, formatted with _dateFormatInfo
                        // and put in brackets.
                        string key1 = "(" + NomeAmigavel(itemFieldOperation.OperationType) + ") " +
                                              itemFieldOperation.Name + " (" + itemFieldOperation.ModifiedAt.ToLocalTime().ToString(_dateFormatInfo) + ")";
                        var branch1 = nodeTal.Nodes.Add(key1.ToLowerInvariant(), key1);

                        branch1.Tag = itemFieldOperation;
                    }
                }
            }
        }

        /// <summary>
        /// Runs before a tree node expands, and acts only on field nodes at level 2 whose first
        /// child is the _charTemp placeholder. Once a field is filled, expanding it again does
        /// nothing. If loading fails before Nodes.Clear, the placeholder stays and the next
        /// expansion tries again. If it fails after Nodes.Clear, the branches already added stay
        /// and there is no retry. A field node with no children makes Nodes[0] throw; that error
        /// ends up in the status bar.
        /// </summary>
        private void FieldNodeExpandTrimbleAg(TreeViewCancelEventArgs e)
        {
            try
            {
                if (e.Node.Level != 2)
                    return;
                if (e.Node.Nodes[0].Text != _charTemp)
                {
                    return;
                }
                var field = (Teltano.TRIMBLE.AgAPI.Models.Field)e.Node.Tag;
                // Loads data for this field id before the placeholder is removed, so a failed
                // request leaves the node in a state that can still be expanded and retried.
                GetTrimbleAgContents(field.Id, ckbLandmarks.Checked);

                e.Node.Nodes.Clear();
                this.Cursor = Cursors.WaitCursor;
                lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@Adapt_lbStatus_Analisar") + ": " + e.Node.FullPath + "...";
                PopulateTrimbleAgFieldContents(field, e.Node);
            }
            catch (Exception ex)
            {
                lbStatus.Text = ex.Message;
                this.Cursor = Cursors.Default;

                return;
            }
            lbStatus.Text = "";
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Walks four levels of the tree (client, farm, field, content branch) and extracts only
        /// checked nodes at the fourth level. Each result featureset, and any coverage or line set
        /// derived from it, is appended to LFS.
        /// </summary>
        private void ReadTrimbleAgItems(List<Featureset> LFS)
        {
            //Recebe o Trimble AG da cast de _impInstance (definido ao se conectar a conta)
            var impTrimbleAgAux = (TRIMBLE_AG)_impInstance;

            //Determina o EPSG de Saída dependendo se foi convertido ou não
            if (_convert2shp)
                impTrimbleAgAux.EPSG_OUT = 4326;
            else
                impTrimbleAgAux.EPSG_OUT = EPSG_PROJ;

            //Executando na LISTA
            foreach (TreeNode nodeCFT in tree.Nodes)
            {
                foreach (TreeNode nodeField in nodeCFT.Nodes)
                {
                    foreach (TreeNode nodeOperation in nodeField.Nodes)
                    {
                        foreach (TreeNode nodeItem in nodeOperation.Nodes)
                        {
                            if (nodeItem.Checked)
                            {
                                // The Tag can be a list of landmarks or boundaries, a single
                                // guidance line or a field operation, and ExtraiDados receives it
                                // as it is, together with the labels of all four levels.
                                var ag = nodeItem.Tag;
                                lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@Adapt_lbStatus_Extrair") +
                                    ": " + nodeItem.Text + "...";
                                statusStrip.Update();
                                // Node colour changes go through tree.Invoke so they run on the
                                // control's own thread. Green marks the item currently being
                                // extracted.
                                tree.Invoke(new Action(() =>
                                {
                                    nodeItem.ForeColor = Color.Green;
                                    tree.Update();
                                    return;
                                }));

                                var A = impTrimbleAgAux.ExtraiDados(ag, nodeItem.Text, nodeCFT.Text, nodeField.Text, nodeOperation.Text); //obtem os featureset (pontos na espacial)
                                // Success needs both a true status flag and at least one feature;
                                // anything else is treated as empty, and the node is coloured red.
                                if (A.Item1 && A.fs.Features.Count > 0) //se houve sucesso ao obter ao menos um featureset e há ao menos um featureset
                                {
                                    //Adiciona colunas que não estão presentes no Feature Set
                                    A.fs.Features.AddMissingFields();

                                    tree.Invoke(new Action(() =>
                                    {
                                        // Unchecking a successful item means running the
                                        // extraction again skips it, while failed items stay
                                        // checked and are tried again.
                                        nodeItem.Checked = false;
                                        nodeItem.ForeColor = Color.Blue;
                                        tree.Update();
                                        return;
                                    }));
                                    LFS.Add(A.fs);

                                    //converte dependendo da necesidade
                                    if (ckbGenerateSHP.Checked || _convert2shp)
                                        Convert2Shapefile(A.fs, nodeItem.Text, nodeCFT.Text, nodeField.Text, nodeOperation.Text);

                                    //se foi escolhido exportar coverages e se há features a partir dos pontos
                                    Featureset fs1 = null;
                                    // Coverages are built from the points using _coverageWidth and
                                    // _distLiga, and lines only from _distLiga. Each derived set
                                    // is kept only if it has features, and its shapefile gets a
                                    // COVERAGES or LINES suffix.
                                    if (ckbCoverages.Checked)
                                        fs1 = A.fs.Points2Coverage(_coverageWidth, _distLiga);

                                    if (fs1 != null && fs1.Features.Count > 0)
                                    {
                                        LFS.Add(fs1);

                                        if (ckbGenerateSHP.Checked || _convert2shp) //converte dependendo da necesidade
                                            Convert2Shapefile(fs1, nodeItem.Text, nodeCFT.Text, nodeField.Text, nodeOperation.Text, "COVERAGES");
                                    }

                                    //se foi escolhido exportar linhas e se há features a partir dos pontos
                                    Featureset fs2 = null;
                                    if (ckbLinesSHP.Checked)
                                        fs2 = A.fs.Points2Line(_distLiga);

                                    if (fs2 != null && fs2.Features.Count > 0)
                                    {
                                        LFS.Add(fs2);

                                        if (ckbGenerateSHP.Checked || _convert2shp) //converte dependendo da necesidade
                                            Convert2Shapefile(fs2, nodeItem.Text, nodeCFT.Text, nodeField.Text, nodeOperation.Text, "LINES");
                                    }
                                }
                                else //Se falhou ou se não há pontos
                                {
                                    // _anyEmpty records that at least one checked item produced
                                    // nothing, and it is never reset inside this method.
                                    _anyEmpty = true;
                                    tree.Invoke(new Action(() =>
                                    {
                                        nodeItem.ForeColor = Color.Red;
                                        tree.Update();
                                        return;
                                    }));
                                    lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@Adapt_lbStatus_Vazio");
                                    statusStrip.Update();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the TAP service only once, using the project EPSG code, and makes it the active
        /// import instance. Because TAP._apiClient is static, a connection made once is reused. If
        /// the client is still null after Connect, an authentication error is shown in a message
        /// box.
        /// </summary>
        private void ConnectTAP()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@TAP_CONECTANDO");

                _tap ??= new TAP(EPSG_PROJ);

                _impInstance = _tap;

                if (TAP._apiClient == null)
                {
                    _tap.Connect().ConfigureAwait(false).GetAwaiter().GetResult();
                }

                if (TAP._apiClient == null)
                {
                    lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@TAP_AUTENTICACAO_ERRO");
                    throw new Exception(AGK_Translation_Loader.I18n.TXT("@TAP_AUTENTICACAO_ERRO"));
                }
                lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@OPC_CONECTADO");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The cursor is restored after the catch, so it returns to normal whether the
            // connection worked or not.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Fetches TAP clients with an empty organization id. A fetch error is written to the
        /// status bar and passed to TAP.CheckError. Either way, _haveReadContents is reset so that
        /// the next content read is a full load.
        /// </summary>
        private void GetTAPCFT()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                int ind = cbxOrgs.SelectedIndex;
                string OrgId = "";

                try
                {
                    lbStatus.Text = AGK_Translation_Loader.I18n.TXT("@ObtendoDados") + ": " + AGK_Translation_Loader.I18n.TXT("@Adapt_CLIENTE") + "...";
                    _tap.GetResource<TAPModels.Clients>(OrgId, null).ConfigureAwait(false).GetAwaiter().GetResult();
                }
                catch (Exception e)
                {
                    lbStatus.Text = e.Message;

                    //Tenta reconectar a conta
                    TAP.CheckError(e, Text);
                }
                //Obtém todos os clientes, fazendas e fields (sem os contents)

                _haveReadContents = false;
            }
            catch (Exception ex)
            {
                lbStatus.Text = ex.Message;
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The finally block clears the status text, so any error message written above
                // disappears as soon as the method returns.
                lbStatus.Text = "";
                Cursor.Current = Cursors.Default;
            }
        }

        private void GetTAPFieldContents()
        {
        }
    }
}
