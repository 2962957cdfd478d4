/*
 * A bonus block that ball hits wear down. When its counter reaches zero it explodes and makes
 * every brick within bombRaduis of its centre destroy itself.
 */
using UnityEngine;

public class BombBonus : MonoBehaviour
{
	private TextMesh lifeText;
	private int life = 10;

	public SpriteRenderer spriteRenderer;

	private float bombRaduis = 1.75f;

	void Awake()
	{
		// Score divided by 6, clamped to 10..100 by default: a score of 300 gives 50 hits, and a
		// score of 30 gives 10.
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
		// The ball's collider sits on a child, so the ball is recognised by its parent's tag.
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
			SoundsManager.instance.PlayExplosionAudio();
			InstantiateGraphicEffect();
			DestroyAllBricksInRadius();
			Destroy(this.gameObject);
		}
	}

	void UpdateLifeText()
	{
		lifeText.text = life.ToString();
	}

	void DestroyAllBricksInRadius()
	{
		Collider2D[] colliders = Physics2D.OverlapCircleAll(this.transform.position, bombRaduis);
		foreach (var item in colliders)
		{
			if (item.transform.tag == "Brick")
			{		
				Brick brick = item.transform.GetComponent<Brick>();
				// The coroutine runs on the brick itself, so it keeps going after the bomb is
				// destroyed.
				brick.StartCoroutine(brick.DestroyObject());
			}
		}
	}

	void InstantiateGraphicEffect()
	{
		Instantiate(Resources.Load("BombGraphicEffect"), this.transform.position, Quaternion.identity);
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(this.transform.position, bombRaduis);
	}
}
