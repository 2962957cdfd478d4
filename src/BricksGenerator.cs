/*
 * Spawns bricks in waves while the game runs. Each wave places eight bricks, two per side of the
 * SpawnBound rectangle, at random points along that side. Each brick is a full brick 80% of the
 * time and otherwise a half brick. spawnTimes counts waves; Brick adds it to new bricks' life and
 * colour range. Bricks parent themselves here, which lets Reset clear them.
 */
using UnityEngine;
using System.Collections;

public class BricksGenerator : MonoBehaviour {

	public enum CubeType {
		BRICK,
		HALFBRICK
	}

	public enum SpawnSide {
		top,
		bottom,
		left,
		right
	}

	/// <summary>
	/// Read by Brick for life and colour; cleared by Reset.
	/// </summary>
	[HideInInspector] public int spawnTimes;

	public static BricksGenerator instance;

	private float spawnRateoInSeconds = 8f;

	private int brickSpawnProbability = 80;
	private int halfBrickSpawnProbability = 20;


	void Awake () {
		instance = this;
	}

	void Start () {

		StartCoroutine (GenerateBricks ());

	}

	void Update () {
	}

	public IEnumerator GenerateBricks () {


		// The 8-second wait runs regardless of state; the two loops below then hold the next wave
		// until play resumes and the timer bonus ends.
		while (true) {

			while (GameManager.instance.gameState != GameManager.GameState.game) {
				yield return new WaitForEndOfFrame ();
			}

			while (BonusHandler.instance.timerBonusEnabled) {
				yield return new WaitForEndOfFrame ();
			}

			for (int i = 0; i < 2; i++) {
				SpawnBrickAtSide (SpawnSide.top);
				SpawnBrickAtSide (SpawnSide.bottom);
				SpawnBrickAtSide (SpawnSide.left);
				SpawnBrickAtSide (SpawnSide.right);
			}


			// Counted after the wave, so the first wave's bricks see spawnTimes 0.
			spawnTimes++;
			yield return new WaitForSeconds (spawnRateoInSeconds);
		}
	
	}

    GameObject SpawnBrickAtSide (SpawnSide spawnSide ) {

		// Top and bottom fix y and randomise x; left and right fix x and randomise y.
		Vector3 position = new Vector3 ();
		
		if (spawnSide == SpawnSide.top) {
			float randomX = UnityEngine.Random.Range (SpawnBound.instance.LeftSideXCoord (), SpawnBound.instance.RightSideXCoord ());
			float spawnY = SpawnBound.instance.TopSideYCoord ();
			position = new Vector3 (randomX, spawnY, 0);
		}

		if (spawnSide == SpawnSide.bottom) {
			float randomX = UnityEngine.Random.Range (SpawnBound.instance.LeftSideXCoord (), SpawnBound.instance.RightSideXCoord ());
			float spawnY = SpawnBound.instance.BottomSideYCoord ();
			position = new Vector3 (randomX, spawnY, 0);
		}

		if (spawnSide == SpawnSide.left) {
			float spawnX = SpawnBound.instance.LeftSideXCoord ();
			float randomY = UnityEngine.Random.Range (SpawnBound.instance.TopSideYCoord (), SpawnBound.instance.BottomSideYCoord ());
			position = new Vector3 (spawnX, randomY, 0);
		}

		if (spawnSide == SpawnSide.right) {
			float spawnX = SpawnBound.instance.RightSideXCoord ();
			float randomY = UnityEngine.Random.Range (SpawnBound.instance.TopSideYCoord (), SpawnBound.instance.BottomSideYCoord ());
			position = new Vector3 (spawnX, randomY, 0);
		}

		GameObject brick = null;

		if (GetBrickToSpawnType () == CubeType.BRICK) {
			brick = generateBrick(position);
		} else {
			brick = generateHalfBrick (position);
		}

		return brick;

	}

	/// <summary>
	/// Also used by Brick.SpawnNewBrick for merged bricks, which are always full bricks.
	/// </summary>
	public GameObject generateBrick (Vector3 targetPosition) {
		GameObject brickObj = Instantiate (Resources.Load ("Brick")) as GameObject;
		brickObj.transform.position = targetPosition;
		return brickObj;
	}

	public GameObject generateHalfBrick (Vector3 targetPosition) {
		GameObject halfBrickObj = Instantiate (Resources.Load ("HalfBrick")) as GameObject;
		halfBrickObj.transform.position = targetPosition;
		return halfBrickObj;
	}


	public CubeType GetBrickToSpawnType () {
		int randomNumber = Random.Range (0, 100);
		CubeType cubeType = CubeType.BRICK;
		// Values run 0 to 99; 80 to 99 (20 in 100) give HALFBRICK.
		if (randomNumber >= brickSpawnProbability) {
			cubeType = CubeType.HALFBRICK;
		}
		return cubeType;
	}

	SpawnSide GetRandomSpawnSide () {
		SpawnSide spawnSide = SpawnSide.top;
		// Int range gives 0 to 3, mapped in enum order.
		int randomSpawnSidePosition = UnityEngine.Random.Range (0, 4);

		if (randomSpawnSidePosition == 0) {
			spawnSide = SpawnSide.top;
		}
		if (randomSpawnSidePosition == 1) {
			spawnSide = SpawnSide.bottom;
		}
		if (randomSpawnSidePosition == 2) {
			spawnSide = SpawnSide.left;
		}
		if (randomSpawnSidePosition == 3) {
			spawnSide = SpawnSide.right;
		}

		return spawnSide;
	}

	public void Reset () {
		spawnTimes = 0;
		// Destroy is deferred, so childCount and indexes don't shift during the loop.
		for (int i = 0; i < transform.childCount; i++) {
			Destroy (transform.GetChild (i).gameObject);
		}
	}
}
