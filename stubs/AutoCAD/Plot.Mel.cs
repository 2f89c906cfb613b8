// Stand-in for AutoCAD's plot settings validator (Autodesk.AutoCAD.DatabaseServices.PlotSettingsValidator), for 040
// (MELROVAN), which imports its static members: the host has no plotters, so it holds only the current validator.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class PlotSettingsValidator
    {
        public static PlotSettingsValidator Current { get; } = new PlotSettingsValidator();
    }
}
