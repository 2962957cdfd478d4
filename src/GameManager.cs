/*
 * Holds the game state that other scripts' coroutines and collisions check. It starts rounds by
 * resetting every system and ends them through the one-more-chance or game-over screen.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	public enum GameState {
		menu,
		game,
		gameover,
		shop
	}

	public static GameManager instance;

	public int hideHelpLineAfterXScore;

	public GameState gameState;
	public bool oneMoreChanceUsed;


	void Awake () {
		// Instance set in Awake so other scripts' Start can use it.
		Application.targetFrameRate = 60;
		instance = this;
	}

	void Start () {

	}

	void Update () {

	}

	public void GameOver () {
		gameState = GameState.gameover;
	
		// The first loss of a round offers one more chance; once used, the game-over screen and
		// native ad follow.
		if (oneMoreChanceUsed) {
			GUIManager.instance.ShowGameOverGUI ();
			CallAndroid.Instance.showNativeAds();	

		} else {
			GUIManager.instance.ShowOneMoreChanceGUI ();
	
		}
	}

	public void StartGame () {
		ResetGame ();
		GUIManager.instance.tutorialGUI.ShowIfNeverAppeared ();
		// Set last, after the reset, which lets the paused brick and spawn loops resume.
		gameState = GameState.game;
	}

	public void ResetGame () {
		oneMoreChanceUsed = false;
		ScoreHandler.instance.reset ();
		BallsContainer.instance.Reset ();
		BricksGenerator.instance.Reset ();
		BonusGenerator.instance.Reset ();
		Character.instance.Reset ();
		GraphicEffectsContainer.instance.Reset ();
	}



}
