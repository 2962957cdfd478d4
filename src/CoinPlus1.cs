/*
 * Floats a text upward at 0.5 units per second while fading it out, and destroys it after
 * destroyTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinPlus1 : MonoBehaviour
{
	public float destroyTime;

	private TextMesh textMesh;
	private float fadeVelocity = 2;
	private float moveUpVelocity = 0.5f;

	void Awake()
	{
		textMesh = GetComponent<TextMesh>();
	}

	void Start()
	{
		this.transform.SetParent(GraphicEffectsContainer.instance.transform);
		StartCoroutine(MoveUpAnimation());
		StartCoroutine(FadeOutAnimation());
		Destroy(this.gameObject, destroyTime);
	}

	IEnumerator MoveUpAnimation()
	{
		while (true)
		{
			Vector2 newPosition = this.transform.position;
			newPosition.y = newPosition.y + (Time.deltaTime * moveUpVelocity);
			this.transform.position = newPosition;
			yield return new WaitForEndOfFrame();
		}
	}

	IEnumerator FadeOutAnimation()
	{
		Color targetColor = textMesh.color;
		targetColor.a = 0;

		// Lerp removes a fraction of the remaining alpha each frame, about 3% at 60 fps with
		// fadeVelocity 2, so alpha may not reach zero exactly; the timed Destroy ends both
		// coroutines regardless.
		while (textMesh.color != targetColor)
		{
			textMesh.color = Color.Lerp(textMesh.color, targetColor, Time.deltaTime * fadeVelocity);
			yield return new WaitForEndOfFrame();
		}
	}
}
