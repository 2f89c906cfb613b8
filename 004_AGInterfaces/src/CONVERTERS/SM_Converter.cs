/*
 * Reads shapefiles laid out as root, then farm folder, then field folder, then .shp files, and
 * writes them out in two guidance formats through JD_EXPORT, GEN_4600 first and GS3_2630 second.
 * Line features become AdaptiveCurve objects, and each polygon's outer ring becomes an external
 * Boundary on a Field. The constructor and the folder buttons fill the farm list and the setup
 * list. The convert button runs DoExport once for each checked spacing. DoExport calls
 * SHPs2Fields, then ExportJD for each profile, and ExportJD calls pathSetup. These steps pass
 * state through fields (_mappedFolder, SETUP, CLIENTE, FAZENDA, _error, letra), so they must run
 * in that order.
 */
using AGK_Translation_Loader;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using AGInterfaces.Models;

using Teltano.IO;
using Teltano.JD;
using Teltano.FieldData;
using Teltano.Shapefile;
using Teltano.GeoAPI;
using Point = System.Drawing.Point;

namespace AGInterfaces.CONVERTERS
{
    public class SM_Converter : Form
    {
        #region [ FIELDS ]

        /// <summary>
        /// Handed to every JD_EXPORT constructor in ExportJD.
        /// </summary>
        internal string secret;
        /// <summary>
        /// Incremented once per click on convert when every checked spacing exported without
        /// failure.
        /// </summary>
        private int exportcounter = 0;

        #endregion

        #region [ CONTROLS ]
        private IContainer components;
        #endregion

        #region [ HOME ]

        /// <summary>
        /// InitializeComponent must run first, because every control assigned below is created
        /// there. The texts set here replace the placeholder texts set by the designer code.
        /// </summary>
        public SM_Converter(string secret, int EPSG)
        {
            InitializeComponent();
            this.secret = secret;

            this.Text = "Conversor JD - São Renlerel | V: " + releaseDate;
            btnSHPFolders.Text = "Selecionar pasta raiz dos shapefiles";
            lbStatus.Text = "Selecione a pasta raiz contendo os shapefiles";

            btnCONVERT.Text = "CONVERTER ITENS SELECIONADOS PARA O FORMATO RALLARIA";
            lbAnoSafra.Text = "Safra/Ano:";

            ckbNoProfile.Text = "Sem Perfil";
            ckb3m.Text = "3m";
            ckb15m.Text = "1,5m";

            // While ckbMode starts checked, multi-setup is checked but locked.
            // ckbMode_CheckedChanged unlocks it once the mode is turned off.
            ckbMultiSetup.Text = "";
            ckbMultiSetup.Checked = true;
            ckbMode.Text = "CAL/GES/FOS";
            ckbMode.Checked = true;
            ckbMultiSetup.Enabled = false;

            lbAnoSafra.Enabled = false;
            txtAnoSafra.Enabled = false;
            // Defaults to the current year. The value is always added to CLIENTE, even while the
            // box is disabled.
            txtAnoSafra.Text = DateTime.Now.Year.ToString();

            // The folders with the DEBUG suffix take priority whenever they exist on this machine.
            // Otherwise the remembered folders are used.
            if (Directory.Exists(_lastFolderDEBUG))
                _lastFolder = _selectedFolder = _lastFolderDEBUG;
            else
                _selectedFolder = _lastFolder;

            txtFolder.Text = _lastFolder;

            if (Directory.Exists(_lastshpFolderDEBUG))
                _lastshpFolder = _shpFolder = _lastshpFolderDEBUG;
            else
                _shpFolder = _lastshpFolder;

            // Both lists are filled before Utils.basePath is set below. This works because they
            // read only _lastshpFolder and the fixed _setupFolder.
            PopulateSHPs();
            PopulaSetups();

            // CheckSetupsPath recomputes both setup paths from the base path just set. It throws
            // DirectoryNotFoundException out of the constructor when the setups folder is missing.
            Utils.basePath = Utils.basePathDefault;
            Utils.SetDataFolder();
            AGInterfaces.Models.ADAPT.CheckAdaptPluginsPath();
            CheckSetupsPath();

            // Releases any drive letter left mapped in letra. A failure, including when nothing is
            // mapped, is ignored.
            try { Subst.UnmapDrive(letra); } catch { }
        }

        #endregion

        #region [ PRIVATE METHODS ]

        /// <summary>
        /// Appends to LFields and returns the same list. With no filter it reads every .shp file.
        /// With a filter such as "3m" it reads only "*3m.shp" and CLIENTE becomes, for example,
        /// "COLHEITA_2025_3m". At least one farm must be selected, because SelectedItems[0] is read
        /// below.
        /// </summary>
        private List<Field> SHPs2Fields(List<Field> LFields, string filter = "")
        {
            if (string.IsNullOrEmpty(filter))
            {
                CLIENTE = cbSetups.Text + "_" + txtAnoSafra.Text;
                lbStatus.Text = "Lendo shapefiles. Aguarde...";
                filter = "*.shp";
            }
            else
            {
                CLIENTE = cbSetups.Text + "_" + txtAnoSafra.Text + "_" + filter;
                lbStatus.Text = "Lendo shapefiles (" + filter + "). Aguarde...";
                filter = "*" + filter + ".shp";
            }

            // Forces the status strip to repaint, since the UI thread stays busy until the read
            // finishes.
            status.Refresh();

            FAZENDA = "";
            // One selected farm gives its own name. Several give "first até last" in list order,
            // for example "A até C". DoExport later uses FAZENDA as the profile name.
            if (lbFolders.SelectedItems.Count == 1)
                FAZENDA = lbFolders.SelectedItems[0].ToString();
            else
                FAZENDA = lbFolders.SelectedItems[0].ToString() + " até " + lbFolders.SelectedItems[lbFolders.SelectedItems.Count - 1].ToString();

            foreach (string fName in lbFolders.SelectedItems)
            {
                // Each subfolder of a farm becomes one Field. TALHAO is left holding the last
                // folder name read.
                foreach (string talhao in Directory.GetDirectories(Path.Combine(_shpFolder, fName)))
                {
                    TALHAO = new DirectoryInfo(talhao).Name;
                    Field field = new Field();
                    field.ClientName = CLIENTE;
                    field.FarmName = fName;
                    field.FieldName = TALHAO;

                    foreach (string file in Directory.GetFiles(talhao, filter))
                    {
                        // The file is read with 4326 as both the source and the target code.
                        Featureset fs = Teltano.Shapefile.Reader.ReadSHP(file, 4326, 4326);

                        // A null or empty feature set adds nothing. Geometry types other than line
                        // and polygon are ignored.
                        if (fs != null && fs.Features.Count > 0)
                            switch (fs.GeometryType)
                            {
                                // Each line becomes one curve in group "0", with its length
                                // computed from its own points.
                                case GeometryType.LineString:
                                    foreach (Line line in fs.Features)
                                    {
                                        AdaptiveCurve ac = new AdaptiveCurve();
                                        ac.Name = "CURVA";
                                        ac.Group = "0";
                                        ac.Length = line.Points.Length();
                                        ac.Points = line.Points;
                                        field.Adaptives.Add(ac);
                                    }
                                    break;
                                // Only the outer ring of each polygon is kept as the boundary.
                                case GeometryType.Polygon:
                                    foreach (Polygon poly in fs.Features)
                                    {
                                        Boundary b = new Boundary();
                                        b.Name = "LIMITE EXTERNO";
                                        b.Area = poly.OuterRing.Area();
                                        b.Passable = true;
                                        b.Type = Boundary.BoundaryType.External;
                                        b.Points = poly.OuterRing;
                                        field.Boundaries.Add(b);
                                    }
                                    break;
                                default: break;
                            }
                    }
                    // Fields with no curve and no boundary are left out. The non-short-circuit |
                    // gives the same result as || here.
                    if (field.Adaptives.Count > 0 | field.Boundaries.Count > 0)
                        LFields.Add(field);
                }
            }
            lbStatus.Text = "Leitura dos shapefiles finalizada";
            status.Refresh();
            return LFields;
        }

        /// <summary>
        /// Exports the same fields twice into tempFolder, GEN_4600 first and then GS3_2630. Each
        /// pass first loads its plugin format and picks its setup folder. A GEN_4600 failure only
        /// sets _error. The returned value comes from the GS3_2630 pass alone.
        /// </summary>
        private bool ExportJD(List<Field> newLFields, string tempFolder, string profileName)
        {
            LoadAdaptPluginToMemory(Models.ADAPT.PluginFormat.GS4_4600);
            string setupFile = pathSetup(JD_EXPORT.JDFormat.GEN_4600, profileName);
            JD_EXPORT JD = new JD_EXPORT(secret, Models.ADAPT._pathAdaptPlugins, tempFolder, setupFile);

            if (!JD.ExportJD(newLFields, JD_EXPORT.JDFormat.GEN_4600, profileName, JD_EXPORT.Units.Metric, false, false, false))
                _error = JD._exception;

            JD = null;

            LoadAdaptPluginToMemory(Models.ADAPT.PluginFormat.GS3_2630);
            setupFile = pathSetup(JD_EXPORT.JDFormat.GS3_2630, profileName);

            JD_EXPORT JD2 = new JD_EXPORT(secret, Models.ADAPT._pathAdaptPlugins, tempFolder, setupFile);
            bool retval = JD2.ExportJD(newLFields, JD_EXPORT.JDFormat.GS3_2630, profileName, JD_EXPORT.Units.Metric, false, false, false);
            if (!retval)
                _error = JD2._exception;

            JD2 = null;

            return retval;
        }

        /// <summary>
        /// Returns false when no fields were read, or when any exception is thrown; that
        /// exception is kept in _error. The wait cursor is restored in every case.
        /// </summary>
        private bool DoExport(string distLinha)
        {
            // Every pass below writes to _mappedFolder. Keeping its starting value lets the catch
            // restore it after a failure partway through.
            bool retval = false;
            string startFolder = _mappedFolder;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                List<Field> LFields = new List<Field>();
                // The spacing doubles as the file-name filter, so "15m" reads "*15m.shp".
                SHPs2Fields(LFields, distLinha);

                if (LFields.Count == 0)
                    MessageBox.Show("Shapefiles " + distLinha + " vazios ou não encontrados!");
                else
                {
                    // This local list hides the LSetups field. Mode on uses only the combobox
                    // setup. Mode off with multi-setup uses all three built-in setups. Otherwise
                    // it uses the combobox setup.
                    List<string> LSetups = new List<string>();
                    if (ckbMode.Checked)
                        LSetups.Add(cbSetups.Text);
                    else
                    {
                        if (ckbMultiSetup.Checked)
                            foreach (string setup in this.LSetups)
                                LSetups.Add(setup);
                        else
                            LSetups.Add(cbSetups.Text);
                    }

                    foreach (string profileName in LSetups)
                    {
                        string oldFolder = _mappedFolder;
                        // Gives the target subfolder, for example "COLHEITA_3m". In mode it is
                        // just "3m", so every run lands in a folder named after the spacing.
                        string newProfile = profileName + "_" + distLinha;
                        // SETUP must be set before ExportJD runs, because pathSetup copies this
                        // setup's setup.fds.
                        SETUP = profileName;

                        if (ckbMode.Checked)
                            newProfile = distLinha;

                        lbStatus.Text = "Exportando linhas (" + newProfile + ") para GS3_2630 e Gen4. Aguarde...";
                        status.Refresh();

                        // Sets _mappedFolder to the target folder, or to a shorter path on a
                        // substituted drive when the path is long.
                        MapDriveIfNeeded(Path.Combine(_mappedFolder, newProfile));

                        // For 3m in mode there are four exports into the same folder: the farm
                        // profile, then CAL, GES and FOS. retval keeps only the result of the FOS
                        // export.
                        if (distLinha == "3m" && ckbMode.Checked)
                        {
                            retval = ExportJD(LFields, _mappedFolder, FAZENDA);

                            string modoTrab = "CAL";
                            retval = ExportJD(LFields, _mappedFolder, modoTrab);

                            modoTrab = "GES";
                            retval = ExportJD(LFields, _mappedFolder, modoTrab);

                            modoTrab = "FOS";
                            retval = ExportJD(LFields, _mappedFolder, modoTrab);
                        }
                        else
                            retval = ExportJD(LFields, _mappedFolder, FAZENDA);

                        // Unmapping and restoring the folder lets the next profile combine its
                        // subfolder with the unmapped parent again.
                        try { Subst.UnmapDrive(letra); } catch { }
                        _mappedFolder = oldFolder;
                    }
                }
                // The field geometry can be large, so the list is cleared and a collection is
                // forced before the next spacing.
                LFields.Clear();
                LFields = null;
                GC.Collect();
            }
            catch (Exception ex)
            { _error = ex; _mappedFolder = startFolder; retval = false; }
            finally { Cursor.Current = Cursors.Default; }

            return retval;
        }

        /// <summary>
        /// Turns a device-specific subfolder the user picked back into its parent, for example
        /// "X\GS3_2630" becomes "X". The first matching suffix wins. The first three checks are
        /// case-sensitive. TASKDATA and cn1 also ask a yes/no question and set _mergeISO. For cn1,
        /// answering No moves to the parent folder, while Yes keeps the folder as picked.
        /// </summary>
        private string TreatDisplayFolders(string folder)
        {
            string res = folder;
            if (folder.EndsWith(@"\GS3_2630")) res = folder.Substring(0, folder.LastIndexOf(@"\GS3_2630"));
            else if (folder.EndsWith(@"\GS2_1800")) res = folder.Substring(0, folder.LastIndexOf(@"\GS2_1800"));
            else if (folder.EndsWith(@"\RCD")) res = folder.Substring(0, folder.LastIndexOf(@"\RCD"));
            else if (folder.EndsWith(@"\TASKDATA", StringComparison.InvariantCultureIgnoreCase))
            {
                DialogResult dr = MessageBox.Show(I18n.TXT("@MergeFolder"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No) _mergeISO = false;
                else _mergeISO = true;
                res = folder.Substring(0, folder.LastIndexOf(@"\TASKDATA", StringComparison.InvariantCultureIgnoreCase));
            }
            else if (folder.EndsWith(@"cn1", StringComparison.InvariantCultureIgnoreCase))
            {
                DialogResult dr = MessageBox.Show(I18n.TXT("@IXRAREX_Gravacao_MergeFolder"), I18n.TXT("@IXRAREX_APPNAME"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(folder);
                    res = dirInfo.Parent.FullName;
                    _mergeISO = false;
                }
                else _mergeISO = true;
            }
            else if (folder.EndsWith(@"\OMNI", StringComparison.InvariantCultureIgnoreCase)) res = folder.Substring(0, folder.LastIndexOf(@"\OMNI", StringComparison.InvariantCultureIgnoreCase));
            else if (folder.EndsWith(@"\SendTo2020", StringComparison.InvariantCultureIgnoreCase)) res = folder.Substring(0, folder.LastIndexOf(@"\SendTo2020", StringComparison.InvariantCultureIgnoreCase));
            else if (folder.EndsWith(@"\GFF", StringComparison.InvariantCultureIgnoreCase)) res = folder.Substring(0, folder.LastIndexOf(@"\GFF", StringComparison.InvariantCultureIgnoreCase));
            else if (folder.EndsWith(@"\AgData", StringComparison.InvariantCultureIgnoreCase)) res = folder.Substring(0, folder.LastIndexOf(@"\AgData", StringComparison.InvariantCultureIgnoreCase));
            else if (folder.EndsWith(@"\AgGPS", StringComparison.InvariantCultureIgnoreCase)) res = folder.Substring(0, folder.LastIndexOf(@"\AgGPS", StringComparison.InvariantCultureIgnoreCase));
            return res;
        }

        /// <summary>
        /// Builds a throwaway ADAPT object with an empty first argument and 4326, sets the format
        /// and loads the plugins. ExportJD calls it before each export so the loaded plugins match
        /// that format.
        /// </summary>
        private void LoadAdaptPluginToMemory(Models.ADAPT.PluginFormat _tipoGS)
        {
            Models.ADAPT g = new Models.ADAPT("", 4326);
            g._tipoGS = _tipoGS;
            g.CarregaPlugins();
        }

        internal void CheckSetupsPath()
        {
            // Both paths depend on Utils.basePath, so this must run after the base path is set.
            _pathJDSetups = Path.Combine(Utils.basePath, "CONFIG\\RallaRia\\Setups");
            _pathJDDefaultSetup = Path.Combine(Utils.basePath, "CONFIG\\RallaRia\\Default\\GS3_2630");

            if (!Directory.Exists(_pathJDSetups))
                throw new DirectoryNotFoundException(_pathJDSetups);
        }

        /// <summary>
        /// If the format's folder does not exist under _mappedFolder yet, the setup.fds of the setup
        /// being exported (SETUP) is copied into the default folder and the default path is
        /// returned. Otherwise the existing format folder is returned. For GS3_2630 the existence
        /// test includes profileName, but the returned path stops at "GS3_2630".
        /// </summary>
        private string pathSetup(JD_EXPORT.JDFormat format, string profileName)
        {
            string retval = _pathJDDefaultSetup;
            string newFolder = string.Empty;

            switch (format)
            {
                case JD_EXPORT.JDFormat.GS3_2630:
                    newFolder = Path.Combine(_mappedFolder, "GS3_2630", profileName);
                    break;
                case JD_EXPORT.JDFormat.GS2_2600:
                    newFolder = Path.Combine(_mappedFolder, "RCD");
                    break;
                case JD_EXPORT.JDFormat.GEN_4600:
                    newFolder = Path.Combine(_mappedFolder, "Gen4");
                    break;
            }

            // If the format folder is missing, pathSetup copies the current SETUP's setup.fds into
            // the default folder before returning the default path. Any other format leaves
            // newFolder empty, which also takes this branch.
            if (!Directory.Exists(newFolder))
                CopySetupFileToDefaultFolder(Path.Combine(_pathJDSetups, SETUP, "setup.fds"));
            else
                if (format == JD_EXPORT.JDFormat.GS3_2630)
                    retval = Path.Combine(_mappedFolder, "GS3_2630");
                else
                    if (format == JD_EXPORT.JDFormat.GS2_2600)
                    retval = Path.Combine(_mappedFolder, "RCD");
                else
                        if (format == JD_EXPORT.JDFormat.GEN_4600)
                    retval = Path.Combine(_mappedFolder, "Gen4");
            return retval;
        }

        /// <summary>
        /// Overwrites setup.fds under the default folder's AgroCAD\RCD\EIC path. Only the default
        /// folder itself is created, so that nested path must already exist. A missing source or
        /// target folder throws, and DoExport catches it.
        /// </summary>
        private void CopySetupFileToDefaultFolder(string setupFile)
        {
            if (!Directory.Exists(_pathJDDefaultSetup))
                Directory.CreateDirectory(_pathJDDefaultSetup);

            if (Directory.Exists(_pathJDDefaultSetup))
            {
                string newFile = Path.Combine(_pathJDDefaultSetup, @"AgroCAD\RCD\EIC", "setup.fds");
                File.Copy(setupFile, newFile, true);
            }
        }

        /// <summary>
        /// Paths over 100 characters are shortened by mapping their parent to a free drive letter.
        /// For example, a 120-character path ending in "\COLHEITA_3m" becomes "E:\COLHEITA_3m" when
        /// E is free. The letter is stored in letra so later calls can release it.
        /// </summary>
        private void MapDriveIfNeeded(string folder)
        {
            if (folder.Length > 100)
            {
                try { Subst.UnmapDrive(letra); } catch { }
                string root = _mappedFolder;
                string remainder = "";
                DirectoryInfo info = new DirectoryInfo(folder);
                root = info.Parent.FullName;
                remainder = info.Name;
                letra = Subst.GetAvailable();
                Subst.MapDrive(letra, root);
                _mappedFolder = letra.ToString() + ":\\" + remainder;
            }
            else _mappedFolder = folder;
        }
        #endregion

        #region [ HELPER METHODS ]

        /// <summary>
        /// Convert is enabled only when a farm is selected and an output folder has been chosen.
        /// </summary>
        private void LiberaControles(bool update = false)
        {
            if (lbFolders.SelectedItems.Count > 0 && !string.IsNullOrEmpty(_selectedFolder))
                btnCONVERT.Enabled = true;
            else
                btnCONVERT.Enabled = false;
        }
        #endregion

        #region [ EVENTS ]

        /// <summary>
        /// Resets the shapefile folder first, so cancelling the picker still leaves _shpFolder
        /// pointing at the remembered folder.
        /// </summary>
        private void btnSHPFolders_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(_lastshpFolderDEBUG))
                _lastshpFolder = _shpFolder = _lastshpFolderDEBUG;
            else
                _shpFolder = _lastshpFolder;

            FolderPicker fp = new FolderPicker();
            fp.Title = lbStatus.Text;
            fp.InputPath = Utils.CheckLastUsedFolder(_lastshpFolder);

            // Only a result with a value counts as a confirmed choice. In that case the farm list
            // is rebuilt from the new root.
            if (fp.ShowDialog(IntPtr.Zero).HasValue)
            {
                _shpFolder = _lastshpFolder = fp.ResultPath;
                PopulateSHPs();
            }
        }

        /// <summary>
        /// The status label and the button caption both show the root. The list is cleared before
        /// refilling, so switching roots leaves no stale farms.
        /// </summary>
        private void PopulateSHPs()
        {
            lbStatus.Text = btnSHPFolders.Text = "Pasta SHPs: " + _lastshpFolder;
            lbFolders.Items.Clear();
            List<DirectoryInfo> LFolders = SearchForSHPsFolders(_lastshpFolder);

            foreach (DirectoryInfo info in LFolders)
                lbFolders.Items.Add(info.Name);
        }

        /// <summary>
        /// The folder button is disabled while the picker is open. Cancelling restores the previous
        /// folder text and status.
        /// </summary>
        private void btnFolder_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(_lastFolderDEBUG))
                _lastFolder = _selectedFolder = _lastFolderDEBUG;
            else
                _selectedFolder = _lastFolder;

            txtFolder.Text = "";

            string oldStatus = lbStatus.Text;
            btnFolder.Enabled = false;

            FolderPicker fp = new FolderPicker();
            fp.Title = lbStatus.Text;
            fp.InputPath = Utils.CheckLastUsedFolder(_lastFolder);

            if (fp.ShowDialog(IntPtr.Zero).HasValue)
            {
                btnFolder.Enabled = true;
                _selectedFolder = fp.ResultPath;
                // The trimmed folder is stored as the selection, as the displayed text and as the
                // remembered output folder.
                _selectedFolder = txtFolder.Text = _lastFolder = TreatDisplayFolders(_selectedFolder);
                LiberaControles();
            }
            else
            {
                btnFolder.Enabled = true;
                txtFolder.Text = _selectedFolder;
                lbStatus.Text = oldStatus;
            }
        }

        /// <summary>
        /// Uses the same logic as SearchForSHPsFolders: the grandparent folder of each .shp file,
        /// without duplicates.
        /// </summary>
        private List<DirectoryInfo> SearchForSHPsFiles(string root)
        {
            List<DirectoryInfo> LDirectories = new List<DirectoryInfo>();
            if (string.IsNullOrEmpty(root))
                return LDirectories;

            List<string> LFiles = Teltano.IO.IO.BrowseFiles(root, true, "*.shp");
            List<string> strBuffer = new List<string>();

            foreach (string L in LFiles)
            {
                DirectoryInfo info = new DirectoryInfo(L);
                if (info.Parent != null)
                    if (info.Parent.Parent != null)
                    {
                        string pai = info.Parent.Parent.FullName;
                        if (!strBuffer.Contains(pai))
                        {
                            strBuffer.Add(pai);
                            LDirectories.Add(info.Parent.Parent);
                        }
                    }
            }

            if (LDirectories.Count == 0)
                MessageBox.Show("Pasta dos shapefiles vazia ou inválida.\n\n" + _selectedFolder);
            else
                lbStatus.Text = root;

            return LDirectories;
        }

        /// <summary>
        /// Searches the root recursively for .shp files and collects the grandparent of each file,
        /// that is, the farm folder. Duplicates are dropped by full path, and first-seen order is
        /// kept. For example, root\FarmA\T1\x.shp yields FarmA.
        /// </summary>
        private List<DirectoryInfo> SearchForSHPsFolders(string root)
        {
            List<DirectoryInfo> LDirectories = new List<DirectoryInfo>();
            if (string.IsNullOrEmpty(root))
                return LDirectories;

            List<string> LFiles = Teltano.IO.IO.BrowseFiles(root, true, "*.shp");
            List<string> strBuffer = new List<string>();

            foreach (string L in LFiles)
            {
                DirectoryInfo info = new DirectoryInfo(L);
                if (info.Parent != null)
                    if (info.Parent.Parent != null)
                    {
                        string pai = info.Parent.Parent.FullName;
                        if (!strBuffer.Contains(pai))
                        {
                            strBuffer.Add(pai);
                            LDirectories.Add(info.Parent.Parent);
                        }
                    }
            }

            if (LDirectories.Count == 0)
                MessageBox.Show("Pasta dos shapefiles vazia ou inválida.\n\n" + _selectedFolder);
            else
                lbStatus.Text = root;

            return LDirectories;
        }

        /// <summary>
        /// Collects the name of the folder holding each .fds file. Names are compared without their
        /// path, so two setups with the same folder name appear once.
        /// </summary>
        private List<string> SearchForSetups(string root)
        {
            List<string> LDirectories = new List<string>();
            if (string.IsNullOrEmpty(root))
                return LDirectories;

            List<string> LFiles = Teltano.IO.IO.BrowseFiles(root, true, "*.fds");
            List<string> strBuffer = new List<string>();

            foreach (string L in LFiles)
            {
                DirectoryInfo info = new DirectoryInfo(L);
                if (info.Parent != null)
                {
                    string pai = info.Parent.Name;
                    if (!strBuffer.Contains(pai))
                    {
                        strBuffer.Add(pai);
                        LDirectories.Add(pai);
                    }
                }
            }

            return LDirectories;
        }

        /// <summary>
        /// Selects COLHEITA when it is present, otherwise the first setup. When none are found, a
        /// message is shown and the combobox stays empty.
        /// </summary>
        private void PopulaSetups()
        {
            List<string> LSetups = SearchForSetups(_setupFolder);

            if (LSetups.Count == 0)
            {
                MessageBox.Show("Pasta dos setups vazia ou inválida.\n\n" + _setupFolder);
                return;
            }

            foreach (string setup in LSetups)
                cbSetups.Items.Add(setup);

            int idx = cbSetups.FindStringExact("COLHEITA");
            if (idx == -1)
                cbSetups.SelectedIndex = 0;
            else
                cbSetups.SelectedIndex = idx;
        }

        private void lbFolders_SelectedIndexChanged(object sender, EventArgs e)
        {
            LiberaControles();
        }

        /// <summary>
        /// Restores _mappedFolder to the chosen output folder. Without this, a remapped path from
        /// an earlier run would be reused.
        /// </summary>
        private void btnCONVERT_Click(object sender, EventArgs e)
        {
            bool retval3m = false, retval15m = false;
            _mappedFolder = _selectedFolder;

            string setupSelected = cbSetups.Text;
            string folder4600 = Path.Combine(@"C:\Teltano\AgroCAD\JDPlugin\Setups", setupSelected);
            string setupFile4600 = Path.Combine(@"C:\Teltano\AgroCAD\JDPlugin\Setups", setupSelected, "setup.fds");
            string folder2630 = Path.Combine(@"C:\Teltano\AgEngine\CONFIG\RallaRia\Setups", setupSelected);
            string setupFile2630 = Path.Combine(@"C:\Teltano\AgEngine\CONFIG\RallaRia\Setups", setupSelected, "setup.fds");

            // These flags are recorded before any folder is created, so the cleanup below deletes
            // only folders this click made.
            bool new4600 = !Directory.Exists(folder4600), new2630 = !Directory.Exists(folder2630);
            // With no profile, a typed setup name gets setup folders in both locations, each
            // seeded with a template setup.fds, so pathSetup and JD_EXPORT can find it.
            if (ckbNoProfile.Checked && ckbNoProfile.Enabled)
                if (!Directory.Exists(folder4600) || !Directory.Exists(folder2630))
                {
                    Directory.CreateDirectory(folder4600);
                    if (!File.Exists(setupFile4600))
                        File.Copy(@"C:\Teltano\AgroCAD\JDPlugin\Setups\AgroCAD\setup.fds", setupFile4600);

                    Directory.CreateDirectory(folder2630);
                    if (!File.Exists(setupFile2630))
                        File.Copy(@"C:\Teltano\AgroCAD\JDPlugin\Setups\AgroCAD\setup.fds", setupFile2630);
                }

            // An unchecked spacing counts as success, so the success message depends only on the
            // spacings that ran.
            if (ckb3m.Checked) retval3m = DoExport("3m"); else retval3m = true;
            if (ckb15m.Checked) retval15m = DoExport("15m"); else retval15m = true;

            // The temporary folders made above are removed after both spacings have run, so a
            // typed name leaves no setup behind and a setup folder that was there stays.
            if (ckbNoProfile.Checked && ckbNoProfile.Enabled)
                if (Directory.Exists(folder4600) || Directory.Exists(folder2630))
                {
                    if (new4600 && Directory.Exists(folder4600)) Directory.Delete(folder4600, true);
                    if (new2630 && Directory.Exists(folder2630)) Directory.Delete(folder2630, true);
                }

            if (retval3m && retval15m)
            {
                exportcounter++;
                string msg = I18n.TXT("@JD_EXP_EXPORTACAO_OK");
                lbStatus.Text = msg;
                MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string msg = I18n.TXT("@JD_EXP_Erro_EXPORT");
                lbStatus.Text = msg;
                // Error text of 10000 characters or more is cut to its first 10000 characters
                // before being shown.
                if (_error?.Message?.Length < 10000)
                    MessageBox.Show(msg + "\n\n" + _error?.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(msg + "\n\n" + _error?.Message.Substring(0, 10000), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This handler is shared by ckbNoProfile and ckbMultiSetup, and ckbMode_CheckedChanged
        /// calls it with ckbMode as sender. Events from ckbNoProfile are ignored. Otherwise,
        /// multi-setup on disables both the combobox and the no-profile option.
        /// </summary>
        private void ckbMultiSetup_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Name != "ckbNoProfile")
            {
                cbSetups.Enabled = !ckbMultiSetup.Checked;

                ckbNoProfile.Enabled = !ckbMultiSetup.Checked;
            }
        }

        /// <summary>
        /// Mode on disables the multi-setup option and the year. The multi-setup rule is then
        /// applied again, and in mode the combobox is forced back on even if multi-setup is
        /// checked.
        /// </summary>
        private void ckbMode_CheckedChanged(object sender, EventArgs e)
        {
            ckbMultiSetup.Enabled = !ckbMode.Checked;
            lbAnoSafra.Enabled = !ckbMode.Checked;
            txtAnoSafra.Enabled = !ckbMode.Checked;
            ckbMultiSetup_CheckedChanged(sender, e);
            if (ckbMode.Checked)
                cbSetups.Enabled = ckbMode.Checked;
        }

        /// <summary>
        /// Releases the mapped drive letter when the form closes. Failures are ignored.
        /// </summary>
        private void SM_Converter_FormClosing(object sender, FormClosingEventArgs e)
        {
            try { Subst.UnmapDrive(letra); } catch { }
        }

        /// <summary>
        /// A typed name missing from the list turns on and checks no-profile. A listed name turns
        /// it off and unchecks it. Only key presses run this check.
        /// </summary>
        private void cbSetups_KeyUp(object sender, KeyEventArgs e)
        {
            if (!cbSetups.Items.Contains(cbSetups.Text))
            {
                ckbNoProfile.Enabled = true;
                ckbNoProfile.Checked = true;
            }
            else
            {
                ckbNoProfile.Enabled = false;
                ckbNoProfile.Checked = false;
            }
        }

        #endregion

        #region [ FORM ELEMENTS ]

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and connects their event handlers. All the texts set
        /// here are replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            ckbNoProfile = new CheckBox();
            ckbMultiSetup = new CheckBox();
            ckbMode = new CheckBox();
            ckb15m = new CheckBox();
            ckb3m = new CheckBox();
            btnFolder = new Button();
            txtFolder = new TextBox();
            txtAnoSafra = new TextBox();
            lbAnoSafra = new Label();
            btnCONVERT = new Button();
            cbSetups = new ComboBox();
            status = new StatusStrip();
            lbStatus = new ToolStripStatusLabel();
            lbFolders = new ListBox();
            btnSHPFolders = new Button();
            panel1.SuspendLayout();
            status.SuspendLayout();
            this.SuspendLayout();

            // panel1
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.Controls.Add(ckbNoProfile);
            panel1.Controls.Add(ckbMultiSetup);
            panel1.Controls.Add(ckbMode);
            panel1.Controls.Add(ckb15m);
            panel1.Controls.Add(ckb3m);
            panel1.Controls.Add(btnFolder);
            panel1.Controls.Add(txtFolder);
            panel1.Controls.Add(txtAnoSafra);
            panel1.Controls.Add(lbAnoSafra);
            panel1.Controls.Add(btnCONVERT);
            panel1.Controls.Add(cbSetups);
            panel1.Controls.Add(status);
            panel1.Controls.Add(lbFolders);
            panel1.Controls.Add(btnSHPFolders);
            panel1.Location = new Point(-2, 1);
            panel1.Name = "panel1";
            panel1.Size = new Size(648, 404);
            panel1.TabIndex = 0;

            // ckbNoProfile
            ckbNoProfile.AutoSize = true;
            ckbNoProfile.Location = new Point(305, 267);
            ckbNoProfile.Name = "ckbNoProfile";
            ckbNoProfile.Size = new Size(107, 20);
            ckbNoProfile.TabIndex = 24;
            ckbNoProfile.Text = "ckbNoProfile";
            ckbNoProfile.UseVisualStyleBackColor = true;
            ckbNoProfile.CheckedChanged += new EventHandler(ckbMultiSetup_CheckedChanged);

            // ckbMultiSetup
            ckbMultiSetup.AutoSize = true;
            ckbMultiSetup.Location = new Point(135, 267);
            ckbMultiSetup.Name = "ckbMultiSetup";
            ckbMultiSetup.Size = new Size(113, 20);
            ckbMultiSetup.TabIndex = 24;
            ckbMultiSetup.Text = "ckbMultiSetup";
            ckbMultiSetup.UseVisualStyleBackColor = true;
            ckbMultiSetup.CheckedChanged += new EventHandler(ckbMultiSetup_CheckedChanged);

            // ckbMode
            ckbMode.AutoSize = true;
            ckbMode.Location = new Point(15, 267);
            ckbMode.Name = "ckbMode";
            ckbMode.Size = new Size(86, 20);
            ckbMode.TabIndex = 24;
            ckbMode.Text = "ckbMode";
            ckbMode.UseVisualStyleBackColor = true;
            ckbMode.CheckedChanged += new EventHandler(ckbMode_CheckedChanged);

            // ckb15m
            ckb15m.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ckb15m.AutoSize = true;
            ckb15m.Checked = true;
            ckb15m.CheckState = CheckState.Checked;
            ckb15m.Location = new Point(571, 267);
            ckb15m.Name = "ckb15m";
            ckb15m.Size = new Size(76, 20);
            ckb15m.TabIndex = 23;
            ckb15m.Text = "ckb15m";
            ckb15m.UseVisualStyleBackColor = true;

            // ckb3m
            ckb3m.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ckb3m.AutoSize = true;
            ckb3m.Checked = true;
            ckb3m.CheckState = CheckState.Checked;
            ckb3m.Location = new Point(519, 267);
            ckb3m.Name = "ckb3m";
            ckb3m.Size = new Size(69, 20);
            ckb3m.TabIndex = 23;
            ckb3m.Text = "ckb3m";
            ckb3m.UseVisualStyleBackColor = true;

            // btnFolder
            btnFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnFolder.Location = new Point(587, 292);
            btnFolder.Name = "btnFolder";
            btnFolder.Size = new Size(49, 28);
            btnFolder.TabIndex = 22;
            btnFolder.Text = "...";
            btnFolder.UseVisualStyleBackColor = true;
            btnFolder.Click += new EventHandler(btnFolder_Click);

            // txtFolder
            txtFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtFolder.BorderStyle = BorderStyle.FixedSingle;
            txtFolder.Location = new Point(15, 296);
            txtFolder.Name = "txtFolder";
            txtFolder.ReadOnly = true;
            txtFolder.Size = new Size(566, 22);
            txtFolder.TabIndex = 21;
            txtFolder.TabStop = false;
            txtFolder.WordWrap = false;

            // txtAnoSafra
            txtAnoSafra.Location = new Point(464, 266);
            txtAnoSafra.Name = "txtAnoSafra";
            txtAnoSafra.Size = new Size(45, 22);
            txtAnoSafra.TabIndex = 6;

            // lbAnoSafra
            lbAnoSafra.AutoSize = true;
            lbAnoSafra.Location = new Point(394, 268);
            lbAnoSafra.Name = "lbAnoSafra";
            lbAnoSafra.Size = new Size(74, 16);
            lbAnoSafra.TabIndex = 5;
            lbAnoSafra.Text = "lbAnoSafra";

            // btnCONVERT
            btnCONVERT.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btnCONVERT.Enabled = false;
            btnCONVERT.Location = new Point(15, 336);
            btnCONVERT.Name = "btnCONVERT";
            btnCONVERT.Size = new Size(621, 34);
            btnCONVERT.TabIndex = 4;
            btnCONVERT.Text = "btnCONVERT";
            btnCONVERT.UseVisualStyleBackColor = true;
            btnCONVERT.Click += new EventHandler(btnCONVERT_Click);

            // cbSetups
            cbSetups.FormattingEnabled = true;
            cbSetups.Location = new Point(154, 264);
            cbSetups.Name = "cbSetups";
            cbSetups.Size = new Size(145, 24);
            cbSetups.TabIndex = 3;
            cbSetups.KeyUp += new KeyEventHandler(cbSetups_KeyUp);

            // status
            status.ImageScalingSize = new Size(20, 20);
            status.Items.AddRange(new ToolStripItem[] { lbStatus });
            status.Location = new Point(0, 378);
            status.Name = "status";
            status.Size = new Size(648, 26);
            status.TabIndex = 2;
            status.Text = "statusStrip1";

            // lbStatus
            lbStatus.Name = "lbStatus";
            lbStatus.Size = new Size(62, 20);
            lbStatus.Text = "lbStatus";

            // lbFolders
            lbFolders.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbFolders.FormattingEnabled = true;
            lbFolders.ItemHeight = 16;
            lbFolders.Location = new Point(14, 47);
            lbFolders.Name = "lbFolders";
            lbFolders.SelectionMode = SelectionMode.MultiExtended;
            lbFolders.Size = new Size(622, 212);
            lbFolders.TabIndex = 1;
            lbFolders.SelectedIndexChanged += new EventHandler(lbFolders_SelectedIndexChanged);

            // btnSHPFolders
            btnSHPFolders.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btnSHPFolders.AutoSize = true;
            btnSHPFolders.Location = new Point(14, 11);
            btnSHPFolders.Name = "btnSHPFolders";
            btnSHPFolders.Size = new Size(622, 29);
            btnSHPFolders.TabIndex = 0;
            btnSHPFolders.Text = "btnSHPFolders";
            btnSHPFolders.UseVisualStyleBackColor = true;
            btnSHPFolders.Click += new EventHandler(btnSHPFolders_Click);

            // SM_Converter
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(646, 404);
            this.Controls.Add(panel1);
            this.MinimumSize = new Size(500, 451);
            this.Name = "SM_Converter";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Conversor JD - São Renlerel";
            this.FormClosing += new FormClosingEventHandler(SM_Converter_FormClosing);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            status.ResumeLayout(false);
            status.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region [ VARIABLES ]

        /// <summary>
        /// Static, so a chosen output folder is kept for later instances of the form in the same
        /// process.
        /// </summary>
        static string _lastFolder = @"Q:\Agrimensura\Departamento Agricola\03_projetos-campo\Outros\Colheita\LINHA_PILOTO";

        private string releaseDate = "28/01/2026";
        private Panel panel1;
        private Button btnSHPFolders;
        private ListBox lbFolders;
        /// <summary>
        /// Starts as an empty exception so the error message can be read before any failure. Each
        /// failure replaces it.
        /// </summary>
        private Exception _error = new Exception();
        private StatusStrip status;
        private ToolStripStatusLabel lbStatus;
        private ComboBox cbSetups;
        private Button btnCONVERT;
        private Label lbAnoSafra;
        private TextBox txtAnoSafra;
        /// <summary>
        /// Holds the drive letter last mapped by MapDriveIfNeeded. Every unmap call uses it.
        /// </summary>
        private char letra = 'a';

        /// <summary>
        /// A fixed folder for filling the setup combobox, separate from _pathJDSetups, which is
        /// built from Utils.basePath.
        /// </summary>
        string _setupFolder = @"C:\Teltano\AgEngine\CONFIG\RallaRia\Setups";
        string _selectedFolder = "";
        string _mappedFolder = "";
        string _shpFolder = "";
        string _lastshpFolder = @"Q:\Agrimensura\Departamento Agricola\03_projetos-campo\Outros\Colheita\LINHA_PILOTO";
        string _lastFolderDEBUG = @"F:\DEV TESTS\SÃO RENLEREL\SHPS";
        string _lastshpFolderDEBUG = @"F:\DEV TESTS\SÃO RENLEREL\SHPS";
        private TextBox txtFolder;
        private Button btnFolder;
        private CheckBox ckb15m;
        private CheckBox ckb3m;
        private CheckBox ckbMultiSetup;
        private CheckBox ckbMode;
        private CheckBox ckbNoProfile;
        /// <summary>
        /// Set by TreatDisplayFolders from the TASKDATA and cn1 questions.
        /// </summary>
        bool _mergeISO = true;

        /// <summary>
        /// These initializers run before the constructor sets Utils.basePath. CheckSetupsPath then
        /// recomputes both paths.
        /// </summary>
        private string _pathJDSetups = Path.Combine(Utils.basePath, "CONFIG\\RallaRia\\Setups");
        private string _pathJDDefaultSetup = Path.Combine(Utils.basePath, "CONFIG\\RallaRia\\Default\\GS3_2630");
        /// <summary>
        /// SHPs2Fields sets TALHAO, CLIENTE and FAZENDA on every read.
        /// </summary>
        private string TALHAO = string.Empty;
        private string CLIENTE = string.Empty;
        private string FAZENDA = string.Empty;
        /// <summary>
        /// The setup (profile) DoExport is exporting in its current pass; pathSetup copies its setup.fds.
        /// </summary>
        private string SETUP = string.Empty;

        /// <summary>
        /// Used only when mode is off and multi-setup is checked. DoExport hides it with a local
        /// list of the same name.
        /// </summary>
        private List<string> LSetups = new List<string> { "ALEIRAMENTO", "COLHEITA", "TRANSBORDO" };

        #endregion
    }
}
