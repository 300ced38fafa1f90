/*
 * Draws a draggable setup window with four tabs (game data, settings, key assignments, license),
 * stores its values in PlayerPrefs, and activates or releases a license by posting forms to a
 * server. Awake restores saved values into refCtrl, builds a device identifier from the GPU and
 * starts ActivateOnline. Each server reply goes through LizenzPruefen, which sets faktorVALVIVEX,
 * and that flag decides the demo limits in Update and in the tabs. OnGUI draws the window only
 * while setup is true; SetupFenster picks the tab method from toolbarInt and saves that tab's
 * group of settings whenever a control changed. The scratch fields tempStrg, tempInt, tempFloat
 * and i are shared by several methods, and refCtrl must be assigned before Awake runs because
 * Awake uses it at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Reads and writes the public fields of refCtrl directly and takes every translated label from
/// refL, so both references must be assigned in the Inspector.
/// </summary>
public class ValvivexSetup : MonoBehaviour
{
	/// <summary>
	/// Applied at the start of every OnGUI call; when it is missing, a log line is written on every
	/// GUI event instead.
	/// </summary>
	public GUISkin gSkin;

	/// <summary>
	/// Toggled by Escape and by the window's X button; while false the window is neither drawn nor
	/// resized.
	/// </summary>
	public bool 		setup				= false;
	/// <summary>
	/// Flipped by the O key, but only while the license tab is open; in the registered state it
	/// enables the delete-license button.
	/// </summary>
	private bool 		showSpecialGUI		= false;

	private string 		softwareVersion		= "1.08";
	/// <summary>
	/// Appended to serverPath for activation and deactivation requests.
	/// </summary>
	private string 		valvivexPassURL			= "rc_sim_pass.pl";
	/// <summary>
	/// Appended to serverPath for the requests sent by CheckMacOnline and AppQuitEndMacOnline.
	/// </summary>
	private string 		valvivexDTmacURL			= "rc_sim_dtmac.pl";
	/// <summary>
	/// "GPU:" followed by a number; while it is empty the activate button stays disabled and the
	/// license tab shows a notice instead of the ID.
	/// </summary>
	private string 		myIdent				= string.Empty;
	private string 		myComp				= string.Empty;
	/// <summary>
	/// Sent as MACalt by ExchangeOnline; Awake sets it equal to myIdent.
	/// </summary>
	private string 		gpuIDaltStr			= string.Empty;
	/// <summary>
	/// The default texts of these four fields are also the "nothing entered" values: the coroutines
	/// and LizenzPruefen return early while the password or serial number still equal them.
	/// </summary>
	private string 		userVornameStrg		= "First Name";
	private string 		userNameStrg		= "Family Name";
	private string 		serialNumberStrg	= "999999";
	private string 		passwordStrg		= "password";
	/// <summary>
	/// Raw reply text of the activation server, restored from the PlayerColors key; LizenzPruefen
	/// only decodes it when it contains a comma.
	/// </summary>
	private string 		valvivexPassStr			= string.Empty;
	/// <summary>
	/// Status line shown in the license tab; while it contains "Demo", TabLizenz adds 21 pixels to
	/// the window height.
	/// </summary>
	private string 		valvivexPassERR			= "Status: Demo";
	private string 		serverPath			= string.Empty;
	/// <summary>
	/// Set to true only by a matching check in LizenzPruefen; while false, goals are clamped to
	/// 0..2, the time fields are disabled and demo hints are shown.
	/// </summary>
	private bool 		faktorVALVIVEX			= false;
	/// <summary>
	/// Sum of the character codes of the processor type, also written to the ChatMessageID key.
	/// </summary>
	private int 		hardware			= 0;
	private int 		boxWidth			= 750;
	/// <summary>
	/// Current animated window height; boxHeightX is the target height that each tab method sets
	/// every time it draws.
	/// </summary>
	private int 		boxHeight;
	private int 		boxHeightX			= 0;
	/// <summary>
	/// Running y coordinate of the current row; in TabSpieldaten its final value from the previous
	/// call is used as the scroll content height.
	/// </summary>
	private int 		verticalInt			= 0;
	/// <summary>
	/// Column x positions shared by all tabs.
	/// </summary>
	private int 		tb1					= 200;
	private int 		tb2					= 310;
	private int 		tb3					= 410;
	private string		tempStrg			= string.Empty;
	private float		tempFloat			= 0.0f;
	private int			tempInt				= 0;
	/// <summary>
	/// Only x and y persist between frames here; width is set in Start and height is overwritten by
	/// Update.
	/// </summary>
	private Rect 		setupRect			= new Rect(74, 53, 750, 0);
	/// <summary>
	/// Selected tab index 0 to 3, restored from ToolBarInt; oldToolbarInt lets SetupFenster save
	/// the tab that was left when the user switches.
	/// </summary>
	private int 		toolbarInt			= 1;
	private int 		oldToolbarInt		= 1;
	/// <summary>
	/// Remaining wait before the activate or delete button is shown again; counter doubles on each
	/// activation, so the waits are 20, 40, 80 ... units.
	/// </summary>
	private float		verzoegerung		= 0;
	private float		counter				= 2;
	/// <summary>
	/// mouseOn, timer and the two positions hide the cursor after it has been visible for more than
	/// 3 seconds.
	/// </summary>
	private bool		mouseOn				= true;
	private int			i					= 0;
	private float		timer				= 0.0f;
	private Vector2		oldPosition			= new Vector2(0.0f, 0.0f);
	private Vector2		newPosition			= new Vector2(0.0f, 0.0f);
	private Vector2 	scrollPosition		= Vector2.zero; // Scrollbalken

	[HideInInspector]
	public ValvivexController	refCtrl;
	[HideInInspector]
	public ValvivexLanguages  	refL;

	// =======================================================================

	void Awake() 
	{
		// Each license field keeps its default text when its key was never saved.
		if(PlayerPrefs.HasKey("UserVornameStrg")) 	{ userVornameStrg 	= PlayerPrefs.GetString("UserVornameStrg"); }
		if(PlayerPrefs.HasKey("UserNameStrg")) 		{ userNameStrg		= PlayerPrefs.GetString("UserNameStrg"); }
		if(PlayerPrefs.HasKey("SerialNumberStrg")) 	{ serialNumberStrg	= PlayerPrefs.GetString("SerialNumberStrg"); }
		if(PlayerPrefs.HasKey("PasswordStrg")) 		{ passwordStrg		= PlayerPrefs.GetString("PasswordStrg"); }

		if(PlayerPrefs.HasKey("PlayerColors")) 		{ valvivexPassStr		= PlayerPrefs.GetString("PlayerColors"); }
		if(PlayerPrefs.HasKey("ToolBarInt")) 		{ toolbarInt		= PlayerPrefs.GetInt("ToolBarInt"); }
		// Aligns both tab indices so the first change is not taken as a tab switch.
		oldToolbarInt = toolbarInt;

		// Default names are set first so SpieldatenLaden only overwrites them when saved names
		// exist.
		refCtrl.heimName = "Heim";
		refCtrl.gastName = "Gast";
		SpieldatenLaden();

		// In the editor on macOS the requests go to a local server, otherwise to the remote one.
		if(Application.platform == RuntimePlatform.OSXEditor)		{ serverPath = "http://localhost/valvivex-online/cgi-bin/"; }
		else														{ serverPath = "https://www.scoreboard-vendor.example/cgi-bin/"; }

		// A one-character ID string (for example "0") is treated as unusable, and the sum of the
		// device name's characters is used instead: a name "AB" gives 65 + 66 = 131, so "GPU:131".
		if(SystemInfo.graphicsDeviceID.ToString().Length < 2)
		{
			myIdent = "GPU:" + CGMcalculateID(SystemInfo.graphicsDeviceName);
		}
		else
		{
			myIdent = "GPU:" + SystemInfo.graphicsDeviceID.ToString();
		}


		// Sent as the Comp field in every request.
		myComp = SystemInfo.deviceName + "  SysInfo: " + SystemInfo.deviceModel;
		hardware = CGMcalculateID(SystemInfo.processorType);
		PlayerPrefs.SetInt("ChatMessageID", hardware);
		gpuIDaltStr = myIdent;
		// Stores the identifier without its "GPU:" prefix under the WindowCoords key.
		PlayerPrefs.SetString("WindowCoords", myIdent.Replace("GPU:", string.Empty));

		// Revalidates the saved license at startup; the coroutine returns at once while the
		// password or serial number still hold their defaults.
		StartCoroutine(ActivateOnline());
	}


	void Start()
	{
		 // boxHeight is still 0 here, so the window starts collapsed and Update grows it to the
		 // height of the current tab.
		 setupRect.width  = boxWidth;
		 setupRect.height = boxHeight;
	}

	// =======================================================================

	void Update()
	{
		if(setup)
		{
			if(boxHeightX != boxHeight)
			{
				// Shrinks the gap to the target by Lerp with t = deltaTime * 35, which Lerp clamps
				// to 1. Example: target 344, height 0, deltaTime 0.02: t = 0.7, remaining gap 344
				// * 0.3 = 103.2, cast to 103, new height 241. Because the cast truncates the
				// remaining gap, small gaps reach zero and the height lands exactly on the target.
				boxHeight = boxHeightX - (int)Mathf.Lerp(boxHeightX - boxHeight, 0, Time.deltaTime * 35.0f);
				setupRect.height = boxHeight;
			}
			// The O key only counts while the license tab is selected.
			if(toolbarInt == 3)
			{
				if(Input.GetKeyDown(KeyCode.O))
				{
					showSpecialGUI = !showSpecialGUI;
				}
			}
		}
		// In demo mode both scores are clamped back to 0..2 every frame, whatever was entered in
		// the game-data tab.
		if(faktorVALVIVEX) { } else {
			refCtrl.heimTore = Mathf.Clamp(refCtrl.heimTore, 0, 2);
			refCtrl.gastTore = Mathf.Clamp(refCtrl.gastTore, 0, 2);
		}

		// Toggles the window and writes the license group (names and serial number) to disk.
		if(Input.GetKeyDown(KeyCode.Escape))	{ setup = (setup == true ? false : true); SavePreferences(3);  PlayerPrefs.Save(); }

		newPosition = Input.mousePosition;
		// Movement only sets mouseOn; the timer is not restarted, so the cursor is hidden once
		// mouseOn has stayed true for more than 3 seconds in total, and the next movement shows it
		// again.
		if(newPosition != oldPosition)
		{
			oldPosition = newPosition;
			mouseOn = true; 
		}
		if(mouseOn == true)
		{
			Cursor.visible = true;
			timer += Time.deltaTime;
			if(timer > 3.0f)
			{
				Cursor.visible = false;
				timer = 0.0f;
				mouseOn = false;
			}
		}
	}

	// =======================================================================

	void OnGUI()
	{
		if(gSkin) { GUI.skin = gSkin; } else { Debug.Log("ValvivexSetup.cs: GUI Skin object missing!"); }

		if(setup)
		{
			// Window ID 44 identifies this window to IMGUI; after dragging, the clamps keep the
			// whole window on screen.
			setupRect = GUI.Window(44, setupRect, SetupFenster, "VALVIVEX Stadion tv");
			setupRect.x = Mathf.Clamp(setupRect.x, 0, Screen.width - setupRect.width);
			setupRect.y = Mathf.Clamp(setupRect.y, 0, Screen.height - setupRect.height);
		}
	}

	// =======================================================================

	void SetupFenster(int windowID)
	{
		// The drag area is the 20-pixel title strip, leaving the last 35 pixels for the X button.
		GUI.DragWindow(new Rect(0, 0, setupRect.width - 35, 20));

		GUI.BeginGroup(new Rect(2, 2, boxWidth - 4, boxHeight - 4));
		GUI.Box(new Rect(3, 22, boxWidth - 6, boxHeight - 24), string.Empty);

		if(GUI.Button(new Rect(boxWidth - 33, 4, 25, 20), 	"X"))	{ setup = false; } // Ende Dragwindow

		// The number of entries in refL.toolbarStrings sets the number of tabs; only indices 0 to
		// 3 draw content.
		toolbarInt = GUI.Toolbar(new Rect(2, 30, boxWidth - 8, 27), toolbarInt, refL.toolbarStrings);

		if(toolbarInt == 0) 	{ TabSpieldaten(); }
		if(toolbarInt == 1) 	{ TabEinstellungen(); }
		if(toolbarInt == 2) 	{ TabTastaturbelegung(); }
		if(toolbarInt == 3) 	{ TabLizenz(); }

		// Sits 56 pixels above the window's bottom edge; it deregisters this machine first and
		// quits once that request returns.
		if(GUI.Button(new Rect(2, boxHeight - 28 - 28, 149, 27), refL.strQuitGame))	{ StartCoroutine(AppQuitEndMacOnline(true)); } // Ende

		GUI.Label(new Rect(10, boxHeight - 28, 680, 27), "Version " + softwareVersion + "  -  Copyright 1999-2018 by Galdeno VALVIVEX  -  www.scoreboard-vendor.example  www.sim-vendor.example");
		GUI.EndGroup();

	  	// GUI.changed is true after any edit in this window during this event. The current tab's
	  	// group is saved, and on a tab switch the old tab's group is saved too and the new index
	  	// is persisted; SavePreferences has no group for tab 2, so that tab only triggers
	  	// PlayerPrefs.Save.
	  	if(GUI.changed)
	  	{
			SavePreferences(toolbarInt);
			if(oldToolbarInt != toolbarInt)
			{
				SavePreferences(oldToolbarInt);
				oldToolbarInt = toolbarInt;
				PlayerPrefs.SetInt("ToolBarInt", toolbarInt);
			}
	  	}
	}

	// =======================================================================

	void TabSpieldaten()
	{
		// The rows add up to 0 + 31 + 21 + 21 + 31 = 104 pixels, which becomes the scroll content
		// height on the next call.
		boxHeightX = 304;

		scrollPosition = GUI.BeginScrollView(new Rect(1, 61, boxWidth - 10, boxHeight - 120), scrollPosition, new Rect(1, 1, boxWidth - 28, verticalInt));

		verticalInt = 0;
		GUI.Label(new Rect(10,   verticalInt, 200, 21), refL.strHeimName);
		refCtrl.heimName = GUI.TextField(new Rect(tb1, 		verticalInt + 3, 200, 20), refCtrl.heimName, 15);
		refCtrl.gastName = GUI.TextField(new Rect(tb3, 		verticalInt + 3, 200, 20), refCtrl.gastName, 15);

		verticalInt += 31;
		GUI.Label(new Rect(10,   verticalInt, 200, 21), refL.strAktSpielzeit);
		// The game clock is shown through refCtrl.FormatSeconds and changed one second at a time
		// with the buttons.
		tempStrg = refCtrl.FormatSeconds((float) refCtrl.spielzeit);
		tempStrg = GUI.TextField(new Rect(tb1, 		verticalInt + 3, 85, 20), tempStrg, 10);
		if(GUI.Button(new Rect(tb1+95, 		verticalInt+3, 40, 20), 	"-"))	{ refCtrl.spielzeit--; }
		if(GUI.Button(new Rect(tb1+140, 	verticalInt+3, 40, 20), 	"+"))	{ refCtrl.spielzeit++; }

		verticalInt += 21;
		GUI.Label(new Rect(10,   verticalInt, 200, 21), refL.strAktSpielperiode);
		tempStrg = refCtrl.periode.ToString();
		tempStrg = GUI.TextField(new Rect(tb1, 		verticalInt + 3, 85, 20), tempStrg, 10);
		// Period changes go through refCtrl.SetZyklus rather than being written directly.
		if(GUI.Button(new Rect(tb1+95, 		verticalInt+3, 40, 20), 	"-"))	{ refCtrl.SetZyklus(false); }
		if(GUI.Button(new Rect(tb1+140, 	verticalInt+3, 40, 20), 	"+"))	{ refCtrl.SetZyklus(true); }

		verticalInt += 21;
		GUI.Label(new Rect(10,   verticalInt, 200, 21), refL.strAktSpielstand);
		tempStrg = refCtrl.heimTore.ToString();
		tempStrg = GUI.TextField(new Rect(tb1, 		verticalInt + 3, 40, 20), tempStrg, 2);
		// Non-numeric text leaves the score unchanged; with at most 2 characters the values range
		// from -9 to 99.
		if(int.TryParse(tempStrg, out tempInt)) { refCtrl.heimTore = tempInt; }

		tempStrg = refCtrl.gastTore.ToString();
		tempStrg = GUI.TextField(new Rect(tb1 + 45, verticalInt + 3, 40, 20), tempStrg, 2);
		if(int.TryParse(tempStrg, out tempInt)) { refCtrl.gastTore = tempInt; }

		verticalInt += 31;

		GUI.EndScrollView();

		// Demo hint placed 56 pixels above the window's bottom edge.
		if(faktorVALVIVEX) { } else 	{ GUI.Label(new Rect(170, boxHeight - 56, 450, 21), refL.strDemoDatenInf); }
	}

	// =======================================================================

	void TabEinstellungen()
	{
		boxHeightX = 344;

		verticalInt = 60;
		GUI.Label(new Rect(10,   verticalInt, 200, 21), refL.strSpielzeiten);
		// In demo mode the time fields are drawn disabled; GUI.enabled is reset to true after
		// them.
		if(faktorVALVIVEX) { } else 	{ GUI.enabled = false; }
		// When spielzeitUpDwn is false, zeiten holds cumulative seconds and each field shows the
		// length of one segment in whole minutes. Example: zeiten[0] = 600 and zeiten[1] = 1200
		// show 10 and 10; typing 15 in the second field sets zeiten[1] = 900 + 600 = 1500. Later
		// entries keep their absolute values, so the segment after an edited one changes its
		// length.
		if(refCtrl.spielzeitUpDwn == false)
		{
				tempStrg = (refCtrl.zeiten[0] / 60).ToString();
				tempStrg = GUI.TextField(new Rect(tb1, 		verticalInt + 3, 40, 20), tempStrg, 2);
				if(int.TryParse(tempStrg, out tempInt)) { refCtrl.zeiten[0] = tempInt * 60; }

				tempStrg = ((refCtrl.zeiten[1] - refCtrl.zeiten[0]) / 60).ToString();
				tempStrg = GUI.TextField(new Rect(tb1 + 45, verticalInt + 3, 40, 20), tempStrg, 2);
				if(int.TryParse(tempStrg, out tempInt)) { refCtrl.zeiten[1] = (tempInt * 60) + refCtrl.zeiten[0]; }

				tempStrg = ((refCtrl.zeiten[2] - refCtrl.zeiten[1]) / 60).ToString();
				tempStrg = GUI.TextField(new Rect(tb1+95, 	verticalInt + 3, 40, 20), tempStrg, 2);
				if(int.TryParse(tempStrg, out tempInt)) { refCtrl.zeiten[2] = (tempInt * 60) + refCtrl.zeiten[1]; }

				tempStrg = ((refCtrl.zeiten[3] - refCtrl.zeiten[2]) / 60).ToString();
				tempStrg = GUI.TextField(new Rect(tb1+140, 	verticalInt + 3, 40, 20), tempStrg, 2);
				if(int.TryParse(tempStrg, out tempInt)) { refCtrl.zeiten[3] = (tempInt * 60) + refCtrl.zeiten[2]; }

				tempStrg = ((refCtrl.zeiten[4] - refCtrl.zeiten[3]) / 60).ToString();
				tempStrg = GUI.TextField(new Rect(tb1+190, 	verticalInt + 3, 40, 20), tempStrg, 2);
				if(int.TryParse(tempStrg, out tempInt)) { refCtrl.zeiten[4] = (tempInt * 60) + refCtrl.zeiten[3]; }

				tempStrg = ((refCtrl.zeiten[5] - refCtrl.zeiten[4]) / 60).ToString();
				tempStrg = GUI.TextField(new Rect(tb1+235, 	verticalInt + 3, 40, 20), tempStrg, 2);
				if(int.TryParse(tempStrg, out tempInt)) { refCtrl.zeiten[5] = (tempInt * 60) + refCtrl.zeiten[4]; }
		}
		else
		{
				// When spielzeitUpDwn is true, each field edits its entry on its own as absolute
				// minutes, up to 4 digits, converted to seconds.
				tempStrg = (refCtrl.zeiten[0] / 60).ToString();
				tempStrg = GUI.TextField(new Rect(tb1, 		verticalInt + 3, 40, 20), tempStrg, 4);
				if(int.TryParse(tempStrg, out tempInt)) { refCtrl.zeiten[0] = tempInt * 60; }

				tempStrg = (refCtrl.zeiten[1] / 60).ToString();
				tempStrg = GUI.TextField(new Rect(tb1 + 45, verticalInt + 3, 40, 20), tempStrg, 4);
				if(int.TryParse(tempStrg, out tempInt)) { refCtrl.zeiten[1] = tempInt * 60; }

				tempStrg = (refCtrl.zeiten[2] / 60).ToString();
				tempStrg = GUI.TextField(new Rect(tb1 + 95, verticalInt + 3, 40, 20), tempStrg, 4);
				if(int.TryParse(tempStrg, out tempInt)) { refCtrl.zeiten[2] = tempInt * 60; }

				tempStrg = (refCtrl.zeiten[3] / 60).ToString();
				tempStrg = GUI.TextField(new Rect(tb1 +140, verticalInt + 3, 40, 20), tempStrg, 4);
				if(int.TryParse(tempStrg, out tempInt)) { refCtrl.zeiten[3] = tempInt * 60; }

				tempStrg = (refCtrl.zeiten[4] / 60).ToString();
				tempStrg = GUI.TextField(new Rect(tb1 +190, verticalInt + 3, 40, 20), tempStrg, 4);
				if(int.TryParse(tempStrg, out tempInt)) { refCtrl.zeiten[4] = tempInt * 60; }

				tempStrg = (refCtrl.zeiten[5] / 60).ToString();
				tempStrg = GUI.TextField(new Rect(tb1 +235, verticalInt + 3, 40, 20), tempStrg, 4);
				if(int.TryParse(tempStrg, out tempInt)) { refCtrl.zeiten[5] = tempInt * 60; }
		}

		if(faktorVALVIVEX) { } else 	{ GUI.enabled = true; }
		verticalInt += 21;
		GUI.Label(new Rect(10,   verticalInt, 200, 21), refL.strStrafzeiten);
		if(faktorVALVIVEX) { } else 	{ GUI.enabled = false; }
		// The penalty time is stored in seconds and shown in whole minutes, so 90 seconds shows as
		// 1.
		tempStrg = (refCtrl.strafzeit / 60).ToString();
		tempStrg = GUI.TextField(new Rect(tb1, 		verticalInt + 3, 40, 20), tempStrg, 2);
		if(int.TryParse(tempStrg, out tempInt)) { refCtrl.strafzeit = tempInt * 60; }
		if(faktorVALVIVEX) { } else { GUI.enabled = true; 	GUI.Label(new Rect(tb1 + 50, verticalInt, 350, 21), refL.strDemoInf); }

		verticalInt += 31;
		GUI.Label(new Rect(10,   verticalInt, 200, 21), refL.strPeriode);
		tempInt = refCtrl.periodeEin ? 1 : 0;
		tempInt = GUI.Toolbar(new Rect(tb1, 		verticalInt + 3, 199, 20), tempInt, refL.offOnStrings);
		// SetActive is only called when the value actually changes; the period display and the
		// score separator are always switched in opposite directions.
		if(refCtrl.periodeEin != (tempInt == 1 ? true : false))
		{
			refCtrl.periodeEin = ((tempInt == 1 ? true : false));
			refCtrl.goPeriode.SetActive(refCtrl.periodeEin);
			refCtrl.goSpielstandTrenner.SetActive(!refCtrl.periodeEin);
		}

		verticalInt += 21;
		GUI.Label(new Rect(10,   verticalInt, 200, 21), refL.strSpielzeitUpDwn);
		tempInt = refCtrl.spielzeitUpDwn ? 1 : 0;
		tempInt = GUI.Toolbar(new Rect(tb1, 		verticalInt + 3, 199, 20), tempInt, refL.upDwnStrings);
		// These toggles are written directly; the controller's Update/Set methods run afterwards
		// through SavePreferences(1) when GUI.changed is set.
		refCtrl.spielzeitUpDwn = (tempInt == 1 ? true : false);

		verticalInt += 21;
		GUI.Label(new Rect(10,   verticalInt, 200, 21), refL.strStrafzeitFoul);
		tempInt = refCtrl.strafzeitFoul ? 1 : 0;
		tempInt = GUI.Toolbar(new Rect(tb1, 		verticalInt + 3, 199, 20), tempInt, refL.strafzeitFoulStrings);
		refCtrl.strafzeitFoul = (tempInt == 1 ? true : false);

		verticalInt += 21;
		GUI.Label(new Rect(10,   verticalInt, 200, 21), refL.strSpielzeitFarbe);
		tempInt = refCtrl.spielzeitFarbwechsel ? 1 : 0;
		tempInt = GUI.Toolbar(new Rect(tb1, 		verticalInt + 3, 199, 20), tempInt, refL.offOnStrings);
		refCtrl.spielzeitFarbwechsel = (tempInt == 1 ? true : false);

		verticalInt += 31;
		GUI.Label(new Rect(10,   verticalInt, 200, 21), refL.strHintergrundbild);
		tempInt = refCtrl.backgroundMode ? 1 : 0;
		tempInt = GUI.Toolbar(new Rect(tb1, 		verticalInt + 3, 199, 20), tempInt, refL.offOnStrings);
		if(refCtrl.backgroundMode != (tempInt == 1 ? true : false))
		{
			refCtrl.backgroundMode = (tempInt == 1 ? true : false);
			// The background coroutine runs on this component and is started only on a change, not
			// on every GUI event.
			StartCoroutine(refCtrl.SetBackground());
		}
		// Both offset rows are disabled while background mode is off.
		GUI.enabled = refCtrl.backgroundMode;

		verticalInt += 21;
		GUI.Label(new Rect(10,   verticalInt, 220, 21), "Offset Horizontal:");
		tempFloat = refCtrl.offsetHorizontal;
		// The slider covers 0.6 to 1.0, and the 4-character text field next to it accepts typed
		// values; unparsable text falls back to the current offset, and SetSpielstand runs only
		// when the value differs.
		tempFloat = GUI.HorizontalSlider(new Rect(tb1, 		verticalInt + 8, 100, 20), tempFloat, 0.6f, 1.0f);

		tempStrg = tempFloat.ToString("f2");
		tempStrg = GUI.TextField(new Rect(tb1 + 110, verticalInt + 3, 44, 20), tempStrg, 4);
		if(!float.TryParse(tempStrg, out tempFloat)) { tempFloat = refCtrl.offsetHorizontal; }
		if(refCtrl.offsetHorizontal != tempFloat)
		{
			refCtrl.offsetHorizontal = tempFloat;
			refCtrl.SetSpielstand();
		}
		GUI.Label(new Rect(tb1 + 110 + 54, verticalInt, 50, 21), "0.75");

		verticalInt += 21;
		GUI.Label(new Rect(10,   verticalInt, 220, 21), "Offset Vertical:");
		tempFloat = refCtrl.offsetVertical;
		tempFloat = GUI.HorizontalSlider(new Rect(tb1, 		verticalInt + 8, 100, 20), tempFloat, 0.0f, 0.95f);

		tempStrg = tempFloat.ToString("f2");
		tempStrg = GUI.TextField(new Rect(tb1 + 110, verticalInt + 3, 44, 20), tempStrg, 4);
		if(!float.TryParse(tempStrg, out tempFloat)) { tempFloat = refCtrl.offsetVertical; }
		if(refCtrl.offsetVertical != tempFloat)
		{
			refCtrl.offsetVertical = tempFloat;
			refCtrl.SetSpielstand();
		}
		GUI.Label(new Rect(tb1 + 110 + 54, verticalInt, 50, 21), "0.85");
		GUI.enabled = true;

		if(faktorVALVIVEX) { } else 	{ GUI.Label(new Rect(170, boxHeight - 56, 450, 21), refL.strDemoDatenInf); }
	}

	// =======================================================================

	void TabTastaturbelegung()
	{
		// Shows labels only; the rows depend on strafzeitFoul: two penalty rows plus a start row
		// when it is false, one foul row when it is true.
		boxHeightX = 355;

		verticalInt = 60;
		GUI.Label(new Rect(10,   verticalInt,  300, 21), refL.strSpielzeit);

		verticalInt += 31;
		GUI.Label(new Rect(10,   verticalInt,  300, 21), refL.strHeimTor);
		GUI.Label(new Rect(tb2, 	verticalInt,  300, 21), refL.strGastTor);

		verticalInt += 21;
		GUI.Label(new Rect(10,   verticalInt,  300, 21), refL.strHeimAuszeit);
		GUI.Label(new Rect(tb2, 	verticalInt,  300, 21), refL.strGastAuszeit);

		verticalInt += 21;
		GUI.Label(new Rect(10,   verticalInt,  300, 21), refL.strHeimBallbesitz);
		GUI.Label(new Rect(tb2, 	verticalInt,  300, 21), refL.strGastBallbesitz);

		verticalInt += 31;
		if(refCtrl.strafzeitFoul == false)
		{
			GUI.Label(new Rect(10,  verticalInt,  300, 21), refL.strHeimStrafzeit1);
			GUI.Label(new Rect(tb2,   verticalInt,  300, 21), refL.strGastStrafzeit1);
			verticalInt += 21;
			GUI.Label(new Rect(10,  verticalInt,  300, 21), refL.strHeimStrafzeit2);
			GUI.Label(new Rect(tb2,   verticalInt,  300, 21), refL.strGastStrafzeit2);
			verticalInt += 21;
			GUI.Label(new Rect(10,  verticalInt,  300, 21), refL.strStrafzeitStart);
		}
		else
		{
			GUI.Label(new Rect(10,   verticalInt,  300, 21), refL.strHeimFoul);
			GUI.Label(new Rect(tb2, 	verticalInt,  300, 21), refL.strGastFoul);
		}

		verticalInt += 31;
		GUI.Label(new Rect(10,   verticalInt,  300, 21), refL.strUndo);

		verticalInt += 21;
		GUI.Label(new Rect(10,   verticalInt,  300, 21), refL.strMenue);
		GUI.Label(new Rect(tb2, 	verticalInt,  400, 21), refL.strBanner);
	}

	// =======================================================================

	void TabLizenz()
	{
		// 21 pixels are added while the status text contains "Demo", matching the extra row below.
		boxHeightX = 328;
		if(valvivexPassERR.Contains("Demo"))		{ boxHeightX += 21; }

		verticalInt = 60;

		// Once registered, names and serial number are shown read-only.
		if(faktorVALVIVEX)
		{
			GUI.Label(new Rect(10, verticalInt, 200, 21), refL.strFirstName);
			GUI.Label(new Rect(tb1, verticalInt, 400, 20), userVornameStrg);
			verticalInt += 21;
			GUI.Label(new Rect(10, verticalInt, 200, 21), refL.strLastName);
			GUI.Label(new Rect(tb1, verticalInt, 400, 20), userNameStrg);
		}
		else
		{
			GUI.Label(new Rect(10, verticalInt, 200, 21), refL.strFirstName);
			GUI.SetNextControlName("iUserVorname");
			userVornameStrg = GUI.TextField(new Rect(tb1, verticalInt + 3, 400, 20), userVornameStrg, 40);

			// The default text is cleared when the field gains focus and put back when the field
			// loses focus while empty, so an empty field is always stored as the default, which
			// means "not entered".
			if(GUI.GetNameOfFocusedControl() == "iUserVorname" && userVornameStrg.Equals("First Name"))				{ userVornameStrg = string.Empty; }
			else if(GUI.GetNameOfFocusedControl() != "iUserVorname" && userVornameStrg.Equals(string.Empty))		{ userVornameStrg = "First Name"; }

			verticalInt += 21;
			GUI.Label(new Rect(10, verticalInt, 200, 21), refL.strLastName);
			GUI.SetNextControlName("iUserName");
			userNameStrg = GUI.TextField(new Rect(tb1, verticalInt + 3, 400, 20), userNameStrg, 40);

			if(GUI.GetNameOfFocusedControl() == "iUserName" && userNameStrg.Equals("Family Name"))					{ userNameStrg = string.Empty; }
			else if(GUI.GetNameOfFocusedControl() != "iUserName" && userNameStrg.Equals(string.Empty))				{ userNameStrg = "Family Name"; }
		}

		verticalInt += 21;
		GUI.Label(new Rect(10, verticalInt, 200, 21), refL.strSerialNumber);
		if(faktorVALVIVEX)
		{
			GUI.Label(new Rect(tb1, verticalInt, 100, 20), serialNumberStrg);
		}
		else
		{
			GUI.SetNextControlName("iSerialNumber");
			serialNumberStrg = GUI.TextField(new Rect(tb1, verticalInt + 3, 100, 20), serialNumberStrg, 10);
			// Spaces, tabs and line breaks are removed on every GUI event, so they can never be
			// typed in.
			serialNumberStrg = StripWhiteSpace(serialNumberStrg);

			if(GUI.GetNameOfFocusedControl() == "iSerialNumber" && serialNumberStrg.Equals("999999"))				{ serialNumberStrg = string.Empty; }
			else if(GUI.GetNameOfFocusedControl() != "iSerialNumber" && serialNumberStrg.Equals(string.Empty))		{ serialNumberStrg = "999999"; }
		}

		// Shows the identifier without its "GPU:" prefix.
		if(myIdent != string.Empty)
		{
			tempStrg = myIdent.Replace("GPU:", string.Empty);
			GUI.Label(new Rect(tb1 + 110, verticalInt, 430, 20), "Identifier (GPU-ID): " + tempStrg);
		}
		else
		{
			GUI.Label(new Rect(tb1 + 110, verticalInt, 430, 20), "No GPU identifier found. Maybe a program blocks Stadion tv?");
		}

		if(!faktorVALVIVEX)
		{
			verticalInt += 21;
			GUI.Label(new Rect(10, verticalInt, 200, 21), refL.strPassword);

			GUI.SetNextControlName("iPassword");
			passwordStrg = GUI.TextField(new Rect(tb1, verticalInt + 3, 100, 20), passwordStrg, 10);
			passwordStrg = StripWhiteSpace(passwordStrg);
			if(GUI.GetNameOfFocusedControl() == "iPassword" 	&& passwordStrg.Equals("password"))			{ passwordStrg = string.Empty; }
			else if(GUI.GetNameOfFocusedControl() != "iPassword" && passwordStrg.Equals(string.Empty))		{ passwordStrg = "password"; }
			// While the field has focus the password is forced to lower case.
			if(GUI.GetNameOfFocusedControl() == "iPassword") { passwordStrg = passwordStrg.ToLower(); }

			verticalInt += 31;
			// The activate button is enabled only if both names have at least 2 characters without
			// whitespace and differ from their defaults, the serial number and password differ
			// from their defaults and have 6 to 10 characters, and an identifier exists.
			GUI.enabled = true;
			if(userNameStrg.Equals("Family Name")) 				{ GUI.enabled = false; }
			tempStrg = StripWhiteSpace(userNameStrg);
			if(tempStrg.Length < 2) 							{ GUI.enabled = false; }

			if(userVornameStrg.Equals("First Name")) 			{ GUI.enabled = false; }

			tempStrg = StripWhiteSpace(userVornameStrg);
			if(tempStrg.Length < 2) 							{ GUI.enabled = false; }

			if(serialNumberStrg.Equals("999999")) 				{ GUI.enabled = false; }
			if(passwordStrg.Equals("password")) 				{ GUI.enabled = false; }
			if(myIdent.Equals(string.Empty)) 					{ GUI.enabled = false; }
			if(serialNumberStrg.Length < 6 ||  passwordStrg.Length < 6) { GUI.enabled = false; }
			// While the wait is positive the button is hidden; the wait shrinks by deltaTime on
			// each OnGUI call, and OnGUI runs more than once per frame.
			if(verzoegerung > 0.0f)	{ verzoegerung -= Time.deltaTime; }
			else
			{
				if(GUI.Button(new Rect(tb1, verticalInt, 190, 20), refL.strAcrivateOnline))
				{
					// Only digits are accepted; otherwise a status message is set and logged and
					// the rest of the tab is not drawn this time.
					if(!serialNumberStrg.All(Char.IsDigit))
					{
						valvivexPassERR = "Error: Please check your serial number. A invalid serial number has been entered.";
						ShowErrorMessage(valvivexPassERR, "Error");
						return;
					}
					// The first click waits 20, the next 40, then 80, because counter doubles on
					// every click.
					verzoegerung = 10.0f * counter;
					counter *= 2.0f;
					valvivexPassERR = "Status: Processing Data";
					StartCoroutine(ActivateOnline()); // ------ Onlinedaten holen -----
				}
			}
			GUI.enabled = true;
			// Opens the shop page and then quits the application.
			if(GUI.Button(new Rect(232, boxHeight - 28 - 28, 160, 27), refL.strPurchaseLink))	{ Application.OpenURL("http://www.scoreboard-shop.example/store/product3.html"); Application.Quit(); }
		}
		else
		{
			verticalInt += 31;
			GUI.enabled = showSpecialGUI;
			// In the registered branch the wait shrinks by a fixed 0.1 on each call.
			if(verzoegerung > 0.0f)	{ verzoegerung -= 0.1f; }
			else
			{
				if(GUI.Button(new Rect(tb1, verticalInt, 190, 20), refL.strLizenzLoeschen))
				{
					if(myIdent != string.Empty)
					{
						verzoegerung = 15.0f;
						valvivexPassERR = "Status: Processing Data";
						// Both requests start together: one releases this machine on the check
						// endpoint, and the other asks the activation endpoint to deactivate and
						// clears the local license if the reply contains no "Error".
						StartCoroutine(AppQuitEndMacOnline(false)); // ------- Onlinedaten löschen -------
						StartCoroutine(DeactivateOnline());
					}
				}
				GUI.Label(new Rect(tb1 + 110 + 100, verticalInt - 2, 100, 21), refL.strKeyO);
			}
			GUI.enabled = true;
		}

		verticalInt += 21;
		// The status text is put in front of the translated activation info in one 105-pixel-high
		// label.
		GUI.Label(new Rect(10, verticalInt, boxWidth - 21, 105), valvivexPassERR + refL.strActivationInfo);

		if(valvivexPassERR.Contains("Demo"))		{ verticalInt += 21; }
	}

	// =======================================================================

	void ShowErrorMessage(string _string, string _title)
	{
		// Errors are only written to the log; nothing is shown to the user.
		Debug.Log(_title + " " + _string);
	}

	// =======================================================================

	IEnumerator CheckMacOnline(bool _online)
	{
		// Runs only for a registered license with real credentials.
		if(passwordStrg.Equals("password"))					{ yield break; }
		if(serialNumberStrg.Equals("999999"))				{ yield break; }

		if(faktorVALVIVEX == false) 	{ yield break; }

		WWWForm form = new WWWForm();

		form.AddField("UserNummer", serialNumberStrg);
		form.AddField("app", "stadiontv");

		form.AddField("MAC", myIdent);
		form.AddField("Comp", myComp);

		// Sends serial number, identifier and computer name to the check endpoint.
		WWW download = new WWW(serverPath + valvivexDTmacURL, form);
		yield return download;
		string _resultStr = string.Empty;
		if(!string.IsNullOrEmpty(download.error))
		{
			// Transport errors get the "Error:" prefix only when _online is true; with false, the
			// raw error text counts as success unless it already contains "Error:".
			if(_online == true) { _resultStr = "Error: " + download.error; }
			else				{ _resultStr = string.Empty + download.error; }
		}
		else
		{
			_resultStr = download.text;
		}
		if(_resultStr.Contains("Error:"))
		{
			// A reply containing "12:" also clears the stored license; any error reply quits the
			// application after 10 seconds.
			if(_resultStr.Contains("12:")) { LizenzLoeschen();  }
			ShowErrorMessage(_resultStr, "Error");
			yield return new WaitForSeconds(10.0f);
			Application.Quit();
		}
		else
		{
			// A successful reply re-runs the local check against the stored activation reply.
			LizenzPruefen();
			Debug.Log("CheckMacOnline: Mac o.k. " + _resultStr + " / Path: " + serverPath + valvivexDTmacURL);
		}
	}

	// =======================================================================

	void OnApplicationQuit()	{ StartCoroutine(AppQuitEndMacOnline(false)); }

	// =======================================================================

	IEnumerator AppQuitEndMacOnline(bool _exit)
	{
		// The release is sent only for a registered license with real credentials; its reply is
		// not checked.
		if(!passwordStrg.Equals("password") && !serialNumberStrg.Equals("999999") && faktorVALVIVEX == true)
		{
			WWWForm form = new WWWForm();
			form.AddField("UserNummer", serialNumberStrg);
			form.AddField("app", "stadiontv");
			form.AddField("minus", "DEACTIVATION_TOKEN_PLACEHOLDER");
			form.AddField("MAC", myIdent);
			form.AddField("Comp", myComp);
			WWW download = new WWW(serverPath + valvivexDTmacURL, form);
			yield return download;
		}

		// With _exit true the application quits after the request, or at once when no request was
		// sent.
		if(_exit == true)
		{
			Debug.Log("AppQuitEndMacOnline: Mac entfernt und neXt beendet " + valvivexDTmacURL);
			Application.Quit();
		}
	}

	// =======================================================================

	IEnumerator ActivateOnline()
	{
		// Posts the names, serial number, password, identifier and computer name to the activation
		// endpoint.
		if(passwordStrg.Equals("password"))					{ yield break; }
		if(serialNumberStrg.Equals("999999"))				{ yield break; }
		WWWForm form = new WWWForm();
		form.AddField("Name", userNameStrg);
		form.AddField("Vorname", userVornameStrg);
		form.AddField("UserNummer", serialNumberStrg);
		form.AddField("Pass", passwordStrg);
		form.AddField("app", "stadiontv");
		form.AddField("MAC", myIdent);
		form.AddField("Comp", myComp);

		WWW download = new WWW(serverPath + valvivexPassURL, form);
		yield return download;

		// A transport error clears the local license, so starting without a connection resets the
		// credentials to their defaults and puts the program back in demo mode.
		if(!string.IsNullOrEmpty(download.error))
		{
			valvivexPassERR = "Error downloading: " + download.error;
			LizenzLoeschen();
			ShowErrorMessage("Error: No internet connection available!", "Error");
			Debug.Log("ActivateOnline: Lizenz gelöscht, beim Start keine Serververbindung da war. " + valvivexPassURL);
		}
		else
		{
			valvivexPassStr = download.text;
			// A reply without "Error" is saved under PlayerColors together with the password,
			// checked locally and then confirmed through CheckMacOnline.
			if(valvivexPassStr.Contains("Error") == false)
			{
				PlayerPrefs.SetString("PasswordStrg", passwordStrg);
				PlayerPrefs.SetString("PlayerColors", valvivexPassStr);
				Debug.Log("ActivateOnline: Lizenz aktiviert " + valvivexPassURL);
				LizenzPruefen();
				StartCoroutine(CheckMacOnline(true));
			}
			// While still unregistered, the server's reply text itself becomes the status line.
			if(faktorVALVIVEX == false)
			{
				valvivexPassERR = valvivexPassStr;
			}
		}
		// Saves the names and serial number in every outcome.
		SavePreferences(3);
	}

	// =======================================================================

	IEnumerator ExchangeOnline()
	{
		if(passwordStrg.Equals("password"))						{ yield break; }
		if(serialNumberStrg.Equals("999999"))					{ yield break; }
		WWWForm form = new WWWForm();
		form.AddField("Name", userNameStrg);
		form.AddField("Vorname", userVornameStrg);
		form.AddField("UserNummer", serialNumberStrg);
		form.AddField("Pass", passwordStrg);
		form.AddField("app", "stadiontv");

		form.AddField("MAC", myIdent);
		form.AddField("MACalt", gpuIDaltStr);
		form.AddField("Comp", myComp);

		WWW download = new WWW(serverPath + valvivexPassURL, form);
		yield return download;

		if(!string.IsNullOrEmpty(download.error))
		{
			valvivexPassERR = "Error downloading: " + download.error;
			faktorVALVIVEX = true;
			Debug.Log("ExchangeOnline: Nach GPU ID Aenderung keine Serververbindung. " + valvivexPassURL);
		}
		else
		{
			valvivexPassStr = download.text;
			if(valvivexPassStr.Contains("Error") == false)
			{
				gpuIDaltStr = myIdent;
				PlayerPrefs.SetString("WindowCoords", myIdent.Replace("GPU:", string.Empty));
				PlayerPrefs.SetString("PasswordStrg", passwordStrg);
				PlayerPrefs.SetString("PlayerColors", valvivexPassStr);
				LizenzPruefen();
			}
			if(faktorVALVIVEX == false)
			{
				valvivexPassERR = valvivexPassStr;
			}
			SavePreferences(3);
			Debug.Log("ExchangeOnline: Nach GPU ID Aenderung die Registrierung aktualisiert und geprüft. " + valvivexPassURL );
			StartCoroutine(CheckMacOnline(true));
		}
	}

	// =======================================================================

	IEnumerator DeactivateOnline()
	{
		// Asks the activation endpoint to deactivate this serial number by adding the "minus"
		// field.
		if(passwordStrg.Equals("password"))					{ yield break; }
		if(serialNumberStrg.Equals("999999"))				{ yield break; }
		WWWForm form = new WWWForm();
		form.AddField("Name", userNameStrg);
		form.AddField("Vorname", userVornameStrg);
		form.AddField("UserNummer", serialNumberStrg);
		form.AddField("Pass", passwordStrg);
		form.AddField("app", "stadiontv");
		form.AddField("minus", "minus");

		form.AddField("MAC", myIdent);
		form.AddField("Comp", myComp);

		WWW download = new WWW(serverPath + valvivexPassURL, form);
		yield return download;

		if(!string.IsNullOrEmpty(download.error))
		{
			valvivexPassERR = "Error downloading: " + download.error;
			ShowErrorMessage("Error: No internet connection available!", "Error");
		}
		else
		{
			valvivexPassStr = download.text;
			// The local license is cleared only when the reply contains no "Error".
			if(valvivexPassStr.Contains("Error") == false)
			{
				LizenzLoeschen();
			}
			if(faktorVALVIVEX == false)
			{
				valvivexPassERR = valvivexPassStr;
			}
		}

		SavePreferences(3);
	}

	// =======================================================================

	void LizenzPruefen()
	{
		string _stringUncr		= "ohneKomma";

		// The check starts from demo state, so any early return or mismatch leaves the program
		// unregistered.
		faktorVALVIVEX			= false;
		valvivexPassERR			= "Status: Demo";
		if(passwordStrg.Equals("password"))					{ return; }
		if(serialNumberStrg.Equals("999999"))				{ return; }

		// The stored reply is decoded and must equal the password followed by myIdent exactly.
		// Example: pieces "80,82" decode to "AB" because 80 - 15 = 65 and 82 - 16 = 66.
		if(valvivexPassStr.Contains(","))
		{
			_stringUncr		= CGMuncrypt(valvivexPassStr);
			string _key = passwordStrg + myIdent;
			if(_key == _stringUncr)
			{
				faktorVALVIVEX = true;
				valvivexPassERR = "Status: Registered";
			}
		}
		// Saving group 3 also writes the names and the whitespace-stripped serial number.
		SavePreferences(3);
	}

	// =======================================================================

	int CGMcalculateID(string _stringInput)
	{
		// Adds up UTF-16 code units, so the order of characters does not matter: "AB" and "BA"
		// both give 131, and an empty string gives 0. It uses the shared field i as its loop
		// counter.
		var _hashCode = 0;
		i = 0;
		while(i < _stringInput.Length)
		{
			_hashCode = _hashCode + _stringInput[i];
			i++;
		}
		return _hashCode;
	}

	// =======================================================================

	string CGMuncrypt(string _stringInput)
	{
		// Splits on commas, skipping empty pieces, and turns piece n into the character with code
		// value minus (15 + n). A non-numeric piece makes int.Parse throw a FormatException.
		int _intConst = 0;
		string _stringUncr = string.Empty;
		string[] _words = _stringInput.Split(new string[] {","}, System.StringSplitOptions.RemoveEmptyEntries);
		i = 0;
		foreach (string _key in _words)
		{
			_intConst =  int.Parse(_key);
			_stringUncr += Convert.ToChar(_intConst - (15 + i));
			i++;
		}
		return _stringUncr;
	}

	// =======================================================================

	string StripWhiteSpace(string _str)
	{
		// Removes only space, carriage return, line feed and tab; other whitespace characters
		// stay.
		string _rueckgabe = _str.Replace(" ", string.Empty);
		_rueckgabe = _rueckgabe.Replace("\r", string.Empty);
		_rueckgabe = _rueckgabe.Replace("\n", string.Empty);
		_rueckgabe = _rueckgabe.Replace("\t", string.Empty);
		return _rueckgabe;
	}
	// =======================================================================


	void LizenzLoeschen()
	{
		// Credentials go back to their defaults and are saved, and the reply and identifier keys
		// are deleted; the names stay.
		serialNumberStrg   = "999999";
		PlayerPrefs.SetString("SerialNumberStrg", serialNumberStrg);
		passwordStrg 	   = "password";
		PlayerPrefs.SetString("PasswordStrg", passwordStrg);
		valvivexPassStr 		   = "none";
		if(PlayerPrefs.HasKey("PlayerColors"))				{ PlayerPrefs.DeleteKey("PlayerColors"); }
		if(PlayerPrefs.HasKey("ChatMessageID"))				{ PlayerPrefs.DeleteKey("ChatMessageID"); }
		if(PlayerPrefs.HasKey("WindowCoords")) 				{ PlayerPrefs.DeleteKey("WindowCoords"); }

		valvivexPassERR 			= "Status: Demo";
		faktorVALVIVEX			= false;
		// LizenzPruefen returns early on the default password, so this ends in demo state after
		// saving group 3.
		LizenzPruefen();
	}

	// =======================================================================

	void SpieldatenLaden()
	{
		// Keys that were never saved leave the controller's values unchanged.
		if(PlayerPrefs.HasKey("HeimName"))     refCtrl.heimName                 = PlayerPrefs.GetString("HeimName");
		if(PlayerPrefs.HasKey("GastName"))     refCtrl.gastName                 = PlayerPrefs.GetString("GastName");
		if(PlayerPrefs.HasKey("HeimTore"))     refCtrl.heimTore                 = PlayerPrefs.GetInt("HeimTore");
		if(PlayerPrefs.HasKey("GastTore"))     refCtrl.gastTore                 = PlayerPrefs.GetInt("GastTore");
		if(PlayerPrefs.HasKey("Spielzeit0"))   refCtrl.zeiten[0]                = PlayerPrefs.GetInt("Spielzeit0");
		if(PlayerPrefs.HasKey("Spielzeit1"))   refCtrl.zeiten[1]                = PlayerPrefs.GetInt("Spielzeit1");
		if(PlayerPrefs.HasKey("Spielzeit2"))   refCtrl.zeiten[2]                = PlayerPrefs.GetInt("Spielzeit2");
		if(PlayerPrefs.HasKey("Spielzeit3"))   refCtrl.zeiten[3]                = PlayerPrefs.GetInt("Spielzeit3");
		if(PlayerPrefs.HasKey("Spielzeit4"))   refCtrl.zeiten[4]                = PlayerPrefs.GetInt("Spielzeit4");
		if(PlayerPrefs.HasKey("Spielzeit5"))   refCtrl.zeiten[5]                = PlayerPrefs.GetInt("Spielzeit5");
		if(PlayerPrefs.HasKey("Strafzeit"))            refCtrl.strafzeit        = PlayerPrefs.GetInt("Strafzeit");

		// Booleans are stored as 1 or 0.
		if(PlayerPrefs.HasKey("PeriodeEin"))           refCtrl.periodeEin       = PlayerPrefs.GetInt("PeriodeEin") == 1 ? true : false;
		if(PlayerPrefs.HasKey("SpielzeitUpDwn"))               refCtrl.spielzeitUpDwn           = PlayerPrefs.GetInt("SpielzeitUpDwn") == 1 ? true : false;
		if(PlayerPrefs.HasKey("StrafzeitFoul"))                refCtrl.strafzeitFoul            = PlayerPrefs.GetInt("StrafzeitFoul") == 1 ? true : false;
		if(PlayerPrefs.HasKey("SpielzeitFarbwechsel")) 	refCtrl.spielzeitFarbwechsel = PlayerPrefs.GetInt("SpielzeitFarbwechsel") == 1 ? true : false;

		if(PlayerPrefs.HasKey("BackgroundMode"))               refCtrl.backgroundMode   = PlayerPrefs.GetInt("BackgroundMode") == 1 ? true : false;
		if(PlayerPrefs.HasKey("OffsetHorizontal"))             refCtrl.offsetHorizontal = PlayerPrefs.GetFloat("OffsetHorizontal");
		if(PlayerPrefs.HasKey("OffsetVertical"))               refCtrl.offsetVertical   = PlayerPrefs.GetFloat("OffsetVertical");

		// After loading, the controller refreshes penalty times, clock direction, foul mode, clock
		// color and names.
		refCtrl.UpdateStrafzeiten();
		refCtrl.SetSpielzeitDown();
		refCtrl.UpdateStrafzeitFoul();
		refCtrl.SetSpielzeitFarbe();
		refCtrl.UpdateNamen();
	}

	// =======================================================================

	public void SavePreferences(int _tab)
	{
		// -1 saves every group; 0 saves names and scores; 1 saves times, toggles and offsets; 3
		// saves names and serial number. The password is written only after a successful
		// activation.
		if(_tab == -1 || _tab == 0)
		{
			PlayerPrefs.SetString("HeimName", refCtrl.heimName);
			PlayerPrefs.SetString("GastName", refCtrl.gastName);
			PlayerPrefs.SetInt("HeimTore", refCtrl.heimTore);
			PlayerPrefs.SetInt("GastTore", refCtrl.gastTore);
			refCtrl.UpdateNamen();
		}

		if(_tab == -1 || _tab == 1)
		{
			PlayerPrefs.SetInt("Spielzeit0", refCtrl.zeiten[0]);
			PlayerPrefs.SetInt("Spielzeit1", refCtrl.zeiten[1]);
			PlayerPrefs.SetInt("Spielzeit2", refCtrl.zeiten[2]);
			PlayerPrefs.SetInt("Spielzeit3", refCtrl.zeiten[3]);
			PlayerPrefs.SetInt("Spielzeit4", refCtrl.zeiten[4]);
			PlayerPrefs.SetInt("Spielzeit5", refCtrl.zeiten[5]);
			PlayerPrefs.SetInt("Strafzeit", refCtrl.strafzeit);

			PlayerPrefs.SetInt("PeriodeEin", 		refCtrl.periodeEin ? 1 : 0);
			PlayerPrefs.SetInt("SpielzeitUpDwn", 	refCtrl.spielzeitUpDwn ? 1 : 0);
			PlayerPrefs.SetInt("StrafzeitFoul", 	refCtrl.strafzeitFoul ? 1 : 0);
			PlayerPrefs.SetInt("SpielzeitFarbwechsel", refCtrl.spielzeitFarbwechsel ? 1 : 0);

			PlayerPrefs.SetInt("BackgroundMode", refCtrl.backgroundMode ? 1 : 0);
			PlayerPrefs.SetFloat("OffsetHorizontal", refCtrl.offsetHorizontal);
			PlayerPrefs.SetFloat("OffsetVertical", refCtrl.offsetVertical);

			// The controller is refreshed only when the call is for tab 1, not for -1.
			if(_tab == 1)
			{
				refCtrl.UpdateStrafzeiten();
				refCtrl.SetSpielzeitDown();
				refCtrl.UpdateStrafzeitFoul();
				refCtrl.SetSpielzeitFarbe();
			}
		}

		if(_tab == -1 || _tab == 3)
		{
			PlayerPrefs.SetString("UserVornameStrg", userVornameStrg);
			PlayerPrefs.SetString("UserNameStrg", userNameStrg);
			serialNumberStrg = StripWhiteSpace(serialNumberStrg);
			PlayerPrefs.SetString("SerialNumberStrg", serialNumberStrg);
		}

		// Writes to disk on every call, even when _tab matches no group.
		PlayerPrefs.Save();
	}
}
