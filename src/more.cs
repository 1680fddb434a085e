using UnityEngine;

public class more : MonoBehaviour {

	public string URL;
	// Use this for initialization
	void Start () {
		URL = "http://redirect.studio.example/com.studio.jewelgame";
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	
	void OnMouseUp() {

		// The sound plays only when it is not already playing, so repeated clicks don't restart
		// it.
		if (!audio.isPlaying) {
			audio.Play ();
		}
		
	}
	
	
	void OnMouseDown() {
		// URL has no query string, so the device parameter starts one with "?".
		Application.OpenURL (URL + "?device=UNITY_ANDROID"); 
		
	}
}
