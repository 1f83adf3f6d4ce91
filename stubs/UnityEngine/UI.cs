// Stands in for Unity's UnityEngine.UI.Text.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}
