// Namespaces that the scripts import with no type of theirs in use.
namespace com.games.zalbevia.msg { }
namespace com.games.zalbevia.gameData { }
namespace InterSocket.mySocket { }
namespace InterMsg { }
namespace InterMsg.Client { }
namespace InterSource { }
