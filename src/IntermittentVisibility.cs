/*
 * Blinks a UI element by toggling its CanvasRenderer alpha: visible for visibleDuration, hidden
 * for hiddenDuration. Awake stores the starting alpha, which each cycle restores.
 */
using UnityEngine;
using System.Collections;

public class IntermittentVisibility : MonoBehaviour {

	private CanvasRenderer canvasRenderer;
	private float originalAlpha;

	public float visibleDuration;
	public float hiddenDuration;


	void Awake () {
		canvasRenderer = this.GetComponent<CanvasRenderer> ();
		originalAlpha = canvasRenderer.GetAlpha ();
	}

	void Start () {
		
	}

	void Update () {

	}

	IEnumerator StartEffect () {
		while (true) {
			yield return new WaitForSeconds (visibleDuration);
			canvasRenderer.SetAlpha (0);
			yield return new WaitForSeconds (hiddenDuration);
			canvasRenderer.SetAlpha (originalAlpha);
		}
	}

	void OnEnable () {
		// Disabling can stop the loop while hidden, so each loop starts visible.
		canvasRenderer.SetAlpha (originalAlpha);
		StartCoroutine (StartEffect ());
	}
}
