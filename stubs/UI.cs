// Stand-in for Unity's UI (UnityEngine.UI), not Unity's code: plain components that hold what a screen
// would show. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : Behaviour { }
}
