/*
 * Singleton whose position bricks move to at game over.
 */
using UnityEngine;

public class GameOverBound : MonoBehaviour {

	public static GameOverBound instance;

	void Awake () {
		instance = this;
	}

	void Start () {
		
	}

	void Update () {
		
	}
}
