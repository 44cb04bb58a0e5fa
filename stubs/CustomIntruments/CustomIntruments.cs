// Stands in for the CustomIntruments namespace, which KrajIgriceDrawLines only imports. C# knows a
// namespace only by a type in it, so it holds one internal marker and nothing else.
namespace CustomIntruments
{
	internal static class NamespaceMarker { }
}
