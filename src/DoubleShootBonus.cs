/*
 * A bonus block whose life comes from BonusHandler.GetLife. When ball hits bring it to zero, it
 * shows BackShooter for the bonus duration, plays its sound, restarts the countdown display and
 * destroys itself.
 */
using UnityEngine;

public class DoubleShootBonus : MonoBehaviour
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
            // BackShooter.Show starts its own hide countdown, so this object can be destroyed
            // immediately afterwards.
            BackShooter.instance.Show();
            SoundsManager.instance.PlayDoubleShootAudio();
            BonusTimer.instance.Activate();
            Destroy(this.gameObject);
        }
    }

    void UpdateLifeText()
    {
        lifeText.text = life.ToString();
    }
}
