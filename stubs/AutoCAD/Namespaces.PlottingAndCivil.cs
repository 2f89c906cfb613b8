// Stand-in: namespaces of AutoCAD and Civil 3D that 040 (MELROVAN) imports without using any of their types.
// A namespace exists in a referenced assembly once it holds a type, so each holds one internal marker class.
namespace Autodesk.AutoCAD.DatabaseServices.Filters { internal static class Namespace { } }
namespace Autodesk.AutoCAD.PlottingServices { internal static class Namespace { } }
namespace Autodesk.Civil.Settings { internal static class Namespace { } }
namespace Autodesk.Aec.DatabaseServices { internal static class Namespace { } }
