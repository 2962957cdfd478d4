using UnityEngine;

/// <summary>
/// Holds the game's panels and shows them when the game asks.
/// </summary>
public class GUIManager : MonoBehaviour
{
	public static GUIManager instance;

	public TutorialGUI tutorialGUI;
	public GameObject gameOverGUI;
	public GameObject oneMoreChanceGUI;

	void Awake()
	{
		instance = this;
	}

	public void ShowGameOverGUI()
	{
		gameOverGUI.SetActive(true);
	}

	public void ShowOneMoreChanceGUI()
	{
		oneMoreChanceGUI.SetActive(true);
	}
}
