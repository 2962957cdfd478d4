using UnityEngine;

/// <summary>
/// The tutorial panel; PlayerPrefs remembers that it has appeared, so it shows only once.
/// </summary>
public class TutorialGUI : MonoBehaviour
{
	public void ShowIfNeverAppeared()
	{
		if (PlayerPrefs.GetInt("tutorialAppeared") == 0)
		{
			PlayerPrefs.SetInt("tutorialAppeared", 1);
			PlayerPrefs.Save();
			gameObject.SetActive(true);
		}
	}
}
