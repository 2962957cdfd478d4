/*
 * Each frame, rotates this object about the z axis so that its local x axis points from its own
 * screen position toward the mouse.
 */
using UnityEngine;

public class RedControllerContainer : MonoBehaviour {

	public static RedControllerContainer instance;

	void Awake () {
		instance = this;
	}

	void Start () {
	
	}

	void Update () {
		Vector3 objectPos = Camera.main.WorldToScreenPoint (transform.position);
		Vector3 delta = Input.mousePosition - objectPos;

		// Atan2 gives the full range from -180 to 180 degrees, so pointing straight left yields
		// 180.
		float rotationAngleZ = Mathf.Atan2(delta.y, delta.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(rotationAngleZ, Vector3.forward);
	}
}
