/*
 * Parent for effect objects; Reset destroys every child, deferred, so the index loop sees them
 * all.
 */
using UnityEngine;

public class GraphicEffectsContainer : MonoBehaviour {

	public static GraphicEffectsContainer instance;

	void Awake () {
		instance = this;
	}

	void Start () {
		
	}

	void Update () {
		
	}

	public void Reset () {
		for (int i = 0; i < transform.childCount; i++) {
			Destroy (transform.GetChild (i).gameObject);
		}
	}
}
