/*
 * Xunit tests of the bricks: the waves and their layout, how often half bricks come, ball hits,
 * life and colour, and merging. Bricks() lists the generator's children as Brick components, so
 * each test reads the bricks present after frames of the stub loop.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BrickTests
{
	static List<Brick> Bricks()
	{
		Transform bricks = BricksGenerator.instance.transform;
		return Enumerable.Range(0, bricks.childCount).Select(i => bricks.GetChild(i).GetComponent<Brick>()).ToList();
	}

	[Fact]
	public void WavesBringTwoBricksOnEachSideThatGrowInAndCreepTowardTheShooter()
	{
		Play.Game();
		PlayerLoop.Frame();
		PlayerLoop.Frame();
		List<Brick> wave = Bricks();
		Assert.Equal(8, wave.Count);
		foreach (Vector2 side in new[] { Vector2.right * 2.5f, Vector2.right * -2.5f, new Vector2(0, 4.5f), new Vector2(0, -4.5f) })
			Assert.Equal(2, wave.Count(b => Vector2.Dot(b.transform.position, side.normalized) > side.magnitude - 0.01f));
		// Their Start comes after the wave is counted: base life 1 to 7, plus one.
		Assert.All(wave, b => Assert.InRange(b.life, 2, 8));
		// New bricks start at most half size and reach full scale within a second.
		Assert.All(wave, b => Assert.InRange(b.transform.localScale.x, 0, 0.5f));
		Vector3 start = wave[0].transform.position;

		Play.Seconds(1);
		Assert.True(wave[0].transform.localScale == Vector3.one);
		Assert.True(Vector3.Distance(wave[0].transform.position, Vector3.zero) < Vector3.Distance(start, Vector3.zero));
		Play.Seconds(7);
		// Eight seconds of play in all bring the second wave.
		Assert.Equal(2, BricksGenerator.instance.spawnTimes);
	}

	[Fact]
	public void AboutOneBrickInFiveIsAHalfBrick()
	{
		Play.Load();
		int halves = Enumerable.Range(0, 1000).Count(i => BricksGenerator.instance.GetBrickToSpawnType() == BricksGenerator.CubeType.HALFBRICK);
		// One in five of 1000 draws is 200; the range 150 to 230 leaves room for chance.
		Assert.InRange(halves, 150, 230);
	}

	[Fact]
	public void ABallHitTakesALifeAndTheLastBreaksTheBrick()
	{
		Play.Game();
		Brick brick = Play.Brick(0, 1.5f, 3);
		Play.Until(() => brick.life == 2, 2);
		Assert.Equal("2", brick.lifeText.text);
		Assert.True(SoundsManager.instance.brickHitAudio.isPlaying);
		Assert.True(SoundsManager.instance.bounceAudio.isPlaying);
		// The hit flash starts from black.
		Assert.True(brick.spriteRenderer.color.r < 0.5f);

		Play.Until(() => brick == null, 2);
		Assert.Equal(1, ScoreHandler.instance.score);
		PlayerLoop.Frame();
		Assert.NotNull(Scene.Child(GraphicEffectsContainer.instance, "hitParticle(Clone)"));
	}

	[Fact]
	public void ABricksLifeIsItsBaseLifePlusTheWavesAndSetsItsColour()
	{
		Play.Load();
		BricksGenerator.instance.spawnTimes = 3;
		Brick brick = BricksGenerator.instance.generateBrick(new Vector3(2, -2, 0)).GetComponent<Brick>();
		PlayerLoop.Frame();
		Assert.Equal(brick.baseLife + 3, brick.life);
		Assert.False(brick.isSuperBrick);
		// Each colour is read a frame after the life is set, once the brick has updated: life 1
		// gives the min-life colour, 20 the max-life text colour.
		brick.life = 1;
		PlayerLoop.Frame();
		Assert.True(brick.spriteRenderer.color == ColorsManager.instance.brickColorOnMinLife);
		brick.life = 20;
		PlayerLoop.Frame();
		Assert.True(brick.lifeText.color == ColorsManager.instance.brickColorOnMaxLife);
	}

	[Fact]
	public void BricksThatTouchMergeIntoOneWithTheSummedLife()
	{
		Play.Game();
		Brick far = Play.Brick(-2, 2, 4), near = Play.Brick(-1.6f, 2, 6);
		Play.Until(() => far == null && near == null, 2);
		PlayerLoop.Frame();
		Brick merged = Bricks().Single(b => b.life == 10);
		// The merged brick sits midway between -2 and -1.6, at -1.8, with 4 + 6 = 10 lives.
		Assert.True(Vector2.Distance(merged.transform.position, new Vector2(-1.8f, 2)) < 0.1f);
		// 10 is above the max life of 8 plus one wave.
		Assert.True(merged.isSuperBrick);
		Assert.True(merged.spriteRenderer.color == ColorsManager.instance.maxBrickColorOnMaxLifeExceeded);
	}

	[Fact]
	public void BricksAsFarFromTheShooterMergeIntoNone()
	{
		Play.Load();
		Brick left = Play.Brick(-0.2f, -3, 4), right = Play.Brick(0.2f, -3, 6);
		Play.Until(() => left == null && right == null, 2);
		PlayerLoop.Frame();
		// At -0.2 and 0.2 the two bricks are equally far from the shooter, so the merge keeps
		// neither and no brick is left.
		Assert.Empty(Bricks());
	}
}
