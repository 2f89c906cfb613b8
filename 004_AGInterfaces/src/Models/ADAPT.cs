/*
 * Builds, for one field item, the boundary, guidance lines, reference-layer flags and field
 * operations to show, by reading an ADAPT application data model. ListFieldContents takes the
 * model from the item when it has one and keeps it, with its catalog, in the class fields
 * _dataModel and _catalog. It then walks each field returned by FindSimilarFields and merges that
 * field's data into the item's lists, which are created on the first field and appended to on
 * later ones. Empty boundaries are removed from the catalog, guidance patterns are grouped by type
 * and name, and reference layers are grouped by a context value. Logged data becomes operation
 * entries, and the format in _tipoGS decides how those entries are timed, named and merged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using Teltano.Utils;

namespace AGInterfaces.Models
{
    internal partial class ADAPT
    {

        /// <summary>
        /// Merges into item the data of every non-null field from FindSimilarFields. The item's
        /// lists act as accumulators: GUIDANCES and OPERACOES are appended to when already set, so
        /// a second call on the same item adds a second copy of them.
        /// </summary>
        internal void ListFieldContents(IDS item)
        {
            if (item is null) return;
            // A null item is ignored. When the item carries its own data model, it replaces the
            // shared _dataModel and _catalog for this call and later calls. Otherwise the model
            // left by an earlier call is used.
            if (!(item.dataModel is null)) { _dataModel = item.dataModel; _catalog = item.dataModel.Catalog; }
            foreach (var tal in FindSimilarFields(item))
            {
                if (tal is null)
                    continue;
                if (tal.ActiveBoundaryId != null)
                {
                    // The boundary is looked up only while LIMITES is empty, so later fields in
                    // the loop reuse and re-check the boundary the item already holds.
                    if (item.LIMITES == null)
                        item.LIMITES = _catalog.FieldBoundaries.Find(x => x.Id.ReferenceId == tal.ActiveBoundaryId);

                    // A boundary counts as empty when it has no polygon list, or when it has
                    // neither polygons nor headlands. Because & does not short-circuit,
                    // Headlands.Count is read whenever Polygons is non-null, so Headlands must
                    // then be non-null.
                    if (item.LIMITES.SpatialData.Polygons == null || (item.LIMITES.SpatialData.Polygons.Count == 0 & item.LIMITES.Headlands.Count == 0))
                    {
                        // The empty boundary is dropped from the catalog itself, and the field's
                        // active boundary id is cleared so that nothing still points at the
                        // removed entry.
                        _catalog.FieldBoundaries.Remove(item.LIMITES);
                        item.LIMITES = null;
                        tal.ActiveBoundaryId = null;
                    }
                }

                if (tal.GuidanceGroupIds != null)
                {
                    // Collected per field and then merged into item.GUIDANCES. Entries are unique
                    // by type label and display name within this field only.
                    List<Trajetorias> GUIAS = new List<Trajetorias>();
                    foreach (var ggId in tal.GuidanceGroupIds)
                    {
                        // Group ids that have no catalog entry are skipped without notice.
                        GuidanceGroup gg = _dataModel.Catalog.GuidanceGroups.Find(x => x.Id.ReferenceId == ggId);
                        if (gg != null)
                        {
                            for (int pos = 0; pos < gg.GuidancePatternIds.Count; pos++)
                            {
                                GuidancePattern gp = _dataModel.Catalog.GuidancePatterns.Find(x => x.Id.ReferenceId == gg.GuidancePatternIds[pos]);
                                // The enum name is the starting type label. Types other than
                                // AbCurve, AbLine and CenterPivot keep this raw name, unless the
                                // group is a flag group.
                                var tipo = gp.GuidancePatternType.ToString();

                                // Nome Amigável das Guias
                                if (gg != null && gg.Description != null && gg.Description.StartsWith("FLAG"))
                                {
                                    // Every pattern of a group whose description begins with FLAG
                                    // is labelled as a flag, whatever its pattern type.
                                    tipo = NomeAmigavel("Flags");
                                }
                                else
                                {
                                    if ((tipo == "AbCurve"))
                                    {
                                        // Curves whose first shape has fewer than two points are
                                        // not listed, and continue moves on to the group's next
                                        // pattern. The curve must have at least one shape for
                                        // Shape[0] to be read.
                                        if (((AbCurve)gp).Shape[0].Points.Count < 2) continue;
                                        // An AbCurve without a left swath count is shown as an
                                        // adaptive curve. With a count, it keeps its AbCurve
                                        // label.
                                        if (gp.NumbersOfSwathsLeft == null)
                                            tipo = NomeAmigavel("AdaptiveCurve");
                                        else
                                            tipo = NomeAmigavel(tipo);
                                    }
                                    else if ((tipo == "AbLine"))
                                        tipo = NomeAmigavel(tipo);
                                    else if ((tipo == "CenterPivot"))
                                        tipo = NomeAmigavel(tipo);
                                }

                                Trajetorias GUIA = null;
                                Trajetorias GUIA_existente = null;
                                // Non-flag entries are named and matched by the pattern's
                                // description. Flag entries use the group's description, so all
                                // patterns of one flag group, and groups that share that
                                // description, collapse into one entry.
                                if (tipo != NomeAmigavel("Flags"))
                                {
                                    // The candidate entry is built before the duplicate check and
                                    // is simply dropped when a match already exists.
                                    GUIA = new Trajetorias(tipo, gp.Description, gp.Id.ReferenceId, gg);
                                    GUIA_existente = GUIAS.Find(x => x.NOME == gp.Description & x.TIPO == tipo);
                                }
                                else
                                {
                                    GUIA = new Trajetorias(tipo, gg.Description, gp.Id.ReferenceId, gg);
                                    GUIA_existente = GUIAS.Find(x => x.NOME == gg.Description & x.TIPO == tipo);
                                }

                                // Example: two AbLine patterns both described as Row 1 give a
                                // single entry. The second pattern's id is appended to that
                                // entry's GuidancePatternIds instead of making a new entry.
                                if (GUIA_existente == null)
                                {
                                    GUIAS.Add(GUIA);
                                }
                                else
                                {
                                    GUIA_existente.GuidancePatternIds.Add(gp.Id.ReferenceId);
                                    continue;
                                }
                            }
                        }
                    }

                    // Sorted by type and then name for each field. When several fields contribute,
                    // each field's block is sorted, but the combined list is not sorted again.
                    if (item.GUIDANCES == null)
                    {
                        item.GUIDANCES = GUIAS.OrderBy(x => x.TIPO).ThenBy(x => x.NOME).ToList();
                    }
                    else
                    {
                        item.GUIDANCES.AddRange(GUIAS.OrderBy(x => x.TIPO).ThenBy(x => x.NOME).ToList());
                    }
                }

                List<Flags> FLAGS = new List<Flags>();
                if (_dataModel.ReferenceLayers != null)
                {
                    // Flags are gathered only while item.FLAGS is still null. Once the first field
                    // with reference layers sets it, later fields append an empty list.
                    if (item.FLAGS == null)
                    {
                        // Reference layers are grouped by the value of their third context item
                        // (index 2). The filter keeps only layers with at least three context
                        // items.
                        var flags = _dataModel.ReferenceLayers?.Where(x => x.FieldIds != null && x.FieldIds.Contains(item.TALHAO_ID) && x.ContextItems?.Count >= 3)?.GroupBy(x => x.ContextItems[2].Value).ToList();
                        // Layers are selected by the item's TALHAO_ID, not by the current field's
                        // id. Each group key, the third context item's value, is passed to Flags
                        // together with all layers that share it.
                        foreach (var flag in flags)
                        {
                            List<ShapeReferenceLayer> RefLayers = new List<ShapeReferenceLayer>();
                            // The foreach casts each layer to ShapeReferenceLayer, so every
                            // matching layer must be of that class, or InvalidCastException is
                            // thrown.
                            foreach (ShapeReferenceLayer refLayer in flag)
                            {
                                RefLayers.Add(refLayer);
                            }
                            FLAGS.Add(new Flags(flag.Key, RefLayers));
                        }
                    }

                    if (item.FLAGS == null)
                    {
                        item.FLAGS = FLAGS.OrderBy(x => x.NOME).ToList();
                    }
                    else
                    {
                        item.FLAGS.AddRange(FLAGS.OrderBy(x => x.NOME).ToList());
                    }
                }

                List<OperacaoCampo> OPERAS = new List<OperacaoCampo>();

                // The GS display formats listed here take times from the logged data's second time
                // scope and names from work orders. All other formats use summaries and per-format
                // names in the else branch.
                if (_tipoGS == PluginFormat.GS4_4600 || _tipoGS == PluginFormat.GS3_2630 || _tipoGS == PluginFormat.GS2_1800 || _tipoGS == PluginFormat.GS2_2600 || _tipoGS == PluginFormat.GS2_CommandCenter)
                {
                    var LoggedData = _dataModel.Documents.LoggedData.Where(x => x.FieldId == tal.Id.ReferenceId);
                    // These values live outside the per-log loop. OP_NOME is set again for each
                    // logged data, while OP_TIPO and OP_PRODUTO are reset for each operation.
                    var OP_NOME = "";
                    var OP_TIPO = "";
                    var OP_PRODUTO = "";

                    foreach (LoggedData loggedData in LoggedData)
                    {
                        TimeScope timedata = new TimeScope();
                        // Index 1 requires at least two time scopes. A missing TimeStamp1 leaves
                        // time at default(DateTime), which then goes through ToLocalTime like a
                        // real stamp.
                        timedata = timedata = loggedData.TimeScopes[1];
                        var time = new DateTime();
                        if (timedata.TimeStamp1 != null)
                        {
                            time = (DateTime)timedata.TimeStamp1;
                        }
                        time = time.ToLocalTime();
                        // Only the first work item and its first work order are used. First throws
                        // when either is absent, and because this runs outside the try block
                        // below, the exception leaves the method.
                        var wiID = loggedData.WorkItemIds[0]; WorkItem wi = _dataModel.Documents.WorkItems.First(x => x.Id.ReferenceId == wiID);
                        var woID = wi.WorkOrderIds[0]; WorkOrder wo = _dataModel.Documents.WorkOrders.First(x => x.Id.ReferenceId == woID);
                        // For a catalog described as Gen4 the name is blank. Matching then takes
                        // the branch that keys on the friendly type name.
                        if (_dataModel.Catalog.Description != "Gen4")
                            OP_NOME = wo.Description;
                        else
                            OP_NOME = "";
                        // Any exception while reading this logged data's operations abandons its
                        // remaining operations. Entries already added are kept, and the loop moves
                        // on to the next logged data.
                        try
                        {
                            foreach (var op in loggedData.OperationData)
                            {
                                OP_PRODUTO = "";
                                OP_TIPO = op.OperationType.ToString();

                                if (op is object)
                                {
                                    if (OP_TIPO == "Unknown")
                                    {
                                        // Filtros de operação que podem utilizar a operação LoggerData.OperationData separadamente
                                        try
                                        {
                                            // An Unknown operation is kept only when no sibling in
                                            // the same logged data has a type other than the
                                            // enum's zero value, Configuration or SiloUnload.
                                            // Otherwise it is skipped, and it is also skipped on
                                            // any error during this check.
                                            if (loggedData.OperationData.Where(x => x.OperationType != 0 && x.OperationType != OperationTypeEnum.Configuration && x.OperationType != OperationTypeEnum.SiloUnload)?.Count() > 0)
                                            {
                                                continue;
                                            }
                                        }
                                        catch
                                        {
                                            continue;
                                        }
                                    }
                                    Product prod = null;
                                    if (op.ProductIds != null && op.ProductIds.Count > 0)
                                    {
                                        // Only the first product id is resolved. First throws if
                                        // that id is not in the catalog, and the surrounding try
                                        // turns this into skipping the rest of this log.
                                        prod = _dataModel.Catalog.Products.Where(x => x.Id.ReferenceId == op.ProductIds[0]).First();
                                        // Example: a mix whose components are described Seed and
                                        // Fertilizer builds "Seed + Fertilizer + ", and removing
                                        // the trailing separator gives "Seed + Fertilizer".
                                        // Components with empty descriptions are left out.
                                        if (prod.ProductType == ProductTypeEnum.Mix)
                                        {
                                            var nomeProd = string.Empty;
                                            foreach (var prodComponent in ((MixProduct)prod).ProductComponents)
                                            {
                                                var produto = _catalog.Products.FirstOrDefault(x => x.Id.ReferenceId == prodComponent.IngredientId);
                                                if (!string.IsNullOrEmpty(produto.Description))
                                                {
                                                    nomeProd = nomeProd + produto.Description + " + ";
                                                }
                                            }
                                            if (nomeProd.EndsWith(" + "))
                                            {
                                                nomeProd = nomeProd.Substring(0, nomeProd.Length - 3);
                                            }
                                            OP_PRODUTO = nomeProd;
                                        }
                                        else if (prod.ProductType != ProductTypeEnum.Crop)
                                        {
                                            // A non-crop product shows its own description. Crop
                                            // products show their crop's name below, and a crop
                                            // product of any other class leaves the label empty.
                                            OP_PRODUTO = prod.Description;
                                        }
                                        else if (prod is CropVarietyProduct)
                                        {
                                            CropVarietyProduct variedade = (CropVarietyProduct)prod;
                                            Crop cultura = _dataModel.Catalog.Crops.Where(x => x.Id.ReferenceId == variedade.CropId).FirstOrDefault();
                                            // A crop id with no catalog match yields a null
                                            // product label.
                                            OP_PRODUTO = cultura?.Name;
                                        }
                                        else if (prod is HarvestedCommodityProduct)
                                        {
                                            HarvestedCommodityProduct comodity = (HarvestedCommodityProduct)prod;
                                            Crop cultura = _dataModel.Catalog.Crops.Where(x => x.Id.ReferenceId == comodity.CropId).FirstOrDefault();
                                            OP_PRODUTO = cultura?.Name;
                                        }
                                    }
                                    OperacaoCampo oPERA = null;

                                    {
                                        // Without a usable work order name, entries are matched on
                                        // NOME_OPERACAO equal to the friendly type name; otherwise
                                        // they are matched on the work order name. Both branches
                                        // compare only the calendar day through ToShortDateString,
                                        // so logs from one day merge. The product label is also
                                        // compared when a product exists.
                                        if ((OP_NOME == "TaskName" || OP_NOME == ""))
                                        {
                                            if (prod != null)
                                            {
                                                oPERA = OPERAS.Find((x) => x.OPERACAO == NomeAmigavel(OP_TIPO) &&  x.NOME_OPERACAO == NomeAmigavel(OP_TIPO)  && x.DATA.ToShortDateString() == time.ToShortDateString() && x.PRODUTO == OP_PRODUTO);
                                            }
                                            else
                                            {
                                                oPERA = OPERAS.Find((x) => x.OPERACAO == NomeAmigavel(OP_TIPO) &&  x.NOME_OPERACAO == NomeAmigavel(OP_TIPO) && x.DATA.ToShortDateString() == time.ToShortDateString());
                                            }
                                        }
                                        else
                                        {
                                            if (prod != null)
                                            {
                                                oPERA = OPERAS.Find((x) => x.OPERACAO == NomeAmigavel(OP_TIPO) &&  x.NOME_OPERACAO == OP_NOME && x.DATA.ToShortDateString() == time.ToShortDateString() && x.PRODUTO == OP_PRODUTO);
                                            }
                                            else
                                            {
                                                oPERA = OPERAS.Find((x) => x.OPERACAO == NomeAmigavel(OP_TIPO) &&  x.NOME_OPERACAO == OP_NOME && x.DATA.ToShortDateString() == time.ToShortDateString());
                                            }
                                        }

                                    }

                                    if (oPERA == null)
                                    {
                                        // New entries get -1 as their last argument, because no
                                        // spatial records are counted in this path.
                                        if (prod != null)
                                        {
                                            OPERAS.Add(new OperacaoCampo(NomeAmigavel(OP_TIPO), OP_NOME, OP_PRODUTO, new List<int?>() { prod.Id.ReferenceId }, time, new System.Collections.Generic.List<LoggedData>() { loggedData }, new System.Collections.Generic.List<OperationData>() { op }, -1));
                                        }
                                        else
                                        {
                                            OPERAS.Add(new OperacaoCampo(NomeAmigavel(OP_TIPO), OP_NOME, OP_PRODUTO, null, time, new System.Collections.Generic.List<LoggedData>() { loggedData }, new System.Collections.Generic.List<OperationData>() { op }, -1));
                                        }
                                    }
                                    else if (oPERA.LOGS.Find(x => x.Id.ReferenceId == loggedData.Id.ReferenceId) == null)
                                    {
                                        // When the match came from a different logged data, only
                                        // this operation is attached to the entry. The logged data
                                        // itself is not added to LOGS here.
                                        oPERA.LOPDATAS.Add(op);
                                    }
                                    else
                                    {
                                        // A further operation of the same logged data adds its
                                        // product id to the entry when that id is new, so one
                                        // entry can list several products.
                                        if (oPERA.PRODUTO_ID != null && prod != null)
                                        {
                                            if (prod.Id?.ReferenceId != null && !oPERA.PRODUTO_ID.Contains(prod.Id.ReferenceId))
                                            {
                                                oPERA.PRODUTO_ID.Add(prod.Id.ReferenceId);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch { }

                    }
                }
                else
                {
                    var LoggedData = _dataModel.Documents.LoggedData.Where(x => x.FieldId == tal.Id.ReferenceId);
                    // Operation ids already counted, shared by all logged data of this field, so
                    // that coincident operations are counted only once.
                    var ids = new List<int>();
                    var OP_NOME = "";
                    var OP_TIPO = "";
                    var OP_PRODUTO = "";

                    foreach (var loggedData in LoggedData)
                    {
                        var time = new DateTime();
                        // Point count for this logged data, summed over its operations as they are
                        // visited.
                        var count_ponto = 0;
                        var summaries = _dataModel.Documents.Summaries.Where(x => x.Id.ReferenceId == loggedData.SummaryId).ToList();

                        if (summaries.Count > 0)
                        {
                            var timedata = new TimeScope();

                            // Outside Padrao the time scope is picked by count: none gives a scope
                            // whose TimeStamp1 is the default time, one gives that scope, and more
                            // than one gives the second. A null TimeScopes list matches none of
                            // these, which leaves a fresh TimeScope.
                            if (_tipoGS != PluginFormat.Padrao)
                            {
                                if (summaries[0].TimeScopes?.Count == 0)
                                {
                                    timedata.TimeStamp1 = time;
                                }
                                else if (summaries[0].TimeScopes?.Count == 1)
                                {
                                    timedata = summaries[0].TimeScopes[0];
                                }
                                else if (summaries[0].TimeScopes?.Count > 1)
                                {
                                    timedata = summaries[0].TimeScopes[1];
                                }
                            }
                            else
                            {
                                // Padrao expects at least one time scope and takes the first.
                                timedata = summaries[0].TimeScopes[0];
                            }

                            if (timedata.TimeStamp1 != null)
                            {
                                time = ((DateTime)timedata.TimeStamp1).ToLocalTime();
                            }

                            summaries = null;
                        }
                        else// Usa o campo Description do LoggedData e o converte para DateTime.
                        {
                            var description = loggedData.Description;
                            // Example: "25/12/23-14:30:00" (17 characters, "/" at index 2) becomes
                            // "25/12/23 14:30:00". Reordering the pieces at 6–7, 2–5, 0–1 and 8
                            // onward then gives "23/12/25 14:30:00", which swaps the first and
                            // third two-digit fields.
                            if ((description?.Length >= 17) && (description.IndexOf("/") == 2))
                            {
                                description = loggedData.Description.Replace("-", " ");
                                description = description.Substring(6, 2) + description.Substring(2, 4) + description.Substring(0, 2) + description.Substring(8);

                                // Parsed with the current culture. A failed parse leaves time at
                                // default(DateTime), which the spatial-record fallback below may
                                // still fill.
                                var status = DateTime.TryParse(description, out time);
                                if (status == true)
                                    time = time.ToLocalTime();
                            }
                        }

                        // Formats not named here leave OP_NOME as it was set for the previous
                        // logged data, or empty for the first one.
                        if (_tipoGS == PluginFormat.ISOXML)
                        {
                            OP_NOME = loggedData.Description;
                        }
                        else if (_tipoGS == PluginFormat.Padrao)
                        {
                            // The work record matching this logged data must exist, since its
                            // Description is read directly.
                            OP_NOME = _dataModel.Documents.WorkRecords.FirstOrDefault(x => x.Id.ReferenceId == loggedData.WorkRecordId).Description;
                            OP_NOME = OP_NOME.ToUTF8();
                        }
                        else if (_tipoGS == PluginFormat.FieldView)
                        {
                            // FieldView uses the description of the document's first work item
                            // operation, which is the same for every logged data.
                            OP_NOME = _dataModel.Documents.WorkItemOperations?.ElementAt(0).Description;
                        }

                        foreach (var op in loggedData.OperationData)
                        {
                            // Example: A lists B as coincident. A is not yet in ids, so its
                            // records are counted and B is added to ids. When B comes up later,
                            // its id is already in ids, so it is not counted again.
                            if (op.CoincidentOperationDataIds.Count > 0)
                            {
                                if (!ids.Contains(op.Id.ReferenceId))
                                {
                                    if (op.SpatialRecordCount > 0)
                                        count_ponto = count_ponto + op.SpatialRecordCount;
                                    else
                                        count_ponto = count_ponto + op.GetSpatialRecords.Invoke().Count();
                                    ids.AddRange(op.CoincidentOperationDataIds);
                                }
                            }
                            else
                            {
                                // Non-coincident operations are always counted and their ids
                                // recorded.
                                if (op.SpatialRecordCount > 0)
                                    count_ponto = count_ponto + op.SpatialRecordCount;
                                else
                                    count_ponto = count_ponto + op.GetSpatialRecords.Invoke().Count();
                                ids.Add(op.Id.ReferenceId);
                            }
                            OP_PRODUTO = "";
                            OP_TIPO = op.OperationType.ToString();
                            // Operations with no product id list are still counted above but
                            // produce no entry.
                            if (op.ProductIds != null)
                            {
                                Product prod = null;
                                if (op.ProductIds.Count > 0)
                                {
                                    prod = _dataModel.Catalog.Products.Where(x => x.Id.ReferenceId == op.ProductIds[0]).First();
                                    if (prod.ProductType == ProductTypeEnum.Mix)
                                    {
                                        var nomeProd = string.Empty;
                                        foreach (var prodComponent in ((MixProduct)prod).ProductComponents)
                                        {
                                            var produto = _catalog.Products.FirstOrDefault(x => x.Id.ReferenceId == prodComponent.IngredientId);
                                            if (!string.IsNullOrEmpty(produto.Description))
                                            {
                                                nomeProd = nomeProd + produto.Description + " + ";
                                            }
                                        }
                                        if (nomeProd.EndsWith(" + "))
                                        {
                                            nomeProd = nomeProd.Substring(0, nomeProd.Length - 3);
                                        }
                                        OP_PRODUTO = nomeProd;
                                    }
                                    else if (prod.ProductType != ProductTypeEnum.Crop)
                                    {
                                        OP_PRODUTO = prod.Description;
                                    }
                                    else if (prod is CropVarietyProduct)
                                    {
                                        CropVarietyProduct variedade = (CropVarietyProduct)prod;
                                        Crop cultura = _dataModel.Catalog.Crops.Where(x => x.Id.ReferenceId == variedade.CropId).FirstOrDefault();
                                        OP_PRODUTO = cultura?.Name;
                                    }
                                    else if (prod is HarvestedCommodityProduct)
                                    {
                                        HarvestedCommodityProduct comodity = (HarvestedCommodityProduct)prod;
                                        Crop cultura = _dataModel.Catalog.Crops.Where(x => x.Id.ReferenceId == comodity.CropId).FirstOrDefault();
                                        OP_PRODUTO = cultura?.Name;
                                    }
                                }
                                OperacaoCampo oPERA = null;
                                // ISOXML and Padrao merge entries by friendly type and name
                                // regardless of time. Other formats merge only entries with the
                                // same type and the exact same timestamp.
                                if (_tipoGS == PluginFormat.ISOXML || _tipoGS == PluginFormat.Padrao)
                                {
                                    oPERA = OPERAS.Find((x) => x.OPERACAO == NomeAmigavel(OP_TIPO) & x.NOME_OPERACAO == OP_NOME);
                                }
                                else
                                {
                                    oPERA = OPERAS.Find((x) => x.OPERACAO == NomeAmigavel(OP_TIPO) & x.DATA == time);
                                }
                                if (oPERA == null)
                                {
                                    //Carimbos têm data mas não tem horário, aí a GUI só coloca a hora como 00:00;
                                    //por isso tenta pegar a hora do primeiro registro espacial
                                    if (time == new DateTime())
                                    {
                                        try
                                        {
                                            // The fallback reads the first spatial record of the
                                            // logged data's first operation. Any failure, such as
                                            // no records or no timestamp, is swallowed and time
                                            // stays at its default. A time set here also stays in
                                            // effect for this logged data's later operations.
                                            time = (DateTime)(loggedData.OperationData.FirstOrDefault().GetSpatialRecords.Invoke().FirstOrDefault().Timestamp);
                                            time = time.ToLocalTime();
                                        }
                                        catch { }
                                    }


                                    if (prod != null)
                                    {
                                        // FieldView, Padrao and ISOXML store the points counted so
                                        // far in this logged data, a running total up to and
                                        // including this operation. Other formats store -1.
                                        if (_tipoGS == PluginFormat.FieldView || _tipoGS == PluginFormat.Padrao || _tipoGS == PluginFormat.ISOXML)
                                            OPERAS.Add(new OperacaoCampo(NomeAmigavel(OP_TIPO), OP_NOME, OP_PRODUTO, new List<int?>() { prod.Id.ReferenceId }, time, new System.Collections.Generic.List<LoggedData>() { loggedData }, new System.Collections.Generic.List<OperationData>() { op }, count_ponto));
                                        else
                                            OPERAS.Add(new OperacaoCampo(NomeAmigavel(OP_TIPO), OP_NOME, OP_PRODUTO, new List<int?>() { prod.Id.ReferenceId }, time, new System.Collections.Generic.List<LoggedData>() { loggedData }, new System.Collections.Generic.List<OperationData>() { op }, -1));
                                    }
                                    else
                                    {
                                        if (_tipoGS == PluginFormat.FieldView || _tipoGS == PluginFormat.Padrao || _tipoGS == PluginFormat.ISOXML)
                                            OPERAS.Add(new OperacaoCampo(NomeAmigavel(OP_TIPO), OP_NOME, OP_PRODUTO, null, time, new System.Collections.Generic.List<LoggedData>() { loggedData }, new System.Collections.Generic.List<OperationData>() { op }, count_ponto));
                                        else
                                            OPERAS.Add(new OperacaoCampo(NomeAmigavel(OP_TIPO), OP_NOME, OP_PRODUTO, null, time, new System.Collections.Generic.List<LoggedData>() { loggedData }, new System.Collections.Generic.List<OperationData>() { op }, -1));
                                    }
                                }
                                else
                                {
                                    // Every matched operation is attached, whether it belongs to
                                    // the same logged data or to a different one.
                                    oPERA.LOPDATAS.Add(op);
                                    if (oPERA.LOGS.Find(x => x.Id.ReferenceId == loggedData.Id.ReferenceId) != null)
                                    {
                                        if (oPERA.PRODUTO_ID != null)
                                        {
                                            if (prod != null)
                                            {
                                                if (prod.Id?.ReferenceId != null && !oPERA.PRODUTO_ID.Contains(prod.Id.ReferenceId))
                                                {
                                                    oPERA.PRODUTO_ID.Add(prod.Id.ReferenceId);
                                                }
                                            }
                                        }
                                        // For ISOXML the entry's point total is refreshed to this
                                        // logged data's running count, so the total at the last
                                        // matched operation is the one kept.
                                        if (_tipoGS == PluginFormat.ISOXML)
                                        {
                                            oPERA.PONTOS = count_ponto;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //Adiciona ordenado por data
                if (item.OPERACOES == null)
                {
                    // Newest first, and entries with the same date are ordered by NOME_TELA.
                    item.OPERACOES = OPERAS.OrderByDescending(x => x.DATA).ThenBy(x => x.NOME_TELA).ToList();
                }
                else
                    item.OPERACOES.AddRange(OPERAS.OrderByDescending(x => x.DATA).ThenBy(x => x.NOME_TELA).ToList());

                // Re-sorting the whole list orders entries from all fields together, unlike
                // GUIDANCES and FLAGS, which are sorted only field by field.
                item.OPERACOES = item.OPERACOES.OrderByDescending(x => x.DATA).ThenBy(x => x.NOME_TELA).ToList();
            }
        }
    }
}
