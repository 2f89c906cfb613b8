// Stand-in: namespaces of the RallaRia representation framework that callers import but take
// nothing from; a namespace exists in an assembly only through a type.
namespace RallaRia.Representation.Generated { internal static class Namespace { } }
namespace RallaRia.Representation.Extensions { internal static class Namespace { } }
namespace RallaRia.Representation.Registry { internal static class Namespace { } }
namespace RallaRia.Representation.DDI.RepresentationSystem { internal static class Namespace { } }
namespace RallaRia.Representation.UnitSystem.Units { internal static class Namespace { } }
