// Der Start: baut, was die Szene hält, und lässt dann den Player auf Befehlen laufen, die an der Konsole
// eingegeben werden. Nach jedem Befehl zeigt er, was die Anzeigen zeigen.
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Programm {

	/// <summary>
	/// Canvas that Element hangs each new object under. Laden sets it first to the score canvas and
	/// then to the button canvas, so the order of the Element calls decides which canvas an element
	/// is shown on.
	/// </summary>
	private static Canvas	leinwand;

	/// <summary>
	/// "--displays N" sets the number of displays, and N must follow it. Any other argument names
	/// the data folder, and the last one wins. With no arguments the folder is "data" and there is
	/// one display.
	/// </summary>
	public static void Main(string[] args) {
		string	datenordner		= "data";
		int		anzeigen		= 1;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--displays")	anzeigen	= int.Parse(args[++i]);
			else							datenordner	= args[i];
		}

		Laden(datenordner, anzeigen);
		// Bildschirm numbers the buttons and GUI controls that click and slide refer to. Until a
		// screen has been printed, Player.Klicken has no targets and returns false.
		Console.WriteLine(Player.Bildschirm());

		string zeile;
		// Reading stops once a quit has run its frame (laeuft false) or when input ends.
		while (Player.laeuft && (zeile = Console.ReadLine()) != null) {
			bool bekannt;
			try {
				bekannt				= Befehl(zeile.Trim());
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				bekannt				= false;
			}
			if (!bekannt)			Console.WriteLine("Unbekannter Befehl: " + zeile + " (siehe README)");
			else if (Player.laeuft)	Console.WriteLine(Player.Bildschirm());
		}
		// At end of input a quit is still sent, so OnApplicationQuit runs and the stub's
		// PlayerPrefs are saved to the data folder.
		if (Player.laeuft) Befehl("quit");
	}

	/// <summary>
	/// Baut die Szene: das Objekt mit den Skripten (in ihrer Ausführungsreihenfolge), die Anzeigetafel
	/// und die Bedienknöpfe, und lädt sie.
	/// </summary>
	public static void Laden(string _datenordner, int _anzeigen) {
		// Player.Neu clears the scene list, so it must run before any GameObject is made here.
		// Otherwise objects from an earlier load would stay in the scene.
		Directory.CreateDirectory(_datenordner);
		Player.Neu(Path.GetFullPath(_datenordner), _anzeigen);

		GameObject stadion						= new GameObject("Stadion tv");
		// The player stub calls Awake, Start, Update and OnGUI in the order the components were
		// added, so this order is the scripts' execution order.
		ValvivexLanguages refL					= stadion.AddComponent<ValvivexLanguages>();
		ValvivexController ctrl					= stadion.AddComponent<ValvivexController>();
		ValvivexSetup setup						= stadion.AddComponent<ValvivexSetup>();
		Banner banner							= stadion.AddComponent<Banner>();
		VideoPlayer video						= stadion.AddComponent<VideoPlayer>();
		stadion.AddComponent<AudioSource>();
		// 3 * 44100 samples at 44100 Hz gives a clip of 3 s. The stub only logs its name and
		// length when it plays.
		ctrl.hupe								= AudioClip.Create("Hupe", 3 * 44100, 1, 44100, false);
		ctrl.refSetup							= setup;
		setup.refCtrl							= ctrl;
		setup.refL								= refL;
		setup.gSkin								= new GUISkin();

		ctrl.SecondCam							= new GameObject("SecondCam");
		ctrl.canvasSpielstand					= new GameObject("canvasSpielstand").AddComponent<Canvas>();
		ctrl.canvasButtons						= new GameObject("canvasButtons").AddComponent<Canvas>();

		leinwand								= ctrl.canvasSpielstand;
		ctrl.goBackground						= Element<RawImage>("goBackground");
		ctrl.goSpielstandBackplate				= Element<RawImage>("goSpielstandBackplate");
		ctrl.goSpielzeitBackplate				= Element<RawImage>("goSpielzeitBackplate");
		ctrl.goLogoVALVIVEX						= Element<RawImage>("goLogoVALVIVEX");
		// Player.Neu resets the texture count, so after this line "Texturen im Speicher" starts at
		// 1.
		ctrl.goLogoVALVIVEX.GetComponent<RawImage>().texture	= new Texture2D(256, 256, TextureFormat.RGB24, false);
		ctrl.goSpielstandHeim					= Schrift("goSpielstandHeim", string.Empty);
		ctrl.goSpielstandTrenner				= Schrift("goSpielstandTrenner", ":");
		ctrl.goPeriode							= Schrift("goPeriode", "1");
		ctrl.goSpielstandGast					= Schrift("goSpielstandGast", string.Empty);
		ctrl.goBallbesitzHeim					= Schrift("goBallbesitzHeim", "<");
		ctrl.goBallbesitzGast					= Schrift("goBallbesitzGast", ">");
		ctrl.goHeimName							= Schrift("goHeimName", string.Empty);
		ctrl.goGastName							= Schrift("goGastName", string.Empty);
		ctrl.goSpielzeit						= Schrift("goSpielzeit", string.Empty);
		ctrl.gruenHeim1							= Element<RawImage>("gruenHeim1");
		ctrl.gruenHeim2							= Element<RawImage>("gruenHeim2");
		ctrl.gruenHeim3							= Element<RawImage>("gruenHeim3");
		ctrl.gruenGast1							= Element<RawImage>("gruenGast1");
		ctrl.gruenGast2							= Element<RawImage>("gruenGast2");
		ctrl.gruenGast3							= Element<RawImage>("gruenGast3");
		ctrl.goHeimSpieler1						= Schrift("goHeimSpieler1", string.Empty);
		ctrl.goHeimSpieler1Z					= Schrift("goHeimSpieler1Z", string.Empty);
		ctrl.goHeimSpieler2						= Schrift("goHeimSpieler2", string.Empty);
		ctrl.goHeimSpieler2Z					= Schrift("goHeimSpieler2Z", string.Empty);
		ctrl.goGastSpieler1						= Schrift("goGastSpieler1", string.Empty);
		ctrl.goGastSpieler1Z					= Schrift("goGastSpieler1Z", string.Empty);
		ctrl.goGastSpieler2						= Schrift("goGastSpieler2", string.Empty);
		ctrl.goGastSpieler2Z					= Schrift("goGastSpieler2Z", string.Empty);
		banner.goWerbebanner					= Element<RawImage>("goWerbebanner");
		video.goVideo							= Element<RawImage>("goVideo");

		// From here on, every element and button is put on the button canvas.
		leinwand								= ctrl.canvasButtons;
		banner.goWerbebannerVorschau			= Element<RawImage>("goWerbebannerVorschau");
		// Knopf returns the Button. Only buttons that the controller keeps a field for are stored;
		// the others are reached only through their listener.
		ctrl.buttSpielzeit						= Knopf("buttSpielzeit", ctrl.FuncSpace);
		Knopf("buttTorHeim", ctrl.FuncTorHeim);
		Knopf("buttTorGast", ctrl.FuncTorGast);
		Knopf("buttUndo", ctrl.FuncUndo);
		ctrl.buttHeimAuszeit					= Knopf("buttHeimAuszeit", ctrl.FuncHeimAuszeit);
		ctrl.buttGastAuszeit					= Knopf("buttGastAuszeit", ctrl.FuncGastAuszeit);
		ctrl.buttBallbesitzHeim					= Knopf("buttBallbesitzHeim", ctrl.FuncBallbesitzHeim);
		ctrl.buttBallbesitzGast					= Knopf("buttBallbesitzGast", ctrl.FuncBallbesitzGast);
		ctrl.buttHeimStrafzeit1					= Knopf("buttHeimStrafzeit1", ctrl.FuncStrafzeitHeim1);
		ctrl.buttHeimStrafzeit2					= Knopf("buttHeimStrafzeit2", ctrl.FuncStrafzeitHeim2);
		ctrl.buttGastStrafzeit1					= Knopf("buttGastStrafzeit1", ctrl.FuncStrafzeitGast1);
		ctrl.buttGastStrafzeit2					= Knopf("buttGastStrafzeit2", ctrl.FuncStrafzeitGast2);
		ctrl.buttStrafzeitStart					= Knopf("buttStrafzeitStart", ctrl.FuncStrafzeitStart);
		ctrl.buttHeimFoul						= Knopf("buttHeimFoul", ctrl.FuncHeimFoul);
		ctrl.buttGastFoul						= Knopf("buttGastFoul", ctrl.FuncGastFoul);
		Knopf("buttBanner", banner.FuncBannerOnOff);

		// Awake and Start run for all scripts, then one frame runs so the first printed screen
		// shows the state after the first Update and OnGUI.
		Player.Laden();
		Player.Bild();
	}

	private static GameObject Element<T>(string _name) where T : Component, new() {
		GameObject element						= new GameObject(_name);
		element.transform.SetParent(leinwand.gameObject.transform);
		element.AddComponent<T>();
		return element;
	}

	private static GameObject Schrift(string _name, string _text) {
		GameObject element						= Element<Text>(_name);
		element.GetComponent<Text>().text		= _text;
		return element;
	}

	private static Button Knopf(string _name, UnityAction _func) {
		Button knopf							= Element<Button>(_name).GetComponent<Button>();
		knopf.onClick.AddListener(_func);
		return knopf;
	}

	/// <summary>
	/// Führt eine Zeile aus (siehe README) und lässt die Bilder laufen, die sie braucht; false, wenn die
	/// Zeile kein Befehl ist.
	/// </summary>
	public static bool Befehl(string _zeile) {
		// Words are split on single spaces, so "click  3" yields an empty second word. That empty
		// word fails to parse and the line counts as unknown.
		string[] w								= _zeile.Split(' ');
		switch (w[0]) {
			// N is a number from the last printed screen. A number outside 1 to the count of
			// targets returns false.
			case "click":	if (!Player.Klicken(int.Parse(w[1]), null)) return false; break;
			case "slide":	if (!Player.Klicken(int.Parse(w[1]), Zahl(w[2]))) return false; break;
			// Everything after "type " is taken, spaces included: "type Hallo Welt" gives "Hallo
			// Welt". A bare "type" gives an empty text, which empties the focused field.
			case "type":	Player.getippt = _zeile.Length > 5 ? _zeile.Substring(5) : string.Empty; break;
			case "drag":	Player.ziehen = new Vector2(Zahl(w[1]), Zahl(w[2])); break;
			case "mouse":	Player.maus = new Vector3(Zahl(w[1]), Zahl(w[2]), 0f); break;
			case "screen":	Screen.SetResolution(int.Parse(w[1]), int.Parse(w[2]), false); break;
			case "quit":	Application.Quit(); break;
			case "wait":
				// Frames are seconds divided by the stub's 0.02 s per frame, rounded: "wait 1.5"
				// runs 75 frames. It stops early on quit and skips the extra frames below.
				for (int n = (int) Math.Round(Zahl(w[1]) / Time.deltaTime); n > 0 && Player.laeuft; n--) Player.Bild();
				return true;
			default:
				// Only a single lowercase letter or digit, or one of the four key names, is taken.
				// "O" and "Space" are unknown.
				if (!Regex.IsMatch(_zeile, "^([a-z0-9]|space|escape|return|enter)$")) return false;
				Player.taste = _zeile;
				break;
		}
		// One frame runs so the input is used. Bild clears the key, text and drag afterwards.
		Player.Bild();
		// Was IMGUI auf eine Eingabe hin ändert, zeichnet erst das nächste Bild.
		if (Array.IndexOf(new string[] { "click", "slide", "type", "drag" }, w[0]) >= 0 && Player.laeuft) Player.Bild();
		return true;
	}

	/// <summary>
	/// A dot is the decimal separator whatever the system's locale.
	/// </summary>
	private static float Zahl(string _text) { return float.Parse(_text, CultureInfo.InvariantCulture); }
}
