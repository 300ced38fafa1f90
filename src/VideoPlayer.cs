/*
 * Streams a .mov file from the data folder's AssetBundles directory into the RawImage on goVideo
 * and starts playback, while the "o" key toggles that object's visibility.
 */
using UnityEngine;
using UnityEngine.Networking;

using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class VideoPlayer : MonoBehaviour {
	public  GameObject goVideo;
	private bool       showVideo;
	private WWW        wwwData;
	private RawImage   riVideo;
	public MovieTexture m;
	private void Start()
	{
		goVideo.SetActive(false); //start with video being invisible
						
				StartCoroutine(LoadFile("file://" + Application.dataPath + "/AssetBundles/Video1.mov"));
	}
	 
	 /// <summary>
	 /// Waits one frame at a time until the download finishes, then shows the movie texture;
	 /// goVideo needs a RawImage.
	 /// </summary>
	 IEnumerator LoadFile(string _url)
	{
		wwwData = new WWW(_url);
	// attach video to the wwwaudio extension
	 
		while(wwwData.isDone == false)
			yield return null;

	riVideo = goVideo.GetComponent<RawImage>();
		 riVideo.texture = wwwData.GetMovieTexture();
	m = riVideo.texture as MovieTexture;
	m.Play();
	 }                   
		                 
	
	void Update()
	{
		if(Input.GetKeyDown("o")) //show or hide video by clicking "o"
		{
			// showVideo starts false, so the first press shows the video.
			showVideo = (showVideo) ? false: true;
			goVideo.SetActive(showVideo);
		}
	}
}
