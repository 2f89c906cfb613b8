#define TRACE

using System;

namespace BelviTia
{
    public static class V2_SUID
    {
        // The list of valid characters for a SUID.
        static char[] SUID_legend;

        static long m_PrevVal;
        static long m_Increment;

        static V2_SUID()
        {
            SUID_legend = StringResources.LookupString(11773).ToCharArray();
            m_PrevVal = 0;
            m_Increment = 0;
        }

        public static string GenerateSUID()
        {
            System.Diagnostics.Trace.Write(string.Format("{0}\t{1}\n", m_PrevVal, m_Increment));
            DateTime dt = DateTime.Now;
            string sReturn;
            DateTime dtTemp = new DateTime(2000, 1, 1, 0, 0, 0);

            // Milliseconds since 1 Jan 2000 in local time, so a clock step back is absorbed by the
            // increment below.
            long lTime = (long)((dt - dtTemp).TotalDays * 86400.0 * 1000.0); // Pull out milliseconds since 1 Jan, 2000.

            // If this time is equal to or less than the previous time, increment it so that each ID is unique.
            if (lTime <= m_PrevVal)
                lTime = m_PrevVal + 1;
            m_PrevVal = lTime;

            // Only want 40 bits worth of times.
            lTime = lTime % 1099511627775; // 1099511627775 = 2^40 - 1

            // Now we split these 40 bits 25/15 into two values.
            long the25BitValue = 26911744 + (lTime >> 15);
            ulong the15BitValue = (ulong)lTime & 32767; // only want 15 bits

            // Now we need to encode these numbers in base 36 where each character of
            // SUID_legend is one digit.
            string sst25, sst15;
            sst25 = GetBase36Representation((ulong)the25BitValue, 5);
            sst15 = GetBase36Representation(the15BitValue, 3);

            sReturn = sst25 + sst15;
            return sReturn;
        }

        // This function encodes an integer value in base 36 using
        // the static SUID_legend for the digits.
        private static string GetBase36Representation(ulong _ulValue, int _nRequiredLength)
        {
            string _strStringValue = string.Empty;

            // Use a temporary value so that we do not modify the incoming value.
            ulong tempValue = _ulValue;

            // Get the required number of digits in base 36 format.
            for (int iCounter = 0; iCounter < _nRequiredLength; iCounter++)
            {
                // Get index value of the lowest base-36 digit in terms of the legend.
                int iLegendIdx = (int)(tempValue % 36);

                // Divide the "tempValue" by 36 to move on to the next digit.
                tempValue /= 36;
                // Digits are appended lowest first, so the string reads least significant digit
                // first.
                _strStringValue += SUID_legend[iLegendIdx];
            }

            return _strStringValue;
        }

        /// <summary>
        /// A little bit misnamed. Really just validates formatting.
        /// </summary>
        /// <param name="suid"></param>
        /// <returns></returns>
        public static bool IsSUIDValid(string suid)
        {
            // Input is nothing.
            if (suid == null)
                return false;

            // A blank ID is considered valid.
            if (suid.Trim() == "")
                return true;

            // Check to ensure it contains only allowable characters.
            return suid.Length == 8 && suid.Trim(SUID_legend).Length == 0;
        }
    }
}
