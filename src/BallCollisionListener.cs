/*
 * Forwards collisions of this child's collider to the Ball component in its parents.
 */
using UnityEngine;

public class BallCollisionListener : MonoBehaviour
{
	private Ball ball;

	void Awake()
	{
		ball = this.GetComponentInParent<Ball>();
	}

	void Start()
	{
	}

	void Update()
	{

	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		ball.OnChildCollisionEnter2D(coll);
	}
}
