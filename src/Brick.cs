/*
 * Drives one brick from spawn to destruction. Start works out its life, colour and rotation and
 * starts it creeping toward the shooter. Ball hits lower life, recolour it and break it at zero.
 * MergeToBrick combines two bricks into one, and MoveToGameOverBound ends the round. Speed, life
 * and colour read shared singletons (BricksGenerator.spawnTimes, game state, timer bonus). Those
 * values must exist before Start runs.
 */
using UnityEngine;
using System.Collections;

public class Brick : MonoBehaviour {

	public SpriteRenderer spriteRenderer;
	public TextMesh lifeText;
	public int life;
	public int minBaseLife = 1;
	public int maXBaseLife = 8;
	public int baseLife;

	private float movementVelocity = 0.17f;
	private float moveToGameOverBoundVelocity = 5f;
	private bool isGettingDamaged;

	[HideInInspector] public bool lifeOverrided;
	public bool isMerging;

	[HideInInspector] public bool isSuperBrick;

	void Awake(){
		
	}


	void Start () {
		// Parenting under the generator lets BricksGenerator.Reset destroy every brick.
		transform.parent = BricksGenerator.instance.transform;

		// SpawnNewBrick sets life and lifeOverrided before this Start runs, so merged bricks keep
		// their summed life.
		if (!lifeOverrided) {
			// Int Random.Range excludes the max, so the defaults give 1 to 7; with spawnTimes 3,
			// life is 4 to 10.
			baseLife = RandomBaseLife ();
			life = baseLife + BricksGenerator.instance.spawnTimes;
		}

		
		lifeText.text = life.ToString ();

		// Random lives never pass maXBaseLife + spawnTimes, so only an overridden (merged) life
		// can make a super brick.
		if (life > maXBaseLife + BricksGenerator.instance.spawnTimes) {
			isSuperBrick = true;
		}

		lifeText.color = ColorsManager.instance.getBrickColorOnMaxLife (this);
		spriteRenderer.color = ColorsManager.instance.getBrickColorOnMaxLife (this);
		setHalfBrickRotation ();
		StartCoroutine (MoveToPlayer());
	
	}

	/// <summary>
	/// Skipped during the damage flash so the flash isn't overwritten each frame.
	/// </summary>
	void Update () {
		if (!isGettingDamaged) {
			SetColorBasedOnLife ();
		}
	}

	/// <summary>
	/// Creeps 0.17 units per second, pausing during the timer bonus or outside the game state, and
	/// ending for good once merging starts.
	/// </summary>
	public IEnumerator MoveToPlayer ()
	{
		while (transform.position != Shooter.instance.transform.position) {
			while (BonusHandler.instance.timerBonusEnabled) {
				yield return new WaitForEndOfFrame ();
			}

			while (GameManager.instance.gameState != GameManager.GameState.game) {
				yield return new WaitForEndOfFrame ();
			}

			if (isMerging) {
				yield break;
			}
			
			transform.position = Vector3.MoveTowards (transform.position, Shooter.instance.transform.position, movementVelocity * Time.deltaTime);
			yield return new WaitForEndOfFrame ();
		}

		
	}

	void OnCollisionEnter2D (Collision2D coll){

		
		if (GameManager.instance.gameState == GameManager.GameState.gameover) {
			return;
		}

		// Ball colliders sit on a child of the object tagged Ball, hence the parent's tag.
		if (coll.transform.parent.tag == "Ball") {
			TakeDamage ();
			SoundsManager.instance.PlayBrickHitAudio ();
		}


		if (coll.transform.tag == "Brick") {
			Debug.Log ("BrickCollision");
		}
	}

	public void TakeDamage () {

		// A broken brick waiting for its destruction takes no more hits, so it scores once.
		if (GameManager.instance.gameState == GameManager.GameState.gameover || life <= 0) {
			return;
		}
			
		life--;

		// The breaking hit scores 1; other hits flash the sprite and refresh the number and its
		// colour.
		if (life <= 0) {
			ScoreHandler.instance.increaseScore (1);
			StartCoroutine (DestroyObject ());
		} else {
			StartCoroutine (DamageColorEffect ());
			UpdateLifeText ();
			lifeText.color = getTargetColorBasedOnLife ();
		}

	}

	/// <summary>
	/// t = life/total − 1/total. Example: baseLife 3, spawnTimes 2 gives total 5, so life 5 gives
	/// 0.8 and life 1 gives 0, the min colour.
	/// </summary>
	Color getTargetColorBasedOnLife (){
		Color maxColor = ColorsManager.instance.getBrickColorOnMaxLife (this);
		Color minColor = ColorsManager.instance.getBrickColorOnMinLife (this);


		float totalLife = (baseLife + BricksGenerator.instance.spawnTimes);
		float lifeLerper = life / totalLife;
		lifeLerper -= (1f / totalLife);
		Color lerpedColor = Color.Lerp (minColor, maxColor, lifeLerper);

		return lerpedColor;
	}

	/// <summary>
	/// Fades from black to the life colour over about 0.1 s, and holds off Update's recolouring
	/// until done.
	/// </summary>
	IEnumerator DamageColorEffect () {
		isGettingDamaged = true;
		Color targetColor = getTargetColorBasedOnLife();
		float lerper = 0;
		float colorTransitionVelocity = 0.1f;



		while(lerper < 1f) {
			lerper += Time.deltaTime / colorTransitionVelocity;
			spriteRenderer.color = Color.Lerp (Color.black, targetColor, lerper);
			yield return new WaitForEndOfFrame ();
		}
		isGettingDamaged = false;
	}


	/// <summary>
	/// Waits past end of frame and a physics step before destroying; Destroy is deferred, so the
	/// particle still gets this position.
	/// </summary>
	public IEnumerator DestroyObject () {
		yield return new WaitForEndOfFrame ();
		yield return new WaitForFixedUpdate ();
		Destroy (gameObject);
		InstantiateDestroyParticle ();

	}

	void InstantiateDestroyParticle () {
		Instantiate (Resources.Load ("hitParticle"), transform.position, Quaternion.identity);
	}

	void UpdateLifeText () {
		lifeText.text = life.ToString ();
	}


	void setHalfBrickRotation () {
		// Int range gives 0 to 3, a turn of 0, 90, 180 or 270 degrees; the text is reset so the
		// number stays upright.
		int randomRotation = Random.Range (0, 4);
		transform.Rotate (0, 0, randomRotation * 90);
		lifeText.transform.eulerAngles = Vector3.zero;
	}

	public void SetColorBasedOnLife () {
		lifeText.color = getTargetColorBasedOnLife();
		spriteRenderer.color = getTargetColorBasedOnLife ();
	}

	public int RandomBaseLife () {
		return Random.Range (minBaseLife, maXBaseLife);
	}

	/// <summary>
	/// Runs at ten times the normal speed, 1.7 units per second, and ignores pause, bonus and game
	/// state.
	/// </summary>
	public IEnumerator MoveToTarget (Vector3 target) {
		while (gameObject.transform.position != target) {
			transform.position = Vector3.MoveTowards (transform.position, target, movementVelocity * 10 * Time.deltaTime);
			yield return new WaitForEndOfFrame ();
		}
	}

	Vector3 MiddlePointBetweenMeAndTarget (Transform target) {
		
		Vector3 distance = (target.transform.position - gameObject.transform.position);
		// Example: me at (0,0), target at (2,4) gives (1,2).
		Vector3 middlePoint = (distance * 0.5f) + gameObject.transform.position;

		return middlePoint;
	}

	/// <summary>
	/// Both bricks head to their shared midpoint. Only the one nearer the shooter spawns the merged
	/// brick there, so on equal distances this brick only vanishes.
	/// </summary>
	public IEnumerator MergeToBrick (Brick targetBrick) {
		isMerging = true;

		float distanceBetweenMeAndShooter = Vector3.Distance (transform.position, Shooter.instance.transform.position);
		float distanceBetweenTargetAndShooter = Vector3.Distance (targetBrick.transform.position, Shooter.instance.transform.position);

		bool haveToSpawnNewBrick = false;

		if (distanceBetweenMeAndShooter < distanceBetweenTargetAndShooter)
			haveToSpawnNewBrick = true;

		yield return StartCoroutine (MoveToTarget (MiddlePointBetweenMeAndTarget (targetBrick.transform)));



		if (haveToSpawnNewBrick) {
			SpawnNewBrick (transform.position, targetBrick);
		}
		Destroy (gameObject);
	}

	public IEnumerator MoveToGameOverBound ()
	{
		// Setting gameover first pauses other bricks and the generator and makes collisions and
		// damage be ignored.
		GameManager.instance.gameState = GameManager.GameState.gameover;
		SoundsManager.instance.PlayGameOverAudio ();
		while (transform.position != GameOverBound.instance.transform.position) {
			transform.position = Vector3.MoveTowards (transform.position, GameOverBound.instance.transform.position, moveToGameOverBoundVelocity * Time.deltaTime);
			yield return new WaitForEndOfFrame ();
		}

		// After reaching the bound at 5 units per second, waits half a second before the game-over
		// flow.
		yield return new WaitForSeconds (0.5f);
		GameManager.instance.GameOver ();

	}

	public void SpawnNewBrick (Vector3 targetPosition, Brick MergedBrick) {
		// The new brick's Start runs later, so the life and flag set here survive it.
		GameObject newBrick = BricksGenerator.instance.generateBrick (targetPosition);
		Brick newBrickScript = newBrick.GetComponent<Brick> ();
		newBrickScript.lifeOverrided = true;
		newBrickScript.life = life + MergedBrick.life;

	}



	
	
	
	


}
