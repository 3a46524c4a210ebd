// Stand-in for UnityEngine.UI: the fields the game sets on its images and texts; nothing is drawn.
namespace UnityEngine.UI {

	public class Image : Component {
		public Sprite sprite;
		public Color color;
		/// <summary>Sizes the image to its sprite; with nothing drawn here, there is nothing to size.</summary>
		public void SetNativeSize () {}
	}

	public class Text : Component {
		public string text;
		public Color color;
	}
}
