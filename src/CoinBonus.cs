/*
 * A bonus block with a fixed life of 10 rather than one from BonusHandler.GetLife. Ball hits count
 * it down and flash it. The last hit plays the coin sound, adds one special point through
 * ScoreHandler, spawns the CoinPlus1FadeText prefab at its position and destroys the block.
 */
using UnityEngine;

public class CoinBonus : MonoBehaviour
{
	private TextMesh lifeText;
	private int life = 10;

	public SpriteRenderer spriteRenderer;

	void Awake()
	{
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
			StartCoroutine(Effects.instance.DamageColorEffect(spriteRenderer));
		}
	}

	void TakeDamage()
	{
		life--;
		if (life > 0)
		{
			UpdateLifeText();
		}
		else
		{
			SoundsManager.instance.PlayCoinAudio();
			ScoreHandler.instance.increaseSpecialPoints(1);
			Instantiate(Resources.Load("CoinPlus1FadeText"), this.transform.position, Quaternion.identity);
			Destroy(this.gameObject);
		}
	}

	void UpdateLifeText()
	{
		lifeText.text = life.ToString();
	}
}
