using UnityEngine;

public class Shooter : MonoBehaviour {

	public static Shooter instance;

	// Use this for initialization
	void Awake () {
		instance = this;
	}

	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// Copies the aim rotation every frame, so spawned balls fire toward the pointer.
		transform.rotation = RedControllerContainer.instance.transform.rotation;
	}
}
