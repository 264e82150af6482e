using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameLogicEngineTests : EngineTest
{
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void LaunchTellsTheHostAndGoesToTheMenuOnlyWhenFirstTimeEntryIsSaved(bool saved)
	{
		if (saved)
			PlayerPrefs.SetInt("FirstTimeEntry", 1);
		Scenes.Launch();
		EngineLoop.Frame();

		string[] host = { "host: setStickeez(0)", "host: hideAds(false)", "host: IntializeIntertital()", "host: set_AppId(YOUR_APP_ID)" };
		Assert.Equal(saved ? host.Append("LoadLevel Game Menu") : host, Lines());
		Assert.Equal(saved ? "Game Menu" : null, Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("gamelogic_engine"));
		Assert.NotNull(gamelogic_engine.ads_skin);
	}

	[Fact]
	public void PollAsksTheHostEverySecondWhileTheIntervalIs0()
	{
		Scenes.Launch();
		Frames(EngineLoop.FramesPerSecond);
		Assert.Equal(0, Count("getInterval"));
		EngineLoop.Frame();
		Assert.Equal(1, Count("getInterval"));
		Assert.Equal(1, Count("getStickyShow"));
		Frames(EngineLoop.FramesPerSecond);
		Assert.Equal(2, Count("getInterval"));
	}

	[Fact]
	public void FullAdAtEachIntervalAlternatingItsFlagAndStickyOnTheNextAction()
	{
		Environment.SetEnvironmentVariable("ADS_INTERVAL", "3");
		Scenes.Launch();
		Frames(3 * EngineLoop.FramesPerSecond);
		Assert.Equal(1, Count("getInterval"));
		for (int action = 1; action <= 6; action++)
		{
			Console.WriteLine("action " + action);
			gamelogic_engine.show_fulladscounter++;
			EngineLoop.Frame();
		}

		Assert.Equal(new[] { "action 1", "action 2", "action 3", "host: loadInterstital(false)", "action 4", "host: showStickeez()", "action 5", "action 6", "host: loadInterstital(true)" },
			Lines().Where(line => line.StartsWith("action") || line.Contains("Interstital(") || line.Contains("showStickeez")));
	}

	[Theory]
	[InlineData(null, 0, 1f)]
	[InlineData(0, 0, 0f)]
	[InlineData(0, 1, 0.2f)]
	public void VolumeFollowsTheSavedSoundAndTheOverride(int? sound, int checkSound, float volume)
	{
		if (sound != null)
			PlayerPrefs.SetInt("Sound", sound.Value);
		gamelogic_engine._CkechSound = checkSound;
		GameObject go = Scenes.Launch();
		EngineLoop.Frame();
		Assert.Equal(volume, go.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void ExitPromptButtonsScaleToTheScreen()
	{
		Scenes.Launch();
		Screen.SetResolution(1600, 960, true);
		gamelogic_engine.is_show_prompt = true;
		EngineLoop.Click(100, 780);
		EngineLoop.Frame();
		EngineLoop.Click(800, 780);
		EngineLoop.Frame();
		Assert.True(gamelogic_engine.is_show_prompt);
		EngineLoop.Click(1300, 780);
		EngineLoop.Frame();

		Assert.Contains("host: exit_Activity()", Lines());
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=actiongames.casual.ftb", Lines());
		Assert.False(gamelogic_engine.is_show_prompt);
		Assert.True(gamelogic_engine.is_active_menu);
	}

	[Fact]
	public void ResetChampionShipDeletesTheChampionshipKeysByItsRules()
	{
		string[] keys = Enumerable.Range(1, 4).SelectMany(c => Enumerable.Range(1, 7).SelectMany(i => new[] { $"IconId_{c}_{i}", $"NameId_{c}_{i}" })
			.Concat(Enumerable.Range(1, 4).Select(i => $"WinnerId_{c}_{i}")).Append("ObjectsActive_T" + c)).Append("UserAppearence").ToArray();
		foreach (string key in keys.Append("Sound"))
			PlayerPrefs.SetInt(key, 1);
		GameObject go = Scenes.Launch();
		go.SendMessage("ResetChampionShip");
		Assert.DoesNotContain(keys, PlayerPrefs.HasKey);
		Assert.True(PlayerPrefs.HasKey("Sound"));

		PlayerPrefs.SetInt("IconId_1_2", 1);
		go.SendMessage("ResetChampionShip");
		Assert.True(PlayerPrefs.HasKey("IconId_1_2"));
	}
}
