/*
 * Runs the import dialog's actions. The OK button calls a Read method chosen by _selectedBrand
 * (and for some brands by the runtime type of _impInstance) to fill a list of featuresets. It then
 * fills missing heights on line featuresets from an elevation attribute and, when the coordinate
 * system was checked, stores the list in _importRet for the caller. The other handlers keep option
 * controls in step, parse the numeric text boxes, bulk-check tree nodes by a text filter, expand
 * the tree, and manage the Topcon TAP login and Trimble Ag organisation choice. Helpers write
 * featuresets to shapefiles and attribute/unit lists to CSV in Utils._DataFolder, and add file
 * nodes to the tree whose Tag holds the full path.
 */
#region

using AGInterfaces.Models;
using AGK_Translation_Loader;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Teltano.Utils;

#endregion

namespace AGInterfaces
{
    public partial class IMPORT : Form
    {
        /// <summary>
        /// Builds the import result: reads every selected item into featuresets, post-processes
        /// heights, then sets DialogResult and _importRet only when the coordinate check passed and
        /// shapefile conversion is off.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Per-click state is reset before any reader runs, so flags left from an earlier click
            // cannot affect the checks at the end of this method.
            _LATTs = new List<List<string>>();
            _CS_ALLOWED = false;
            _CS_CHECKED = false;
            _anyEmpty = false;
            // The EPSG code is the text before the first ';' of the selected coordinate item, e.g.
            // "4326;..." gives 4326; no selection or a non-numeric prefix throws here before
            // anything is read.
            EPSG_ORI = Convert.ToInt32(cbCoords.SelectedItem.ToString().Split(';')[0]);

            var featuresets = new System.Collections.Generic.List<Teltano.GeoAPI.Featureset>();

            Cursor = Cursors.WaitCursor;
            // Brands whose reader depends on _impInstance add nothing when no branch matches, e.g.
            // AGCO with a non-null instance that is not ADAPT leaves featuresets empty.
            switch (_selectedBrand)
            {
                case Brands.Name.AGCO:
                    if (_impInstance == null)
                        ReadSHP(featuresets);
                    else if (_impInstance is ADAPT)
                        ReadAdapt(featuresets);
                    break;

                case Brands.Name.AGRES:
                    ReadSHP(featuresets);
                    break;

                case Brands.Name.IXRAREX:
                    if (_impInstance is IXRAREX)
                        ReadCN1(featuresets);
                    else if (_impInstance is ADAPT)
                        ReadAdapt(featuresets);
                    break;

                case Brands.Name.CSV_TXT:
                    ReadSHP(featuresets);
                    break;

                case Brands.Name.DJI:
                    ReadSHP(featuresets);
                    break;

                case Brands.Name.FENDT:
                case Brands.Name.MASSEY:
                case Brands.Name.VALTRA:
                    if (_impInstance == null)
                        ReadSHP(featuresets);
                    else if (_impInstance is ADAPT)
                        ReadAdapt(featuresets);
                    break;

                case Brands.Name.FIELDVIEW:
                    ReadAdapt(featuresets);
                    break;

                case Brands.Name.FJDYNAMICS:
                    ReadSHP(featuresets);
                    break;

                case Brands.Name.GEOJSON:
                    ReadGeoJson(featuresets);
                    break;

                case Brands.Name.HEXAGON:
                    ReadSHP(featuresets);
                    break;

                case Brands.Name.ISOXML:
                    ReadAdapt(featuresets);
                    break;

                case Brands.Name.WELBEBEX:
                    // The extra true argument to ReadSHP is passed only for WELBEBEX, PRIVEREX and
                    // for TRIMBLE without an instance.
                    ReadSHP(featuresets, true);
                    break;

                case Brands.Name.RALLARIA:
                    if (_impInstance == null) ReadGeoJson(featuresets);
                    else if (_impInstance is ADAPT) ReadAdapt(featuresets);
                    break;

                case Brands.Name.JD_OPSCENTER:
                    ReadSHP(featuresets);
                    break;

                case Brands.Name.PLA:
                    ReadSHP(featuresets);
                    break;

                case Brands.Name.KML:
                    ReadKML(featuresets);
                    break;

                case Brands.Name.PRECISION_PLANTING:
                    if (_impInstance == null)
                        ReadSHP(featuresets);
                    else if (_impInstance is ADAPT)
                    {
                        ReadAdapt(featuresets);
                        // LFILESPPDELETE is read as pairs: an even index holds a file path and the
                        // next index the folder to remove after it. Any failure, such as a folder
                        // that is not empty, is ignored so cleanup never stops the import.
                        for (var i = 0; i < LFILESPPDELETE.Count; i += 2)
                            try
                            {
                                System.IO.File.Delete(LFILESPPDELETE[i]);
                                System.IO.Directory.Delete(LFILESPPDELETE[i + 1]);
                            }
                            catch { };
                    }
                    break;

                case Brands.Name.RAVEN:
                    ReadSHP(featuresets);
                    break;

                case Brands.Name.SHP:
                    ReadSHP(featuresets);
                    break;

                case Brands.Name.SOLINFTEC:
                    ReadSHP(featuresets);
                    break;

                case Brands.Name.PRIVEREX:
                    ReadSHP(featuresets, true);
                    break;

                case Brands.Name.TOPCON:
                    ReadSHP(featuresets);
                    break;

                case Brands.Name.TOPCON_TAP_API:
                    ReadTAPItems(featuresets);
                    break;

                case Brands.Name.TRIMBLE:
                    if (_impInstance == null) ReadSHP(featuresets, true);
                    else if (_impInstance is TRIMBLE) ReadAgData(featuresets);
                    break;

                case Brands.Name.TRIMBLE_AG:
                    ReadTrimbleAgItems(featuresets);
                    break;

                case Brands.Name.VERION:
                    ReadVERION(featuresets);
                    break;
            }

            // Restores the cursor and clears the progress text that the readers may have set.
            Cursor = Cursors.Default;
            lbStatus.Text = "";

            var newFS = new List<Teltano.GeoAPI.Featureset>();
            foreach (Teltano.GeoAPI.Featureset fs in featuresets) {
                // Only line featuresets get heights filled: a point whose Z is missing or exactly
                // 0 takes the value of the first elevation-like attribute.
                if (fs.GeometryType == Teltano.GeoAPI.GeometryType.LINE){
                    // Fill missing altitude from the elevation attribute
                    List<string> attNames = Teltano.GeoAPI.AttributeExtensions.GetAttributesNames(fs.Features[0]);
                    int idxElev = -1;
                    // Matched case-insensitively through ContainsAny, so names such as
                    // "Elevation_m" or "ALTITUDE" pick that column; the first match wins.
                    var iL = new List<string> { "elev", "alt", "height" };

                    for (int x = 0; x < attNames.Count; x++)
                        if (attNames[x].ContainsAny(iL, StringComparison.InvariantCultureIgnoreCase))
                        {
                            idxElev = x;
                            break;
                        }

                    if (idxElev >= 0)
                    {
                        // The foreach casts each feature to Teltano.GeoAPI.Point, so features of
                        // another runtime type in a line set throw here.
                        foreach (Teltano.GeoAPI.Point pp in fs.Features)
                        {
                            // A nonzero existing Z is kept; only null or 0 falls through to be
                            // replaced.
                            if (pp.point.Z.HasValue)
                            {
                                if (pp.point.Z.Value != 0)
                                    continue;
                            }
                            try
                            {
                                // If the attribute value cannot be cast to double, the exception
                                // is swallowed and the point keeps its old Z.
                                pp.point.Z = (double)pp.Attributes[idxElev].Value;
                                // The first positive height turns a Projected set into
                                // Projected3D; later points see the new type and skip this branch.
                                if (fs.CoordinateType == Teltano.GeoAPI.Featureset.Coordinate_Type.Projected)
                                    if (pp.point.Z.Value > 0)
                                        fs.CoordinateType = Teltano.GeoAPI.Featureset.Coordinate_Type.Projected3D;
                            }
                            catch { }
                        }
                    }
                }
            }

            if (newFS.Count > 0) featuresets.AddRange(newFS);

            // The warning about empty items is shown even if the import continues.
            if (_anyEmpty) MessageBox.Show(I18n.TXT("@Adapt_lbStatus_Vazio"));
            // With _convert2shp set, the dialog is not closed with OK and _importRet is not
            // filled.
            if (_CS_CHECKED & featuresets.Count > 0 & !_convert2shp)
            {
                DialogResult = DialogResult.OK;
                // When the first set's first feature has an attribute list with zero entries, the
                // sets are sorted so that one with the most attributes comes first; a null
                // attribute list does not trigger the sort.
                if (featuresets[0].Features[0].Attributes?.Count == 0)
                    featuresets = featuresets.OrderByDescending(x => x.Features[0].Attributes?.Count).ToList();
                // RETURN = 1 marks a successful import in the result the caller reads.
                _importRet = new IMPORT_RET
                {
                    Featuresets = featuresets,
                    RETURN = 1,
                };
            }
        }

        /// <summary>
        /// Maps the slider to a percentage and its inverse factor, e.g. value 8 gives _percent 20
        /// and _fator 100.0 / 20 = 5.0.
        /// </summary>
        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            int trackBarValue = trackBar.Value;
            _percent = (10 - trackBarValue) * 10;
            _fator = 100.0 / _percent;
        }

        /// <summary>
        /// Link distance applies to both lines and coverages, while coverage width applies to
        /// coverages alone.
        /// </summary>
        private void ckbLinesSHP_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbLinesSHP.Checked || ckbCoverages.Checked) txtDistLiga.Enabled = true;
            else txtDistLiga.Enabled = false;
            txtCoverageWidth.Enabled = ckbCoverages.Checked;
        }

        private void txtCoverageWidth_TextChanged(object sender, EventArgs e)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(txtCoverageWidth.Text, "  ^ [0-9]"))
                txtCoverageWidth.Text = "";
        }

        /// <summary>
        /// Lets through only control keys (backspace, paste shortcuts), digits and '.', so a typed
        /// comma is rejected and the invariant-culture parse on Leave can read the text.
        /// </summary>
        private void txtCoverageWidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) &&
     !char.IsDigit(e.KeyChar) &&
     e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The value is committed only when focus leaves; an empty or unparsable text sets
        /// _coverageWidth to 0, since TryParse writes 0 on failure.
        /// </summary>
        private void txtCoverageWidth_Leave(object sender, EventArgs e)
        {
            double.TryParse(txtCoverageWidth.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _coverageWidth);
        }

        private void txtDistLiga_TextChanged(object sender, EventArgs e)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(txtDistLiga.Text, "  ^ [0-9]"))
                txtDistLiga.Text = "";
        }

        /// <summary>
        /// Same key filter as the coverage width box: control keys, digits and '.' only.
        /// </summary>
        private void txtDistLiga_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) &&
     !char.IsDigit(e.KeyChar) &&
     e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Committed on Leave with the invariant culture, so "2.5" reads as 2.5 and a failed parse
        /// sets _distLiga to 0.
        /// </summary>
        private void txtDistLiga_Leave(object sender, EventArgs e)
        {
            double.TryParse(txtDistLiga.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _distLiga);
        }

        /// <summary>
        /// Only ever checks nodes, never unchecks them, so repeated filters add to the selection.
        /// Node changes go through tree.Invoke so the method can be called from a worker thread.
        /// </summary>
        private void SelectNodesbyType(string filtered)
        {   //Não é recursivo
            foreach (TreeNode nodeRoot in tree.Nodes)
                foreach (TreeNode nodeFaz in nodeRoot.Nodes)
                {
                    // For the six category keywords (compared ignoring case) the match is on the
                    // second-level node text, using a case-sensitive Contains, and deeper levels
                    // are skipped for that node.
                    if (filtered.Equals("COVERAGE", StringComparison.OrdinalIgnoreCase) ||
                        filtered.Equals("SWATHS", StringComparison.OrdinalIgnoreCase) ||
                        filtered.Equals("LINEFEATURE", StringComparison.OrdinalIgnoreCase) ||
                        filtered.Equals("POINTFEATURE", StringComparison.OrdinalIgnoreCase) ||
                        filtered.Equals("AREAFEATURE", StringComparison.OrdinalIgnoreCase) ||
                        filtered.Equals("TRACK3D", StringComparison.OrdinalIgnoreCase))
                    {
                        if (nodeFaz.Text.Contains(filtered)) tree.Invoke(new Action(() => nodeFaz.Checked = true));
                        continue;
                    }

                    // Other filters look two levels further down and check item nodes whose text
                    // starts with the filter or with "(" plus the filter.
                    foreach (TreeNode nodeTipo in nodeFaz.Nodes)
                        foreach (TreeNode nodeItem in nodeTipo.Nodes)
                            if (nodeItem.Text.StartsWith(filtered) |
                                nodeItem.Text.StartsWith("(" + filtered)) 
                                tree.Invoke(new Action(() => nodeItem.Checked = true));
                }

            // A shapefile tree has a single "SHAPEFILES" root with file nodes below it, so the
            // filter is matched against file names there.
            if (tree.Nodes.Count > 0)
                if (tree.Nodes[0].Text == "SHAPEFILES")
                {
                    var vtype = new List<string>();
                    // A trailing '*' is stripped and the rest is kept whole, so "a*b*" becomes the
                    // single term "a*b"; otherwise '*' splits into terms, so "yield*2023" needs
                    // both "yield" and "2023".
                    if (filtered.EndsWith("*"))
                        vtype.Add(filtered.Substring(0, filtered.Length - 1));
                    else if (filtered.Contains("*"))
                        vtype = filtered.Split('*').ToList();
                    else vtype.Add(filtered);
                    
                    foreach (TreeNode nodeSHP in tree.Nodes[0].Nodes){
                        bool allFound = false;
                        // Every term must match for a node to be checked; the first failing term
                        // stops the loop with allFound false.
                        foreach (string i in vtype) // AND in filter
                            if (nodeSHP.Text.ContainsAny(i, StringComparison.OrdinalIgnoreCase)) allFound = true;
                            else { allFound = false; break; }
                        if (allFound)
                            tree.Invoke(new Action(() => nodeSHP.Checked = true));
                    }
                }
        }

        /// <summary>
        /// After applying the chosen filter the selection is cleared, which raises this event
        /// again; the -1 guard stops that second call from doing anything.
        /// </summary>
        private void cbSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSelect.SelectedIndex != -1)
            {
                SelectNodesbyType(cbSelect.SelectedItem.ToString());
                cbSelect.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Enter applies the typed text as a free filter, so patterns not in the list can be used.
        /// </summary>
        private void cbSelect_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && !string.IsNullOrEmpty(cbSelect.Text))
            {
                SelectNodesbyType(cbSelect.Text.ToString());
                cbSelect.SelectedIndex = -1;
            }
        }

        private void btnExpandFields_Click(object sender, EventArgs e)
        {
            if (tree.Nodes.Count == 0) return;
            bool doIt = true;
            // RallaRia trees need a confirmation before expanding everything; other brands
            // always expand.
            if (_selectedBrand == Brands.Name.RALLARIA)
            {
                doIt = false;
                if (MessageBox.Show(I18n.TXT("@Adapt_btnExpandFieldsMsg"), I18n.TXT("@Adapt_APPNAME"), MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes) 
                    doIt = true;
            }
            else doIt = true;
            if (doIt)
            {
                // BeginUpdate/EndUpdate hold repainting while every node expands, and
                // EnsureVisible then scrolls back to the first root.
                tree.BeginUpdate();
                tree.ExpandAll();
                tree.EndUpdate();
                tree.Nodes[0].EnsureVisible();
            }
        }

        private void ckbPerfil_CheckedChanged(object sender, EventArgs e)
        {
            cbPerfil.Enabled = ckbPerfil.Checked;
        }

        /// <summary>
        /// Changing the profile rebuilds the tree contents from the folder already mapped.
        /// </summary>
        private void cbPerfil_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateContents(_mappedFolder);
        }

        /// <summary>
        /// Writes one featureset as a shapefile in Utils._DataFolder, e.g. baseName "Yield", client
        /// "C1", farm "F1", field "T1", TIPO "POINT" gives "Yield_[C1]-[F1]-[T1] - POINT.shp"; the
        /// bracket part is added only when all three are non-empty.
        /// </summary>
        private void Convert2Shapefile(Teltano.GeoAPI.Featureset fs, string baseName, string CLIENTE = null, string FAZENDA = null, string TALHAO = null, string TIPO = null)
        {
            var path = Utils._DataFolder;

            if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);

            var fName = baseName;

            if (!string.IsNullOrEmpty(CLIENTE) && !string.IsNullOrEmpty(FAZENDA) && !string.IsNullOrEmpty(TALHAO))
                fName = baseName + "_[" + CLIENTE + "]-[" + FAZENDA + "]-[" + TALHAO + "]";

            if (!string.IsNullOrEmpty(TIPO)) fName += " - " + TIPO;
            // Invalid characters are removed before the folder is joined, so only the file name is
            // cleaned and the folder separators stay.
            fName = Teltano.IO.IO.RemoveInvalidFilenameChars(fName);
            fName = System.IO.Path.Combine(path, fName + ".shp");
            lbStatus.Text = I18n.TXT("@Adapt_GRAVANDO") + ":\n" + new System.IO.FileInfo(fName).Name;
            // Forces the status strip to repaint at once, since the write runs on the UI thread.
            statusStrip.Update();
            try
            {
                if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);
                // Shapefiles are always written as EPSG 4326. A failed write leaves _convertSuccess
                // unchanged, so that flag means at least one file was saved.
                var ret = Teltano.Shapefile.Writer.SaveAsSHP(fs, fName, 4326);
                if (!_convertSuccess) _convertSuccess = true;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Writes a UTF-8 CSV with an "ATT&lt;separator&gt;UNIT" header and one row per attribute
        /// whose unit (index 1) is not null; each inner list must hold at least two entries.
        /// </summary>
        private void ExportFullAttNames(string separador, List<List<string>> atts,
            string ITEM, string CLIENTE,
            string FAZENDA, string TALHAO)
        {
            // An empty list writes nothing and shows no prompt.
            if (atts?.Count == 0) return;

            var path = Utils._DataFolder;
            if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);

            // Unlike Convert2Shapefile, the bracket part is always added, even when client, farm
            // or field is empty.
            var fName = ITEM + "_[" + CLIENTE + "]-[" + FAZENDA + "]-[" + TALHAO + "]";

            fName = Teltano.IO.IO.RemoveInvalidFilenameChars(fName);
            fName += ".csv";

            // FileMode.Create overwrites an existing CSV of the same name.
            using (var fileStream = new System.IO.FileStream(System.IO.Path.Combine(path, fName),
                System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                using (var sw = new System.IO.StreamWriter(fileStream, System.Text.Encoding.UTF8))
                {
                    sw.WriteLine("ATT" + separador + "UNIT");
                    foreach (var attUnit in atts)
                        if (attUnit[1] != null)
                            sw.WriteLine(attUnit[0] + separador + attUnit[1]);
                }
            }
            if (_ATTsShow) if (MessageBox.Show(I18n.TXT("@GEI_IMP_UNITS_txt"), this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    TeltanoIO.OpenFileOrFolder(Utils._DataFolder);
            // Cleared after the first export, so later exports skip the open-folder question while
            // the flag stays false.
            _ATTsShow = false;
        }

        private void btnLimpaLogin_Click(object sender, EventArgs e)
        {
            // Logging out drops the tree, the static TAP and OAuth2 API clients, the client list
            // and the stored credential; _tap._LClients is cleared before _tap is set to null.
            if (_selectedBrand == Brands.Name.TOPCON_TAP_API && _tap != null)
            {
                tree.Nodes.Clear();
                TAP._apiClient = null;
                TAP._apiClientAuth = null;
                OAuth2.ApiCredentials.apiClient = null;
                _tap._LClients.Clear();
                _tap = null;
                OAuth2.ApiCredentials.Credencial_Limpar();
                btnLimpaLogin.Enabled = false;
            }
        }

        private void btnAuthOrgs_Click(object sender, EventArgs e)
        {
            if (_selectedBrand == Brands.Name.TRIMBLE_AG) TRIMBLE_AG.AuthorizeOrgs();
        }

        /// <summary>
        /// Picking the organisation already loaded asks whether to reload it, and answering No
        /// keeps the current data.
        /// </summary>
        private void cbxOrgs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_currentOrgSelected == cbxOrgs.SelectedIndex)
                if (MessageBox.Show(cbxOrgs.SelectedItem?.ToString() + " - " + I18n.TXT("@GEI_ReloadOrg"), this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

            if (_selectedBrand == Brands.Name.TRIMBLE_AG)
            {
                // The index is stored first so that it selects the organisation Id in _LOrgs used
                // by GetTrimbleAgCFT.
                _currentOrgSelected = cbxOrgs.SelectedIndex;
                _trimbleAg.orgId = _trimbleAg._LOrgs[_currentOrgSelected].Id;
                GetTrimbleAgCFT();
            }
        }

        /// <summary>
        /// Adds a "SHAPEFILES" root whose children show each path without the selected folder, e.g.
        /// "C:\data" and "C:\data\f1\a.shp" shows "\f1\a.shp"; the node key and Tag keep the full
        /// path.
        /// </summary>
        private void PopulateFilesOnTreeView(string selectedFolder, System.Collections.Generic.List<string> LFiles)
        {
            string type = "SHAPEFILES";
            if (LFiles.Count > 0)
            {
                TreeNode nodeSHAPES = tree.Nodes.Add(type, "SHAPEFILES");
                foreach (string item in LFiles)
                {
                    var item2 = item.Replace(selectedFolder, "");
                    TreeNode nodeFazenda = nodeSHAPES.Nodes.Add(item, item2);
                    nodeFazenda.Tag = item;
                    nodeFazenda.Checked = true; // always have to be checked in normal exec flow to guarantee import
                }
                if (tree.Nodes.Count > 0)
                {
                    tree.Enabled = true;
                    tree.ExpandAll();
                    tree.Nodes[0].EnsureVisible();
                }
            }
            else lbStatus.Text = I18n.TXT("@GEI_IMP_NoFile");
        }

        /// <summary>
        /// Browses selectedFolder with the filter, including subfolders when ckbSubfolders is
        /// checked; unlike the list overload, the root uses type for its key and text and the file
        /// nodes start unchecked.
        /// </summary>
        private void PopulateFilesOnTreeView(string selectedFolder, string filter, string type = "SHAPEFILES")
        {
            var LFiles = Teltano.IO.IO.BrowseFiles(selectedFolder, ckbSubfolders.Checked, filter);
            if (LFiles.Count > 0)
            {
                TreeNode nodeSHAPES = tree.Nodes.Add(type, type);
                foreach (string item in LFiles)
                {
                    var item2 = item.Replace(selectedFolder, "");
                    TreeNode nodeFazenda = nodeSHAPES.Nodes.Add(item, item2);
                    nodeFazenda.Tag = item;
                }
                if (tree.Nodes.Count > 0)
                {
                    tree.Enabled = true;
                    tree.ExpandAll();
                    tree.Nodes[0].EnsureVisible();
                }
            }
            else lbStatus.Text = I18n.TXT("@GEI_IMP_NoFile");
        }
    }
}
