using UnityEngine;
using System;

/// <summary>
/// Bridge to the Android activity; every native call goes through jo.
/// </summary>
public class CallAndroid : MonoBehaviour
{

	private AndroidJavaClass jc;
	private AndroidJavaObject jo;
	private static CallAndroid _instance;


	private bool bannerVidible = true;

	private bool firstTime = true;
	private DateTime lastTime = DateTime.Now;


	public static CallAndroid Instance {
		get {
			if (_instance == null) {
				// A bridge lives on a game object; Start is called at once so that jo is there for the
				// first native call.
				_instance = new GameObject ("CallAndroid").AddComponent<CallAndroid> ();
				_instance.Start ();
			}
			return _instance;
		}
	}

	void Awake ()
	{
		// The first instance persists across scenes and later duplicates destroy themselves.
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad (this.gameObject);
		} else {
			if (_instance != this) {
				Destroy (this.gameObject);
			}
		}
		 

	}


	void Start ()
	{
		// jo exists only after Start, so native calls need Start to have run. A duplicate that Awake
		// has queued for destruction leaves the instance as it is.
		if (_instance != this)
			return;
		//Get jc and jo from the unity side
		jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		//According to the current Activity's static variable object named   "currentActivity". 
		jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
	}

	public void setBannerVisible (bool visible)
	{
		bannerVidible = visible;
		Debug.Log ("setBannerVisible~~~~~~~~~~ " + visible);
	}

	/// <summary>
	/// 展示插屏广告
	/// </summary>
	public void showInterAds ()
	{
		Debug.Log ("showInterAds~~~~~~~~~~");
		showNativeAds ();
	}

	/// <summary>
	/// 展示插屏广告
	/// </summary>
	public void showNativeAds ()
	{
		DateTime now = DateTime.Now;
		TimeSpan interval = now.Subtract (lastTime);
		// Seconds is only the seconds component, so this log line is not the total interval.
		Debug.Log ("showNativeAd time interval--》 " + interval.Seconds);
		// The first call always shows an ad. Later calls show one only if at least 5 s have passed
		// since the last shown; otherwise they are dropped, not queued.
		if (firstTime) {
			firstTime = false;
			lastTime = DateTime.Now;					
			jo.CallStatic ("showNativeAd", new object[]{ string.Empty });
		} else {
			if (interval.TotalSeconds >= 5) {
				Debug.Log ("showNativeAds~~~~~~~~~~");
				lastTime = DateTime.Now;	
				jo.CallStatic ("showNativeAd", new object[]{ string.Empty });
			}
		}
	}

	/// <summary>
	/// 退出游戏
	/// </summary>
	public void exitGame ()
	{
		jo.CallStatic ("exitMyGame");

	}

	/**
	 * 调用支付
	 */

	public void doPay (int amount)
	{
		jo.CallStatic ("doPay", new object[]{ amount });
	}

	/**
	 * 支付成功回调方法
	 */
	public void paySuccess (string amount)
	{
	}

	/**
	 * 展示视频！
	 * 
	 */
	public void showVideoAd (string type)
	{
		Debug.Log ("showVideoAds~~~~~~~~~~ " + type);
		jo.CallStatic ("showVideoAd", new object[]{ type, "CallAndroid" });
	}

	public void onVideoPlayComplete (string msg)
	{
	}

	public void onVideoPlayError (string msg)
	{
	}

	public void quitGame (string s)
	{
		Application.Quit ();
	}

	void Update ()
	{
		// The Android back key exits through the native side.
		if (Input.GetKeyDown (KeyCode.Escape))
			Instance.exitGame ();	
		if (!bannerVidible)
			setBannerVisible (false);

	}
}
