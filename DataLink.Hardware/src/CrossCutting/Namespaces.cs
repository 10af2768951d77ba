// Namespaces that callers import without using anything from them.
namespace DataLink.CrossCutting.Communication.Logging { }
namespace DataLink.CrossCutting.GenericExtensions { }
