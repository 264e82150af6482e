// The host's part of the engine: the two scenes as the engine would load them.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	// The first scene: the object kept across scenes, with its sound and its prompt's textures.
	public static GameObject Launch()
	{
		GameObject go = new GameObject("gamelogic_engine");
		go.AddComponent<AudioSource>();
		gamelogic_engine engine = go.AddComponent<gamelogic_engine>();
		engine.txt_bg = new Texture();
		engine.txt_back = new Texture();
		engine.txt_exit = new Texture();
		engine._txt_rateus = new Texture();
		engine.txt_exit_text = new Texture();
		engine.txt_icon = new Texture();
		return go;
	}

	// The score scene: the objects that the board looks up, its ten icon buttons, and the board.
	public static List<GameObject> Board()
	{
		Application.LoadLevel("Submit Score");
		List<GameObject> objects = new List<GameObject>();
		foreach (string name in new[] { "UI Root", "UI Root (3D)", "NameSprite", "EditName", "SubmitButton", "Icon List", "Panel - SubmitBoard", "OkName" })
			objects.Add(new GameObject(name));
		foreach (string name in new[] { "NameText", "NoticeBoardText", "ScoreText", "DefaultNameText", "ScoreLevel" })
		{
			objects.Add(new GameObject(name));
			objects[^1].AddComponent<UILabel>();
		}
		objects.Add(new GameObject("Character"));
		objects[^1].AddComponent<UISprite>();
		for (int i = 1; i <= 10; i++)
			new GameObject("character_" + i);
		new GameObject("SubmitScoreUI").AddComponent<SubmitScoreUI>();
		return objects;
	}
}
