// Stand-in for the Unity engine (not Unity's code): game objects, components, behaviours and coroutines,
// with only the members that src/ and the start call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;

		public static implicit operator bool(Object _objekt) { return !ReferenceEquals(_objekt, null); }

		// Only a texture holds memory here, which it gives back.
		public static void Destroy(Object _objekt) { if (_objekt is Texture) Texture.imSpeicher--; }
	}

	public class GameObject : Object {
		internal static List<GameObject>	alle			= new List<GameObject>();
		internal List<Component>			komponenten		= new List<Component>();
		private bool						aktiv			= true;

		public GameObject(string _name) {
			name = _name;
			komponenten.Add(new RectTransform { gameObject = this });
			alle.Add(this);
		}

		public RectTransform transform { get { return (RectTransform) komponenten[0]; } }
		internal bool activeInHierarchy { get { return aktiv && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool _wert) { aktiv = _wert; }

		public T AddComponent<T>() where T : Component, new() {
			T komponente			= new T();
			komponente.gameObject	= this;
			komponenten.Add(komponente);
			return komponente;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component komponente in komponenten) {
				if (komponente is T) return (T) komponente;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		internal Transform parent;

		public void SetParent(Transform _parent) { parent = _parent; }
	}

	public class RectTransform : Transform {
		public enum Edge { Left, Bottom }

		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;

		// The element is anchored to the edge; with the pivot in the middle its position is inset + size / 2.
		public void SetInsetAndSizeFromParentEdge(Edge _edge, float _inset, float _size) {
			if (_edge == Edge.Left) {
				anchoredPosition.x	= _inset + _size * 0.5f;
				sizeDelta.x			= _size;
			}
			else {
				anchoredPosition.y	= _inset + _size * 0.5f;
				sizeDelta.y			= _size;
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator _routine) { return Player.Starten(_routine); }
	}

	public class HideInInspector : System.Attribute { }

	public class Coroutine { }

	public class WaitForSeconds {
		internal float sekunden;

		public WaitForSeconds(float _sekunden) { sekunden = _sekunden; }
	}
}
