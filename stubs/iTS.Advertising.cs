// Stand-in for the iTS.Advertising namespace, which GameManager imports and never calls.
namespace iTS.Advertising
{
	// The type only lets src/ import the namespace.
	internal static class NamespaceMarker
	{
	}
}
