/*
 * Each frame, unless this class's own static zooming flag is set, this places the object
 * marginRight beyond the camera's right edge and marginBottom below its bottom edge.
 */
using UnityEngine;

public class marginBottomRight : MonoBehaviour {

	public float marginBottom;
	public float marginRight;

	public static bool zooming = false;


	void Start () {
	
	}
	
	void Update () {
		if (zooming == false) {
			gameObject.transform.position = new Vector2 (Camera.main.ViewportToWorldPoint (new Vector2 (1, 0)).x + marginRight, Camera.main.ViewportToWorldPoint (new Vector2 (1, 0)).y - marginBottom);
		}
	}
}
