// Stand-in for the Unity engine's UI, which is not rebuilt: only the members that the game calls.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}

	public class Scrollbar : Behaviour {
		public float size = 1;
	}
}
