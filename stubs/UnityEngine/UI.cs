// Stand-in for the Unity engine (not Unity's code): canvases and the uGUI elements Text, RawImage and Button,
// with only the members that src/ and the start call.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine {

	public class Canvas : Behaviour {
		public int targetDisplay;

		// Elements are laid out the moment they are set; there is nothing left to update.
		public static void ForceUpdateCanvases() { }
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction();

	public class UnityEvent {
		private List<UnityAction> ziele = new List<UnityAction>();

		public void AddListener(UnityAction _ziel) { ziele.Add(_ziel); }
		public void Invoke() { foreach (UnityAction ziel in ziele) ziel(); }
	}
}

namespace UnityEngine.UI {

	public class Graphic : Behaviour {
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Text : Graphic {
		public string	text		= string.Empty;
		public int		fontSize	= 14;
	}

	public class RawImage : Graphic {
		public Texture texture;
	}

	public class Button : Behaviour {
		public bool			interactable	= true;
		public UnityEvent	onClick			= new UnityEvent();
	}
}
