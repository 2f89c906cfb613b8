using System.Globalization;

namespace AGInterfaces
{
    internal static class Program
    {
        /// <summary>How dates are shown in the import tree and the attributes: the user's culture.</summary>
        internal static DateTimeFormatInfo _dateFormatInfo = CultureInfo.CurrentCulture.DateTimeFormat;
    }
}
