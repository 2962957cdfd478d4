/*
 * Stores a bought item in PlayerPrefs before the first frame, then checks that the shop unlocks it
 * on start, that buying spends special points, and that the item bought becomes the one the main
 * ball is drawn and sized with.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void ItemsBoughtBeforeShowUnlockedAndBuyingTakesAnItemIntoUse()
	{
		Play.Build();
		PlayerPrefs.SetString("boughtItems", "Tiny Ball");
		PlayerLoop.Frame();
		Assert.True(Scene.Item("Tiny Ball").unlocked);
		Assert.True(Scene.Item("Simple Ball").sprite.color == Color.white);
		Assert.True(Scene.Item("Giant Ball").sprite.color == Color.black);

		ScoreHandler.instance.increaseSpecialPoints(30);
		Scene.Item("Giant Ball").Buy();
		Assert.Contains("Giant Ball", ShopHandler.instance.GetBoughtItemsNames());
		// 30 points less the price leaves 10, so Giant Ball costs 20.
		Assert.Equal(10, PlayerPrefs.GetInt("specialPoints"));
		Assert.Same(Scene.Item("Giant Ball"), ShopHandler.instance.shopItemToUse);
		PlayerLoop.Frame();
		Assert.True(Scene.Item("Giant Ball").sprite.color == Color.white);
		Ball held = MainBall.instance.GetComponent<Ball>();
		Assert.Equal(1.5f, held.childCollider.radius);
		Assert.Same(Resources.Load("giant_ball"), held.GetComponentInChildren<BallSprite>().GetComponent<SpriteRenderer>().sprite.texture);
	}
}
