/*
 * Turns a list of in-memory fields into an ISOXML task-data card through the ADAPT ISOv4Plugin.
 * ExportISOXML checks the license result from construction and loads the plugin. Outside "/LP"
 * mode it reads any TASKDATA.XML already in the output folder back into fields and merges them
 * with the new ones. It then builds a fresh ApplicationDataModel: CFFSetup resolves grower, farm
 * and field for each named field, and the Add* methods put boundaries, headlands, AB lines, AB
 * curves, adaptive curve groups and flags into the shared _catalog. Finally the plugin writes the
 * card, and XMLEdit.AddMissingValues edits it using the tag and name pairs in boundaryList, which
 * are gathered in the same order as the boundary polygons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using AgGateway.ADAPT.PluginManager;
using System.IO;
using Teltano.FieldData;
using Teltano.GeoAPI;
using Teltano.Licensing;
using Field = Teltano.FieldData.Field;
using Headland = Teltano.FieldData.Headland;
using Polygon = AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon;
using MultiPolygon = AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPolygon;

namespace Teltano.ISOXML
{
    /// <summary>
    /// One instance keeps the license result, paths and product mode from construction. Each
    /// ExportISOXML call rebuilds the model, the catalog and the name lists, and reloads the
    /// plugin, so an instance can export more than once.
    /// </summary>
    public class ISOXML_EXPORT
    {
        /// <summary>
        /// Folder handed to PluginFactory when the ADAPT plugins are loaded.
        /// </summary>
        private string _pluginsPath;
        /// <summary>
        /// Folder the card is written into; its TASKDATA subfolder is also where an existing card
        /// is looked for and read back.
        /// </summary>
        private string _outputPath;

        /// <summary>
        /// Model under construction; _catalog below is its Catalog, and every Add* method writes
        /// into that catalog.
        /// </summary>
        private ApplicationDataModel _dataModel;
        private Catalog _catalog;

        /// <summary>
        /// Replaced on each LoadPlugin call; the plugin is used both to import an existing card and
        /// to export the new one.
        /// </summary>
        private PluginFactory _pluginFactory;
        private IPlugin _adaptPlugin;

        /// <summary>
        /// Copied from the ipts argument of ExportISOXML; when true, AB curve and adaptive curve
        /// points pass through Espacamento_Minimo before export.
        /// </summary>
        private bool _ipts;

        /// <summary>
        /// Number of distinct Group values among the adaptive curves of the field being exported;
        /// AddAdaptiveCurve reads it to decide whether a repeated name gets the group as a suffix.
        /// </summary>
        private int adaptiveGroups = 0;
        /// <summary>
        /// Set once in the constructor from the license check; ExportISOXML returns false at once
        /// when it is false.
        /// </summary>
        public bool authorized { get; private set; }
        /// <summary>
        /// Holds the most recent failure: a license error, a card read error or an export error. A
        /// successful export does not clear it.
        /// </summary>
        public Exception _exception;
        /// <summary>
        /// Guidance names already given out; AddAbLine, AddAbCurve and AddAdaptiveCurve check it to
        /// make names unique. It is started afresh for each export and again before the adaptive
        /// curves of each field.
        /// </summary>
        private List<string> LCurvesNames = new List<string>();
        /// <summary>
        /// Flag names already used by AddFlags_byReferenceLayerMethod, compared without regard to
        /// case.
        /// </summary>
        private List<string> LFlagsNames = new List<string>();
        /// <summary>
        /// One [tag, name] pair per polygon added to a field boundary, in the order the polygons
        /// were added; tags are EXT_BND, EXT_HEAD, INT_BND_PASS and INT_HEAD. Interior rings get no
        /// entry.
        /// </summary>
        private List<List<string>> boundaryList = new List<List<string>>();
        /// <summary>
        /// Product mode string. "/LP" skips reading an existing card, changes how boundary names
        /// are written, and turns every interior boundary into a ring.
        /// </summary>
        private string _product = string.Empty;

        /// <summary>
        /// Initializes the license provider with the given secret and checks the "ISOXML-EXP"
        /// feature once; the result is kept in authorized. The paths and product string are only
        /// stored here and are not checked.
        /// </summary>
        public ISOXML_EXPORT(string secret, string pluginsPath, string outputPath, string product = "/AGROCAD")
        {
            LicenseProvider.Initialize(secret);
            authorized = LicenseProvider.ValidateFeature("ISOXML-EXP");
            _pluginsPath = pluginsPath;
            _outputPath = outputPath;
            _product = product;
        }

        /// <summary>
        /// Returns false when the license check failed, when an existing card cannot be read, or
        /// when export or the XML edit throws, with the cause kept in _exception. An error from
        /// LoadPlugin is not caught here and reaches the caller. LFields is reassigned locally when
        /// merging, so items are added to the list read from the card, not to the caller's list
        /// object.
        /// </summary>
        public bool ExportISOXML(List<Field> LFields, bool ipts = true)
        {
            if (!authorized)
            {
                _exception = LicenseProvider.exception;
                return false;
            }
            _ipts = ipts;

            // Has to run before ReadExistingCard and the Export call, which both use _adaptPlugin.
            LoadPlugin();

            // Outside "/LP" mode an earlier card in the same folder is kept by reading it back.
            // Its fields go first in cf and the new fields follow, and MergeRepeatedFields then
            // combines the result.
            if (_product != "/LP")
            {
                if (Directory.Exists(_outputPath))
                {
                    if (File.Exists(Path.Combine(_outputPath, "TASKDATA", "TASKDATA.XML")))
                    {
                        var cf = ReadExistingCard(_outputPath);
                        // Null means the read threw; ReadExistingCard has already stored the error
                        // in _exception.
                        if (cf == null)
                            return false;
                        cf.AddRange(LFields);
                        LFields = cf.MergeRepeatedFields();
                    }
                }
            }

            // Each export call starts a new model and new name lists, so nothing from an earlier
            // call carries over.
            _dataModel = null;
            LCurvesNames = new List<string>();
            LFlagsNames = new List<string>();
            boundaryList = new List<List<string>>();
            if (_dataModel == null)
            {
                // The catalog is shared through _catalog with CFFSetup and the Add* methods, so
                // they must not run before this point.
                _dataModel = new ApplicationDataModel();

                _catalog = _dataModel.Catalog = new Catalog();
            }

            var description = _catalog.Description;

            for (int i = 0; i < LFields.Count; i++)
            {
                Field field = LFields[i];

                string clientName = field.ClientName;
                string farmName = field.FarmName;
                string fieldName = field.FieldName;

                // A field needs a non-empty client, farm and field name; if any one is missing,
                // the field and all its geometry are left out of the card.
                if (!String.IsNullOrEmpty(clientName) & !String.IsNullOrEmpty(farmName) & !String.IsNullOrEmpty(fieldName))
                {
                    // Reuses a grower, farm or field already in the catalog when the names match,
                    // so repeated names fold into one catalog entry.
                    AgGateway.ADAPT.ApplicationDataModel.Logistics.Field CFF_field = CFFSetup(clientName, farmName, fieldName);

                    bool adp = false;
                    bool hasExtBnd = false;
                    bool hasIntBnd = false;
                    bool abl = false;
                    bool abc = false;
                    bool flg = false;

                    if (field.Adaptives?.Count > 0)
                    {
                        adp = true; 
                    }

                    if (field.ABLines?.Count > 0)
                    {
                        abl = true;
                    }

                    if (field.ABCurves?.Count > 0)
                    {
                        abc = true;
                    }

                    if (field.Flags?.Count > 0)
                    {
                        flg = true;
                    }

                    List<Boundary> ext_bnd = new List<Boundary>();
                    List<Boundary> int_bnd = new List<Boundary>();
                    List<Headland> ext_head = new List<Headland>();
                    List<Headland> int_head = new List<Headland>();

                    // Circuit boundaries are treated as exterior and Irregular ones as interior.
                    // Headlands of a type are collected only when a boundary of that type exists,
                    // so for example an Irregular headland on a field with no Irregular boundary
                    // is not exported.
                    ext_bnd = field.Boundaries?.Where(x => x.Type == Boundary.BoundaryType.Circuit).ToList();
                    if (ext_bnd.Count > 0)
                    {
                        hasExtBnd = true;

                        ext_head = field.Headlands?.Where(x => x.Type == Boundary.BoundaryType.Circuit).ToList();
                        if (ext_head.Count > 0)
                        { 
                            int temp = ext_head.Count; //tecnica para sonarqube é bugged
                        }
                    }

                    int_bnd = field.Boundaries?.Where(x => x.Type == Boundary.BoundaryType.Irregular).ToList();
                    if (int_bnd.Count > 0)
                    {
                        hasIntBnd = true;

                        int_head = field.Headlands?.Where(x => x.Type == Boundary.BoundaryType.Irregular).ToList();
                        if (int_head.Count > 0)
                        {
                            int temp = int_head.Count; //tecnica para sonarqube é bugged
                        }
                    }

                    // Either kind of boundary is enough; AddBoundary decides how exterior and
                    // interior sets are combined.
                    if (hasExtBnd | hasIntBnd)
                    {
                        AddBoundary(CFF_field, _catalog, ext_bnd, int_bnd, ext_head, int_head);
                    }

                    // Each AB line and each AB curve below gets its own guidance group, named
                    // after the line or curve after renaming to keep names unique.
                    if (abl)
                    {
                        foreach (var ab in field.ABLines)
                        {
                            AddAbLine(CFF_field, _catalog, ab);
                        }
                    }

                    if (abc)
                    {
                        foreach (var ab in field.ABCurves)
                        {
                            AddAbCurve(CFF_field, _catalog, ab);
                        }
                    }

                    if (adp)
                    {
                        // Resetting here means the adaptive names are compared with each other and
                        // with later names, not with the AB line and AB curve names added above.
                        LCurvesNames = new List<string>();
                        // Curves are grouped by Group and sorted by key. For example groups "02",
                        // "01", "02" give two groups, "01" with one curve and "02" with two, and
                        // adaptiveGroups becomes 2.
                        List<IGrouping<string, AdaptiveCurve>> adGroups = field.Adaptives.GroupBy(x => x.Group).OrderBy(x => x.Key).ToList();

                        adaptiveGroups = adGroups.Count;

                        foreach (var adaptiveCurves in adGroups)
                        {
                            AddAdaptiveCurve(CFF_field, _catalog, adaptiveCurves.ToList());
                        }
                    }

                    if (flg)
                    {  
                        // Each flag is written as a one-point AB curve in a group described
                        // "FLAGS", which ReadExistingCard skips when the card is read back.
                        AddFlags_byAbCurveMethod(CFF_field, _catalog, field.Flags);
                    }
                }
            }
            try
            {
                _adaptPlugin.Export(_dataModel, _outputPath);

                // The card must already be written when this runs, because it edits the exported
                // TASKDATA.XML. boundaryList entries are appended in the same order as the
                // boundary polygons. The list is started afresh by each export call.
                XMLEdit.AddMissingValues(Path.Combine(_outputPath, "TASKDATA", "TASKDATA.XML"), boundaryList);
            }
            catch (Exception ex)
            {
                _exception = ex;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Imports the first data model found in path and makes it the current _dataModel and
        /// _catalog. It returns null when the folder is missing, the plugin does not support it, or
        /// the import throws, for example when ElementAt(0) finds no model; in those cases the
        /// current model is left as it was.
        /// </summary>
        private ApplicationDataModel LoadExistingCard(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                    return null;

                if (!_adaptPlugin.IsDataCardSupported(path))
                    return null;

                _dataModel = _adaptPlugin.Import(path).ElementAt(0);
            }
            catch
            {
                return null;
            }

            _catalog = _dataModel.Catalog;

            return _dataModel;
        }

        /// <summary>
        /// Rebuilds Field objects from the first model in an existing card. It returns an empty
        /// list when the folder is missing, unsupported or holds no model, and null when any step
        /// throws. Only fields that come back with at least one boundary, headland or guidance line
        /// are returned.
        /// </summary>
        private List<Field> ReadExistingCard(string path)
        {
            // A path that does not end in "\TASKDATA" gets that folder added, so "out" becomes
            // "out\TASKDATA" while "out\TASKDATA" is kept as it is.
            if (!path.EndsWith(@"\TASKDATA"))
                path = Path.Combine(path, "TASKDATA");

            var lF = new List<Field>();
            try
            {
                if (!Directory.Exists(path))
                    return lF;

                if (!_adaptPlugin.IsDataCardSupported(path))
                    return lF;

                var models = _adaptPlugin.Import(path);

                // A card yielding several models is read from the first one only.
                ApplicationDataModel dataModel= models.Count > 0 ? models.ElementAt(0) : null;

                models = null;

                if (dataModel == null)
                    return lF;

                foreach (var aField in dataModel.Catalog.Fields)
                {
                    // Each field's farm and grower must resolve in the catalog. A missing link
                    // throws and ends the read with no fields returned.
                    AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm farm = aField.FarmId.Value.GetFarm(dataModel.Catalog);
                    AgGateway.ADAPT.ApplicationDataModel.Logistics.Grower grower = farm.GrowerId.Value.GetGrower(dataModel.Catalog);

                    var fieldName = aField.Description;
                    var clientName = grower.Name;
                    var farmName = farm.Description;

                    Field field = new Field { FieldName = fieldName, ClientName = clientName, FarmName = farmName };

                    // Only the field's active boundary is read. If no boundary in the catalog has
                    // that id, fbnd is null and the loop below throws, which the catch turns into
                    // a null result.
                    if (aField.ActiveBoundaryId.HasValue)
                    {
                        FieldBoundary fbnd = dataModel.Catalog.FieldBoundaries.Find(x => x.Id.ReferenceId == aField.ActiveBoundaryId.Value);

                        foreach (Polygon poly in fbnd.SpatialData.Polygons)
                        {
                            // The name comes from the polygon's first context item when that value
                            // is non-empty. If the polygon has no context items it comes from the
                            // boundary Description. Otherwise "EXT. BOUNDARY" is kept, so a
                            // polygon whose first context item is empty does not fall back to the
                            // Description.
                            string boundaryName = "EXT. BOUNDARY";

                            if (poly.ContextItems?.Count > 0)
                            {
                                if(!String.IsNullOrEmpty(poly.ContextItems[0].Value))
                                    boundaryName = poly.ContextItems[0].Value;
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(fbnd.Description))
                                    boundaryName = fbnd.Description;
                            }

                            //Ignora poligono sem shape
                            if(poly.ExteriorRing != null)
                            { 
                                // Only the first point is checked: a ring whose first point has X
                                // or Y exactly 0 is dropped. A null Points list gives a null
                                // comparison, which is false, so the ring is not dropped by these
                                // checks.
                                if (poly.ExteriorRing.Points?[0].X == 0)
                                    continue;

                                if (poly.ExteriorRing.Points?[0].Y == 0)
                                    continue;
                            }
                            else
                            {
                                continue;
                            }

                            // The type is inferred from the upper-cased name. "CABE" or "HEAD"
                            // makes a headland, Irregular if the name also contains "INT" and
                            // Circuit if not. Otherwise "INT" makes a passable interior boundary,
                            // and anything else an exterior one. For example "INT. HEADLAND"
                            // becomes an Irregular headland and "EXT. BOUNDARY" a Circuit
                            // boundary.
                            Boundary.BoundaryType BndType = Boundary.BoundaryType.Circuit;

                            if (boundaryName.ToUpper().Contains("CABE") || boundaryName.ToUpper().Contains("HEAD"))
                            {
                                if (boundaryName.ToUpper().Contains("INT"))
                                    BndType = Boundary.BoundaryType.Irregular;
                                else
                                    BndType = Boundary.BoundaryType.Circuit;

                                Headland head = new Headland
                                {
                                    Name = boundaryName,
                                    Type = BndType,
                                    Points = poly.ExteriorRing.Points.ToTcgPoint()
                                };

                                field.Headlands.Add(head);
                            }
                            else if (boundaryName.ToUpper().Contains("INT"))
                            {
                                Boundary bnd = new Boundary
                                {
                                    Name = boundaryName,
                                    Passable = true,
                                    Type = Boundary.BoundaryType.Irregular,
                                    Points = poly.ExteriorRing.Points.ToTcgPoint()
                                };

                                // The imported polygon carries no area, so it is computed from the
                                // points so the area sums in CreateFieldBoundary and
                                // AddBoundary_old can use it.
                                bnd.Area = bnd.Points.Area();

                                field.Boundaries.Add(bnd);
                            }
                            else
                            {
                                Boundary bnd = new Boundary
                                {
                                    Name = boundaryName,
                                    Passable = true,
                                    Type = Boundary.BoundaryType.Circuit,
                                    Points = poly.ExteriorRing.Points.ToTcgPoint()
                                };

                                bnd.Area = bnd.Points.Area();

                                field.Boundaries.Add(bnd);
                            }

                            // Holes in a polygon come back as Irregular boundaries. Name and
                            // passability come from the InteriorBoundaryAttributes entry with the
                            // same index. With three rings and two attributes, the third ring gets
                            // "INT. BOUNDARY" and is not passable.
                            if (poly.InteriorRings != null)
                            {
                                for (int i = 0; i < poly.InteriorRings.Count; i++)
                                {
                                    bool isPassable = false;
                                    LinearRing ring = poly.InteriorRings[i];
                                    boundaryName="INT. BOUNDARY";
                                    if (fbnd.InteriorBoundaryAttributes.Count >= i+1)
                                    {
                                        if (fbnd.InteriorBoundaryAttributes[i].Description != null)   
                                            boundaryName = fbnd.InteriorBoundaryAttributes[i].Description;
                                        if (fbnd.InteriorBoundaryAttributes[i].IsPassable)
                                            isPassable = true;
                                    }

                                    //Ignora poligono sem shape
                                    if (ring.Points?[0].X == 0)
                                        continue;

                                    if (ring.Points?[0].Y == 0)
                                        continue;

                                    Boundary bnd = new Boundary
                                    {
                                        Name = boundaryName,
                                        Passable = isPassable,
                                        Type = Boundary.BoundaryType.Irregular,
                                        Points = ring.Points.ToTcgPoint()
                                    };

                                    bnd.Area = bnd.Points.Area();

                                    field.Boundaries.Add(bnd);
                                }
                            }
                        }
                    }

                    // A group id with no matching group leaves guidanceGroup null; the next line
                    // then throws and the whole read returns null.
                    foreach (var ggID in aField.GuidanceGroupIds)
                    {
                        var guidanceGroup = dataModel.Catalog.GuidanceGroups.Find(x => x.Id.ReferenceId == ggID);

                        // Groups named FLAGS hold flags written by this exporter and are not read
                        // back as curves.
                        if (guidanceGroup.Description == "FLAGS")
                            continue;

                        foreach (var gpID in guidanceGroup.GuidancePatternIds)
                        {
                            var guidance = dataModel.Catalog.GuidancePatterns.Find(x => x.Id.ReferenceId == gpID);

                            // Only AB lines and AB curves are read back; other pattern types are
                            // passed over.
                            switch (guidance.GuidancePatternType)
                            {
                                case GuidancePatternTypeEnum.AbLine:
                                    var ablinePattern = (AbLine)guidance;
                                    // A missing heading is stored as 0.
                                    ABLine ablineTCG = new ABLine
                                    {
                                        Name = ablinePattern.Description,
                                        A = ablinePattern.A.ToTcgPoint(),
                                        B = ablinePattern.B.ToTcgPoint(),
                                        Heading = ablinePattern.Heading.HasValue ?  ablinePattern.Heading.Value : 0   
                                    };
                                    field.ABLines.Add(ablineTCG);
                                    break;

                                // Mirrors the writers: AddAbLine and AddAbCurve set the group
                                // Description to the curve name, while AddAdaptiveCurve leaves it
                                // unset. A described group is therefore read as AB curves and an
                                // undescribed one as adaptive curves.
                                case GuidancePatternTypeEnum.AbCurve:

                                    if (guidanceGroup.Description != null)
                                    {
                                        var abcurvePattern = (AbCurve)guidance;
                                        ABCurve abcurveTCG = new ABCurve
                                        {
                                            Name = abcurvePattern.Description,
                                            Points = abcurvePattern.Shape[0].Points.ToTcgPoint(),
                                            Heading = abcurvePattern.Heading.HasValue ? abcurvePattern.Heading.Value : 0
                                        };
                                        field.ABCurves.Add(abcurveTCG);
                                    }
                                    else
                                    {
                                        var adaptivecurvePattern = (AbCurve)guidance;

                                        string adaptivegroup = "00";
                                        // The "00" start value is replaced by Item2 of the result,
                                        // computed from the names and the pattern description with
                                        // an empty field list.
                                        adaptivegroup = AdaptiveCurveExtension.ExtractAdaptiveGroupNumber(new List <Field>(),
                                            clientName, farmName, fieldName, adaptivecurvePattern.Description).Item2;

                                        AdaptiveCurve adaptiveTCG = new AdaptiveCurve
                                        {
                                            Name = adaptivecurvePattern.Description,
                                            Points = adaptivecurvePattern.Shape[0].Points.ToTcgPoint(),
                                            Group = adaptivegroup
                                        };

                                        field.Adaptives.Add(adaptiveTCG);
                                    }
                                    break;
                            }

                        }
                    }

                    // A field with no geometry left after the filters above is dropped, so an
                    // existing card can contribute only fields carrying something to export.
                    if (field.Adaptives.Count > 0 || field.ABLines.Count > 0 || field.ABCurves.Count > 0 || field.Boundaries.Count > 0 || field.Headlands.Count > 0)
                    {
                        lF.Add(field);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read failure returns null with the error kept in _exception, so the export
                // stops instead of overwriting the card with a partial field list.
                _exception = ex;
                return null;
            }

            return lF;
        }
       
        /// <summary>
        /// Builds a new plugin factory over _pluginsPath, takes the plugin named "ISOv4Plugin" and
        /// initializes it. Any failure is rethrown to the caller.
        /// </summary>
        private void LoadPlugin()
        {
            try
            {
                _pluginFactory = new PluginFactory(_pluginsPath);
                _adaptPlugin = _pluginFactory.GetPlugin("ISOv4Plugin");
                _adaptPlugin.Initialize();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Find-or-create in three steps. A grower is matched by exact Name, a farm by Description
        /// among that grower's farms, and a field by Description among that farm's fields. Anything
        /// not found is added with a season time scope stamped with the current time. For example
        /// two fields with the same client and farm names share one grower and one farm and give
        /// two fields.
        /// </summary>
        private AgGateway.ADAPT.ApplicationDataModel.Logistics.Field CFFSetup(string clientName, string farmName, string fieldName)
        {
            Grower newClient = null;
            Farm newFarm = null;
            AgGateway.ADAPT.ApplicationDataModel.Logistics.Field newField = null;

            Grower prevClient = _catalog.Growers.Find((AgGateway.ADAPT.ApplicationDataModel.Logistics.Grower x) => x.Name == clientName);
            if (prevClient == null)
            {
                newClient = new Grower() { Name = clientName };
                _catalog.Growers.Add(newClient);
            }
            else
            {
                newClient = prevClient;
            }

            Farm prevFarm = null;

            // Farms are looked up per grower, so the same farm name under two clients gives two
            // separate farms.
            var FarmList = _catalog.Farms.FindAll((AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm x) => x.GrowerId == newClient.Id.ReferenceId);
            if (FarmList.Count > 0)
            {
                prevFarm = FarmList.Find(x => x.Description == farmName);
            }

            if (FarmList.Count == 0 || prevFarm == null)
            {
                newFarm = new Farm()
                {
                    Description = farmName,
                    GrowerId = newClient.Id.ReferenceId,
                    TimeScopes = new List<TimeScope> {
                        new TimeScope
                        {
                            DateContext = DateContextEnum.Season,
                            TimeStamp1 = DateTime.Now,
                            TimeStamp2 = DateTime.Now
                        }
                    }
                };

                _catalog.Farms.Add(newFarm);
            }
            else
            {
                newFarm = prevFarm;
            }

            AgGateway.ADAPT.ApplicationDataModel.Logistics.Field prevField = null;

            // Fields are looked up per farm in the same way, so equal field names under different
            // farms stay separate.
            var FieldList = _catalog.Fields.FindAll((AgGateway.ADAPT.ApplicationDataModel.Logistics.Field x) => x.FarmId == newFarm.Id.ReferenceId);
            if (FieldList.Count > 0)
            {
                prevField = FieldList.Find(x => x.Description == fieldName);
            }

            if (FieldList.Count == 0 || prevField == null)
            {
                newField = new AgGateway.ADAPT.ApplicationDataModel.Logistics.Field()
                {
                    Description = fieldName,
                    FarmId = newFarm.Id.ReferenceId,
                    GrowerId = newClient.Id.ReferenceId,
                    TimeScopes = new List<TimeScope> {
                                new TimeScope
                                {   
                                    DateContext = DateContextEnum.Season,
                                    TimeStamp1 = DateTime.Now,
                                    TimeStamp2 = DateTime.Now
                                }}
                };

                _catalog.Fields.Add(newField);
            }
            else
            {
                newField = prevField;
            }

            return newField;
        }

        /// <summary>
        /// Writes flags as shape reference layers: one layer per distinct flag name, holding all
        /// points with that name as a MultiPoint. The layers are added to the existing
        /// ReferenceLayers and the combined list is set back on the model.
        /// </summary>
        private void AddFlags_byReferenceLayerMethod(AgGateway.ADAPT.ApplicationDataModel.Logistics.Field field, List<Flag> flags)
        {
            List<ReferenceLayer> list = _dataModel.ReferenceLayers?.ToList();
            if (list == null)
            {
                list = new List<ReferenceLayer>();
            }

            foreach (var item in flags.GroupBy(x => x.Name).ToList())
            {
                var namedFlagId = Guid.NewGuid().ToString();
                var flagName = item.Key;
                var temp = item.Key;
                int jindex = 1;
                // Renames until the name is unused, ignoring case. If "rock" is already used, a
                // new group "Rock" becomes "Rock 1", and "Rock 2" if "rock 1" is also taken.
                while(LFlagsNames.Exists(x=>x.ToLowerInvariant()==flagName.ToLowerInvariant()))
                {
                    flagName = temp + " " + jindex;
                    jindex++;
                }
                LFlagsNames.Add(flagName);

                var multiPoints = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();

                foreach (var flag in item)
                {
                    multiPoints.Add(new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                    {
                        X = flag.Point.X,
                        Y = flag.Point.Y
                    });
                }


                // The bounding polygon is five copies of the group's first point, and the
                // Description gets the layer's UUID appended to "Flags".
                ShapeReferenceLayer shapeLayer = new ShapeReferenceLayer()
                {
                    Description = "Flags",
                    FieldIds = new List<int> { field.Id.ReferenceId },
                    ContextItems = new List<ContextItem>
                {
                    new ContextItem{Code = "FlagType", Value = "FlagType.Point"},
                    new ContextItem{Code = "NamedFlagId", Value = namedFlagId},
                    new ContextItem{Code = "NamedFlagName", Value = flagName}
                },
                    TimeScopes = new List<TimeScope>
                {
                    new TimeScope
                    {
                        DateContext = DateContextEnum.Season,
                        TimeStamp1 = DateTime.Now,
                        TimeStamp2 = DateTime.Now
                    }
                },
                    BoundingPolygon = new Polygon()
                    {
                        ExteriorRing = new LinearRing()
                        {
                            Points = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>
                            {
                                multiPoints[0],
                                multiPoints[0],
                                multiPoints[0],
                                multiPoints[0],
                                multiPoints[0]
                            }

                        }
                    },
                    ShapeLookups = new List<ShapeLookup>
                {
                    new ShapeLookup
                    {
                        Shape = new MultiPoint()
                        {
                            Points=multiPoints

                        }
                    }
                }
                };               

                var uniqueId = new UniqueId
                {
                    Id = Guid.NewGuid().ToString(),
                    IdType = IdTypeEnum.UUID
                };

                shapeLayer.Id.UniqueIds.Add(uniqueId);
                shapeLayer.Description += uniqueId.Id;

                list.Add(shapeLayer);
            }

            _dataModel.ReferenceLayers = list;
        }

        /// <summary>
        /// Writes each flag as its own AbCurve holding the single flag point, with NumberOfSegments
        /// 0, inside its own guidance group described "FLAGS" and linked to the field. Flag names
        /// are not made unique and are not added to LCurvesNames; an empty name becomes "AB Curve".
        /// </summary>
        private void AddFlags_byAbCurveMethod(AgGateway.ADAPT.ApplicationDataModel.Logistics.Field field, Catalog adaptCatalog, List<Flag> flags)
        {
            foreach (var item in flags)
            {
                string guidanceName = item.Name;
                if (String.IsNullOrEmpty(guidanceName))
                    guidanceName = "AB Curve";

                var flagPoints = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();
                flagPoints.Add(new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                {
                    X = item.Point.X,
                    Y = item.Point.Y
                });

                AbCurve adaptCurve = new AbCurve()
                {
                    Description = guidanceName,
                    NumberOfSegments = 0,
                    GpsSource = new GpsSource { SourceType = GpsSourceEnum.Calculated },
                    GuidancePatternType = GuidancePatternTypeEnum.AbCurve,
                    NumbersOfSwathsLeft = 5,
                    NumbersOfSwathsRight = 5,
                    EastShiftComponent = null,
                    Extension = GuidanceExtensionEnum.None,
                    Heading = null,
                    NorthShiftComponent = null,
                    OriginalEpsgCode = null,
                    PropagationDirection = PropagationDirectionEnum.FromPivotOutward,
                    SwathWidth = null,
                    Shape = new List<LineString>
                {
                    new LineString
                    {
                        Id=0,
                        Points=flagPoints
                    }
                }
                };

                var guidanceGroup = new GuidanceGroup()
                {
                    Description = "FLAGS"
                };

                // The pattern has to be in the catalog before its id goes into the group, and the
                // group before its id goes onto the field, so each reference points at a catalog
                // entry.
                adaptCatalog.GuidancePatterns.Add(adaptCurve);

                guidanceGroup.GuidancePatternIds.Add(adaptCurve.Id.ReferenceId);
                adaptCatalog.GuidanceGroups.Add(guidanceGroup);
                field.GuidanceGroupIds.Add(guidanceGroup.Id.ReferenceId);
            }
        }

        private void AddAbLine(AgGateway.ADAPT.ApplicationDataModel.Logistics.Field @field, Catalog adaptCatalog, ABLine line)
        {
            string abName = line.Name;
            if (String.IsNullOrEmpty(abName))
                abName = "AB Line";

            if(LCurvesNames.Contains(abName))
            {
                int count=LCurvesNames.FindAll(x => x.StartsWith(abName)).Count;
                abName += " " + (count + 1).ToString();
                LCurvesNames.Add(abName);
            }
            else
            {
                LCurvesNames.Add(abName);
            }

            var abLine = new AbLine()
            {
                Description = abName,
                A = new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                {
                    X = line.A.X,
                    Y = line.A.Y
                },
                B = new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                {
                    X = line.B.X,
                    Y = line.B.Y
                },
                GpsSource = new GpsSource { SourceType = GpsSourceEnum.Calculated },
                GuidancePatternType = GuidancePatternTypeEnum.AbLine
            };

            var guidanceGroup = new GuidanceGroup()
            {
                Description = abName
            };

            adaptCatalog.GuidancePatterns.Add(abLine);
            guidanceGroup.GuidancePatternIds.Add(abLine.Id.ReferenceId);
            adaptCatalog.GuidanceGroups.Add(guidanceGroup);
            field.GuidanceGroupIds.Add(guidanceGroup.Id.ReferenceId);
        }

        /// <summary>
        /// Same naming rule and group layout as AddAbLine, but the points come from the curve.
        /// Because the group carries the name as Description, ReadExistingCard reads it back as an
        /// AB curve and not as an adaptive curve.
        /// </summary>
        private void AddAbCurve(AgGateway.ADAPT.ApplicationDataModel.Logistics.Field @field, Catalog adaptCatalog, ABCurve line) 
        {
            string abName = line.Name;
            if (String.IsNullOrEmpty(abName))
                abName = "AB Curve";

            if (LCurvesNames.Contains(abName))
            {
                int count = LCurvesNames.FindAll(x => x.StartsWith(abName)).Count;
                abName += " " + (count + 1).ToString();
                LCurvesNames.Add(abName);
            }
            else
            {
                LCurvesNames.Add(abName);
            }

            List<Teltano.FieldData.Point> filteredline = null;
            // With _ipts the exported points are the Espacamento_Minimo result; otherwise the
            // curve's own list is used.
            if (_ipts) filteredline = line.Points.Espacamento_Minimo();
            else filteredline = line.Points;

            var ptList = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();
            foreach (var pt in filteredline)
            {
                ptList.Add(
                    new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                    {
                        X = pt.X,
                        Y = pt.Y
                    });
            }

            // NumberOfSegments is counted from line.Points before any thinning, so 10 input points
            // give 9 even if fewer points are exported.
            AbCurve abCurve = new AbCurve()
            {
                Description = abName,
                NumberOfSegments = line.Points.Count - 1,
                GpsSource = new GpsSource { SourceType = GpsSourceEnum.Calculated },
                GuidancePatternType = GuidancePatternTypeEnum.AbCurve,
                NumbersOfSwathsLeft = 5,
                NumbersOfSwathsRight = 5,
                Shape = new List<LineString>
                {
                    new LineString
                    {
                        Id=0,
                        Points=ptList
                    }
                }
            };

            var guidanceGroup = new GuidanceGroup()
            {
                Description = abName
            };

            adaptCatalog.GuidancePatterns.Add(abCurve);
            guidanceGroup.GuidancePatternIds.Add(abCurve.Id.ReferenceId);
            adaptCatalog.GuidanceGroups.Add(guidanceGroup);
            field.GuidanceGroupIds.Add(guidanceGroup.Id.ReferenceId);
        }

        /// <summary>
        /// Writes one group of adaptive curves: every curve becomes an AbCurve with extension RFU4
        /// and NorthSouth propagation, and all of them go into one guidance group linked to the
        /// field. ExportISOXML passes groups from GroupBy, which are never empty, so lines[0]
        /// exists.
        /// </summary>
        private void AddAdaptiveCurve(AgGateway.ADAPT.ApplicationDataModel.Logistics.Field @field, Catalog adaptCatalog, List<AdaptiveCurve> lines)
        {
            // The most common name among the curves is used. An empty name, or "CURVA" in any
            // case, becomes "Multi1".
            string guidanceName = lines.FindMostCommonName();
            string adaptiveGroup = lines[0].Group;
            if (String.IsNullOrEmpty(guidanceName) || guidanceName.ToUpperInvariant() == "CURVA")
                guidanceName = "Multi1";

            bool flag = false;
            if (!LCurvesNames.Contains(guidanceName))      {
                flag = true;
                LCurvesNames.Add(guidanceName);
            }
            if (adaptiveGroups > 1 && adaptiveGroup != "00" && !flag) {
                guidanceName += " " + adaptiveGroup;
            }   

            // The group has no Description; ReadExistingCard relies on that to tell adaptive
            // curves from AB curves.
            var guidanceGroup = new GuidanceGroup();

            foreach (var line in lines)
            {
                List<Teltano.FieldData.Point> filteredline = null;
                if (_ipts) filteredline = line.Points.Espacamento_Minimo();
                else filteredline = line.Points;

                var ptList = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();
                foreach (var pt in filteredline)
                {
                    ptList.Add(
                        new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                        {
                            X = pt.X,
                            Y = pt.Y
                        });
                }

                // Every pattern in the group carries the same Description, the group's name.
                AbCurve abCurve = new AbCurve()
                {
                    Description = guidanceName,
                    NumberOfSegments = line.Points.Count - 1,
                    GpsSource = new GpsSource { SourceType = GpsSourceEnum.Calculated },
                    GuidancePatternType = GuidancePatternTypeEnum.AbCurve,
                    EastShiftComponent = null,
                    NorthShiftComponent = null,
                    Extension = GuidanceExtensionEnum.RFU4,
                    Heading = null,
                    NumbersOfSwathsLeft = null,
                    NumbersOfSwathsRight = null,
                    PropagationDirection = PropagationDirectionEnum.NorthSouth,
                    SwathWidth = null,
                    Shape = new List<LineString>
                    {
                        new LineString
                        {
                            Id=0,
                            Points=ptList
                        }
                    }
                };

                adaptCatalog.GuidancePatterns.Add(abCurve);
                guidanceGroup.GuidancePatternIds.Add(abCurve.Id.ReferenceId);
            }

            adaptCatalog.GuidanceGroups.Add(guidanceGroup);
            field.GuidanceGroupIds.Add(guidanceGroup.Id.ReferenceId);
        }

        /// <summary>
        /// A variant of AddAdaptiveCurve: the default name is "Curve" and "CURVA" is not mapped.
        /// Any group with the same name on the field is removed first, one UUID is shared by the
        /// group and all its patterns, Z is copied, and the group carries the name as Description.
        /// </summary>
        private void AddAdaptiveCurve2(AgGateway.ADAPT.ApplicationDataModel.Logistics.Field @field, Catalog adaptCatalog, List<AdaptiveCurve> lines)
        {
            string adaptiveName = lines.FindMostCommonName();
            string adaptiveGroup = lines[0].Group;
            if (String.IsNullOrEmpty(adaptiveName))
                adaptiveName = "Curve";

            bool newname = false;
            if (!LCurvesNames.Contains(adaptiveName))
            {
                newname = true;
                LCurvesNames.Add(adaptiveName);
            }

            if (adaptiveGroups > 1 && adaptiveGroup != "00" && !newname)
            {
                adaptiveName += " " + adaptiveGroup;
            }

            // Removes earlier groups with this name from the field and catalog, so repeating the
            // call replaces the curves instead of adding a second copy.
            GuidanceCleanup(field, adaptCatalog, adaptiveName);

            List<Teltano.FieldData.Point> ptDefaultList = new List<Teltano.FieldData.Point>();
            foreach (var line in lines)
            {
                ptDefaultList.AddRange(line.Points);
            }

            CreateMBR(ptDefaultList);

            var guidanceID = new UniqueId
            {
                Id = Guid.NewGuid().ToString(),
                IdType = IdTypeEnum.UUID
            };

            var guidanceGroup = new GuidanceGroup()
            {
                Description = adaptiveName
            };

            guidanceGroup.Id.UniqueIds.Add(guidanceID);

            foreach (var line in lines)
            {
                List<Teltano.FieldData.Point> filteredline = null;
                if (_ipts) filteredline = line.Points.Espacamento_Minimo();
                else filteredline = line.Points;

                var ptList = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();
                foreach (var pt in filteredline)
                {
                    ptList.Add(
                        new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                        {
                            X = pt.X,
                            Y = pt.Y,
                            Z = pt.Z
                        });
                }

                AbCurve abCurve = new AbCurve()
                {
                    Description = adaptiveName,
                    NumberOfSegments = line.Points.Count - 1,
                    GpsSource = new GpsSource { SourceType = GpsSourceEnum.Calculated },
                    GuidancePatternType = GuidancePatternTypeEnum.AbCurve,
                    EastShiftComponent = null,
                    NorthShiftComponent = null,
                    Extension = GuidanceExtensionEnum.RFU4,
                    Heading = null,
                    NumbersOfSwathsLeft = null,
                    NumbersOfSwathsRight = null,
                    PropagationDirection = PropagationDirectionEnum.NorthSouth,
                    SwathWidth = null,
                    Shape = new List<LineString>
                    {
                        new LineString
                        {
                            Id=0,
                            Points=ptList
                        }
                    }
                };

                abCurve.Id.UniqueIds.Add(guidanceID);

                adaptCatalog.GuidancePatterns.Add(abCurve);
                guidanceGroup.GuidancePatternIds.Add(abCurve.Id.ReferenceId);
            }

            adaptCatalog.GuidanceGroups.Add(guidanceGroup);
            field.GuidanceGroupIds.Add(guidanceGroup.Id.ReferenceId);
        }


        /// <summary>
        /// Adds one exterior boundary with its headlands and interior boundaries to fieldBoundary,
        /// appends one boundaryList pair per polygon added, and returns the area in totalArea. A
        /// stored Area of 0 means the area is computed from the points. For example an exterior of
        /// 50000 with an impassable interior of 2000 gives 48000; outside "/LP" mode a passable
        /// interior is not subtracted.
        /// </summary>
        private void CreateFieldBoundary(FieldBoundary fieldBoundary, Boundary extBnd, List<Headland> extHeads, List<Boundary> intBnds, List<Headland> intHeads, out double totalArea)
        {
            totalArea = 0;

            if (extBnd.Area == 0) { totalArea += extBnd.Points.Area(); } else { totalArea += extBnd.Area; }

            List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> ptExtList = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();

            foreach (var pt in extBnd.Points)
            {
                ptExtList.Add(
                    new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                    {
                        X = pt.X,
                        Y = pt.Y
                    });
            }
            Polygon poly = new Polygon()
            {
                ExteriorRing = new LinearRing()
                {
                    Points = ptExtList
                }
            };

            // poly is the group's exterior polygon; interior boundaries that become rings below
            // are attached to it, not to polygons from other groups.
            fieldBoundary.SpatialData.Polygons.Add(poly);

            // In "/LP" mode names get fixed prefixes: "1_" before the exterior name, and "10_"
            // plus the exterior name plus "_Ext_Head" or "_Obs_Head" for headlands, so every
            // headland of a group gets the same name.
            if (_product == "/LP") {
                boundaryList.Add(new List<string> { "EXT_BND", "1_" + extBnd.Name });
            }
            else
            {
                boundaryList.Add(new List<string> { "EXT_BND", extBnd.Name });
            }                

            // extHeads is null when the group had no exterior headland, and then this step is
            // skipped.
            if (extHeads != null)
            {
                foreach (var extHead in extHeads)
                {
                    ptExtList = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();
                    foreach (var pt in extHead.Points)
                    {
                        ptExtList.Add(
                            new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                            {
                                X = pt.X,
                                Y = pt.Y
                            });
                    }

                    Polygon headbnd = new Polygon()
                    {
                        ExteriorRing = new LinearRing()
                        {
                            Points = ptExtList
                        }
                    };

                    fieldBoundary.SpatialData.Polygons.Add(headbnd);
                    if (_product == "/LP")
                    {
                        boundaryList.Add(new List<string> { "EXT_HEAD", "10_" + extBnd.Name + "_Ext_Head" });
                    }
                    else
                    {
                        boundaryList.Add(new List<string> { "EXT_HEAD", extHead.Name });
                    }
                }
            }

            for (int i = 0; i < intBnds.Count; i++)
            {
                Boundary intBnd = intBnds[i];

                string boundaryName = intBnd.Name;
                if (String.IsNullOrEmpty(boundaryName))
                    boundaryName = "INT. BOUNDARY";

                ptExtList = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();
                foreach (var pt in intBnd.Points)
                {
                    ptExtList.Add(new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point
                    {
                        X = pt.X,
                        Y = pt.Y
                    });
                }

                // In "/LP" mode every interior boundary becomes a ring of the exterior polygon
                // with an attribute and is subtracted from the area, whatever its passability.
                if (_product == "/LP")
                {
                    if (intBnd.Area == 0) { totalArea -= intBnd.Points.Area(); } else { totalArea -= intBnd.Area; }

                    LinearRing ring = new LinearRing()
                    {
                        Points = ptExtList
                    };

                    poly.InteriorRings.Add(ring);

                    InteriorBoundaryAttribute intAttribute = new InteriorBoundaryAttribute()
                    {
                        Description = boundaryName,
                        IsPassable = intBnd.Passable,
                        Shape = ring
                    };

                    fieldBoundary.InteriorBoundaryAttributes.Add(intAttribute);
                }
                else
                {
                    // Outside "/LP" mode an impassable interior becomes a subtracted ring, while a
                    // passable one becomes a separate polygon tagged INT_BND_PASS and leaves the
                    // area unchanged.
                    if (intBnd.Passable == false) {
                        if (intBnd.Area == 0) { totalArea -= intBnd.Points.Area(); } else { totalArea -= intBnd.Area; }

                        LinearRing ring = new LinearRing()
                        {
                            Points = ptExtList
                        };

                        poly.InteriorRings.Add(ring);

                        InteriorBoundaryAttribute intAttribute = new InteriorBoundaryAttribute()
                        {
                            Description = boundaryName,
                            IsPassable = intBnd.Passable,
                            Shape = ring
                        };

                        fieldBoundary.InteriorBoundaryAttributes.Add(intAttribute);
                    }
                    else {
                        Polygon intbnd = new Polygon()
                        {
                            ExteriorRing = new LinearRing()
                            {
                                Points = ptExtList
                            }
                        };

                        fieldBoundary.SpatialData.Polygons.Add(intbnd);

                        boundaryList.Add(new List<string> { "INT_BND_PASS", boundaryName });
                    }
                }

                // intHeads must hold an entry, possibly null, at the same index as each interior
                // boundary; AddBoundary fills it that way, and a null entry means that interior
                // has no headland.
                Headland intHead = intHeads[i];
                if (intHead != null)
                {
                    ptExtList = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();
                    foreach (var pt in intHead.Points)
                    {
                        ptExtList.Add(
                            new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                            {
                                X = pt.X,
                                Y = pt.Y
                            });
                    }

                    Polygon headbnd = new Polygon()
                    {
                        ExteriorRing = new LinearRing()
                        {
                            Points = ptExtList
                        }
                    };

                    fieldBoundary.SpatialData.Polygons.Add(headbnd);

                    if (_product == "/LP")
                    {
                        boundaryList.Add(new List<string> { "INT_HEAD", "10_" + extBnd.Name + "_Obs_Head" });
                    }
                    else
                    {
                        boundaryList.Add(new List<string> { "INT_HEAD", intHead.Name });
                    }
                }
            }
        }

        /// <summary>
        /// Builds one FieldBoundary for the field from the groups returned by
        /// GroupExternalBoundariesWithInternalAndHeadlands, adds every group to it through
        /// CreateFieldBoundary, sets the summed area on the field, and makes it the active
        /// boundary. Any earlier boundary of this field in the catalog is removed first.
        /// </summary>
        private void AddBoundary(AgGateway.ADAPT.ApplicationDataModel.Logistics.Field @field, Catalog adaptCatalog, List<Boundary> LExtBnd, List<Boundary> LIntBnd, List<Headland> LExtHead, List<Headland> LIntHead)
        {
            (List<List<int?>> groups, List<int> groupsizes) = LExtBnd.GroupExternalBoundariesWithInternalAndHeadlands(LExtHead, LIntBnd, LIntHead);

            // With no groups the older layout in AddBoundary_old is used instead.
            if (groups.Count == 0)
            {
                AddBoundary_old(field, adaptCatalog, LExtBnd, LIntBnd, LExtHead, LIntHead);
                return;
            }

            string folderName = LExtBnd[0].Name;

            if (String.IsNullOrEmpty(folderName))
                folderName = "EXT. BOUNDARY";

            FieldBoundary fieldBoundary = new FieldBoundary();
            FieldBoundary prevbnd = adaptCatalog.FieldBoundaries.Find(x => x.FieldId == field.Id.ReferenceId);

            if (prevbnd != null)
            {
                adaptCatalog.FieldBoundaries.Remove(prevbnd);
            }

            fieldBoundary = new FieldBoundary()
            {
                FieldId = field.Id.ReferenceId,
                GpsSource = new GpsSource { SourceType = GpsSourceEnum.Calculated },
                OriginalEpsgCode = "WGS84",
                Description = folderName,
                TimeScopes = new List<TimeScope> {
                        new TimeScope
                        {
                            DateContext = DateContextEnum.Season,
                            TimeStamp1 = DateTime.Now,
                            TimeStamp2 = DateTime.Now
                        }
                    },
                SpatialData = new MultiPolygon()
            };


            double totalArea = 0;

            for (int i = 0; i < groups.Count; i++)
            {
                // A group lists indexes. Slot 0 is the exterior boundary, slots 1 to groupsizes[i]
                // are exterior headlands (slot 1 is null when there are none), and then come pairs
                // of interior boundary and interior headland, the headland null when absent.
                List<int?> group = groups[i];

                //Get 0
                Boundary extBnd = LExtBnd[group[0].Value];
                List<Headland> extHeads = null;
                List<Boundary> intBnds = new List<Boundary>();
                List<Headland> intHeads = new List<Headland>();

                //Get 1(+)
                if (group[1].HasValue)
                {
                    extHeads = new List<Headland>();
                    for (int a = 0; a < groupsizes[i]; a++)
                    {
                        extHeads.Add(LExtHead[group[1+a].Value]);
                    }
                }

                //Get 2+
                if(group.Count - 1 > 1+groupsizes[i])
                {
                    // Interior pairs start after the headland slots, or at slot 2 when slot 1 is
                    // an empty placeholder. With [0, 3, 5, null] and size 1 the exterior is 0, the
                    // headland 3, the interior 5 with no headland. With [0, null, 5, 7] and size 0
                    // there is no exterior headland and interior 5 has headland 7.
                    int counter = 0;
                    if(groupsizes[i] > 0)
                    {
                        counter = 1 +groupsizes[i];
                    }
                    else
                    {
                        counter = 2;
                    }
                    // The loop stops before the last slot, so the headland index of the final pair
                    // at b + 1 is still inside the list, and an entry is added to intHeads for
                    // every interior boundary.
                    for (int b = counter; b < group.Count-1; b+=2)
                    {
                        intBnds.Add(LIntBnd[group[b].Value]);
                        if(group.Count>=b)
                        {
                            if(group[b+1].HasValue)
                            {
                                intHeads.Add(LIntHead[group[b + 1].Value]);
                            }
                            else
                            {
                                intHeads.Add(null);
                            }
                        }

                    }
                }

                CreateFieldBoundary(fieldBoundary, extBnd, extHeads, intBnds, intHeads, out double groupArea);
                totalArea += groupArea;
            }

            // The summed area is divided by 10000 and tagged with the "ha" code, so 48000 is
            // stored as 4.8.
            UnitOfMeasure unit = new UnitOfMeasure()
            {
                Code = "ha",
                Dimension = UnitOfMeasureDimensionEnum.Area,
                IsReferenceForDimension = false,
                Offset = 0,
                Scale = 0
            };

            field.Area = new NumericRepresentationValue()
            {
                Representation = new NumericRepresentation { Code = "vrReportedFieldArea" },
                UserProvidedUnitOfMeasure = unit,
                Value = new NumericValue(unit, totalArea/10000)
            };

            // ReadExistingCard finds the boundary through ActiveBoundaryId, so this link is what
            // lets a later export read the boundary back.
            field.ActiveBoundaryId = fieldBoundary.Id.ReferenceId;

            adaptCatalog.FieldBoundaries.Add(fieldBoundary);
        }

        /// <summary>
        /// Fallback layout. With exterior boundaries, every exterior and exterior headland becomes
        /// a polygon, and every interior boundary becomes a ring of the first polygon and is
        /// subtracted from the area whatever its passability. Interior headlands are added only
        /// when interior boundaries exist. With interior boundaries only, each becomes a separate
        /// polygon tagged INT_BND_PASS and no area is set.
        /// </summary>
        private void AddBoundary_old(AgGateway.ADAPT.ApplicationDataModel.Logistics.Field field, Catalog adaptCatalog, List<Boundary> LExtBnd, List<Boundary> LIntBnd, List<Headland> LExtHead, List<Headland> LIntHead) //1 field can only have 1 boundary
        {
            string fdName = "EXT. BOUNDARY";
            if (LExtBnd?.Count > 0)
            {
                if (!String.IsNullOrEmpty(LExtBnd[0].Name))
                    fdName = LExtBnd[0].Name;
            }
            if (LExtBnd.Count > 0)
            {
                // Only one boundary per field is kept, so an earlier one for the same field is
                // removed before the new one is built.
                FieldBoundary prevbnd = adaptCatalog.FieldBoundaries.Find(x => x.FieldId == field.Id.ReferenceId);
                if (prevbnd != null)
                {
                    adaptCatalog.FieldBoundaries.Remove(prevbnd);
                }

                FieldBoundary fieldBoundary = new FieldBoundary();
                fieldBoundary = new FieldBoundary()
                {
                    FieldId = field.Id.ReferenceId,
                    GpsSource = new GpsSource { SourceType = GpsSourceEnum.Calculated },
                    OriginalEpsgCode = "WGS84",
                    Description = fdName,
                    TimeScopes = new List<TimeScope> {
                        new TimeScope
                        {
                            DateContext = DateContextEnum.Season,
                            TimeStamp1 = DateTime.Now,
                            TimeStamp2 = DateTime.Now
                        }
                    },
                    SpatialData = new MultiPolygon()
                };

                double totalArea = 0;
                foreach (var extBnd in LExtBnd)
                {
                    if (extBnd.Area == 0) { totalArea += extBnd.Points.Area(); } else { totalArea += extBnd.Area; }

                    List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> ptExtList = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();
                    foreach (var pt in extBnd.Points)
                    {
                        ptExtList.Add(
                            new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                            {
                                X = pt.X,
                                Y = pt.Y
                            });
                    }

                    Polygon poly = new Polygon()
                    {
                        ExteriorRing = new LinearRing()
                        {
                            Points = ptExtList
                        }
                    };

                    fieldBoundary.SpatialData.Polygons.Add(poly);

                    // In "/LP" mode every exterior polygon is named "1_" plus fdName, the first
                    // boundary's name, so several exteriors share one name.
                    if (_product == "/LP")
                    {
                        boundaryList.Add(new List<string> { "EXT_BND", "1_" + fdName });
                    }
                    else
                    {
                        boundaryList.Add(new List<string> { "EXT_BND", extBnd.Name });
                    }
                }

                foreach (var extHead in LExtHead)
                {
                    List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> ptExtList = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();
                    foreach (var pt in extHead.Points)
                    {
                        ptExtList.Add(
                            new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                            {
                                X = pt.X,
                                Y = pt.Y
                            });
                    }

                    Polygon poly = new Polygon()
                    {
                        ExteriorRing = new LinearRing()
                        {
                            Points = ptExtList
                        }
                    };

                    fieldBoundary.SpatialData.Polygons.Add(poly);

                    if (_product == "/LP")
                    {
                        boundaryList.Add(new List<string> { "EXT_HEAD", "10_" + fdName + "_Ext_Head" });
                    }
                    else
                    {
                        boundaryList.Add(new List<string> { "EXT_HEAD", extHead.Name });
                    }
                }

                if (LIntBnd.Count > 0)
                {
                    int count = 0;
                    foreach (var intBnd in LIntBnd)
                    {
                        if (intBnd.Area == 0) { totalArea -= intBnd.Points.Area(); } else { totalArea -= intBnd.Area; }

                        count++;
                        string boundaryName = intBnd.Name;
                        if (String.IsNullOrEmpty(boundaryName))
                            boundaryName = "INT. BOUNDARY";

                        List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> ptIntList = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();
                        foreach (var pt in intBnd.Points)
                        {
                            ptIntList.Add(new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point
                            {
                                X = pt.X,
                                Y = pt.Y
                            });
                        }

                        // Rings get a 1-based Id in the order of LIntBnd.
                        LinearRing ring = new LinearRing()
                        {
                            Id = count,
                            Points = ptIntList
                        };

                        // Polygons[0] is the first exterior polygon, added in the loop above, so
                        // every hole attaches to it even when there are several exteriors.
                        fieldBoundary.SpatialData.Polygons[0].InteriorRings.Add(ring);

                        InteriorBoundaryAttribute intAttribute = new InteriorBoundaryAttribute()
                        {
                            Description = boundaryName,
                            IsPassable = intBnd.Passable,
                            Shape = ring
                        };

                        fieldBoundary.InteriorBoundaryAttributes.Add(intAttribute);
                    }

                    foreach (var intHead in LIntHead)
                    {
                        List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> ptIntList = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();
                        foreach (var pt in intHead.Points)
                        {
                            ptIntList.Add(
                                new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                                {
                                    X = pt.X,
                                    Y = pt.Y
                                });
                        }

                        Polygon poly = new Polygon()
                        {
                            ExteriorRing = new LinearRing()
                            {
                                Points = ptIntList
                            }
                        };

                        fieldBoundary.SpatialData.Polygons.Add(poly);

                        if (_product == "/LP")
                        {
                            boundaryList.Add(new List<string> { "INT_HEAD", "10_" + fdName + "_Obs_Head" });
                        }
                        else
                        {
                            boundaryList.Add(new List<string> { "INT_HEAD", intHead.Name });
                        }
                    }
                }

                UnitOfMeasure unit = new UnitOfMeasure()
                {
                    Code = "ha",
                    Dimension = UnitOfMeasureDimensionEnum.Area,
                    IsReferenceForDimension = false,
                    Offset = 0,
                    Scale = 0
                };

                field.Area = new NumericRepresentationValue()
                {
                    Representation = new NumericRepresentation
                    {
                        Code = "vrReportedFieldArea"
                    },
                    UserProvidedUnitOfMeasure = unit,
                    Value = new NumericValue(unit, totalArea/10000)
                };

                field.ActiveBoundaryId = fieldBoundary.Id.ReferenceId;

                adaptCatalog.FieldBoundaries.Add(fieldBoundary);
            }
            else if (LIntBnd.Count > 0)
            {
                // No earlier boundary is removed in this branch, and the field area is left as it
                // was.
                FieldBoundary fieldBoundary = new FieldBoundary();
                fieldBoundary = new FieldBoundary()
                {
                    FieldId = field.Id.ReferenceId,
                    GpsSource = new GpsSource { SourceType = GpsSourceEnum.Calculated },
                    OriginalEpsgCode = "WGS84",
                    Description = fdName,
                    TimeScopes = new List<TimeScope> {
                        new TimeScope
                        {
                            DateContext = DateContextEnum.Season,
                            TimeStamp1 = DateTime.Now,
                            TimeStamp2 = DateTime.Now
                        }
                    },
                    SpatialData = new MultiPolygon()
                };

                if (LIntBnd.Count > 0)
                {
                    foreach (var intBnd in LIntBnd)
                    {
                        string boundaryName = intBnd.Name;
                        if (String.IsNullOrEmpty(boundaryName))
                            boundaryName = "INT. BOUNDARY";

                        List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> ptIntList = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();
                        foreach (var pt in intBnd.Points)
                        {
                            ptIntList.Add(
                                new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                                {
                                    X = pt.X,
                                    Y = pt.Y
                                });
                        }

                        Polygon poly = new Polygon()
                        {
                            ExteriorRing = new LinearRing()
                            {
                                Points = ptIntList
                            }
                        };

                        fieldBoundary.SpatialData.Polygons.Add(poly);

                        boundaryList.Add(new List<string> { "INT_BND_PASS", boundaryName });
                    }

                    foreach (var intHead in LIntHead)
                    {
                        List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> ptIntList = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();
                        foreach (var pt in intHead.Points)
                        {
                            ptIntList.Add(
                                new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                                {
                                    X = pt.X,
                                    Y = pt.Y
                                });
                        }

                        Polygon poly = new Polygon()
                        {
                            ExteriorRing = new LinearRing()
                            {
                                Points = ptIntList
                            }
                        };

                        fieldBoundary.SpatialData.Polygons.Add(poly);

                        if (_product == "/LP")
                        {
                            // Here the "/LP" name is built from the headland's own name, since
                            // there is no exterior boundary name to use.
                            boundaryList.Add(new List<string> { "INT_HEAD", "10_" + intHead.Name + "_Obs_Head" });
                        }
                        else
                        {
                            boundaryList.Add(new List<string> { "INT_HEAD", intHead.Name });
                        }
                    }
                }

                field.ActiveBoundaryId = fieldBoundary.Id.ReferenceId;

                adaptCatalog.FieldBoundaries.Add(fieldBoundary);
            }
        }

        /// <summary>
        /// Returns a MultiPolygon with one polygon whose ring is the GetEnvelope result of the
        /// given points, keeping Z.
        /// </summary>
        private static MultiPolygon CreateMBR(List<Teltano.FieldData.Point> LPoints)
        {
            List<Teltano.FieldData.Point> pts = LPoints.GetEnvelope();

            List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> ptExtList = new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>();
            foreach (var pt in pts)
            {
                ptExtList.Add(
                    new AgGateway.ADAPT.ApplicationDataModel.Shapes.Point()
                    {
                        X = pt.X,
                        Y = pt.Y,
                        Z = pt.Z
                    });
            }

            Polygon poly = new Polygon()
            {
                ExteriorRing = new LinearRing()
                {
                    Points = ptExtList
                }
            };

            return new MultiPolygon()
            {
                Polygons = new List<Polygon>
                {
                    poly
                }
            };
        }

        /// <summary>
        /// Removes from the field and the catalog every group linked to the field whose Description
        /// equals guidanceName, together with the patterns listed in it. It walks the id list
        /// backwards so a removal does not shift ids still to be visited; with an empty list the
        /// loop does not run.
        /// </summary>
        private static void GuidanceCleanup(AgGateway.ADAPT.ApplicationDataModel.Logistics.Field field, Catalog adaptCatalog, string guidanceName)
        {
            for (int i = field.GuidanceGroupIds?.Count - 1 ?? 0; i >= 0; i--)
            {
                var ggID = field.GuidanceGroupIds[i];
                var guidanceGroup = adaptCatalog.GuidanceGroups.Find(x => x.Description == guidanceName && x.Id.ReferenceId == ggID);
                if (guidanceGroup != null)
                {

                    foreach (var guidanceID in guidanceGroup.GuidancePatternIds)
                    {
                        adaptCatalog.GuidancePatterns.RemoveAll(x => x.Id.ReferenceId == guidanceID);
                    }

                    // The group is unlinked from the field before it is taken out of the catalog,
                    // so the field keeps no id pointing at a removed group.
                    field.GuidanceGroupIds.Remove(guidanceGroup.Id.ReferenceId);
                    adaptCatalog.GuidanceGroups.Remove(guidanceGroup);
                }
            }
        }
    }
}
