/*
 * Shows a fixed text prefix followed by the character's current level, refreshed every frame. It
 * can also play a short pulse that grows the scale slightly and then shrinks it back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelText : MonoBehaviour {

	public static LevelText instance;
	TextMesh textMesh;
	public string originalText;
	Vector2 originalSize;
	float animationVelocity = 1f;
	float animationEnlargmentOffset = 0.05f;

	// Use this for initialization
	void Awake () {
		instance = this;
		textMesh = GetComponent<TextMesh> ();
		// The text set on the TextMesh in the scene becomes the fixed prefix, and Update appends
		// the level to it.
		originalText = textMesh.text;
		originalSize = transform.localScale;
	}

	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		textMesh.text = originalText + Character.instance.level;
	}

	public void StartLevelIncreaseAnimation(){
		StartCoroutine(LevelIncreasedAnimation ());
	}

	public IEnumerator LevelIncreasedAnimation(){
		// With an offset of 0.05 and an original scale of (1, 1), the target is (1.05, 1.05), a
		// distance of about 0.07, so each leg takes about 0.07 seconds at velocity 1.
		Vector2 targetScaleVector = new Vector2 (originalSize.x + animationEnlargmentOffset, originalSize.y + animationEnlargmentOffset);

		while ((Vector2)transform.localScale != targetScaleVector) {
			transform.localScale = Vector2.MoveTowards(transform.localScale, targetScaleVector, animationVelocity * Time.deltaTime);
			yield return new WaitForEndOfFrame ();
		}

		// The second loop returns the scale to the size captured in Awake.
		while ((Vector2)transform.localScale != originalSize) {
			transform.localScale = Vector2.MoveTowards(transform.localScale, originalSize, animationVelocity * Time.deltaTime);
			yield return new WaitForEndOfFrame ();
		}

		yield return null;
	}
}
