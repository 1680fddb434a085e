using UnityEngine;

public class click_nhac : MonoBehaviour {
	public Sprite newsss;
	Sprite soundOnSprite;
	// Use this for initialization
	void Start () {
		// The sprite must be cached before any swap, or the sound-on sprite is lost.
		soundOnSprite = GetComponent<SpriteRenderer>().sprite; 
		if(soundonoff.soundon==false)
		{
			GetComponent<SpriteRenderer>().sprite = newsss;
		}
		else
		{
			GetComponent<SpriteRenderer>().sprite = soundOnSprite;
		}
		// AudioListener.pause is global, so this mutes all audio to match the shared soundonoff
		// flag.
		AudioListener.pause = !soundonoff.soundon;
	}
	
	// Update is called once per frame
	void Update () {
	
	}




	void OnMouseDown(){
		soundonoff.soundon = !soundonoff.soundon;
		if(soundonoff.soundon==false)
		{
			GetComponent<SpriteRenderer>().sprite = newsss;
		}
		else
		{
			GetComponent<SpriteRenderer>().sprite = soundOnSprite;
		}
		AudioListener.pause = !soundonoff.soundon;
	

		
	}
}
