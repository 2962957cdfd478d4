/*
 * Xunit tests that drive the Android bridge and the rating code through the stub player loop and
 * read what they print. Each test first calls Play.Load, then gathers console output with
 * Play.Output around calls to the bridge or rating methods, and checks the activity calls and URLs
 * that appear.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AndroidTests
{
	[Fact]
	public void RatingOpensTheStorePageOfThePlatform()
	{
		Play.Load();
		Assert.Contains("Application.OpenURL market://details?id=com.example.game", Play.Output(RateManager.instance.rateGame));
		RateManager.instance.iOSAppStoreUrl = "itms-apps://apps.apple.com/app/id1";
		Application.platform = RuntimePlatform.IPhonePlayer;
		string output = Play.Output(RateManager.instance.rateGame);
		// Application.platform is static and outlives the test, so it is set back to Android
		// before the assert, which could otherwise throw first.
		Application.platform = RuntimePlatform.Android;
		Assert.Contains("Application.OpenURL itms-apps://apps.apple.com/app/id1", output);
	}

	[Fact]
	public void TheBridgeReachesTheActivity()
	{
		Play.Load();
		string output = Play.Output(() =>
		{
			Input.PressKey(KeyCode.Escape);
			PlayerLoop.Frame();
			CallAndroid.Instance.doPay(5);
			CallAndroid.Instance.showVideoAd("life");
			CallAndroid.Instance.quitGame("");
		});
		Assert.Contains("currentActivity.exitMyGame()", output);
		Assert.Contains("currentActivity.doPay(5)", output);
		Assert.Contains("currentActivity.showVideoAd(life, CallAndroid)", output);
		Assert.Contains("Application.Quit", output);
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void NativeAdsShowAtMostOnceInFiveSecondsAfterTheFirst()
	{
		Play.Load();
		CallAndroid bridge = CallAndroid.Instance;
		string output = Play.Output(() =>
		{
			bridge.showNativeAds();
			bridge.showNativeAds();
			// Setting the private lastTime five seconds back lets the third call through, while
			// the second, made at once after the first, is held back: two calls in all.
			typeof(CallAndroid).GetField("lastTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(bridge, DateTime.Now.AddSeconds(-5));
			bridge.showNativeAds();
		});
		Assert.Equal(2, Regex.Matches(output, @"currentActivity\.showNativeAd\(\)").Count);
	}

	[Fact]
	public void ADuplicateBridgeLeavesTheFirstInPlaceAndALostBridgeIsMadeAgain()
	{
		Play.Load();
		CallAndroid bridge = CallAndroid.Instance;
		new GameObject("CallAndroid").AddComponent<CallAndroid>();
		// A frame lets the duplicate's startup messages run; the first bridge must still be the
		// instance afterwards.
		PlayerLoop.Frame();
		Assert.Same(bridge, CallAndroid.Instance);

		UnityEngine.Object.Destroy(bridge.gameObject);
		PlayerLoop.Frame();
		Assert.Contains("currentActivity.showNativeAd()", Play.Output(CallAndroid.Instance.showNativeAds));
	}
}
