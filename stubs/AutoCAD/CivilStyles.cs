// Stand-in for Civil 3D (Autodesk.Civil.DatabaseServices.Styles): the display style that a surface style's
// GetDisplayStylePlan/GetDisplayStyleModel return (their SurfaceDisplayStyle).
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class DisplayStyle
    {
        public Autodesk.AutoCAD.Colors.Color Color { get; set; } = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, 256);
    }
}
