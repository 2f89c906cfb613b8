/*
 * Builds a client, farm and field tree from either a loaded TAP source or a CN1 card folder, then
 * turns the checked leaf items into featuresets. For TAP, PopulateTAPCFTs fills the three upper
 * levels, and FieldNodeExpandTAP fills a field's contents through PopulateTAPFieldContents the
 * first time the field is expanded. PopulateCN1 stores its reader in _impInstance, and
 * ReadTAPItems and ReadCN1 cast _impInstance to their own reader type, so the matching populate
 * step must run before the read. Both read methods walk four tree levels, colour each item green
 * while it is processed, blue on success and red when nothing came back, and append their results
 * to the caller's list.
 */
using System;
using AGK_Translation_Loader;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.TAPModels;
using System.Xml.Linq;
using AGInterfaces.Models;
using System.Xml.Serialization;
using Teltano.GeoAPI;
using SearchOption = System.IO.SearchOption;
namespace AGInterfaces {
    public partial class IMPORT : Form {
        /// <summary>
        /// Rebuilds the tree from _tap._LClients, sorting names at every level. Only field nodes
        /// get a Tag, the Field itself, which FieldNodeExpandTAP later casts back.
        /// </summary>
        private void PopulateTAPCFTs() {
            tree.Nodes.Clear();
            foreach (var client in _tap._LClients.OrderBy(x => x.Name)) {
                var clientNode = tree.Nodes.Add(client.Name);
                foreach (var farm in client.Farms.OrderBy(x => x.Name)) {
                    var farmNode = clientNode.Nodes.Add(farm.Name);
                    foreach (var field in farm.Fields.OrderBy(x => x.Name)) {
                        farmNode.Nodes.Add(field.Name).Tag = field;
                    }
                }
            }
            // The cleanup, placeholder and scroll steps run only when at least one client node
            // exists, so tree.Nodes[0] is never read on an empty tree.
            if (tree.Nodes.Count > 0) {
                tree.ExpandAll();
                LimpaNodesVazios(tree);
                AddTempNode();
                tree.Nodes[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Adds one child per content group under the field node: one boundary node, then guidance
        /// lines, then tasks, then one flag node. Boundaries are split by whether their name
        /// contains "(Boundary part)": matching items form the boundary node and the rest form the
        /// flag node.
        /// </summary>
        private void PopulateTAPFieldContents(Field field, TreeNode nodeTal) {
            var boundaryList = field.Boundaries;
            // A null Boundaries gives a null list, and null?.Count > 0 is false, so the node is
            // skipped instead of throwing.
            var partList = boundaryList is null ? null : boundaryList.Where(x => x.Name.Contains("(Boundary part)")).ToList();
            var LB1 = partList;
            if (LB1?.Count > 0) {
                var cnName = '(' + TRIMBLE.NomeAmigavel("Boundary") + ')';
                nodeTal.Nodes.Add(cnName.ToLowerInvariant(), cnName).Tag = LB1;
            }
            // Guidance lines are grouped by type, newest first within a type, then by name. Each
            // label is the friendly type in brackets, the name without ".zip" and the local
            // creation time formatted with _dateFormatInfo.
            foreach (var item in field.GuidanceLines.OrderBy(x => x.GuidanceType).ThenByDescending(x => x.CreatedAt).ThenBy(x => x.Name)) {
                var gName = '(' + TRIMBLE.NomeAmigavel(item.GuidanceType) + ") " + item.Name.Replace(".zip", "") + " (" + item.CreatedAt.ToLocalTime().ToString(_dateFormatInfo) + ")";
                nodeTal.Nodes.Add(gName.ToLowerInvariant(), gName).Tag = item;
            }
            // Tasks are ordered newest first across all operation types, with the name breaking
            // ties; the label uses the same layout as guidance lines.
            foreach (var item in field.Tasks.OrderByDescending(x => x.CreatedAt).ThenBy(x => x.Name)) {
                var opName = '(' + TRIMBLE.NomeAmigavel(item.OperationType) + ") " + item.Name + " (" + item.CreatedAt.ToLocalTime().ToString(_dateFormatInfo) + ")";
                nodeTal.Nodes.Add(opName.ToLowerInvariant(), opName).Tag = item;
            }
            var flagBoundaryList = field.Boundaries;
            var flagList = flagBoundaryList is null ? null : flagBoundaryList.Where(x => !x.Name.Contains("(Boundary part)")).ToList();
            var LB2 = flagList;
            if (LB2?.Count > 0) {
                string bdName;
                // When the items carry more than one distinct name, the label is only the generic
                // flag word. Otherwise it includes that name: two items both named "North.zip"
                // form one group and give "(Flag) North".
                if (LB2.GroupBy(x => x.Name).Count() > 1)
                    bdName = '(' + TRIMBLE.NomeAmigavel("Flag") + ')';
                else
                    bdName = '(' + TRIMBLE.NomeAmigavel("Flag") + ") " + LB2[0].Name.Replace(".zip", "");
                var flagNode = nodeTal.Nodes.Add(bdName.ToLowerInvariant(), bdName);
                // The flag node's Tag is a new list of Flag objects holding only Name and Id, not
                // the boundary items. The extractor therefore receives a List<Flag> for this node.
                List<Flag> flags = new List<Flag>();
                foreach (var item in LB2) {
                    flags.Add(new Flag() { Name = item.Name, Id = item.Id });
                }
                flagNode.Tag = flags;
            }
        }

        /// <summary>
        /// Acts only on field nodes (level 2) whose first child still has the _charTemp text. Once
        /// the contents replace that child, later expansions return at once.
        /// </summary>
        private void FieldNodeExpandTAP(TreeViewCancelEventArgs e) {
            try {
                if (e.Node.Level != 2)
                    return;
                if (e.Node.Nodes[0].Text != _charTemp)
                    return;
                // Contents are requested before the placeholder is cleared. If this throws, the
                // placeholder stays, so the next expansion tries again.
                GetTAPFieldContents();
                var nodeCFT = ((Field)e.Node.Tag);
                e.Node.Nodes.Clear();
                Cursor = Cursors.WaitCursor;
                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Analisar") + ": " + e.Node.FullPath + "...";
                PopulateTAPFieldContents(nodeCFT, e.Node);
            } catch (Exception ex) {
                lbStatus.Text = ex.Message;
                Cursor = Cursors.Default;
                return;
            }
            lbStatus.Text = "";
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Extracts every checked item under a field node through the TAP reader, adding the
        /// derived coverage and line featuresets when they are enabled.
        /// </summary>
        private void ReadTAPItems(List<Featureset> LFS) {
            var TAP = ((TAP)_impInstance);
            // Output goes to EPSG 4326 when converting to shapefile; otherwise it stays in the
            // project projection EPSG_PROJ.
            if (_convert2shp)
                TAP.EPSG_OUT = 4326;
            else
                TAP.EPSG_OUT = EPSG_PROJ;
            foreach (TreeNode clNode in tree.Nodes) {
                foreach (TreeNode farmNode in clNode.Nodes) {
                    foreach (TreeNode fieldNode in farmNode.Nodes) {
                        foreach (TreeNode nodeItem in fieldNode.Nodes) {
                            if (nodeItem.Checked) {
                                // The Tag is passed through unchanged, so its type depends on the
                                // node: a boundary list, a guidance line, a task or a List<Flag>.
                                var tag = nodeItem.Tag;
                                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Extrair") + ": " + nodeItem.Text + "...";
                                statusStrip.Update();
                                // Colour changes go through tree.Invoke and are repainted at once,
                                // so progress shows while the loop keeps running.
                                tree.Invoke(new Action(() => {
                                    nodeItem.ForeColor = System.Drawing.Color.Green;
                                    tree.Update();
                                }));
                                var (success, fs) = TAP.ExtraiDados(tag, nodeItem.Text, clNode.Text, farmNode.Text, fieldNode.Text, fieldNode.Tag);

                                // A result counts only if extraction succeeded and returned
                                // features. Successful items are unchecked, so running again skips
                                // them.
                                if (success && fs.Features.Count > 0) {
                                    fs.Features.AddMissingFields();
                                    tree.Invoke(new Action(() => {
                                        nodeItem.Checked = false;
                                        nodeItem.ForeColor = System.Drawing.Color.Blue;
                                        tree.Update();
                                    }));
                                    LFS.Add(fs);
                                    // Point featuresets are written to shapefile only when
                                    // ckbGenerateSHP is checked; conversion alone writes only
                                    // non-point results.
                                    if (ckbGenerateSHP.Checked || (_convert2shp && fs.GeometryType != GeometryType.POINT))
                                        Convert2Shapefile(fs, nodeItem.Text, clNode.Text, farmNode.Text, fieldNode.Text);
                                    Featureset geracoes = null;
                                    // Coverages and lines are both built from the same extracted
                                    // featureset using _distLiga. Each is kept only when it has
                                    // features, and it is written whenever either shapefile option
                                    // is on, whatever its geometry.
                                    if (ckbCoverages.Checked)
                                        geracoes = fs.Points2Coverage(_coverageWidth, _distLiga);
                                    if (geracoes != null && geracoes.Features.Count > 0) {
                                        LFS.Add(geracoes);
                                        if (ckbGenerateSHP.Checked || _convert2shp)
                                            Convert2Shapefile(geracoes, nodeItem.Text, clNode.Text, farmNode.Text, fieldNode.Text, "COVERAGES");
                                    }
                                    Featureset linhas = null;
                                    if (ckbLinesSHP.Checked)
                                        linhas = fs.Points2Line(_distLiga);
                                    if (linhas != null && linhas.Features.Count > 0) {
                                        LFS.Add(linhas);
                                        if (ckbGenerateSHP.Checked || _convert2shp)
                                            Convert2Shapefile(linhas, nodeItem.Text, clNode.Text, farmNode.Text, fieldNode.Text, "LINES");
                                    }
                                }
                                else {
                                    // An empty or failed item sets _anyEmpty and stays checked,
                                    // turning red instead of blue.
                                    _anyEmpty = true;
                                    tree.Invoke(new Action(() => {
                                        nodeItem.ForeColor = System.Drawing.Color.Red;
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
        /// Opens the folder as a CN1 card set and fills the tree from the reader's two lists. An
        /// invalid folder only updates the status text.
        /// </summary>
        private void PopulateCN1(string selectedFolder) {
            var IXRAREX = new IXRAREX(selectedFolder, EPSG_PROJ);
            if (IXRAREX.InstanciaCartao()) {
                IXRAREX.AnalisaCartao();
                PreencheNodes(IXRAREX.LCFTG, IXRAREX.LCFTT);
                if (tree.Nodes.Count > 0) {
                    // The reader becomes _impInstance only when the tree received nodes. An empty
                    // result shows a message box and leaves _impInstance unchanged.
                    _impInstance = IXRAREX;
                    tree.ExpandAll();
                    tree.Nodes[0].EnsureVisible();
                }
                else {
                    var msg = I18n.TXT("@CONVERTER_MSG_CVT2");
                    lbStatus.Text = msg;
                    statusStrip.Update();
                    MessageBox.Show(msg);
                }
            }
            else {
                lbStatus.Text = I18n.TXT("@InvalidFolder");
                statusStrip.Update();
            }
        }

        /// <summary>
        /// Copies the form's options into the reader before the loop, so every card is extracted
        /// with the same settings.
        /// </summary>
        private void ReadCN1(List<Featureset> LFS) {
            var IXRAREX = ((IXRAREX)_impInstance);
            if (_convert2shp)
                IXRAREX.EPSG_OUT = 4326;
            else
                IXRAREX.EPSG_OUT = EPSG_PROJ;

            IXRAREX.WORKSTATUS = ckbWorkStatus.Checked;
            IXRAREX.ckbAtts = ckbAtts.Checked;
            IXRAREX._percent = _percent;
            IXRAREX._fator = _fator;

            foreach (TreeNode clNode in tree.Nodes) {
                foreach (TreeNode farmNode in clNode.Nodes) {
                    foreach (TreeNode fieldNode in farmNode.Nodes) {
                        foreach (TreeNode nodeItem in fieldNode.Nodes) {
                            if (nodeItem.Checked) {
                                // CN1 items carry a CN1_OBJ, and the client, farm and field names
                                // for status text and shapefile paths come from the card, not from
                                // the parent node texts.
                                var Card = ((IXRAREX.CN1_OBJ)nodeItem.Tag);
                                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Extrair") + ": " + Card.TALHAO_NOME + " - " + nodeItem.Text + "...";
                                statusStrip.Update();
                                tree.Invoke(new Action(() => {
                                    nodeItem.ForeColor = System.Drawing.Color.Green;
                                    tree.Update();
                                }));
                                var (success, fs) = IXRAREX.ExtraiDados(Card, nodeItem.Text);

                                if (success & fs.Features.Count > 0) {
                                    fs.Features.AddMissingFields();
                                    tree.Invoke(new Action(() => {
                                        nodeItem.Checked = false;
                                        nodeItem.ForeColor = System.Drawing.Color.Blue;
                                        tree.Update();
                                    }));
                                    LFS.Add(fs);
                                    // Unlike the TAP path, the main featureset is written whenever
                                    // converting, whatever its geometry type.
                                    if (ckbGenerateSHP.Checked || _convert2shp)
                                        Convert2Shapefile(fs, nodeItem.Text, Card.CLIENTE_NOME, Card.FAZENDA_NOME, Card.TALHAO_NOME);
                                    Featureset geracoes = null;
                                    if (ckbCoverages.Checked)
                                        geracoes = fs.Points2Coverage(_coverageWidth, _distLiga);
                                    if (geracoes != null && geracoes.Features.Count > 0) {
                                        LFS.Add(geracoes);
                                        if (ckbGenerateSHP.Checked || _convert2shp)
                                            Convert2Shapefile(geracoes, nodeItem.Text, Card.CLIENTE_NOME, Card.FAZENDA_NOME, Card.TALHAO_NOME, "COVERAGES");
                                    }
                                    Featureset linhas = null;
                                    if (ckbLinesSHP.Checked)
                                        linhas = fs.Points2Line(_distLiga);
                                    if (linhas != null && linhas.Features.Count > 0) {
                                        LFS.Add(linhas);
                                        if (ckbGenerateSHP.Checked || _convert2shp)
                                            Convert2Shapefile(linhas, nodeItem.Text, Card.CLIENTE_NOME, Card.FAZENDA_NOME, Card.TALHAO_NOME, "LINES");
                                    }
                                }
                                else {
                                    // As in the TAP path, a failed or empty card marks _anyEmpty
                                    // and stays checked in red.
                                    _anyEmpty = true;
                                    tree.Invoke(new Action(() => {
                                        nodeItem.ForeColor = System.Drawing.Color.Red;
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
    }
}
