/*
 * Declares DPI awareness levels and the native Shcore call that sets a process's DPI awareness.
 */
using System.Runtime.InteropServices;

namespace AGInterfaces
{
    internal static class DPIAWARENESS
    {
        internal enum DpiAwareness
        {
            None = 0,
            SystemAware = 1,
            PerMonitorAware = 2,
        }

        /// <summary>
        /// Takes the level as a plain int, so DpiAwareness values must be cast.
        /// </summary>
        [DllImport("Shcore.dll")]
        internal static extern int SetProcessDpiAwareness(int PROCESS_DPI_AWARENESS);
    }
}
