// The example plays the engine's part: it loads the scene, runs the frames and passes typed
// commands on as the player's input, one a line:
//   play         the Play button          point X Y   the pointer at screen pixel X, Y
//   wait S       S seconds of frames      buy NAME    that shop item's Buy button
//   rate         the Rate button          back        the back key, for one frame
// After each wait it prints a line of the game's state, with each brick's life and each bonus's
// name at its place in screen pixels. A line it can't read is answered with the commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

PlayerPrefs.filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "BallShooter", "PlayerPrefs.txt");
Scene.Build();
PlayerLoop.Frame();
GUIManager gui = GUIManager.instance;
for (string line; !PlayerLoop.quit && (line = Console.ReadLine()) != null;)
{
	string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
	string argument = words.Length > 1 ? words[1].Trim() : "";
	switch (words.FirstOrDefault())
	{
		case "play":
			// In the game the panels' own buttons hide them before the next game.
			gui.oneMoreChanceGUI.SetActive(false);
			gui.gameOverGUI.SetActive(false);
			GameManager.instance.StartGame();
			break;
		case "point" when Numbers(argument, 2) is float[] xy:
			Input.mousePosition = new Vector3(xy[0], xy[1], 0);
			break;
		case "wait" when Numbers(argument, 1) is float[] seconds:
			PlayerLoop.Run(seconds[0]);
			Console.WriteLine(State());
			break;
		case "buy" when Scene.Item(argument) is ShopItem item:
			item.Buy();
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

// The argument's numbers, or null unless it holds that many finite ones.
static float[] Numbers(string argument, int count)
{
	float[] numbers = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries)
		.Select(n => float.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : float.NaN).ToArray();
	return numbers.Length == count && numbers.All(float.IsFinite) ? numbers : null;
}

// Each child of the parent, labelled, at its collider's centre in screen pixels, as `point` takes them.
static string Places(Transform parent, Func<Transform, string> label) => string.Join(" ", Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i))
	.Select(child => (label: label(child), pixel: Camera.main.WorldToScreenPoint(child.GetComponent<Collider2D>().bounds.center)))
	.Select(place => FormattableString.Invariant($"{place.label}@{place.pixel.x:F0},{place.pixel.y:F0}")));

string State()
{
	string bricks = Places(BricksGenerator.instance.transform, brick => brick.GetComponent<Brick>().life.ToString());
	string bonuses = Places(BonusGenerator.instance.transform, bonus => bonus.name.Replace("(Clone)", ""));
	string panels = string.Join(" ", new[] { gui.oneMoreChanceGUI, gui.gameOverGUI, gui.tutorialGUI.gameObject }.Where(p => p.activeSelf).Select(p => p.name));
	return $"t={Time.time:F1} state={GameManager.instance.gameState} score={ScoreHandler.instance.score} coins={ScoreHandler.instance.specialPointsText.text}"
		+ $" item={ShopHandler.instance.shopItemToUse.name} level={Character.instance.level} wave={BricksGenerator.instance.spawnTimes}"
		+ $" bricks=[{bricks}] balls={BallsContainer.instance.childCount()} bonuses=[{bonuses}] panels=[{panels}]";
}
