/*
 * Opens the store page for rating: the iOS URL on iPhone players and the Android URL on every
 * other platform.
 */
using UnityEngine;

public class RateManager : MonoBehaviour {

	public static RateManager instance;

	public string androidAppStoreUrl;
	public string iOSAppStoreUrl;

	// Use this for initialization
	void Awake () {
		instance = this;
	}

	public void rateGame()
	{
		string url = string.Empty;
		url = androidAppStoreUrl;
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			url = iOSAppStoreUrl;
		Application.OpenURL (url);
	}
}
