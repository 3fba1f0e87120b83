// Stand-in for the maker's other libraries whose namespaces the code imports but never uses:
// one internal marker each, so that the using directives compile.
namespace CifraSol { internal static class NamespaceMarker { } }
namespace LannoRia { internal static class NamespaceMarker { } }
namespace Peldarex { internal static class NamespaceMarker { } }
namespace Peldarex.Aws { internal static class NamespaceMarker { } }
namespace PeldarexConsultas { internal static class NamespaceMarker { } }
namespace Prixus.Aws { internal static class NamespaceMarker { } }
namespace Prixus.Framework.Componentes { internal static class NamespaceMarker { } }
namespace StimulsoftAnalitica.Cls { internal static class NamespaceMarker { } }
