// Stand-in for AutoCAD's COM application object (Application.AcadApplication, AutoCAD.Interop's AcadApplication), the
// members 040's commands call through `dynamic`. The console host shows no view, so zooming changes nothing.
namespace Autodesk.AutoCAD.Interop
{
    public partial class AcadApplication
    {
        public void ZoomExtents() { }
    }
}
