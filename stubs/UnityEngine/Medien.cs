// Stand-in for the Unity engine (not Unity's code): textures, movie, sound and web requests, with only the
// members that src/ and the start call. The sound device is not rebuilt: a horn is logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using StbImageSharp;

namespace UnityEngine {

	public class Texture : Object {
		internal static int imSpeicher;				// textures made and not destroyed
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Texture {
		public Texture2D(int _width, int _height, TextureFormat _format, bool _mipChain) {
			imSpeicher++;
			width	= _width;
			height	= _height;
		}

		// Takes the picture's real size; false for data that is no picture.
		public bool LoadImage(byte[] _daten) {
			try {
				ImageResult bild	= ImageResult.FromMemory(_daten);
				width				= bild.Width;
				height				= bild.Height;
				return true;
			}
			catch (Exception) {
				return false;
			}
		}
	}

	public class MovieTexture : Texture {
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	public class AudioClip : Object {
		public float length { get; private set; }

		public static AudioClip Create(string _name, int _lengthSamples, int _channels, int _frequency, bool _stream) {
			return new AudioClip { name = _name, length = (float) _lengthSamples / _frequency };
		}
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip _clip, float _volumeScale) { Debug.Log("AudioSource: " + _clip.name + " (" + _clip.length + " s)"); }
	}

	public class WWWForm {
		internal List<KeyValuePair<string, string>> felder = new List<KeyValuePair<string, string>>();

		public void AddField(string _name, string _wert) { felder.Add(new KeyValuePair<string, string>(_name, _wert)); }
	}

	// file:// is read at once; http(s) is sent with the form's fields, and a failure comes back in error.
	public class WWW {
		private string	url;
		private byte[]	daten;
		private Task	anfrage;

		public bool isDone { get { return anfrage == null || anfrage.IsCompleted; } }
		public string error { get; private set; }
		public string text { get { return daten == null ? string.Empty : Encoding.UTF8.GetString(daten); } }

		public WWW(string _url) : this(_url, null) { }

		public WWW(string _url, WWWForm _form) {
			url = _url;
			if (!_url.StartsWith("file://")) {
				anfrage = Senden(_form);
				return;
			}
			try {
				daten = File.ReadAllBytes(new Uri(_url).LocalPath);
			}
			catch (IOException e) {
				error = e.Message;
			}
		}

		async Task Senden(WWWForm _form) {
			try {
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) }) {
					HttpResponseMessage antwort = _form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(_form.felder));
					antwort.EnsureSuccessStatusCode();
					daten = await antwort.Content.ReadAsByteArrayAsync();
				}
			}
			catch (Exception e) {
				error = e.Message;
			}
		}

		// Also when the file was missing: the panel then shows a movie that has no frames.
		public MovieTexture GetMovieTexture() { return new MovieTexture { name = url }; }
	}
}

namespace UnityEngine.Networking {

	// Named by VideoPlayer.cs's using directive only.
	internal class UnityWebRequest { }
}
