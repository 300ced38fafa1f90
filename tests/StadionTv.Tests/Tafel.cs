/*
 * Loads the start scene into its own temporary data folder, sends console commands to it and keeps
 * the latest screen dump in bild for lookup by element name or bracketed number. Tests run one at
 * a time because Console.SetOut redirects output for the whole process.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Lädt die Szene des Starts in einem eigenen Datenordner und spricht mit ihr wie die Konsole.
public class Tafel {
	public string		ordner		= Path.Combine(Path.GetTempPath(), "stadiontv-" + Guid.NewGuid().ToString("N"));
	public StringWriter	log			= new StringWriter();
	public string		bild;
	private int			anzeigen;

	public Tafel(int _anzeigen = 1, string _ordner = null) {
		anzeigen	= _anzeigen;
		// Passing an existing folder reloads over files written earlier. Otherwise the new folder
		// named from a GUID is used.
		ordner		= _ordner ?? ordner;
		Console.SetOut(log);
		Programm.Laden(ordner, anzeigen);
		bild		= Player.Bildschirm();
	}

	public void Datei(string _name, byte[] _daten) {
		Directory.CreateDirectory(Path.Combine(ordner, "AssetBundles"));
		File.WriteAllBytes(Path.Combine(ordner, "AssetBundles", _name), _daten);
	}

	// Ein schwarzes PNG dieser Größe.
	public static byte[] Png(int _breite, int _hoehe) {
		MemoryStream zeilen = new MemoryStream(), png = new MemoryStream();
		using (ZLibStream z = new ZLibStream(zeilen, CompressionLevel.Fastest)) {
			// Each row is a filter byte plus three zero bytes per pixel, matching 8-bit RGB in the
			// header.
			for (int y = 0; y < _hoehe; y++) z.Write(new byte[1 + _breite * 3]);
		}
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
		Block(png, "IHDR", Zahl(_breite).Concat(Zahl(_hoehe)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
		Block(png, "IDAT", zeilen.ToArray());
		Block(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	static void Block(Stream _png, string _typ, byte[] _daten) {
		byte[] inhalt	= Encoding.ASCII.GetBytes(_typ).Concat(_daten).ToArray();
		uint crc		= 0xFFFFFFFF;
		foreach (byte b in inhalt) {
			crc ^= b;
			// Bitwise CRC-32 over the chunk type and data, as PNG requires. The value is inverted
			// before it is written.
			for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
		}
		_png.Write(Zahl(_daten.Length));
		_png.Write(inhalt);
		_png.Write(Zahl((int) ~crc));
	}

	/// <summary>
	/// Four bytes, most significant first.
	/// </summary>
	static byte[] Zahl(int _wert) { return new byte[] { (byte) (_wert >> 24), (byte) (_wert >> 16), (byte) (_wert >> 8), (byte) _wert }; }

	public void Neustart() {
		// Quitting and reloading over the same folder keeps whatever the scene saved there.
		Befehl("quit");
		Programm.Laden(ordner, anzeigen);
		bild		= Player.Bildschirm();
	}

	public string Befehl(params string[] _zeilen) {
		// The failing command line becomes the assertion message.
		foreach (string zeile in _zeilen) Assert.True(Programm.Befehl(zeile), zeile);
		return bild = Player.Bildschirm();
	}

	// Klickt, was der Bildschirm mit diesem Text nummeriert (das n-te, wenn es mehrere gibt).
	public string Klick(string _text, int _n = 0) { return Befehl("click " + Nummer(_text, _n)); }

	public int Nummer(string _text, int _n = 0) {
		string text	= Regex.Escape(_text);
		// The first alternative matches a bracketed number before the text, optionally after a
		// word and a quote, with the text ending at a quote, asterisk or whitespace. The second
		// matches a line labelled with the text whose number follows. Only one group captures, so
		// joining both groups gives the number.
		Match m		= Regex.Matches(bild, @"\[(\d+)\] (?:\w+ "")?" + text + @"[""*\s]|  " + text + @": .*\[(\d+)\]").ElementAt(_n);
		return int.Parse(m.Groups[1].Value + m.Groups[2].Value);
	}

	// Die Zeile eines Elements; null, wenn es nicht zu sehen ist.
	public string Zeile(string _name) { return bild.Split('\n').FirstOrDefault(z => z.StartsWith("  " + _name + ":")); }

	public string Text(string _name) { return Regex.Match(Zeile(_name), "Text \"([^\"]*)\"").Groups[1].Value; }

	public string Farbe(string _name) { return Regex.Match(Zeile(_name), @"RGBA\([^)]*\)").Value; }
}
