/*
 * Grows an object from zero scale to its starting scale when it starts. Scale moves 4 units per
 * second along each axis until it matches exactly.
 */
using UnityEngine;
using System.Collections;

public class BrickSpawnAnimation : MonoBehaviour {

	private Vector3 originalScale;
	private float animationVelocity = 4f;

	void Awake () {
		
	}

	void Start () {
		StartCoroutine (SpawnAnimation ());
	}

	void Update () {

	}

	IEnumerator SpawnAnimation () {
		// Captured before zeroing, so the target is the prefab's own scale.
		originalScale = transform.localScale;
		transform.localScale = Vector3.zero;
		while (transform.localScale != originalScale) {
			transform.localScale = Vector3.MoveTowards (transform.localScale, originalScale, animationVelocity * Time.deltaTime);
			yield return new WaitForEndOfFrame ();
		}
	}
}
