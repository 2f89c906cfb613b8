// Stand-in for GDAL's C# bindings: the parts import OSGeo.OGR and OSGeo.OSR and use none of their types,
// so each namespace holds one internal marker class.
namespace OSGeo.OGR { internal static class Namespace { } }
namespace OSGeo.OSR { internal static class Namespace { } }
