// Stand-ins for namespaces the game's files name only in a `using` line (the Stores SDK, MiniJSON, the
// Tapjoy SDK, Master Audio, Unity IAP's receipt validation): one internal type each so the namespace exists.
namespace Stores { internal static class Placeholder { } }
namespace MiniJSON { internal static class Placeholder { } }
namespace Tapjoy { internal static class Placeholder { } }
namespace DarkTonic.MasterAudio { internal static class Placeholder { } }
namespace UnityEngine.Purchasing.Security { internal static class Placeholder { } }
