/*
 * Reads the files the user checked in the form's tree into feature sets and appends them to a list
 * the caller supplies; it handles shapefiles, KML, GeoJSON and zipped Fendt exports, and it also
 * fills the tree from Fendt zip folders and Trimble data folders. Each reader visits only the
 * checked children of expanded root nodes, writes progress to lbStatus and colours each node:
 * green while reading, blue and unchecked once data is added, red when nothing was read. When the
 * source EPSG is 4326, the first coordinate read is passed to CS_CHECK, whose result is assigned
 * to the shared EPSG_PROJ field used for this file and every later one; otherwise the check flags
 * are forced true. Checkboxes decide whether brand attributes are added, whether coverage and line
 * sets are derived, and whether shapefiles are written through Convert2Shapefile.
 */
using AGInterfaces.Models;
using AGK_Translation_Loader;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Teltano.FieldData;
using Teltano.GeoAPI;
using Teltano.IO;
using Teltano.JD;
using Teltano.Licensing;
using Teltano.PRIVEREX;
using Teltano.Utils;

namespace AGInterfaces
{
    public partial class IMPORT : Form
    {
        /// <summary>
        /// Reads each checked shapefile node, whose Name holds the file path. For each file LFS
        /// receives the read set first, then the optional coverage set, then the optional line set.
        /// fix chooses the auto-fixing reader over ReadSHPNoAutoFix.
        /// </summary>
        private void ReadSHP(List<Featureset> LFS, bool fix = false)
        {
            // The license guard throws before any node or field is touched.
            if (!Licensing.authorized) { throw LicenseProvider.exception; }
            // Children of a collapsed root are skipped even when they are checked.
            foreach (TreeNode nodes in tree.Nodes)
            {
                if (nodes.IsExpanded)
                {
                    foreach (TreeNode nodeItem in nodes.Nodes)
                    {
                        if (nodeItem.Checked)
                        {
                            // statusStrip.Update repaints at once, so the message shows while the
                            // read below blocks the message loop.
                            lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Extrair") + ": " + nodeItem.Text + "...";
                            statusStrip.Update();
                            // Invoke runs the delegate synchronously on the tree's thread, so the
                            // node is green before reading starts.
                            tree.Invoke((Action)delegate
                            {
                                nodeItem.ForeColor = Color.Green;
                                nodeItem.EnsureVisible();
                                tree.Update();
                            });
                            // success only becomes true through CS_CHECK or the non-4326 branch;
                            // if it stays false the file ends up in the red branch.
                            var success = false;
                            
                            // For 4326 sources only the first coordinate is probed, and it is
                            // passed Y before X: firstCoord [-47.9, -15.8] becomes CS_CHECK(-15.8,
                            // -47.9, EPSG_PROJ). A result without exactly two values leaves
                            // success false.
                            if (EPSG_ORI == 4326)
                            {
                                var firstCoord = Teltano.Shapefile.Reader.ReadSHPFirstCoordinate(nodeItem.Name);
                                if (firstCoord.Count == 2)
                                {
                                    (success, EPSG_PROJ) = CS_CHECK(firstCoord[1], firstCoord[0], EPSG_PROJ);
                                }
                            }
                            else
                            {
                                // The chained assignment sets all three flags to true, so non-4326
                                // sources skip the probe and are read with the current EPSG_PROJ.
                                success = _CS_ALLOWED = _CS_CHECKED = true;
                            }

                            Featureset feature = null;
                            // The flags are not locals, so values left by an earlier file or call
                            // carry over. When neither flag is set, feature stays null and the
                            // file falls to the red branch below.
                            if (_CS_ALLOWED || _CS_CHECKED)
                            {
                                // The file was checked but not allowed: its colour is reset and
                                // return ends the whole method, so later checked nodes are not
                                // read while LFS keeps what was already added.
                                if (!_CS_ALLOWED)
                                {
                                    tree.Invoke((Action)delegate
                                    {
                                        nodeItem.ForeColor = Control.DefaultForeColor;
                                        tree.Update();
                                    });
                                    return;
                                }
						
                                // Both readers receive the attribute and inner-ring checkbox
                                // states and both EPSG codes, so reprojection happens inside the
                                // reader.
                                if (fix)
                                {
                                    feature = Teltano.Shapefile.Reader.ReadSHP(nodeItem.Name, ckbAtts.Checked, ckbCvtInnerRingsRate.Checked, EPSG_ORI, EPSG_PROJ);
                                }
                                else
                                {
                                    feature = Teltano.Shapefile.Reader.ReadSHPNoAutoFix(nodeItem.Name, ckbAtts.Checked, ckbCvtInnerRingsRate.Checked, EPSG_ORI, EPSG_PROJ);
                                }
                            }

                            // When feature is null, ?. yields null and null > 0 is false, so a
                            // null result takes the same red branch as an empty one.
                            if (success && feature?.Features.Count > 0)
                            {
                                
                                // Thinning keeps only the features whose 1-based position f gives
                                // f % _fator == 1. With _fator 3 and seven features, f = 1, 4 and
                                // 7 are kept, which are indices 0, 3 and 6.
                                if (_percent != 100)
                                {
                                    // The new set copies geometry type, coordinate type and EPSG,
                                    // so the later steps see the same metadata as the unthinned
                                    // set.
                                    var featureset = new Featureset(feature.GeometryType) { CoordinateType = feature.CoordinateType, EPSG = feature.EPSG };
                                    for (int f = 1; f <= feature.Features.Count; f++)
                                    {
                                        var resto = f % _fator;
                                        if (resto == 0)
                                        {
                                            continue;
                                        }
                                        if (resto > 1)
                                        {
                                            continue;
                                        }
                                        featureset.Features.Add(feature.Features[f - 1]);
                                    }
                                    feature = featureset;
                                }
                                // Attributes are chosen by brand: TRIMBLE has its own routine,
                                // FENDT, VALTRA and MASSEY share FENDT's, and every other brand
                                // uses SHP_IMPORT's. Each routine gets the source path.
                                if (ckbAtts.Checked)
                                {
                                    if (_selectedBrand == Brands.Name.TRIMBLE)
                                    {
                                        feature = TRIMBLE.AddCFTAtts(feature, nodeItem.Name);
                                    }
                                    else if (_selectedBrand == Brands.Name.FENDT || _selectedBrand == Brands.Name.VALTRA || _selectedBrand == Brands.Name.MASSEY)
                                    {
                                        feature = FENDT.AddCFTAtts(feature, nodeItem.Name);
                                    }
                                    else
                                    {
                                        feature = SHP_IMPORT.AddCFTAtts(feature, nodeItem.Name);
                                    }
                                }

                                // The read set is added before the derived sets, so a consumer
                                // sees it ahead of its coverages and lines.
                                LFS.Add(feature);
                                Featureset cvrgs = null;
                                if (ckbCoverages.Checked)
                                {
                                    // Coverages are derived from the set after thinning and
                                    // attribute steps, using _coverageWidth and _distLiga.
                                    cvrgs = FeaturesetExtensions.Points2Coverage(feature, _coverageWidth, _distLiga);
                                }
                                if (cvrgs != null && cvrgs.Features.Count > 0)
                                {
                                    LFS.Add(cvrgs);
                                    // The shapefile is written when either the checkbox or
                                    // _convert2shp is set. It is named from the node text without
                                    // its extension and carries the COVERAGES label.
                                    if (ckbGenerateSHP.Checked || _convert2shp)
                                    {
                                        Convert2Shapefile(cvrgs, Path.GetFileNameWithoutExtension(nodeItem.Text), null, null, null, "COVERAGES");
                                    }
                                }

                                Featureset lbLines = null;
                                if (ckbLinesSHP.Checked)
                                {
                                    // Lines use the same _distLiga as the coverages.
                                    lbLines = FeaturesetExtensions.Points2Line(feature, _distLiga);
                                }
                                if (lbLines != null && lbLines.Features.Count > 0)
                                {
                                    LFS.Add(lbLines);
                                    if (ckbGenerateSHP.Checked || _convert2shp)
                                    {
                                        Convert2Shapefile(lbLines, Path.GetFileNameWithoutExtension(nodeItem.Text), null, null, null, "LINES");
                                    }
                                }

                                // Unchecking the node means a repeated run skips this file.
                                tree.Invoke((Action)delegate
                                {
                                    nodeItem.Checked = false;
                                    nodeItem.ForeColor = Color.Blue;
                                    tree.Update();
                                });                                
                            }
                            else
                            {
                                // _anyEmpty is only set here and is never reset in this method, so
                                // one empty file marks the whole run.
                                _anyEmpty = true;
                                tree.Invoke((Action)delegate
                                {
                                    nodeItem.ForeColor = Color.Red;
                                    tree.Update();
                                });
                                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Vazio");
                                statusStrip.Update();
                            }
                        }
                    }
                    // After its children are processed, the root is scrolled into view.
                    nodes.EnsureVisible();
                }
            }
        }
        /// <summary>
        /// Reads each checked KML node. Every Featureset returned for a file is reprojected on its
        /// own and added to LFS, and errors the KML reader gathered across all files are shown once
        /// at the end.
        /// </summary>
        private void ReadKML(List<Featureset> LFS)
        {
            if (!Licensing.authorized) { throw LicenseProvider.exception; }
            // A single KML instance serves every file, so its _exceptions and _filesNotConverted
            // lists build up over the whole loop.
            KML _kml = new KML(secret);
            foreach (TreeNode nodes in tree.Nodes)
            {
                if (nodes.IsExpanded)
                {
                    foreach (TreeNode nodeItem in nodes.Nodes)
                    {
                        if (nodeItem.Checked)
                        {
                            lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Extrair") + ": " + nodeItem.Text + "...";
                            statusStrip.Update();
                            tree.Invoke((Action)delegate
                            {
                                nodeItem.ForeColor = Color.Green;
                                tree.Update();
                            });

                            var path = nodeItem.Name;
                            // READ_KML receives EPSG_PROJ as it stands before this file's
                            // CS_CHECK, which may change the value used by Reproject below.
                            var featureset = _kml.READ_KML(path, EPSG_PROJ, ckbAtts.Checked);

                            var feature = new List<Featureset>();
                            // Only the first returned set is tested for features; the checks
                            // short-circuit, so a null result never reaches the indexer.
                            if (featureset != null && featureset.Count > 0 && featureset[0].Features.Count > 0)
                            {
                                feature = featureset;
                                var firstCoord = new List<double>();
                                // The probe coordinate is the first point of the first feature of
                                // the first set. For a multipolygon it is the first point of the
                                // outer ring of its first polygon. Any other geometry type leaves
                                // the list empty, so success stays false for 4326 sources.
                                switch (feature[0].GeometryType)
                                {
                                    case GeometryType.Point:
                                        Teltano.FieldData.Point ptFirstFeature = ((Teltano.GeoAPI.Point)feature[0].GetFeature(0)).point;
                                        firstCoord = new List<double> { ptFirstFeature.X, ptFirstFeature.Y };
                                        break;
                                    case GeometryType.Line:
                                        Teltano.FieldData.Point ptFirstLine = ((Teltano.GeoAPI.Line)feature[0].GetFeature(0)).Points[0];
                                        firstCoord = new List<double> { ptFirstLine.X, ptFirstLine.Y };
                                        break;
                                    case GeometryType.Polygon:
                                        Teltano.FieldData.Point ptFirstPolygon = ((Teltano.GeoAPI.Polygon)feature[0].GetFeature(0)).OuterRing[0];
                                        firstCoord = new List<double> { ptFirstPolygon.X, ptFirstPolygon.Y };
                                        break;
                                    case GeometryType.MultiPolygon:
                                        Teltano.FieldData.Point ptFirstMultiPolygon = ((Teltano.GeoAPI.MultiPolygon)feature[0].GetFeature(0)).Polygons[0].OuterRing[0];
                                        firstCoord = new List<double> { ptFirstMultiPolygon.X, ptFirstMultiPolygon.Y };
                                        break;
                                }
                                var success = false;
                                if (EPSG_ORI == 4326)
                                {
                                    if (firstCoord.Count == 2)
                                    {
                                        (success, EPSG_PROJ) = CS_CHECK(firstCoord[1], firstCoord[0], EPSG_PROJ);
                                    }
                                }
                                else
                                {
                                    success = _CS_ALLOWED = _CS_CHECKED = true;
                                }
                                // Only _CS_ALLOWED is tested here. The return also skips the error
                                // report at the end of the method.
                                if (!_CS_ALLOWED)
                                {
                                    tree.Invoke((Action)delegate
                                    {
                                        nodeItem.ForeColor = Control.DefaultForeColor;
                                        tree.Update();
                                    });
                                    return;
                                }
                                // Each set is reprojected from EPSG_ORI to EPSG_PROJ. EPSG is then
                                // set to the target code, and coordinate and geometry types are
                                // copied from the source set.
                                foreach (Featureset tb in feature)
                                {
                                    var fs = CS_Convertion.Reproject(tb, EPSG_ORI, EPSG_PROJ);
                                    fs.EPSG = EPSG_PROJ;
                                    fs.CoordinateType = tb.CoordinateType;
                                    fs.GeometryType = tb.GeometryType;
                                    // The node turns blue once for every set that passes. If no
                                    // set passes, the node stays green and _anyEmpty is left
                                    // alone.
                                    if (success && fs.Features.Count > 0)
                                    {
                                        tree.Invoke((Action)delegate
                                        {
                                            nodeItem.Checked = false;
                                            nodeItem.ForeColor = Color.Blue;
                                            tree.Update();
                                        });
                                        LFS.Add(fs);
                                        if (ckbGenerateSHP.Checked || _convert2shp)
                                        {
                                            // Here the shapefile name is the full node text,
                                            // extension included.
                                            Convert2Shapefile(fs, nodeItem.Text);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                _anyEmpty = true;
                                tree.Invoke((Action)delegate
                                {
                                    nodeItem.ForeColor = Color.Red;
                                    tree.Update();
                                });
                                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Vazio");
                                statusStrip.Update();
                            }
                        }
                    }
                }
            }
            // Only the first collected exception is reported.
            if (_kml._exceptions.Count > 0)
            {
                lbStatus.Text = _kml._exceptions[0].Message;
                if (_kml._filesNotConverted.Count == 0)
                {
                    // ToString includes the exception type and stack trace, and it is used only
                    // when no file was listed as not converted.
                    MessageBox.Show(_kml._exceptions[0].ToString());
                }
                else
                {
                    // Builds the first exception message followed by one unconverted file per
                    // line.
                    System.Text.StringBuilder strb = new System.Text.StringBuilder();
                    strb.AppendLine(_kml._exceptions[0].Message);
                    foreach (var item in _kml._filesNotConverted)
                    {
                        strb.AppendLine(item);
                    }
                    MessageBox.Show(strb.ToString());
                }
            }
        }
        /// <summary>
        /// Reads each checked GeoJSON node. Unlike the shapefile path, brand attributes are added
        /// whatever ckbAtts says, there is no fallback to SHP_IMPORT, and coverages and lines are
        /// derived from each geometry set.
        /// </summary>
        private void ReadGeoJson(List<Featureset> LFS)
        {
            if (!Licensing.authorized) { throw LicenseProvider.exception; }
            foreach (TreeNode nodes in tree.Nodes)
            {
                if (nodes.IsExpanded)
                {
                    foreach (TreeNode nodeItem in nodes.Nodes)
                    {
                        if (nodeItem.Checked)
                        {
                            lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Extrair") + ": " + nodeItem.Text + "...";
                            statusStrip.Update();
                            tree.Invoke((Action)delegate
                            {
                                nodeItem.ForeColor = Color.Green;
                                tree.Update();
                            });

                            var path = nodeItem.Name;
                            // The whole file is read into memory. A read error is not caught here
                            // and ends the loop.
                            var content = File.ReadAllText(path);                            
                            (var pts, var lnstr, var poly) = GeoJson.Deserialize(content);

                            var features = new List<Featureset>();
                            // Null or empty sets are dropped, and the order is points, lines,
                            // polygons. A file holding only polygons therefore makes the polygon
                            // set features[0], and that set supplies the probe coordinate.
                            if (pts?.Features.Count > 0) features.Add(pts);
                            if (lnstr?.Features.Count > 0) features.Add(lnstr);
                            if (poly?.Features.Count > 0) features.Add(poly);
                            
                            if (features.Count > 0)
                            {
                                var firstCoord = new List<double>();
                                switch (features[0].GeometryType)
                                {
                                    case GeometryType.Point:
                                        Teltano.FieldData.Point ptFirstFeature = ((Teltano.GeoAPI.Point)features[0].GetFeature(0)).point;
                                        firstCoord = new List<double> { ptFirstFeature.X, ptFirstFeature.Y };
                                        break;
                                    case GeometryType.Line:
                                        Teltano.FieldData.Point ptFirstLine = ((Teltano.GeoAPI.Line)features[0].GetFeature(0)).Points[0];
                                        firstCoord = new List<double> { ptFirstLine.X, ptFirstLine.Y };
                                        break;
                                    case GeometryType.Polygon:
                                        Teltano.FieldData.Point ptFirstPolygon = ((Teltano.GeoAPI.Polygon)features[0].GetFeature(0)).OuterRing[0];
                                        firstCoord = new List<double> { ptFirstPolygon.X, ptFirstPolygon.Y };
                                        break;
                                    case GeometryType.MultiPolygon:
                                        Teltano.FieldData.Point ptFirstMultiPolygon = ((Teltano.GeoAPI.MultiPolygon)features[0].GetFeature(0)).Polygons[0].OuterRing[0];
                                        firstCoord = new List<double> { ptFirstMultiPolygon.X, ptFirstMultiPolygon.Y };
                                        break;
                                }
                                var success = false;
                                if (EPSG_ORI == 4326)
                                {
                                    if (firstCoord.Count == 2)
                                    {
                                        (success, EPSG_PROJ) = CS_CHECK(firstCoord[1], firstCoord[0], EPSG_PROJ);
                                    }
                                }
                                else
                                {
                                    success = _CS_ALLOWED = _CS_CHECKED = true;
                                }
                                // As in ReadKML, only _CS_ALLOWED stops the method. A false
                                // success still lets the loop run, but nothing is added.
                                if (!_CS_ALLOWED)
                                {
                                    tree.Invoke((Action)delegate
                                    {
                                        nodeItem.ForeColor = Control.DefaultForeColor;
                                        tree.Update();
                                    });
                                    return;
                                }
                                foreach (Featureset fset in features)
                                {
                                    // Reprojection and metadata copying match ReadKML, and each
                                    // geometry set is reprojected separately.
                                    var fs = CS_Convertion.Reproject(fset, EPSG_ORI, EPSG_PROJ);
                                    fs.EPSG = EPSG_PROJ;
                                    fs.CoordinateType = fset.CoordinateType;
                                    fs.GeometryType = fset.GeometryType;
                                    if (success && fs.Features.Count > 0)
                                    {
                                        // Brands other than TRIMBLE, FENDT, VALTRA and MASSEY
                                        // leave fs without added attributes.
                                        if (_selectedBrand == Brands.Name.TRIMBLE)
                                        {
                                            fs = TRIMBLE.AddCFTAtts(fs, nodeItem.Name);
                                        }
                                        else if (_selectedBrand == Brands.Name.FENDT || _selectedBrand == Brands.Name.VALTRA || _selectedBrand == Brands.Name.MASSEY)
                                        {
                                            fs = FENDT.AddCFTAtts(fs, nodeItem.Name);
                                        }

                                        tree.Invoke((Action)delegate
                                        {
                                            nodeItem.Checked = false;
                                            nodeItem.ForeColor = Color.Blue;
                                            tree.Update();
                                        });
                                        LFS.Add(fs);
                                        // The reprojected set is written under the full node text,
                                        // before its derived coverage and line sets.
                                        if (ckbGenerateSHP.Checked || _convert2shp)
                                        {
                                            Convert2Shapefile(fs, nodeItem.Text);
                                        }

                                        Featureset cvrgs = null;
                                        if (ckbCoverages.Checked)
                                        {
                                            // Coverages and lines are derived per geometry set, so
                                            // a file with both points and lines can add two
                                            // coverage sets.
                                            cvrgs = FeaturesetExtensions.Points2Coverage(fs, _coverageWidth, _distLiga);
                                        }
                                        if (cvrgs != null && cvrgs.Features.Count > 0)
                                        {
                                            LFS.Add(cvrgs);
                                            if (ckbGenerateSHP.Checked || _convert2shp)
                                            {
                                                Convert2Shapefile(cvrgs, Path.GetFileNameWithoutExtension(nodeItem.Text), null, null, null, "COVERAGES");
                                            }
                                        }

                                        Featureset lbLines = null;
                                        if (ckbLinesSHP.Checked)
                                        {
                                            lbLines = FeaturesetExtensions.Points2Line(fs, _distLiga);
                                        }
                                        if (lbLines != null && lbLines.Features.Count > 0)
                                        {
                                            LFS.Add(lbLines);
                                            if (ckbGenerateSHP.Checked || _convert2shp)
                                            {
                                                Convert2Shapefile(lbLines, Path.GetFileNameWithoutExtension(nodeItem.Text), null, null, null, "LINES");
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                _anyEmpty = true;
                                tree.Invoke((Action)delegate
                                {
                                    nodeItem.ForeColor = Color.Red;
                                    tree.Update();
                                });
                                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Vazio");
                                statusStrip.Update();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the zip files that match filter in selectedFolder and collects the .shp paths each
        /// one yields. They go under a single SHAPEFILES root node, keyed by full path and shown by
        /// path relative to the temp extraction folder.
        /// </summary>
        private void PopulateFendtZip(string selectedFolder, string filter)
        {
            var files = IO.BrowseFiles(selectedFolder, false, filter);
            var origem = "Fendt";
            // pathUnzip is the Fendt folder under the user's temp path. Its prefix is later
            // removed from the displayed node text.
            var pathUnzip = Path.Combine(Path.GetTempPath(), origem);
            // The folder is cleared before any zip is read, so each listing starts from an empty
            // extraction folder.
            IO.DeleteFolderRecursively2(pathUnzip);
            List<string> dados = new List<string>();
            foreach (var fl in files)
            {
                // A zip that fails to extract adds nothing, because the helper below returns an
                // empty list.
                dados.AddRange(ReadFendtZip(fl, origem));
            }
            if (dados.Count > 0)
            {
                // The root node is created only when at least one shapefile was found.
                var nodRoot = tree.Nodes.Add("SHAPEFILES", "SHAPEFILES");
                foreach (var dd in dados)
                {
                    // Replace removes every occurrence of pathUnzip: with pathUnzip C:\Temp\Fendt,
                    // the path C:\Temp\Fendt\job\a.shp is shown as \job\a.shp.
                    var text = dd.Replace(pathUnzip, "");
                    nodRoot.Nodes.Add(dd, text);
                }
                if (tree.Nodes.Count > 0)
                {
                    tree.Enabled = true;
                    tree.ExpandAll();
                    tree.Nodes[0].EnsureVisible();
                }
            }
            else
            {
                // This fixed status text is not localised through I18n, unlike the other messages
                // here.
                lbStatus.Text = "Nenhum arquivo encontrado na pasta";
            }
        }
        /// <summary>
        /// Unzips one file into specificFolder and returns the .shp files found in the folder
        /// ZIP.Unzip returns. Any exception is swallowed, so the result is then an empty list.
        /// </summary>
        internal List<string> ReadFendtZip(string zipFile, string specificFolder)
        {
            var filesShp = new List<string>();
            try
            {
                filesShp = IO.BrowseFiles(ZIP.Unzip(zipFile, true, specificFolder), false, "*.shp");
            }
            catch { }
            return filesShp;
        }
        /// <summary>
        /// Reads each checked node through FENDT.ReadFendtZip, passing both EPSG codes as they are.
        /// There is no license check, no CS_CHECK and no _anyEmpty flag here.
        /// </summary>
        private void ReadFendtZip(List<Featureset> LFS)
        {
            foreach (TreeNode nodes in tree.Nodes)
            {
                if (nodes.IsExpanded)
                {
                    foreach (TreeNode nodeItem in nodes.Nodes)
                    {
                        if (nodeItem.Checked)
                        {
                            var features = FENDT.ReadFendtZip(nodeItem.Name, EPSG_ORI, EPSG_PROJ);
                            if (features.Count > 0)
                            {
                                tree.Invoke((Action)delegate
                                {
                                    nodeItem.Checked = false;
                                    nodeItem.ForeColor = Color.Blue;
                                    tree.Update();
                                });
                                // All returned sets are appended together, in the order
                                // FENDT.ReadFendtZip gives them.
                                LFS.AddRange(features);
                            }
                            else
                            {
                                tree.Invoke((Action)delegate
                                {
                                    nodeItem.ForeColor = Color.Red;
                                    tree.Update();
                                });
                                lbStatus.Text = I18n.TXT("@Adapt_lbStatus_Vazio");
                                statusStrip.Update();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds a TRIMBLE reader for the folder using the current EPSG_PROJ and fills the tree
        /// from its summaryR. When InstanciaCartao returns false, the tree is left untouched and an
        /// InvalidFolder status is shown.
        /// </summary>
        private void PopulateAgData(string selectedFolder)
        {
            var trb = new TRIMBLE(selectedFolder, EPSG_PROJ);
            // The reader is stored in _impInstance, so it outlives this call.
            this._impInstance = trb;
            if (trb.InstanciaCartao())
            {
                // CreateMissingCFFInLoggedData runs before PopulateTrimble reads summaryR, and
                // LimpaNodesVazios runs on the tree only after population.
                trb.CreateMissingCFFInLoggedData();
                PopulateTrimble(trb.summaryR);
                LimpaNodesVazios(tree);

                // The tree is enabled and expanded only when population left at least one node.
                if (tree.Nodes.Count > 0)
                {
                    tree.Enabled = true;
                    tree.ExpandAll();
                    tree.Nodes[0].EnsureVisible();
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
