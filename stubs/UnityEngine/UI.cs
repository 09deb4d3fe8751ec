// Stands in for UnityEngine.UI (Unity's uGUI): the namespace exists; the scripts import it and use nothing from it.
namespace UnityEngine.UI
{
	/// <summary>
	/// Text here has no members, unlike uGUI's, which carries text and font.
	/// </summary>
	public class Text : UnityEngine.Behaviour { }
}
