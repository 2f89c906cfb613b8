// Stand-in: namespaces of DotSpatial that 040 (MELROVAN) imports without using any of their types.
namespace DotSpatial.Topology.Algorithm { internal static class Namespace { } }
namespace DotSpatial.Topology.Utilities { internal static class Namespace { } }
