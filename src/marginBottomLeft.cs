/*
 * Each frame, unless zooming is set, this places the object marginLeft right of the camera's left
 * edge and marginBottom below its bottom edge.
 */
using UnityEngine;

public class marginBottomLeft : MonoBehaviour {

	public float marginBottom;
	public float marginLeft;

	public static bool zooming = false;

	void Start () {
	
	}
	
	void Update () {
		if (zooming == false) {
			gameObject.transform.position = new Vector2 (Camera.main.ViewportToWorldPoint (new Vector2 (0, 0)).x + marginLeft, Camera.main.ViewportToWorldPoint (new Vector2 (1, 0)).y - marginBottom);
		}
	}
}
