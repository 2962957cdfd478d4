using UnityEngine;
using Xunit;

// The scripts keep their state in static singletons, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BrickTests
{
	[Fact]
	public void RandomBaseLifeStaysWithinOneToSeven()
	{
		Brick brick = new GameObject("Brick").AddComponent<Brick>();
		Random.InitState(1);
		for (int i = 0; i < 200; i++)
			Assert.InRange(brick.RandomBaseLife(), 1, 7);
	}
}
