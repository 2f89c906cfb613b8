/*
 * Clears placeholder or blank ModuleId and SerialNumber values on a module in place, setting them
 * to null. It returns the same instance and expects a non-null module.
 */
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;

namespace RallaRia.CommonDataFramework.HidExtractor.Utilities
{
    public class InvalidContentUtility : IInvalidContentUtility
    {
        public HidModule FixInvalidContent(HidModule hidModule)
        {
            if (hidModule.ModuleId != null)
            {
                // Case-insensitive, so "NO MODULE ID" and whitespace-only ids both become null.
                if (hidModule.ModuleId.ToLower().Contains("no module id") || hidModule.ModuleId.Trim() == "")
                {
                    hidModule.ModuleId = null;
                }
            }

            if (hidModule.SerialNumber != null)
            {
                // A serial number beginning with "-" is also treated as no value; for example,
                // "-1" becomes null.
                if (hidModule.SerialNumber.ToLower().Contains("no sn") || hidModule.SerialNumber.StartsWith("-") || hidModule.SerialNumber.Trim() == "")
                {
                    hidModule.SerialNumber = null;
                }
            }

            return hidModule;
        }
    }
}
