/*
 * Packs meter ids into 64-bit ids and unpacks them: working data ids put the meter id in the high
 * 32 bits, and calibration ids set bit 32 above the meter's low 32 bits.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions
{
    public static class MeterExtensions
    {
        private const long CalibrationBitMask = 0x100000000;

        public static long ToCalibrationId(this IMeter meter)
        {
            return (uint) (meter.ID) | CalibrationBitMask;
        }

        public static long ToWorkingDataId(this IMeter meter, long representationId)
        {
            // E.g. meter 5 and representation 7 give (5 << 32) | 7, and shifting right by 32
            // returns 5; representationId must fit in the low 32 bits.
            return ((long) meter.ID << 32) | representationId;
        }

        public static int RetrieveOriginalMeterId(this WorkingData workingData)
        {
            var originalId = workingData.Id >> 32;
            return (int) originalId;
        }
    }
}
