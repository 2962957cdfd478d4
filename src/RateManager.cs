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
		// The Android URL is opened on every platform.
		url = androidAppStoreUrl;
		Application.OpenURL (url);
	}
}
