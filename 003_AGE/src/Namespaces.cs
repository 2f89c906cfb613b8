// Namespaces of the program's own libraries that these files import and use nothing from: each holds one
// internal marker class, so that the imports resolve.
namespace AG { internal static class Namespace { } }
namespace AGI { internal static class Namespace { } }
namespace AGENGINE_UTILS { internal static class Namespace { } }
namespace AG_CLOUD.Function_Modules.AUXILIAR_MODULES { internal static class Namespace { } }
namespace AgeTorvazoModeloDigitalTerreno { internal static class Namespace { } }
namespace DNYAPI { internal static class Namespace { } }
namespace GeoDesk { internal static class Namespace { } }
namespace Engine.etc { internal static class Namespace { } }
namespace VCL { internal static class Namespace { } }
namespace Teltano.MapAPI { internal static class Namespace { } }
namespace AgLicensingManaged { internal static class Namespace { } }
namespace Teltano.Básico.Mensagens.Básico { internal static class Namespace { } }
namespace Teltano.Básico.Mensagens.Básico.GUI { internal static class Namespace { } }
namespace AGE { internal static class AG_Translation { } }
