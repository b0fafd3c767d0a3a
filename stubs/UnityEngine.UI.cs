// Stand-in of Unity's UI components (UnityEngine.UI): they only hold what the screen shows.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour {
		public bool interactable = true;
		public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white };
	}

	public struct ColorBlock {
		public Color normalColor;
		public Color highlightedColor;
	}
}
