/*
 * Exercises the settings window that escape opens. It covers the game data, settings, key map and
 * license tabs, checks that the window blocks game keys and stays on screen when dragged, and
 * checks that choices survive a restart in the same data folder. The license tests fill fields by
 * clicking their placeholder text, then poll until a network activation falls back to demo.
 */
using System.Threading;
using UnityEngine;
using Xunit;

// Das Einstellungsmenü (ValvivexSetup), durch die Szene des Starts.
public class MenueTests {
	const string Weiss = "RGBA(1.000, 1.000, 1.000, 1.000)";

	/// <summary>
	/// Opens the menu and clicks the tab with this label.
	/// </summary>
	static Tafel Offen(string _tab) {
		Tafel t = new Tafel();
		t.Befehl("escape");
		t.Klick(_tab);
		return t;
	}

	[Fact]
	public void FensterOeffnetSchliesstSperrtDieSpieltastenUndBleibtAufDemSchirm() {
		Tafel t = new Tafel();
		Assert.DoesNotContain("Window", t.bild);
		t.Befehl("escape");
		Assert.Contains("Window \"VALVIVEX Stadion tv\"", t.bild);
		// While the window is open, the goal and clock keys change nothing.
		t.Befehl("q", "space", "wait 1");
		Assert.Contains("Größe 750x344", t.bild);
		Assert.Equal("0", t.Text("goSpielstandHeim"));
		Assert.Equal("00:00", t.Text("goSpielzeit"));
		t.Befehl("drag 5000 -300");
		// The drag is clamped, so the 750-wide window's left edge sits at 1170 and its top at 0:
		// 1170 + 750 = 1920.
		Assert.Contains("Window \"VALVIVEX Stadion tv\" bei (1170, 0)", t.bild);
		Assert.DoesNotContain("Window", t.Klick("X"));
		// q counts after the X close, and e counts after escape opens and closes the window again,
		// giving 1:1.
		t.Befehl("q", "escape", "escape", "e");
		Assert.Equal("1", t.Text("goSpielstandHeim"));
		Assert.Equal("1", t.Text("goSpielstandGast"));
	}

	[Fact]
	public void DerZuletztGenutzteTabOeffnetNachDemNeustart() {
		Tafel t = Offen("Tastaturbelegung");
		t.Neustart();
		Assert.Contains("[4] Tastaturbelegung*", t.Befehl("escape"));
	}

	[Fact]
	public void SpieldatenSetzenNamenZeitPeriodeUndStand() {
		Tafel t = Offen("Spieldaten");
		t.Klick("Heim");
		t.Befehl("type Adler Steinhausen Nord");
		// The 22-character name is cut to its first 15 characters.
		Assert.Equal("Adler Steinhaus", t.Text("goHeimName"));
		t.Klick("+");
		t.Klick("-");
		t.Klick("+");
		Assert.Equal("00:01", t.Text("goSpielzeit"));
		// Seven clicks on the second "+" stop at period 6, and seven on the second "-" stop at
		// period 1.
		for (int i = 0; i < 7; i++) t.Klick("+", 1);
		Assert.Equal("6", t.Text("goPeriode"));
		for (int i = 0; i < 7; i++) t.Klick("-", 1);
		Assert.Equal("1", t.Text("goPeriode"));
		t.Klick("0");
		t.Befehl("type 1");
		// Once the home field shows 1, the first field labelled 0 is the guest score, and typing 9
		// yields 2, the demo cap.
		t.Klick("0");
		t.Befehl("type 9");
		Assert.Equal("1", t.Text("goSpielstandHeim"));
		Assert.Equal("2", t.Text("goSpielstandGast"));
		t.Neustart();
		Assert.Equal("Adler Steinhaus", t.Text("goHeimName"));
		Assert.Equal("2", t.Text("goSpielstandGast"));
	}

	[Fact]
	public void EinLeeresOderFalschesStandfeldLaesstDenStand() {
		Tafel t = Offen("Spieldaten");
		t.Befehl("escape", "q", "escape");
		t.Klick("1");
		// An empty entry and a non-number both leave the home score at 1 and the field showing it.
		t.Befehl("type ", "type x");
		Assert.DoesNotContain("Exception", t.log.ToString());
		Assert.Equal("1", t.Text("goSpielstandHeim"));
		Assert.Contains("TextField \"1\"", t.bild);
	}

	[Fact]
	public void EinstellungenWirkenUndBleibenNachDemNeustart() {
		Tafel t = Offen("Einstellungen");
		Assert.Contains("Im Demomodus nicht einstellbar!", t.bild);
		Assert.Contains("[6] TextField \"3\" (aus)", t.bild);
		Assert.Contains("[12] TextField \"2\" (aus)", t.bild);
		Assert.Contains("Slider \"0.75\" (aus)", t.bild);
		t.Klick("aus");
		t.Klick("runter");
		t.Klick("Fouls");
		t.Klick("aus", 1);
		Assert.Equal(":", t.Text("goSpielstandTrenner"));
		Assert.Null(t.Zeile("goPeriode"));
		Assert.Equal("03:00", t.Text("goSpielzeit"));
		Assert.Equal("F", t.Text("goHeimSpieler1"));
		Assert.Equal(Weiss, t.Farbe("goSpielzeit"));
		t.Neustart();
		t.Befehl("escape");
		// After the restart, the chosen option of each pair carries an asterisk.
		Assert.Contains("[13] aus* [14] ein", t.bild);
		Assert.Contains("[15] hoch [16] runter*", t.bild);
		Assert.Contains("[17] Strafzeiten [18] Fouls*", t.bild);
		Assert.Contains("[19] aus* [20] ein", t.bild);
		Assert.Equal(":", t.Text("goSpielstandTrenner"));
		Assert.Equal("03:00", t.Text("goSpielzeit"));
		Assert.Equal(Weiss, t.Farbe("goSpielzeit"));
	}

	[Fact]
	public void HintergrundbildZeigtNurDenStandUeberDemBild() {
		Tafel t = Offen("Einstellungen");
		t.Datei("Background.png", Tafel.Png(1280, 720));
		t.Klick("ein", 2);
		Assert.StartsWith("=== Anzeige 1: 1280x720", t.bild);
		t.Befehl("wait 0.5");
		Assert.Contains("Textur 1280x720 bei (-640, 360) Größe 1280x720", t.Zeile("goBackground"));
		Assert.Contains("Schrift 260 bei (-357.5, 285.1)", t.Zeile("goSpielstandHeim"));
		Assert.Null(t.Zeile("goSpielzeit"));
		Assert.Null(t.Zeile("goHeimName"));
		t.Befehl("slide " + t.Nummer("0.75") + " 0.6");
		t.Klick("0.60");
		t.Befehl("type ");
		Assert.DoesNotContain("Exception", t.log.ToString());
		// The slider change from 0.75 to 0.6 scales the score's x by 0.8: −357.5 × 0.8 = −286.
		// Emptying the value field afterwards keeps that position.
		Assert.Contains("bei (-286, 285.1)", t.Zeile("goSpielstandHeim"));
		t.Befehl("escape", "space", "wait 1", "q");
		Assert.Equal("1", t.Text("goSpielstandHeim"));
		t.Neustart();
		t.Befehl("wait 0.5");
		Assert.Contains("bei (-286, 285.1)", t.Zeile("goSpielstandHeim"));
		Assert.Null(t.Zeile("goSpielzeit"));
	}

	[Fact]
	public void HintergrundbildWirdAufDieAnzeigeBegrenztOderFaelltOhneDateiZurueck() {
		Tafel t = Offen("Einstellungen");
		t.Klick("ein", 2);
		// Without Background.png the option falls back to aus within half a simulated second, and
		// the clock shows again.
		Assert.Contains("[21] aus* [22] ein", t.Befehl("wait 0.5"));
		Assert.Equal("00:00", t.Text("goSpielzeit"));
		t.Datei("Background.png", Tafel.Png(2560, 1440));
		t.Klick("ein", 2);
		// A 2560x1440 image limits display 1 to 1920x1080.
		Assert.StartsWith("=== Anzeige 1: 1920x1080", t.bild);
	}

	[Fact]
	public void TastaturbelegungZeigtStrafzeitenOderFouls() {
		Tafel t = Offen("Tastaturbelegung");
		Assert.Contains("s: Strafzeit 1 Heim", t.bild);
		Assert.Contains("b: Gerade definierte Strafzeit starten", t.bild);
		t.Klick("Einstellungen");
		t.Klick("Fouls");
		t.Klick("Tastaturbelegung");
		Assert.Contains("s: Foul Heim", t.bild);
		Assert.DoesNotContain("Strafzeit 1", t.bild);
	}

	static Tafel Lizenz(string _seriennummer) {
		Tafel t = Offen("Lizenz");
		t.Klick("First Name");
		t.Befehl("type Max");
		t.Klick("Family Name");
		t.Befehl("type Muster");
		t.Klick("999999");
		t.Befehl("type " + _seriennummer);
		t.Klick("password");
		t.Befehl("type GeHeim7");
		return t;
	}

	[Fact]
	public void LizenzfelderLeerenSichUndAktivierenErstWennAllesAusgefuelltIst() {
		Tafel t = Offen("Lizenz");
		Assert.Contains("Button \"online aktivieren\" (aus)", t.bild);
		t.Klick("First Name");
		Assert.Contains("TextField \"\" (Fokus)", t.bild);
		t.Klick("Family Name");
		Assert.Contains("TextField \"First Name\"", t.bild);
		t = Lizenz("12a456");
		// The password field shows the typed GeHeim7 in lowercase.
		Assert.Contains("TextField \"geheim7\"", t.bild);
		// The enabled button's line ends right after its label, without "(aus)". Carriage returns
		// are stripped first so the newline check holds either way.
		Assert.Contains("[10] Button \"online aktivieren\"\n", t.bild.Replace("\r", ""));
		t.Klick("online aktivieren");
		Assert.Contains("A invalid serial number", t.bild);
		Assert.DoesNotContain("Processing", t.bild);
	}

	[Fact]
	public void OnlineAktivierenOhneServerBleibtImDemomodus() {
		Tafel t = Lizenz("123456");
		t.Klick("online aktivieren");
		Assert.Contains("Status: Processing Data", t.bild);
		// Polls at most 500 times until the failed activation shows Demo. Each pass sleeps 50 ms
		// of real time and advances 0.1 simulated seconds, so the real wait is at most about 25 s.
		for (int i = 0; i < 500 && !t.bild.Contains("Status: Demo"); i++) {
			Thread.Sleep(50);
			t.Befehl("wait 0.1");
		}
		Assert.Contains("Status: Demo", t.bild);
		Assert.Contains("TextField \"999999\"", t.bild);
		Assert.Contains("TextField \"password\"", t.bild);
		Assert.DoesNotContain("Button \"Lizenz löschen\"", t.Befehl("o"));
		// The demo cap still holds after the failed activation: three home goals show 2.
		t.Befehl("escape", "q", "q", "q");
		Assert.Equal("2", t.Text("goSpielstandHeim"));
	}

	[Fact]
	public void VollversionKaufenUndBeendenSchliessenDasProgramm() {
		Tafel t = Offen("Lizenz");
		t.Klick("Vollversion kaufen");
		Assert.Contains("Application.OpenURL: http", t.log.ToString());
		// Buying opens a web link and stops the player, like the quit button below.
		Assert.False(Player.laeuft);
		t = Offen("Spieldaten");
		t.Klick("Stadion tv beenden");
		Assert.False(Player.laeuft);
	}
}
