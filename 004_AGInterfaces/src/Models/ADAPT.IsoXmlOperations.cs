/*
 * Converts one ISO-XML field operation, already loaded into the ADAPT data model, into a point
 * Featureset. The method first reads the catalog for a machine description and a starting
 * implement width in meters. For each operation data block it then checks the coordinate system on
 * the first non-zero point, builds product names, and walks the spatial records, sampling them,
 * computing distance and speed and turning each meter reading into a keyed attribute in metric
 * units. Points from all blocks are merged and grouped by product, and only the group matching the
 * operation's product becomes features, while class counters track imported, ignored and invalid
 * points.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.PluginManager;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using AgGateway.ADAPT.Representation.UnitSystem;
using AgGateway.ADAPT.Representation.UnitSystem.ExtensionMethods;
using Teltano.FieldData;
using Teltano.GeoAPI;
using Teltano.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
namespace AGInterfaces.Models
{
    partial class ADAPT
    {
        /// <summary>
        /// Returns a flag and the features for the operation. The flag is true when the field
        /// _qtPontosImportados is above zero at the end, and the featureset can still be empty when
        /// no point carries the operation's product. Reads operacao.LOGS[0] and every entry of
        /// operacao.LOPDATAS, and updates EPSG_OUT, _impWidth and the point counters as side
        /// effects.
        /// </summary>
        private ValueTuple<Boolean, Featureset> ExtraiDadosOperacaoISOXML(OperacaoCampo operacao)
        {
            Featureset retorno = new Featureset(GeometryType.POINT);
            Boolean flReturn = false;
            // Target unit for every width conversion below: configured widths and width readings
            // are converted to meters through its internal form before being compared with
            // curWidth or written as attributes.
            AgGateway.ADAPT.ApplicationDataModel.Common.UnitOfMeasure unitOfMeasure = new AgGateway.ADAPT.ApplicationDataModel.Common.UnitOfMeasure()
            {
                Code = "m",
                Dimension = AgGateway.ADAPT.ApplicationDataModel.Common.UnitOfMeasureDimensionEnum.Length,
                IsReferenceForDimension = false,
                Offset = 0,
                Scale = 0
            };
            // Accumulates the points of all operation data blocks; each block's chosen list is
            // appended at the end of that block's iteration.
            SpatialValue[] values = new SpatialValue[0];
            // Running record count across all blocks, used by the sampling rule, so sampling does
            // not restart with each OperationData.
            Int32 qtPontos = 0;
            double? lastWidth = null;
            // Widest implement width known so far, in meters; seeded from the implement
            // configuration, then possibly from the sections and from working-width readings, and
            // finally stored in _impWidth.
            double curWidth = 0;

            // Only the first logged data record is used to find the summary and the device, and
            // only its spatial data is released at the end.
            LoggedData logData = operacao.LOGS[0];
            string deviceDescription = string.Empty;
            // Device lookup chain: the summary whose id matches the log's SummaryId, its first
            // summary data, that data's first value, the device configuration the value names, and
            // the device element of that configuration. Each step takes the first match and stops
            // without error when its list is empty.
            var summaries = _dataModel.Documents.Summaries.Where(x => x.Id.ReferenceId == logData.SummaryId)?.ToList();
            if (summaries.Count > 0)
            {
                var data = summaries[0].SummaryData?.ToList();
                if (data.Count > 0)
                {
                    var vals = data[0].Values?.ToList();
                    if (vals.Count > 0)
                    {
                        if (vals[0].DeviceConfigurationId.HasValue)
                        {
                            var id = vals[0].DeviceConfigurationId;
                            var element_configs = _dataModel.Catalog.DeviceElementConfigurations.Where(x => x.Id.ReferenceId == id).ToList();
                            if (element_configs.Count > 0)
                            {
                                var deviceElems = _dataModel.Catalog.DeviceElements.Where(x => x.Id.ReferenceId == element_configs[0].DeviceElementId).ToList();
                                if (deviceElems.Count > 0)
                                {
                                    var deviceElem = deviceElems[0];
                                    // The element type decides what is taken: a machine gives a
                                    // description (Description, else SerialNumber), an implement
                                    // gives the starting width, and any other type gives the
                                    // configuration's description.
                                    if (deviceElem.DeviceElementType == DeviceElementTypeEnum.Machine)
                                    {
                                        if (deviceElem.Description != null) deviceDescription = deviceElem.Description;
                                        else if (deviceElem.SerialNumber != null) deviceDescription = deviceElem.SerialNumber;
                                    }
                                    else if (deviceElem.DeviceElementType == DeviceElementTypeEnum.Implement)
                                    {
                                        var ic = (ImplementConfiguration)element_configs[0];
                                        if (ic?.Width != null)
                                        {
                                            // A width whose representation is a row width is not
                                            // used as the implement width; PhysicalWidth is taken
                                            // instead when present. Either value is converted to
                                            // meters, so 1200 cm becomes 12.
                                            if (ic.Width.Representation.Code != "vrRowWidth")
                                            {
                                                curWidth = ic.Width.Value.ConvertToUnit(unitOfMeasure.ToInternalUom());
                                            }
                                            else if (ic?.PhysicalWidth != null)
                                            {
                                                curWidth = ic.PhysicalWidth.Value.ConvertToUnit(unitOfMeasure.ToInternalUom());
                                            }
                                        }
                                    }
                                    else deviceDescription = element_configs[0].Description;
                                }
                            }
                        }
                    }
                }
            }
            // Falls back to the catalog description when the device chain found nothing or only
            // empty text.
            if (String.IsNullOrEmpty(deviceDescription))
            {
                deviceDescription = _dataModel.Catalog.Description;
            }
            // Each OperationData is handled in turn: coordinate check, section meters, product
            // names, then point conversion, with the result appended to values.
            foreach (OperationData operationData in operacao.LOPDATAS)
            {
                // Only the first record with non-zero latitude and longitude is checked, then the
                // loop breaks. A zero coordinate is treated as having no position, here and in the
                // main loop.
                foreach (SpatialRecord spatialRecord in operationData.GetSpatialRecords())
                {
                    if (spatialRecord != null)
                    {
                        double lat = spatialRecord.Geometry.Y;
                        double lon = spatialRecord.Geometry.X;
                        if (lat != 0 && lon != 0)
                        {
                            // CS_CHECK receives the current output EPSG and returns whether the
                            // point fits plus the code to keep using. A failed check ends the
                            // whole method with a false flag and a featureset holding no points,
                            // discarding anything collected from earlier blocks.
                            var retCoord = IMPORT.CS_CHECK(lat, lon, EPSG_OUT);
                            EPSG_OUT = retCoord.Item2;
                            if (!retCoord.Item1)
                                return new ValueTuple<bool, Featureset>(flReturn, retorno);
                            retorno.EPSG = EPSG_OUT;
                            break;
                        }
                    }
                }
                var productDescription = new List<string>();
                var operationResult = new List<SpatialValue>();
                var operationResultAdd = new List<SpatialValue>();
                // ProcessImplementSections overwrites curWidth through its out parameter, so the
                // previous width is saved first for the comparison below.
                var lastOperationWidth = curWidth;
                var flowSections = ProcessImplementSections(operationData, _catalog, out curWidth);
                // Groups the working data meters by each section's device element use; the main
                // loop reads every meter of every section for each point.
                var metersBySection = GetMetersBySection(flowSections);

                // Keep the previous operation's width if the sections report a different one
                if (curWidth != lastOperationWidth && lastOperationWidth > 0)
                {
                    // Example: a configured width of 12 and sections reporting 9 keeps 12; when
                    // the earlier width is 0, the section width of 9 is taken.
                    curWidth = lastOperationWidth;
                }

                // Builds a list of distinct display names for the block's products; only its first
                // entry is later stored on each point.
                foreach (int prod in operationData.ProductIds)
                {
                    var product = _catalog.Products.FirstOrDefault(x => x.Id.ReferenceId == prod);
                    if (product != null)
                    {
                        if (product.ProductType == AgGateway.ADAPT.ApplicationDataModel.Products.ProductTypeEnum.Mix)
                        {
                            // A mix is named by joining its ingredients' descriptions with " + "
                            // and trimming the trailing separator, so ingredients A and B give "A
                            // + B". Ingredients with an empty description are left out.
                            string productMixDescription = string.Empty;
                            var mixProduct = (MixProduct)product;
                            foreach (var item in mixProduct.ProductComponents)
                            {
                                var itemProduct = _catalog.Products.FirstOrDefault(x => x.Id.ReferenceId == item.IngredientId);
                                if (!String.IsNullOrEmpty(itemProduct.Description))
                                {
                                    productMixDescription += itemProduct.Description + " + ";
                                }
                            }
                            if (productMixDescription.EndsWith(" + "))
                            {
                                productMixDescription = productMixDescription.Substring(0, productMixDescription.Length - 3);
                            }
                            if (!productDescription.Contains(productMixDescription))
                            {
                                productDescription.Add(productMixDescription);
                            }
                        }
                        else if (product.ProductType == AgGateway.ADAPT.ApplicationDataModel.Products.ProductTypeEnum.Variety)
                        {
                            // Variety products are named by their crop rather than by the product
                            // itself, found through CropId for both crop varieties and harvested
                            // commodities.
                            if (product is CropVarietyProduct)
                            {
                                CropVarietyProduct variedade = (CropVarietyProduct)product;
                                var crop = _catalog.Crops.FirstOrDefault(x => x.Id.ReferenceId == variedade.CropId);
                                if (!productDescription.Contains(crop.Name))
                                {
                                    productDescription.Add(crop.Name);
                                }
                            }
                            else if (product is HarvestedCommodityProduct)
                            {
                                HarvestedCommodityProduct comodity = (HarvestedCommodityProduct)product;
                                var crop = _catalog.Crops.FirstOrDefault(x => x.Id.ReferenceId == comodity.CropId);
                                if (!productDescription.Contains(crop.Name))
                                {
                                    productDescription.Add(crop.Name);
                                }
                            }

                        }
                        else if (!productDescription.Contains(product.Description))
                        {
                            productDescription.Add(product.Description);
                        }
                    }
                }
                try
                {
                    // lastPoint and lastTime hold the previous accepted point in UTM and its
                    // timestamp; they start at zero and are reset for each block, so a block's
                    // first point gets no distance or speed.
                    Teltano.FieldData.Point lastPoint = new Teltano.FieldData.Point(0, 0);
                    DateTime lastTime = new DateTime();
                    foreach (var spatialRecord in operationData.GetSpatialRecords())
                    {
                        // Reset on every record, so the distance block further down runs for each
                        // point and lastWidth only carries that point's distance.
                        lastWidth = null;
                        double distancia = 0;
                        double velocidade = 0;
                        qtPontos += 1;

                        // Sampling: when not importing 100 percent, only records whose running
                        // count leaves remainder 1 when divided by _fator are kept. With _fator 4,
                        // records 1, 5, 9 and so on pass and the rest are skipped before being
                        // counted as imported.
                        if (_percent != 100)
                        {
                            var resto = qtPontos % _fator;
                            if (resto == 0 || resto > 1) continue;
                        }

                        // Counted as imported here, then taken back for a zero coordinate, and
                        // later for a non-working point when such points are excluded.
                        _qtPontosImportados++;

                        var gis_atts = new List<MeterValue>();
                        double latitude = spatialRecord.Geometry.Y;
                        double longitude = spatialRecord.Geometry.X;
                        if (latitude == 0 || longitude == 0)
                        {
                            _qtPontosImportados--;
                            continue;
                        }

                        double? amslevel = spatialRecord.Geometry.Z;
                        var stamp = spatialRecord.Timestamp;
                        // With ckbAtts off, the point is stored with the operation's product and
                        // an empty attribute list, skipping all meter, width and status handling.
                        if (ckbAtts)
                        {
                            Teltano.FieldData.Point point_wgs84 = new Teltano.FieldData.Point(spatialRecord.Geometry.X, spatialRecord.Geometry.Y);
                            var point_utm = point_wgs84.ToUtm();

                            // Distance is measured in UTM meters from the previous point and speed
                            // is derived in km/h: 10 m in 2 s is 5 m/s, times 3.6 gives 18 km/h. A
                            // zero distance or a non-positive time leaves speed at 0.
                            if (lastPoint.X != 0 && lastPoint.Y != 0)
                            {
                                var diffTime = stamp.Subtract(lastTime);
                                double secondsDif = diffTime.TotalSeconds;
                                distancia = point_utm.Distance(lastPoint);
                                lastTime = stamp;
                                lastPoint = point_utm;
                                if (distancia > 0 && secondsDif > 0)
                                {
                                    velocidade = (distancia / secondsDif) * 3.6;
                                }
                            }
                            else
                            {
                                lastTime = stamp;
                                lastPoint = point_utm;
                            }

                            IEnumerable<DeviceElementUse> deviceElementUses = metersBySection.Keys;
                            foreach (DeviceElementUse deviceElementUse in deviceElementUses)
                            {
                                // Every meter of every section is read for this point; meters with
                                // no value at this record are skipped.
                                foreach (WorkingData meter in metersBySection[deviceElementUse])
                                {
                                    RepresentationValue value2 = spatialRecord.GetMeterValue(meter);
                                    if (value2 != null)
                                    {
                                        MeterValue objMeterValue = new MeterValue();
                                        // Key choice: codes starting with "vr" or "dti" keep the
                                        // code. Other codes become "dtRecordingStatus" when the
                                        // description starts with "in Work" or the code is that
                                        // name, keep a description that starts with "Fuel", or are
                                        // decoded by DDIDecode; without a description the code is
                                        // kept.
                                        if (!meter.Representation.Code.StartsWith("vr", StringComparison.InvariantCultureIgnoreCase) &&
                                            !meter.Representation.Code.StartsWith("dti", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            if (meter.Representation.Description != null)
                                            {
                                                if (meter.Representation.Description.StartsWith("in Work", StringComparison.InvariantCultureIgnoreCase) ||
                                                            meter.Representation.Code == "dtRecordingStatus")
                                                    objMeterValue.key = "dtRecordingStatus";
                                                else if (meter.Representation.Description.StartsWith("Fuel", StringComparison.InvariantCultureIgnoreCase))
                                                    objMeterValue.key = meter.Representation.Description;
                                                else
                                                    objMeterValue.key = DDIDecode(meter.Representation.Code);//decodifica o DDI
                                            }
                                            else
                                                objMeterValue.key = meter.Representation.Code;
                                        }
                                        else
                                            objMeterValue.key = meter.Representation.Code;

                                        // Enumerated readings keep the member's text as value and
                                        // its code as unit, with no unit conversion.
                                        if (meter is EnumeratedWorkingData)
                                        {
                                            var value_enum = value2 as EnumeratedValue;
                                            objMeterValue.value = value_enum != null ? value_enum.Value.Value.ToString(_invariantCulture).Trim() : "";
                                            objMeterValue.unit = value_enum != null ? value_enum.Value.Code.ToString(_invariantCulture).Trim() : "";
                                        }
                                        else
                                        {
                                            NumericRepresentationValue value_num = value2 as NumericRepresentationValue;

                                            // For keys starting with "E", the user unit code
                                            // replaces the key when it still has letters, digits,
                                            // "_" or "-" after every other character is stripped.
                                            if (objMeterValue.key.StartsWith("E", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                if (value_num.UserProvidedUnitOfMeasure?.Code != null &&
                                                    !String.IsNullOrEmpty(Regex.Replace(value_num.UserProvidedUnitOfMeasure.Code, "[^A-Za-z0-9_-]", "")))
                                                {
                                                    objMeterValue.key = value_num.UserProvidedUnitOfMeasure.Code;
                                                }
                                            }

                                            // Scale handling: a missing user unit counts as scale
                                            // 1 and keeps the raw number. Scale 0 sends the number
                                            // and user unit code through ConverteUnidade and keeps
                                            // only the converted number. For any other scale,
                                            // codes starting with "kg" or "l" keep the raw number
                                            // and the rest are multiplied, so 250 at scale 0.01
                                            // becomes 2.5.
                                            double valScale = (value_num.UserProvidedUnitOfMeasure != null) ? value_num.UserProvidedUnitOfMeasure.Scale : 1;

                                            if (valScale == 1)
                                            {
                                                objMeterValue.value = value_num != null ? value_num.Value.Value.ToString(_invariantCulture).Trim() : "";
                                            }
                                            else if (valScale == 0)
                                            {
                                                string unit;
                                                double num;
                                                ConverteUnidade(value_num.Value.Value, value_num.UserProvidedUnitOfMeasure.Code.Trim(), out num, out unit);
                                                objMeterValue.value = num.ToString(_invariantCulture).Trim();
                                            }
                                            else if (value_num.UserProvidedUnitOfMeasure.Code != null && (value_num.UserProvidedUnitOfMeasure.Code.StartsWith("kg", StringComparison.InvariantCultureIgnoreCase) ||
                                                    value_num.UserProvidedUnitOfMeasure.Code.StartsWith("l", StringComparison.InvariantCultureIgnoreCase)))
                                            {
                                                objMeterValue.value = value_num != null ? value_num.Value.Value.ToString(_invariantCulture).Trim() : "";
                                            }
                                            else
                                            {
                                                objMeterValue.value = value_num != null ? ((value_num.Value.Value) * (valScale)).ToString(_invariantCulture).Trim() : "";
                                            }

                                            // The unit text prefers the user unit code, then the
                                            // value's own unit code, else empty.
                                            if (value_num != null)
                                            {
                                                if (value_num.UserProvidedUnitOfMeasure?.Code != null)
                                                {
                                                    objMeterValue.unit = value_num.UserProvidedUnitOfMeasure.Code.ToString().Trim();
                                                }
                                                else if (value_num.Value.UnitOfMeasure?.Code != null)
                                                {
                                                    objMeterValue.unit = value_num.Value.UnitOfMeasure.Code.ToString().Trim();
                                                }
                                                else
                                                {
                                                    objMeterValue.unit = "";
                                                }
                                            }
                                            else
                                            {
                                                objMeterValue.unit = "";
                                            }

                                            // Rates, yields and speeds are normalized to metric
                                            // units. Actual rate keys are first renamed to
                                            // IMPORT.RATEACTUAL_ATT and target or set-point keys
                                            // to IMPORT.RATETARGET_ATT, so different rate codes
                                            // share one attribute name.
                                            if (objMeterValue.key == "vrAppRateMassActual" ||
                                                objMeterValue.key == "vrAppRateMassTarget" ||
                                                objMeterValue.key == "vrAppRateVolumeActual" ||
                                                objMeterValue.key == "vrAppRateVolumeTarget" ||
                                                objMeterValue.key == "vrAppRateVolumeSetPoint" ||
                                                objMeterValue.key == "vrSeedRateMassActual" ||
                                                objMeterValue.key == "vrSeedRateMassTarget" ||
                                                objMeterValue.key == "vrSeedRateSeedsActual" ||
                                                objMeterValue.key == "vrSeedRateSeedsTarget" ||
                                                objMeterValue.key == "vrSeedRateSeedsSetPoint" ||
                                                objMeterValue.key == "vrAreaProductivity" ||
                                                objMeterValue.key == "vrMassProductivity" ||
                                                objMeterValue.key == "vrYieldWetMassFlow" ||
                                                objMeterValue.key == "vrYieldMassPerArea" ||
                                                objMeterValue.key == "vrYieldWetMassPerArea" ||
                                                objMeterValue.key == "vrYieldWetMass" ||
                                                objMeterValue.key == "vrYieldRawMassCanePerArea" ||
                                                objMeterValue.key == "vrYieldRawMassCane" ||
                                                objMeterValue.key == "vrWheelSpeed" ||
                                                objMeterValue.key == "vrVehicleSpeed" ||
                                                objMeterValue.key == "vrGPSSpeed")
                                            {
                                                if (objMeterValue.key == "vrAppRateMassActual" ||
                                                    objMeterValue.key == "vrAppRateVolumeActual" ||
                                                    objMeterValue.key == "vrSeedRateMassActual" ||
                                                    objMeterValue.key == "vrSeedRateSeedsActual")
                                                    objMeterValue.key = IMPORT.RATEACTUAL_ATT;
                                                else if (objMeterValue.key == "vrAppRateMassTarget" ||
                                                            objMeterValue.key == "vrAppRateVolumeTarget" ||
                                                            objMeterValue.key == "vrAppRateVolumeSetPoint" ||
                                                            objMeterValue.key == "vrSeedRateMassTarget" ||
                                                            objMeterValue.key == "vrSeedRateSeedsTarget" ||
                                                            objMeterValue.key == "vrSeedRateSeedsSetPoint")
                                                    objMeterValue.key = IMPORT.RATETARGET_ATT;

                                                // The source unit comes from the value's own unit of
                                                // measure, not the user unit used above, and is
                                                // mapped to a metric target: "lb/ac" becomes "kg/ha"
                                                // and "mi/h" becomes "km/h", while unlisted units
                                                // keep their own name.
                                                string par = TeltanoMath.UnitNameFromAdapt(value_num.Value.UnitOfMeasure.Code);
                                                string destUnit = par;
                                                if (par == "mm3/m2" || par == "cm3/m2" || par == "l/m2" || par == "ml/ha") destUnit = "l/ha";
                                                else if (par == "mm3" || par == "cm3" || par == "m3") destUnit = "l";
                                                else if (par == "mg/m2" || par == "g/m2" || par == "g/ha" || par == "mg/ha" || par == "lb/ac" || par == "lb/ha") destUnit = "kg/ha";
                                                else if (par == "mg" || par == "g" || par == "lb") destUnit = "kg";
                                                else if (par == "lb/hr") destUnit = "kg/hr";
                                                else if (par == "mg/s" || par == "mg/sec" || par == "g/s" || par == "g/sec" || par == "lb/s" || par == "lb/sec") destUnit = "kg/s";
                                                else if (par == "ac/h" || par == "ac/hr") destUnit = "ha/hr";
                                                else if (par == "seeds/ac") destUnit = "seeds/ha";
                                                else if (par == "ac") destUnit = "ha";
                                                else if (par == "m/s" || par == "m/sec" || par == "meters per second" || par == "mi/h" || par == "mi/hr") destUnit = "km/h";
                                                // A value of exactly "0" skips the conversion call
                                                // and only changes the unit label.
                                                if (objMeterValue.value != "0")
                                                {
                                                    String conv = TeltanoMath.ConvertUnit(objMeterValue.value, par, destUnit);
                                                    objMeterValue.value = conv;
                                                    objMeterValue.unit = destUnit;
                                                }
                                                else
                                                    objMeterValue.unit = destUnit;
                                            }
                                            else if (objMeterValue.key == "0046" || objMeterValue.key == "vrWorkingWidthActual")
                                            {
                                                // Working-width readings are converted to meters and
                                                // can only widen curWidth. With curWidth 9, a
                                                // reading of 12 raises it to 12 and writes 12, while
                                                // a reading of 6 writes 9. The wider width carries
                                                // over to later points and blocks.
                                                var value3 = value_num.ConvertToUnit(unitOfMeasure.ToInternalUom());
                                                objMeterValue.unit = "m";
                                                if (curWidth < value3) curWidth = value3;
                                                if (curWidth > 0) objMeterValue.value = curWidth.ToString(_invariantCulture);
                                            }
                                            else
                                            {
                                                // Any other reading only has its unit text
                                                // translated to the program's unit name.
                                                objMeterValue.unit = TeltanoMath.UnitNameFromAdapt(objMeterValue.unit);
                                            }
                                        }
                                        // When two meters produce the same key, the first one read
                                        // is kept.
                                        if (gis_atts.Find(x => x.key == objMeterValue.key) == null)
                                            gis_atts.Add(objMeterValue);
                                    }
                                }
                            }

                            // Adds a vrWidth attribute from curWidth when no meter produced one,
                            // so points carry a width once any width is known.
                            if (curWidth > 0)
                            {
                                var widthAtt = gis_atts.Find(x => x.key == "vrWidth");
                                if (widthAtt == null)
                                {
                                    widthAtt = new MeterValue()
                                    {
                                        key = "vrWidth",
                                        value = curWidth.ToString(_invariantCulture),
                                        unit = "m"
                                    };
                                    gis_atts.Add(widthAtt);
                                }
                            }
                            // Every point leaves here with a dtRecordingStatus attribute: a
                            // missing one is added with value "1" and unit "5003", and values "0"
                            // and "1" get units "5004" and "5003". Other values keep the unit set
                            // earlier, and this unit is what the filter below tests.
                            var isWorking = gis_atts.Find(x => x.key == "dtRecordingStatus");
                            if (isWorking == null)
                            {
                                isWorking = new MeterValue();
                                isWorking.key = "dtRecordingStatus";
                                isWorking.unit = "5003";
                                isWorking.value = "1";
                                gis_atts.Add(isWorking);
                            }
                            else if (isWorking.value == "0")
                            {
                                isWorking.unit = "5004";
                            }
                            else if (isWorking.value == "1")
                            {
                                isWorking.unit = "5003";
                            }

                            String prod_description = "";
                            if (productDescription.Count > 0)
                            {
                                prod_description = productDescription[0];
                            }
                            Boolean removeNotWorking = false;
                            // When WORKSTATUS is off, points whose status unit is "5004" move from
                            // the imported count to the ignored count and are kept apart in
                            // operationResultAdd.
                            if (!WORKSTATUS)
                            {
                                var valOpWorked = gis_atts.Find(x => x.key == "dtRecordingStatus");
                                if (valOpWorked != null)
                                {
                                    if (valOpWorked.unit == "5004")
                                    {
                                        _qtPontosImportados--;
                                        _qtPontosIgnorados++;
                                        removeNotWorking = true;
                                    }
                                }
                            }

                            // Adds the computed distance in meters and speed in km/h only when no
                            // meter supplied those keys, so a vrVehicleSpeed reading converted
                            // above takes precedence.
                            if (lastWidth == null || lastWidth != 0)
                            {
                                lastWidth = distancia;
                                var distAtt = gis_atts.Find(x => x.key == "vrDistanceTraveled");
                                if (distAtt == null)
                                {
                                    distAtt = new MeterValue()
                                    {
                                        key = "vrDistanceTraveled",
                                        unit = "m",
                                        value = Convert.ToString(lastWidth, _invariantCulture)
                                    };
                                    gis_atts.Add(distAtt);
                                }
                                var velAtt = gis_atts.Find(x => x.key == "vrVehicleSpeed");
                                if (velAtt == null)
                                {
                                    velAtt = new MeterValue()
                                    {
                                        key = "vrVehicleSpeed",
                                        unit = "km/h",
                                        value = Convert.ToString(velocidade, _invariantCulture)
                                    };
                                    gis_atts.Add(velAtt);
                                }
                            }

                            // The point's product is the block's first product name, so only
                            // points whose name equals operacao.PRODUTO end up in the featureset.
                            var spVal = new SpatialValue()
                            {
                                productId = prod_description,
                                latitude = latitude,
                                longitude = longitude,
                                elevation = amslevel,
                                atts = gis_atts,
                                timeStamp = stamp
                            };
                            // Working points and excluded non-working points go to separate lists,
                            // so the excluded ones can still be used when a block has no working
                            // points.
                            if (!removeNotWorking)
                                lock (operationResult)
                                    operationResult.Add(spVal);
                            else
                                lock (operationResultAdd)
                                    operationResultAdd.Add(spVal);
                        }
                        else
                        {
                            var spValAdd = new SpatialValue()
                            {
                                productId = operacao.PRODUTO,
                                latitude = latitude,
                                longitude = longitude,
                                elevation = amslevel,
                                atts = gis_atts,
                                timeStamp = stamp
                            };
                            lock (operationResult)
                                operationResult.Add(spValAdd);
                        }


                    }
                }
                catch (Exception)
                {
                    // Any exception stops the rest of this block's records and counts one invalid
                    // point; points already collected for the block are kept and still written
                    // below.
                    _qtPtsInvalidos += 1;
                }
                var spatialValuesToWrite = new List<SpatialValue>();
                // Working points take priority; only when a block has none are its non-working
                // points used, and their count is added back to the imported total. A block of 50
                // points that are all not working ends with 50 imported and 50 ignored.
                if (operationResult.Count > 0)
                {
                    spatialValuesToWrite = operationResult;
                }
                else
                {
                    spatialValuesToWrite = operationResultAdd;
                    _qtPontosImportados += operationResultAdd.Count;
                }
                values = values.Concat(spatialValuesToWrite).ToArray();
            }
            // Releases the spatial data of the first log after all blocks have been read;
            // _impWidth keeps the widest width found.
            logData.ReleaseSpatialData();
            _impWidth = curWidth;

            // Points from all blocks are merged by MergeIdenticalPoints and grouped by product
            // name; only the group equal to operacao.PRODUTO becomes features, otherwise retorno
            // keeps no points.
            values = values.MergeIdenticalPoints();
            var groupByProduct = values.OrderBy(x => x.productId).GroupBy(x => x.productId).ToArray();
            if (groupByProduct.Any(x => x.Key == operacao.PRODUTO))
            {
                var productValues = groupByProduct.First(x => x.Key == operacao.PRODUTO).ToList();
                if (productValues.Count > 1)
                {
                    // If the first two points of the group differ in attribute count, the first
                    // one is dropped before the features are built.
                    if (productValues[0].atts.Count != productValues[1].atts.Count)
                    {
                        productValues.RemoveAt(0);
                    }
                }

                // ToFeatureset builds the features in EPSG_OUT, the code settled by the coordinate
                // checks, tagged with CLIENTE, FAZENDA, TALHAO and the operation name.
                retorno = ToFeatureset(productValues, CLIENTE, FAZENDA, TALHAO, operacao.NOME_OPERACAO, EPSG_OUT);
            }

            // The flag reads the field _qtPontosImportados, which this method changes but does not
            // reset.
            if (_qtPontosImportados > 0)
                flReturn = true;

            return new ValueTuple<bool, Featureset>(flReturn, retorno);
        }
    }
}
