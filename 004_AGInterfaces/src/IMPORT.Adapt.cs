/*
 * Fills and processes the import form's tree for farm data read through a Models.ADAPT importer.
 * Each Populate method checks the folder, runs ImportStream and builds client, farm and field
 * nodes with PreencheNodes(cardContents); each field node's Tag holds a list of IDS, and the
 * importer is kept in _impInstance. Expanding a field node replaces its placeholder child with
 * content leaves, and each leaf is tagged with an index into that list. ReadAdapt walks the
 * checked leaves, extracts a Featureset for each, adds it to the caller's list and can also write
 * shapefiles, coverages and lines. The leaf colours mean green for in progress, blue for done and
 * red for empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static AGInterfaces.Models.IXRAREX;
using AGK_Translation_Loader;
using Teltano.GeoAPI;

namespace AGInterfaces
{
    public partial class IMPORT : Form
    {
        /// <summary>
        /// Builds a client, farm, field and object hierarchy from two CN1_OBJ lists. The first list
        /// always adds new nodes. The second reuses a node that already has the same key at its
        /// level, so its entries merge under names created by the first. Each object node's Tag
        /// holds the first CN1_OBJ of its OBJ_NOME group.
        /// </summary>
        void PreencheNodes(List<CN1_OBJ> LCFTG, List<CN1_OBJ> LCFTT)
        {
            //gera o primeiro no como cliente
            foreach (var CTFTG in LCFTG.GroupBy(x => x.CLIENTE_NOME).OrderBy(x => x.Key).ToList())
            {
                var coluna1 = tree.Nodes.Add(CTFTG.Key, CTFTG.Key);

                //gera o segundo no como fazenda
                foreach (var CTFFA in CTFTG.GroupBy(x => x.FAZENDA_NOME).OrderBy(x => x.Key).ToList())
                {
                    var coluna2 = coluna1.Nodes.Add(CTFFA.Key, CTFFA.Key);

                    //gera o terceiro no como talhao
                    foreach (var CTFTA in CTFFA.OrderBy(x => x.TALHAO_NOME).GroupBy(x => x.TALHAO_NOME).ToList())
                    {
                        var coluna3 = coluna2.Nodes.Add(CTFTA.Key, CTFTA.Key);

                        //gera o quarto no como o arquivo
                        foreach (var CTF in CTFTA.GroupBy(x => x.OBJ_NOME).ToList())
                        {
                            string TIPO = CTF.FirstOrDefault().TIPO;
                            // Boundary and obstacle objects are labelled only by their type in
                            // parentheses, while others add their OBJ_NOME after it. The check
                            // compares against translated text, so TIPO must hold the localized
                            // string for this branch to match.
                            if (TIPO == I18n.TXT("@BOUNDARIES") | TIPO == I18n.TXT("@OBSTACLES"))
                            {
                                var CTFArquivos = coluna3.Nodes.Add(CTF.Key, "(" + TIPO + ")");
                                CTFArquivos.Tag = CTF.ToList()[0];
                            }
                            else
                            {
                                var CTFArquivos = coluna3.Nodes.Add(CTF.Key, "(" + TIPO + ") " + CTF.Key);
                                CTFArquivos.Tag = CTF.ToList()[0];
                            }
                        }
                    }
                }
            }

            foreach (var CTFTT in LCFTT.GroupBy(x => x.CLIENTE_NOME).OrderBy(x => x.Key).ToList())
            {
                TreeNode coluna1;
                // A null client name gets a translated default so that Find and Add have a key.
                // Farm and field names get the same treatment below.
                string nodeName = CTFTT.Key ?? I18n.TXT("@Adapt_CLIENTE");
                // Find with false searches only the direct children by key, so a name already
                // placed at this level in the first pass is reused rather than duplicated.
                TreeNode[] TN = tree.Nodes.Find(nodeName, false);
                if (TN.Length == 0)
                {
                    coluna1 = tree.Nodes.Add(nodeName, nodeName);
                }
                else
                {
                    coluna1 = TN[0];
                }

                //gera o segundo no como fazenda
                foreach (var CTFFA in CTFTT.GroupBy(x => x.FAZENDA_NOME).OrderBy(x => x.Key).ToList())
                {
                    TreeNode coluna2;
                    nodeName = CTFFA.Key ?? I18n.TXT("@Adapt_FAZENDA");
                    TN = coluna1.Nodes.Find(nodeName, false);
                    if (TN.Length == 0)
                    {
                        coluna2 = coluna1.Nodes.Add(nodeName, nodeName);
                    }
                    else
                    {
                        coluna2 = TN[0];
                    }

                    //gera o terceiro no como talhao
                    foreach (var CTFTA in CTFFA.OrderBy(x => x.TALHAO_NOME).GroupBy(x => x.TALHAO_NOME).ToList())
                    {
                        TreeNode coluna3;
                        nodeName = CTFTA.Key ?? I18n.TXT("@Adapt_TALHAO");
                        TN = coluna2.Nodes.Find(nodeName, false);
                        if (TN.Length == 0)
                        {
                            coluna3 = coluna2.Nodes.Add(nodeName, nodeName);
                        }
                        else
                        {
                            coluna3 = TN[0];
                        }

                        coluna2.Expand();
                        //gera o quarto no como o arquivo
                        foreach (var CTF in CTFTA.OrderByDescending(x => x.OBJ_NOME).GroupBy(x => x.OBJ_NOME).ToList())
                        {
                            string TIPO = CTF.FirstOrDefault().TIPO;
                            var CTFArquivos = coluna3.Nodes.Add(CTF.Key, "(" + TIPO + ") " + CTF.Key);
                            CTFArquivos.Tag = CTF.ToList()[0];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Extracts data for every checked leaf of the tree built by PreencheNodes(cardContents)
        /// and FieldNodeExpandAdapt, and appends the results to LFS. It needs _impInstance to be
        /// the ADAPT importer set by a Populate method. The options are copied into static fields
        /// of Models.ADAPT before the loop, so they apply to every extraction in this run.
        /// </summary>
        private void ReadAdapt(List<Featureset> LFS)
        {
            var imp = (Models.ADAPT)_impInstance;
            //define o EPSG
            if (_convert2shp)
            {
                // When converting to shapefile the output is always EPSG 4326. Otherwise the
                // project's EPSG is kept.
                imp.EPSG_OUT = 4326;
            }
            else
            {
                imp.EPSG_OUT = EPSG_PROJ;
            }

            //atts
            Models.ADAPT.WORKSTATUS = ckbWorkStatus.Checked;
            Models.ADAPT.ckbAtts = ckbAtts.Checked;
            Models.ADAPT._percent = IMPORT._percent;
            Models.ADAPT._fator = this._fator;
            foreach (TreeNode colunaTalhao in tree.Nodes)
            {
                foreach (TreeNode colunaArquivo in colunaTalhao.Nodes)
                {
                    foreach (TreeNode colunaArquivoItem in colunaArquivo.Nodes)
                    {
                        // Third-level nodes carry the IDS list that PreencheNodes built. Leaf Tags
                        // are indexes into that list, set in FieldNodeExpandAdapt.
                        var ids = (List<Models.ADAPT.IDS>)colunaArquivoItem.Tag;

                        foreach (TreeNode nodeItem in colunaArquivoItem.Nodes)
                        {
                            if (nodeItem.Checked)
                            {
                                // Example: a leaf whose Tag is 1 picks the second IDS of its
                                // field, which is the entry whose contents produced that leaf.
                                Models.ADAPT.IDS idspar = ids[(int)nodeItem.Tag];

                                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Extrair") + ": " + idspar.TALHAO_NOME + " - " + nodeItem.Text + "...";
                                statusStrip.Update();
                                // Invoke runs the colour change on the thread that owns the tree's
                                // handle. Green marks the leaf as being processed.
                                tree.Invoke(new Action(() =>
                                {
                                    nodeItem.ForeColor = Color.Green;
                                    tree.Update();
                                }));
                                (bool, Featureset) ret = imp.ExtraiDados(idspar, nodeItem.Text);
                                var sucesso = ret.Item1;
                                var fs = ret.Item2;
                                // Only a successful result with features is kept. A failed or
                                // empty extraction goes to the else branch, which sets _anyEmpty
                                // and turns the leaf red.
                                if (sucesso & fs.Features.Count > 0)
                                {
                                    fs.Features.AddMissingFields();

                                    tree.Invoke(new Action(() =>
                                    {
                                        // Unchecking a finished leaf makes a later ReadAdapt run
                                        // skip it, and blue marks it as done.
                                        nodeItem.Checked = false;
                                        nodeItem.ForeColor = Color.Blue;
                                        tree.Update();
                                    }));

                                    LFS.Add(fs);

                                    if (_LATTs?.Count > 0)
                                    {
                                        ExportFullAttNames(";", _LATTs, nodeItem.Text, idspar.CLIENTE_NOME, idspar.FAZENDA_NOME, idspar.TALHAO_NOME);
                                    }

                                    // Example: with 1,200 points imported, 50 invalid and 1,300 in
                                    // total, the status reads "1,150 de 1,300" followed by the
                                    // success text. N0 uses the current culture's separators.
                                    lbStatus.Text = $"{imp._qtPontosImportados - imp._qtPtsInvalidos,0:N0} de {imp._qtPontosTotal,0:N0} " +
                                        I18n.TXT("@Adapt_SUCESSO") + "!!";

                                    statusStrip.Update();

                                    // Points are written when either the checkbox or _convert2shp
                                    // is set. The last argument (null, "COVERAGES" or "LINES")
                                    // tells apart the three outputs of one leaf.
                                    if (ckbGenerateSHP.Checked || _convert2shp)
                                    {
                                        Convert2Shapefile(fs,
                                                          nodeItem.Text,
                                                          idspar.CLIENTE_NOME,
                                                          idspar.FAZENDA_NOME,
                                                          idspar.TALHAO_NOME,
                                                          null);
                                    }

                                    Featureset fsCoverages = null;
                                    if (ckbCoverages.Checked)
                                    {
                                        // Coverages and lines are both derived from the same point
                                        // set using _coverageWidth and _distLiga. Each is added to
                                        // LFS only when it yields features.
                                        fsCoverages = fs.Points2Coverage(_coverageWidth, _distLiga);
                                    }

                                    if (fsCoverages != null && fsCoverages.Features.Count > 0)
                                    {
                                        LFS.Add(fsCoverages);
                                        if (ckbGenerateSHP.Checked || _convert2shp)
                                        {
                                            Convert2Shapefile(fsCoverages,
                                                           nodeItem.Text,
                                                           idspar.CLIENTE_NOME,
                                                           idspar.FAZENDA_NOME,
                                                           idspar.TALHAO_NOME,
                                                           "COVERAGES");
                                        }
                                    }

                                    Featureset fsLines = null;
                                    if (ckbLinesSHP.Checked)
                                    {
                                        fsLines = fs.Points2Line(_distLiga);
                                    }
                                    if (fsLines != null && fsLines.Features.Count > 0)
                                    {
                                        LFS.Add(fsLines);
                                        if (ckbGenerateSHP.Checked || _convert2shp)
                                        {
                                            Convert2Shapefile(fsLines,
                                                           nodeItem.Text,
                                                           idspar.CLIENTE_NOME,
                                                           idspar.FAZENDA_NOME,
                                                           idspar.TALHAO_NOME,
                                                           "LINES");
                                        }
                                    }
                                }
                                else
                                {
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

                        ids = null;
                    }
                }
            }
        }
        /// <summary>
        /// Builds client, farm and field nodes from the importer's card contents. Entries are
        /// grouped by client and farm ids, but nodes are found by name, so different ids with equal
        /// names share nodes. Every entry with the same field name under a farm is appended to that
        /// field node's Tag list. The list's order gives the indexes that FieldNodeExpandAdapt
        /// stores on leaves.
        /// </summary>
        private void PreencheNodes(List<Models.ADAPT.IDS> cardContents)
        {
            foreach (var CTFTT in cardContents.GroupBy(x => new { x.CLIENTE_ID, x.FAZENDA_ID }).ToList())
            {
                TreeNode colunaTalhao;
                // The first entry's names stand for the whole group, and null names get translated
                // defaults.
                string nodeName = (CTFTT.ToList()[0].CLIENTE_NOME) ?? I18n.TXT("@Adapt_CLIENTE");
                TreeNode[] TN = tree.Nodes.Find(nodeName, false);
                if (TN.Length == 0)
                {
                    colunaTalhao = tree.Nodes.Add(nodeName, nodeName);
                }
                else
                {
                    colunaTalhao = TN[0];
                }

                TreeNode colunaArquivo;
                nodeName = (CTFTT.ToList()[0].FAZENDA_NOME) ?? I18n.TXT("@Adapt_FAZENDA");
                TN = colunaTalhao.Nodes.Find(nodeName, false);
                if (TN.Length == 0)
                {
                    colunaArquivo = colunaTalhao.Nodes.Add(nodeName, nodeName);
                }
                else
                {
                    colunaArquivo = TN[0];
                }

                colunaTalhao.Expand();
                foreach (var CTF in CTFTT.ToList())
                {
                    TreeNode colunaArquivoItem;
                    nodeName = (CTF.TALHAO_NOME) ?? I18n.TXT("@Adapt_TALHAO");
                    TN = colunaArquivo.Nodes.Find(nodeName, false);
                    if (TN.Length == 0)
                    {
                        colunaArquivoItem = colunaArquivo.Nodes.Add(nodeName, nodeName);
                    }
                    else
                    {
                        colunaArquivoItem = TN[0];
                    }

                    colunaArquivo.Expand();
                    //Adiciona o ids como tag do node
                    if (colunaArquivoItem.Tag == null)
                    {
                        colunaArquivoItem.Tag = new List<Models.ADAPT.IDS>() { CTF };
                    }
                    else
                    {
                        ((List<Models.ADAPT.IDS>)colunaArquivoItem.Tag).Add(CTF);
                    }
                }
            }
        }
        /// <summary>
        /// Loads a field node's contents on expansion. It acts only on level 2 (client 0, farm 1,
        /// field 2) when the first child is the _charTemp placeholder. Clearing that placeholder
        /// makes later expansions return early, so ListFieldContents runs once per field node. Each
        /// IDS in the Tag list is filled by ListFieldContents and then yields leaves for its
        /// boundary, guidances, flags and operations, each tagged with its IDS index j.
        /// </summary>
        private void FieldNodeExpandAdapt(TreeViewCancelEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Analisar") + "...";
                statusStrip.Update();
                if (e.Node.Level != 2 || e.Node.Nodes[0].Text != _charTemp)
                {
                    lbStatus.Text = "";
                    this.Cursor = Cursors.Default;
                    return;
                }
                var imp = (Models.ADAPT)_impInstance;
                e.Node.Nodes.Clear();
                List<Models.ADAPT.IDS> ids = (List<Models.ADAPT.IDS>)e.Node.Tag;
                for (int j = 0; j < ids.Count; j++)
                {
                    Models.ADAPT.IDS item = ids[j];
                    imp.ListFieldContents(item);

                    if (item.LIMITES != null)
                    {
                        // One boundary leaf is added for each IDS that has LIMITES, named through
                        // NomeAmigavel.
                        string nome = Models.ADAPT.NomeAmigavel("Boundary");
                        string it = nome;
                        int n = 1;
                        // Keeps keys unique among the node's children by adding a counter to a
                        // repeated name, so three leaves named A become A, A 1 and A 2. The same
                        // loop is used for every kind of leaf below.
                        while (e.Node.Nodes.ContainsKey(it))
                        {
                            it = nome + " " + n++;
                        }
                        TreeNode tnFieldContent = e.Node.Nodes.Add(it, it);
                        tnFieldContent.Tag = j;
                    }

                    if (item.GUIDANCES != null)
                    {
                        foreach (var itemGuidance in item.GUIDANCES)
                        {
                            string nome = "(" + itemGuidance.TIPO + ") " + itemGuidance.NOME;
                            string it = nome;
                            int n = 1;
                            while (e.Node.Nodes.ContainsKey(it))
                            {
                                it = nome + " " + n++;
                            }
                            TreeNode tnFieldContent = e.Node.Nodes.Add(it, it);
                            tnFieldContent.Tag = j;
                        }
                    }
                    if (item.FLAGS != null)
                    {
                        foreach (var itemFlags in item.FLAGS)
                        {
                            string nome = itemFlags.NOME_TELA;
                            string it = nome;
                            int n = 1;
                            while (e.Node.Nodes.ContainsKey(it))
                            {
                                it = nome + " " + n++;
                            }
                            TreeNode tnFieldContent = e.Node.Nodes.Add(it, it);
                            tnFieldContent.Tag = j;
                        }
                    }
                    if (item.OPERACOES != null)
                    {
                        foreach (var itemOperacoesCampo in item.OPERACOES)
                        {
                            string locale = string.Empty;
                            // A PONTOS of -1 shows the name alone. Otherwise the count is
                            // appended, e.g. 12345 gives "Name   (12,345 pts)" in a culture that
                            // uses commas.
                            if (itemOperacoesCampo.PONTOS == -1)
                                locale = itemOperacoesCampo.NOME_TELA;
                            else
                                locale = itemOperacoesCampo.NOME_TELA + "   (" + $"{itemOperacoesCampo.PONTOS,0:N0}" + " pts)";
                            string it = locale;
                            int n = 1;
                            while (e.Node.Nodes.ContainsKey(it))
                            {
                                it = locale + " " + n++;
                            }
                            TreeNode tnFieldContent = e.Node.Nodes.Add(it, it);
                            tnFieldContent.Tag = j;
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                // On any exception the message replaces the status text and the cursor is
                // restored. If Clear has already run, the placeholder is gone, so a later
                // expansion does not retry.
                lbStatus.Text = erro.Message;
                this.Cursor = Cursors.Default;
                return;
            }
            lbStatus.Text = "";
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Loads a CN1 folder: it checks the folder, loads plugins, runs ImportStream(0), then
        /// builds the tree, prunes empty nodes and adds placeholders. For an invalid folder only
        /// the status changes. When no contents are found, the tree is left as is and _impInstance
        /// keeps its previous value.
        /// </summary>
        private void PopulateCN1_ADAPT(string selectedFolder)
        {
            //instancia
            var imp = new Models.ADAPT(selectedFolder, EPSG_PROJ);

            //verifica se é uma pasta válida do CN1
            if (imp.IsCN1Folder(selectedFolder))
            {
                imp.CarregaPlugins();

                var adaptCompatible = imp._tipoGS;

                tree.Enabled = true;
                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Analisar") + "...";
                statusStrip.Update();

                imp.ImportStream(0);

                if (imp._CardContents.Count > 0)
                {
                    PreencheNodes(imp._CardContents);
                    //Remove nos vazios
                    LimpaNodesVazios(tree);

                    // Add dummy node to Root Node
                    AddTempNode();

                    // _impInstance is assigned before ExpandAll so that any expansion handling
                    // that reads it, as FieldNodeExpandAdapt does, uses this importer.
                    _impInstance = imp;
                    tree.ExpandAll();
                    // Scrolls the tree to its first node, when pruning has left one.
                    if (tree.Nodes.Count > 0) tree.Nodes[0].EnsureVisible();
                }
            }
            else
            {
                lbStatus.Text = I18n.TXT("@InvalidFolder");
                statusStrip.Update();
            }

        }
        /// <summary>
        /// Follows the same sequence as PopulateCN1_ADAPT, except that the folder is accepted only
        /// by IsISOFolder.
        /// </summary>
        private void PopulateISOXML(string selectedFolder)
        {
            //instancia
            var imp = new Models.ADAPT(selectedFolder, EPSG_PROJ);

            //verifica se é uma pasta válida de ISOXML
            if (imp.IsISOFolder(selectedFolder))
            {
                imp.CarregaPlugins();

                var adaptCompatible = imp._tipoGS;

                tree.Enabled = true;
                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Analisar") + "...";
                statusStrip.Update();

                imp.ImportStream(0);

                if (imp._CardContents.Count > 0)
                {
                    PreencheNodes(imp._CardContents);
                    //Remove nos vazios
                    LimpaNodesVazios(tree);

                    // Add dummy node to Root Node
                    AddTempNode();

                    _impInstance = imp;
                    tree.ExpandAll();
                    if (tree.Nodes.Count > 0) tree.Nodes[0].EnsureVisible();
                }
            }
            else
            {
                lbStatus.Text = I18n.TXT("@InvalidFolder");
                statusStrip.Update();
            }
        }
        /// <summary>
        /// Imports Precision Planting data with no folder check. The format is forced through
        /// _tipoGS, and each *.2020 file found anywhere under the selected folder is imported from
        /// its own temporary copy. The tree is built only after all files are processed, from
        /// whatever _CardContents holds then.
        /// </summary>
        private void PopulatePP(string selectedFolder)
        {
            // A new list is made on each call. It collects the temporary files and folders created
            // below, each file listed before its folder.
            LFILESPPDELETE = new List<string>();
            //instancia
            var imp = new Models.ADAPT(selectedFolder, EPSG_PROJ)
            {
                _tipoGS = Models.ADAPT.PluginFormat.Precision_Planting
            };
            var adaptCompatible = imp._tipoGS;

            imp.CarregaPlugins();

            //Habilita o treeView
            tree.Enabled = true;
            lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Analisar") + "...";
            statusStrip.Update();

            var selectedFolderInit = imp.selectedFolder;

            //Processa cada sub pasta como uma pasta a parte
            string[] pathtoFolders = Directory.GetFiles(selectedFolder, "*.2020", SearchOption.AllDirectories);

            for (int i = 0; i < pathtoFolders.Length; i++)
            {
                // Each file gets a fresh GUID-named folder in the temp path, so the copy target
                // never exists. ImportStream sees only that one file while selectedFolder points
                // there.
                var guidTemp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString());
                System.IO.Directory.CreateDirectory(guidTemp);
                var arqTemp = Path.Combine(guidTemp, new FileInfo(pathtoFolders[i]).Name);
                File.Copy(pathtoFolders[i], arqTemp);

                imp.selectedFolder = guidTemp;
                imp.ImportStream(0);

                LFILESPPDELETE.Add(arqTemp);
                LFILESPPDELETE.Add(guidTemp);
            }
            // The user's folder is restored once all the temporary folders have been imported.
            imp.selectedFolder = selectedFolderInit;

            // There is no else branch, so when nothing is found the status stays on the analysing
            // text.
            if (imp._CardContents.Count > 0)
            {
                PreencheNodes(imp._CardContents);
                //Remove nos vazios
                LimpaNodesVazios(tree);

                // Add dummy node to Root Node
                AddTempNode();

                _impInstance = imp;
                tree.ExpandAll();
                if (tree.Nodes.Count > 0) tree.Nodes[0].EnsureVisible();
            }
        }
        /// <summary>
        /// Follows the same sequence as PopulateCN1_ADAPT, with IsFieldViewFolder as the check.
        /// Plugins are loaded only after the folder is accepted.
        /// </summary>
        private void PopulateFieldView(string selectedFolder)
        {
            //instancia
            var imp = new Models.ADAPT(selectedFolder, EPSG_PROJ);

            //verifica se é uma pasta válida do FieldView
            if (imp.IsFieldViewFolder(selectedFolder))
            {
                var adaptCompatible = imp._tipoGS;

                imp.CarregaPlugins();

                tree.Enabled = true;
                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Analisar") + "...";
                statusStrip.Update();

                imp.ImportStream(0);

                if (imp._CardContents.Count > 0)
                {
                    PreencheNodes(imp._CardContents);
                    //Remove nos vazios
                    LimpaNodesVazios(tree);

                    // Add dummy node to Root Node
                    AddTempNode();

                    _impInstance = imp;
                    tree.ExpandAll();
                    if (tree.Nodes.Count > 0) tree.Nodes[0].EnsureVisible();
                }
            }
            else
            {
                lbStatus.Text = I18n.TXT("@InvalidFolder");
                statusStrip.Update();
            }
        }
    }
}
