// Stand-in for the Unity engine (not Unity's code): immediate-mode GUI. Each pass records the controls that
// it draws, so that Player can print them and hand the start's input to them.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Only these five keys exist here. Input.Code turns any other key name into None, unlike
	/// Unity, which has a code for every key.
	/// </summary>
	public enum KeyCode { None, Return, Escape, O, KeypadEnter }

	public class Event {
		public static Event	current		= new Event();
		public KeyCode		keyCode;
	}

	public class GUISkin : Object { }

	public struct Rect {
		public float x, y, width, height;

		public Rect(float _x, float _y, float _width, float _height) { x = _x; y = _y; width = _width; height = _height; }
	}

	public static class GUI {
		public delegate void WindowFunction(int _id);

		public static GUISkin	skin;
		public static bool		enabled			= true;
		public static bool		changed;

		internal class Steuer {
			public string		art, text, name;
			public string[]		teile;
			public int			wahl;
			public bool			aktiv, fokus;
			public Rect			rect;
		}

		internal static List<Steuer>	steuer		= new List<Steuer>();
		internal static int				klick		= -1, segment, schieben = -1;
		internal static float			schiebWert;
		internal static object			fokus;			// the focused control's name, else its number in the pass
		private static string			naechsterName;
		private static Rect				fenster;

		// Called before each OnGUI: Unity starts every call with the same state.
		internal static void Beginnen() {
			enabled			= true;
			changed			= false;
			naechsterName	= null;
		}

		static Steuer Neu(string _art, Rect _rect, string _text) {
			Steuer s		= new Steuer { art = _art, text = _text, name = naechsterName, aktiv = enabled, rect = _rect };
			naechsterName	= null;
			steuer.Add(s);
			return s;
		}

		static bool Geklickt(Steuer _s, int _segment) { return _s.aktiv && klick == steuer.Count - 1 && segment == _segment; }

		public static Rect Window(int _id, Rect _rect, WindowFunction _func, string _text) {
			Neu("Window", _rect, _text);
			fenster			= _rect;
			_func(_id);
			return fenster;
		}

		/// <summary>
		/// The whole drag from Player.ziehen moves the window and the rect is ignored, unlike
		/// Unity, where only a mouse drag starting inside that rect moves it.
		/// </summary>
		public static void DragWindow(Rect _rect) {
			if (Player.ziehen == null || !enabled) return;
			fenster.x		+= Player.ziehen.Value.x;
			fenster.y		+= Player.ziehen.Value.y;
			Player.ziehen	= null;
		}

		// Only the window's own place is shown, so groups and scroll views move nothing here.
		public static void BeginGroup(Rect _rect) { }
		public static void EndGroup() { }
		public static Vector2 BeginScrollView(Rect _rect, Vector2 _scroll, Rect _view) { return _scroll; }
		public static void EndScrollView() { }

		public static void Box(Rect _rect, string _text) { Neu("Box", _rect, _text); }
		public static void Label(Rect _rect, string _text) { Neu("Label", _rect, _text); }

		public static bool Button(Rect _rect, string _text) {
			if (!Geklickt(Neu("Button", _rect, _text), 0)) return false;
			changed			= true;
			return true;
		}

		public static int Toolbar(Rect _rect, int _selected, string[] _texts) {
			Steuer s		= Neu("Toolbar", _rect, null);
			for (int i = 0; i < _texts.Length; i++) {
				if (Geklickt(s, i) && i != _selected) {
					_selected	= i;
					changed		= true;
				}
			}
			s.teile			= _texts;
			s.wahl			= _selected;
			return _selected;
		}

		public static string TextField(Rect _rect, string _text, int _maxLength) {
			Steuer s		= Neu("TextField", _rect, _text);
			s.fokus			= Equals(fokus, s.name ?? (object) (steuer.Count - 1));
			if (s.fokus && s.aktiv && Player.getippt != null) {
				string neu		= Player.getippt.Length > _maxLength ? Player.getippt.Substring(0, _maxLength) : Player.getippt;
				Player.getippt	= null;
				if (neu != _text) {
					_text		= neu;
					changed		= true;
				}
			}
			s.text			= _text;
			return _text;
		}

		public static float HorizontalSlider(Rect _rect, float _value, float _left, float _right) {
			Steuer s		= Neu("Slider", _rect, null);
			if (s.aktiv && schieben == steuer.Count - 1) {
				float neu		= Mathf.Clamp(schiebWert, _left, _right);
				if (neu != _value) {
					_value		= neu;
					changed		= true;
				}
			}
			s.text			= _value.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);
			return _value;
		}

		public static void FocusControl(string _name) { fokus = _name; }
		public static void SetNextControlName(string _name) { naechsterName = _name; }
		public static string GetNameOfFocusedControl() { return fokus as string ?? string.Empty; }
	}
}
