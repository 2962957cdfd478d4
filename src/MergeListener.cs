/*
 * Trigger listener on a brick that starts a merge when it touches another brick's listener, and
 * ends the game when it touches the game-over bound.
 */
using UnityEngine;

public class MergeListener : MonoBehaviour {

	[HideInInspector]
	public BoxCollider2D boxCollider;
	public Brick brick;

	void Awake () {
		boxCollider = GetComponent<BoxCollider2D> ();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D coll){
		// Once the game is over, no further merge or game-over movement starts.
		if (GameManager.instance.gameState == GameManager.GameState.gameover)
			return;
		
		if (coll.name == "MergeListener") {
			Brick otherBrick = coll.GetComponentInParent<Brick> ();
			brick.StartCoroutine (brick.MergeToBrick (otherBrick));
			// Disabling the collider keeps this listener from firing again for the same brick.
			boxCollider.enabled = false;
		}

		if (coll.name == "GameOverBound") {
			GameManager.instance.gameState = GameManager.GameState.gameover;
			Debug.Log ("GAMEOVER");
			brick.StartCoroutine (brick.MoveToGameOverBound ());
			boxCollider.enabled = false;
		}
	}
}
