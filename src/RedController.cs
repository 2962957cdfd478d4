/*
 * Makes this object follow the pointer in world space, keeping its own z position.
 */
using UnityEngine;

public class RedController : MonoBehaviour {

	public static RedController instance;
	private float maxX = 1.7f;
	Vector3 originalPosition;


	void Awake () {
		originalPosition = transform.position;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 cameraClickedPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);

		float distance = Vector2.Distance (RedControllerContainer.instance.transform.position, cameraClickedPosition);

		// The cutoff scales with the root's x scale, so with maxX 1.7 and a root scale of 2 it is
		// 3.4 world units. Past that, the object snaps to local x = maxX.
		if (distance > maxX * transform.root.localScale.x) {
			transform.localPosition = new Vector3 (maxX, 0f, 0f);
		} else {
			transform.position = new Vector3 (cameraClickedPosition.x, cameraClickedPosition.y, originalPosition.z);
		}
	}
}
