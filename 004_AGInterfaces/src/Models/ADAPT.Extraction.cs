/*
 * Pulls field-level drawing data out of an ADAPT application data model and repairs its client,
 * farm and field links. ExtraiDados is the entry point: it checks the license, stores the client,
 * farm and field names and the model from the chosen IDS entry, then routes the on-screen item
 * label to an extractor for operations, boundaries, guidance or flags. ExtraiBoundaries turns
 * boundary and headland rings into coded LINHAS and then into a polygon Featureset. The two
 * CreateMissing methods fill absent grower, farm and field references with shared "NoName" catalog
 * entries. FindSimilarFields looks for catalog fields matching an entry's client, farm and field
 * names.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Teltano.GeoAPI;
using Teltano;

using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using System.Timers;
using Teltano.JD;
using AGK_Translation_Loader;


namespace AGInterfaces.Models
{
    internal partial class ADAPT
    {
        /// <summary>
        /// Returns catalog fields whose description equals the entry's field name and whose farm
        /// description and grower name also match; an empty list means no match. It calls Value on
        /// FarmId and GrowerId, so each same-named field needs a FarmId and its farm a GrowerId,
        /// which CreateMissingCFInFieldsData assigns to fields that lack them.
        /// </summary>
        private List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Field> FindSimilarFields(IDS item)
        {
            string fieldName = item.TALHAO_NOME;
            List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Field> myFields = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Field>();
            string farmName = item.FAZENDA_NOME;
            string growerName = item.CLIENTE_NOME;

            // The name filter runs on _dataModel.Catalog, while the farm and grower lookups below
            // use _catalog; ExtraiDados sets both from the same model.
            foreach (AgGateway.ADAPT.ApplicationDataModel.Logistics.Field f in _dataModel.Catalog.Fields.Where(x => x.Description == fieldName)) //Compare whether there are fields with the same name
            {

                AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm fa = ADAPTExtension.GetFarm(f.FarmId.Value, _catalog);
                AgGateway.ADAPT.ApplicationDataModel.Logistics.Grower gr = ADAPTExtension.GetGrower(fa.GrowerId.Value, _catalog);
                if (fa.Description == farmName
                    && gr.Name == growerName)
                {
                    myFields.Add(f);
                }
            }

            return myFields;
        }

        /// <summary>
        /// For every logged data document, makes sure GrowerId, FarmId and FieldId point at catalog
        /// entries, creating at most one "NoName" grower per catalog, one "NoName" farm per grower
        /// and one "NoName" field per farm and grower pair. Grower is resolved first because the
        /// farm lookup is keyed on it, and the farm before the field for the same reason.
        /// </summary>
        private void CreateMissingCFFInLoggedData()
        {
            List<AgGateway.ADAPT.ApplicationDataModel.LoggedData.LoggedData> loggedData = new List<AgGateway.ADAPT.ApplicationDataModel.LoggedData.LoggedData>();

            foreach (AgGateway.ADAPT.ApplicationDataModel.LoggedData.LoggedData log in _dataModel.Documents.LoggedData)
            {
                AgGateway.ADAPT.ApplicationDataModel.Logistics.Grower grower = null;
                if (!log.GrowerId.HasValue)
                {
                    // Reuses an existing "NoName" grower so that repeated runs or several logs
                    // without a grower share one placeholder instead of piling up duplicates.
                    grower = _catalog.Growers.Find(x => x.Name == "NoName");
                    if (grower == null)
                    {
                        grower = new AgGateway.ADAPT.ApplicationDataModel.Logistics.Grower();
                        grower.Name = "NoName";
                        UniqueId id = new UniqueId();
                        id.Id = Guid.NewGuid().ToString();
                        id.IdType = IdTypeEnum.UUID;
                        grower.Id.UniqueIds.Add(id);
                        _catalog.Growers.Add(grower);
                    }
                    // The log now points at the placeholder's ReferenceId, the same key the farm
                    // and field lookups below compare against.
                    log.GrowerId = grower.Id.ReferenceId;
                }
                else
                {
                    grower = _catalog.Growers.Find(x => x.Id.ReferenceId == log.GrowerId);
                }

                AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm farm = null;
                // Unlike the grower and field steps, a FarmId that does not resolve in the catalog
                // is also replaced by the placeholder farm.
                if (!log.FarmId.HasValue || !_catalog.Farms.Exists(x => x.Id.ReferenceId == log.FarmId))
                {
                    // Example: a log with GrowerId 7 and no FarmId reuses the "NoName" farm whose
                    // GrowerId is 7, or creates it if no such farm exists.
                    farm = _catalog.Farms.Find(x => x.Description == "NoName" && x.GrowerId == grower.Id.ReferenceId);
                    if (farm == null)
                    {
                        farm = new AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm();
                        farm.Description = "NoName";
                        farm.GrowerId = grower.Id.ReferenceId;
                        UniqueId id = new UniqueId();
                        id.Id = Guid.NewGuid().ToString();
                        id.IdType = IdTypeEnum.UUID;
                        farm.Id.UniqueIds.Add(id);
                        _catalog.Farms.Add(farm);
                    }
                    // Re-binds the farm to the resolved grower even when an existing placeholder
                    // farm was found.
                    farm.GrowerId = grower.Id.ReferenceId;
                    log.FarmId = farm.Id.ReferenceId;
                }
                else
                {
                    farm = _catalog.Farms.Find(x => x.Id.ReferenceId == log.FarmId);
                    // An existing farm keeps its own grower; only a missing GrowerId is filled
                    // from the log's grower.
                    if (!farm.GrowerId.HasValue)
                    {
                        farm.GrowerId = grower.Id.ReferenceId;
                    }

                }

                AgGateway.ADAPT.ApplicationDataModel.Logistics.Field field = null;
                if (!log.FieldId.HasValue)
                {
                    field = _catalog.Fields.Find(x => x.Description == "NoName" && x.FarmId == farm.Id.ReferenceId && x.GrowerId == grower.Id.ReferenceId);
                    if (field == null)
                    {
                        field = new AgGateway.ADAPT.ApplicationDataModel.Logistics.Field();
                        field.Description = "NoName";
                        // These first values come from the log and are overwritten just below with
                        // the resolved grower and farm keys.
                        field.FarmId = log.FarmId;
                        field.GrowerId = log.GrowerId;
                        UniqueId id = new UniqueId();
                        id.Id = Guid.NewGuid().ToString();
                        id.IdType = IdTypeEnum.UUID;
                        field.Id.UniqueIds.Add(id);
                        _catalog.Fields.Add(field);
                    }
                    field.GrowerId = grower.Id.ReferenceId;
                    field.FarmId = farm.Id.ReferenceId;
                    log.FieldId = field.Id.ReferenceId;
                }
                else
                {
                    // For an existing field, only empty grower or farm links are filled; links
                    // already set are left as they are.
                    field = _catalog.Fields.Find(x => x.Id.ReferenceId == log.FieldId);
                    if (!field.GrowerId.HasValue)
                    {
                        field.GrowerId = grower.Id.ReferenceId;
                    }
                    if (!field.FarmId.HasValue)
                    {
                        field.FarmId = farm.Id.ReferenceId;
                    }
                }
                loggedData.Add(log);
            }
            // The same log objects, changed in place, are stored back as the document's LoggedData
            // sequence.
            _dataModel.Documents.LoggedData = loggedData.AsEnumerable();

        }//fim do metodoCreateMissingCFFInLoggedData

        /// <summary>
        /// Gives every catalog field that lacks a FarmId or GrowerId a resolvable grower and farm,
        /// using the same "NoName" placeholders as the logged-data repair. Only fields and farms
        /// are modified; the Growers and Farms lists grow when placeholders are created.
        /// </summary>
        private void CreateMissingCFInFieldsData()
        {
            foreach (AgGateway.ADAPT.ApplicationDataModel.Logistics.Field field in _dataModel?.Catalog?.Fields?.Where(x => (!x.FarmId.HasValue || !x.GrowerId.HasValue)))
            {
                bool growerCreated = false;
                AgGateway.ADAPT.ApplicationDataModel.Logistics.Grower grower = null;
                // growerCreated becomes true only when the field's existing GrowerId resolves to a
                // catalog grower; otherwise the field is re-pointed to the placeholder grower.
                if (field.GrowerId.HasValue)
                {
                    grower = _catalog?.Growers?.Find(x => (x.Id.ReferenceId == field.GrowerId));
                    if (grower != null)
                        growerCreated = true;
                    else
                        growerCreated = false;
                }
                if (!growerCreated)
                {
                    grower = _catalog?.Growers?.Find(x => x.Name == "NoName");
                    if (grower == null)
                    {
                        grower = new AgGateway.ADAPT.ApplicationDataModel.Logistics.Grower();
                        grower.Name = "NoName";
                        UniqueId id = new UniqueId();
                        id.Id = Guid.NewGuid().ToString();
                        id.IdType = IdTypeEnum.UUID;
                        grower.Id.UniqueIds.Add(id);
                        _catalog?.Growers?.Add(grower);
                    }
                    field.GrowerId = grower?.Id?.ReferenceId;
                }

                bool farmCreated = false;
                AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm farm = null;
                // A FarmId is kept only if it resolves; a resolved farm with no grower inherits
                // the grower found above.
                if (field.FarmId.HasValue)
                {
                    farm = _catalog?.Farms?.Find(x => x.Id.ReferenceId == field?.FarmId);
                    if (farm != null)
                    {
                        farmCreated = true;
                        if (!farm.GrowerId.HasValue)
                        {
                            farm.GrowerId = grower?.Id?.ReferenceId;
                        }
                    }
                    else
                        farmCreated = false;
                }
                // The placeholder farm is looked up per grower, so fields of different growers
                // never share one "NoName" farm.
                if (!farmCreated)
                {
                    farm = _catalog?.Farms?.Find(x => x.Description == "NoName" && x.GrowerId == grower?.Id?.ReferenceId);
                    if (farm == null)
                    {
                        farm = new AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm();
                        farm.Description = "NoName";
                        farm.GrowerId = grower?.Id?.ReferenceId;
                        UniqueId id = new UniqueId();
                        id.Id = Guid.NewGuid().ToString();
                        id.IdType = IdTypeEnum.UUID;
                        farm?.Id?.UniqueIds?.Add(id);
                        _catalog?.Farms?.Add(farm);
                    }
                    farm.GrowerId = grower?.Id?.ReferenceId;
                    field.FarmId = farm?.Id?.ReferenceId;
                }
            }
        }

        /// <summary>
        /// Returns a success flag and the extracted features for one on-screen item label, or false
        /// with an empty line set when content is null or no branch matches the label. The checks
        /// run in order: operation name, boundary label, guidance labels, then flags.
        /// </summary>
        internal (bool, Featureset) ExtraiDados(Models.ADAPT.IDS fieldContent, string item)
        {
            // Extraction is refused with the license provider's exception before any state is
            // touched.
            if (!Licensing.authorized)
                throw Teltano.Licensing.LicenseProvider.exception;
            Featureset result = new Featureset(GeometryType.Linestring);
            bool b = false;
            if (fieldContent == null)
            {
                return (b, result);
            }
            // These names are stored on the instance and later passed by ExtraiBoundaries into
            // ToFeatureset.
            CLIENTE = fieldContent.CLIENTE_NOME;
            FAZENDA = fieldContent.FAZENDA_NOME;
            TALHAO = fieldContent.TALHAO_NOME;
            // Switches the working model and catalog to this entry's own model when it has one;
            // otherwise the previously loaded model stays in use.
            if (fieldContent.dataModel != null)
            {
                _dataModel = fieldContent.dataModel;
                _catalog = fieldContent.dataModel.Catalog;
            }
            string itemWithoutPoints = item;
            // Strips a point-count suffix before matching operation names. Example: "Op - (5 pts)"
            // has "(" at index 5, so Substring(0, 2) gives "Op", dropping the three characters
            // before the parenthesis as well.
            if (item.Contains("pts)"))
            {
                int idtmp = item.LastIndexOf("(");
                itemWithoutPoints = item.Substring(0, idtmp - 3);
            }
            var op = fieldContent.OPERACOES.Find(x => x.NOME_TELA == itemWithoutPoints);
            if (op != null)
            {
                // An unset plugin format is handled as ISOXML; every other format goes to the JD
                // extractor.
                if (_tipoGS == PluginFormat.ISOXML || _tipoGS == default(PluginFormat))
                {
                    (b, result) = ExtraiDadosOperacaoISOXML(op);
                }
                else
                    (b, result) = ExtraiDadosOperacaoJD(op);

                // Forces a full garbage collection after each extraction, before the result is
                // returned.
                GC.Collect();
                return (b, result);
            }

            if (item == I18n.TXT("@Adapt_obj_Boundary"))
            {
                (b, result) = ExtraiBoundaries(fieldContent);

                GC.Collect();
                return (b, result);
            }
            // The non-short-circuit | evaluates all four translated texts, but the outcome equals
            // that of ||; the guidance is matched on the full label, not on the stripped one.
            if (item.Contains(I18n.TXT("@Adapt_obj_AdaptiveCurve")) | item.Contains(I18n.TXT("@Adapt_obj_AbCurve")) | item.Contains(I18n.TXT("@Adapt_obj_AbLine")) | item.Contains(I18n.TXT("@Adapt_obj_Pivot")))
            {
                var gui = fieldContent.GUIDANCES.Find(x => x.NOME_TELA == item);
                if (gui != null)
                {
                    (b, result) = ExtraiGuidances(gui);
                    GC.Collect();
                    return (b, result);
                }
            }
            // Flag labels start with the translated flag text in parentheses; when no flag
            // matches, the same label is looked up among the guidances and passed to ExtraiFlags
            // instead.
            if (item.StartsWith("(" + I18n.TXT("@Adapt_obj_Flags") + ")"))
            {
                var fl = fieldContent.FLAGS?.Find(x => x.NOME_TELA == item);
                if (fl != null)
                {
                    (b, result) = ExtraiFlags(fl);
                    GC.Collect();
                    return (b, result);

                } else
                {
                    // This path does not return here; its result is returned by the final
                    // statement below.
                    var gui = fieldContent.GUIDANCES.Find(x => x.NOME_TELA == item);
                    (b, result) = ExtraiFlags(gui);
                }
                    
            }

            return (b, result);
        }

        /// <summary>
        /// Collects exterior, interior and headland rings into LINHAS tagged with a type code and a
        /// label, checks the coordinate system on the first point, and converts them into a polygon
        /// Featureset. Returns false when nothing was collected or the coordinate check fails.
        /// </summary>
        private (bool, Featureset) ExtraiBoundaries(IDS fieldContent)
        {
            Featureset result = new Featureset(GeometryType.Polygon);
            bool b = false;
            List<LINHAS> tuple = new List<LINHAS>();
            FieldBoundary commandContext = fieldContent.LIMITES;
            foreach (AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon item in
                commandContext.SpatialData.Polygons)
            {
                // Label precedence: a non-empty first context item value, otherwise the boundary
                // description. If context items exist but the first value is empty, the default
                // translated label stays and the description is not used.
                string item2 = I18n.TXT("@Adapt_obj_BoundaryExt");
                if (item.ContextItems?.Count > 0)
                {
                    if (!string.IsNullOrEmpty(item.ContextItems[0].Value))
                        item2 = item.ContextItems[0].Value;

                }
                else if (!string.IsNullOrEmpty(commandContext.Description))
                    item2 = commandContext.Description;
                // A zero X or Y on the first exterior point ends the polygon loop, so later
                // polygons are not read either.
                if (item.ExteriorRing?.Points?[0].X == 0 || item.ExteriorRing?.Points?[0].Y == 0)
                    break;
                if (item.ExteriorRing != null)
                {
                    string item3 = "BEX";
                    // Codes come from the upper-cased label. Example: "HEADLAND INT" contains HEAD
                    // and INT and becomes HBI; "INTERNAL" has INT only and becomes BIN-P; any
                    // label without these parts stays BEX.
                    if (item2.ToUpper().Contains("CABE") || item2.ToUpper().Contains("HEAD"))
                    {
                        if (item2.ToUpper().Contains("INT"))
                            item3 = "HBI";
                        else item3 = "HBE";
                    }
                    else if (item2.ToUpper().Contains("INT"))
                        item3 = "BIN-P";
                    else item3 = "BEX";

                    tuple.Add(new LINHAS(item.ExteriorRing.Points, item3, item2));
                }
                    
                if (item.InteriorRings != null && item.InteriorRings.Count > 0)
                {
                    for (int j = 0; j < item.InteriorRings.Count; j++)
                    {
                        string c = "NP";
                        LinearRing arg = item.InteriorRings[j];
                        item2 = I18n.TXT("@Adapt_obj_BoundaryInt");
                        // Interior ring j takes the description and passability of
                        // InteriorBoundaryAttributes[j] when that index exists, giving "BIN-P" for
                        // passable and "BIN-NP" otherwise.
                        if (commandContext.InteriorBoundaryAttributes.Count >= j + 1)
                        {
                            if (!string.IsNullOrEmpty(commandContext.InteriorBoundaryAttributes[j].Description))
                                item2 = commandContext.InteriorBoundaryAttributes[j].Description;
                            if (commandContext.InteriorBoundaryAttributes[j].IsPassable)
                                c = "P";
                        }
                        // Unlike the exterior check, a zero first point here skips just this ring.
                        if (arg.Points?[0].X != 0 && arg.Points?[0].Y != 0)
                            tuple.Add(new LINHAS(arg.Points, "BIN-" + c, item2));
                    }
                }
            }
            // Only DrivenHeadland spatial data adds rings. ConstantOffsetHeadland is cast but adds
            // nothing, and any other headland type is skipped.
            if (commandContext.Headlands != null)
            {
                foreach (Headland item4 in commandContext.Headlands)
                {
                    string a;
                    if ((a = item4.GetType().Name) != null)
                    {
                        if (!(a == "DrivenHeadland"))
                        {
                            if (a != "ConstantOffsetHeadland")
                                continue;
                        }
                        else
                        {
                            DrivenHeadland drivenHeadland = (DrivenHeadland)item4;
                            if (drivenHeadland.SpatialData == null)
                                continue;
                            foreach (AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon item5 in drivenHeadland.SpatialData.Polygons)
                            {
                                // The label falls back from context item to headland description
                                // to boundary description; exteriors are coded HBE and interiors
                                // HBI.
                                string item2 = I18n.TXT("@Adapt_obj_HeadlandExt");
                                if (item5.ContextItems?.Count > 0)
                                {
                                    if (!string.IsNullOrEmpty(item5.ContextItems[0].Value))
                                        item2 = item5.ContextItems[0].Value;
                                }
                                else if (!string.IsNullOrEmpty(drivenHeadland.Description))
                                    item2 = drivenHeadland.Description;
                                else if (!string.IsNullOrEmpty(commandContext.Description))
                                    item2 = commandContext.Description;
                                tuple.Add(new LINHAS(item5.ExteriorRing.Points, "HBE", item2));
                                if (item5.InteriorRings != null && item5.InteriorRings.Count > 0)
                                {
                                    for (int j = 0; j < item5.InteriorRings.Count; j++)
                                    {
                                        LinearRing arg2 = item5.InteriorRings[j];
                                        item2 = I18n.TXT("@Adapt_obj_HeadlandInt");
                                        if (commandContext.InteriorBoundaryAttributes.Count >= j + 1
                                            && !string.IsNullOrEmpty(commandContext.InteriorBoundaryAttributes[j].Description))
                                        {
                                            item2 = commandContext.InteriorBoundaryAttributes[j].Description;                                            
                                        }
                                        tuple.Add(new LINHAS(arg2.Points, "HBI", item2));
                                    }
                                }
                            }
                            continue;
                        }
                    }
                    ConstantOffsetHeadland constantOffsetHeadland = (ConstantOffsetHeadland)item4;
                }
            }
            if (tuple.Count > 0)
            {
                // The first point of the first ring is passed as Y then X, together with the
                // current output EPSG, and the EPSG code returned replaces EPSG_OUT.
                var (isProjected, epsg) = IMPORT.CS_CHECK(tuple[0].PONTOS[0].Y, tuple[0].PONTOS[0].X, EPSG_OUT);
                EPSG_OUT = epsg;
                // When the check's first value is false, the empty polygon set is returned with
                // false.
                if (!isProjected) return (false, result);
                result.EPSG = EPSG_OUT;
                // Builds the final features from all collected rings, using the stored client,
                // farm and field names and the resolved EPSG.
                result = ToFeatureset(tuple, CLIENTE, FAZENDA, TALHAO, null, result.GeometryType, null, EPSG_OUT);
                b = true;
            }            

            return (b, result);
        }//fim do medoto ExtraiBoundaries
    }
}
