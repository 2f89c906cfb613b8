// Stand-in: namespaces of AutoCAD, Map 3D and Civil 3D that the add-ins import without using any of their types.
// A namespace exists in a referenced assembly once it holds a type, so each holds one internal marker class.
namespace Autodesk.AutoCAD.Windows { internal static class Namespace { } }
namespace Autodesk.AutoCAD.Windows.Data { internal static class Namespace { } }
namespace Autodesk.AutoCAD.Interop { internal static class Namespace { } }
namespace Autodesk.AutoCAD.Interop.Common { internal static class Namespace { } }
namespace Autodesk.AutoCAD.GraphicsSystem { internal static class Namespace { } }
namespace Autodesk.AutoCAD.BoundaryRepresentation { internal static class Namespace { } }
namespace Autodesk.AutoCAD.Ribbon { internal static class Namespace { } }
namespace Autodesk.AutoCAD.LayerManager { internal static class Namespace { } }
namespace Autodesk.Map.IM.Forms { internal static class Namespace { } }
namespace Autodesk.Map.Platform { internal static class Namespace { } }
namespace Acmgd.GraphicsInterface { internal static class Namespace { } }
namespace Acrx { internal static class Namespace { } }
namespace Acis { internal static class Namespace { } }
namespace AeccDbMgd { internal static class Namespace { } }
namespace AeccDbMgd.Internal { internal static class Namespace { } }
namespace ManagedMapApi { internal static class Namespace { } }
namespace OSGeo.MapGuide.JsonParser { internal static class Namespace { } }
