// Stands in for the JsonFx JSON library: the app only imports its JsonFx.Json namespace and calls nothing in it.
namespace JsonFx.Json
{
	static class NamespaceHolder
	{
	}
}
