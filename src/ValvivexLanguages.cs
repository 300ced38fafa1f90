/*
 * Holds the German texts for the menu tabs, key help, license screen and settings as public fields
 * that other components read. Awake assigns every single string and replaces each array. Before
 * Awake runs, the single strings are null and the arrays hold only empty strings. The class itself
 * sets these values only in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ValvivexLanguages : MonoBehaviour {
	
	/// <summary>
	/// These fields stay public but are hidden in the Inspector. Any value saved in a scene is
	/// overwritten when Awake runs.
	/// </summary>
	[HideInInspector]
	public string strQuitGame;
	[HideInInspector]
	public string strHeimTor, strGastTor, strHeimAuszeit, strGastAuszeit, strHeimBallbesitz, strGastBallbesitz,
	strHeimStrafzeit1, strGastStrafzeit1, strHeimStrafzeit2, strGastStrafzeit2, strStrafzeitStart, strUndo, strSpielzeit;
	[HideInInspector]
	public string strMenue;
	[HideInInspector]
	public string strHeimFoul;
	[HideInInspector]
	public string strGastFoul;
	[HideInInspector]
	public string strBanner;
	
	[HideInInspector]
	public string strFirstName, strLastName, strSerialNumber, strPassword, strAcrivateOnline, strDisabled, strActivationInfo, 
	              strPurchaseLink, strKeyO, strLizenzLoeschen;
	
	[HideInInspector]
	public string strHeimName, strSpielerNrName, strSpielzeiten, strDemoInf, strDemoDatenInf, strStrafzeiten, strPeriode, strSpielzeitUpDwn, 
	              strStrafzeitFoul, strSpielzeitFarbe, strAktSpielzeit, strAktSpielstand, strAktSpielperiode, strHintergrundbild;
	
	/// <summary>
	/// Four empty placeholders match the four tab names that Awake assigns. Indexing 0 to 3 before
	/// Awake therefore returns empty strings, not null.
	/// </summary>
	[HideInInspector]
	public string[] toolbarStrings = new string[]{ string.Empty, string.Empty, string.Empty, string.Empty };
	
	[HideInInspector]
	public string[] offOnStrings = new string[]{ string.Empty, string.Empty };
	
	[HideInInspector]
	public string[] upDwnStrings = new string[]{ string.Empty, string.Empty };
	
	[HideInInspector]
	public string[] strafzeitFoulStrings = new string[]{ string.Empty, string.Empty };
	
	
	
	/// <summary>
	/// For scene objects active at load, Unity calls Awake before any Start. Components reading
	/// these texts in Start therefore get the German values.
	/// </summary>
	void Awake() {
		toolbarStrings = new string[]{ "Spieldaten", "Einstellungen", "Tastaturbelegung", "Lizenz" };
		
		strQuitGame = "Stadion tv beenden";
		strHeimTor = "q: Tor Heim";
		strGastTor = "e: Tor Gast";
		strHeimAuszeit = "a: Auszeit Heim";
		strGastAuszeit = "d: Auszeit Gast";
		strHeimBallbesitz = "y: Ballbesitz Heim";
		strGastBallbesitz = "c: Ballbesitz Gast";
		strHeimStrafzeit1 = "s: Strafzeit 1 Heim";
		strGastStrafzeit1 = "f: Strafzeit 1 Gast";
		strHeimStrafzeit2 = "x: Strafzeit 2 Heim";
		strGastStrafzeit2 = "v: Strafzeit 2 Gast";
		strStrafzeitStart = "b: Gerade definierte Strafzeit starten";
		strUndo = "u: Letzte Aktion zurücknehmen";
		strSpielzeit = "Leertaste: Spielzeit Start/Pause/weiter";
		strMenue = "esc: Dieses Menü aufrufen/schließen";
		strHeimFoul = "s: Foul Heim";
		strGastFoul = "f: Foul Gast";
		strBanner = "p: Werbebanner ein/aus (mit den Tasten 1-6 wechseln)";
		
		strFirstName = "Vorname:";
		strLastName = "Nachname:";
		strSerialNumber = "Seriennummer:";
		strPassword = "Passwort:";
		strAcrivateOnline = "online aktivieren";
		strDisabled = "deaktiviert";
		// The leading newline puts this text on its own line after whatever precedes it. The 'o'
		// key it mentions is the same one labeled by strKeyO.
		strActivationInfo = "\nSie können Stadion tv auf einem Computer aktivieren. Eine Aktivierung ist an die Hardware gebunden. Zum Löschen einer Aktivierung drücken Sie erst die Taste 'o' und dann auf 'Lizenz löschen'. Nach einem Update müssen Sie Stadion tv nicht neu aktivieren. Auf dem selben Computer können Sie Stadion tv mehrfach aktivieren. ";
		strPurchaseLink = "Vollversion kaufen";
		strKeyO = "Taste: o";
		strLizenzLoeschen = "Lizenz löschen";
		
		strHeimName = "Mannschaftsnamen:";
		strSpielerNrName = "Spieler Nummer u. Name:";
		strSpielzeiten = "Spielzeiten (in Minuten):";
		strDemoInf = "Im Demomodus nicht einstellbar!";
		strDemoDatenInf = "Im Demomodus werden keine Spieldaten gesichert!";
		strStrafzeiten = "Strafzeiten (in Minuten):";
		strPeriode = "Spielperiode:";
		offOnStrings = new string[]{ "aus", "ein" };
		strSpielzeitUpDwn = "Zeit:";
		upDwnStrings = new string[]{ "hoch", "runter" };
		strStrafzeitFoul = "Anzeige im unteren Bereich:";
		strafzeitFoulStrings = new string[]{ "Strafzeiten", "Fouls" };
		strSpielzeitFarbe = "Farbwechsel Spielzeit:";
		strAktSpielzeit = "Aktuelle Spielzeit:";
		strAktSpielstand = "Aktueller Spielstand:";
		strAktSpielperiode = "Aktuelle Spielperiode:";
		strHintergrundbild = "Hintergrundbild:";
		
	}
	
}
