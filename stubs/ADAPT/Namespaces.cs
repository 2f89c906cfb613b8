// Stand-in for AgGateway ADAPT: namespaces that the callers import but take no type from. A namespace
// exists in an assembly only through a type, hence the empty marker classes.
namespace AgGateway.ADAPT.ApplicationDataModel.Images { internal static class NamespaceMarker { } }
namespace AgGateway.ADAPT.ApplicationDataModel.WorkPlans { internal static class NamespaceMarker { } }
namespace AgGateway.ADAPT.Representation.DomainMapping { internal static class NamespaceMarker { } }
