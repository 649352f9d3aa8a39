// Stand-in for Unity's UI components: graphics with a colour, texts, images and buttons whose onClick
// the host invokes.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Graphic : MonoBehaviour {
		public Color color = new Color (1f, 1f, 1f);
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
	}

	public class Button : MonoBehaviour {
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent {
			private readonly List<Action> appels = new List<Action> ();
			public void AddListener (Action call) { appels.Add (call); }
			public void Invoke () { appels.ForEach (a => a ()); }
		}
	}
}
