// Stand-in for the Unity engine (not Unity's code): the player. It loads the scene that the start has built,
// runs its frames and coroutines, takes the start's input and prints what each display shows as text, in
// place of the renderer, and how many textures are in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine {

	public static class Player {
		class Routine {
			public IEnumerator	ablauf;
			public double		bis;
		}

		public static bool			laeuft;
		public static string		taste;				// the key that goes down in the next frame
		public static string		getippt;			// text for the field that has keyboard focus
		public static Vector2?		ziehen;				// a drag of the window
		public static Vector3		maus;
		internal static bool		beenden;
		static List<Routine>		routinen	= new List<Routine>();
		static List<object>			ziele		= new List<object>();

		// A clean state for a scene of the given data folder and number of displays.
		public static void Neu(string _datenordner, int _anzeigen) {
			GameObject.alle.Clear();
			routinen.Clear();
			ziele.Clear();
			GUI.steuer.Clear();
			Texture.imSpeicher		= 0;
			Display.displays		= new Display[_anzeigen];
			for (int i = 0; i < _anzeigen; i++) Display.displays[i] = new Display();
			Display.displays[0].aktiv = true;
			Screen.SetResolution(1920, 1080, false);
			Application.dataPath	= _datenordner;
			PlayerPrefs.werte		= null;
			Cursor.visible			= true;
			Time.zeit				= 0;
			GUI.fokus				= null;
			GUI.skin				= null;
			GUI.klick				= GUI.schieben = -1;
			taste					= getippt = null;
			ziehen					= null;
			maus					= new Vector3(0f, 0f, 0f);
			laeuft					= true;
			beenden					= false;
		}

		public static void Laden() {
			Aufrufen("Awake");
			Aufrufen("Start");
		}

		public static void Bild() {
			Time.zeit				+= Time.deltaTime;
			Event.current			= new Event { keyCode = Input.Code(taste) };
			Aufrufen("Update");
			// FixedUpdate runs exactly once after Update in each frame here. Unity runs it on its
			// own fixed timestep, zero or more times per frame, before Update.
			Aufrufen("FixedUpdate");
			GUI.steuer.Clear();
			// OnGUI runs once per frame here. Unity calls it at least for layout and repaint in
			// every frame, and again for each input event.
			Aufrufen("OnGUI");
			foreach (Routine r in routinen.ToArray()) {
				WWW www = r.ablauf.Current as WWW;
				if (Time.zeit + 1e-6 < r.bis || (www != null && !www.isDone)) continue;
				if (!Weiter(r)) routinen.Remove(r);
			}
			taste					= getippt = null;
			ziehen					= null;
			GUI.klick				= GUI.schieben = -1;
			if (beenden) {
				Aufrufen("OnApplicationQuit");
				PlayerPrefs.Save();
				laeuft				= false;
			}
		}

		internal static Coroutine Starten(IEnumerator _ablauf) {
			Routine r = new Routine { ablauf = _ablauf };
			if (Weiter(r)) routinen.Add(r);
			return new Coroutine();
		}

		static bool Weiter(Routine _r) {
			try {
				if (!_r.ablauf.MoveNext()) return false;
			}
			catch (Exception e) {
				Console.WriteLine(e);
				return false;
			}
			WaitForSeconds warten	= _r.ablauf.Current as WaitForSeconds;
			_r.bis					= warten == null ? 0 : Time.zeit + warten.sekunden;
			return true;
		}

		// Calls the method on each enabled behaviour of an active object, in the order of the scene.
		static void Aufrufen(string _methode) {
			List<MonoBehaviour> verhalten = new List<MonoBehaviour>();
			foreach (GameObject g in GameObject.alle) {
				foreach (Component k in g.komponenten) {
					MonoBehaviour b = k as MonoBehaviour;
					// Disabled behaviours are skipped for every message, Awake included. Unity
					// still calls Awake on a disabled script whose object is active.
					if (b != null && b.enabled && g.activeInHierarchy) verhalten.Add(b);
				}
			}
			foreach (MonoBehaviour b in verhalten) {
				MethodInfo m = b.GetType().GetMethod(_methode, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (m == null) continue;
				if (_methode == "OnGUI") GUI.Beginnen();
				try {
					m.Invoke(b, null);
				}
				catch (TargetInvocationException e) {
					Console.WriteLine(e.InnerException);
				}
			}
		}

		static Canvas Leinwand(GameObject _g) {
			for (Transform t = _g.transform.parent; t != null; t = t.parent) {
				Canvas c = t.GetComponent<Canvas>();
				if (c) return c;
			}
			return null;
		}

		// Clicks what the last screen numbered N, or sets the slider that it numbered N to a value.
		public static bool Klicken(int _n, float? _wert) {
			if (_n < 1 || _n > ziele.Count) return false;
			Button b = ziele[_n - 1] as Button;
			if (b != null) {
				if (b.interactable && b.gameObject.activeInHierarchy && Leinwand(b.gameObject).enabled) b.onClick.Invoke();
				return true;
			}
			int[] ziel = (int[]) ziele[_n - 1];
			if (_wert != null) {
				GUI.schieben		= ziel[0];
				GUI.schiebWert		= _wert.Value;
				return true;
			}
			GUI.Steuer st			= GUI.steuer[ziel[0]];
			GUI.klick				= ziel[0];
			GUI.segment				= ziel[1];
			if (st.aktiv) GUI.fokus = st.art == "TextField" ? st.name ?? (object) ziel[0] : null;
			return true;
		}

		public static string Bildschirm() {
			StringBuilder s = new StringBuilder();
			ziele.Clear();
			for (int d = 0; d < Display.displays.Length; d++) {
				Display anzeige = Display.displays[d];
				if (!anzeige.aktiv) continue;
				s.AppendFormat("=== Anzeige {0}: {1}x{2}", d + 1, d == 0 ? Screen.width : anzeige.breite, d == 0 ? Screen.height : anzeige.hoehe);
				s.AppendLine(d > 0 ? " ===" : (Cursor.visible ? ", Cursor sichtbar ===" : ", Cursor verborgen ==="));
				foreach (GameObject g in GameObject.alle) {
					Canvas c = Leinwand(g);
					if (c == null || !c.enabled || c.targetDisplay != d || !g.activeInHierarchy || !c.gameObject.activeInHierarchy) continue;
					s.Append("  " + g.name + ":");
					foreach (Component k in g.komponenten) Beschreiben(k, s);
					s.AppendLine(string.Format(CultureInfo.InvariantCulture, " bei ({0:0.#}, {1:0.#}) Größe {2:0.#}x{3:0.#}",
						g.transform.anchoredPosition.x, g.transform.anchoredPosition.y, g.transform.sizeDelta.x, g.transform.sizeDelta.y));
				}
				if (d == 0) BeschreibenGUI(s);
			}
			s.AppendLine("Texturen im Speicher: " + Texture.imSpeicher);
			return s.ToString();
		}

		static void Beschreiben(Component _k, StringBuilder _s) {
			Text text			= _k as Text;
			RawImage bild		= _k as RawImage;
			Button knopf		= _k as Button;
			if (text != null) _s.AppendFormat(" Text \"{0}\" {1} Schrift {2}", text.text, text.color, text.fontSize);
			if (bild != null) {
				_s.AppendFormat(" RawImage {0} Textur ", bild.color);
				MovieTexture film = bild.texture as MovieTexture;
				if (film != null) _s.Append(film.isPlaying ? "Film läuft" : "Film steht");
				else _s.Append(bild.texture == null ? "-" : bild.texture.width + "x" + bild.texture.height);
			}
			if (knopf != null) {
				ziele.Add(knopf);
				_s.AppendFormat(" [{0}] Button{1}", ziele.Count, knopf.interactable ? string.Empty : " (aus)");
			}
		}

		static void BeschreibenGUI(StringBuilder _s) {
			for (int i = 0; i < GUI.steuer.Count; i++) {
				GUI.Steuer st = GUI.steuer[i];
				if (st.art == "Toolbar") {
					_s.Append("  Toolbar:");
					for (int j = 0; j < st.teile.Length; j++) {
						ziele.Add(new int[] { i, j });
						_s.AppendFormat(" [{0}] {1}{2}", ziele.Count, st.teile[j], j == st.wahl ? "*" : string.Empty);
					}
				}
				else if (string.IsNullOrEmpty(st.text) && st.art != "TextField") {
					continue;
				}
				else {
					_s.Append("  ");
					if (st.art != "Label" && st.art != "Box" && st.art != "Window") {
						ziele.Add(new int[] { i, 0 });
						_s.AppendFormat("[{0}] ", ziele.Count);
					}
					_s.AppendFormat("{0} \"{1}\"", st.art, st.text);
				}
				if (st.art == "Window") _s.AppendFormat(CultureInfo.InvariantCulture, " bei ({0:0.#}, {1:0.#}) Größe {2:0.#}x{3:0.#}", st.rect.x, st.rect.y, st.rect.width, st.rect.height);
				if (st.fokus) _s.Append(" (Fokus)");
				if (!st.aktiv) _s.Append(" (aus)");
				_s.AppendLine();
			}
		}
	}
}
