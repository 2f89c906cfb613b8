/*
 * Converts a list of protobuf property records into PropertyData objects, keeping only records
 * whose representation domain is usable and turning each raw value into a scaled, offset and
 * rounded number. Representation lookups go through the shared RepresentationManager singleton,
 * both to filter records and to fill each result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class PropertyDatasMapper : IPropertyDatasMapper
    {
        public IEnumerable<PropertyData> Map(List<ProtoPropertyData> protoPropertyDatas)
        {
            // A null or empty input gives an empty list rather than null.
            if (protoPropertyDatas == null || !protoPropertyDatas.Any())
            {
                return new List<PropertyData>();
            }

            var propertyDatas =
                protoPropertyDatas.Where(x => IsPropertyDataValid(x.rep_domain_id.GetValueOrDefault(), x.uom))
                    .Select(protoPropertyData => new
                    PropertyData
                    {
                        Controllable = protoPropertyData.controllable.GetValueOrDefault(),
                        Ddi = protoPropertyData.ddi.GetValueOrDefault(),
                        Id = protoPropertyData.data_id,
                        OffSet = protoPropertyData.offset.GetValueOrDefault(),
                        Representation =
                            RepresentationManager.Instance.Representations[
                                (long)protoPropertyData.rep_domain_id.GetValueOrDefault()],
                        ScaleFactor = protoPropertyData.scale_factor.GetValueOrDefault(),
                        Uom = protoPropertyData.uom,
                        Value =
                            RoundToEpsilon((protoPropertyData.value.GetValueOrDefault() /
                                           protoPropertyData.scale_factor.GetValueOrDefault()) +
                                          protoPropertyData.offset.GetValueOrDefault()),
                    });
            // ToList runs the query once here, so the filter and representation lookups happen
            // before the method returns.
            return propertyDatas.ToList();
        }

        private static bool IsPropertyDataValid(uint domainId, string uom)
        {
            var representation = RepresentationManager.Instance.Representations[domainId];
            // && binds tighter than ||, so a defined representation passes whatever the unit,
            // while a variable one also needs a non-blank unit of measure.
            return representation is VariableRepresentation && !string.IsNullOrWhiteSpace(uom) ||
                   representation is DefinedRepresentation;
        }

        private static double RoundToEpsilon(double value)
        {
            // NaN and infinite values become zero because Convert.ToDecimal cannot convert them.
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return 0;
            }

            // Rounding through decimal to ten places removes binary noise, so 0.30000000000000004
            // becomes 0.3.
            return Convert.ToDouble(Math.Round(Convert.ToDecimal(value), 10));
        }
    }
}
