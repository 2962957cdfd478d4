using UnityEngine;
using System.Collections;

public class ShakingEffect : MonoBehaviour {

	private Vector3 originalPosition;

	public float shakingPower;
	public float shakingVelocity;
	public RectTransform rectTransform;

	void Awake () {
		// Read in Awake, so a shake that ends with the object disabled doesn't move the origin.
		originalPosition = this.GetComponent<RectTransform> ().anchoredPosition;
	}

	void Start () {
		
	}

	void Update () {
		
	}

	public IEnumerator StartEffect () {
		while (true) {
			// Converting to Vector2 drops the z of insideUnitSphere, so the shake is 2D around the
			// position captured in Awake.
			rectTransform.anchoredPosition = originalPosition + UnityEngine.Random.insideUnitSphere * shakingPower;
			yield return new WaitForSeconds (shakingVelocity);
		}
	}

	void OnEnable () {
		rectTransform = this.GetComponent<RectTransform> ();
		StartCoroutine (StartEffect ());
	}
}
