// Stand-in for the Unity engine's UI: a Text keeps what it shows.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}
