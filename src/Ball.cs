/*
 * Drives one player ball. It keeps its look and collider radius in step with the shop item chosen
 * in ShopHandler, disables its collider while held under "Character", and launches along a
 * rotation. It also plays a bounce sound when BallCollisionListener on its child reports a hit.
 * Update checks the shop choice every frame, so a change in the shop reaches balls already in play
 * on their next frame.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    public Rigidbody2D rigidBody;
    public CircleCollider2D childCollider;

    public int boundOnlyHits;

    public bool collidedWithSomething;
    public string currentBallSpriteName;

    public float velocity = 400;
    private float pointerReturnVelocity = 8;

    void Awake()
    {
        rigidBody = this.GetComponentInChildren<Rigidbody2D>();
        childCollider = this.GetComponentInChildren<CircleCollider2D>();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Comparing against the last applied name makes the sprite swap run once per change
        // instead of every frame.
        if (currentBallSpriteName != ShopHandler.instance.shopItemToUse.name)
        {
            SetBallSpriteFromShop();
        }

        // Each branch writes only when the collider state has to change.
        if (this.transform.parent.name == "Character" && childCollider.enabled == true)
        {
            childCollider.enabled = false;
        }
        else if (this.transform.parent.name != "Character" && childCollider.enabled == false)
        {
            childCollider.enabled = true;
        }
    }

    public void Shoot(Quaternion shootDirection)
    {
        Vector2 directionVector = shootDirection * Vector2.right;
        rigidBody.AddForce(directionVector * velocity);
    }

    public void DestroyBall()
    {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Called by BallCollisionListener, since the collider and its collision events live on a child
    /// object.
    /// </summary>
    public void OnChildCollisionEnter2D(Collision2D coll)
    {
        SoundsManager.instance.PlayBounceAudio();
    }


    public void SetBallSpriteFromShop()
    {
        GameObject ballSprite = this.transform.GetComponentInChildren<BallSprite>().gameObject;

        if (ShopHandler.instance.shopItemToUse.name == "ChupaBall")
        {
            childCollider.radius = 0.33f;

            SpriteRenderer spriteRenderer = ballSprite.GetComponent<SpriteRenderer>();

            Texture2D t = Resources.Load("chupaMobileBall") as Texture2D;
            // The new texture is cut with the current sprite's rectangle and a centred pivot.
            Sprite sprite = Sprite.Create(t, spriteRenderer.sprite.textureRect, new Vector2(0.5f, 0.5f));
            spriteRenderer.sprite = sprite;
        }
        else if (ShopHandler.instance.shopItemToUse.name == "Simple Ball")
        {
            childCollider.radius = 0.33f;

            SpriteRenderer spriteRenderer = ballSprite.GetComponent<SpriteRenderer>();

            Texture2D t = Resources.Load("ball") as Texture2D;
            Sprite sprite = Sprite.Create(t, spriteRenderer.sprite.textureRect, new Vector2(0.5f, 0.5f));
            spriteRenderer.sprite = sprite;
        }
        else if (ShopHandler.instance.shopItemToUse.name == "Giant Ball")
        {
            childCollider.radius = 1.5f;

            SpriteRenderer spriteRenderer = ballSprite.GetComponent<SpriteRenderer>();

            Texture2D t = Resources.Load("giant_ball") as Texture2D;
            Sprite sprite = Sprite.Create(t, spriteRenderer.sprite.textureRect, new Vector2(0.5f, 0.5f));
            spriteRenderer.sprite = sprite;
        }
        else if (ShopHandler.instance.shopItemToUse.name == "Tiny Ball")
        {
            childCollider.radius = 0.125f;

            SpriteRenderer spriteRenderer = ballSprite.GetComponent<SpriteRenderer>();

            Texture2D t = Resources.Load("tiny_ball") as Texture2D;
            Sprite sprite = Sprite.Create(t, spriteRenderer.sprite.textureRect, new Vector2(0.5f, 0.5f));
            spriteRenderer.sprite = sprite;
        }

        // An item name that matches no branch leaves the radius and sprite unchanged, yet the
        // scale is still set and the name recorded, so Update does not retry it.
        ballSprite.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);

        currentBallSpriteName = ShopHandler.instance.shopItemToUse.name;
    }
}
