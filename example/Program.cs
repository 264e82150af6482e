// Runs the game's scripts from commands on standard input, one a line, a frame after each but
// show, in real time; README.md lists the commands.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

List<GameObject> board = new List<GameObject>();
GameObject engine = null;
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	int frames = 1;
	switch (words[0])
	{
		case "launch":
			engine = Scenes.Launch();
			break;
		case "frames":
			frames = int.Parse(words[1]);
			break;
		case "action":
			gamelogic_engine.show_fulladscounter++;
			break;
		case "prompt":
			gamelogic_engine.is_show_prompt = true;
			break;
		case "resolution":
			Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), true);
			break;
		case "click":
			EngineLoop.Click(float.Parse(words[1]), float.Parse(words[2]));
			break;
		case "board":
			test.PLAYER_CURRENT_SCORE = int.Parse(words[1]);
			board = Scenes.Board();
			break;
		case "type":
			GameObject.Find(words[1]).GetComponent<UILabel>().text = string.Join(" ", words[2..]);
			break;
		case "send":
			GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? GameObject.Find(words[3]) : null);
			break;
		case "show":
			frames = 0;
			Console.WriteLine("scene: " + (Application.loadedLevelName ?? "(first)") + ", volume: " + engine?.GetComponent<AudioSource>().volume);
			foreach (GameObject go in board)
				Console.WriteLine("  " + go.name + (go.activeSelf ? ": active " : ": inactive ") + (go.GetComponent<UILabel>()?.text ?? go.GetComponent<UISprite>()?.spriteName));
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			frames = 0;
			break;
	}
	for (int i = 0; i < frames; i++)
	{
		EngineLoop.Frame();
		Thread.Sleep(1000 / EngineLoop.FramesPerSecond);
	}
}
