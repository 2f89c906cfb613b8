/*
 * Carries a display name, version string and source application name, all settable.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IDisplayInformation
    {
        string DisplayName { get; set; }
        string Version { get; set; }
        string SourceApplication { get; set; }
    }
}
