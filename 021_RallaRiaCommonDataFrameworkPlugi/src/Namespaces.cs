// Namespaces that 021's files import but that hold nothing they take; a namespace exists in an assembly only through a type.
namespace CommonDataFramework.ObjectModel.ObjectModelReferenceInterface.Export { internal static class Namespace { } }
namespace CommonDataFrameworkMapperPluginInterface.Interfaces { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.JDI.hierarchy { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.JDI.log { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.JDI.setup { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Primitive { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers.Converters { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Converters { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.CardModelMappers.Abstract { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.EI.Setup { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers.Abstract { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Extensions { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.RepresentationMappers { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.Plugins.Shapefile.Shapefile.Log { internal static class Namespace { } }
namespace RallaRia.CommonDataFramework.ObjectModel.Representation { internal static class Namespace { } }
