/*
 * A bonus block that ball hits wear down from BonusHandler.GetLife. Breaking it starts the laser
 * through LaserHandler and restarts the countdown display.
 */
using UnityEngine;

public class LaserBonus : MonoBehaviour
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
		// Hits are ignored once the game is over, so the laser cannot start then.
		if(GameManager.instance.gameState == GameManager.GameState.gameover)
		{
			return;
		}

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
			SoundsManager.instance.PlayLaserAudio();
			// LaserHandler runs the laser on itself, so it outlives this object.
			LaserHandler.instance.StartLaserEffect();
			BonusTimer.instance.Activate();
			Destroy(this.gameObject);
		}
	}

	void UpdateLifeText()
	{
		lifeText.text = life.ToString();
	}
}
