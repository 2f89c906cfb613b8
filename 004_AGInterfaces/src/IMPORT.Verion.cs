/*
 * Imports checked VERION point files from the tree into featuresets, with optional derived
 * coverage and line layers and optional shapefile export. ReadVERION fills the caller's list and
 * updates node colors and the status bar as it goes. Settings are copied into static fields on
 * VERION before any import runs. The projection field EPSG_PROJ is swapped for each file and then
 * restored. Dispose releases the designer container.
 */
using AGInterfaces.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Teltano.GeoAPI;
using AGK_Translation_Loader;

namespace AGInterfaces {
    /// <summary>
    /// Formulario de importação geral de arquivos de pontos
    /// </summary>
    public partial class IMPORT : Form {
        /// <summary>
        /// Only checked children of expanded root nodes are processed, so checked items under a
        /// collapsed root are skipped. For each file, LFS receives the point set first, then its
        /// coverage, then its lines.
        /// </summary>
        private void ReadVERION(List<Featureset> LFS) {
            if (!Licensing.authorized) {
                throw Teltano.Licensing.LicenseProvider.exception;
            }
            // These static assignments come first so every ImportVerion call in the loop sees the
            // same option, percent and factor values.
            VERION.ckbAtts = ckbAtts.Checked;
            VERION._percent = _percent;
            VERION._fator = _fator;
            foreach (TreeNode nodeRoot in tree.Nodes) {
                if (nodeRoot.IsExpanded) {
                    foreach (TreeNode nodeItem in nodeRoot.Nodes) {
                        if (nodeItem.Checked) {
                            lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Extrair") + ": " + nodeItem.Text + "...";
                            statusStrip.Update();
                            // The tree is updated through Invoke, and green marks the item
                            // currently being read.
                            tree.Invoke(new Action(() => {
                                nodeItem.ForeColor = Color.Green;
                                tree.Update();
                            }));
                            // When _convert2shp is set, the import runs in EPSG 4326, and the
                            // saved value is put back right after, so the field is unchanged
                            // between items.
                            int old = EPSG_PROJ;
                            if (_convert2shp) {
                                EPSG_PROJ = 4326;
                            }

                            var (cropped, fs1, _) = VERION.ImportVerion(nodeItem.Name, EPSG_PROJ);
                            EPSG_PROJ = old;
                            // A non-empty result unchecks the node and turns it blue, so a later
                            // run skips it. An empty result turns it red instead.
                            if (fs1.Features.Count > 0) {
                                tree.Invoke(new Action(() => {
                                    nodeItem.Checked = false;
                                    nodeItem.ForeColor = Color.Blue;
                                    tree.Update();
                                }));
                                LFS.Add(fs1);
                                if (ckbGenerateSHP.Checked || _convert2shp) {
                                    // The name joins the parent folder and the file stem, so a
                                    // node named "data\farm1\log.txt" gives "farm1_log".
                                    string name = new DirectoryInfo(nodeItem.Name).Parent.Name + "_" + Path.GetFileNameWithoutExtension(nodeItem.Name);
                                    Convert2Shapefile(fs1, name, null, null, null, null);
                                }
                                Featureset fsCoverage = null;
                                if (ckbCoverages.Checked) {
                                    fsCoverage = fs1.Points2Coverage(_coverageWidth, _distLiga);
                                }

                                // The coverage is added only if the checkbox produced one and it
                                // has features.
                                if (fsCoverage != null && fsCoverage.Features.Count > 0) {
                                    LFS.Add(fsCoverage);
                                    if (ckbGenerateSHP.Checked || _convert2shp) {
                                        // Derived layers are named from the node's Text rather
                                        // than its Name and are tagged COVERAGES or LINES.
                                        Convert2Shapefile(fsCoverage, Path.GetFileNameWithoutExtension(nodeItem.Text), null, null, null, "COVERAGES");
                                    }
                                }
                                Featureset fsLines = null;
                                if (ckbLinesSHP.Checked) {
                                    fsLines = fs1.Points2Line(_distLiga);
                                }

                                if (fsLines != null && fsLines.Features.Count > 0) {
                                    LFS.Add(fsLines);
                                    if (ckbGenerateSHP.Checked || _convert2shp) {
                                        Convert2Shapefile(fsLines, Path.GetFileNameWithoutExtension(nodeItem.Text), null, null, null, "LINES");
                                    }
                                }
                            } else {
                                // Nothing in this method resets this flag, so it stays true once
                                // any checked file yields no features.
                                _anyEmpty = true;
                                tree.Invoke(new Action(() => {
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

        /// <summary>
        /// Disposes the components container only when called with disposing true, then defers to
        /// Form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
