// Namespaces the client's files import without using a type from them.
namespace Com.Cyvenex.H1.Model { }
namespace Com.Cyvenex.H1.Datacenter { }
namespace Com.Cyvenex.Phoenix.Tools { }
namespace Cyvenex.H1 { }
namespace ET.Temp { }
namespace RentaTix { }
