/*
 * Checks the freshly loaded single-display board: default team names, zero score and clock, and on
 * both sides penalty slots S1 and S2 at 2:00 with all three timeout lamps grey.
 */
using Xunit;

public class StartTests {
	const string Grau = "RGBA(0.250, 0.250, 0.250, 1.000)";

	[Fact]
	public void DerStartZeigtDieLeereTafel() {
		Tafel t = new Tafel();
		Assert.Equal("Heim", t.Text("goHeimName"));
		Assert.Equal("Gast", t.Text("goGastName"));
		Assert.Equal("0", t.Text("goSpielstandHeim"));
		Assert.Equal("0", t.Text("goSpielstandGast"));
		Assert.Equal("00:00", t.Text("goSpielzeit"));
		foreach (string seite in new[] { "Heim", "Gast" }) {
			Assert.Equal("S1", t.Text("go" + seite + "Spieler1"));
			Assert.Equal("S2", t.Text("go" + seite + "Spieler2"));
			Assert.Equal("2:00", t.Text("go" + seite + "Spieler1Z"));
			Assert.Equal("2:00", t.Text("go" + seite + "Spieler2Z"));
			for (int i = 1; i <= 3; i++) Assert.Equal(Grau, t.Farbe("gruen" + seite + i));
		}
	}
}
