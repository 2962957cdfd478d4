/*
 * Shows the laser beam by swapping between two sprites every 0.1 seconds, from Activate until
 * Deactivate. The renderer is hidden from Awake onward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LaserGraphicalEffect : MonoBehaviour
{
	public static LaserGraphicalEffect instance;
	public SpriteRenderer spriteRenderer;

	public Sprite firstSprite;
	public Sprite secondSprite;

	private float secondsToSwitchSprite = 0.1f;

	void Awake()
	{
		instance = this;
		spriteRenderer.enabled = false;
	}

	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void Activate()
	{
		spriteRenderer.enabled = true;
		// Stopping first keeps a repeated Activate from running two alternating loops at once.
		StopAllCoroutines();
		StartCoroutine(Animation());
	}

	public IEnumerator Animation()
	{
		while (true)
		{
			spriteRenderer.sprite = firstSprite;
			yield return new WaitForSeconds(secondsToSwitchSprite);
			spriteRenderer.sprite = secondSprite;
			yield return new WaitForSeconds(secondsToSwitchSprite);
		}
	}

	public void Deactivate()
	{
		StopAllCoroutines();
		spriteRenderer.enabled = false;
	}
}
