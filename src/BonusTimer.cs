/*
 * Shows a whole-second countdown text for the length of a bonus and hides it when the count ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BonusTimer : MonoBehaviour
{
	public static BonusTimer instance;

	private MeshRenderer meshRenderer;
	private TextMesh timerText;

	void Awake()
	{
		instance = this;
		meshRenderer = GetComponent<MeshRenderer>();
		timerText = GetComponent<TextMesh>();
	}

	void Start()
	{
		meshRenderer.enabled = false;
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void Activate()
	{
		// Restarting means a bonus taken mid-count shows the full time again, with only one count
		// writing the text.
		StopAllCoroutines();
		StartCoroutine(StartCountdown());

	}

	public IEnumerator StartCountdown()
	{
		// Truncated: a duration of 8 shows 8 down to 1, one per second, then hides.
		int currentSeconds = (int)BonusHandler.instance.bonusesDuration;
		meshRenderer.enabled = true;
		while (currentSeconds > 0)
		{
			timerText.text = currentSeconds.ToString();
			yield return new WaitForSeconds(1);
			currentSeconds--;
		}
		meshRenderer.enabled = false;
	}
}
