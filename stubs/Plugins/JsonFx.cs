// Stand-in for the JsonFx.Json library: PhaseManager.cs imports the namespace but calls nothing
// from it. An empty namespace declaration leaves no trace in the compiled assembly (namespaces exist
// in metadata only through their types), so the using in src would not find it; one internal,
// unused type keeps the namespace visible to Game without adding anything callable.
namespace JsonFx.Json
{
	internal static class NamespaceMarker
	{
	}
}
