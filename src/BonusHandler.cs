using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared bonus settings: duration, minimum life and the timer flag.
/// </summary>
public class BonusHandler : MonoBehaviour
{
	[HideInInspector]
	public bool timerBonusEnabled;

	public static BonusHandler instance;

	public float bonusesDuration = 8;

	public int minBonusLife = 10;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public IEnumerator StartTimerBonus(float duration)
	{
		// TimeBonus stops a running call before it starts a new one, so one call owns the flag.
		timerBonusEnabled = true;
		SoundsManager.instance.PlayClockAudio();
		yield return new WaitForSeconds(duration);
		timerBonusEnabled = false;
	}

	public int GetLife()
	{
		// Integer division: score 59 gives 9, raised to 10; score 660 gives 110, capped to 100.
		int life = ScoreHandler.instance.score / 6;
		life = Mathf.Clamp(life, minBonusLife, 100);
		return life;
	}
}
