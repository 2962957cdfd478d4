using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The score of the game in play, and the coins (special points), which PlayerPrefs keeps for the
/// shop. Both are shown on UI texts.
/// </summary>
public class ScoreHandler : MonoBehaviour
{
	public static ScoreHandler instance;

	public int score;

	public Text scoreText;
	public Text specialPointsText;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UpdateTexts();
	}

	public void increaseScore(int points)
	{
		score += points;
		UpdateTexts();
	}

	public void increaseSpecialPoints(int points)
	{
		PlayerPrefs.SetInt("specialPoints", PlayerPrefs.GetInt("specialPoints") + points);
		PlayerPrefs.Save();
		UpdateTexts();
	}

	public void reset()
	{
		score = 0;
		UpdateTexts();
	}

	void UpdateTexts()
	{
		scoreText.text = score.ToString();
		specialPointsText.text = PlayerPrefs.GetInt("specialPoints").ToString();
	}
}
