// Stand-in for the Unity engine (not Unity's code): screen, displays, cursor, time, input, maths, logging,
// system information, application and PlayerPrefs, with only the members that src/ and the start call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine {

	public struct Resolution {
		public int width;
		public int height;
	}

	public static class Screen {
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static Resolution currentResolution { get { return new Resolution { width = Display.displays[0].systemWidth, height = Display.displays[0].systemHeight }; } }

		/// <summary>
		/// Width and height change at once and fullscreen is ignored. In Unity a resolution change
		/// takes effect only when the current frame has finished.
		/// </summary>
		public static void SetResolution(int _width, int _height, bool _fullscreen) {
			width	= _width;
			height	= _height;
		}
	}

	public class Display {
		public static Display[]	displays;
		public int				systemWidth		= 1920;
		public int				systemHeight	= 1080;
		internal int			breite			= 1920;
		internal int			hoehe			= 1080;
		internal bool			aktiv;

		public void Activate() { aktiv = true; }

		public void SetRenderingResolution(int _width, int _height) {
			breite	= _width;
			hoehe	= _height;
		}
	}

	public static class Cursor {
		public static bool visible;
	}

	public static class Time {
		internal static double	zeit;

		/// <summary>
		/// Every frame lasts a fixed 0.02 s, unlike Unity, where deltaTime is measured anew each
		/// frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Input {
		public static Vector3 mousePosition { get { return Player.maus; } }

		/// <summary>
		/// An unknown key name just gives false here, whereas Unity throws an ArgumentException.
		/// </summary>
		public static bool GetKeyDown(string _name) { return _name == Player.taste; }
		public static bool GetKeyDown(KeyCode _key) { return _key != KeyCode.None && _key == Code(Player.taste); }

		internal static KeyCode Code(string _name) {
			KeyCode key;
			if (_name == "enter") return KeyCode.KeypadEnter;
			if (_name == null || !char.IsLetter(_name[0]) || !Enum.TryParse(_name, true, out key)) return KeyCode.None;
			return key;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float _r, float _g, float _b, float _a) { r = _r; g = _g; b = _b; a = _a; }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Vector2 {
		public float x, y;
		public static Vector2 zero { get { return new Vector2(0f, 0f); } }

		public Vector2(float _x, float _y) { x = _x; y = _y; }

		public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }
		public static bool operator ==(Vector2 _a, Vector2 _b) { return _a.x == _b.x && _a.y == _b.y; }
		public static bool operator !=(Vector2 _a, Vector2 _b) { return !(_a == _b); }
		public override bool Equals(object _o) { return _o is Vector2 && this == (Vector2) _o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }
	}

	public static class Mathf {
		public static int Clamp(int _wert, int _min, int _max) { return _wert < _min ? _min : (_wert > _max ? _max : _wert); }
		public static float Clamp(float _wert, float _min, float _max) { return _wert < _min ? _min : (_wert > _max ? _max : _wert); }
		public static float Clamp01(float _wert) { return Clamp(_wert, 0f, 1f); }
		public static float Lerp(float _a, float _b, float _t) { return _a + (_b - _a) * Clamp01(_t); }
	}

	public static class Debug {
		public static void Log(object _meldung) { Console.WriteLine(_meldung); }
	}

	// A machine without a graphics card: Unity names its null device so and gives it the ID 0.
	public static class SystemInfo {
		public static int graphicsDeviceID { get { return 0; } }
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string deviceModel { get { return "PC"; } }
		public static string processorType { get { return RuntimeInformation.ProcessArchitecture + " x " + Environment.ProcessorCount; } }
	}

	public enum RuntimePlatform { OSXEditor, LinuxPlayer }

	public static class Application {
		public static string dataPath { get; internal set; }
		/// <summary>
		/// Always LinuxPlayer, whatever system this runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>
		/// The address is only logged, while Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string _url) { Debug.Log("Application.OpenURL: " + _url); }
		public static void Quit() { Player.beenden = true; }
	}

	// Kept in PlayerPrefs.json in the data folder, so that the values survive a restart.
	public static class PlayerPrefs {
		internal static Dictionary<string, string> werte;

		static string Datei { get { return Path.Combine(Application.dataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Werte {
			get {
				if (werte == null) {
					werte = File.Exists(Datei) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Datei)) : new Dictionary<string, string>();
				}
				return werte;
			}
		}

		public static bool HasKey(string _key) { return Werte.ContainsKey(_key); }
		public static void DeleteKey(string _key) { Werte.Remove(_key); }

		public static string GetString(string _key) {
			string wert;
			return Werte.TryGetValue(_key, out wert) ? wert : string.Empty;
		}

		public static int GetInt(string _key) {
			int wert;
			int.TryParse(GetString(_key), NumberStyles.Integer, CultureInfo.InvariantCulture, out wert);
			return wert;
		}

		public static float GetFloat(string _key) {
			float wert;
			float.TryParse(GetString(_key), NumberStyles.Float, CultureInfo.InvariantCulture, out wert);
			return wert;
		}

		public static void SetString(string _key, string _wert) { Werte[_key] = _wert; }
		public static void SetInt(string _key, int _wert) { Werte[_key] = _wert.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string _key, float _wert) { Werte[_key] = _wert.ToString("R", CultureInfo.InvariantCulture); }

		public static void Save() { File.WriteAllText(Datei, JsonSerializer.Serialize(Werte, new JsonSerializerOptions { WriteIndented = true })); }
	}
}
