/*
 * Turns one parsed row of an HIDC text file into a HidModule. Each value is read through
 * IHidUtility by its header name, or by a fixed column position when the row's table lacks that
 * header. The GMT creation time joins the date at position 4 with the time at position 5.
 */
using System.Data;

namespace RallaRia.CommonDataFramework.HidExtractor.Hid
{
    public class HidCMapper : IHidMapper
    {
        private readonly IHidUtility _hidUtility = null;
        public HidCMapper(IHidUtility hidUtility)
        {
            _hidUtility = hidUtility;
        }
        /// <summary>
        /// HidMapperFactory uses this constructor, so mappers it builds always read through
        /// HidUtility.
        /// </summary>
        public HidCMapper(): this(new HidUtility())
        {
        }
        public HidModule Map(DataRow dr)
        {
            // Positions 0 to 14 and 18 to 20 are read, and 15 to 17 are skipped. The machine
            // serial number comes from the Machine VIN column. CreationDateLocal, the drop
            // coordinates, the area and the comment are never set here, so they keep the DateTime
            // default or null.
            var result = new HidModule
                         {
                             ModuleId = _hidUtility.GetString(dr, HidColumns.ModuleId, 0),
                             SerialNumber = _hidUtility.GetString(dr, HidColumns.SerialNumber, 1),
                             Latitude = _hidUtility.GetDouble(dr, HidColumns.Latitude, 2),
                             Longitude = _hidUtility.GetDouble(dr, HidColumns.Longitude, 3),
                             CreationDateGmt = _hidUtility.GetDateTime(dr, HidColumns.CreationDateGmt, 4, HidColumns.CreationTimeGmt, 5),
                             TagCount = _hidUtility.GetString(dr, HidColumns.TagCount, 6),
                             Client = _hidUtility.GetString(dr, HidColumns.Client, 7),
                             Farm = _hidUtility.GetString(dr, HidColumns.Farm, 8),
                             Field = _hidUtility.GetString(dr, HidColumns.Field, 9),
                             CropVariety = _hidUtility.GetString(dr, HidColumns.Variety, 10),
                             MachineSerialNumber = _hidUtility.GetString(dr, HidColumns.MachineVin, 11),
                             Operator = _hidUtility.GetString(dr, HidColumns.Operator, 12),
                             GinId = _hidUtility.GetString(dr, HidColumns.GinId, 13),
                             ProducerId = _hidUtility.GetString(dr, HidColumns.ProducerId, 14),
                             Moisture = _hidUtility.GetDouble(dr, HidColumns.Moisture, 18),
                             BaleDiameter = _hidUtility.GetDouble(dr, HidColumns.BaleDiameter, 19),
                             BaleWeight = _hidUtility.GetDouble(dr, HidColumns.BaleWeight, 20)
                         };

            return result;
        }
    }
}
