// Stand-in of the Unity engine for running the game's scripts on plain .NET: the UnityEngine.Events namespace, which
// the scripts import but take nothing from.
namespace UnityEngine.Events
{
	internal static class NamespaceMarker
	{
	}
}
