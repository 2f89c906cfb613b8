// Stand-in: namespaces of the RallaRia object model that callers import but take nothing from yet;
// a namespace exists in an assembly only through a type.
namespace RallaRia.CommonDataFramework.ObjectModel.References { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.StorageContainer { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.RasterToolkit { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.Setup.Enums { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.Setup.Interfaces { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.Representations { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.Representations.RepresentationWrappers.Setup { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.Common { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.AuditLog { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.OperationData { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.Resources { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.Locations { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.Extensions { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.Configuration { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.UnitOfMeasureSystem { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.ISOs { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.Setup.CoreData { internal static class Namespace { } }
