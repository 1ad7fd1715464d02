// Namespaces the client's files name in `using` lines but no file declares; they hold no types.
namespace Arena_UI { }
namespace Battle { }
namespace Game.Asset { }
namespace Game.Web { }
namespace InventAPI.Proto { }
namespace Jalrenor.AMain { }
namespace Jalrenor.Core { }
namespace Jalrenor.Network { }
namespace main_protocol.mc1 { }
namespace Networking { }
namespace ProtoBase { }
namespace PW.Score { }
namespace RUIKit { }
namespace RUIKit.Utiliy { }
namespace RuleView { }
