using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep their state in static singletons, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scene on the engine stand-in, as the example does.
static class Play
{
	// A new scene with no PlayerPrefs and the draws fixed, before its first frame.
	public static void Build(int seed = 1)
	{
		PlayerLoop.Reset();
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(seed);
		Scene.Build();
	}

	public static void Load(int seed = 1)
	{
		Build(seed);
		PlayerLoop.Frame();
	}

	// The Play button, with the pointer straight above the character. With the draws of seed 2,
	// no bonus comes in the first eight seconds.
	public static void Game(int seed = 2)
	{
		Load(seed);
		Input.mousePosition = new Vector3(540, 1900, 0);
		GameManager.instance.StartGame();
	}

	public static void Seconds(float seconds) => PlayerLoop.Run(seconds);

	// Frames until done, for at most the seconds given.
	public static void Until(Func<bool> done, float seconds)
	{
		for (int frames = (int)(seconds * 60); frames > 0 && !done(); frames--)
			PlayerLoop.Frame();
		Assert.True(done());
	}

	public static GameObject Bonus(string name, float y)
	{
		GameObject bonus = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(name));
		bonus.transform.position = new Vector3(0, y, 0);
		return bonus;
	}

	// A brick of the given life, after its Start.
	public static Brick Brick(float x, float y, int life)
	{
		Brick brick = BricksGenerator.instance.generateBrick(new Vector3(x, y, 0)).GetComponent<Brick>();
		PlayerLoop.Frame();
		brick.life = life;
		return brick;
	}

	// What the action writes to standard output.
	public static string Output(Action action)
	{
		TextWriter standard = Console.Out;
		StringWriter written = new StringWriter();
		Console.SetOut(written);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(standard);
		}
		return written.ToString();
	}
}
