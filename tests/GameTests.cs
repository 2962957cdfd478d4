/*
 * Drives games through Play.Game, which loads a fresh scene and presses Play with the pointer
 * above the character, then advances frames and checks game state, scoring, aiming, shooting, ball
 * cleanup and the game-over sequence. Each test builds its own scene first, because the scripts
 * keep their state in shared singletons.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void StartGameClearsTheBoardAndShowsTheTutorialTheFirstTimeOnly()
	{
		// The first start shows the tutorial; the board is then filled so the second StartGame can
		// be checked to clear it.
		Play.Game();
		Assert.True(GUIManager.instance.tutorialGUI.gameObject.activeSelf);
		Play.Seconds(1);
		Brick brick = Play.Brick(2, 2, 5);
		GameObject bonus = Play.Bonus("CoinBonus", 2);
		bonus.transform.SetParent(BonusGenerator.instance.transform);
		Transform ball = BallsContainer.instance.transform.GetChild(0);
		Object.Instantiate(Resources.Load("BombGraphicEffect"));
		PlayerLoop.Frame();
		Transform effect = GraphicEffectsContainer.instance.transform.GetChild(0);
		ScoreHandler.instance.increaseScore(3);
		Character.instance.IncreaseLevel();
		GUIManager.instance.tutorialGUI.gameObject.SetActive(false);
		// Hiding the tutorial and setting gameover makes the next call a second start, which must
		// leave the tutorial hidden.
		GameManager.instance.gameState = GameManager.GameState.gameover;

		GameManager.instance.StartGame();
		// Destroyed objects compare equal to null only once the frame that destroys them has run,
		// so the checks come after this frame.
		PlayerLoop.Frame();

		Assert.Equal(GameManager.GameState.game, GameManager.instance.gameState);
		Assert.Equal(0, ScoreHandler.instance.score);
		Assert.Equal("0", ScoreHandler.instance.scoreText.text);
		Assert.Equal(1, Character.instance.level);
		Assert.True(brick == null && bonus == null && ball == null && effect == null);
		Assert.False(GUIManager.instance.tutorialGUI.gameObject.activeSelf);
		Assert.Equal(0, BricksGenerator.instance.spawnTimes);
	}

	[Fact]
	public void TheAimFollowsThePointer()
	{
		Play.Load();
		// With 540 as the centre column, a pointer far to the right aims at 0 degrees and one
		// straight up aims at 90.
		Input.mousePosition = new Vector3(1080, 960, 0);
		PlayerLoop.Frame();
		Assert.Equal(0, RedControllerContainer.instance.transform.eulerAngles.z, 2);
		Transform red = RedControllerContainer.instance.transform.GetChild(0);
		// Past maxX the controller stays at maxX along the aim.
		Assert.Equal(new Vector3(1.7f, 0, 0), red.localPosition);

		Input.mousePosition = new Vector3(540, 1152, 0);
		PlayerLoop.Frame();
		// At 90 degrees the controller sits one unit above the origin along the aim, and the
		// shooter turns with the aim.
		Assert.Equal(90, RedControllerContainer.instance.transform.eulerAngles.z, 2);
		Assert.True(red.position == new Vector3(0, 1, 0));
		Assert.Equal(90, Shooter.instance.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void BallsAreShotTowardTheAimWithThePrefabOfTheItemInUse()
	{
		Play.Game();
		Play.Seconds(0.5f);
		Transform balls = BallsContainer.instance.transform;
		// Half a second at level 1 holds two shots, and with the pointer straight up the first
		// flies at (0, 8).
		Assert.Equal(2, balls.childCount);
		Assert.True(balls.GetChild(0).GetComponentInChildren<Rigidbody2D>().velocity == new Vector2(0, 8));

		// The item in use applies to later shots, so only the newest ball, the last child, is
		// checked.
		ShopHandler.instance.shopItemToUse = Scene.Item("Tiny Ball");
		Play.Seconds(0.3f);
		Assert.Equal("TinyBall(Clone)", balls.GetChild(balls.childCount - 1).name);
	}

	[Fact]
	public void ShotsComeFasterByLevel()
	{
		Play.Game();
		Character.instance.level = 3;
		Play.Seconds(0.5f);
		// At level 3 the same half second yields five balls instead of the two of level 1.
		Assert.Equal(5, BallsContainer.instance.childCount());
	}

	[Fact]
	public void BackBallsGoTheOtherWayAndTheLaserStopsTheMainBalls()
	{
		Play.Game();
		BackShooter.instance.Show();
		// With the back shooter shown and the laser on, the only ball shot in the first tenth of a
		// second is a BackBall heading down.
		LaserHandler.instance.laserEnabled = true;
		Play.Seconds(0.1f);
		Transform ball = BallsContainer.instance.transform.GetChild(0);
		Assert.Equal(1, BallsContainer.instance.childCount());
		Assert.NotNull(ball.GetComponent<BackBall>());
		Assert.True(ball.GetComponentInChildren<Rigidbody2D>().velocity == new Vector2(0, -8));
	}

	[Fact]
	public void NoBallsAreShotOutsideTheGame()
	{
		Play.Load();
		Play.Seconds(1);
		// Play.Load does not start the game, so a second of frames shoots nothing.
		Assert.Equal(0, BallsContainer.instance.childCount());
	}

	[Fact]
	public void BallsLeavingTheFieldAreDestroyed()
	{
		Play.Game();
		Play.Seconds(0.1f);
		Transform first = BallsContainer.instance.transform.GetChild(0);
		// Waits up to three seconds for the first ball to leave, then checks that the count stays
		// between 1 and 6 as shots go on.
		Play.Until(() => first == null, 3);
		Play.Seconds(3);
		Assert.InRange(BallsContainer.instance.childCount(), 1, 6);
	}

	[Fact]
	public void ABrickReachingTheCharacterEndsTheGame()
	{
		Play.Game();
		Brick brick = Play.Brick(0.7f, 0.3f, 5);
		Play.Until(() => GameManager.instance.gameState == GameManager.GameState.gameover, 2);
		Assert.True(SoundsManager.instance.gameOverAudio.isPlaying);
		Play.Until(() => brick.transform.position == GameOverBound.instance.transform.position, 1);
		// The one-more-chance panel appears only after the brick reaches the game-over bound and a
		// further delay, which 0.6 s covers.
		Assert.False(GUIManager.instance.oneMoreChanceGUI.activeSelf);
		Play.Seconds(0.6f);
		Assert.True(GUIManager.instance.oneMoreChanceGUI.activeSelf);
		Assert.False(GUIManager.instance.gameOverGUI.activeSelf);

		// With the extra chance spent, GameOver shows the game-over panel at once and asks for the
		// native ad, which is written to standard output.
		GameManager.instance.oneMoreChanceUsed = true;
		string output = Play.Output(GameManager.instance.GameOver);
		Assert.True(GUIManager.instance.gameOverGUI.activeSelf);
		Assert.Contains("currentActivity.showNativeAd()", output);
	}
}
