using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grows from zero to its prefab scale, then fades while drifting up, then destroys itself.
/// </summary>
public class BombGraphicEffect : MonoBehaviour
{
	private Vector2 originalScale;
	private SpriteRenderer spriteRenderer;

	private float enlargmentVelocity = 2;
	private float fadingVelocity = 1;
	private float moveUpVelocity = 1;

	void Awake()
	{
		// Captured before Animation sets the scale to zero, so it holds the prefab's size.
		originalScale = this.transform.localScale;
		spriteRenderer = this.GetComponent<SpriteRenderer>();
	}

	void Start()
	{
		this.transform.parent = GraphicEffectsContainer.instance.transform;


		StartCoroutine(Animation());
	}

	// Update is called once per frame
	void Update()
	{
	}

	IEnumerator Animation()
	{
		this.transform.localScale = Vector2.zero;
		// MoveTowards lands exactly on the target, so this equality check ends.
		while ((Vector2)this.transform.localScale != originalScale)
		{
			this.transform.localScale = Vector2.MoveTowards(this.transform.localScale, originalScale, enlargmentVelocity * Time.deltaTime);
			yield return new WaitForEndOfFrame();
		}
		// Alpha can drop below zero in one step, so the loop ends once it is at or below zero.
		while (spriteRenderer.color.a > 0)
		{
			Color c = spriteRenderer.color;
			c.a -= Time.deltaTime * fadingVelocity;
			spriteRenderer.color = c;

			this.transform.position += Vector3.up * Time.deltaTime * moveUpVelocity;


			yield return new WaitForEndOfFrame();
		}

		Destroy(this.gameObject);
	}
}
