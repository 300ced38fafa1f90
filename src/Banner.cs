using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class Banner : MonoBehaviour {
	public	GameObject	goWerbebanner;				// Hauptbildelement für den Banner
	public	GameObject	goWerbebannerVorschau;		// RawImage für Vorschau des Banners bzw. des dargestellten Banners in der Demo

	bool showBanner;

	// Use this for initialization
	void Start () {
		LoadBanner("1");
		// Loading runs while the object is active, then the banner starts hidden until toggled.
		goWerbebanner.SetActive(false);				// Banner ausblenden
	}

	Texture2D LoadPNG(string filePath) {
		Texture2D tex = null;
		byte[] fileData = File.ReadAllBytes(filePath);							// Bilddaten laden
		// The 2x2 size is a placeholder, since LoadImage resizes the texture to the real image
		// dimensions.
		tex = new Texture2D(2, 2, TextureFormat.RGB24, false);					// Textur erzeugen
		tex.LoadImage(fileData);												// Bild in Textur übertragen

		float iInsetLeft=0;
		if (Display.displays.Length > 1) {		// Check if there is an external display ready to use
			// Centring uses the second display's native width, so the banner is centred on the
			// external screen even when it runs at a different resolution than the main window. An
			// image at least as wide gets inset 0. Example: 1920 wide, 1200 image gives
			// (1920-1200)*0.5 = 360.
			if (tex.width<Display.displays[1].systemWidth) {					// Bild ist schmaler als der Screen => Position links im Screen bestimmen
				iInsetLeft=(Display.displays[1].systemWidth-tex.width)*0.5f;
			}
		} else {
			if (tex.width<Screen.width) {										// Bild ist schmaler als der Screen => Position links im Screen bestimmen
				iInsetLeft=(Screen.width-tex.width)*0.5f;
			}
		}

		// Bottom edge first sets the height, then the left edge sets inset and width. Each call
		// fixes only its own axis, so both are needed.
		goWerbebanner.GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom,0,tex.height);	// Höhe des Banners gemäß des Bildes setzen
		goWerbebanner.GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left,iInsetLeft,tex.width);	// Breite des Banners gemäß des Bildes setzen

		// Vorschau - Banner auf PC-Screen
		if (tex.width<Screen.width) {										// Bild ist schmaler als der Screen => Position links im Screen bestimmen
			iInsetLeft=(Screen.width-tex.width)*0.5f;
		} else {
			iInsetLeft=0;
		}

		goWerbebannerVorschau.GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom,0,tex.height);	// Höhe des Banners gemäß des Bildes setzen
		goWerbebannerVorschau.GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left,iInsetLeft,tex.width);	// Breite des Banners gemäß des Bildes setzen

		return tex;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown("p")) {
			FuncBannerOnOff();						// Banner einblenden oder ausblenden
		}
		
		if (Input.GetKeyDown("1")) {
			LoadBanner ("1");
		}

		if (Input.GetKeyDown("2")) {
			LoadBanner ("2");
		}

		if (Input.GetKeyDown("3")) {
			LoadBanner ("3");
		}

		if (Input.GetKeyDown("4")) {
			LoadBanner ("4");
		}

		if (Input.GetKeyDown("5")) {
			LoadBanner ("5");
		}

		if (Input.GetKeyDown("6")) {
			LoadBanner ("6");
		}

    }

	//--------------------------------------------------------
	//	Banner ein- und ausblenden

	public void FuncBannerOnOff() {
		showBanner=showBanner?false:true;							// Toggle-Funktion
		// A toggle without a loaded texture always leaves the banner hidden, even if the toggle
		// state would show it.
		if (goWerbebanner.GetComponent<RawImage>().texture==null) {	// wenn Textur leer ist, wird der Banner deaktiviert
			showBanner=false;
		}
		goWerbebanner.SetActive(showBanner);						// Banner ein- bzw. ausblenden
	}

	public void LoadBanner(string _num) {
		// A missing file leaves the previous banner and preview unchanged. At start with no
		// Banner1.png, no texture is set.
		if (File.Exists (Application.dataPath+"/AssetBundles/Banner"+_num+".png")) {		// Prüfe, ob in AssetBundles ein Banner 'Banner"+_num+".png' vorhanden ist
			Destroy(goWerbebanner.GetComponent<RawImage>().texture);							// vorigen Banner freigeben
			goWerbebanner.GetComponent<RawImage>().texture = LoadPNG(Application.dataPath+"/AssetBundles/Banner"+_num+".png");	// Werbebanner aus AssetBundles laden
			goWerbebannerVorschau.GetComponent<RawImage>().texture=goWerbebanner.GetComponent<RawImage>().texture;				// Vorschau - Banner auf Screen
			if (goWerbebanner.GetComponent<RawImage>().texture==null) {
				goWerbebannerVorschau.SetActive(false);
			} else {
				goWerbebannerVorschau.SetActive(true);
			}
		}
	}

}
