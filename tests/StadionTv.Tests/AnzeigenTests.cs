/*
 * Drives the loaded start scene through the Tafel helper with one or two displays and checks the
 * operator buttons, the advertising banner, the video panel and the mouse cursor timeout. Each
 * test reads its results back from the screen dump that Tafel keeps after every command.
 */
using System.Text;
using Xunit;

// Zwei Anzeigen mit den Knöpfen des Bedieners, Werbebanner, Video und Mauszeiger, durch die Szene des Starts.
public class AnzeigenTests {
	const string Gruen = "RGBA(0.440, 1.000, 0.330, 1.000)";

	static string Anzeige(Tafel _t, int _nr) {
		// Element 0 of the split is the text before the first display header, so index n holds the
		// dump of display n. An index past the end yields an empty string.
		string[] teile = _t.bild.Split("=== Anzeige ");
		return _nr < teile.Length ? teile[_nr] : string.Empty;
	}

	[Fact]
	public void MitZweiAnzeigenStehtDieTafelAufDerZweitenUndDieKnoepfeTunWasIhreTastenTun() {
		Assert.DoesNotContain("buttTorHeim", new Tafel().bild);
		Tafel t = new Tafel(2);
		Assert.Contains("goSpielstandHeim", Anzeige(t, 2));
		Assert.DoesNotContain("goSpielstandHeim", Anzeige(t, 1));
		t.Klick("buttTorHeim");
		t.Klick("buttHeimAuszeit");
		Assert.Equal("1", t.Text("goSpielstandHeim"));
		Assert.Equal(Gruen, t.Farbe("gruenHeim1"));
		t.Klick("buttSpielzeit");
		t.Klick("buttGastAuszeit");
		t.Klick("buttGastStrafzeit2");
		t.Befehl("type 8", "return", "wait 1");
		// The clock was started with buttSpielzeit before the guest timeout click, and the test
		// expects that button disabled and the guest lamp not green. The typed 8 lands in guest
		// penalty slot 2.
		Assert.Contains("buttGastAuszeit: [6] Button (aus)", t.bild);
		Assert.NotEqual(Gruen, t.Farbe("gruenGast1"));
		Assert.Equal("00:01", t.Text("goSpielzeit"));
		Assert.Equal("8", t.Text("goGastSpieler2"));
		Assert.Contains("buttHeimFoul: [14] Button (aus)", t.bild);
		// In penalty mode the foul button is disabled, so clicking it leaves home slot 1 at its
		// default label S1.
		t.Klick("buttHeimFoul");
		Assert.Equal("S1", t.Text("goHeimSpieler1"));
	}

	[Fact]
	public void ImHintergrundmodusSindDieZwoelfKnoepfeAus() {
		Tafel t = new Tafel(2);
		t.Datei("Background.png", Tafel.Png(1280, 720));
		t.Befehl("escape");
		t.Klick("ein", 2);
		t.Befehl("escape", "wait 0.5");
		// Splitting on the marker gives one more piece than there are occurrences, so the
		// subtraction counts the disabled buttons.
		Assert.Equal(12, t.bild.Split("Button (aus)").Length - 1);
		t.Klick("buttHeimAuszeit");
		t.Klick("buttTorGast");
		t.Klick("buttUndo");
		t.Klick("buttTorHeim");
		Assert.Equal("1", t.Text("goSpielstandHeim"));
		Assert.Equal("0", t.Text("goSpielstandGast"));
		Assert.Contains("Größe 1280x720", Anzeige(t, 2));
	}

	[Fact]
	public void BannerWirdGeladenZentriertUndEinUndAusgeblendet() {
		Tafel t = new Tafel();
		t.Befehl("p");
		Assert.Null(t.Zeile("goWerbebanner"));
		t.Datei("Banner1.png", Tafel.Png(1200, 100));
		t.Datei("Banner2.png", Tafel.Png(2400, 90));
		// Reloading over the same folder lets the new scene find both banner files when it loads.
		t = new Tafel(2, t.ordner);
		Assert.Null(t.Zeile("goWerbebanner"));
		t.Befehl("screen 1280 720", "1", "p");
		// The y position is half the banner height: 50 for the 100-pixel image here and 45 for the
		// 90-pixel one below.
		Assert.Contains("Textur 1200x100 bei (960, 50) Größe 1200x100", t.Zeile("goWerbebanner"));
		Assert.Contains("Textur 1200x100 bei (640, 50)", t.Zeile("goWerbebannerVorschau"));
		t.Befehl("2", "3");
		Assert.Contains("Textur 2400x90 bei (1200, 45)", t.Zeile("goWerbebanner"));
		Assert.Contains("Texturen im Speicher: 2", t.bild);
		t.Befehl("p");
		Assert.Null(t.Zeile("goWerbebanner"));
		t.Klick("buttBanner");
		Assert.NotNull(t.Zeile("goWerbebanner"));
	}

	[Fact]
	public void VideoLaeuftImPanelDasOEinUndAusblendet() {
		Tafel t = new Tafel();
		t.Datei("Video1.mov", Encoding.ASCII.GetBytes("moov"));
		t.Neustart();
		Assert.Null(t.Zeile("goVideo"));
		Assert.Contains("Film läuft", t.Befehl("o"));
		t.Befehl("o");
		Assert.Null(t.Zeile("goVideo"));
	}

	[Fact]
	public void MauszeigerVerschwindetNachDreiSekundenUndKommtMitDerMausZurueck() {
		Tafel t = new Tafel();
		Assert.Contains("Cursor sichtbar", t.Befehl("wait 2.9"));
		// 2.9 + 0.2 = 3.1 simulated seconds passes three seconds, so only the second wait hides
		// the cursor.
		Assert.Contains("Cursor verborgen", t.Befehl("wait 0.2"));
		Assert.Contains("Cursor sichtbar", t.Befehl("mouse 100 200"));
	}
}
