/*
 * Holds a display's name, version and source application as settable strings, all null until
 * assigned.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public class DisplayInformation : IDisplayInformation
    {
        public string DisplayName { get; set; }
        public string Version { get; set; }
        public string SourceApplication { get; set; }

        public DisplayInformation()
        {
        }
    }
}
