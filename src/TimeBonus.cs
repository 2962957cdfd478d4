using UnityEngine;

/// <summary>
/// Breaking this sets the timer flag for the bonus duration and shows the countdown.
/// </summary>
public class TimeBonus : MonoBehaviour
{
	private TextMesh lifeText;
	private int life = 10;

	public SpriteRenderer spriteRenderer;

	void Awake()
	{
		this.life = BonusHandler.instance.GetLife();
		lifeText = this.GetComponentInChildren<TextMesh>();
	}

	void Start()
	{
		lifeText.text = life.ToString();
	}

	// Update is called once per frame
	void Update()
	{
	}


	void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.transform.parent.tag == "Ball")
		{
			SoundsManager.instance.PlayBrickHitAudio();

			TakeDamage();
		}
	}

	void TakeDamage()
	{
		life--;
		if (life > 0)
		{
			UpdateLifeText();
			StartCoroutine(Effects.instance.DamageColorEffect(spriteRenderer));
		}
		else
		{
			// Run on BonusHandler so the flag is still cleared after this object is destroyed. A
			// running timer bonus is stopped first, so the flag stays set until the new one ends.
			BonusHandler.instance.StopAllCoroutines();
			BonusHandler.instance.StartCoroutine(BonusHandler.instance.StartTimerBonus(BonusHandler.instance.bonusesDuration));
			BonusTimer.instance.Activate();
			Destroy(this.gameObject);
		}
	}

	void UpdateLifeText()
	{
		lifeText.text = life.ToString();
	}
}
