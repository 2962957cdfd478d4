using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Timed rear shooter; Show keeps it active for the shared bonus duration.
/// </summary>
public class BackShooter : MonoBehaviour
{
	public static BackShooter instance;
	public bool isHidden;

	void Awake()
	{
		instance = this;
		Hide();
	}

	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void Show()
	{
		isHidden = false;
		this.gameObject.SetActive(true);
		// Each Show restarts the countdown, so an earlier countdown can't hide it before a later
		// one ends.
		StopAllCoroutines();
		StartCoroutine(HideCountDown());
	}

	public IEnumerator HideCountDown()
	{
		yield return new WaitForSeconds(BonusHandler.instance.bonusesDuration);
		Hide();
	}

	public void Hide()
	{
		isHidden = true;
		this.gameObject.SetActive(false);
	}
}
