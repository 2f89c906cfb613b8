/*
 * Writes field geometry and loose featuresets to shapefiles under a chosen folder, with folder
 * layout and file names set by the target brand. The Field export can first split long adaptive
 * curves. It then turns the field into up to eight featuresets through ToFeatureset, builds a
 * relative path and a name prefix, and hands each non-null set to Writer. Two list-based exports
 * write featuresets either one file per geometry kind or one file per layer attribute value. When
 * subtractInternals is set, both list exports send polygons back through the Field export.
 * Constructor options live in fields that every export reads, and each export returns the outcome
 * of the last save it made.
 */
using System;
using Teltano.FieldData;
using Teltano.GeoAPI;
using Teltano.Shapefile;
using Teltano.Utils;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using AGE;
using static Teltano.FieldData.PointExtension;
using Attribute = Teltano.GeoAPI.Attribute;
using Point = Teltano.GeoAPI.Point;

namespace AGInterfaces.Models
{
    /// <summary>
    /// Each instance carries one set of export options, and the export methods read them from the
    /// fields rather than taking them as arguments.
    /// </summary>
    class SHP_EXPORT
    {
        /// <summary>
        /// Root folder: every output path is combined under it, with brand subfolders and file
        /// names appended.
        /// </summary>
        string selectedFolder = string.Empty;
        /// <summary>
        /// The constructor replaces these defaults. EPSG_IN only goes to ToFeatureset, while
        /// EPSG_OUT goes to ToFeatureset and to every Writer.SaveAsSHP call.
        /// </summary>
        int EPSG_IN = 4326;   // EPSG de entrada
        int EPSG_OUT = 4326;  // EPSG de saída
        /// <summary>
        /// Used only when the brand has no case of its own: files then go into client/farm/field
        /// subfolders and get no name prefix.
        /// </summary>
        bool folderSplit = false;
        /// <summary>
        /// Chooses between one merged line file and one file per line group in the Field export.
        /// </summary>
        bool groupSplit = false;
        /// <summary>
        /// Passed to ToFeatureset. The polygon branch of the list exports sets it to false and
        /// never restores it, so later Field exports on the same instance drop attributes too.
        /// </summary>
        bool includeAttributes = true;
        /// <summary>
        /// In the Field export it selects the ToFeatureset overload that takes internals options,
        /// and it writes the boundary through SaveAsSHP_NTS instead of the boundary and area files.
        /// In the list exports it routes polygons through a Field export.
        /// </summary>
        internal bool subtractInternals = false;
        /// <summary>
        /// Read only when subtractInternals is set, and then only as an argument to ToFeatureset.
        /// </summary>
        internal bool addInternals = false;
        /// <summary>
        /// Picks the folder layout, the file naming and whether CAB and LAB lines are written one
        /// file per line in the Field export.
        /// </summary>
        Brands.Name selectedBrand;
        /// <summary>
        /// Nullable; forwarded to ToFeatureset only in the subtractInternals branch.
        /// </summary>
        internal double? rate = 0;

        /// <summary>
        /// Optional arguments default to no splitting, attributes included and no internals
        /// handling. Every argument is copied straight into its field with no checks.
        /// </summary>
        public SHP_EXPORT(string folder, int EPSG_IN, int EPSG_OUT, Brands.Name brand, 
            bool splitInSubFolders = false, bool splitGroups = false, 
            bool includeAttributes = true, bool subtractInternals = false, 
            bool addInternals = false, double? rate = 0)
        {
            this.selectedFolder = folder;
            this.EPSG_IN = EPSG_IN;
            this.EPSG_OUT = EPSG_OUT;
            this.selectedBrand = brand;
            this.folderSplit = splitInSubFolders;
            this.groupSplit = splitGroups;
            this.includeAttributes = includeAttributes;
            this.subtractInternals = subtractInternals;
            this.addInternals = addInternals;
            this.rate = rate;
        }

        /// <summary>
        /// Shortcut that passes rename as false, so the default naming ignores the name mode and
        /// uses client__farm__field__.
        /// </summary>
        internal bool ExportSHP(Field field)
        {
            return this.ExportSHP(field, rename: false, ShpNameMode.Client_Farm_Field);
        }

        /// <summary>
        /// Converts the field once, then writes each non-null featureset to selectedFolder/path
        /// with fname as a prefix. It returns the result of the last write, or false if nothing was
        /// written. For some brands it replaces field.Adaptives on the caller's object.
        /// </summary>
        internal bool ExportSHP(Field field, bool rename, ShpNameMode nameMode)
        {
            // Every save reassigns this, so it ends up holding the outcome of the last file
            // written.
            bool resultado = false;
            // Forwarded to ToFeatureset. The overload is chosen by subtractInternals, and in the
            // internals overload the third flag is true only for PRIVEREX and the three TOPCON
            // values.
            bool lGrid = false;
            Featureset AreaMap = null;
            Featureset AreaFeature = null;
            Featureset HEXFeature = null;
            Featureset HINFeature = null;
            // One featureset per line group; they are merged or written separately depending on
            // groupSplit.
            List <Featureset> LineFeature = null;
            Featureset CABFeature = null;
            Featureset LABFeature = null;
            Featureset PointFeature = null;


            // For these two brands, adaptive curves of more than 800 points are replaced by the
            // pieces returned by Espacamento_Minimo(18, 800). Shorter curves are kept as they are.
            if(selectedBrand == Brands.Name.TOPCON_TAP_API || selectedBrand == Brands.Name.TOPCON)
            {
                List<AdaptiveCurve> newAdaptives = new List<AdaptiveCurve>();
                for (int i = 0; i < field.Adaptives.Count; i++)
                {
                    AdaptiveCurve ada = field.Adaptives[i];
                    // Example: a curve of 801 points is split, while one of exactly 800 points is
                    // copied unchanged.
                    if (ada.Points.Count > 800) 
                    {
                        foreach (List<Teltano.FieldData.Point> points in ada.Points.Espacamento_Minimo(18, 800))
                        {
                            // Each piece keeps the original Group and Name, so several curves can
                            // share one name. Length is recomputed from the piece's own points.
                            AdaptiveCurve newAda = new AdaptiveCurve()
                            {
                                Group = ada.Group,
                                Points = points,
                                Length = points.Length(),
                                Name = ada.Name
                            };
                            newAdaptives.Add(newAda);
                        }
                    }
                    else
                        newAdaptives.Add(ada);
                }
                // A field with no adaptives yields an empty list, and the original list is kept.
                // Otherwise the field object is changed in place, so the caller sees the split
                // curves.
                if(newAdaptives.Count > 0)
                    field.Adaptives = newAdaptives;
            }


            // Only TOPCON_TAP_API sets lGrid; every other brand passes false.
            if(selectedBrand == Brands.Name.TOPCON_TAP_API)
            {
                lGrid = true;
            }

            if (selectedBrand == Brands.Name.TOPCON_TAP_API)
            {
                lGrid = true;
            }

            // cria os objetos que serão exportados como SHP
            if (!subtractInternals)
            {
                (AreaMap, AreaFeature, HEXFeature, HINFeature, LineFeature, CABFeature, LABFeature, PointFeature) = field.ToFeatureset(EPSG_IN, EPSG_OUT, includeAttributes, lGrid);
            }
            else if (selectedBrand != Brands.Name.PRIVEREX && selectedBrand != Brands.Name.TOPCON && selectedBrand != Brands.Name.TOPCON_TAP_API && selectedBrand != Brands.Name.TOPCON_TAP)
            {
                (AreaMap, AreaFeature, HEXFeature, HINFeature, LineFeature, CABFeature, LABFeature, PointFeature) = field.ToFeatureset(subtractInternals, addInternals, false, rate, lGrid, EPSG_IN, EPSG_OUT, includeAttributes);
            }
            else
            {
                (AreaMap, AreaFeature, HEXFeature, HINFeature, LineFeature, CABFeature, LABFeature, PointFeature) = field.ToFeatureset(subtractInternals, addInternals, true, rate, lGrid, EPSG_IN, EPSG_OUT, includeAttributes);
            }


            // monta o path completo do arquivo
            string fname = string.Empty;
            // Relative to selectedFolder and may stay empty, in which case files land directly in
            // selectedFolder.
            string path = string.Empty;

            // With mode at 1 the loop below runs once, and every mode != 3 test takes the
            // plain-name branch.
            int mode = 1;

            for (int i = 1; i <= mode; i++)
            {
                // The switch only sets path and fname, and all the writes after it share them.
                // Brands without a case use the default naming.
                switch (selectedBrand)
                {
                    // Example: client C, farm F and field T give the prefix "C#F#T#" and files
                    // such as GUIAS/C#F#T#Boundary.shp.
                    case Brands.Name.AGRES:

                        path = Path.Combine("GUIAS");
                        fname = $"{field.ClientName}#{field.FarmName}#{field.FieldName}#";

                        break;
                    // This case and the next two set only a folder, so fname stays empty and files
                    // carry bare names such as HEX.shp.
                    case Brands.Name.DJI:
                        path = Path.Combine("DJI", "ShapeFile");
                        break;
                    case Brands.Name.RALLARIA:
                        path = Path.Combine("Rx");
                        break;
                    case Brands.Name.RAVEN:
                        // Example: client C, farm F and field T give the folder Raven/GFF/C/F/T,
                        // with no file prefix.
                        path = Path.Combine("Raven", "GFF", field.ClientName.ToString(), field.FarmName.ToString(), field.FieldName.ToString());
                        break;
                    case Brands.Name.PRIVEREX:
                        // Priverex uses one folder named farm-field, e.g. "Fazenda-Talhao1".
                        path = Path.Combine("Dados", "Talhoes", string.Concat(field.FarmName, "-", field.FieldName));
                        break;
                    // The three values share one folder and an underscore-joined prefix with
                    // spaces removed.
                    case Brands.Name.TOPCON:
                    case Brands.Name.TOPCON_TAP:
                    case Brands.Name.TOPCON_TAP_API:
                        path = Path.Combine("AgData", "Prescriptions");
                        // Example: "My Client", "Farm 1" and "F2" give "MyClient_Farm1_F2", then
                        // files such as MyClient_Farm1_F2HEX.shp. No separator is added before the
                        // suffix.
                        fname = field.ClientName.Replace(" ", "") + '_' + field.FarmName.Replace(" ", "") + '_' + field.FieldName.Replace(" ", "");
                        break;
                    default:
                        // Path.Combine throws on null parts, so folder splitting needs all three
                        // names to be set.
                        if (folderSplit)
                        {
                            string client = field.ClientName;
                            string farm = field.FarmName;
                            string fieldName = field.FieldName;

                            path = Path.Combine(client, farm, fieldName);
                        }
                        else
                        {
                            // If any of the three names is null or empty, the whole prefix is
                            // dropped rather than built from the names that are present.
                            if (!string.IsNullOrEmpty(field.ClientName) && !string.IsNullOrEmpty(field.FarmName) && !string.IsNullOrEmpty(field.FieldName))
                            {
                                // Without rename the prefix is client__farm__field__ and nameMode
                                // is ignored.
                                if (!rename)
                                {
                                    fname = $"{field.ClientName}__{field.FarmName}__{field.FieldName}__";
                                }
                                else
                                {
                                    // Example for Field_Farm: field T and farm F give "T__F__", so
                                    // the boundary becomes T__F__Boundary.shp. Any other value
                                    // leaves fname empty.
                                    switch (nameMode)
                                    {
                                        case ShpNameMode.Client_Farm_Field:
                                            fname = $"{field.ClientName}__{field.FarmName}__{field.FieldName}__";
                                            break;

                                        case ShpNameMode.Client_Field:
                                            fname = $"{field.ClientName}__{field.FieldName}__";
                                            break;

                                        case ShpNameMode.Farm_Client_Field:
                                            // This mode puts farm, client and field in that
                                            // order, each followed by a double underscore.
                                            fname = $"{field.FarmName}__{field.ClientName}__{field.FieldName}__";
                                            break;

                                        case ShpNameMode.Farm_Field:
                                            fname = $"{field.FarmName}__{field.FieldName}__";
                                            break;

                                        case ShpNameMode.Field_Farm_Client:
                                            fname = $"{field.FieldName}__{field.FarmName}__{field.ClientName}__";
                                            break;

                                        case ShpNameMode.Field_Farm:
                                            fname = $"{field.FieldName}__{field.FarmName}__";
                                            break;

                                        case ShpNameMode.Field_Client:
                                            fname = $"{field.FieldName}__{field.ClientName}__";
                                            break;
                                        default:
                                            break;
                                    }
                                    
                                }
                            }
                            else
                            {
                                // Files then carry only their suffix, for example Boundary.shp.
                                fname = $"";
                            }
                        }
                        break;
                }
                
                // The plain export writes the boundary and area files. The internals mode writes
                // only the boundary, as a multipolygon through SaveAsSHP_NTS.
                if (!subtractInternals)
                {
                    if (AreaMap != null)
                    {
                        string areamap_fullname = Path.Combine(selectedFolder, path, $"{fname}Boundary.shp");
                        
                        resultado = Writer.SaveAsSHP(AreaMap, areamap_fullname, EPSG_OUT);
                    }

                    if (AreaFeature != null)
                    {
                        string fullname = string.Empty;
                        if (mode != 3)
                        {
                            fullname = Path.Combine(selectedFolder, path, $"{fname}AreaFeature.shp");
                        }
                        else
                        {
                            AreaFeature = AreaFeature.TriangulateBoundary();
                            fullname = Path.Combine(selectedFolder, path, "ReferenceMaps", $"{fname}AreaFeature.shp");
                        }

                        resultado = Writer.SaveAsSHP(AreaFeature, fullname, EPSG_OUT);
                    }

                }
                else
                {
                    if (AreaMap != null)
                    {
                        string areamap_fullname = string.Empty;

                        if (selectedBrand == Brands.Name.PRIVEREX)
                        {
                            // Priverex places the multipolygon in a LIMITES subfolder; Trimble uses
                            // the prefix alone as the file name.
                            areamap_fullname = Path.Combine(selectedFolder, path, "LIMITES", $"{fname}Multipolygon.shp");
                        }
                        else if (selectedBrand == Brands.Name.TRIMBLE)
                        {
                            areamap_fullname = Path.Combine(selectedFolder, path, $"{fname}.shp");
                        }
                        else
                        {
                            // Other brands get the prefix plus "Multipolygon.shp", for example
                            // C__F__T__Multipolygon.shp with the default naming.
                            areamap_fullname = Path.Combine(selectedFolder, path, $"{fname}Multipolygon.shp");
                        }
                        
                        
                        // This writer takes no EPSG argument, unlike SaveAsSHP.
                        resultado = Writer.SaveAsSHP_NTS(AreaMap, areamap_fullname);
                    }
                }

                // The HEX, HIN and point files are written the same way in both modes, each named
                // as the prefix plus a fixed suffix.
                if (HEXFeature != null)
                {
                    string hexfeature_fullname = Path.Combine(selectedFolder, path, $"{fname}HEX.shp");

                    resultado = Writer.SaveAsSHP(HEXFeature, hexfeature_fullname, EPSG_OUT);
                }

                if (HINFeature != null)
                {
                    string hinfeature_fullname = Path.Combine(selectedFolder, path, $"{fname}HIN.shp");

                    resultado = Writer.SaveAsSHP(HINFeature, hinfeature_fullname, EPSG_OUT);
                }

                if (LineFeature != null)
                {
                    // Without group splitting, all line groups go through Merge and the first
                    // merged featureset is written as one LineFeature file.
                    if (!groupSplit)
                    {
                        string LineFeature_fullname = string.Empty;
                        if (mode != 3)
                        {
                            LineFeature_fullname = Path.Combine(selectedFolder, path, $"{fname}LineFeature.shp");
                        }
                        else
                        {
                            LineFeature_fullname = Path.Combine(selectedFolder, path, "multilines", $"{fname}LineFeature.shp");
                        }

                        resultado = Writer.SaveAsSHP(LineFeature.Merge().FirstOrDefault(), LineFeature_fullname, EPSG_OUT);
                    }
                    else
                    {
                        // Each group becomes its own file, named from the NAME attribute of its
                        // first feature. That feature is cast to Line, so each group needs at
                        // least one feature and it must be a line.
                        for (int i2 = 0; i2 < LineFeature.Count; i2++)
                        {

                            Featureset ls = LineFeature[i2];
                            // Fallback names are numbered from 1, so the third group without a
                            // NAME becomes "G3".
                            string g = "G" + (i2 + 1);

                            var st = ((Line)(ls.GetFeature(0))).GetAttribute("NAME");
                            if (!string.IsNullOrEmpty(st?.Value.ToString())) 
                                g = st.Value.ToString();

                            String cleanName = Teltano.IO.IO.RemoveInvalidFilenameChars(g);

                            // Example: prefix C__F__T__ and group G2 give C__F__T__G2.shp directly
                            // in path, without the LineFeature suffix.
                            string fullname = Path.Combine(selectedFolder, path, $"{fname}{cleanName}.shp");



                            // Writer.MultiLS is static and affects every Writer call, so it is
                            // switched on just for this save and reset right after it.
                            if (selectedBrand != Brands.Name.FJDYNAMICS)
                            {
                                resultado = Writer.SaveAsSHP(ls, fullname, EPSG_OUT);
                            }
                            else
                            {
                                Writer.MultiLS = true;
                                resultado = Writer.SaveAsSHP(ls, fullname, EPSG_OUT);
                                Writer.MultiLS = false;
                            }
                        }
                    }
                }

                if (CABFeature != null)
                {
                    // For most brands all CAB lines go into one file. The three listed brands get
                    // one file per line.
                    if (selectedBrand != Brands.Name.RAVEN && selectedBrand != Brands.Name.FJDYNAMICS && selectedBrand != Brands.Name.TOPCON_TAP_API)
                    {
                        string CABFeature_fullname = Path.Combine(selectedFolder, path, $"{fname}CAB.shp");

                        resultado = Writer.SaveAsSHP(CABFeature, CABFeature_fullname, EPSG_OUT);
                    }
                    else
                    {
                        // names is shared across the loop and passed by ref, so
                        // GenerateSequenceName sees the names already produced for this
                        // featureset.
                        List<string> names = new List<string>();
                        foreach (Line line in CABFeature.Features)
                        {
                            // The fourth attribute supplies the line name. A null attribute or
                            // value becomes an empty string before sequencing.
                            string line_name = line.Attributes[3]?.Value?.ToString() ?? "";

                            line_name = line_name.GenerateSequenceName("CAB",ref names);

                            string fullname = string.Empty;

                            // Example: line name X gives abLines/<prefix>CAB - X.shp for RAVEN,
                            // <prefix>X.shp for TOPCON_TAP_API and <prefix>CAB - X.shp for
                            // FJDYNAMICS.
                            if (selectedBrand == Brands.Name.RAVEN)
                                fullname = Path.Combine(selectedFolder, path, "abLines", $"{fname}CAB - {line_name}.shp");
                            else if (selectedBrand == Brands.Name.TOPCON_TAP_API)
                                fullname = Path.Combine(selectedFolder, path, $"{fname}{line_name}.shp");
                            else
                                fullname = Path.Combine(selectedFolder, path, $"{fname}CAB - {line_name}.shp");

                            // A one-feature featureset is built for each line and carries the EPSG
                            // of CABFeature.
                            Featureset newFs = new Featureset(GeometryType.LINE);

                            newFs.EPSG = CABFeature.EPSG;
                            newFs.Features.Add(line);

                            resultado = Writer.SaveAsSHP(newFs, fullname, EPSG_OUT);

                        }
                    }
                }

                // Handled like CAB, with LAB as the base name and the file suffix. A fresh names
                // list is used, so CAB and LAB sequences do not affect each other.
                if (LABFeature != null)
                {
                    if (selectedBrand != Brands.Name.RAVEN && selectedBrand != Brands.Name.FJDYNAMICS && selectedBrand != Brands.Name.TOPCON_TAP_API)
                    {
                        string LABFeature_fullname = Path.Combine(selectedFolder, path, $"{fname}LAB.shp");

                        resultado = Writer.SaveAsSHP(LABFeature, LABFeature_fullname, EPSG_OUT);
                    }
                    else
                    {
                        // Starts empty for each call, so sequence names restart for every exported
                        // field.
                        List<string> names = new List<string>();
                        foreach (Line line in LABFeature.Features)
                        {
                            string line_name = line.Attributes[3]?.Value?.ToString() ?? "";

                            line_name = line_name.GenerateSequenceName("LAB", ref names);

                            string fullname = string.Empty;

                            if (selectedBrand == Brands.Name.RAVEN)
                                fullname = Path.Combine(selectedFolder, path, "abLines", $"{fname}LAB - {line_name}.shp");
                            else if (selectedBrand == Brands.Name.TOPCON_TAP_API )
                                fullname = Path.Combine(selectedFolder, path, $"{fname}{line_name}.shp");
                            else
                                fullname = Path.Combine(selectedFolder, path, $"{fname}LAB - {line_name}.shp");
                            Featureset newFs = new Featureset(GeometryType.LINE);

                            newFs.EPSG = LABFeature.EPSG;
                            newFs.Features.Add(line);

                            resultado = Writer.SaveAsSHP(newFs, fullname, EPSG_OUT);

                        }
                    }
                }

                if (PointFeature != null)
                {
                    string PointFeature_fullname = Path.Combine(selectedFolder, path, $"{fname}PointFeature.shp");

                    resultado = Writer.SaveAsSHP(PointFeature, PointFeature_fullname, EPSG_OUT);
                }
            }

            // Stays false when the field produced no featuresets.
            return resultado;
        }

        /// <summary>
        /// Writes each featureset to selectedFolder as POINTS.shp, LINES.shp or POLYGONS.shp, or
        /// under a name picked in a save dialog when rename is set. Featuresets of the same kind
        /// without renaming share one file path.
        /// </summary>
        internal bool ExportSHP(List<Featureset> LFeaturesets, bool rename = false)
        {
            bool result = false;
            foreach (Featureset fs in LFeaturesets)
            {

                GeometryType geometryType = fs.GeometryType;
                string name = string.Empty;

                switch (geometryType)
                {
                    case GeometryType.POINT:
                        {
                            name = "POINTS";
                            // The dialog supplies only a base name: its folder is discarded and
                            // the file still goes into selectedFolder. Cancelling keeps the
                            // default name.
                            if (rename)
                            {
                                SaveFileDialog saveFileDialog = new SaveFileDialog
                                {
                                    Filter = $"{name} Shapefile (*.shp)|*.shp"
                                };

                                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                                {
                                    // Example: choosing a file named roads.shp gives the name
                                    // "roads", saved as selectedFolder/roads.shp.
                                    name = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                                }
                            }

                        }
                        break;
                    case GeometryType.LINE:
                        {
                            name = "LINES";
                            if (rename)
                            {
                                SaveFileDialog saveFileDialog = new SaveFileDialog
                                {
                                    Filter = $"{name} Shapefile (*.shp)|*.shp"
                                };

                                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                                {
                                    name = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                                }
                            }
                        }
                        break;
                    case GeometryType.POLYGON:
                    case GeometryType.MULTIPOLYGON:
                        {
                            if (!subtractInternals)
                            {
                                name = "POLYGONS";
                                if (rename)
                                {
                                    SaveFileDialog saveFileDialog = new SaveFileDialog
                                    {
                                        Filter = $"{name} Shapefile (*.shp)|*.shp"
                                    };

                                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                                    {
                                        name = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                                    }
                                }
                            }
                            else
                            {
                                // In internals mode, polygons go through the Field export instead.
                                // Attributes are switched off on the instance first and stay off
                                // for later calls.
                                this.includeAttributes = false;

                                Field multiPolField = fs.CreateMultiPolygonField();
                                // Uses the default client__farm__field__ naming and this
                                // instance's brand rules. The continue skips the elevation step
                                // and the save below.
                                ExportSHP(multiPolField);
                                continue;
                            }
                        }
                        break;

                    default:
                        break;
                }
                // Runs before the empty check, so empty featuresets are changed as well.
                fs.AddElevationAtt();

                if (fs.Features.Count > 0)
                {
                    // The name has no path part, so the file always lands directly in
                    // selectedFolder.
                    string fullname = Path.Combine(selectedFolder, $"{name}.shp");
                    result = Writer.SaveAsSHP(fs, fullname, EPSG_OUT);
                }
            }
            // Clear empties the caller's list; setting the parameter to null only affects the
            // local variable.
            LFeaturesets.Clear();
            LFeaturesets = null;
            // Forces a full garbage collection at the end of every call.
            GC.Collect();

            return result;
        }

        /// <summary>
        /// Groups features by the value of layerField and by geometry kind, then writes each group
        /// as &lt;layer&gt;_&lt;KIND&gt;.shp in selectedFolder. Features without the attribute, or
        /// with an empty value, are skipped. Unlike the plain list export, the caller's list is
        /// left as given.
        /// </summary>
        internal bool ExportSHPByLayers(List<Featureset> LFeaturesets, string layerField = "LAYER")
        {
            bool result = false;
            var LFsExported = new List<Featureset>();
            // layerNames and LFsExported are filled together, so an index in one names the
            // featureset at the same index in the other.
            var layerNames = new List<string>();
            foreach (Featureset fs in LFeaturesets)
            {

                GeometryType geometryType = fs.GeometryType;
                string name = string.Empty;

                switch (geometryType)
                {
                    case GeometryType.POINT:
                        {
                            name = "POINTS";
                            foreach (Point point in fs.Features)
                            {
                                // A feature with no attributes ends the scan of this featureset,
                                // so later features in it are not grouped.
                                if (point.Attributes.Count == 0) break;
                                Attribute attr = point.Attributes.Find(x => x.Name == layerField);
                                if (attr != null && !string.IsNullOrEmpty(attr.Value.ToString()))
                                {
                                    string layerName = attr.Value.ToString();
                                    // The key pairs layer and kind, so layer A yields separate
                                    // A_POINTS and A_LINES sets.
                                    int indexLayer = layerNames.FindIndex(x => x == layerName + "_" + name);
                                    if (indexLayer == -1)
                                    {
                                        layerNames.Add(layerName + "_" + name);
                                        // New sets copy the coordinate type and EPSG from the
                                        // source featureset that first holds the layer.
                                        Featureset fsByLayer = new Featureset(geometryType)
                                        {
                                            CoordinateType = fs.CoordinateType,
                                            EPSG = fs.EPSG
                                        };
                                        fsByLayer.AddFeature(point);
                                        LFsExported.Add(fsByLayer);
                                    }
                                    else
                                    {
                                        // A layer already seen in an earlier source featureset
                                        // joins the existing set, so one output can gather
                                        // features from several inputs.
                                        LFsExported[indexLayer].AddFeature(point);
                                    }
                                }
                            }
                        }
                        break;
                    case GeometryType.LINE:
                        {
                            name = "LINES";
                            foreach (Line line in fs.Features)
                            {
                                if (line.Attributes.Count == 0) break;
                                Attribute attr = line.Attributes.Find(x => x.Name == layerField);
                                if (attr != null && !string.IsNullOrEmpty(attr.Value.ToString()))
                                {
                                    string layerName = attr.Value.ToString();
                                    int indexLayer = layerNames.FindIndex(x => x == layerName + "_" + name);
                                    if (indexLayer == -1)
                                    {
                                        layerNames.Add(layerName + "_" + name);
                                        Featureset fsByLayer = new Featureset(geometryType)
                                        {
                                            CoordinateType = fs.CoordinateType,
                                            EPSG = fs.EPSG
                                        };
                                        fsByLayer.AddFeature(line);
                                        LFsExported.Add(fsByLayer);
                                    }
                                    else
                                    {
                                        LFsExported[indexLayer].AddFeature(line);
                                    }
                                }
                            }
                        }
                        break;
                    case GeometryType.POLYGON:
                    case GeometryType.MULTIPOLYGON:
                        {
                            if (!subtractInternals)
                            {
                                name = "POLYGONS";

                                // POLYGON and MULTIPOLYGON share the POLYGONS key, so a layer's
                                // multipolygons join a set created for its polygons, or the
                                // reverse. The set keeps the geometry type of whichever came
                                // first.
                                if (geometryType == GeometryType.POLYGON)
                                {
                                    foreach (Polygon polygon in fs.Features)
                                    {
                                        if (polygon.Attributes.Count == 0) break;
                                        Attribute attr = polygon.Attributes.Find(x => x.Name == layerField);
                                        if (attr != null && !string.IsNullOrEmpty(attr.Value.ToString()))
                                        {
                                            string layerName = attr.Value.ToString();
                                            int indexLayer = layerNames.FindIndex(x => x == layerName + "_" + name);
                                            if (indexLayer == -1)
                                            {
                                                layerNames.Add(layerName + "_" + name);
                                                Featureset fsByLayer = new Featureset(geometryType)
                                                {
                                                    CoordinateType = fs.CoordinateType,
                                                    EPSG = fs.EPSG
                                                };
                                                fsByLayer.AddFeature(polygon);
                                                LFsExported.Add(fsByLayer);
                                            }
                                            else
                                            {
                                                LFsExported[indexLayer].AddFeature(polygon);
                                            }
                                        }
                                    }
                                }
                                else if (geometryType == GeometryType.MULTIPOLYGON)
                                {
                                    foreach (MultiPolygon multipolygon in fs.Features)
                                    {
                                        if (multipolygon.Attributes.Count == 0) break;
                                        Attribute attr = multipolygon.Attributes.Find(x => x.Name == layerField);
                                        if (attr != null && !string.IsNullOrEmpty(attr.Value.ToString()))
                                        {
                                            string layerName = attr.Value.ToString();
                                            int indexLayer = layerNames.FindIndex(x => x == layerName + "_" + name);
                                            if (indexLayer == -1)
                                            {
                                                layerNames.Add(layerName + "_" + name);
                                                Featureset fsByLayer = new Featureset(geometryType)
                                                {
                                                    CoordinateType = fs.CoordinateType,
                                                    EPSG = fs.EPSG
                                                };
                                                fsByLayer.AddFeature(multipolygon);
                                                LFsExported.Add(fsByLayer);
                                            }
                                            else
                                            {
                                                LFsExported[indexLayer].AddFeature(multipolygon);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Same reroute as in the plain list export: attributes are
                                // switched off on the instance and each polygon featureset is
                                // exported as a field.
                                this.includeAttributes = false;

                                Field multiPolField = fs.CreateMultiPolygonField();
                                ExportSHP(multiPolField);
                                continue;
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
            // Sets that are still empty are skipped, and each kept set gets elevation attributes
            // before saving.
            for (int fsIndex = 0; fsIndex < LFsExported.Count; fsIndex++)
            {
                var fsItem = LFsExported[fsIndex];
                if (fsItem.Features.Count > 0)
                {
                    fsItem.AddElevationAtt();

                    //Remover caracteres inválidos
                    string layerFilename = Teltano.IO.IO.RemoveInvalidFilenameChars(layerNames[fsIndex]);

                    layerFilename = Path.Combine(selectedFolder, $"{layerFilename}.shp");
                    result = Writer.SaveAsSHP(fsItem, layerFilename, EPSG_OUT);
                    fsItem = null;
                }
            }
            // Only the local grouping list is cleared.
            LFsExported.Clear();
            LFsExported = null;
            GC.Collect();

            return result;
        }

        internal bool ExportSHP(CLASSIFICATION_DATA objects)
        {
            bool result = false;

            foreach (APObject item in objects.APObjects)
            {

            }

            return result;
        }

        /// <summary>
        /// Sets the order of names in the Field export prefix when rename is set; each name is
        /// followed by a double underscore.
        /// </summary>
        public enum ShpNameMode
        {
            Client_Farm_Field = 0,
            /// <summary>
            /// Each value after the first takes the next number, from 1 to 6.
            /// </summary>
            Client_Field,
            Farm_Client_Field,
            Farm_Field,
            Field_Farm_Client,
            Field_Farm,
            Field_Client,
        }
    }
}
