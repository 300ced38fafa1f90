/*
 * Drives a sports scoreboard in Unity. It keeps goals, periods, a game clock, either two penalty
 * timers or a foul count per team, timeouts and ball possession, and writes them onto UI Text and
 * RawImage elements. Awake routes the scoreboard canvas to a second display when one exists and
 * caches the components. Start fills the initial texts and runs SetBackground, which either lays
 * the scores over a loaded background image or lays out the full board scaled to the screen. Keys
 * read in Update and the Func… button handlers change the state, each first checking
 * refSetup.setup and ending with refSetup.SavePreferences(-1). FixedUpdate advances the clocks and
 * writes them out, while OnGUI collects a player number for a penalty slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ValvivexController : MonoBehaviour {

	#region --- Inspector ---

	public GameObject			SecondCam;
	public Canvas				canvasSpielstand;
	public Canvas				canvasButtons;
	public GameObject			goBackground;
	/// <summary>
	/// When true and the background image loads, only the two scores and the middle element stay
	/// visible over the image. Update then handles only the goal and undo keys, and FixedUpdate and
	/// OnGUI skip the clock, penalty and number-entry logic.
	/// </summary>
	public bool					backgroundMode;

	public GameObject			goSpielstandHeim;
	private Text				_spielstandHeimText;
	public GameObject			goSpielstandGast;
	private Text				_spielstandGastText;
	public int					heimTore;
	public int					gastTore;

	public GameObject			goSpielstandBackplate;
	public GameObject			goPeriode;
	private Text				_periodeText;
	public int					periode;
	/// <summary>
	/// Chooses between the period number and the separator, which share the slot between the two
	/// scores, so SetBackground activates exactly one of them.
	/// </summary>
	public bool 				periodeEin 			= true;
	public GameObject			goSpielstandTrenner;

	public GameObject			goBallbesitzHeim;
	private Text				_ballbesitzHeimText;
	public GameObject			goBallbesitzGast;
	private Text				_ballbesitzGastText;
	/// <summary>
	/// At most one side holds possession: taking it for one side clears the other, and both may be
	/// false.
	/// </summary>
	private bool				heimBallbesitz;
	private bool				gastBallbesitz;

	public GameObject			goSpielzeit;
	private Text				_spielzeitText;
	/// <summary>
	/// Clock value in seconds. Counting up, it runs on across periods toward the cumulative end
	/// times in zeiten; counting down, it is reloaded with each period's length.
	/// </summary>
	public double				spielzeit;
	/// <summary>
	/// Starts paused. FuncSpace toggles it and FixedUpdate sets it at each period end; while it is
	/// true the clock and all penalty timers stand still and timeouts can be recorded.
	/// </summary>
	private bool 				spielzeitPause 		= true;
	/// <summary>
	/// These are the period end times in seconds for counting up, and the period lengths for
	/// counting down. zyklus indexes this array and can reach 6, so it needs at least seven
	/// entries. The last entry keeps index 6 readable after the final period: counting down, the
	/// clock then stands at 0.
	/// </summary>
	public int[] 				zeiten 				= new int[] { 180, 360, 420, 480, 540, 600, 0 };
	public bool 				spielzeitFarbwechsel = true;
	/// <summary>
	/// Zero-based period index, with periode = zyklus + 1. FixedUpdate moves it up to 6 after the
	/// last period, which freezes the clock, while SetZyklus keeps manual changes within 0..5.
	/// </summary>
	private int					zyklus;
	/// <summary>
	/// False counts the clock up, true counts it down.
	/// </summary>
	public bool 				spielzeitUpDwn;

	public GameObject			goSpielzeitBackplate;
	public GameObject			goHeimName;
	private Text				_heimNameText;
	public string				heimName;
	public GameObject			goGastName;
	private Text				_gastNameText;
	public string				gastName;
	public GameObject			gruenHeim1;
	private RawImage			_riGruenHeim1;
	public GameObject			gruenHeim2;
	private RawImage			_riGruenHeim2;
	public GameObject			gruenHeim3;
	private RawImage			_riGruenHeim3;
	public GameObject			gruenGast1;
	private RawImage			_riGruenGast1;
	public GameObject			gruenGast2;
	private RawImage			_riGruenGast2;
	public GameObject			gruenGast3;
	private RawImage			_riGruenGast3;
	/// <summary>
	/// Timeouts taken; UpdateAuszeit lights one lamp per timeout, up to three.
	/// </summary>
	private int					heimAuszeit;
	private int					gastAuszeit;

	public GameObject			goHeimSpieler1;
	private Text				_heimSpieler1Text;
	public GameObject			goHeimSpieler2;
	private Text				_heimSpieler2Text;
	public GameObject			goGastSpieler1;
	private Text				_gastSpieler1Text;
	public GameObject			goGastSpieler2;
	private Text				_gastSpieler2Text;

	/// <summary>
	/// Switches the lower rows between two penalty timers per team (false) and one foul counter per
	/// team (true). Update enables the matching buttons and keys each frame.
	/// </summary>
	public bool 				strafzeitFoul;
	private bool				heimStrafzeit1;
	private bool				heimStrafzeit2;
	private bool				gastStrafzeit1;
	private bool				gastStrafzeit2;
	/// <summary>
	/// Penalty length in seconds. A started timer is loaded with it and idle slots display it, so
	/// 120 shows as 2:00.
	/// </summary>
	public int 					strafzeit 			= 120;
	/// <summary>
	/// Remaining time of each penalty slot; a slot only counts while its pause flag is false and
	/// the game clock runs.
	/// </summary>
	private double				zeitHeim1 			= 120.0;
	private double				zeitHeim2 			= 120.0;
	private double				zeitGast1 			= 120.0;
	private double				zeitGast2 			= 120.0;
	private bool 				zeitHeim1Pause 		= true;
	private bool 				zeitHeim2Pause 		= true;
	private bool 				zeitGast1Pause 		= true;
	private bool 				zeitGast2Pause 		= true;
	/// <summary>
	/// True while OnGUI shows the number field. getStrafzeitNum picks the slot: 1 and 2 are the
	/// home rows, 3 and 4 the guest rows.
	/// </summary>
	private bool				getStrafzeit;
	private int					getStrafzeitNum;

	public GameObject			goHeimSpieler1Z;
	private Text				_heimSpieler1zText;
	public GameObject			goHeimSpieler2Z;
	private Text				_heimSpieler2zText;
	public GameObject			goGastSpieler1Z;
	private Text				_gastSpieler1zText;
	public GameObject			goGastSpieler2Z;
	private Text				_gastSpieler2zText;
	public GameObject			goLogoVALVIVEX;

	/// <summary>
	/// Foul counts shown while strafzeitFoul is true.
	/// </summary>
	private int					heimFoul;
	private int					gastFoul;

	public AudioClip			hupe;
	private AudioSource			refAudio;
	/// <summary>
	/// Guards PlayOneShot so that a horn still sounding is not started again.
	/// </summary>
	private bool				isPlaying;

	/// <summary>
	/// Text typed into the OnGUI number field; it is emptied each time a slot is selected.
	/// </summary>
	private string 				tempStrg;
	/// <summary>
	/// Tag of the last undoable action. FuncUndo reverts it once and then empties it, so only one
	/// step can be undone.
	/// </summary>
	private string 				undo 				= string.Empty;
	/// <summary>
	/// Screen width used for the last full-board layout; Update redoes the layout when the width
	/// differs.
	/// </summary>
	private int					oldScreen			= 1920;
	/// <summary>
	/// Used only in background mode to scale the score positions; values below 1, such as the
	/// defaults, move them toward their anchor.
	/// </summary>
	public float				offsetHorizontal	= 0.75f;
	public float				offsetVertical		= 0.85f;

	// Buttons
	public Button				buttHeimAuszeit;
	public Button				buttGastAuszeit;
	public Button				buttGastStrafzeit1;
	public Button				buttGastStrafzeit2;
	public Button				buttHeimStrafzeit1;
	public Button				buttHeimStrafzeit2;
	public Button				buttStrafzeitStart;
	public Button				buttHeimFoul;
	public Button				buttGastFoul;
	public Button				buttSpielzeit;
	public Button				buttBallbesitzHeim;
	public Button				buttBallbesitzGast;

	/// <summary>
	/// Its setup flag blocks all scoreboard input while true, its gSkin styles OnGUI, and every
	/// handler calls its SavePreferences.
	/// </summary>
	public ValvivexSetup				refSetup;

	// Other
	private Texture2D			texBackground;
	/// <summary>
	/// Layout factor relative to a 1920-pixel-wide design; every size, position and font size is
	/// multiplied by it.
	/// </summary>
	private float				scale;

	#endregion

	#region --- Function ---

	private void Awake() {

		// With a second display the scoreboard renders on display 1 and the button canvas is
		// enabled. With a single display the scoreboard takes display 0 and the buttons are
		// hidden, leaving control to the keyboard.
		if (Display.displays.Length > 1) { 	// --- eine zweite Anzeige vorhanden ---
			SecondCam.SetActive(true);
			Display.displays[1].Activate();
			canvasSpielstand.targetDisplay		= 1;
			canvasButtons.enabled				= true;
			canvasSpielstand.enabled			= true;
		}
		else {
			SecondCam.SetActive(false);
			canvasSpielstand.targetDisplay		= 0;
			canvasButtons.enabled				= false;
			canvasSpielstand.enabled			= true;
		}

		// Needs an AudioSource on the same GameObject, which PlayOneShot uses for the horn.
		refAudio								= GetComponent <AudioSource>();

		_spielstandHeimText						= goSpielstandHeim.GetComponent <Text>();
		_spielstandGastText						= goSpielstandGast.GetComponent <Text>();
		_periodeText							= goPeriode.GetComponent <Text>();
		_ballbesitzHeimText 					= goBallbesitzHeim.GetComponent <Text>();
		// Possession markers start black; UpdateBallbesitz turns the holder's marker red.
		_ballbesitzHeimText.color				= new Color(0f, 0f, 0f, 1f);
		_ballbesitzGastText 					= goBallbesitzGast.GetComponent <Text>();
		_ballbesitzGastText.color				= new Color(0f, 0f, 0f, 1f);
		_spielzeitText							= goSpielzeit.GetComponent<Text>();
		_heimNameText							= goHeimName.GetComponent <Text>();
		_gastNameText							= goGastName.GetComponent <Text>();
		_riGruenHeim1							= gruenHeim1.GetComponent <RawImage>();
		_riGruenHeim2							= gruenHeim2.GetComponent <RawImage>();
		_riGruenHeim3							= gruenHeim3.GetComponent <RawImage>();
		_riGruenGast1							= gruenGast1.GetComponent <RawImage>();
		_riGruenGast2							= gruenGast2.GetComponent <RawImage>();
		_riGruenGast3							= gruenGast3.GetComponent <RawImage>();
		_heimSpieler1Text						= goHeimSpieler1.GetComponent <Text>();
		_heimSpieler2Text						= goHeimSpieler2.GetComponent <Text>();
		_gastSpieler1Text						= goGastSpieler1.GetComponent <Text>();
		_gastSpieler2Text						= goGastSpieler2.GetComponent <Text>();
		_heimSpieler1zText						= goHeimSpieler1Z.GetComponent <Text>();
		_heimSpieler2zText						= goHeimSpieler2Z.GetComponent <Text>();
		_gastSpieler1zText						= goGastSpieler1Z.GetComponent <Text>();
		_gastSpieler2zText						= goGastSpieler2Z.GetComponent <Text>();
	}

	private void Start() {

		// Relies on the components cached in Awake. It fills the idle penalty times, loads the
		// first period length when counting down, colours the clock as paused and sets the timeout
		// lamps before the layout runs.
		UpdateStrafzeiten();
		SetSpielzeitDown();
		SetSpielzeitFarbe();
		UpdateAuszeit();

		// Runs as a coroutine because the background branch waits half a second after changing the
		// resolution.
		StartCoroutine(SetBackground());
	}

	private void Update() {

		// While the setup screen is active, no key reaches the scoreboard.
		if (refSetup.setup) return;

		if (Input.GetKeyDown("q")) {
			FuncTorHeim();
		}

		if (Input.GetKeyDown("e")) {
			FuncTorGast();
		}

		if (Input.GetKeyDown("u")) {
			FuncUndo();
		}

		// In background mode only goals and undo remain on the keyboard.
		if (backgroundMode) return;

		// --- Update Button Interactable ---
		buttHeimAuszeit.interactable			= spielzeitPause;
		buttGastAuszeit.interactable			= spielzeitPause;

		buttGastStrafzeit1.interactable			= !strafzeitFoul;
		buttGastStrafzeit2.interactable 		= !strafzeitFoul;
		buttHeimStrafzeit1.interactable 		= !strafzeitFoul;
		buttHeimStrafzeit2.interactable 		= !strafzeitFoul;
		buttStrafzeitStart.interactable 		= !strafzeitFoul;

		buttHeimFoul.interactable				= strafzeitFoul;
		buttGastFoul.interactable				= strafzeitFoul;

		// --- Spielzeit Start / Stop ---
		if (Input.GetKeyDown("space")) {
			FuncSpace();
		}

		// --- Auszeiten ---
		if (spielzeitPause) {
			if (Input.GetKeyDown("a")) {
				FuncHeimAuszeit();
			}

			if (Input.GetKeyDown("d")) {
				FuncGastAuszeit();
			}
		}

		// --- Ballbesitz ---
		if (Input.GetKeyDown("y")) {
			FuncBallbesitzHeim();
		}

		if (Input.GetKeyDown("c")) {
			FuncBallbesitzGast();
		}

		// --- Strafzeiten ---
		if (!strafzeitFoul) {

			if (Input.GetKeyDown("s")) {
				FuncStrafzeitHeim1();
			}

			if (Input.GetKeyDown("x")) {
				FuncStrafzeitHeim2();
			}

			if (Input.GetKeyDown("f")) {
				FuncStrafzeitGast1();
			}

			if (Input.GetKeyDown("v")) {
				FuncStrafzeitGast2();
			}

			if (Input.GetKeyDown("b")) {
				FuncStrafzeitStart();
			}
		}
		else {
			if (Input.GetKeyDown("s")) {
				FuncHeimFoul();
			}

			if (Input.GetKeyDown("f")) {
				FuncGastFoul();
			}
		}

		// Redoes the full-board layout when the window width changes. SetSpielstand stores the new
		// width in oldScreen, so this runs once per change.
		if (Screen.width != oldScreen) SetSpielstand();
	}

	/// <summary>
	/// Decides the display mode and lays the board out once. A missing Background.png switches
	/// background mode off without any message, so the full board is shown instead.
	/// </summary>
	public IEnumerator SetBackground() {

		if (backgroundMode) {
			if (System.IO.File.Exists(Application.dataPath + "/AssetBundles/Background.png")) {
				byte[] fileData						= System.IO.File.ReadAllBytes(Application.dataPath + "/AssetBundles/Background.png");
				// LoadImage replaces the initial 2x2 size with the PNG's own dimensions.
				texBackground						= new Texture2D(2, 2, TextureFormat.RGB24, false);
				texBackground.LoadImage(fileData);
			}
			else {
				backgroundMode						= false;
			}
		}

		if (backgroundMode) {		// --- Hintergrund ---
			// Sets the output resolution to the image size, limited by the display, and waits half
			// a second before showing the image at its unscaled pixel size.
			SetScreen(texBackground.width, texBackground.height);
			yield return new WaitForSeconds(0.5f);
			goBackground.SetActive(true);
			goBackground.GetComponent<RectTransform>().sizeDelta 	= new Vector2(texBackground.width, texBackground.height);
			goBackground.GetComponent<RectTransform>().anchoredPosition = new Vector2(-texBackground.width * 0.5f, texBackground.height * 0.5f);
			goBackground.GetComponent<RawImage>().texture 			= texBackground;
		}
		else {						// --- keine Hintergrund ---
			goBackground.SetActive(false);

			// Example: a 1280-wide screen gives 0.667, so the 300-point score font becomes 200.
			scale 												= Screen.width / 1920f;

			goSpielstandTrenner.GetComponent<Text>().fontSize 	= (int) (300f * scale);
			goSpielstandTrenner.GetComponent<RectTransform>().sizeDelta = new Vector2(90f * scale, 380f * scale);
			goSpielstandTrenner.GetComponent<RectTransform>().anchoredPosition
																= new Vector2( 0f * scale, 392f * scale);
			
			goPeriode.GetComponent<Text>().fontSize 			= (int) (300f * scale);
			goPeriode.GetComponent<RectTransform>().sizeDelta	= new Vector2(180f * scale, 380f * scale);
			goPeriode.GetComponent<RectTransform>().anchoredPosition
																= new Vector2(0f * scale, 392f * scale);
			
			goSpielstandHeim.GetComponent<Text>().fontSize 		= (int) (300f * scale);
			goSpielstandHeim.GetComponent<RectTransform>().sizeDelta	
																= new Vector2(540f * scale, 380f * scale);
			goSpielstandHeim.GetComponent<RectTransform>().anchoredPosition
																= new Vector2(-550f * scale, 392f * scale);
			
			goSpielstandGast.GetComponent<Text>().fontSize 		= (int) (300f * scale);
			goSpielstandGast.GetComponent<RectTransform>().sizeDelta	
																= new Vector2(540f * scale, 380f * scale);
			goSpielstandGast.GetComponent<RectTransform>().anchoredPosition
																= new Vector2(550f * scale, 392f * scale);
		}

		// --- Innhalte ---

		goSpielstandBackplate.SetActive(!backgroundMode);
		goSpielzeitBackplate.SetActive(!backgroundMode);
		goSpielstandTrenner.SetActive(!periodeEin);
		goPeriode.SetActive(periodeEin);
		goBallbesitzHeim.SetActive(!backgroundMode);
		goBallbesitzGast.SetActive(!backgroundMode);
		goSpielzeit.SetActive(!backgroundMode);
		goHeimName.SetActive(!backgroundMode);
		goGastName.SetActive(!backgroundMode);
		gruenHeim1.SetActive(!backgroundMode);
		gruenHeim2.SetActive(!backgroundMode);
		gruenHeim3.SetActive(!backgroundMode);
		gruenGast1.SetActive(!backgroundMode);
		gruenGast2.SetActive(!backgroundMode);
		gruenGast3.SetActive(!backgroundMode);
		goHeimSpieler1.SetActive(!backgroundMode);
		goHeimSpieler2.SetActive(!backgroundMode);
		goGastSpieler1.SetActive(!backgroundMode);
		goGastSpieler2.SetActive(!backgroundMode);
		goHeimSpieler1Z.SetActive(!backgroundMode);
		goHeimSpieler2Z.SetActive(!backgroundMode);
		goGastSpieler1Z.SetActive(!backgroundMode);
		goGastSpieler2Z.SetActive(!backgroundMode);
		goLogoVALVIVEX.SetActive(!backgroundMode);

		// In full-board mode, Update overwrites nine of these each frame according to the pause
		// and penalty/foul state.
		buttHeimAuszeit.interactable			= !backgroundMode;
		buttGastAuszeit.interactable			= !backgroundMode;
		buttGastStrafzeit1.interactable			= !backgroundMode;
		buttGastStrafzeit2.interactable 		= !backgroundMode;
		buttHeimStrafzeit1.interactable 		= !backgroundMode;
		buttHeimStrafzeit2.interactable 		= !backgroundMode;
		buttStrafzeitStart.interactable 		= !backgroundMode;
		buttHeimFoul.interactable				= !backgroundMode;
		buttGastFoul.interactable				= !backgroundMode;
		buttSpielzeit.interactable 				= !backgroundMode;
		buttBallbesitzHeim.interactable 		= !backgroundMode;
		buttBallbesitzGast.interactable 		= !backgroundMode;

		// Applies the final layout for whichever mode is in effect.
		SetSpielstand();
	}

	/// <summary>
	/// With a second display, it limits the size to that display and sets its rendering resolution.
	/// Otherwise it limits the size to the current monitor and goes fullscreen only when the result
	/// matches it exactly. Example: a 2560x1440 image on a 1920x1080 monitor becomes 1920x1080
	/// fullscreen, while a 1280x720 image stays windowed.
	/// </summary>
	private void SetScreen(int _width, int _height) {

		if (Display.displays.Length > 1) {
			if (_width 	 > Display.displays[1].systemWidth) _width 	 = Display.displays[1].systemWidth;
			if (_height	 > Display.displays[1].systemHeight) _height = Display.displays[1].systemHeight;

			Display.displays[1].SetRenderingResolution(_width, _height);
		}
		else {
			bool fullscreen	= false;
			if (_width 	 > Screen.currentResolution.width) _width 	 = Screen.currentResolution.width;
			if (_height	 > Screen.currentResolution.height) _height = Screen.currentResolution.height;
			if (Screen.currentResolution.width	== _width &&
				Screen.currentResolution.height == _height) fullscreen	= true;
			
			Screen.SetResolution(_width, _height, fullscreen);
		}

		// Forces the canvases to rebuild with the new size.
		Canvas.ForceUpdateCanvases();
	}

	/// <summary>
	/// Positions and sizes the elements. In background mode only the scores and the middle element
	/// move, scaled from the image width times 1.3 and pulled in by the offsets. Otherwise the
	/// whole board is laid out from the screen width.
	/// </summary>
	public void SetSpielstand() {

		if (backgroundMode) {
			// Example: a 1920-wide image gives 1.3, so fonts become 390, and with the default
			// offsets the home score sits at x = -550 * 1.3 * 0.75, about -536.
			scale												= texBackground.width / 1920f * 1.3f;

			goSpielstandTrenner.GetComponent<Text>().fontSize 	= (int) (300f * scale);
			goSpielstandTrenner.GetComponent<RectTransform>().anchoredPosition
																= new Vector2( 0f * scale,  392 * scale * offsetVertical);
			goSpielstandTrenner.GetComponent<RectTransform>().sizeDelta = new Vector2(140f * scale, 390f * scale);
			
			goPeriode.GetComponent<Text>().fontSize 			= (int) (300f * scale);
			goPeriode.GetComponent<RectTransform>().anchoredPosition	
																= new Vector2( 0f * scale,  387 * scale * offsetVertical);
			goPeriode.GetComponent<RectTransform>().sizeDelta	= new Vector2(180f * scale, 390f * scale);
			
			goSpielstandHeim.GetComponent<Text>().fontSize 		= (int) (300f * scale);
			goSpielstandHeim.GetComponent<RectTransform>().anchoredPosition
																= new Vector2(-550f * scale * offsetHorizontal, 387 * scale * offsetVertical);
			goSpielstandHeim.GetComponent<RectTransform>().sizeDelta	
																= new Vector2(540f * scale, 390f * scale);
			
			goSpielstandGast.GetComponent<Text>().fontSize 		= (int) (300f * scale);
			goSpielstandGast.GetComponent<RectTransform>().anchoredPosition
																= new Vector2( 550f * scale * offsetHorizontal, 387 * scale * offsetVertical);
			goSpielstandGast.GetComponent<RectTransform>().sizeDelta	
																= new Vector2(540f * scale, 390f * scale);
		}
		else {
			oldScreen											= Screen.width;
			// Clamped to 1 so that wider screens keep the 1920 design size; a 960-wide window
			// gives 0.5 and 150-point score fonts.
			scale												= Mathf.Clamp01(Screen.width / 1920f);

			goSpielstandBackplate.GetComponent<RectTransform>().anchoredPosition
																= new Vector2(	0f * scale, 	524f * scale);
			goSpielstandBackplate.GetComponent<RectTransform>().sizeDelta 	= new Vector2(1656f * scale, 291f * scale);
			
			goSpielzeitBackplate.GetComponent<RectTransform>().anchoredPosition
																= new Vector2( 0f * scale,  	-93f * scale);
			goSpielzeitBackplate.GetComponent<RectTransform>().sizeDelta = new Vector2(934f * scale, 291f * scale);
			
			goSpielzeit.GetComponent<Text>().fontSize 			= (int) (300f * scale);
			goSpielzeit.GetComponent<RectTransform>().anchoredPosition	
																= new Vector2( 0f * scale,  	-89f * scale);
			goSpielzeit.GetComponent<RectTransform>().sizeDelta	= new Vector2(950f * scale, 390f * scale);
			
			goSpielstandHeim.GetComponent<Text>().fontSize 		= (int) (300f * scale);
			goSpielstandHeim.GetComponent<RectTransform>().anchoredPosition	
																= new Vector2(-550f * scale,  387f * scale);
			goSpielstandHeim.GetComponent<RectTransform>().sizeDelta	
																= new Vector2(540 * scale, 390 * scale);
			
			goSpielstandTrenner.GetComponent<Text>().fontSize 	= (int) (300f * scale);
			goSpielstandTrenner.GetComponent<RectTransform>().anchoredPosition	
																= new Vector2( 0f * scale,  	387f * scale);
			goSpielstandTrenner.GetComponent<RectTransform>().sizeDelta	= new Vector2(140 * scale, 390 * scale);
			
			goSpielstandGast.GetComponent<Text>().fontSize 		= (int) (300f * scale);
			goSpielstandGast.GetComponent<RectTransform>().anchoredPosition	
																= new Vector2( 550f * scale,  	387f * scale);
			goSpielstandGast.GetComponent<RectTransform>().sizeDelta	
																= new Vector2(540 * scale, 390 * scale);

			goPeriode.GetComponent<Text>().fontSize 			= (int) (300f * scale);
			goPeriode.GetComponent<RectTransform>().anchoredPosition	
																= new Vector2( 0f * scale, 387f * scale);
			goPeriode.GetComponent<RectTransform>().sizeDelta 	= new Vector2(180f * scale, 390f * scale);

			goBallbesitzHeim.GetComponent<Text>().fontSize 		= (int) (225f * scale);
			goBallbesitzHeim.GetComponent<RectTransform>().anchoredPosition	
																= new Vector2(-173f * scale,  380f * scale);
			goBallbesitzHeim.GetComponent<RectTransform>().sizeDelta	
																= new Vector2(150f * scale, 380f * scale);
			
			goBallbesitzGast.GetComponent<Text>().fontSize 		= (int) (225f * scale);
			goBallbesitzGast.GetComponent<RectTransform>().anchoredPosition	
																= new Vector2( 173f * scale,  380f * scale);
			goBallbesitzGast.GetComponent<RectTransform>().sizeDelta	
																= new Vector2(150f * scale, 380f * scale);

			goHeimName.GetComponent<Text>().fontSize 			= (int) (180f * scale);
			goHeimName.GetComponent<RectTransform>().anchoredPosition
																= new Vector2(-450f * scale,  135f * scale);
			goHeimName.GetComponent<RectTransform>().sizeDelta 	= new Vector2(945f * scale, 	240f * scale);
			
			goGastName.GetComponent<Text>().fontSize 			= (int) (180f * scale);
			goGastName.GetComponent<RectTransform>().anchoredPosition	
																= new Vector2( 450f * scale,  	135f * scale);
			goGastName.GetComponent<RectTransform>().sizeDelta 	= new Vector2(945f * scale, 	240f * scale);

			goLogoVALVIVEX.GetComponent<RectTransform>().anchoredPosition
																= new Vector2(	0f * scale,  -397f * scale);
			goLogoVALVIVEX.GetComponent<RectTransform>().sizeDelta	= new Vector2( 	256f * scale, 256f * scale);

			gruenHeim1.GetComponent<RectTransform>().anchoredPosition
																= new Vector2(-787f * scale, 	-10f * scale);
			gruenHeim1.GetComponent<RectTransform>().sizeDelta 	= new Vector2( 	67f * scale, 	67f * scale);
			
			gruenHeim2.GetComponent<RectTransform>().anchoredPosition
																= new Vector2(-787f * scale, 	-98f * scale);
			gruenHeim2.GetComponent<RectTransform>().sizeDelta	= new Vector2( 	67f * scale, 	67f * scale);
			
			gruenHeim3.GetComponent<RectTransform>().anchoredPosition
																= new Vector2(-787f * scale, 	-186f * scale);
			gruenHeim3.GetComponent<RectTransform>().sizeDelta 	= new Vector2(	67f * scale, 	67f * scale);

			gruenGast1.GetComponent<RectTransform>().anchoredPosition
																= new Vector2( 787f * scale, 	-10f * scale);
			gruenGast1.GetComponent<RectTransform>().sizeDelta 	= new Vector2(	67f * scale, 	67f * scale);
			
			gruenGast2.GetComponent<RectTransform>().anchoredPosition
																= new Vector2( 787f * scale, 	-98f * scale);
			gruenGast2.GetComponent<RectTransform>().sizeDelta 	= new Vector2(	67f * scale, 	67f * scale);
			
			gruenGast3.GetComponent<RectTransform>().anchoredPosition
																= new Vector2( 787f * scale, 	-186f * scale);
			gruenGast3.GetComponent<RectTransform>().sizeDelta 	= new Vector2(	67f * scale, 	67f * scale);

			goHeimSpieler1.GetComponent<Text>().fontSize 		= (int) (135f * scale);
			goHeimSpieler1.GetComponent<RectTransform>().anchoredPosition
																= new Vector2(-828f * scale, 	-328f * scale);
			goHeimSpieler1.GetComponent<RectTransform>().sizeDelta 
																= new Vector2(187f * scale, 185f * scale);
			
			goHeimSpieler2.GetComponent<Text>().fontSize 		= (int) (135f * scale);
			goHeimSpieler2.GetComponent<RectTransform>().anchoredPosition
																= new Vector2(-828f * scale, 	-460f * scale);
			goHeimSpieler2.GetComponent<RectTransform>().sizeDelta 
																= new Vector2(187f * scale, 185f * scale);
			
			goGastSpieler1.GetComponent<Text>().fontSize 		= (int) (135f * scale);
			goGastSpieler1.GetComponent<RectTransform>().anchoredPosition
																= new Vector2( 439f * scale, 	-328f * scale);
			goGastSpieler1.GetComponent<RectTransform>().sizeDelta 
																= new Vector2(187f * scale, 185f * scale);
			
			goGastSpieler2.GetComponent<Text>().fontSize 		= (int) (135f * scale);
			goGastSpieler2.GetComponent<RectTransform>().anchoredPosition
																= new Vector2( 439f * scale, 	-460f * scale);
			goGastSpieler2.GetComponent<RectTransform>().sizeDelta 	= new Vector2(187f * scale, 185f * scale);

			goHeimSpieler1Z.GetComponent<Text>().fontSize 		= (int) (135f * scale);
			goHeimSpieler1Z.GetComponent<RectTransform>().anchoredPosition
																= new Vector2(-471f * scale, 	-328f * scale);
			goHeimSpieler1Z.GetComponent<RectTransform>().sizeDelta	
																= new Vector2(322	* scale, 185f * scale);
			
			goHeimSpieler2Z.GetComponent<Text>().fontSize 		= (int) (135f * scale);
			goHeimSpieler2Z.GetComponent<RectTransform>().anchoredPosition
																= new Vector2(-471f * scale, 	-460f * scale);
			goHeimSpieler2Z.GetComponent<RectTransform>().sizeDelta	
																= new Vector2(322 * scale, 185f * scale);
			
			goGastSpieler1Z.GetComponent<Text>().fontSize 		= (int) (135f * scale);
			goGastSpieler1Z.GetComponent<RectTransform>().anchoredPosition
																= new Vector2( 795f * scale, 	-328f * scale);
			goGastSpieler1Z.GetComponent<RectTransform>().sizeDelta	
																= new Vector2(322 * scale, 185f * scale);
			
			goGastSpieler2Z.GetComponent<Text>().fontSize 		= (int) (135f * scale);
			goGastSpieler2Z.GetComponent<RectTransform>().anchoredPosition
																= new Vector2( 795f * scale, 	-460f * scale);
			goGastSpieler2Z.GetComponent<RectTransform>().sizeDelta	
																= new Vector2(322 * scale, 185f * scale);
		}
	}

	/// <summary>
	/// Only the player-number entry uses immediate-mode GUI, and it is skipped in background mode.
	/// </summary>
	private void OnGUI() {

		if (backgroundMode) return;			// --- GUI-Input for Backgroundmode

		// --- Set GUI-Skin ---
		if (refSetup.gSkin) {
			GUI.skin	= refSetup.gSkin;
		}
		else { 
			Debug.Log("ValvivexController.cs: GUI Skin object missing!");
		}

		// Keeps keyboard focus in the field while a slot awaits its number; the field accepts at
		// most three characters.
		if (getStrafzeit) {
			GUI.FocusControl("NumberInput");
			GUI.SetNextControlName("NumberInput");
			tempStrg	= GUI.TextField(new Rect(10f, 10f, 30f, 20f), tempStrg, 3);

			// Enter or Return commits the entry: the typed text, minus whitespace, becomes the
			// slot's label and its time shows the full penalty. The timer itself starts only with
			// FuncStrafzeitStart.
			if (Event.current.keyCode == KeyCode.KeypadEnter || Event.current.keyCode == KeyCode.Return) {

				if (getStrafzeitNum == 1) {
					_heimSpieler1Text.text  = StripWhiteSpace(tempStrg);
					_heimSpieler1zText.text	= FormatStrafzeit(strafzeit);
				}
				else if (getStrafzeitNum == 2) {
					_heimSpieler2Text.text  = StripWhiteSpace(tempStrg);
					_heimSpieler2zText.text	= FormatStrafzeit(strafzeit);
				}
				else if (getStrafzeitNum == 3) {
					_gastSpieler1Text.text	= StripWhiteSpace(tempStrg);
					_gastSpieler1zText.text	= FormatStrafzeit(strafzeit);
				}
				else if (getStrafzeitNum == 4) {
					_gastSpieler2Text.text	= StripWhiteSpace(tempStrg);
					_gastSpieler2zText.text	= FormatStrafzeit(strafzeit);
				}

				// Hides the field; getStrafzeitNum keeps the slot for FuncStrafzeitStart.
				getStrafzeit		= false;
			}
		}
	}

	/// <summary>
	/// Removes spaces, carriage returns, line feeds and tabs anywhere in the string; for example "1
	/// 2\n" becomes "12".
	/// </summary>
	private string StripWhiteSpace(string _str) {
		string tempStr					= _str.Replace(" ", string.Empty);
		tempStr							= tempStr.Replace("\r", string.Empty);
		tempStr							= tempStr.Replace("\n", string.Empty);
		tempStr							= tempStr.Replace("\t", string.Empty);
		return tempStr;
	}

	/// <summary>
	/// Advances the game clock and penalty timers on the fixed step, where Time.deltaTime returns
	/// the fixed step length. The score texts are refreshed even in background mode.
	/// </summary>
	private void FixedUpdate() {

		_spielstandHeimText.text	= string.Format("{0:F0}", heimTore);
		_spielstandGastText.text	= string.Format("{0:F0}", gastTore);

		if (backgroundMode) return;

		// --- Zeit für Periode ---
		if (zyklus < 6) {
			// Counting up, zeiten holds cumulative end times: with the defaults, period 1 ends at
			// 3:00 and period 2 at 6:00 without the clock being reset. The end check runs even
			// while paused, so a time already past the current end advances the period on the next
			// step.
			if (!spielzeitUpDwn) {
				if (!spielzeitPause) {
					spielzeit 				+= Time.deltaTime;
				}

				if (spielzeit >= zeiten[zyklus]) {
					StartCoroutine(PlayOneShot());

					// The horn sounds and the clock pauses at every period end, and FuncSpace
					// restarts it.
					spielzeitPause			= true;
					zyklus++;
					periode					= zyklus + 1;
					_periodeText.text		= periode.ToString();
				}
			}
			else {
				if (!spielzeitPause) {
					spielzeit 				-= Time.deltaTime;
				}

				// Counting down, the period ends once less than one second remains, when the
				// display already reads 00:00. The clock is then reloaded from the next entry of
				// zeiten; with the defaults, going from zyklus 0 to 1 sets it to 360.
				if (spielzeit < 1) {
					StartCoroutine(PlayOneShot());

					spielzeitPause			= true;
					zyklus++;
					spielzeit 				= zeiten[zyklus];
					periode					= zyklus + 1;
					_periodeText.text		= periode.ToString();
				}
			}
		}

		_spielzeitText.text			= FormatSeconds((float) spielzeit);

		// --- Strafzeit Text ---
		if (!strafzeitFoul) {
			if (!zeitHeim1Pause && !spielzeitPause) {
				zeitHeim1				-= Time.deltaTime;
				_heimSpieler1zText.text	= FormatStrafzeit((float) zeitHeim1);

				// On expiry the slot returns to its idle look, with its default label and the full
				// penalty time. The timer value stays at or below zero until the next start
				// reloads it.
				if (zeitHeim1 <= 0) {
					zeitHeim1Pause		= true;
					_heimSpieler1Text.text
										= "S1";
					_heimSpieler1zText.text
										= FormatStrafzeit(strafzeit);
				}
			}
			if (!zeitHeim2Pause && !spielzeitPause) {
				zeitHeim2				-= Time.deltaTime;
				_heimSpieler2zText.text	= FormatStrafzeit((float) zeitHeim2);

				if (zeitHeim2 <= 0) {
					zeitHeim2Pause		= true;
					_heimSpieler2Text.text
										= "S2";
					_heimSpieler2zText.text
										= FormatStrafzeit(strafzeit);
				}
			}
			if (!zeitGast1Pause && !spielzeitPause) {
				zeitGast1				-= Time.deltaTime;
				_gastSpieler1zText.text	= FormatStrafzeit((float) zeitGast1);

				if (zeitGast1 <= 0) {
					zeitGast1Pause		= true;
					_gastSpieler1Text.text
										= "S1";
					_gastSpieler1zText.text
										= FormatStrafzeit(strafzeit);
				}
			}
			if (!zeitGast2Pause && !spielzeitPause) {
				zeitGast2				-= Time.deltaTime;
				_gastSpieler2zText.text	= FormatStrafzeit((float) zeitGast2);

				if (zeitGast2 <= 0) {
					zeitGast2Pause		= true;
					_gastSpieler2Text.text
										= "S2";
					_gastSpieler2zText.text
										= FormatStrafzeit(strafzeit);
				}
			}
		}
	}

	/// <summary>
	/// Steps the period by one by hand, kept within 0..5 so it never reaches the finished state 6.
	/// Counting down also reloads the clock with that period's length; counting up leaves the clock
	/// value unchanged.
	/// </summary>
	public void SetZyklus(bool _up) {
		if (_up) {
			zyklus++;
			if (zyklus > 5) zyklus	= 5;
		}
		else {
			zyklus--;
			if (zyklus < 0) zyklus = 0;
		}

		if (spielzeitUpDwn) spielzeit		= zeiten[zyklus];
		periode								= zyklus + 1;
		_periodeText.text= periode.ToString();
	}

	public void ZyklusDown() {
	}

	/// <summary>
	/// A paused clock shows in yellow (255, 226, 0) when colour change is enabled; otherwise the
	/// clock is white.
	/// </summary>
	public void SetSpielzeitFarbe() {

		if (spielzeitPause && spielzeitFarbwechsel) {
			_spielzeitText.color 			= new Color(1f, 226f / 255f, 0f, 1f);
		}
		else  {
			_spielzeitText.color			= new Color(1f, 1f, 1f, 1f);
		}
	}

	/// <summary>
	/// Counting down, this loads the clock with the current period's length; counting up, it does
	/// nothing.
	/// </summary>
	public void SetSpielzeitDown() {
		if (spielzeitUpDwn) spielzeit					= zeiten[zyklus];
	}

	/// <summary>
	/// Rewrites the lower-row labels for the current mode. Penalty mode resets only the labels and
	/// leaves the time texts to UpdateStrafzeiten and FixedUpdate. Foul mode shows "F" with each
	/// team's foul count in the first row and blanks the second.
	/// </summary>
	public void UpdateStrafzeitFoul() {
		if (!strafzeitFoul) {
			_heimSpieler1Text.text						= "S1";
			_heimSpieler2Text.text						= "S2";
			_gastSpieler1Text.text						= "S1";
			_gastSpieler2Text.text						= "S2";
		}
		else {
			_heimSpieler1zText.text						= string.Format("{0:F0}", heimFoul);
			_heimSpieler2zText.text						= string.Empty;
			_gastSpieler1zText.text						= string.Format("{0:F0}", gastFoul);
			_gastSpieler2zText.text						= string.Empty;
			_heimSpieler1Text.text						= "F";
			_heimSpieler2Text.text						= string.Empty;
			_gastSpieler1Text.text						= "F";
			_gastSpieler2Text.text						= string.Empty;
		}
	}

	/// <summary>
	/// Sounds the horn once and holds isPlaying for the clip's length, so any call made meanwhile,
	/// such as a pause toggle right at a period end, does nothing.
	/// </summary>
	IEnumerator PlayOneShot() {
 
		if (!isPlaying) {
			isPlaying									= true;
			refAudio.PlayOneShot(hupe, 1f);
			yield return new WaitForSeconds(hupe.length);
			isPlaying									= false;
		}
	}

	/// <summary>
	/// Truncates to hundredths, then splits into minutes and seconds, both padded to two digits.
	/// Example: 125.7 s gives 12570, which is 2 minutes and 5 seconds, shown as 02:05.
	/// </summary>
	public string FormatSeconds(float elapsed) {
		var diff										= (int) (elapsed * 100);
		var minutes										= diff / 6000;
		var seconds										= (diff % 6000) / 100;
		return string.Format("{0:00}:{1:00}", minutes, seconds);
	}

	/// <summary>
	/// Same split as FormatSeconds, but the minutes are not padded: 120 gives 2:00 and 59.99 gives
	/// 0:59.
	/// </summary>
	private string FormatStrafzeit(float elapsed) {
		var diff										= (int) (elapsed * 100);
		var minutes										= diff / 6000;
		var seconds										= (diff % 6000) / 100;
		return string.Format("{0:0}:{1:00}", minutes, seconds);
	}

	/// <summary>
	/// Shows the configured length on every idle slot and leaves running timers alone, so a changed
	/// strafzeit appears without disturbing a penalty in progress.
	/// </summary>
	public void UpdateStrafzeiten() {
		if (zeitHeim1Pause) _heimSpieler1zText.text		= FormatStrafzeit(strafzeit);
		if (zeitHeim2Pause) _heimSpieler2zText.text		= FormatStrafzeit(strafzeit);
		if (zeitGast1Pause) _gastSpieler1zText.text		= FormatStrafzeit(strafzeit);
		if (zeitGast2Pause) _gastSpieler2zText.text		= FormatStrafzeit(strafzeit);
	}

	/// <summary>
	/// Red marks the side in possession and black the other side.
	/// </summary>
	private void UpdateBallbesitz() {
		if (heimBallbesitz)	_ballbesitzHeimText.color	= new Color(1f, 0f, 0f, 1f);
		else				_ballbesitzHeimText.color	= new Color(0f, 0f, 0f, 1f);

		if (gastBallbesitz) _ballbesitzGastText.color	= new Color(1f, 0f, 0f, 1f);
		else				_ballbesitzGastText.color	= new Color(0f, 0f, 0f, 1f);
	}

	public void UpdateNamen() {
		_heimNameText.text								= heimName;
		_gastNameText.text								= gastName;
	}

	/// <summary>
	/// Lights one green lamp per timeout and greys the rest. A count of zero or less leaves all
	/// three grey, and three or more lights all three; for example, 2 home timeouts light lamps 1
	/// and 2.
	/// </summary>
	private void UpdateAuszeit() {
		if		(heimAuszeit <= 0)	{
			_riGruenHeim1.color							= new Color(0.25f, 0.25f, 0.25f, 1f);
			_riGruenHeim2.color							= new Color(0.25f, 0.25f, 0.25f, 1f);
			_riGruenHeim3.color							= new Color(0.25f, 0.25f, 0.25f, 1f);
		}
		else if (heimAuszeit	== 1) {
			_riGruenHeim1.color							= new Color(0.44f, 1f, 0.33f, 1f);
			_riGruenHeim2.color							= new Color(0.25f, 0.25f, 0.25f, 1f);
			_riGruenHeim3.color							= new Color(0.25f, 0.25f, 0.25f, 1f);
		}
		else if (heimAuszeit	== 2) {
			_riGruenHeim1.color							= new Color(0.44f, 1f, 0.33f, 1f);
			_riGruenHeim2.color							= new Color(0.44f, 1f, 0.33f, 1f);
			_riGruenHeim3.color							= new Color(0.25f, 0.25f, 0.25f, 1f);
		}
		else if (heimAuszeit	> 2) {
			_riGruenHeim1.color							= new Color(0.44f, 1f, 0.33f, 1f);
			_riGruenHeim2.color							= new Color(0.44f, 1f, 0.33f, 1f);
			_riGruenHeim3.color							= new Color(0.44f, 1f, 0.33f, 1f);
		}

		if (gastAuszeit <= 0) {
			_riGruenGast1.color							= new Color(0.25f, 0.25f, 0.25f, 1f);
			_riGruenGast2.color							= new Color(0.25f, 0.25f, 0.25f, 1f);
			_riGruenGast3.color							= new Color(0.25f, 0.25f, 0.25f, 1f);
		}
		else if (gastAuszeit	== 1) {
			_riGruenGast1.color							= new Color(0.44f, 1f, 0.33f, 1f);
			_riGruenGast2.color							= new Color(0.25f, 0.25f, 0.25f, 1f);
			_riGruenGast3.color							= new Color(0.25f, 0.25f, 0.25f, 1f);
		}
		else if (gastAuszeit	== 2) {
			_riGruenGast1.color							= new Color(0.44f, 1f, 0.33f, 1f);
			_riGruenGast2.color							= new Color(0.44f, 1f, 0.33f, 1f);
			_riGruenGast3.color							= new Color(0.25f, 0.25f, 0.25f, 1f);
		}
		else if (gastAuszeit	> 2) {
			_riGruenGast1.color							= new Color(0.44f, 1f, 0.33f, 1f);
			_riGruenGast2.color							= new Color(0.44f, 1f, 0.33f, 1f);
			_riGruenGast3.color							= new Color(0.44f, 1f, 0.33f, 1f);
		}
	}

	#region --- Buttons ---

	/// <summary>
	/// Starts or stops the clock with a horn unless the last period has ended (zyklus 6).
	/// Preferences are saved either way.
	/// </summary>
	public void FuncSpace() {

		if (refSetup.setup) return;

		if (zyklus < 6) {
			StartCoroutine(PlayOneShot());
			spielzeitPause								= spielzeitPause ? false : true;
			// While still in the first period, the label is forced to 1 so that it shows from the
			// first start.
			if (zyklus == 0) {
				periode									= 1;
				_periodeText.text						= periode.ToString();
			}
			if (spielzeitFarbwechsel) SetSpielzeitFarbe();
		}

		refSetup.SavePreferences(-1);
	}

	public void FuncTorHeim() {

		if (refSetup.setup) return;

		// Records the action so that FuncUndo can take back this single goal.
		heimTore++;
		undo 												= "heimTore";
		
		refSetup.SavePreferences(-1);
	}

	public void FuncTorGast() {

		if (refSetup.setup) return;

		gastTore++;
		undo 												= "gastTore";
		
		refSetup.SavePreferences(-1);
	}

	public void FuncHeimAuszeit() {

		if (refSetup.setup) return;

		// Keys and buttons allow this only while the clock is paused.
		heimAuszeit++;
		undo												= "heimAuszeit";
		UpdateAuszeit();
		
		refSetup.SavePreferences(-1);
	}

	public void FuncGastAuszeit() {

		if (refSetup.setup) return;

		gastAuszeit++;
		undo												= "gastAuszeit";
		UpdateAuszeit();
		
		refSetup.SavePreferences(-1);
	}

	public void FuncBallbesitzHeim() {

		if (refSetup.setup) return;

		// Pressing the side that already holds possession releases it, and only taking possession
		// is recorded for undo.
		if (!heimBallbesitz) {
			heimBallbesitz									= true;
			gastBallbesitz									= false;
			undo											= "Ballbesitz";
		}
		else {
			heimBallbesitz									= false;
		}
		
		UpdateBallbesitz();
		refSetup.SavePreferences(-1);
	}

	public void FuncBallbesitzGast() {

		if (refSetup.setup) return;

		if (!gastBallbesitz) {
			gastBallbesitz									= true;
			heimBallbesitz									= false;
			undo											= "Ballbesitz";
		}
		else {
			gastBallbesitz									= false;
		}
		
		UpdateBallbesitz();
		refSetup.SavePreferences(-1);
	}

	/// <summary>
	/// Reverts only the most recent recorded action and then forgets it, so a second undo does
	/// nothing. Undoing possession clears both sides rather than restoring who held it before.
	/// </summary>
	public void FuncUndo() {

		if (refSetup.setup) return;

		if (undo == "heimTore") {
			heimTore--;
			undo											= string.Empty;
		}
		else if (undo == "gastTore") {
			gastTore--;
			undo											= string.Empty;
		}
		else if (undo == "heimAuszeit") {
			heimAuszeit--;
			undo											= string.Empty;
			UpdateAuszeit();
		}
		else if (undo == "gastAuszeit") {
			gastAuszeit--;
			undo											= string.Empty;
			UpdateAuszeit();
		}
		else if (undo == "Ballbesitz") {
			heimBallbesitz									= false;
			gastBallbesitz									= false;
			undo											= string.Empty;
			UpdateBallbesitz();
		}
		else if (undo == "heimFoul") {
			heimFoul--;
			undo											= string.Empty;
			UpdateStrafzeitFoul();
		}
		else if (undo == "gastFoul") {
			gastFoul--;
			undo											= string.Empty;
			UpdateStrafzeitFoul();
		}

		refSetup.SavePreferences(-1);
	}

	/// <summary>
	/// Starts only the slot most recently selected, and only if it has been selected at least once
	/// and is idle, so a running timer is not restarted. The timer is loaded with strafzeit and
	/// then counts in FixedUpdate while the clock runs.
	/// </summary>
	public void FuncStrafzeitStart() {

		if (refSetup.setup) return;

		if (heimStrafzeit1 && getStrafzeitNum == 1 && zeitHeim1Pause) { 				// 	--- Heim 1 ---
			zeitHeim1										= strafzeit;
			zeitHeim1Pause									= false;
		}
		else if (heimStrafzeit2 && getStrafzeitNum == 2 && zeitHeim2Pause) { 			// 	--- Heim 2 ---
			zeitHeim2										= strafzeit;
			zeitHeim2Pause									= false;
		}
		else if (gastStrafzeit1 && getStrafzeitNum == 3 && zeitGast1Pause) { 			// 	--- Gast 1 ---
			zeitGast1										= strafzeit;
			zeitGast1Pause									= false;
		}
		else if (gastStrafzeit2 && getStrafzeitNum == 4 && zeitGast2Pause) {			// 	--- Gast 2 ---
			zeitGast2										= strafzeit;
			zeitGast2Pause									= false;
		}

		refSetup.SavePreferences(-1);
	}

	/// <summary>
	/// Selects home slot 1 and opens the number field in OnGUI with empty text. The next three
	/// handlers follow the same pattern for slots 2, 3 and 4.
	/// </summary>
	public void FuncStrafzeitHeim1() {

		if (refSetup.setup) return;

		heimStrafzeit1										= true;
		tempStrg											= string.Empty;
		getStrafzeitNum										= 1;
		getStrafzeit										= true;

		refSetup.SavePreferences(-1);
	}

	public void FuncStrafzeitHeim2() {

		if (refSetup.setup) return;

		heimStrafzeit2										= true;
		tempStrg											= string.Empty;
		getStrafzeitNum										= 2;
		getStrafzeit										= true;

		refSetup.SavePreferences(-1);
	}

	public void FuncStrafzeitGast1() {

		if (refSetup.setup) return;

		gastStrafzeit1										= true;
		tempStrg											= string.Empty;
		getStrafzeitNum										= 3;
		getStrafzeit										= true;

		refSetup.SavePreferences(-1);
	}

	public void FuncStrafzeitGast2() {

		if (refSetup.setup) return;
		
		gastStrafzeit2										= true;
		tempStrg											= string.Empty;
		getStrafzeitNum										= 4;
		getStrafzeit										= true;

		refSetup.SavePreferences(-1);
	}

	/// <summary>
	/// Adds a home foul, records it for undo and redraws the foul rows.
	/// </summary>
	public void FuncHeimFoul() {

		if (refSetup.setup) return;
		
		heimFoul++;
		undo												= "heimFoul";
		UpdateStrafzeitFoul();
		
		refSetup.SavePreferences(-1);
	}

	public void FuncGastFoul() {

		if (refSetup.setup) return;
		
		gastFoul++;
		undo												= "gastFoul";
		UpdateStrafzeitFoul();
		
		refSetup.SavePreferences(-1);
	}

	#endregion

	#endregion
}
