/*
 * A bonus block that ball hits wear down from BonusHandler.GetLife. Earlier hits update the count
 * and flash the damage colour. The breaking hit plays its sound, raises the Character's level and
 * destroys the block.
 */
using UnityEngine;

public class LevelUpBonus : MonoBehaviour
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
			SoundsManager.instance.PlayPlusOneAudio();
			Character.instance.IncreaseLevel();
			Destroy(this.gameObject);
		}
	}

	void UpdateLifeText()
	{
		lifeText.text = life.ToString();
	}
}
