/*
 * String helpers: a Guid format test done by attempting a parse, and an invariant-culture
 * comparison with optional case folding.
 */
using System;
using System.Globalization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.Util
{
    public class StringUtil
    {
        public static bool IsGuidString(string val)
        {
            try
            {
                // Any exception from the Guid constructor, including one for null input, becomes
                // false.
                new Guid(val);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool AreEqual(string strA, string strB, bool ignoreCase = false)
        {
            // Two nulls compare equal; null against any string does not.
            return String.Compare(strA, strB, ignoreCase, CultureInfo.InvariantCulture) == 0;
        }
    }
}
