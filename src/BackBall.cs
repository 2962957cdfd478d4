/*
 * Holds a ball's physics body and collider, disables the collider while the ball is parented under
 * an object named "Character" and enables it under any other parent, and pushes the ball along a
 * rotation on Shoot.
 */
using UnityEngine;

public class BackBall : MonoBehaviour
{
    public Rigidbody2D rigidBody;
    public Collider2D childCollider;

    public int boundOnlyHits;

    public bool collidedWithSomething;
    public string currentBallSpriteName;

    public float velocity = 400;
    private float pointerReturnVelocity = 8;

    void Awake()
    {
        rigidBody = this.GetComponentInChildren<Rigidbody2D>();
        childCollider = this.GetComponentInChildren<Collider2D>();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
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
        // Rotating the unit x axis gives the firing direction: a 90° turn about z yields (0, 1),
        // so the force is (0, 400) at the default velocity.
        Vector2 directionVector = shootDirection * Vector2.right;
        rigidBody.AddForce(directionVector * velocity);
    }

    public void DestroyBall()
    {
        Destroy(this.gameObject);
    }
}
