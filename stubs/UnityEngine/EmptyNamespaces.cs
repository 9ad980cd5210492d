// Stand-ins for namespaces that the game's files import but take nothing from (see README.md, Layout).
// A namespace reaches another assembly only through a type in it, so each holds one internal marker.
namespace UnityEngine.SceneManagement { internal static class NamespaceMarker { } }
namespace UnityEngine.SocialPlatforms { internal static class NamespaceMarker { } }
namespace RXR { internal static class NamespaceMarker { } }
namespace CorgiTools { internal static class NamespaceMarker { } }
namespace CalteNo.CTools { internal static class NamespaceMarker { } }
namespace RengeGames.HealthBars { internal static class NamespaceMarker { } }
