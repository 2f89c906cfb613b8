/*
 * Holds one recorded field operation with its spatial samples, and merges samples that share a
 * timestamp and exact coordinates. MergeIdenticalPoints groups first by timeStamp, then by
 * latitude and longitude, and emits one sample per group carrying the union of the group's
 * attribute keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Teltano.FieldData
{
    public class FieldOperation
    {
        public string CLIENT { get; set; }
        public string FARM { get; set; }
        public string FIELD { get; set; }
        public string OP_NAME { get; set; }
        public DateTime OP_DATE { get; set; }
        public double IMPL_WIDTH { get; set; }

        public SpatialValue[] SpatiaData { get; set; }
    }

    public struct SpatialValue
    {
        /// <summary>
        /// ISO-11783 Point North (decimal degrees, negative = S)
        /// </summary>
        public double latitude { get; set; }
        /// <summary>
        /// ISO-11783 Point East (decimal degrees, negative = W)
        /// </summary>
        public double longitude { get; set; }
        /// <summary>
        /// ISO-11783 Point Up (mm)
        /// </summary>
        public double? elevation { get; set; }
        /// <summary>
        /// ISO-11783 Unix Timestamp
        /// </summary>
        public DateTime timeStamp { get; set; }
        public string productId { get; set; }
        public List<MeterValue> atts { get; set; }
    }

    public static class SpatialValueExtension
    {
        /// <summary>
        /// Output follows the first appearance of each timestamp and, within it, of each coordinate
        /// pair, because GroupBy keeps source order.
        /// </summary>
        public static SpatialValue[] MergeIdenticalPoints(this SpatialValue[] spatialValues)
        {
            List<SpatialValue> spatialValuesMerged = new List<SpatialValue>();

            foreach (var spatialValuesGroupByDate in spatialValues.GroupBy(x => x.timeStamp).ToArray())
            {
                foreach (var spatialValueGroup in spatialValuesGroupByDate.GroupBy(x => new { x.latitude, x.longitude }).ToArray())
                {
                    List<MeterValue> combinedAtts = new List<MeterValue>();
                    foreach (var spatialValue in spatialValueGroup)
                    {
                        foreach (var objMeterValue in spatialValue.atts)
                        {
                            // if already exists, check its value
                            var k = combinedAtts.Find(x => x.key == objMeterValue.key);

                            // The first MeterValue object seen for a key is kept, and its value
                            // may be overwritten below, so MeterValue instances from the input can
                            // change.
                            if (k == null)
                            {
                                // add a new one
                                combinedAtts.Add(objMeterValue);
                            }
                            else
                            {
                                // dtRecordingStatus keeps the first value seen; other keys keep
                                // the numerically larger value, parsed with the invariant culture.
                                // A string that does not parse counts as 0, so "5640" against
                                // "5700" keeps "5700", and "abc" against "5" keeps "5".
                                if (objMeterValue.key != "dtRecordingStatus")
                                {
                                    if (k.value != objMeterValue.value)
                                    {
                                        double valOldMeterValue;
                                        double.TryParse(objMeterValue.value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out valOldMeterValue);
                                        double valMeterValue;
                                        double.TryParse(k.value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out valMeterValue);
                                        if (valOldMeterValue > valMeterValue) // keeps the max value
                                            k.value = objMeterValue.value;
                                    }
                                }
                            }
                        }
                    }
                    // SpatialValue is a struct, so k2 is a copy of the group's first sample and
                    // setting its atts leaves the input array unchanged.
                    var k2 = spatialValueGroup.FirstOrDefault();
                    k2.atts = combinedAtts;
                    spatialValuesMerged.Add(k2);
                }
            }
            return spatialValuesMerged.ToArray();
        }

    }
}
