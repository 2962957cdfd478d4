/*
 * Destroys the parent of any collider leaving this trigger.
 */
using UnityEngine;

public class DestroyBound : MonoBehaviour {

	void Start () {
		
	}

	void Update () {
		
	}

	void OnTriggerExit2D (Collider2D coll) {
		Destroy (coll.transform.parent.gameObject);
	}
}
