/*
 * Checks the keyboard controls of the board on one display: goals under the demo cap, single-step
 * undo, the clock counting up or down, timeouts, ball possession, penalties, fouls, and layout
 * scaling with window width. Keys go in as console commands, and results are read from the texts
 * and colors in the screen dump.
 */
using Xunit;

// Die Tasten der Anzeigetafel (ValvivexController), durch die Szene des Starts.
public class ControllerTests {
	const string Grau = "RGBA(0.250, 0.250, 0.250, 1.000)", Gruen = "RGBA(0.440, 1.000, 0.330, 1.000)";
	const string Rot = "RGBA(1.000, 0.000, 0.000, 1.000)", Schwarz = "RGBA(0.000, 0.000, 0.000, 1.000)";
	const string Gelb = "RGBA(1.000, 0.886, 0.000, 1.000)", Weiss = "RGBA(1.000, 1.000, 1.000, 1.000)";

	[Fact]
	public void ToreZaehlenUndBleibenImDemomodusBeiHoechstensZwei() {
		Tafel t = new Tafel();
		t.Befehl("q", "e");
		Assert.Equal("1", t.Text("goSpielstandHeim"));
		Assert.Equal("1", t.Text("goSpielstandGast"));
		// Three more home goals still show 2, the demo-mode cap.
		t.Befehl("q", "q", "q");
		Assert.Equal("2", t.Text("goSpielstandHeim"));
	}

	[Fact]
	public void UndoNimmtNurDieLetzteAktionUndNurEinmalZurueck() {
		Tafel t = new Tafel();
		// The first u undoes only the guest goal and the second does nothing, so the score stays
		// 1:0.
		t.Befehl("q", "e", "u", "u");
		Assert.Equal("1", t.Text("goSpielstandHeim"));
		Assert.Equal("0", t.Text("goSpielstandGast"));
		t.Befehl("a", "y", "u");
		Assert.Equal(Gruen, t.Farbe("gruenHeim1"));
		Assert.Equal(Schwarz, t.Farbe("goBallbesitzHeim"));
		t.Befehl("d", "u");
		Assert.Equal(Grau, t.Farbe("gruenGast1"));
	}

	[Fact]
	public void LeertasteStartetUndPausiertDieUhrMitHupeUndFarbe() {
		Tafel t = new Tafel();
		Assert.Equal(Gelb, t.Farbe("goSpielzeit"));
		t.Befehl("space", "wait 2");
		Assert.Equal("00:02", t.Text("goSpielzeit"));
		Assert.Equal(Weiss, t.Farbe("goSpielzeit"));
		t.Befehl("space", "wait 2");
		Assert.Equal("00:02", t.Text("goSpielzeit"));
		Assert.Equal(Gelb, t.Farbe("goSpielzeit"));
		// There is one horn entry after starting and pausing, and a second one after starting
		// again, so pausing adds none.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(t.log.ToString(), "Hupe"));
		t.Befehl("space");
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(t.log.ToString(), "Hupe").Count);
	}

	[Fact]
	public void HochgezaehltEndetDiePeriodeAmEndeIhrerZeit() {
		Tafel t = new Tafel();
		// 181 simulated seconds run past the 180-second period shown as 03:00, so the clock holds
		// there and the period moves to 2.
		t.Befehl("space", "wait 181");
		Assert.Equal("03:00", t.Text("goSpielzeit"));
		Assert.Equal("2", t.Text("goPeriode"));
		t.Befehl("wait 1");
		Assert.Equal("03:00", t.Text("goSpielzeit"));
	}

	static Tafel Runter() {
		Tafel t = new Tafel();
		t.Befehl("escape");
		t.Klick("Einstellungen");
		t.Klick("runter");
		t.Befehl("escape");
		return t;
	}

	[Fact]
	public void RuntergezaehltLaeuftDieUhrVonDerPeriodenlaengeUndEndetUnterEinerSekunde() {
		Tafel t = Runter();
		Assert.Equal("03:00", t.Text("goSpielzeit"));
		t.Befehl("space", "wait 29.9", "space");
		// 180 − 29.9 leaves 150.1 s, shown as 02:30. Ten more running seconds leave 140.1 s, shown
		// as 02:20.
		Assert.Equal("02:30", t.Text("goSpielzeit"));
		t.Befehl("q", "space", "wait 10");
		Assert.Equal("02:20", t.Text("goSpielzeit"));
		// After 140 more seconds only 0.1 s would remain, under one second, and the period has
		// already moved to 2.
		t.Befehl("wait 140");
		Assert.Equal("2", t.Text("goPeriode"));
		Assert.Equal("06:00", t.Text("goSpielzeit"));
		t.Befehl("escape");
		t.Klick("Spieldaten");
		// The second "+" raises the period four times, from 2 to 6, before the clock runs out to
		// 00:00.
		for (int i = 0; i < 4; i++) t.Klick("+", 1);
		t.Befehl("escape", "space", "wait 601");
		Assert.Equal("00:00", t.Text("goSpielzeit"));
		t.Befehl("escape");
		t.Klick("Einstellungen");
		Assert.Equal("00:00", t.Text("goSpielzeit"));
	}

	[Fact]
	public void AuszeitenNurBeiAngehaltenerUhr() {
		Tafel t = new Tafel();
		t.Befehl("a", "a", "d");
		Assert.Equal(Gruen, t.Farbe("gruenHeim2"));
		Assert.Equal(Grau, t.Farbe("gruenHeim3"));
		Assert.Equal(Gruen, t.Farbe("gruenGast1"));
		Assert.Equal(Grau, t.Farbe("gruenGast2"));
		t.Befehl("space", "d");
		// While the clock runs, d no longer lights a guest timeout lamp.
		Assert.Equal(Grau, t.Farbe("gruenGast2"));
	}

	[Fact]
	public void BallbesitzWechseltUndDieselbeTasteLoeschtIhn() {
		Tafel t = new Tafel();
		t.Befehl("y");
		Assert.Equal(Rot, t.Farbe("goBallbesitzHeim"));
		Assert.Equal(Schwarz, t.Farbe("goBallbesitzGast"));
		t.Befehl("c");
		Assert.Equal(Schwarz, t.Farbe("goBallbesitzHeim"));
		Assert.Equal(Rot, t.Farbe("goBallbesitzGast"));
		t.Befehl("c");
		Assert.Equal(Schwarz, t.Farbe("goBallbesitzGast"));
	}

	[Fact]
	public void StrafzeitLaeuftNurMitDerUhrUndBehaeltDieSpielernummer() {
		Tafel t = new Tafel();
		t.Befehl("f", "type 1234", "return");
		// Only the first three digits of 1234 are kept as the player number.
		Assert.Equal("123", t.Text("goGastSpieler1"));
		Assert.Equal("2:00", t.Text("goGastSpieler1Z"));
		t.Befehl("b", "wait 1");
		// b started the penalty, but with the clock stopped it still shows 2:00 after a second.
		Assert.Equal("2:00", t.Text("goGastSpieler1Z"));
		t.Befehl("space", "wait 19.9");
		Assert.Equal("123", t.Text("goGastSpieler1"));
		// 120 − 19.9 leaves 100.1 s, shown as 1:40. The next 101 s run it out, and the slot goes
		// back to S1 and 2:00.
		Assert.Equal("1:40", t.Text("goGastSpieler1Z"));
		Assert.Equal("S2", t.Text("goGastSpieler2"));
		t.Befehl("wait 101");
		Assert.Equal("S1", t.Text("goGastSpieler1"));
		Assert.Equal("2:00", t.Text("goGastSpieler1Z"));
	}

	[Fact]
	public void StrafzeitStartetNurImZuletztGewaehltenPlatz() {
		Tafel t = new Tafel();
		t.Befehl("s", "type 7", "return", "x", "type 9", "return", "space", "b", "wait 9.9");
		// Only home slot 2, defined last with x, counts down: 120 − 9.9 leaves 110.1 s, shown as
		// 1:50.
		Assert.Equal("2:00", t.Text("goHeimSpieler1Z"));
		Assert.Equal("1:50", t.Text("goHeimSpieler2Z"));
	}

	[Fact]
	public void FoulsZaehlenMitFUndAnzahl() {
		Tafel t = new Tafel();
		t.Befehl("escape");
		t.Klick("Einstellungen");
		t.Klick("Fouls");
		// In foul mode, two s presses and one f give home 2 fouls under the label F and guest 1.
		t.Befehl("escape", "s", "s", "f");
		Assert.Equal("F", t.Text("goHeimSpieler1"));
		Assert.Equal("2", t.Text("goHeimSpieler1Z"));
		Assert.Equal("1", t.Text("goGastSpieler1Z"));
		Assert.Equal("", t.Text("goHeimSpieler2"));
		t.Befehl("u", "x");
		Assert.Equal("0", t.Text("goGastSpieler1Z"));
		// After u and x the guest count is back to 0 and no text field is on screen.
		Assert.DoesNotContain("TextField", t.bild);
	}

	[Fact]
	public void DasLayoutFolgtDerFensterbreiteBisHoechstens1920() {
		Tafel t = new Tafel();
		t.Befehl("screen 1280 720");
		Assert.Contains("Schrift 200 bei (-366.7, 258) Größe 360x260", t.Zeile("goSpielstandHeim"));
		t.Befehl("screen 2560 1440");
		// The 2560 window is capped at 1920, so each value is 1.5 times the one at 1280: 200
		// becomes 300, 366.7 becomes 550, and 360x260 becomes 540x390.
		Assert.Contains("Schrift 300 bei (-550, 387) Größe 540x390", t.Zeile("goSpielstandHeim"));
	}
}
