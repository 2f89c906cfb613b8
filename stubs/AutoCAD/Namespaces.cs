// Stand-in for the AutoCAD API: namespaces the add-ins import, with the few members they use.
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public struct FontDescriptor
    {
        public FontDescriptor(string typeface, bool bold, bool italic, int characterSet, int pitchAndFamily) { TypeFace = typeface; Bold = bold; Italic = italic; CharacterSet = characterSet; PitchAndFamily = pitchAndFamily; }
        public string TypeFace { get; }
        public bool Bold { get; }
        public bool Italic { get; }
        public int CharacterSet { get; }
        public int PitchAndFamily { get; }
    }
}
namespace Autodesk.AutoCAD.Interop { }
namespace Autodesk.AutoCAD.Interop.Common { }
namespace Autodesk.AutoCAD.LayerManager { }
namespace Autodesk.AutoCAD.PlottingServices { }
namespace Autodesk.AutoCAD.GraphicsSystem { }
namespace Autodesk.AutoCAD.BoundaryRepresentation { }
