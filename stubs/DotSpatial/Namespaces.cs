// Stand-in: DotSpatial namespaces that the parts import without using any of their types (one internal marker each).
namespace DotSpatial.Projections.Transforms { internal static class Namespace { } }
namespace DotSpatial.Projections.Projections { internal static class Namespace { } }
namespace DotSpatial.Topology.Operation.Union { internal static class Namespace { } }
