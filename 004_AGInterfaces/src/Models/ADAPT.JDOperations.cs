/*
 * Reads one field operation's logged ADAPT data and turns its GPS points into a point featureset,
 * returning whether any point was imported. It first walks the catalog from the first equipment
 * configuration's two connectors to name the machine and the implement, and to read an implement
 * width in meters. For each operation data block it then checks the coordinate system on the first
 * non-zero point, collects product names, and turns each spatial record into a SpatialValue with
 * normalized attributes. The blocks are joined and grouped by product id, and only the group
 * matching the operation's product goes to ToFeatureset. The point counters, EPSG_OUT and
 * _impWidth are class fields that are updated along the way.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using AgGateway.ADAPT.PluginManager;
using AgGateway.ADAPT.Representation.DomainMapping;

using AgGateway.ADAPT.ApplicationDataModel.Logistics;

using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;

using AgGateway.ADAPT.Representation.UnitSystem.ExtensionMethods;


using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Teltano.IXRAREX;
using Teltano.FieldData;
using Teltano.GeoAPI;
using Teltano.WELBEBEX;
using Teltano.PRIVEREX;
using Teltano.Utils;
using AgGateway.ADAPT.ISOv4Plugin;


using Teltano.ISOXML;
using Teltano.IO;
using Teltano.JD;
using Teltano.Licensing;
using Teltano.Shapefile;


using AdaptPoint = AgGateway.ADAPT.ApplicationDataModel.Shapes.Point;

namespace AGInterfaces.Models
{
    internal partial class ADAPT
    {
        /// <summary>
        /// Returns (carregou, dados). carregou is true when the imported-point counter field is
        /// above zero at the end. dados is the featureset built from the operation's own product
        /// group, or an empty point featureset when no group is built or the coordinate check
        /// fails. Only operacao.LOGS[0] is used for the equipment lookup and for releasing spatial
        /// data; the points come from operacao.LOPDATAS.
        /// </summary>
        private (bool, Featureset) ExtraiDadosOperacaoJD(OperacaoCampo operacao)
        {
            // Starts empty and is returned as is on the early exit or when no spatial values were
            // gathered.
            Featureset dados = new Featureset(GeometryType.Point);
            bool carregou = false;

            // Target unit for every width conversion below; ToInternalUom turns it into the form
            // ConvertToUnit needs to express implement and working widths in meters.
            UnitOfMeasure meterUnit = new UnitOfMeasure
            {
                Code = "m",
                Dimension = UnitOfMeasureDimensionEnum.LINEAR,
                IsReferenceForDimension = false,
                Offset = 0,
                Scale = 0
            };

            // Grows by concatenation once per operation data block. Each block adds either its
            // kept points or, when it kept none, its set-aside ones.
            SpatialValue[] spatialValues = new SpatialValue[0];

            // Running record counter shared by all blocks and never reset per block, so the
            // thinning pattern below carries on across block boundaries.
            int n = 0;
            // Implement width in meters. It starts at zero and may be set from the implement
            // configuration. It falls back to the width from section processing, and it only grows
            // while points report wider working widths. Its final value is stored in _impWidth.
            double impWidth = 0;


            // Indexing requires LOGS to hold at least one logged data item.
            LoggedData jdData = operacao.LOGS[0];

            string e_machine = string.Empty;
            string implement = string.Empty;

            // Subtracted from elevation for planting and seeding points; at zero it leaves the
            // elevation unchanged.
            double? Z0 = 0;

            // Equipment names and width come only from the first configuration in the group; other
            // configurations are not read.
            if ((jdData.EquipmentConfigurationGroup != null) && (jdData.EquipmentConfigurationGroup.EquipmentConfigurations?.Count > 0))
            {
                EquipmentConfiguration jdConfig00 = jdData.EquipmentConfigurationGroup.EquipmentConfigurations[0];
                int connector01 = jdConfig00.Connector1Id;

                // Connector1 leads to the machine through connector, then device element
                // configuration, then device element. Each step is matched by ReferenceId and
                // takes the first match.
                var connector_machine = _dataModel.Catalog.Connectors.Where(x => x.Id.ReferenceId == connector01).ToList();

                if (connector_machine.Count > 0)
                {
                    var element_configs = _dataModel.Catalog.DeviceElementConfigurations.Where(x => x.Id.ReferenceId == connector_machine[0].DeviceElementConfigurationId).ToList();
                    if (element_configs.Count > 0)
                    {
                        var devices = _dataModel.Catalog.DeviceElements.Where(x => x.Id.ReferenceId == element_configs[0].DeviceElementId).ToList();
                        if (devices.Count > 0)
                        {
                            var equip = devices[0];
                            // A Machine element names the machine; any other element type behind
                            // the first connector is taken as the implement instead.
                            if (equip.DeviceElementType == DeviceElementTypeEnum.Machine)
                            {
                                if (equip.Description != null)
                                {
                                    e_machine = equip.Description;
                                }
                                else if (equip.SerialNumber != null)
                                {
                                    e_machine = equip.SerialNumber;
                                }
                                // An empty name, or the label autopropelido compared in lower
                                // case, is replaced by the device model's description when that
                                // description is not empty.
                                if (string.IsNullOrEmpty(e_machine) || (e_machine.ToLowerInvariant() == "autopropelido"))
                                {
                                    var devices2 = _dataModel.Catalog.DeviceModels.Where(x => x.Id.ReferenceId == equip.DeviceModelId).ToList();
                                    if (devices2.Count > 0)
                                    {
                                        var equip2 = devices2[0];
                                        if (!string.IsNullOrEmpty(equip2.Description))
                                            e_machine = equip2.Description;
                                    }
                                }
                            }
                            else
                            {
                                if (equip.Description != null)
                                {
                                    implement = equip.Description;
                                }
                                else
                                {
                                    implement = equip.SerialNumber;
                                }
                            }
                        }
                    }

                }
                // A missing Connector2Id is replaced with 9999 before the lookup, and the
                // implement branch runs only if some connector has that ReferenceId.
                int connector02 = (jdConfig00.Connector2Id == null ? 9999 : Convert.ToInt32(jdConfig00.Connector2Id));
                var connector_implement = _dataModel.Catalog.Connectors.Where(x => x.Id.ReferenceId == connector02).ToList();

                if (connector_implement.Count > 0)
                {
                    var element_configs = _dataModel.Catalog.DeviceElementConfigurations.Where(x => x.Id.ReferenceId == connector_implement[0].DeviceElementConfigurationId).ToList();
                    if (element_configs.Count > 0)
                    {
                        // The first configuration behind the second connector is read as an
                        // ImplementConfiguration by a direct cast.
                        var implementConfig = (ImplementConfiguration)element_configs[0];
                        if (implementConfig?.Width != null)
                        {
                            // Width is taken in meters unless its representation is vrRowWidth. In
                            // that case PhysicalWidth is used when present, and when neither fits
                            // impWidth stays as it was. Example: a Width of 30 ft becomes about
                            // 9.144 m.
                            if (implementConfig.Width.Representation.Code != "vrRowWidth")
                            {
                                impWidth = implementConfig.Width.Value.ConvertToUnit(meterUnit.ToInternalUom());
                            }
                            else if (implementConfig?.PhysicalWidth != null)
                            {
                                impWidth = implementConfig.PhysicalWidth.Value.ConvertToUnit(meterUnit.ToInternalUom());
                            }
                        }

                        // The implement name prefers Description, then SerialNumber, then the
                        // device model's description. It overrides any name set from the first
                        // connector.
                        var devices = _dataModel.Catalog.DeviceElements.Where(x => x.Id.ReferenceId == element_configs[0].DeviceElementId).ToList();
                        if (devices.Count > 0)
                        {
                            var equip = devices[0];
                            if (equip.Description != null)
                            {
                                implement = equip.Description;
                            }
                            else
                            {
                                implement = equip.SerialNumber;
                            }
                            if (string.IsNullOrEmpty(implement))
                            {
                                var devices2 = _dataModel.Catalog.DeviceModels.Where(x => x.Id.ReferenceId == equip.DeviceModelId).ToList();
                                if (devices2.Count > 0)
                                {
                                    implement = devices2[0].Description;
                                }
                            }
                        }

                    }

                }
            }

            // Falls back to the catalog description when neither connector gave a machine name,
            // including when there is no equipment configuration at all.
            if (string.IsNullOrEmpty(e_machine))
            {
                e_machine = _dataModel.Catalog.Description;
            }

            /////*START - PROCESSANDO PRODUTO PARA MISTURA***/

            foreach (OperationData data in operacao.LOPDATAS)
            {
                // First pass over the block's records uses only the first point with non-zero
                // latitude and longitude, to check the coordinate system through IMPORT.CS_CHECK.
                // An invalid system ends the whole method with the empty featureset. An exception
                // counts one invalid point and skips the entire block, including its products and
                // points.
                try
                {
                    foreach (var firstPoint in data.GetSpatialRecords())
                    {
                        if (firstPoint != null)
                        {
                            // Geometry is read as an ADAPT Point, with latitude from Y and
                            // longitude from X; any other geometry type makes the cast throw into
                            // the catch below.
                            var firstLatitude = ((AdaptPoint)firstPoint.Geometry).Y;
                            var firstLongitude = ((AdaptPoint)firstPoint.Geometry).X;
                            if ((firstLatitude != 0) && (firstLongitude != 0))
                            {
                                var (sistemaValido, epsg) = IMPORT.CS_CHECK(firstLatitude, firstLongitude, EPSG_OUT);
                                // EPSG_OUT is a field, so the code returned for one block becomes
                                // the input of the next block's check and the final EPSG given to
                                // ToFeatureset.
                                EPSG_OUT = epsg;
                                if (!sistemaValido)
                                {
                                    return (false, dados);
                                }
                                dados.EPSG = EPSG_OUT;
                                break;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    _qtPtsInvalidos++;
                    continue;
                }

                List<string> listaProdutos = new List<string>();
                List<SpatialValue> spatialValuesAux01 = new List<SpatialValue>();
                List<SpatialValue> spatialValuesAux02 = new List<SpatialValue>();

                //*START - LARGURA DO IMPLEMENTO */
                var impWidthOri = impWidth;
                // Section processing reports a width through its out parameter and yields the
                // working data per section. metersSec groups that working data by key and is read
                // for every point below.
                var sectionMeters = ProcessImplementSections(data, _catalog, out impWidth);
                var metersSec = GetMetersBySection(sectionMeters);
                // Puts back the width held before the call when it was positive and differs, so a
                // configured or earlier width wins and the section width counts only while
                // impWidth was zero. Example: 12 before and 10 after gives 12; 0 before and 10
                // after gives 10.
                if ((impWidth != impWidthOri) && (impWidthOri > 0))
                {
                    impWidth = impWidthOri;
                }

                // Builds an ordered list of distinct product names for the block. Only its first
                // entry is later attached to points, and only when attributes are enabled.
                if (data.ProductIds != null)
                {
                    foreach (var prod in data.ProductIds)
                    {
                        var product = _catalog.Products.FirstOrDefault(x => x.Id.ReferenceId == prod);
                        if (product != null)
                        {
                            // A mix is named by joining its ingredients' descriptions with ' + '
                            // and trimming the trailing separator, so ingredients A and B give 'A
                            // + B'. Ingredients with an empty description are left out of the
                            // name.
                            if (product.ProductType == ProductTypeEnum.Mix)
                            {
                                var mix = (MixProduct)product;
                                string nomeProd = string.Empty;
                                foreach (var item in mix.ProductComponents)
                                {
                                    var ingrediente = _catalog.Products.FirstOrDefault(x => x.Id.ReferenceId == item.IngredientId);
                                    if (!string.IsNullOrEmpty(ingrediente.Description))
                                        nomeProd += ingrediente.Description + " + ";
                                }
                                if (nomeProd.EndsWith(" + "))
                                {
                                    nomeProd = nomeProd.Substring(0, nomeProd.Length - 3);
                                }
                                if (!listaProdutos.Contains(nomeProd))
                                {
                                    listaProdutos.Add(nomeProd);
                                }
                            }
                            else
                            {
                                // Crop varieties and harvested commodities are named by their
                                // crop's Name, not the product description; other crop product
                                // classes add no name.
                                if (product.ProductType == ProductTypeEnum.Crop)
                                {
                                    if (product is CropVarietyProduct)
                                    {
                                        CropVarietyProduct variedade = (CropVarietyProduct)product;
                                        var crop = _catalog.Crops.FirstOrDefault(x => x.Id.ReferenceId == variedade.CropId);
                                        if (!listaProdutos.Contains(crop.Name))
                                        {
                                            listaProdutos.Add(crop.Name);
                                        }
                                    }
                                    else if (product is HarvestedCommodityProduct)
                                    {
                                        HarvestedCommodityProduct comodity = (HarvestedCommodityProduct)product;
                                        var crop = _catalog.Crops.FirstOrDefault(x => x.Id.ReferenceId == comodity.CropId);

                                        if (!listaProdutos.Contains(crop.Name))
                                        {
                                            listaProdutos.Add(crop.Name);
                                        }
                                    }
                                }
                                else
                                {
                                    // Any other product type is named by its own Description, with
                                    // duplicates skipped.
                                    if (!listaProdutos.Contains(product.Description))
                                    {
                                        listaProdutos.Add(product.Description);
                                    }
                                }
                            }
                        }

                    }
                }


                // Second pass over the same records builds the SpatialValues. One try covers the
                // whole loop, so an exception on any point counts one invalid point and drops that
                // point and all later points of the block. Points already collected are kept.
                try
                {
                    var jdPoints = data.GetSpatialRecords();

                    foreach (var jdPoint in jdPoints)
                    {
                        n++;
                        if (_percent != 100)
                        {
                            // When _percent is not 100, a record is kept only when n modulo _fator
                            // equals 1. Example: with _fator 4, records 1, 5, 9 and so on of the
                            // running count are kept.
                            var x = n % _fator;
                            if (x == 0 || x > 1)
                            {
                                continue;
                            }
                        }
                        // Counted as imported before the zero-coordinate check, which takes it
                        // back out; the ignore and fallback steps below adjust this counter again.
                        _qtPontosImportados++;

                        List<MeterValue> meterValues = new List<MeterValue>();
                        List<string> meterNames = new List<string>();
                        var latitude = ((AdaptPoint)jdPoint.Geometry).Y;
                        var longitude = ((AdaptPoint)jdPoint.Geometry).X;

                        // Points with either coordinate exactly zero are dropped and uncounted.
                        if ((latitude == 0) || (longitude == 0))
                        {
                            _qtPontosImportados--;
                            continue;
                        }

                        var Z = ((AdaptPoint)jdPoint.Geometry).Z;

                        if ((data.OperationType == OperationTypeEnum.Planting) || (data.OperationType == OperationTypeEnum.Seeding))
                        {
                            Z = Z - Z0;
                        }

                        var rtime = jdPoint.Timestamp;
                        // The record's timestamp is converted to local time before it is stored.
                        var timestamp = rtime.ToLocalTime();
                        var signalType = jdPoint.SignalType?.Value.Value ?? "";

                        // Signal type strings longer than 13 characters keep only the part from
                        // index 13 onward. Shorter ones are used whole, and a missing signal type
                        // becomes an empty string.
                        if (signalType.Length > 13)
                        {
                            signalType = signalType.Substring(13);
                        }

                        // With attributes enabled, each point gets machine, signal, coordinates,
                        // elevation and meter readings; otherwise it gets only position,
                        // elevation, time and the operation's product.
                        if (ckbAtts)
                        {
                            // meterValues is new for each point, so these lookups find nothing and
                            // the fixed attributes are always added first, in this order.
                            var machineValue = meterValues.Find(x => x.key == IMPORT.MACHINE_ATT);
                            if (machineValue == null)
                            {
                                machineValue = new MeterValue
                                {
                                    key = IMPORT.MACHINE_ATT,
                                    value = e_machine
                                };
                                meterValues.Add(machineValue);
                            }
                            var signalValue = meterValues.Find(x => x.key == IMPORT.SIGNAL_ATT);
                            if (signalValue == null)
                            {
                                signalValue = new MeterValue
                                {
                                    key = IMPORT.SIGNAL_ATT,
                                    value = signalType
                                };
                                meterValues.Add(signalValue);
                            }

                            var latitudeValue = meterValues.Find(x => x.key == "Latitude");
                            if (latitudeValue == null)
                            {
                                latitudeValue = new MeterValue
                                {
                                    key = "Latitude",
                                    value = latitude.ToString(_invariantCulture)
                                };
                                meterValues.Add(latitudeValue);
                            }
                            var longitudeValue = meterValues.Find(x => x.key == "Longitude");
                            if (longitudeValue == null)
                            {
                                longitudeValue = new MeterValue
                                {
                                    key = "Longitude",
                                    value = longitude.ToString(_invariantCulture)
                                };
                                meterValues.Add(longitudeValue);
                            }
                            // Z.Value throws when the point has no elevation, and the surrounding
                            // catch then gives up the rest of the block.
                            var elevationValue = meterValues.Find(x => x.key == IMPORT.ELEVATION_ATT);
                            if (elevationValue == null)
                            {
                                elevationValue = new MeterValue
                                {
                                    key = IMPORT.ELEVATION_ATT,
                                    value = Z.Value.ToString(_invariantCulture)
                                };
                                meterValues.Add(elevationValue);
                            }

                            // Every working data of every section is read. The same representation
                            // code can appear in several sections, and the merge at the end of
                            // this loop decides which reading is kept.
                            foreach (var key in metersSec.Keys)
                            {
                                var listaRates = metersSec[key];

                                foreach (var workingData in listaRates)
                                {
                                    // Records with no reading for this working data add nothing.
                                    var meterReading = jdPoint.GetMeterValue(workingData);
                                    if (meterReading != null)
                                    {
                                        var objMeterValue = new MeterValue();

                                        objMeterValue.key = workingData.Representation.Code;

                                        // For planting and seeding only the recording and
                                        // task-controller status meters pass; for other operations
                                        // every meter with a reading passes. Since && binds
                                        // tighter than ||, the test is (not planting and not
                                        // seeding) or status key.
                                        if ((data.OperationType != OperationTypeEnum.Planting)
                                            && (data.OperationType != OperationTypeEnum.Seeding)
                                            || ((objMeterValue.key == "dtRecordingStatus") || (objMeterValue.key == "dtTaskControllerStatus")))
                                        {
                                            if (workingData is EnumeratedWorkingData)
                                            {
                                                // Enumerated readings store the enumeration value
                                                // and its code. The value is then swapped for the
                                                // member Name from the internal representation when
                                                // a member's DomainId matches it.
                                                var eValue = meterReading as EnumeratedValue;
                                                objMeterValue.value = eValue != null ? eValue.Value.Value.ToString(_invariantCulture) : "";
                                                objMeterValue.unit = eValue != null ? eValue.Value.Code.ToString(_invariantCulture) : "";
                                                var dm = eValue?.Representation.ToInternalRepresentation();
                                                var xEnumValue = dm?.EnumerationMembers.FirstOrDefault(x => x.DomainId == objMeterValue.value)?.Name ?? "";
                                                if (!string.IsNullOrEmpty(xEnumValue))
                                                {
                                                    objMeterValue.value = xEnumValue;
                                                }
                                                // Task-controller status is folded into
                                                // dtRecordingStatus: dtiTaskStatusOff becomes Off
                                                // with unit 5004, and every other value becomes On
                                                // with unit 5003. The WORKSTATUS filter and the
                                                // merge rule below test this unit code, not the
                                                // value text.
                                                if (objMeterValue.key == "dtTaskControllerStatus")
                                                {
                                                    objMeterValue.key = "dtRecordingStatus";
                                                    if (objMeterValue.value == "dtiTaskStatusOff")
                                                    {
                                                        objMeterValue.value = "Off";
                                                        objMeterValue.unit = "5004";
                                                    }
                                                    else
                                                    {
                                                        objMeterValue.value = "On";
                                                        objMeterValue.unit = "5003";
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // Numeric readings keep the value and the unit code
                                                // as invariant-culture strings, and stay empty when
                                                // the reading is not numeric.
                                                var nValue = meterReading as NumericRepresentationValue;
                                                objMeterValue.value = nValue != null ? nValue.Value?.Value.ToString(_invariantCulture) : "";
                                                objMeterValue.unit = nValue != null ? nValue.Value?.UnitOfMeasure.Code?.ToString(_invariantCulture) : "";



                                                // Rate, yield and speed meters are normalized to
                                                // metric units. Actual rates and target or set-point
                                                // rates fold into two shared keys, so mass, volume
                                                // and seed rates all land under the same attribute
                                                // names.
                                                if (objMeterValue.key == "vrAppRateMassActual" || objMeterValue.key == "vrAppRateMassTarget" ||
                                                    objMeterValue.key == "vrAppRateVolumeActual" || objMeterValue.key == "vrAppRateVolumeTarget" || objMeterValue.key == "vrAppRateVolumeSetPoint" ||
                                                    objMeterValue.key == "vrSeedRateMassActual" || objMeterValue.key == "vrSeedRateMassTarget" ||
                                                    objMeterValue.key == "vrSeedRateSeedsActual" || objMeterValue.key == "vrSeedRateSeedsTarget" || objMeterValue.key == "vrSeedRateSeedsSetPoint" ||
                                                    objMeterValue.key == "vrAreaProductivity" || objMeterValue.key == "vrMassProductivity" ||
                                                    objMeterValue.key == "vrYieldWetMassFlow" || objMeterValue.key == "vrYieldMassPerArea" ||
                                                    objMeterValue.key == "vrYieldWetMassPerArea" || objMeterValue.key == "vrYieldWetMass" ||
                                                    objMeterValue.key == "vrYieldRawMassCanePerArea" || objMeterValue.key == "vrYieldRawMassCane" ||
                                                    objMeterValue.key == "vrWheelSpeed" || objMeterValue.key == "vrVehicleSpeed"
                                                    || objMeterValue.key == "vrGPSSpeed"
                                                    )
                                                {
                                                    if (objMeterValue.key == "vrAppRateMassActual" || objMeterValue.key == "vrAppRateVolumeActual"
                                                        || objMeterValue.key == "vrSeedRateMassActual" || objMeterValue.key == "vrSeedRateSeedsActual")
                                                    {
                                                        objMeterValue.key = IMPORT.RATEACTUAL_ATT;
                                                    }
                                                    else if (objMeterValue.key == "vrAppRateMassTarget" || objMeterValue.key == "vrAppRateVolumeTarget" || objMeterValue.key == "vrAppRateVolumeSetPoint"
                                                        || objMeterValue.key == "vrSeedRateMassTarget" || objMeterValue.key == "vrSeedRateSeedsTarget" || objMeterValue.key == "vrSeedRateSeedsSetPoint")
                                                    {
                                                        objMeterValue.key = IMPORT.RATETARGET_ATT;
                                                    }

                                                    // The ADAPT unit code is mapped to a unit name, and
                                                    // the chain below picks a target. Volume per area
                                                    // goes to l/ha, volume to l, mass per area to kg/ha
                                                    // and mass to kg. Mass flow goes to kg/hr or kg/s,
                                                    // area rate to ha/hr, seeds/ac to seeds/ha, ac to ha
                                                    // and speed to km/h. Any other unit maps to itself.
                                                    var unit = TeltanoMath.UnitNameFromAdapt(nValue.Value?.UnitOfMeasure?.Code);
                                                    var novaUnit = unit;



                                                    if (unit == "mm3/m2" || unit == "cm3/m2" || unit == "l/m2" || unit == "ml/ha")
                                                    {
                                                        novaUnit = "l/ha";
                                                    }
                                                    else if (unit == "mm3" || unit == "cm3" || unit == "m3")
                                                    {
                                                        novaUnit = "l";
                                                    }
                                                    else if (unit == "mg/m2" || unit == "g/m2" || unit == "g/ha" || unit == "mg/ha" || unit == "lb/ac" || unit == "lb/ha")
                                                    {
                                                        novaUnit = "kg/ha";
                                                    }
                                                    else if (unit == "mg" || unit == "g" || unit == "lb")
                                                    {
                                                        novaUnit = "kg";
                                                    }
                                                    else if (unit == "lb/hr")
                                                    {
                                                        novaUnit = "kg/hr";
                                                    }
                                                    else if (unit == "mg/s" || unit == "mg/sec" || unit == "g/s" || unit == "g/sec" || unit == "lb/s" || unit == "lb/sec")
                                                    {
                                                        novaUnit = "kg/s";
                                                    }
                                                    else if (unit == "ac/h" || unit == "ac/hr")
                                                    {
                                                        novaUnit = "ha/hr";
                                                    }
                                                    else if (unit == "seeds/ac")
                                                    {
                                                        novaUnit = "seeds/ha";
                                                    }
                                                    else if (unit == "ac")
                                                    {
                                                        novaUnit = "ha";
                                                    }
                                                    else if (unit == "m/s" || unit == "m/sec" || unit == "meters per second" || unit == "mi/h" || unit == "mi/hr")
                                                    {
                                                        novaUnit = "km/h";
                                                    }

                                                    // A value of exactly '0' skips conversion and only
                                                    // takes the new unit name. Any other value goes
                                                    // through ConvertUnit from the original unit to the
                                                    // target. For example, 10 lb/ac is asked for in
                                                    // kg/ha, about 11.21.
                                                    if (objMeterValue.value != "0")
                                                    {
                                                        var tempValor = Teltano.Utils.TeltanoMath.ConvertUnit(objMeterValue.value, unit, novaUnit);

                                                        objMeterValue.value = tempValor;
                                                        objMeterValue.unit = novaUnit;
                                                    }
                                                    else
                                                    {
                                                        objMeterValue.unit = novaUnit;
                                                    }
                                                }
                                                else if (objMeterValue.key == "0046" || objMeterValue.key == "vrWorkingWidthActual")
                                                {
                                                    // Working width readings, key 0046 or
                                                    // vrWorkingWidthActual, are converted to meters and
                                                    // raise impWidth to the widest seen. The stored
                                                    // value is then impWidth itself, so a point reports
                                                    // the running maximum rather than its own reading.
                                                    // Example: readings 9, 12, 10 store 9, 12, 12.
                                                    var dblRaw = nValue.Value.ConvertToUnit(meterUnit.ToInternalUom());
                                                    objMeterValue.unit = "m";
                                                    if (impWidth < dblRaw)
                                                    {
                                                        impWidth = dblRaw;
                                                    }
                                                    // When impWidth is still not positive, the reading
                                                    // keeps its original value string but is labeled m.
                                                    if (impWidth > 0)
                                                    {
                                                        objMeterValue.value = impWidth.ToString(_invariantCulture);
                                                    }
                                                }

                                                else
                                                {
                                                    // Other numeric meters keep their value and only
                                                    // have the unit code turned into a unit name.
                                                    objMeterValue.unit = Teltano.Utils.TeltanoMath.UnitNameFromAdapt(objMeterValue.unit);
                                                }
                                            }

                                            // Merge by key: the first reading for a key wins,
                                            // except that an On status (5003) replaces an earlier
                                            // Off (5004). So a point counts as recording when any
                                            // section reports On.
                                            var xFindIndex = meterValues.FindIndex(x => x.key == objMeterValue.key);
                                            if (xFindIndex == -1)
                                            {
                                                meterValues.Add(objMeterValue);
                                                meterNames.Add(objMeterValue.key);
                                            }
                                            else
                                            {
                                                var objOld = meterValues[xFindIndex];
                                                if (objMeterValue.unit == "5003" & objOld.unit == "5004")
                                                {
                                                    meterValues[xFindIndex] = objMeterValue;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // vrWidth is attached whenever a positive width is known, whether it
                            // came from configuration, sections or readings.
                            if (impWidth > 0)
                            {
                                var widthValue = meterValues.Find(x => x.key == "vrWidth");
                                if (widthValue == null)
                                {
                                    widthValue = new MeterValue
                                    {
                                        key = "vrWidth",
                                        value = impWidth.ToString(_invariantCulture),
                                        unit = "m"
                                    };
                                    meterValues.Add(widthValue);
                                }
                            }

                            // Points with no status reading default to On, so the filter below
                            // never treats them as off.
                            var recordingStatus = meterValues.Find(x => x.key == "dtRecordingStatus");
                            if (recordingStatus == null)
                            {
                                recordingStatus = new MeterValue();
                                recordingStatus.key = "dtRecordingStatus";
                                recordingStatus.unit = "5003";
                                recordingStatus.value = "On";
                                meterValues.Add(recordingStatus);
                            }

                            // Points take the block's first product name, or an empty string when
                            // none was found.
                            string prod = "";
                            if (listaProdutos.Count > 0)
                            {
                                prod = listaProdutos[0];
                            }

                            var ignora = false;
                            // When WORKSTATUS is false, Off points are set aside. The imported
                            // counter is reversed, the ignored counter is raised, and the point
                            // goes to the second list.
                            if (!WORKSTATUS)
                            {
                                var statusValue = meterValues.Find(x => x.key == "dtRecordingStatus");
                                if ((statusValue != null) && (statusValue.unit == "5004"))
                                {
                                    _qtPontosImportados--;
                                    _qtPontosIgnorados++;
                                    ignora = true;
                                }
                            }

                            SpatialValue objSpatialValue = new SpatialValue
                            {
                                productId = prod,
                                latitude = latitude,
                                longitude = longitude,
                                elevation = Z,
                                atts = meterValues,
                                timeStamp = timestamp
                            };
                            // Kept and set-aside points go to separate lists so that the block can
                            // fall back to the set-aside ones.
                            if (!ignora)
                            {
                                lock (spatialValuesAux01)
                                {
                                    spatialValuesAux01.Add(objSpatialValue);
                                }
                            }
                            else
                            {
                                lock (spatialValuesAux02)
                                {
                                    spatialValuesAux02.Add(objSpatialValue);
                                }
                            }
                        }
                        else
                        {
                            // Without attributes, points carry the operation's product id and an
                            // empty attribute list, and no status filtering applies.
                            SpatialValue objSpatialValue = new SpatialValue
                            {
                                productId = operacao.PRODUTO,
                                latitude = latitude,
                                longitude = longitude,
                                elevation = Z,
                                atts = meterValues,
                                timeStamp = timestamp
                            };
                            lock (spatialValuesAux01)
                            {
                                spatialValuesAux01.Add(objSpatialValue);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    _qtPtsInvalidos++;
                }
                List<SpatialValue> spatialValuesAux = new List<SpatialValue>();

                // A block with at least one kept point adds only those. A block whose points were
                // all set aside adds all of them and puts their count back into the imported
                // counter, so a block that is fully off is not lost. Example: 0 kept and 40 off
                // adds 40 points and 40 to the counter.
                if (spatialValuesAux01.Count > 0)
                {
                    spatialValuesAux = spatialValuesAux01;
                }
                else
                {
                    spatialValuesAux = spatialValuesAux02;
                    _qtPontosImportados = _qtPontosImportados + spatialValuesAux02.Count;
                }
                // Concat and ToArray build a new array for each block.
                spatialValues = spatialValues.Concat(spatialValuesAux).ToArray();

            }
            // Spatial data of the first logged data item is released only after every block has
            // been read.
            jdData.ReleaseSpatialData();
            // _impWidth gets the final width, which never shrinks once it is positive.
            _impWidth = impWidth;

            // Points are grouped by productId. With attributes enabled that is the block's first
            // product name; otherwise it is operacao.PRODUTO.
            var ss = spatialValues.OrderBy(x => x.productId).GroupBy(x => x.productId).ToArray();

            if (ss.Length > 0)
            {
                // First needs a group whose key equals operacao.PRODUTO and throws
                // InvalidOperationException when none does; groups for other products are not
                // returned.
                IGrouping<string, SpatialValue> sss = ss.First(x => (x.Key == operacao.PRODUTO));

                // The featureset is built from that group with CLIENTE, FAZENDA, TALHAO, the
                // operation name and the final EPSG_OUT.
                dados = ToFeatureset(sss.ToList(), CLIENTE, FAZENDA, TALHAO, operacao.NOME_OPERACAO, EPSG_OUT);
            }

            // The counter is a field that this method does not reset, so carregou reflects its
            // whole value, including any count it held on entry.
            if (_qtPontosImportados > 0)
            {
                carregou = true;
            }

            return (carregou, dados);

        }



    }
}
