/*
 * Lets the import form browse a chosen source and fill its tree with what can be imported. Picking
 * a brand or a folder leads to PopulateContents, which calls a per-brand routine to list files,
 * task data or remote records, and enables Convert when that routine finds something. Long paths
 * are first mapped to a spare drive letter, and _mappedFolder is the path that then gets browsed.
 * Nodes that load later get a placeholder child, so expanding them raises BeforeExpand, which
 * dispatches on the runtime type of _impInstance. Check boxes cascade mostly through expanded
 * nodes, and closing the form unmaps the drive and drops _impInstance.
 */
using AGInterfaces.Models;
using AGK_Translation_Loader;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using AgGateway.ADAPT.PluginManager;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Teltano.IXRAREX;
using Teltano.FieldData;
using Teltano.IO;
using Teltano.ISOXML;
using Teltano.WELBEBEX;
using Teltano.Shapefile;
using Teltano.PRIVEREX;
using Teltano.Utils;
using Teltano.JD;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using HttpRequestMessage = System.Net.Http.HttpRequestMessage;
using HttpClient = System.Net.Http.HttpClient;
using HttpContent = System.Net.Http.HttpContent;
using StringContent = System.Net.Http.StringContent;
using HttpResponseMessage = System.Net.Http.HttpResponseMessage;
using HttpClientHandler = System.Net.Http.HttpClientHandler;
using MultipartFormDataContent = System.Net.Http.MultipartFormDataContent;
using HttpMessageHandler = System.Net.Http.HttpMessageHandler;
using AgGateway.ADAPT.ISOv4Plugin.ISOEnumerations;

namespace AGInterfaces
{
    public partial class IMPORT : Form
    {
        #region POPULATE TREEVIEW
        /// <summary>
        /// Fills the tree for the current _selectedBrand, using selectedFolder as the path to
        /// browse. Most brands list matching files through PopulateFilesOnTreeView with a file
        /// pattern and a root caption. Other brands choose a reader by the folder's name or
        /// extension. A few brands read no folder at all and instead open a dialog, an external
        /// program or a remote API.
        /// </summary>
        private void PopulateContents(string selectedFolder)
        {
            switch (_selectedBrand)
            {
                case Brands.Name.IXRAREX_AFS:
                case Brands.Name.CSV_TXT:
                case Brands.Name.RALLARIA:
                    break;
                default:
                    _selectedBrand.ToString();
                    break;
            }
            // An empty folder is accepted only for the brands whose source is not a folder: the
            // text-file dialog and the three remote or external sources. Every other brand returns
            // here without changing the form.
            if (!String.IsNullOrEmpty(selectedFolder) ||
                _selectedBrand == Brands.Name.IXRAREX_AFS ||
                _selectedBrand == Brands.Name.CSV_TXT ||
                _selectedBrand == Brands.Name.JD_OPSCENTER ||
                _selectedBrand == Brands.Name.TRIMBLE_AG ||
                _selectedBrand == Brands.Name.TOPCON_TAP_API)
            {
                // The tree, the Convert button and the previous import object are reset before any
                // reader runs. Each branch below has to re-enable Convert and set _impInstance
                // itself if it finds something.
                this.Cursor = Cursors.WaitCursor;
                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Analisar") + "...";
                statusStrip.Refresh();
                btnConvert.Enabled = false;
                _impInstance = null; tree.Nodes.Clear();
                switch (_selectedBrand)
                {
                    case Brands.Name.AGCO:
                        // A path that contains TASKDATA is read as ISOXML task data, and the
                        // work-status option applies to it. Any other folder falls back to a
                        // shapefile listing, where searching subfolders is allowed.
                        if (selectedFolder.Contains("TASKDATA"))
                        {
                            ckbSubfolders.Enabled = false; ckbWorkStatus.Enabled = true;
                            PopulateISOXML(selectedFolder);
                            btnConvert.Enabled = true;
                        }
                        else
                        {
                            ckbSubfolders.Enabled = true; ckbWorkStatus.Enabled = false;
                            PopulateFilesOnTreeView(selectedFolder, "*.shp", "SHAPEFILES");
                        }
                        break;
                    case Brands.Name.AGRES:
                        PopulateFilesOnTreeView(selectedFolder, @"*.shp", "SHAPEFILES");
                        break;
                    case Brands.Name.IXRAREX:
                        if (selectedFolder.Contains("TASKDATA"))
                        {
                            PopulateISOXML(selectedFolder);
                            btnConvert.Enabled = true;
                        }
                        else if (selectedFolder.EndsWith(".cn1", StringComparison.InvariantCultureIgnoreCase))
                        {
                            PopulateCN1(selectedFolder);
                            btnConvert.Enabled = true;
                        }
                        break;
                    case Brands.Name.CSV_TXT:
                        // The process DPI mode is set to system-aware before the ITF dialog opens.
                        // The dialog's CSCodigo value becomes the selected index of the coordinate
                        // combo.
                        DPIAWARENESS.SetProcessDpiAwareness((int)DPIAWARENESS.DpiAwareness.SystemAware);
                        var frmITF = new ITF();
                        if (frmITF.ShowDialog() == DialogResult.OK)
                        {
                            cbCoords.SelectedIndex = frmITF.CSCodigo;
                            // The result is read from the fixed file CSV.shp in the data folder,
                            // not from selectedFolder. When that gives exactly one root with one
                            // child, the child is checked in advance so the user can convert right
                            // away.
                            PopulateFilesOnTreeView(Utils._DataFolder, "CSV.shp", "SHAPEFILES");
                            if (tree.Nodes.Count == 1 && tree.Nodes[0].Nodes.Count == 1)
                            {
                                tree.Nodes[0].Nodes[0].Checked = true;
                            }

                        }
                        break;
                    case Brands.Name.DJI:
                        PopulateFilesOnTreeView(selectedFolder, "*.shp", "SHAPEFILES");
                        break;
                    case Brands.Name.FENDT:
                    case Brands.Name.MASSEY:
                    case Brands.Name.VALTRA:
                        if (selectedFolder.Contains("TASKDATA"))
                        {
                            ckbSubfolders.Enabled = false; ckbWorkStatus.Enabled = true;
                            PopulateISOXML(selectedFolder);
                            btnConvert.Enabled = true;
                        }
                        else
                        {
                            ckbSubfolders.Enabled = false; ckbWorkStatus.Enabled = false;
                            PopulateFendtZip(selectedFolder, "*.zip");
                        }
                        break;
                    case Brands.Name.FIELDVIEW:
                        ckbWorkStatus.Enabled = true;
                        PopulateFieldView(selectedFolder);
                        btnConvert.Enabled = true;
                        break;
                    case Brands.Name.FJDYNAMICS:
                        PopulateFilesOnTreeView(selectedFolder, "*.shp", "SHAPEFILES");
                        break;
                    case Brands.Name.GEOJSON:
                        PopulateFilesOnTreeView(selectedFolder, "*.gjson|*.geojson", "GEOJSON");
                        break;
                    case Brands.Name.HEXAGON:
                        PopulateFilesOnTreeView(selectedFolder, "*.shp", "SHAPEFILES");
                        break;
                    case Brands.Name.ISOXML:
                        PopulateISOXML(selectedFolder);
                        btnConvert.Enabled = true;
                        break;
                    case Brands.Name.WELBEBEX:
                        PopulateFilesOnTreeView(selectedFolder, "*.shp", "SHAPEFILES");
                        break;
                    case Brands.Name.RALLARIA:
                        // The ADAPT model is built on this path and the EPSG_PROJ projection. Its
                        // plugins are loaded only after IsJDFolder accepts the folder; any other
                        // folder only shows the invalid-folder status.
                        var tmpADAPT = new Models.ADAPT(selectedFolder, EPSG_PROJ);
                        if (tmpADAPT.IsJDFolder(selectedFolder))
                        {
                            tmpADAPT.CarregaPlugins();
                            Models.ADAPT.PluginFormat tipoGS = tmpADAPT._tipoGS;
                            tree.Enabled = true;
                            // Only these three plugin formats keep separate profiles. Every other
                            // format is imported as a single stream with index 0.
                            if (tipoGS == Models.ADAPT.PluginFormat.GS3_2630 | tipoGS == Models.ADAPT.PluginFormat.GS2_1800 | tipoGS == Models.ADAPT.PluginFormat.GS2_CommandCenter)
                            {
                                cbPerfil.Enabled = ckbPerfil.Checked;
                                tmpADAPT.LePerfis();
                                // The profile combo is refilled from lPerfis only when profile
                                // mode is on and the typed text does not name a known profile. The
                                // user's current choice is kept whenever it is still valid.
                                if (ckbPerfil.Checked == true && !tmpADAPT.lPerfis.Contains(cbPerfil.Text))
                                {

                                    cbPerfil.Items.Clear(); cbPerfil.Text = "";
                                    for (int i = 0; i < tmpADAPT.lPerfis.Count; i++)
                                    {
                                        cbPerfil.Items.Add(tmpADAPT.lPerfis[i]);
                                    }
                                    if (tmpADAPT.lPerfis.Count == 1)
                                    {
                                        cbPerfil.SelectedIndex = 0; break;
                                    }

                                }
                                if (ckbPerfil.Checked == true)
                                {
                                    // In profile mode, only the profile selected in the combo is
                                    // imported. With no selection (index -1), nothing is imported
                                    // and the tree stays empty on this pass.
                                    if (cbPerfil.SelectedIndex != -1)
                                    {
                                        cbPerfil.Update();
                                        lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Analisar") + ": " + tmpADAPT.lPerfis[cbPerfil.SelectedIndex] + "...";
                                        statusStrip.Update();
                                        tmpADAPT.ImportStream(cbPerfil.SelectedIndex);
                                    }
                                }
                                else
                                {
                                    // Without profile mode, every profile is imported in turn. The
                                    // status line shows each profile name before its import, and
                                    // the combo is then disabled because it no longer narrows the
                                    // import.
                                    for (int i = 0; i < tmpADAPT.lPerfis.Count; i++)
                                    {
                                        lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Analisar") + ": " + tmpADAPT.lPerfis[i] + "...";
                                        statusStrip.Update();
                                        tmpADAPT.ImportStream(i);
                                    }
                                    cbPerfil.Enabled = false;
                                }
                            }
                            else
                            {
                                cbPerfil.Enabled = false;
                                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Analisar") + "...";
                                statusStrip.Update();
                                tmpADAPT.ImportStream(0);
                            }

                            // The tree is built only if the import filled _CardContents.
                            // Afterwards empty branches are pruned and placeholder children are
                            // added, so the remaining leaf nodes can load their data when
                            // expanded. Only then does the model become _impInstance, which routes
                            // BeforeExpand to FieldNodeExpandAdapt.
                            if (tmpADAPT._CardContents.Count > 0)
                            {
                                PreencheNodes(tmpADAPT._CardContents);
                                LimpaNodesVazios(tree);
                                if (tree.Nodes.Count > 0) tree.Nodes[0].EnsureVisible();
                                AddTempNode();
                                _impInstance = tmpADAPT;
                                btnConvert.Enabled = true;
                            }
                        }
                        else
                        {
                            lbStatus.Text = I18n.TXT("@InvalidFolder");
                            statusStrip.Update();
                        }

                        break;
                    case Brands.Name.JD_OPSCENTER:
                        // This source runs an external program and then lists the shapefiles it
                        // reports. When it reports any, browsing switches to the data folder, and
                        // the folder goes through the same long-path mapping as a picked folder.
                        AGInterfaces.Models.OPC.OpenEXE("R", null);
                        List<string> opened = OPC.GetImportedSHPs();
                        if (opened.Count > 0)
                        {
                            selectedFolder = Utils._DataFolder;
                            MapDriveIfNeeded(selectedFolder);
                            PopulateFilesOnTreeView(selectedFolder, opened);
                        }
                        break;
                    case Brands.Name.KML:
                        PopulateFilesOnTreeView(selectedFolder, @"*.kml|*.kmz", "KML/KMZ");
                        break;
                    case Brands.Name.PLA:
                        PopulateFilesOnTreeView(selectedFolder, "*.shp", "SHAPEFILES");
                        break;
                    case Brands.Name.PRECISION_PLANTING:
                        // Both searches include all subdirectories. When selectedFolder is empty
                        // they are skipped, so both arrays stay empty.
                        string[] files = new string[0];
                        string[] filesDat = new string[0];
                        if (!String.IsNullOrEmpty(selectedFolder))
                        {
                            files = Directory.GetFiles(selectedFolder, "*.2020", SearchOption.AllDirectories);
                            filesDat = Directory.GetFiles(selectedFolder, "*.dat", SearchOption.AllDirectories);
                        }

                        if (files.Length > 0)
                        {
                            ckbSubfolders.Enabled = false; ckbWorkStatus.Enabled = true;
                            PopulatePP(selectedFolder);
                            btnConvert.Enabled = true;
                        }

                        // The .dat check does not depend on the .2020 check. When no .dat files
                        // exist, the shapefile listing runs even if PopulatePP has already run,
                        // and it resets the subfolder and work-status options.
                        if (filesDat.Length > 0) //Sim-Dat
                        {
                            ckbSubfolders.Enabled = false; ckbWorkStatus.Enabled = true;
                            PopulateFieldView(selectedFolder);
                            btnConvert.Enabled = true;
                        }
                        else
                        {
                            ckbSubfolders.Enabled = true; ckbWorkStatus.Enabled = false;
                            PopulateFilesOnTreeView(selectedFolder, "*.shp", "SHAPEFILES");
                        }

                        break;
                    case Brands.Name.RAVEN:
                        PopulateFilesOnTreeView(selectedFolder, "*.shp", "SHAPEFILES");
                        break;
                    case Brands.Name.SHP:
                        PopulateFilesOnTreeView(selectedFolder, "*.shp", "SHAPEFILES");
                        break;
                    case Brands.Name.SOLINFTEC:
                        PopulateFilesOnTreeView(selectedFolder, "*.shp", "SHAPEFILES");
                        break;
                    case Brands.Name.PRIVEREX:
                        PopulateFilesOnTreeView(selectedFolder, "*.shp", "SHAPEFILES");
                        break;
                    case Brands.Name.TOPCON:
                        PopulateFilesOnTreeView(selectedFolder, "*.shp", "SHAPEFILES");
                        break;
                    case Brands.Name.TOPCON_TAP_API:
                        // ConnectTAP is expected to leave TAP._apiClient set on success. A null
                        // client skips the fetch and leaves Convert disabled. With ?., a null
                        // _LClients counts as no clients, yet Convert is still enabled once a
                        // client exists.
                        ConnectTAP();
                        if (TAP._apiClient != null)
                        {
                            GetTAPCFT();

                            if (_tap._LClients?.Count > 0) PopulateTAPCFTs();
                            btnConvert.Enabled = true;
                        }
                        break;
                    case Brands.Name.TRIMBLE:
                        // Folders whose path contains AgData are read with PopulateAgData. Any
                        // other folder is listed as shapefiles.
                        if (selectedFolder.Contains("AgData")) //Agdata folder from original file
                        {
                            ckbSubfolders.Enabled = false; ckbWorkStatus.Enabled = true;
                            PopulateAgData(selectedFolder);
                            btnConvert.Enabled = true;
                        }
                        else
                        {
                            ckbSubfolders.Enabled = true; ckbWorkStatus.Enabled = false;
                            PopulateFilesOnTreeView(selectedFolder, "*.shp", "SHAPEFILES");
                        }

                        break;
                    case Brands.Name.TRIMBLE_AG:
                        ConnectTrimbleAg();
                        break;
                    case Brands.Name.VERION:
                        // This brand lists only files named exactly WorkReg.txt, under a
                        // translated root caption. Convert is enabled even if no such file is
                        // found.
                        PopulateFilesOnTreeView(selectedFolder, "WorkReg.txt", I18n.TXT("@WORKS"));
                        btnConvert.Enabled = true;
                        break;
                    default:
                        break;
                }
                // The status text is cleared only when the tree has nodes. This keeps a message
                // such as the invalid-folder text on screen when nothing was found.
                this.Cursor = Cursors.Default;
                if (tree.Nodes.Count > 0)
                {
                    tree.Nodes[0].EnsureVisible();
                    lbStatus.Text = "";
                }
            }
        }

        /// <summary>
        /// Each source that loads data on demand has its own expand handler. For any other type of
        /// _impInstance, or a null one, the node expands with no extra work.
        /// </summary>
        private void tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {

            if (_impInstance is Models.ADAPT)
            {
                FieldNodeExpandAdapt(e);
            }
            else if (_impInstance is Models.TRIMBLE_AG)
            {
                FieldNodeExpandTrimbleAg(e);
            }
            else if (_impInstance is TAP)
            {
                FieldNodeExpandTAP(e);
            }
        }
        #endregion

        #region EVENTS
        /// <summary>
        /// Selection events with the Unknown action come from code and are ignored, so only user
        /// choices reload the contents. Enum.Parse throws if the node's Name does not match a
        /// Brands.Name member. After the reload, controls are released a second time when the tree
        /// is still empty.
        /// </summary>
        private void treeBrands_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.Unknown)
                return;
            treeBrands.SelectedImageIndex = e.Node.ImageIndex;
            Object obj = Enum.Parse(typeof(Brands.Name), e.Node.Name);
            _selectedBrand = (Brands.Name)obj;
            _currentOrgSelected = -2;
            LiberaControles();
            PopulateContents(_mappedFolder);
            if (tree.Nodes.Count == 0)
                LiberaControles();
        }

        #region Panel
        private void btnExpand_Click(object sender, EventArgs e)
        {
            ExpandCollapsePanel();
            LiberaControles();
        }

        /// <summary>
        /// The form is resized before the panel is shown, and the panel is hidden before the form
        /// shrinks, so the splitter never has to fit a visible panel into the smaller form.
        /// </summary>
        private void ExpandCollapsePanel()
        {
            if (splitContainer1.Panel2Collapsed)
            {
                ResizeForm(true);
                splitContainer1.Panel2Collapsed = false;
                btnExpand.Text = "<<";
            }
            else
            {
                splitContainer1.Panel2Collapsed = true;
                ResizeForm(false);
                btnExpand.Text = ">>";
            }
        }
        /// <summary>
        /// Works like the toggle, but it only acts when the panel is not already in the requested
        /// state. Calling it twice with the same value therefore resizes the form only once.
        /// </summary>
        private void ExpandCollapsePanel(Boolean Expand)
        {
            if (Expand)
            {
                if (splitContainer1.Panel2Collapsed)
                {
                    ResizeForm(true);
                    splitContainer1.Panel2Collapsed = false;
                    btnExpand.Text = "<";
                }
            }
            else
            {
                if (!splitContainer1.Panel2Collapsed)
                {
                    splitContainer1.Panel2Collapsed = true;
                    ResizeForm(false);
                    btnExpand.Text = ">";
                }
            }
        }
        #endregion
        #region TreeView

        /// <summary>
        /// A click on the label toggles the node's check box. Because Checked is set in code,
        /// AfterCheck sees the Unknown action and does not cascade for label clicks.
        /// </summary>
        private void tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (tree.HitTest(e.X, e.Y).Location == TreeViewHitTestLocations.Label)
                e.Node.Checked = !e.Node.Checked;
        }

        /// <summary>
        /// Cascades only for real mouse clicks on a check box. The child changes made here raise
        /// AfterCheck with the Unknown action, so they do not recurse. Unexpanded branches are left
        /// alone, except at level 0.
        /// </summary>
        private void tree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.ByMouse)
            {
                switch (e.Node.Level)
                {
                    case 0: //Check all filhos se causa = nó pai
                        if (e.Node.IsExpanded)
                        {
                            foreach (TreeNode node in e.Node.Nodes)
                            {
                                if (node.IsExpanded)
                                {
                                    node.Checked = e.Node.Checked;
                                    foreach (TreeNode node1 in node.Nodes)
                                    {
                                        if (node1.IsExpanded)
                                        {
                                            node1.Checked = e.Node.Checked;
                                            foreach (TreeNode node2 in node1.Nodes) node2.Checked = e.Node.Checked;
                                        }
                                    }
                                }
                                else
                                {
                                    // At level 0, children that are not expanded are checked only
                                    // when their text ends with a supported file extension, such
                                    // as "field.shp". Collapsed folder-like nodes keep their
                                    // state.
                                    if (node.Text.EndsWith(".shp") ||
                                        node.Text.EndsWith(".gjson") ||
                                        node.Text.EndsWith(".geojson") ||
                                        node.Text.EndsWith(".kml") ||
                                        node.Text.EndsWith(".kmz")) node.Checked = e.Node.Checked;
                                }
                            }
                        }
                        break;
                    case 1: //Seleciona todas as folhas = nó pai         
                        if (e.Node.IsExpanded)
                        {
                            foreach (TreeNode node in e.Node.Nodes)
                            {
                                if (node.IsExpanded)
                                {
                                    node.Checked = e.Node.Checked;
                                    foreach (TreeNode node1 in node.Nodes) node1.Checked = e.Node.Checked;
                                }
                            }
                        }
                        break;
                    case 2:
                        if (e.Node.IsExpanded)
                            foreach (TreeNode node in e.Node.Nodes) node.Checked = e.Node.Checked;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Prunes the tree in two passes: first level-1 nodes with no children, then level-0 nodes
        /// left empty by the first pass. For example, a root whose two children are both empty
        /// loses both in pass one and is removed in pass two. Nodes are collected first because
        /// removing them while enumerating Nodes would break the foreach.
        /// </summary>
        void LimpaNodesVazios(TreeView tree)
        {
            List<TreeNode> del = new List<TreeNode>();
            foreach (TreeNode nodeLevel0 in tree.Nodes)
            {
                foreach (TreeNode nodeLevel1 in nodeLevel0.Nodes)
                {
                    if (nodeLevel1.Nodes.Count == 0)
                        del.Add(nodeLevel1);
                }
            }
            foreach (TreeNode node in del)
            {
                node.Remove();
            }

            del = new List<TreeNode>();
            foreach (TreeNode nodeLevel0 in tree.Nodes)
            {
                if (nodeLevel0.Nodes.Count == 0)
                    del.Add(nodeLevel0);
            }
            foreach (TreeNode node in del)
            {
                node.Remove();
            }
        }

        /// <summary>
        /// Gives every childless level-2 node a _charTemp child. The TreeView then shows an expand
        /// marker and raises BeforeExpand for those nodes.
        /// </summary>
        void AddTempNode()
        {
            foreach (TreeNode nodeLevel0 in tree.Nodes)
            {
                foreach (TreeNode nodeLevel1 in nodeLevel0.Nodes)
                {
                    foreach (TreeNode nodeLevel2 in nodeLevel1.Nodes)
                    {
                        if (nodeLevel2.Nodes.Count == 0)
                            nodeLevel2.Nodes.Add(_charTemp);
                    }

                }

            }
        }

        /// <summary>
        /// UnmapDrive is called even when no drive was mapped, and any exception it throws is
        /// swallowed so the form can still close. Dropping _impInstance before GC.Collect makes the
        /// loaded import data unreachable first.
        /// </summary>
        private void IMPORT_FormClosing(object sender, FormClosingEventArgs e)
        {
            ExpandCollapsePanel(false);
            try { Subst.UnmapDrive(letra); }
            catch { }
            _impInstance = null;
            GC.Collect();
        }
        #endregion
        #region AGINTERFACES FORM

        /// <summary>
        /// The old status is saved so a cancelled picker can restore it. The folder button stays
        /// disabled while the dialog is open. A null result from ShowDialog means the dialog was
        /// cancelled.
        /// </summary>
        private void btnFolder_Click(object sender, EventArgs e)
        {
            String lastStatus = lbStatus.Text;
            LiberaControles();
            btnFolder.Enabled = false;
            FolderPicker folderDialog = new FolderPicker();
            folderDialog.Title = lbStatus.Text;
            folderDialog.InputPath = Utils.CheckLastUsedFolder(_lastFolder);
            if (!folderDialog.ShowDialog(IntPtr.Zero, false).HasValue)
            {
                btnFolder.Enabled = true;
                lbStatus.Text = lastStatus;
                return;
            }
            btnFolder.Enabled = true;
            // The chosen path is stored as the displayed text, the next dialog's starting folder
            // and the selected folder. The contents are then read through the possibly mapped
            // path.
            this.txtFolder.Text = _lastFolder = _selectedFolder = folderDialog.ResultPath;
            MapDriveIfNeeded(_selectedFolder);
            PopulateContents(_mappedFolder);
        }

        /// <summary>
        /// Paths longer than 120 characters are shortened by mapping their parent folder to a free
        /// drive letter and keeping the last folder name. For example, a 130-character path ending
        /// in \TASKDATA becomes "Z:\TASKDATA" when Z is free. Keeping the name means the TASKDATA
        /// and AgData checks still match. Any earlier mapping is removed first, so at most one
        /// letter is mapped at a time.
        /// </summary>
        private void MapDriveIfNeeded(string folder)
        {
            // Mapear a unidade imediatamente acima da pasta escolhida, mapear o diretório pai
            if (folder.Length > 120)  //Shorten path if larger than windows 260 legacy file limitation
            {
                try { Subst.UnmapDrive(letra); }
                catch { }
                string fAux = _mappedFolder;
                string filename = "";
                DirectoryInfo fi = new DirectoryInfo(folder);
                fAux = fi.Parent.FullName;
                filename = fi.Name;
                letra = Subst.GetAvailable();
                Subst.MapDrive(letra, fAux);
                _mappedFolder = letra.ToString() + ":\\" + filename;
            }
            else
            {
                _mappedFolder = folder;
            }
        } //MapDriveIfNeeded

        /// <summary>
        /// RETURN = 0 tells the caller that nothing was imported.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            _importRet = new IMPORT_RET() { RETURN = 0 };
        }
        /// <summary>
        /// Escape without modifier keys cancels the dialog in the same way as the cancel button,
        /// then closes the form. The key still goes on to the base handler.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (Control.ModifierKeys == Keys.None && keyData == Keys.Escape)
            {
                _importRet = new IMPORT_RET() { RETURN = 0 };
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Runs the normal OK path with _convert2shp set, then checks _convertSuccess afterwards.
        /// Only a successful conversion offers to open the data folder. Both flags are cleared at
        /// the end, so a later OK click does not run in conversion mode.
        /// </summary>
        private void btnConvert_Click(object sender, EventArgs e)
        {
            _convert2shp = true; _convertSuccess = false;
            btnOK_Click(sender, e);
            if (_convertSuccess)
            {
                if (MessageBox.Show(I18n.TXT("@Adapt_lbStatus_Convertidos"),
                    I18n.TXT("@Adapt_SUCESSO"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Abre a pasta de saída
                    TeltanoIO.OpenFileOrFolder(Utils._DataFolder, "");
                }
            }
            _convert2shp = false; _convertSuccess = false;
        }
        #endregion //AgInterfaces Form
    }
}
