// Stand-in for Unity's UI package (UnityEngine.UI): a Button is only its interactable flag.
namespace UnityEngine.UI
{
	public class Button : Component
	{
		public bool interactable = true;
	}
}
