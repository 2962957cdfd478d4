// The example plays the engine's part: it loads the scene, runs the frames and passes typed
// commands on as the player's input, one a line:
//   play         the Play button          point X Y   the pointer at screen pixel X, Y
//   wait S       S seconds of frames      buy NAME    that shop item's Buy button
//   rate         the Rate button          back        the back key, for one frame
// After each wait it prints a line of the game's state.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

PlayerPrefs.filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "BallShooter", "PlayerPrefs.txt");
Scene.Build();
PlayerLoop.Frame();
for (string line; !PlayerLoop.quit && (line = Console.ReadLine()) != null;)
{
	string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
	string argument = words.Length > 1 ? words[1].Trim() : "";
	switch (words.FirstOrDefault())
	{
		case "play":
			GameManager.instance.StartGame();
			break;
		case "point":
			float[] xy = argument.Split(' ').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
			Input.mousePosition = new Vector3(xy[0], xy[1], 0);
			break;
		case "wait":
			PlayerLoop.Run(float.Parse(argument, CultureInfo.InvariantCulture));
			Console.WriteLine(State());
			break;
		case "buy":
			Scene.Item(argument).Buy();
			break;
		case "rate":
			RateManager.instance.rateGame();
			break;
		case "back":
			Input.PressKey(KeyCode.Escape);
			PlayerLoop.Frame();
			break;
		default:
			Console.WriteLine("commands: play, point X Y, wait S, buy NAME, rate, back");
			break;
	}
}

static string State()
{
	Transform bricks = BricksGenerator.instance.transform;
	string lives = string.Join(" ", Enumerable.Range(0, bricks.childCount).Select(i => bricks.GetChild(i).GetComponent<Brick>().life));
	GUIManager gui = GUIManager.instance;
	string panels = string.Join(" ", new[] { gui.oneMoreChanceGUI, gui.gameOverGUI, gui.tutorialGUI.gameObject }.Where(p => p.activeSelf).Select(p => p.name));
	return $"t={Time.time:F1} state={GameManager.instance.gameState} score={ScoreHandler.instance.score} coins={ScoreHandler.instance.specialPointsText.text}"
		+ $" item={ShopHandler.instance.shopItemToUse.name} level={Character.instance.level} wave={BricksGenerator.instance.spawnTimes}"
		+ $" bricks=[{lives}] balls={BallsContainer.instance.childCount()} bonuses={BonusGenerator.instance.transform.childCount} panels=[{panels}]";
}
