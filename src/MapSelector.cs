/*
 * Level-select screen: on start it finds the map page that holds levelLockOpen.maxLevel, at 20
 * levels per map, then highlights that page's button and shows that map's level icons. Page
 * buttons call PageClick with a 0-based map index. Level buttons call OnClick, which stores the
 * level in static MapLevel before loading the play scene. Escape returns to the main menu.
 */
using UnityEngine;

public class MapSelector : MonoBehaviour {

	void Start () {

		// The int division truncates before Floor runs: maxLevel 20 gives 19/20 = 0, and maxLevel
		// 21 gives 20/20 = 1.
		nowMapNumber =Mathf.Floor((levelLockOpen.maxLevel-1)/20);
		ButtonAlpha((int)nowMapNumber);
		ShowIcon ((int)nowMapNumber);
	}

	
	public void ShowIcon(int m){
		nowMap = "map" + m;
		GameObject par = GameObject.Find ("Panel");
		
		// Of the children of "Panel", only the one named "map" + m stays active.
		foreach (Transform child in par.transform) {
			if(child.name == nowMap){
				child.gameObject.SetActive(true);
			}else{
				child.gameObject.SetActive(false);
			}
		}
		UnityEngine.UI.ScrollRect sr = par.GetComponent<UnityEngine.UI.ScrollRect> ();
		// MapsRect must be ordered by map number, and m must be a valid index into it.
		sr.content = MapsRect [m];

		GameObject map = GameObject.Find (nowMap);
		
		foreach (Transform level in map.transform) {

			// Icon names must parse as ints, or int.Parse throws. Levels below maxLevel get Bong2
			// and maxLevel itself gets Bong3. Only levels above it get Bong1 and a disabled
			// Button.
			if (int.Parse(level.gameObject.name) < levelLockOpen.maxLevel) {
				level.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = Bong2;
			} 
			else if (int.Parse(level.gameObject.name) == levelLockOpen.maxLevel) {
				level.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = Bong3;
				
			} 
			else {
				level.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = Bong1;
				level.gameObject.GetComponent<UnityEngine.UI.Button>().enabled = false;
			}
		}
	}
	
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel("MainMenu");			
		}
	}
	public static int MapLevel;
	public Sprite Bong1;
	public Sprite Bong2;
	public Sprite Bong3;
	public RectTransform[] MapsRect;

	public Sprite Img_Button;

	public void OnClick(int a){
		MapLevel = a;
		Application.LoadLevel ("MainPlayScene");
	}

	public float nowMapNumber;
	public string nowMap;
	/// <summary>
	/// Page buttons are named from 1, so c + 1. For example, with nowMapNumber 1 the pages "1" and
	/// "2" stay enabled, and later pages are disabled and darkened.
	/// </summary>
	public void ButtonAlpha(int c){
		string s = (c + 1).ToString();
		GameObject par = GameObject.Find("Panel_Number");

		foreach (Transform child in par.transform) {
			if(child.name == s){
				child.GetComponent<UnityEngine.UI.Image>().color  = new Color (1,1,0.5f);
			}else{
				child.GetComponent<UnityEngine.UI.Image>().color  = new Color (1,1,1);
			}
			if(float.Parse(child.name) <= nowMapNumber+1){
				child.GetComponent<UnityEngine.UI.Button>().enabled = true;
			}else{
				child.GetComponent<UnityEngine.UI.Button>().enabled = false;
				child.GetComponent<UnityEngine.UI.Image>().color = new Color(0.1f,0.1f,0.1f);
			}
		}
		
	}	
	
	public void PageClick (int c){
		ButtonAlpha (c);
		ShowIcon (c);

		GameObject par = GameObject.Find ("Panel");
		string mapName = "map" + c;
		UnityEngine.UI.ScrollRect sr = par.GetComponent<UnityEngine.UI.ScrollRect> ();
		sr.content = MapsRect [c];
		
		foreach (Transform child in par.transform) {
			if (child.name == mapName) {
				child.gameObject.SetActive (true);
			} else {
				child.gameObject.SetActive (false);
			}
		}
		
		
	}
}
