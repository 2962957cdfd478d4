/*
 * Fires balls from a coroutine started in Start that loops forever and waits while the game state
 * is anything other than game. Unless the laser is enabled, each cycle spawns a front ball whose
 * prefab depends on the selected shop item's name. While the back shooter is shown, it also spawns
 * a back ball aimed opposite the shooter. Both are parented under the shared balls container.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShootHandler : MonoBehaviour {

	[HideInInspector]
	public int ballsToShoot;
	[HideInInspector]
	public int ammos = 1;
	public bool isShooting;
	public static ShootHandler instance;
	[HideInInspector]
	public bool doubleShootEnabled;
	float shootRatio = 0.3f;
	public GameObject ballGo;
	public GameObject chupaGo;
	public GameObject giantGo;
	public GameObject tinyGo;
	public GameObject backBallGo;

	Vector3 pointerPosition = new Vector3 ();
	
	GameObject ballGameObject;

	void Awake () {
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		// ballsToShoot starts equal to ammos, which defaults to 1.
		ballsToShoot = ammos;
		StartCoroutine (ShootBalls ());
	}
	
	// Update is called once per frame
	void Update () {

	}

	public IEnumerator ShootBalls(){
		while (true) {
			// Checks once per frame until the state returns to game, so shooting resumes without
			// restarting the coroutine.
			while (GameManager.instance.gameState != GameManager.GameState.game) {
				yield return new WaitForEndOfFrame ();
			}
			if (!LaserHandler.instance.laserEnabled) {
				pointerPosition = Shooter.instance.transform.position;
				// The selected shop item's name picks the prefab, and any name not matched here
				// uses ballGo.
				if (ShopHandler.instance.shopItemToUse.name == "ChupaBall") {
					ballGameObject = Instantiate (chupaGo, pointerPosition, Quaternion.Euler (Shooter.instance.transform.eulerAngles));
				}
				else if (ShopHandler.instance.shopItemToUse.name == "Giant Ball") {
					ballGameObject = Instantiate (giantGo, pointerPosition, Quaternion.Euler (Shooter.instance.transform.eulerAngles));
				} else if (ShopHandler.instance.shopItemToUse.name == "Tiny Ball") {
					ballGameObject = Instantiate (tinyGo, pointerPosition, Quaternion.Euler (Shooter.instance.transform.eulerAngles));
				} else {
					ballGameObject = Instantiate (ballGo, pointerPosition, Quaternion.Euler (Shooter.instance.transform.eulerAngles));
				}	
				Ball ball = ballGameObject.GetComponent<Ball> ();
				ball.transform.SetParent (BallsContainer.instance.transform);
				ball.Shoot (Shooter.instance.transform.rotation);
			}

			if (!BackShooter.instance.isHidden) {
				pointerPosition = Shooter.instance.transform.position;
				ballGameObject = Instantiate (backBallGo, pointerPosition, Quaternion.Euler (Shooter.instance.transform.eulerAngles));
				BackBall backBall = ballGameObject.GetComponent<BackBall> ();
				backBall.transform.SetParent (BallsContainer.instance.transform);
				Vector3 obj = Shooter.instance.transform.rotation.eulerAngles;
				// Subtracting 180 degrees from z fires the back ball the opposite way, so a
				// shooter at 30 degrees sends it at -150.
				obj.z -= 180;
				backBall.Shoot (Quaternion.Euler (obj));
			}
			// The delay shrinks as the level rises: 0.3 seconds at level 1 and 0.1 seconds at
			// level 3.
			yield return new WaitForSeconds (shootRatio / Character.instance.level);
		}
	}
}
