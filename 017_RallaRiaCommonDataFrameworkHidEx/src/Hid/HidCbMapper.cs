/*
 * Turns one parsed row into a HidModule, for an HIDC...B file or an HIDC file with 27 columns. It
 * reads the same fields as HidCMapper, plus the local creation time, drop coordinates, incremental
 * area and a comment. Each value is looked up by header name first, and by fixed position only
 * when the row's table lacks that header.
 */
using System.Data;

namespace RallaRia.CommonDataFramework.HidExtractor.Hid
{
    public class HidCbMapper : IHidMapper
    {
        private readonly IHidUtility _hidUtility;
        public HidCbMapper(IHidUtility hidUtility)
        {
            _hidUtility = hidUtility;
        }
        /// <summary>
        /// HidMapperFactory uses this constructor, so the mapper always reads through HidUtility.
        /// </summary>
        public HidCbMapper() : this(new HidUtility())
        {
        }
        public HidModule Map(DataRow dr)
        {
            // Positions 0 to 14, 18 to 24 and 26 are read, and 15 to 17 and 25 are never read.
            // Position 26 is the highest, which is why HidMapperFactory sends a 27-column HIDC
            // file here. The local creation time joins the date at position 23 with the time at
            // position 13. The machine serial number comes from the Machine PIN column.
            var result = new HidModule
                         {
                             ModuleId = _hidUtility.GetString(dr, HidColumns.ModuleId, 0),
                             SerialNumber = _hidUtility.GetString(dr, HidColumns.SerialNumber, 1),
                             Latitude = _hidUtility.GetDouble(dr, HidColumns.Latitude, 2),
                             Longitude = _hidUtility.GetDouble(dr, HidColumns.Longitude, 3),
                             CreationDateGmt = _hidUtility.GetDateTime(dr, HidColumns.CreationDateGmt, 4, HidColumns.CreationTimeGmt, 5),
                             CreationDateLocal =_hidUtility.GetDateTime(dr, HidColumns.CreationDateLocal, 23, HidColumns.CreationTimeLocal, 13),
                             TagCount = _hidUtility.GetString(dr, HidColumns.TagCount, 6),
                             Client = _hidUtility.GetString(dr, HidColumns.Client, 7),
                             Farm = _hidUtility.GetString(dr, HidColumns.Farm, 8),
                             Field = _hidUtility.GetString(dr, HidColumns.Field, 9),
                             CropVariety = _hidUtility.GetString(dr, HidColumns.Variety, 10),
                             MachineSerialNumber = _hidUtility.GetString(dr, HidColumns.MachinePin, 11),
                             Operator = _hidUtility.GetString(dr, HidColumns.Operator, 12),
                             GinId = _hidUtility.GetString(dr, HidColumns.GinId, 13),
                             ProducerId = _hidUtility.GetString(dr, HidColumns.ProducerId, 14),
                             Moisture = _hidUtility.GetDouble(dr, HidColumns.Moisture, 18),
                             BaleDiameter = _hidUtility.GetDouble(dr, HidColumns.BaleDiameter, 19),
                             BaleWeight = _hidUtility.GetDouble(dr, HidColumns.BaleWeight, 20),
                             DropLatitude = _hidUtility.GetDouble(dr, HidColumns.DropLatitude, 21),
                             DropLongitude = _hidUtility.GetDouble(dr, HidColumns.DropLongitude, 22),
                             IncrementalArea = _hidUtility.GetDouble(dr, HidColumns.IncrementalArea, 24),
                             Comment = _hidUtility.GetString(dr, HidColumns.Comment, 26)
                         };
            return result;
        }

    }
}
