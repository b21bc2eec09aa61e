// The host's part for the rock-paper-scissors scene: builds it as the scene holds it, runs the
// first frame, then clicks the button with each label given and prints the round's result.
using System;
using System.Linq;
using UnityEngine;

GameObject result = new GameObject("Result");
GameManager manager = result.AddComponent<GameManager>();
manager.resultText = result.AddComponent<GUIText>();
foreach (string label in new[] { "Rock", "Paper", "Scissors" }) {
	GameObject button = new GameObject(label);
	button.AddComponent<GUIText>().text = label;
	button.AddComponent<TextButton>().manager = manager;
}
Engine.Frame(0.02f);

foreach (string label in args) {
	GameObject button = Engine.scene.FirstOrDefault(g => g.GetComponent<TextButton>() != null && g.guiText.text == label);
	if (button == null) {
		Console.WriteLine("No button reads " + label);
		continue;
	}
	Console.WriteLine("You pick " + label + "; the computer picks (0 rock, 1 scissors, 2 paper):");
	foreach (string message in new[] { "OnMouseEnter", "OnMouseDown", "OnMouseUp", "OnMouseExit" })
		button.SendMessage(message);
	Console.WriteLine(manager.resultText.text);
}
