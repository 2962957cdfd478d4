/*
 * Xunit tests of the bonuses, each begun with Play.Load or Play.Game and advanced by single frames
 * or by seconds of play in the stub player loop. Most drop a named bonus with Play.Bonus, wait
 * with Play.Until for its effect to begin within a time limit, then check the sound, sprites,
 * texts and timers it sets, and that the effect ends once the bonus time is over.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BonusTests
{
	[Fact]
	public void ABonusSpawnsInsideItsBoundAwayFromTheCharacterWithALifeFromTheScore()
	{
		Play.Game(1);
		ScoreHandler.instance.score = 120;
		PlayerLoop.Frame();
		Transform bonus = BonusGenerator.instance.transform.GetChild(0);
		Assert.InRange(bonus.position.x, -2, 2);
		Assert.InRange(bonus.position.y, -3.5f, 3.5f);
		Assert.True(Vector2.Distance(bonus.position, Character.instance.transform.position) >= 1.5f);
		PlayerLoop.Frame();
		// 120 over six gives a life of 20, inside the 10 to 100 range.
		Assert.Equal("20", bonus.GetComponentInChildren<TextMesh>().text);
	}

	[Fact]
	public void EachOfTheSixBonusesComesUp()
	{
		Play.Load();
		// Two hundred draws are expected to include each of the six kinds at least once.
		Assert.Equal(6, Enumerable.Range(0, 200).Select(i => BonusGenerator.instance.GetRandomBonusToSpawn()).Distinct().Count());
	}

	[Fact]
	public void ABonusLifeIsTheScoreOverSixWithinTenToAHundred()
	{
		Play.Load();
		// 59 over six is below ten and gives 10; 300 gives 50; 660 would give 110 and is held to
		// 100.
		foreach ((int score, int life) in new[] { (59, 10), (300, 50), (660, 100) })
		{
			ScoreHandler.instance.score = score;
			Assert.Equal(life, BonusHandler.instance.GetLife());
		}
	}

	[Fact]
	public void TheLevelUpBonusRaisesTheLevelAndPulsesItsText()
	{
		Play.Game();
		Play.Bonus("LevelUpBonus", 1.2f);
		Play.Until(() => Character.instance.level == 2, 6);
		Assert.True(SoundsManager.instance.plusOneAudio.isPlaying);
		PlayerLoop.Frame();
		Assert.Equal("Level 2", LevelText.instance.GetComponent<TextMesh>().text);
		Assert.True(LevelText.instance.transform.localScale.x > 1);
		Play.Seconds(0.5f);
		// Half a second later the pulse has settled back to scale 1, to three decimal places.
		Assert.Equal(1, LevelText.instance.transform.localScale.x, 3);
	}

	[Fact]
	public void TheBombDestroysTheBricksAroundItAndItsEffectEnds()
	{
		Play.Game();
		Brick near = Play.Brick(1.2f, 1.5f, 50), far = Play.Brick(0, -2.5f, 50);
		GameObject bomb = Play.Bonus("BombBonus", 1.5f);
		Play.Until(() => bomb == null, 6);
		Assert.True(SoundsManager.instance.explosionAudio.isPlaying);
		PlayerLoop.Frame();
		Transform effect = Scene.Child(GraphicEffectsContainer.instance, "BombGraphicEffect(Clone)");
		Assert.True(effect.localScale.x < 0.5f);
		Play.Seconds(0.1f);
		// The brick at (1.2, 1.5) is close enough to the bomb to be gone within 0.1 s; the one at
		// (0, -2.5) is not.
		Assert.True(near == null);
		Assert.False(far == null);
		Play.Until(() => effect == null, 1.5f);
	}

	[Fact]
	public void TheCoinBonusAddsAKeptCoinAndARisingFadingText()
	{
		Play.Game();
		Play.Bonus("CoinBonus", 1.2f);
		Play.Until(() => PlayerPrefs.GetInt("specialPoints") == 1, 6);
		Assert.True(SoundsManager.instance.coinAudio.isPlaying);
		Assert.Equal("1", ScoreHandler.instance.specialPointsText.text);
		PlayerLoop.Frame();
		Transform text = Scene.Child(GraphicEffectsContainer.instance, "CoinPlus1FadeText(Clone)");
		float y = text.position.y;
		Play.Seconds(0.5f);
		Assert.True(text.position.y > y);
		Assert.True(text.GetComponent<TextMesh>().color.a < 0.8f);
		Play.Until(() => text == null, 0.6f);
	}

	[Fact]
	public void TheDoubleShootBonusShowsTheBackShooterForTheBonusDuration()
	{
		Play.Game();
		Play.Bonus("DoubleShootBonus", 1.2f);
		Play.Until(() => !BackShooter.instance.isHidden, 6);
		Assert.True(BackShooter.instance.gameObject.activeSelf);
		Assert.True(SoundsManager.instance.doubleShootAudio.isPlaying);
		Assert.True(BonusTimer.instance.GetComponent<MeshRenderer>().enabled);
		// The timer shows 8, the bonus length in seconds; at 8.1 s both the back shooter and the
		// timer are hidden again.
		Assert.Equal("8", BonusTimer.instance.GetComponent<TextMesh>().text);
		Play.Seconds(8.1f);
		Assert.False(BackShooter.instance.gameObject.activeSelf);
		Assert.False(BonusTimer.instance.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void TheLaserTakesALifeEachFrameFromTheBricksOnTheAimLineForTheBonusDuration()
	{
		Play.Game();
		Brick brick = Play.Brick(0, 3.5f, 100);
		Sprite normal = Character.instance.characterSpriteRenderer.sprite;
		Play.Bonus("LaserBonus", 1.2f);
		Play.Until(() => LaserHandler.instance.laserEnabled, 6);
		Assert.True(SoundsManager.instance.laserAudio.isPlaying);
		Assert.Same(Character.instance.characterLaserBonusSprite, Character.instance.characterSpriteRenderer.sprite);
		SpriteRenderer laser = LaserGraphicalEffect.instance.spriteRenderer;
		Assert.True(laser.enabled);
		int life = brick.life;
		Sprite flicker = laser.sprite;
		// 10/60 s is ten frames when the frame rate is 60, and ten lives are expected to go, one a
		// frame.
		Play.Seconds(10 / 60f);
		Assert.Equal(life - 10, brick.life);
		Assert.NotSame(flicker, laser.sprite);
		// The character sprite is off its original position while the laser runs and back on it
		// once the laser is over.
		Assert.False(Character.instance.characterSpriteRenderer.transform.position == Character.instance.originalCharactherPosition);

		Play.Seconds(8);
		Assert.False(LaserHandler.instance.laserEnabled);
		Assert.Same(normal, Character.instance.characterSpriteRenderer.sprite);
		Assert.True(Character.instance.characterSpriteRenderer.transform.position == Character.instance.originalCharactherPosition);
		Assert.False(laser.enabled);
	}

	[Fact]
	public void TheTimeBonusStopsBricksAndWavesForTheBonusDuration()
	{
		Play.Game();
		Play.Bonus("TimeBonus", 1.2f);
		Play.Until(() => BonusHandler.instance.timerBonusEnabled, 6);
		Assert.True(SoundsManager.instance.clockAudio.isPlaying);
		Assert.True(BonusTimer.instance.GetComponent<MeshRenderer>().enabled);
		Transform brick = BricksGenerator.instance.transform.GetChild(0);
		Vector3 stopped = brick.position;
		// 7.9 s stays inside the 8 s bonus: the brick has not moved and no second wave has come;
		// 0.2 s later the bonus is over, and 0.1 s after that the brick moves again.
		Play.Seconds(7.9f);
		Assert.True(brick.position == stopped);
		Assert.Equal(1, BricksGenerator.instance.spawnTimes);
		Play.Seconds(0.2f);
		Assert.False(BonusHandler.instance.timerBonusEnabled);
		Assert.False(BonusTimer.instance.GetComponent<MeshRenderer>().enabled);
		Play.Seconds(0.1f);
		Assert.False(brick.position == stopped);
	}
}
