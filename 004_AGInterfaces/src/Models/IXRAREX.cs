/*
 * Reads a card folder through the ICNHV2Card interface, lists its farm-level objects and located
 * tasks, and turns a chosen entry into a Teltano Featureset of polygons, lines or points. The
 * calls are meant to run in order: the constructor, then InstanciaCartao to create and open the
 * card, then AnalisaCartao to fill LCFTG and LCFTT with CN1_OBJ entries, then ExtraiDados for each
 * entry the caller picks. ExtraiDados copies the entry's names into the CLIENTE, FAZENDA and
 * TALHAO fields and dispatches on TIPO to one of four extractors, which find the source objects on
 * the card again by the stored SUIDs. Each extractor may replace EPSG_OUT with the code returned
 * by IMPORT.CS_CHECK, so later calls on the same instance start from that code. The static fields
 * _percent, _fator, ckbAtts and WORKSTATUS are shared by all instances and control point thinning,
 * attribute output and work-status filtering.
 */
using AGK_Translation_Loader;
using BelviTia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Teltano.Utils;
using Teltano.GeoAPI;
using Teltano;
using Teltano.FieldData;
using Teltano.WELBEBEX;
using System.Xml.Linq;
using Attribute = Teltano.GeoAPI.Attribute;


namespace AGInterfaces.Models
{
    internal class IXRAREX
    {
        /// <summary>
        /// Licence key handed to CNHV2ClassFactory.CreateInstanceLic in InstanciaCartao.
        /// </summary>
        string _lic_key = "YOUR-IXRAREX-LICENSE-KEY";
        /// <summary>
        /// Card handle; it stays null until InstanciaCartao runs, and the listing and extraction
        /// methods use it directly.
        /// </summary>
        BelviTia.ICNHV2Card m_Card;
        bool _soConverte = false;

        List<string> lSUID = new List<string>();
        /// <summary>
        /// Task entries from AnalisaCartao, one per task that has spatial data; the list is
        /// replaced on each call when the card has a task collection.
        /// </summary>
        internal List<CN1_OBJ> LCFTT = new List<CN1_OBJ>();
        /// <summary>
        /// Farm-level entries from AnalisaCartao: boundary, obstacle, adaptive and guidance objects
        /// for each field.
        /// </summary>
        internal List<CN1_OBJ> LCFTG = new List<CN1_OBJ>();

        /// <summary>
        /// Folder given to the constructor and passed to OpenCard.
        /// </summary>
        string nomeDir = string.Empty;
        string _charReplace = "";
        bool _cancel = true;

        /// <summary>
        /// Static, so every instance thins the same way: ExtraiFieldOperation thins only when
        /// _percent is not 100, and then uses _fator as the modulus.
        /// </summary>
        internal static int _percent = 100;
        internal static double _fator = 0;
        /// <summary>
        /// When true, ExtraiFieldOperation gives each point the full set of sample attributes; when
        /// false, points carry an empty attribute list.
        /// </summary>
        internal static bool ckbAtts = true;
        /// <summary>
        /// When false, samples whose work status is not InWork are kept apart and returned only if
        /// no in-work sample was kept.
        /// </summary>
        internal static bool WORKSTATUS = false;

        double _distLiga = 2.5;

        /// <summary>
        /// Output EPSG code; it starts as the constructor argument and is overwritten by each
        /// IMPORT.CS_CHECK result, so it can change during one extraction and carry over to the
        /// next.
        /// </summary>
        internal int EPSG_OUT;

        /// <summary>
        /// Names of the entry being extracted; ExtraiDados sets them before dispatch, and
        /// AddDefaultAtts and the AGKID builders read them, so the extractors depend on that order.
        /// </summary>
        string CLIENTE;
        string FAZENDA;
        string TALHAO;

        /// <summary>
        /// One selectable item from the card: client, farm and field names with their SUIDs, plus
        /// the object's name, identifier and category text in TIPO. OBJ_ID holds a guidance
        /// SwathGroup or a task SUID and is null for boundary, obstacle and obstacle-based adaptive
        /// entries, and ExtraiGuidances uses that null to pick its obstacle branch.
        /// </summary>
        internal class CN1_OBJ
        {
            public string CLIENTE_ID;
            public string CLIENTE_NOME;
            public string FAZENDA_ID;
            public string FAZENDA_NOME;
            public string TALHAO_ID;
            public string TALHAO_NOME;
            public string OBJ_ID;
            public string OBJ_NOME;
            public string TIPO;

            /// <summary>
            /// Parameters come name first and id second, while the fields are declared id first, so
            /// calls must follow the parameter order.
            /// </summary>
            public CN1_OBJ(string client_name, string client_id, string farm_name, string farm_id, string field_name, string field_id, string obj_name, string obj_id, string type)
            {
                CLIENTE_NOME = client_name;
                CLIENTE_ID = client_id;
                FAZENDA_NOME = farm_name;
                FAZENDA_ID = farm_id;
                TALHAO_NOME = field_name;
                TALHAO_ID = field_id;
                OBJ_NOME = obj_name;
                OBJ_ID = obj_id;
                TIPO = type;
            }
        }

        /// <summary>
        /// Walks farms and fields to fill LCFTG and tasks to fill LCFTT. No geometry is read here;
        /// each entry only records what ExtraiDados later looks up by SUID. The local CLIENTE,
        /// FAZENDA and TALHAO variables hide the fields of the same names, so the fields are left
        /// unchanged.
        /// </summary>
        internal void AnalisaCartao()
        {
            ICNHV2FarmColl FarmCollection = m_Card.FarmCollection;

            if (FarmCollection != null)
            {
                // Rebuilt on each call, so repeated calls do not stack entries; the duplicate
                // checks below see only entries from this call.
                LCFTG = new List<CN1_OBJ>();

                List<CN1_OBJ> vetor = new List<CN1_OBJ>();

                foreach (ICNHV2Farm farm in FarmCollection)
                {
                    var CLIENTE = farm.GrowerName.ToUTF8();
                    var FAZENDA = farm.Name.ToUTF8();

                    foreach (ICNHV2Field field in farm.FieldCollection)
                    {
                        var TALHAO = field.Name.ToUTF8();

                        // Null-conditional access lets a field with no boundary skip this block.
                        ICNHV2BoundaryPolygonColl BoundaryPolygonCollection = field?.Boundary?.BoundaryPolygonCollection;
                        if (BoundaryPolygonCollection != null && BoundaryPolygonCollection.Count > 0)
                        {
                            foreach (ICNHV2BoundaryPolygon bp in BoundaryPolygonCollection)
                            {
                                // However many outer rings a field has, they add at most one
                                // boundary entry per client, farm and field name triple;
                                // ExtraiBoundaries later emits every outer ring of that field.
                                if (bp.SpatialPolygon.Type == CNHV2PolygonType.CNHV2PolygonTypePolygonOuter)
                                {
                                    string cur_root = " " + I18n.TXT("@BOUNDARIES");
                                    string agkcat = I18n.TXT("@BOUNDARIES");

                                    if (LCFTG.Where(x => x.CLIENTE_NOME == CLIENTE & x.FAZENDA_NOME == FAZENDA & x.TALHAO_NOME == TALHAO & x.OBJ_NOME == I18n.TXT("@BOUNDARIES")).Count() == 0)
                                    {
                                        var obj = new CN1_OBJ(CLIENTE, farm.GrowerSUID, FAZENDA, farm.SUID, TALHAO, field.SUID, agkcat, null, agkcat);

                                        vetor.Add(obj);
                                        LCFTG.Add(obj);
                                    }

                                }
                                else if (bp.SpatialPolygon.Type == CNHV2PolygonType.CNHV2PolygonTypePolygonInner)
                                {
                                    // Inner rings add the field's single obstacle entry, and the
                                    // same check in the obstacle loop below stops a second one
                                    // being added.
                                    string cur_out = " " + I18n.TXT("@OBSTACLES");
                                    string agkcat = I18n.TXT("@OBSTACLES");

                                    if (LCFTG.Where(x => x.CLIENTE_NOME == CLIENTE & x.FAZENDA_NOME == FAZENDA & x.TALHAO_NOME == TALHAO & x.OBJ_NOME == I18n.TXT("@OBSTACLES")).Count() == 0)
                                    {
                                        var obj = new CN1_OBJ(CLIENTE, farm.GrowerSUID, FAZENDA, farm.SUID, TALHAO, field.SUID, agkcat, null, agkcat);

                                        vetor.Add(obj);
                                        LCFTG.Add(obj);
                                    }
                                }
                            }
                        }

                        // Obstacles come from an additional interface on the field; a null result
                        // is handled by the check below.
                        ICNHV2ObstacleColl ObstacleCollection = (ICNHV2ObstacleColl)field.GetAdditionalInterface(CNHV2DAdditionalInterface.CNHV2AdditionalInterfaceObstacle);
                        if (ObstacleCollection != null && ObstacleCollection.Count > 0)
                        {
                            foreach (ICNHV2Obstacle obst in ObstacleCollection)
                            {
                          
                                string cur_polyName = (obst.Name).ToUTF8();

                                // An obstacle named exactly "Multi" is listed as an adaptive entry
                                // with OBJ_ID null, which sends it to the obstacle branch of
                                // ExtraiGuidances; any other obstacle name maps to the shared
                                // obstacle entry.
                                if (cur_polyName == "Multi")
                                {
                                    string cur_outline = cur_polyName;
                                    string agkcat = I18n.TXT("@ADAPTIVES");

                                    if (LCFTG.Where(x => x.CLIENTE_NOME == CLIENTE & x.FAZENDA_NOME == FAZENDA & x.TALHAO_NOME == TALHAO & x.OBJ_NOME == I18n.TXT("@ADAPTIVES")).Count() == 0)
                                    {
                                        var obj = new CN1_OBJ(CLIENTE, farm.GrowerSUID, FAZENDA, farm.SUID, TALHAO, field.SUID, cur_outline, null, agkcat);

                                        vetor.Add(obj);
                                        LCFTG.Add(obj);
                                    }
                                }
                                else
                                {
                                    string cur_out = " " + I18n.TXT("@OBSTACLES");
                                    string agkcat = I18n.TXT("@OBSTACLES");

                                    if (LCFTG.Where(x => x.CLIENTE_NOME == CLIENTE & x.FAZENDA_NOME == FAZENDA & x.TALHAO_NOME == TALHAO & x.OBJ_NOME == I18n.TXT("@OBSTACLES")).Count() == 0)
                                    {
                                        var obj = new CN1_OBJ(CLIENTE, farm.GrowerSUID, FAZENDA, farm.SUID, TALHAO, field.SUID, agkcat, null, agkcat);

                                        vetor.Add(obj);
                                        LCFTG.Add(obj);
                                    }
                                }
                            }
                        }

                        // Guidances are read for every field, whether or not it has a boundary or
                        // obstacles.
                        ICNHV2GuidanceColl guidance_coll = field.GuidanceCollection;
                        for (int a = 0; a < guidance_coll.Count; a++)
                        {
                            // When the first two guidances share a SUID, the first is skipped so
                            // the repeated head is listed once; only index 0 is compared.
                            if ((a == 0 & guidance_coll.Count > 1) && (guidance_coll[0].SUID == guidance_coll[1].SUID)) continue;
                          
                            ICNHV2Guidance guidance = guidance_coll[a];
                            string cur_name = (guidance.Name).ToUTF8();
                            string LinhaID = guidance.SwathGroup;

                            // Guidances are grouped by SwathGroup: the first guidance of a group
                            // creates the entry, and ExtraiGuidances later collects every member
                            // of the group.
                            if (LCFTG.Where(x => x.OBJ_ID == LinhaID).Count() == 0)
                            {
                                var agkcat = string.Empty;

                                // The MultiSwath, MultiSwathPlus and FieldSwath types become
                                // adaptives, Line becomes an AB line and Curve an AB curve; any
                                // other type gets the unknown label.
                                if (guidance.SwathType == CNHV2SwathType.CNHV2SwathTypeMultiSwath || guidance.SwathType == CNHV2SwathType.CNHV2SwathTypeMultiSwathPlus || guidance.SwathType == CNHV2SwathType.CNHV2SwathTypeFieldSwath)
                                {
                                    agkcat = I18n.TXT("@ADAPTIVES");
                                }
                                else if (guidance.SwathType == CNHV2SwathType.CNHV2SwathTypeLine)
                                {
                                    agkcat = I18n.TXT("@ABLINES");
                                }
                                else if (guidance.SwathType == CNHV2SwathType.CNHV2SwathTypeCurve)
                                {
                                    agkcat = I18n.TXT("@ABCURVES");
                                }
                                else
                                {
                                    agkcat = I18n.TXT("@LP_obj_Unknown");
                                }

                                var obj = new CN1_OBJ(CLIENTE, farm.GrowerSUID, FAZENDA, farm.SUID, TALHAO, field.SUID, cur_name, LinhaID, agkcat);

                                vetor.Add(obj);
                                LCFTG.Add(obj);
                            }
                        }
                    }
                }
            }

            // Tasks are read even when the farm collection is null, and LCFTT is replaced only
            // when a task collection exists.
            ICNHV2TaskColl TaskColl = m_Card.TaskCollection;
            if (TaskColl != null)
            {
                LCFTT = new List<CN1_OBJ>();

                List<CN1_OBJ> vetor = new List<CN1_OBJ>();

                foreach (ICNHV2Task Task in TaskColl)
                {
                    // Tasks without spatial data are not listed.
                    if (Task.HasSpatialData)//APENAS COM LOCALIZAÇÃO
                    {
                     
                        string cur_client = "NoName", cur_farm = "NoName", cur_field = "NoName";

                        // If reading the task's field, farm or grower throws, the task is skipped,
                        // so the "NoName" defaults never reach a listed entry.
                        try
                        {
                            var cur_name = Task.OperationName;
                            cur_client = Task.Field.Farm.GrowerName.ToUTF8();
                            cur_farm = Task.Field.Farm.Name.ToUTF8();
                            cur_field = Task.Field.Name.ToUTF8();
                        }
                        catch { continue; }

                        string AGKCAT = string.Empty;

                        // Operation types map to a category label stored in TIPO; types not named
                        // in any branch get the unknown label.
                        if (Task.OperationType == CNHV2OperationType.CNHV2OperationTypePlant | Task.OperationType == CNHV2OperationType.CNHV2OperationTypeSeed)
                        {
                            AGKCAT = I18n.TXT("@Adapt_obj_Planting");
                        }
                        else if (Task.OperationType == CNHV2OperationType.CNHV2OperationTypeCaneHarvest | Task.OperationType == CNHV2OperationType.CNHV2OperationTypeOther | Task.OperationType == CNHV2OperationType.CNHV2OperationTypeHaul | Task.OperationType == CNHV2OperationType.CNHV2OperationTypeGrainHarvest | Task.OperationType == CNHV2OperationType.CNHV2OperationTypeGrainHarvest | Task.OperationType == CNHV2OperationType.CNHV2OperationTypeForageHarvest | Task.OperationType == CNHV2OperationType.CNHV2OperationTypeCottonHarvest | Task.OperationType == CNHV2OperationType.CNHV2OperationTypeOther)
                        {
                            AGKCAT = I18n.TXT("@Adapt_obj_Harvesting");
                        }
                        else if (Task.OperationType == CNHV2OperationType.CNHV2OperationTypeFertilizeLiquid | Task.OperationType == CNHV2OperationType.CNHV2OperationTypeSpray | Task.OperationType == CNHV2OperationType.CNHV2OperationTypeFertilizeDry | Task.OperationType == CNHV2OperationType.CNHV2OperationTypeSpread)
                        {
                            AGKCAT = I18n.TXT("@Adapt_obj_Fertilizing");
                        }
                        else if (Task.OperationType == CNHV2OperationType.CNHV2OperationTypeCondition)
                        {
                            AGKCAT = I18n.TXT("@Adapt_obj_Baling");
                        }
                        else if (Task.OperationType == CNHV2OperationType.CNHV2OperationTypeMow)
                        {
                            AGKCAT = I18n.TXT("@Adapt_obj_Mowing");
                        }
                        else if (Task.OperationType == CNHV2OperationType.CNHV2OperationTypeSwath)
                        {
                            AGKCAT = I18n.TXT("@Adapt_obj_Swathing");
                        }
                        else if (Task.OperationType == CNHV2OperationType.CNHV2OperationTypeTillage)
                        {
                            AGKCAT = I18n.TXT("@Adapt_obj_Tillage");
                        }
                        else
                        {
                            AGKCAT = I18n.TXT("@Adapt_obj_Unknown");
                        }
                        // The entry name joins operation and task name, so operation "Spray" with
                        // task "T1" gives "Spray [T1]"; the task SUID becomes OBJ_ID so
                        // ExtraiFieldOperation can find the task again.
                        string cur_task = (Task.OperationName + " [" + Task.Name + "]").ToUTF8();

                        string SUID = Task.SUID;

                        var obj = new CN1_OBJ(cur_client, Task.Field.Farm.GrowerSUID, cur_farm, Task.Field.Farm.SUID, cur_field, Task.Field.SUID, cur_task, SUID, AGKCAT);

                        vetor.Add(obj);
                        LCFTT.Add(obj);
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for extraction: checks licensing, copies the entry's names into the shared
        /// fields, then dispatches on TIPO. Boundary and obstacle entries give polygons; adaptive,
        /// AB curve and AB line entries give lines; any other TIPO is treated as a task and gives
        /// points. The bool is true when the chosen extractor found data.
        /// </summary>
        internal (bool, Featureset) ExtraiDados(CN1_OBJ fieldContent, string item)
        {
            // Throws the provider's stored exception when not authorised, before any field is
            // changed.
            if (!Teltano.Licensing.Licensing.authorized)
            {
                throw Teltano.Licensing.LicenseProvider.exception;
            }

            Featureset calcFeatSet = new Featureset(GeometryType.Point);
            bool found_Dataset = false;

            // A null entry returns false with an empty point featureset.
            if (fieldContent == null) return (found_Dataset, calcFeatSet);

            CLIENTE = fieldContent.CLIENTE_NOME;

            FAZENDA = fieldContent.FAZENDA_NOME;

            TALHAO = fieldContent.TALHAO_NOME;

            if (fieldContent.TIPO == I18n.TXT("@BOUNDARIES"))
            {
                (found_Dataset, calcFeatSet) = ExtraiBoundaries(fieldContent);
                GC.Collect();
                return (found_Dataset, calcFeatSet);
            }

            if (fieldContent.TIPO == I18n.TXT("@OBSTACLES"))
            {
                (found_Dataset, calcFeatSet) = ExtraiObstacles(fieldContent);
                GC.Collect();
                return (found_Dataset, calcFeatSet);
            }

            if (fieldContent.TIPO == I18n.TXT("@ADAPTIVES") | fieldContent.TIPO == I18n.TXT("@ABCURVES") | fieldContent.TIPO == I18n.TXT("@ABLINES"))
            {
                (found_Dataset, calcFeatSet) = ExtraiGuidances(fieldContent);
                GC.Collect();
                return (found_Dataset, calcFeatSet);
            }

            (found_Dataset, calcFeatSet) = ExtraiFieldOperation(fieldContent);
            GC.Collect();
            return (found_Dataset, calcFeatSet);

        }

        /// <summary>
        /// Turns the task's first dataset into PointM features, one per kept sample, reprojected
        /// from EPSG 4326 to EPSG_OUT. Samples are split by work status, optionally thinned by
        /// _fator and given attributes when ckbAtts is set. If no in-work point is kept, the other
        /// points are returned instead.
        /// </summary>
        private (bool, Featureset) ExtraiFieldOperation(CN1_OBJ fieldContent)
        {
            // calcFeatSet collects in-work samples and outFeatSet the rest; only calcFeatSet has
            // its EPSG set.
            Featureset calcFeatSet = new Featureset(GeometryType.PointM);
            Featureset outFeatSet = new Featureset(GeometryType.PointM);
            calcFeatSet.EPSG = EPSG_OUT;
            calcFeatSet.CoordinateType = outFeatSet.CoordinateType = Featureset.Coordinate_Type.Longitude_Latitude;
            bool found_Dataset = false;

            ICNHV2Task Task = null;
            // The task is found again by the SUID that AnalisaCartao stored in OBJ_ID.
            m_Card.TaskCollection.IsTaskInColl(ref fieldContent.OBJ_ID, ref Task);

            bool found_RawMass = false;

            bool is_Yield = false;
            // Yield is computed only for grain harvest tasks.
            if (Task.OperationType == CNHV2OperationType.CNHV2OperationTypeGrainHarvest | Task.OperationType == CNHV2OperationType.CNHV2OperationTypeGrainHarvest) is_Yield = true;

            CLIENTE = fieldContent.CLIENTE_NOME;
            FAZENDA = fieldContent.FAZENDA_NOME;
            TALHAO = fieldContent.TALHAO_NOME;
            string CICLO = fieldContent.OBJ_NOME;

            List<ICNHV2DatasetSample> ALL_DSSAMP = new List<ICNHV2DatasetSample>();

            ICNHV2DatasetColl DatasetCollection = Task.DatasetCollection;
            // A task with no datasets returns false and an empty featureset; after this only the
            // first dataset is read.
            if (DatasetCollection.Count == 0) return (found_Dataset, calcFeatSet);

            int count = 0;

            ICNHV2Dataset Dataset = DatasetCollection[0];
            if (Dataset.DatasetSampleCollection.Count > 0)
            {
                foreach (ICNHV2DatasetSample dsa in Dataset.DatasetSampleCollection)
                {
                    bool Clean = false;

                    // With WORKSTATUS false, a sample not marked InWork goes to outFeatSet instead
                    // of calcFeatSet; with it true, every sample counts as in work.
                    if (!WORKSTATUS)
                    {
                        if (dsa.WorkStatus != CNHV2WorkStatusType.CNHV2WorkStatusTypeInWork)
                        {
                            Clean = true;
                        }
                    }

                    // Each sample's position is checked against the current EPSG_OUT and the
                    // returned code replaces it; a false result ends the extraction with false and
                    // the points gathered so far.
                    var resultCS = IMPORT.CS_CHECK(dsa.Latitude, dsa.Longitude, EPSG_OUT);

                    EPSG_OUT = resultCS.Item2;

                    if (!resultCS.Item1)
                    {
                        return (false, calcFeatSet);
                    }

                    calcFeatSet.EPSG = EPSG_OUT;

                    // count rises only for samples that passed the coordinate check, before
                    // thinning, so thinning works on position among those samples.
                    count++;

                    // Keeps a sample only when count modulo _fator lies in (0, 1]. With _fator 4,
                    // counts 1, 5 and 9 give remainder 1 and are kept, so about one in four
                    // remains; with _fator 2.5, counts 1, 3 and 6 give 1.0, 0.5 and 1.0 and are
                    // kept. If _fator is 0 the double remainder is NaN, neither test holds and
                    // every sample is kept.
                    if (_percent != 100)
                    {
                        var check = count % _fator;
                        if (check == 0 || check > 1) continue;
                    }

                    // Thinned samples get no feature; kept samples get this list, which stays
                    // empty when ckbAtts is false.
                    List<Attribute> atts = new List<Attribute>();

                    if (ckbAtts)
                    {
                        atts.Add(new Attribute(I18n.TXT("@IXRAREX_ATT_CLIENTE"), CLIENTE));
                        atts.Add(new Attribute(I18n.TXT("@IXRAREX_ATT_FAZENDA"), FAZENDA));
                        atts.Add(new Attribute(I18n.TXT("@IXRAREX_ATT_TALHAO"), TALHAO));
                        atts.Add(new Attribute(I18n.TXT("@IXRAREX_ATT_OPERACAO"), CICLO));

                        atts.Add(new Attribute("Latitude", dsa.Latitude));

                        atts.Add(new Attribute("Longitude", dsa.Longitude));

                        atts.Add(new Attribute("Elevation", dsa.Elevation));

                        atts.Add(new Attribute("Heading", dsa.Heading));

                        atts.Add(new Attribute("Distance", dsa.Distance));

                        // Speed is Distance times 3.6 unless the language is English, where it is
                        // about 2.237; these are the factors from metres per second to kilometres
                        // per hour and to miles per hour.
                        if (I18n.language != "en")
                        {
                            atts.Add(new Attribute("Speed", dsa.Distance * 3.6));
                        }
                        else
                        {
                            atts.Add(new Attribute("Speed", dsa.Distance * 2.2369418519393043));
                        }


                        // Keeps the GPSFixStatus enum name after its first 17 characters; names of
                        // 17 characters or fewer are kept whole.
                        if (dsa.GPSFixStatus.ToString().Length >= 18)
                        {
                            atts.Add(new Attribute("GPSFixStatus", dsa.GPSFixStatus.ToString().Substring(17)));
                        }
                        else
                        {
                            atts.Add(new Attribute("GPSFixStatus", dsa.GPSFixStatus.ToString()));
                        }

                        atts.Add(new Attribute("ID", dsa.ID));

                        atts.Add(new Attribute("Satellites", dsa.NumSatellites));

                        atts.Add(new Attribute("SmplInt", dsa.SamplingInterval));

                        atts.Add(new Attribute("Timestamp", dsa.Timestamp.ToLocalTime().ToString(Program._dateFormatInfo)));

                        atts.Add(new Attribute("Width", dsa.Width));

                        // Drops the first 19 characters of the enum name, so
                        // CNHV2WorkStatusTypeInWork becomes InWork.
                        atts.Add(new Attribute("WorkStatus", dsa.WorkStatus.ToString().Substring(19)));

                        // -9999 marks a value not seen in this sample; Yield is added only when
                        // both mass and moisture have replaced it.
                        var RawMass = -9999.00;
                        var RawMass_Moisture = -9999.00;
                        var yield = -9999.00;

                        // Each sample attribute becomes a numeric attribute named after its type.
                        foreach (ICNHV2Attribute attribute in dsa.AttributeCollection)
                        {

                            if (attribute.Type == CNHV2AttributeType.CNHV2AttributeTypeChopperHydrPress | attribute.Type == CNHV2AttributeType.CNHV2AttributeTypeChopperHydrPress | attribute.Type == CNHV2AttributeType.CNHV2AttributeTypeChopperHydrPress) continue;

                            string attType = attribute.Type.ToString();
                            string attName = attType;
                            // Type names of 19 characters or more lose their first 18, so
                            // CNHV2AttributeTypeMoisture becomes Moisture; shorter names are kept
                            // whole.
                            if (attType.Length >= 19)
                            {
                                attName = attType.Substring(18);
                            }
                            double val = Convert.ToDouble(attribute.Value);
                            // A value of -1.0 is written as 0.0.
                            if (val == -1.0)
                            {
                                val = 0.0;
                            }

                            // Target and application rates are multiplied by 10000, so 0.015 is
                            // written as 150.
                            if (attribute.Type == CNHV2AttributeType.CNHV2AttributeTypeTargetRate | attribute.Type == CNHV2AttributeType.CNHV2AttributeTypeApplicationRate)
                            {
                                val *= 10000;
                            }

                            // Crop flow is written under the name RawMass and feeds the yield
                            // below.
                            if (attribute.Type == CNHV2AttributeType.CNHV2AttributeTypeSampleCropFlow)
                            {
                                attName = "RawMass";
                                RawMass = val;
                                // found_RawMass is declared outside the sample loop and is not
                                // reset per sample; the -9999 test below still needs this sample's
                                // own RawMass.
                                found_RawMass = true;
                            }

                            if (attribute.Type == CNHV2AttributeType.CNHV2AttributeTypeMoisture)
                            {
                                RawMass_Moisture = val;
                            }

                            atts.Add(new Attribute(attName, val));
                        }

                        //check Sem Flow
                        foreach (ICNHV2DatasetSample dsa2 in ALL_DSSAMP.FindAll(x => x.ID_VBSafe == dsa.ID_VBSafe))
                        {
                            foreach (ICNHV2Attribute attribute in dsa2.AttributeCollection)
                            {
                                if (attribute.Type == CNHV2AttributeType.CNHV2AttributeTypeChopperHydrPress | attribute.Type == CNHV2AttributeType.CNHV2AttributeTypeChopperHydrPress | attribute.Type == CNHV2AttributeType.CNHV2AttributeTypeChopperHydrPress) continue;

                                string attType = attribute.Type.ToString();
                                string attName = attType;
                                if (attType.Length >= 19)
                                {
                                    attName = attType.Substring(18);
                                }


                                double val = -1.0;
                                if (attribute.Value.ToString() == "False")
                                {
                                    val = 0.0;
                                }
                                else if (attribute.Value.ToString() == "True")
                                {
                                    val = 1.0;
                                }
                                else
                                {
                                    val = double.TryParse(attribute.Value.ToString(), out val) ? val : -1.0;
                                }

                                if (val == -1.0)
                                {
                                    val = 0.0;
                                }

                                if (attribute.Type == CNHV2AttributeType.CNHV2AttributeTypeSampleCropFlow)
                                {
                                    attName = "RawMass";
                                    RawMass = val;
                                    found_RawMass = true;
                                }

                                if (attribute.Type == CNHV2AttributeType.CNHV2AttributeTypeMoisture)
                                {
                                    RawMass_Moisture = val;
                                }

                                atts.Add(new Attribute(attName, val));
                            }

                            ALL_DSSAMP.Remove(dsa2);

                        }


                        // Yield is raw mass minus its moisture share: RawMass 20 with Moisture 15
                        // gives 20 - 20 × 0.15 = 17.
                        if (is_Yield & found_RawMass & RawMass != -9999.00 & RawMass_Moisture != -9999.00)
                        {
                            yield = RawMass - (RawMass * (RawMass_Moisture / 100.0));
                            atts.Add(new Attribute("Yield", yield));
                        }

                    }

                    // Points are built as longitude, latitude, elevation and reprojected from WGS
                    // 84 (EPSG 4326) to EPSG_OUT.
                    var loc = new Teltano.FieldData.Point(dsa.Longitude, dsa.Latitude, dsa.Elevation);
                    var pt = new Teltano.GeoAPI.Point { point = CS_Convertion.Reproject(loc, 4326, EPSG_OUT), Attributes = atts };

                    if (!Clean)
                    {
                        calcFeatSet.AddFeature(pt);
                    }
                    else
                    {
                        outFeatSet.AddFeature(pt);
                    }
                }
            }

            // If no in-work sample was kept, the out-of-work points are returned so the task still
            // yields data.
            if (calcFeatSet.Features.Count == 0)
            {
                calcFeatSet.Features = outFeatSet.Features;
            }

            if (calcFeatSet.Features.Count > 0) found_Dataset = true;
            GC.Collect();
            return (found_Dataset, calcFeatSet);
        }

        /// <summary>
        /// Builds one polygon per outer ring of the field boundary, named with a BEX AGKID. When
        /// the field has prescriptions, each ring is tagged with a RATE from the prescription zone
        /// whose vertices match it exactly. Farm and field are found again by the SUIDs in the
        /// entry; a missing farm, field or boundary gives false.
        /// </summary>
        private (bool, Featureset) ExtraiBoundaries(CN1_OBJ fieldContent)
        {
            Featureset calcFeatSet = new Featureset(GeometryType.Polygon);
            calcFeatSet.EPSG = EPSG_OUT;
            bool found_Dataset = false;

            ICNHV2Farm Farm = null;
            m_Card.FarmCollection.IsFarmInColl(ref fieldContent.FAZENDA_ID, ref Farm);

            if (Farm == null) return (found_Dataset, calcFeatSet);

            ICNHV2Field Field = null;
            Farm.FieldCollection.IsFieldInColl(ref fieldContent.TALHAO_ID, ref Field);

            if (Field == null) return (found_Dataset, calcFeatSet);

            if (Field.Boundary != null)
            {
                ICNHV2BoundaryPolygonColl BoundaryPolygonCollection = Field.Boundary.BoundaryPolygonCollection;

                bool Boundary_KG = false;
                List<ICNHV2SpatialPolygon> SP_List_Prescription = new List<ICNHV2SpatialPolygon>();
                List<double> SP_values_Prescription = new List<double>();

                // Prescription polygons and values are flattened into two parallel lists, pairing
                // polygon i with attribute i of the same prescription. Boundary_KG starts true
                // whenever the collection exists, even an empty one.
                if (Field.PrescriptionCollection != null) //rate
                {
                    Boundary_KG = true;
                    for (int p = 0; p < Field.PrescriptionCollection.Count; p++)
                    {
                        ICNHV2Prescription pres = Field.PrescriptionCollection[p];

                        for (int i = 0; i < pres.SpatialPolygonCollection.Count; i++)
                        {
                            var sp = pres.SpatialPolygonCollection.Entry(i);
                            SP_List_Prescription.Add(sp);

                            var att = pres.AttributeCollection.Entry(i);
                            double value = Convert.ToDouble(att.Value);
                            SP_values_Prescription.Add(value);
                        }
                    }
                }

                foreach (ICNHV2BoundaryPolygon bp in BoundaryPolygonCollection)
                {
                    if (bp.SpatialPolygon.Type == CNHV2PolygonType.CNHV2PolygonTypePolygonOuter)
                    {
                        string cur_polyName = (bp.Name).ToUTF8();
                        ICNHV2SpatialPointColl SpatialPointCollection = bp.SpatialPolygon.SpatialPointCollection;

                        double cur_rate = -1234.0;

                        // A ring matches a prescription polygon only with the same point count and
                        // the same latitude and longitude at every index in order; the first match
                        // supplies value × 10000, so 0.02 becomes 200.
                        if (Boundary_KG)
                        {
                            for (int i = 0; i < SP_List_Prescription.Count; i++)
                            {
                                var sp = SP_List_Prescription[i];
                                bool sameSP = false;

                                if (SpatialPointCollection.Count == sp.SpatialPointCollection.Count)
                                {
                                    for (int x = 0; x < sp.SpatialPointCollection.Count; x++)
                                    {
                                        var pt1 = sp.SpatialPointCollection.Entry(x);
                                        var pt2 = SpatialPointCollection.Entry(x);
                                        if (pt1.Latitude == pt2.Latitude && pt1.Longitude == pt2.Longitude)
                                        {
                                            sameSP = true;
                                        }
                                        else
                                        {
                                            sameSP = false;
                                        }
                                        if (!sameSP) break;
                                    }
                                }

                                if (sameSP)
                                {
                                    cur_rate = SP_values_Prescription[i] * 10000.0;
                                    break;
                                }

                            }

                            // -1234.0 marks no match; once a ring has no matching zone,
                            // Boundary_KG stays false for that ring and all later rings, so none
                            // of them get RATE.
                            if (cur_rate == -1234.0) Boundary_KG = false;

                        }

                        // Only the ring's first vertex is checked, and its result sets EPSG_OUT
                        // for this ring and the featureset.
                        var resultCS = IMPORT.CS_CHECK(SpatialPointCollection.Entry(0).Latitude, SpatialPointCollection.Entry(0).Longitude, EPSG_OUT);

                        EPSG_OUT = resultCS.Item2;

                        if (!resultCS.Item1)
                        {
                            return (false, calcFeatSet);
                        }

                        calcFeatSet.EPSG = EPSG_OUT;

                        // The AGKID is built from the shared names, group "00", code "BEX" and the
                        // ring name.
                        var cur_name = Teltano.Utils.Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, "00", "BEX", cur_polyName, null);

                        // ToTcgPoint reprojects the ring vertices from 4326 to EPSG_OUT;
                        // attributes hold CLIENT, FARM, FIELD, AGKID and NAME.
                        var pol = new Teltano.GeoAPI.Polygon { OuterRing = IXRAREXExtension.ToTcgPoint(SpatialPointCollection, 4326, EPSG_OUT), Attributes = AddDefaultAtts(cur_polyName, null, null, null, cur_name) };

                        if (Boundary_KG)
                        {
                            pol.Attributes.Add(new Attribute("RATE", cur_rate));
                        }

                        calcFeatSet.AddFeature(pol);
                    }
                }

                if (calcFeatSet.Features.Count > 0) found_Dataset = true;
            }

            return (found_Dataset, calcFeatSet);
        }

        /// <summary>
        /// Collects obstacle polygons from two sources: inner boundary rings and obstacle-interface
        /// entries not named Multi. RATE matching works as in ExtraiBoundaries, but Boundary_KG is
        /// shared across both sources, so one unmatched polygon stops RATE for every later polygon
        /// of either kind. Inner rings get AGKID suffix "P" and obstacle entries "NP".
        /// </summary>
        private (bool, Featureset) ExtraiObstacles(CN1_OBJ fieldContent)
        {
            Featureset calcFeatSet = new Featureset(GeometryType.Polygon);
            calcFeatSet.EPSG = EPSG_OUT;
            bool found_Dataset = false;

            ICNHV2Farm Farm = null;
            m_Card.FarmCollection.IsFarmInColl(ref fieldContent.FAZENDA_ID, ref Farm);

            if (Farm == null) return (found_Dataset, calcFeatSet);

            ICNHV2Field Field = null;
            Farm.FieldCollection.IsFieldInColl(ref fieldContent.TALHAO_ID, ref Field);

            if (Field == null) return (found_Dataset, calcFeatSet);

            bool Boundary_KG = false;
            List<ICNHV2SpatialPolygon> SP_List_Prescription = new List<ICNHV2SpatialPolygon>();
            List<double> SP_values_Prescription = new List<double>();

            // Flattens prescription zones the same way as ExtraiBoundaries.
            if (Field.PrescriptionCollection != null) //rate
            {
                Boundary_KG = true;
                for (int p = 0; p < Field.PrescriptionCollection.Count; p++)
                {
                    ICNHV2Prescription pres = Field.PrescriptionCollection[p];

                    for (int i = 0; i < pres.SpatialPolygonCollection.Count; i++)
                    {
                        var sp = pres.SpatialPolygonCollection.Entry(i);
                        SP_List_Prescription.Add(sp);

                        var att = pres.AttributeCollection.Entry(i);
                        double value = Convert.ToDouble(att.Value);
                        SP_values_Prescription.Add(value);
                    }
                }
            }

            // Unlike ExtraiBoundaries, a field with no boundary still reaches the obstacle
            // interface below.
            if (Field.Boundary != null)
            {
                foreach (ICNHV2BoundaryPolygon bp in Field.Boundary.BoundaryPolygonCollection)
                {
                    if (bp.SpatialPolygon.Type == CNHV2PolygonType.CNHV2PolygonTypePolygonInner)
                    {
                        string cur_polyName = (bp.Name).ToUTF8();
                        ICNHV2SpatialPointColl SpatialPointCollection = bp.SpatialPolygon.SpatialPointCollection;

                        double cur_rate = -1234.0;

                        if (Boundary_KG)
                        {
                            for (int i = 0; i < SP_List_Prescription.Count; i++)
                            {
                                var sp = SP_List_Prescription[i];
                                bool sameSP = false;

                                if (SpatialPointCollection.Count == sp.SpatialPointCollection.Count)
                                {
                                    for (int x = 0; x < sp.SpatialPointCollection.Count; x++)
                                    {
                                        var pt1 = sp.SpatialPointCollection.Entry(x);
                                        var pt2 = SpatialPointCollection.Entry(x);
                                        if (pt1.Latitude == pt2.Latitude && pt1.Longitude == pt2.Longitude)
                                        {
                                            sameSP = true;
                                        }
                                        else
                                        {
                                            sameSP = false;
                                        }
                                        if (!sameSP) break;
                                    }
                                }

                                if (sameSP)
                                {
                                    cur_rate = SP_values_Prescription[i] * 10000.0;
                                    break;
                                }

                            }

                            if (cur_rate == -1234.0) Boundary_KG = false;

                        }

                        var resultCS = IMPORT.CS_CHECK(SpatialPointCollection.Entry(0).Latitude, SpatialPointCollection.Entry(0).Longitude, EPSG_OUT);

                        EPSG_OUT = resultCS.Item2;

                        if (!resultCS.Item1)
                        {
                            return (false, calcFeatSet);
                        }

                        calcFeatSet.EPSG = EPSG_OUT;

                        var cur_name = Teltano.Utils.Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, "00", "BIN", cur_polyName, "P");

                        var pol = new Teltano.GeoAPI.Polygon { OuterRing = IXRAREXExtension.ToTcgPoint(SpatialPointCollection, 4326, EPSG_OUT), Attributes = AddDefaultAtts(cur_polyName, null, null, null, cur_name) };

                        if (Boundary_KG)
                        {
                            pol.Attributes.Add(new Attribute("RATE", cur_rate));
                        }

                        calcFeatSet.AddFeature(pol);

                    }
                }
            }

            ICNHV2ObstacleColl ObstacleCollection = (ICNHV2ObstacleColl)Field.GetAdditionalInterface(CNHV2DAdditionalInterface.CNHV2AdditionalInterfaceObstacle);
            if (ObstacleCollection != null && ObstacleCollection.Count > 0)
            {
                foreach (ICNHV2Obstacle obst in ObstacleCollection)
                {

                    var cur_polyName = (obst.Name).ToUTF8();
                    // Obstacles named Multi are left to ExtraiGuidances, which emits them as
                    // adaptive lines.
                    if (cur_polyName != "Multi")
                    {

                        ICNHV2SpatialPointColl SpatialPointCollection = obst.SpatialPolygon.SpatialPointCollection;

                        double cur_rate = -1234.0;

                        if (Boundary_KG)
                        {
                            for (int i = 0; i < SP_List_Prescription.Count; i++)
                            {
                                var sp = SP_List_Prescription[i];
                                bool sameSP = false;

                                if (SpatialPointCollection.Count == sp.SpatialPointCollection.Count)
                                {
                                    for (int x = 0; x < sp.SpatialPointCollection.Count; x++)
                                    {
                                        var pt1 = sp.SpatialPointCollection.Entry(x);
                                        var pt2 = SpatialPointCollection.Entry(x);
                                        if (pt1.Latitude == pt2.Latitude && pt1.Longitude == pt2.Longitude)
                                        {
                                            sameSP = true;
                                        }
                                        else
                                        {
                                            sameSP = false;
                                        }
                                        if (!sameSP) break;
                                    }
                                }

                                if (sameSP)
                                {
                                    cur_rate = SP_values_Prescription[i] * 10000.0;
                                    break;
                                }

                            }

                            if (cur_rate == -1234.0) Boundary_KG = false;

                        }

                        var resultCS = IMPORT.CS_CHECK(SpatialPointCollection.Entry(0).Latitude, SpatialPointCollection.Entry(0).Longitude, EPSG_OUT);

                        EPSG_OUT = resultCS.Item2;

                        if (!resultCS.Item1)
                        {
                            return (false, calcFeatSet);
                        }

                        calcFeatSet.EPSG = EPSG_OUT;

                        var cur_name = Teltano.Utils.Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, "00", "BIN", cur_polyName, "NP");

                        var pol = new Teltano.GeoAPI.Polygon { OuterRing = IXRAREXExtension.ToTcgPoint(SpatialPointCollection, 4326, EPSG_OUT), Attributes = AddDefaultAtts(cur_polyName, null, null, null, cur_name) };

                        if (Boundary_KG)
                        {
                            pol.Attributes.Add(new Attribute("RATE", cur_rate));
                        }

                        calcFeatSet.AddFeature(pol);
                    }
                }
            }

            // found_Dataset is true when either source added a polygon.
            if (calcFeatSet.Features.Count > 0) found_Dataset = true;

            return (found_Dataset, calcFeatSet);
        }

        /// <summary>
        /// Builds line features either for a guidance group or for the field's Multi obstacles. A
        /// non-null OBJ_ID selects every guidance with that SwathGroup; a null OBJ_ID comes from an
        /// adaptive entry that AnalisaCartao made from an obstacle named Multi, and every such
        /// obstacle's ring is emitted as a line.
        /// </summary>
        private (bool, Featureset) ExtraiGuidances(CN1_OBJ fieldContent)
        {
            Featureset calcFeatSet = new Featureset(GeometryType.Line);
            calcFeatSet.EPSG = EPSG_OUT;

            bool found_Dataset = false;

            ICNHV2Farm Farm = null;
            m_Card.FarmCollection.IsFarmInColl(ref fieldContent.FAZENDA_ID, ref Farm);

            if (Farm == null) return (found_Dataset, calcFeatSet);

            ICNHV2Field Field = null;
            Farm.FieldCollection.IsFieldInColl(ref fieldContent.TALHAO_ID, ref Field);

            if (Field == null) return (found_Dataset, calcFeatSet);

            if (fieldContent.OBJ_ID != null)
            {
                List<ICNHV2Guidance> guid_aux = new List<ICNHV2Guidance>();

                foreach (ICNHV2Guidance guid in Field.GuidanceCollection)
                {
                    if (guid.SwathGroup != fieldContent.OBJ_ID) continue;
                    guid_aux.Add(guid);
                }

                for (int a = 0; a < guid_aux.Count; a++)
                {
                    // Applies the same head-duplicate skip as AnalisaCartao, within the collected
                    // group.
                    if ((a == 0 & guid_aux.Count > 1) && (guid_aux[0].SUID == guid_aux[1].SUID)) continue;

                    ICNHV2Guidance guidance = guid_aux[a];
                    var cur_name = (guidance.Name).ToUTF8();
                    var SpatialPointCollection = guidance.SpatialPointCollection;

                    // Only the first point of each line is checked, and its result sets EPSG_OUT
                    // for the line and the featureset.
                    var resultCS = IMPORT.CS_CHECK(SpatialPointCollection.Entry(0).Latitude, SpatialPointCollection.Entry(0).Longitude, EPSG_OUT);

                    EPSG_OUT = resultCS.Item2;

                    if (!resultCS.Item1)
                    {
                        return (false, calcFeatSet);
                    }

                    calcFeatSet.EPSG = EPSG_OUT;

                    var agkid = "";

                    // Line and Curve get LAB and CAB ids under group "00"; MultiSwathPlus gets ADA
                    // with the group number from ExtractAdaptiveGroupNumber, called with an empty
                    // field list. Other swath types leave the AGKID as an empty string, which
                    // AddDefaultAtts still writes because it is not null.
                    switch (guidance.SwathType)
                    {
                        case (CNHV2SwathType.CNHV2SwathTypeLine):
                            agkid = Teltano.Utils.Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, "00", "LAB", cur_name, null);
                            break;

                        case (CNHV2SwathType.CNHV2SwathTypeCurve):
                            agkid = Teltano.Utils.Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, "00", "CAB", cur_name, null);
                            break;

                        case (CNHV2SwathType.CNHV2SwathTypeMultiSwathPlus):
                            var AdaptiveGroup_id = Teltano.FieldData.AdaptiveCurveExtension.ExtractAdaptiveGroupNumber(new List<Teltano.FieldData.Field>(), CLIENTE, FAZENDA, TALHAO, guidance.Name).Item2;
                            agkid = Teltano.Utils.Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, AdaptiveGroup_id, "ADA", cur_name, null);
                            break;
                    }

                    var lin = new Teltano.GeoAPI.Line { Points = IXRAREXExtension.ToTcgPoint(SpatialPointCollection, 4326, EPSG_OUT), Attributes = AddDefaultAtts(cur_name, null, null, null, agkid) };

                    calcFeatSet.AddFeature(lin);
                }

                // Set true once the field is found, even when the group matched no guidance and no
                // line was added.
                found_Dataset = true;

            }
            else
            {
                ICNHV2ObstacleColl ObstacleCollection = (ICNHV2ObstacleColl)Field.GetAdditionalInterface(CNHV2DAdditionalInterface.CNHV2AdditionalInterfaceObstacle);
                if (ObstacleCollection != null && ObstacleCollection.Count > 0)
                {
                    foreach (ICNHV2Obstacle obst in ObstacleCollection)
                    {

                        var cur_polyName = (obst.Name).ToUTF8();
                        if (cur_polyName == "Multi")
                        {

                            ICNHV2SpatialPointColl SpatialPointCollection = obst.SpatialPolygon.SpatialPointCollection;

                            var resultCS = IMPORT.CS_CHECK(SpatialPointCollection.Entry(0).Latitude, SpatialPointCollection.Entry(0).Longitude, EPSG_OUT);

                            EPSG_OUT = resultCS.Item2;

                            if (!resultCS.Item1)
                            {
                                return (false, calcFeatSet);
                            }

                            calcFeatSet.EPSG = EPSG_OUT;

                            // Obstacle-based adaptives take their group number from the obstacle
                            // name, which here is always "Multi".
                            var AdaptiveGroup_id = Teltano.FieldData.AdaptiveCurveExtension.ExtractAdaptiveGroupNumber(new List<Teltano.FieldData.Field>(), CLIENTE, FAZENDA, TALHAO, cur_polyName).Item2;
                            var agkid = Teltano.Utils.Database.CreateAGKID(CLIENTE, FAZENDA, TALHAO, AdaptiveGroup_id, "ADA", cur_polyName, null);

                            var lin = new Teltano.GeoAPI.Line { Points = IXRAREXExtension.ToTcgPoint(SpatialPointCollection, 4326, EPSG_OUT), Attributes = AddDefaultAtts(cur_polyName, null, null, null, agkid) };

                            calcFeatSet.AddFeature(lin);
                        }
                    }

                    // Set true whenever the obstacle interface has any entry, even if none is
                    // named Multi.
                    found_Dataset = true;

                }
            }




            return (found_Dataset, calcFeatSet);
        }

        /// <summary>
        /// Builds attributes from the current CLIENTE, FAZENDA and TALHAO fields plus each optional
        /// value that is not null, in the order CLIENT, FARM, FIELD, AGKID, NAME, OPERATION,
        /// PRODUCT, DATE. Callers in this class pass only the name and the AGKID.
        /// </summary>
        private List<Attribute> AddDefaultAtts(string NOME = null, string OPERACAO = null, string PRODUTO = null, DateTime? DATA = null, string AGKID = null)
        {
            List<Attribute> atts = new List<Attribute>() { new Attribute("CLIENT", CLIENTE), new Attribute("FARM", FAZENDA), new Attribute("FIELD", TALHAO) };

            if (AGKID != null) atts.Add(new Attribute("AGKID", AGKID));

            if (NOME != null)
            {
                atts.Add(new Attribute("NAME", NOME));
            }

            if (OPERACAO != null)
            {
                atts.Add(new Attribute("OPERATION", OPERACAO));
            }

            if (PRODUTO != null)
            {
                atts.Add(new Attribute("PRODUCT", PRODUTO));
            }

            if (DATA != null)
            {
                // DATE is stored in local time.
                atts.Add(new Attribute("DATE", DATA.Value.ToLocalTime()));
            }

            return atts;
        }

        /// <summary>
        /// Creates the card with the licence key and opens the constructor's folder. It returns
        /// false only when no instance was created; the result of OpenCard is not inspected.
        /// </summary>
        internal bool InstanciaCartao()
        {
            CNHV2ClassFactory.CreateInstanceLic(_lic_key, out m_Card);

            m_Card?.OpenCard(nomeDir);

            if (m_Card is null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores the folder and the starting output EPSG; no card exists until InstanciaCartao
        /// runs.
        /// </summary>
        public IXRAREX(string folder, int EPSG_PROJ)
        {
            nomeDir = folder;
            EPSG_OUT = EPSG_PROJ;
        }
    }
}
