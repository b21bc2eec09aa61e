/*
 * Checks the game-flow and rock-paper-scissors scripts from an empty scene: each test sets
 * statics, Application fields or prefs, runs Engine.Frame so Awake and Start run, then reads
 * Application, Score, a GUIText or the log.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest {
	[Fact]
	public void GamaManagerLoadsTheLevelAndKeepsTheScoreOverQuit() {
		// Score 9 before the first frame should become 0 as Level1 loads; PlayerPrefs outlives
		// Application.Quit, since Engine.Reset runs only in the constructor, so a second manager
		// should restore the 42 held at quit.
		Add<GamaManager>().startLevel = "Level1";
		GamaManager.Score = 9;
		Engine.Frame(0.02f);
		Assert.Equal(0, GamaManager.Score);
		Assert.Equal("Level1", Application.loadedLevelName);
		GamaManager.Score = 42;
		Application.Quit();
		GamaManager.Score = 0;
		Add<GamaManager>();
		Engine.Frame(0.02f);
		Assert.Equal(42, GamaManager.Score);
	}

	[Theory]
	[InlineData(RuntimePlatform.WindowsWebPlayer, "", "")]
	[InlineData(RuntimePlatform.OSXWebPlayer, "game.unity3d", "http://mirror.example/game.unity3d")]
	public void GamaManagerOnAWebPlayerElsewhereOpensHomeInstead(RuntimePlatform platform, string srcValue, string absoluteURL) {
		Application.platform = platform;
		Application.srcValue = srcValue;
		Application.absoluteURL = absoluteURL;
		GamaManager manager = Add<GamaManager>();
		manager.thisGameName = "game";
		manager.startLevel = "Level1";
		// With prefs at 9 and Score at 5, a Score still 5 shows that neither the reset nor the
		// prefs apply on a web player elsewhere.
		PlayerPrefs.SetInt("Score", 9);
		GamaManager.Score = 5;
		Engine.Frame(0.02f);
		Assert.Equal("http://www.gamesite.example", Application.openedURL);
		Assert.Null(Application.loadedLevelName);
		Assert.Equal(5, GamaManager.Score);
	}

	static GUIText ResultText() {
		GUIText resultText = Add<GUIText>("result");
		resultText.gameObject.AddComponent<GameManager>().resultText = resultText;
		return resultText;
	}

	[Fact]
	public void TextButtonColoursFollowTheMouseAndReleaseSelects() {
		GUIText resultText = ResultText();
		GUIText text = Add<GUIText>("button");
		text.text = "Rock";
		TextButton button = text.gameObject.AddComponent<TextButton>();
		button.manager = resultText.GetComponent<GameManager>();
		button.normalColor = Color.blue;
		button.hoverColor = Color.yellow;
		button.pressedColor = Color.red;
		Engine.Frame(0.02f);
		// Prepend's argument is read before ToArray sends the messages, so the first colour is the
		// one the frame left; re-entering while held shows pressed, and release keeps pressed and
		// selects.
		Color[] shown = new[] { "OnMouseEnter", "OnMouseDown", "OnMouseExit", "OnMouseEnter", "OnMouseUp", "OnMouseExit", "OnMouseEnter" }.Select(message => {
			text.gameObject.SendMessage(message);
			return text.material.color;
		}).Prepend(text.material.color).ToArray();
		Assert.Equal(new[] { Color.blue, Color.yellow, Color.red, Color.blue, Color.red, Color.red, Color.blue, Color.yellow }, shown);
		Assert.StartsWith("Winner: ", resultText.text);
	}

	[Theory]
	[InlineData("Rock")]
	[InlineData("Scissors")]
	[InlineData("Paper")]
	[InlineData("Lizard")]
	public void GameManagerScoresEachRoundAgainstTheLoggedPick(string selection) {
		GUIText resultText = ResultText();
		GameManager manager = resultText.GetComponent<GameManager>();
		Engine.Frame(0.02f);
		int player = Array.IndexOf(new[] { "Rock", "Scissors", "Paper" }, selection);
		int[] counts = new int[3];
		for (int round = 0; round < 30; round++) {
			int pick = int.Parse(Logged(() => manager.OnSelection(selection)).Single());
			// Indices follow the example's order, 0 rock, 1 scissors, 2 paper: the player wins
			// when the pick is one step on, as Paper beats Rock with (2 + 1) % 3 = 0; Lizard,
			// index -1, loses every round.
			int outcome = player == pick ? 2 : player >= 0 && (player + 1) % 3 == pick ? 0 : 1;
			counts[outcome]++;
			string winner = new[] { "You Win", "You Lose", "A Draw" }[outcome];
			Assert.Equal($"Winner: {winner}\nW: {counts[0]} L: {counts[1]} D: {counts[2]}", resultText.text);
		}
	}
}
