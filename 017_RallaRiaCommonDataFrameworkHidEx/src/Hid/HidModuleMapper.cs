/*
 * Turns one parsed row of a MODULE text file into a HidModule. Each value is read by header name,
 * or by a fixed position when the header is absent. Its positions run from 0 to 14 with no gaps, a
 * shorter layout than the HIDC files use.
 */
using System.Data;

namespace RallaRia.CommonDataFramework.HidExtractor.Hid
{
    public class HidModuleMapper : IHidMapper
    {
        private readonly IHidUtility _hidUtility = null;
        public HidModuleMapper(IHidUtility hidUtility)
        {
            _hidUtility = hidUtility;
        }

        public HidModuleMapper(): this(new HidUtility())
        {
        }

        public HidModule Map(DataRow dr)
        {
            
            // Moisture, diameter and weight sit at positions 12 to 14 here, not 18 to 20 as in
            // HIDC files. Client comes from the Gin Client ID header. Operator, gin, producer,
            // local time, drop coordinates, area and comment are never set.
            var result = new HidModule
                               {
                                   ModuleId = _hidUtility.GetString(dr, HidColumns.ModuleId, 0),
                                   SerialNumber = _hidUtility.GetString(dr, HidColumns.SerialNumber, 1),
                                   Latitude = _hidUtility.GetDouble(dr, HidColumns.Latitude, 2),
                                   Longitude = _hidUtility.GetDouble(dr, HidColumns.Longitude, 3),
                                   CreationDateGmt = _hidUtility.GetDateTime(dr, HidColumns.CreationDateGmt, 4, HidColumns.CreationTimeGmt, 5),
                                   TagCount = _hidUtility.GetString(dr, HidColumns.TagCount, 6),
                                   Client = _hidUtility.GetString(dr, HidColumns.GinClientId, 7),
                                   Farm = _hidUtility.GetString(dr, HidColumns.Farm, 8),
                                   Field = _hidUtility.GetString(dr, HidColumns.Field, 9),
                                   CropVariety = _hidUtility.GetString(dr, HidColumns.Variety, 10),
                                   MachineSerialNumber = _hidUtility.GetString(dr, HidColumns.MachineSerialNumber, 11),
                                   Moisture = _hidUtility.GetDouble(dr, HidColumns.Moisture, 12),
                                   BaleDiameter = _hidUtility.GetDouble(dr, HidColumns.BaleDiameter, 13),
                                   BaleWeight = _hidUtility.GetDouble(dr, HidColumns.BaleWeight, 14)
                               };

            return result;
        }
    }
}
