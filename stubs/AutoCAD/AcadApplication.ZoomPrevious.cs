// Stand-in for AutoCAD's COM application object: the member SelectByPolyline (040) calls after its selection. The console
// host shows no view, so there is no view to go back to.
namespace Autodesk.AutoCAD.Interop
{
    public partial class AcadApplication
    {
        public void ZoomPrevious() { }
    }
}
