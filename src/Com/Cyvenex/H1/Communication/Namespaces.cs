// Message namespaces the client's files import; the files use no type from them beyond Com.Cyvenex.H1.Communication.
namespace Com.Cyvenex.H1.Communication.Legacy { }
namespace Com.Cyvenex.H1.Communication.Res { }
namespace CommunicationProtocol { }
namespace Communication { }
namespace bbproto { }
