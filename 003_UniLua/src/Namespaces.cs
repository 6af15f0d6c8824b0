// Namespaces that some scripts import without using anything of them; they hold nothing here.
namespace Protocol.Member { }
namespace Protocol.Some { }
namespace UI { }
namespace EventCenter { }
namespace Message { }
namespace Ghost.Utils { }
