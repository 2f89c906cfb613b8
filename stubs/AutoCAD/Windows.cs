// Stand-in for AutoCAD's ribbon (AdWindows: Autodesk.Windows) and the small Autodesk.AutoCAD.Internal/Windows helpers:
// this host has no ribbon, so no panel is found (panel brushes are kept as objects: Mono has no WPF).
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Windows
{
    public static class ComponentManager
    {
        public static RibbonControl Ribbon { get; } = new RibbonControl();
    }
    public class RibbonControl
    {
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public RibbonPanel FindPanel(string id, bool searchActiveTabOnly) => Tabs.SelectMany(t => t.Panels).FirstOrDefault(p => p.Id == id);
    }
    public class RibbonTab
    {
        public string Id { get; set; }
        public List<RibbonPanel> Panels { get; } = new List<RibbonPanel>();
    }
    public class RibbonPanel
    {
        public string Id { get; set; }
        public bool IsVisible { get; set; } = true;
        public Autodesk.Internal.Windows.RibbonPanelAnimationMode AnimationMode { get; set; }
        public object CustomPanelBackground { get; set; }
        public object CustomPanelTitleBarBackground { get; set; }
        public bool HighlightPanelTitleBar { get; set; }
        public bool HighlightWhenCollapsed { get; set; }
    }
}

namespace Autodesk.Internal.Windows
{
    public enum RibbonPanelAnimationMode { None = 0, Slide = 1, Fade = 2, Hover = 3 }
}

namespace Autodesk.AutoCAD.Internal
{
    public static class Utils
    {
        /// <summary>The last entity added to the current space.</summary>
        public static Autodesk.AutoCAD.DatabaseServices.ObjectId EntLast() =>
            ((Autodesk.AutoCAD.DatabaseServices.BlockTableRecord)Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.CurrentSpaceId.obj).LastOrDefault();
        public static void SetFocusToDwgView() { }
        public static void SetUndoMark(bool flag) { }
    }
}
