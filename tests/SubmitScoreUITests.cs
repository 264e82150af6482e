using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

public class SubmitScoreUITests : EngineTest
{
	// The game's https score URL reaches this machine only through the proxy setting, read once by
	// HttpClient; the score server's certificate goes where Tests.runsettings's SSL_CERT_FILE points.
	static readonly string proxy = "http://127.0.0.1:" + FreePort();
	static readonly string certificate = Environment.GetEnvironmentVariable("SSL_CERT_FILE");
	List<GameObject> board;

	static SubmitScoreUITests() => Environment.SetEnvironmentVariable("https_proxy", proxy);

	static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	void Open(int score)
	{
		test.PLAYER_CURRENT_SCORE = score;
		board = Scenes.Board();
		EngineLoop.Frame();
	}

	GameObject Named(string name) => board.Find(go => go.name == name);

	string Text(string name) => Named(name).GetComponent<UILabel>().text;

	void Send(string method, GameObject argument = null) => GameObject.Find("SubmitScoreUI").SendMessage(method, argument);

	// Types a name and submits, then runs frames until the server's answer is shown (5 s at most).
	void Submit(string name)
	{
		GameObject.Find("NameText").GetComponent<UILabel>().text = name;
		Send("submitButtonClick");
		for (int i = 0; i < 500 && Text("NoticeBoardText") == "Submitting Score..."; i++)
		{
			EngineLoop.Frame();
			Thread.Sleep(10);
		}
	}

	[Fact]
	public void NewBestIsSavedAndShownOnTheNewBestBoard()
	{
		PlayerPrefs.SetString("ScoreId", "1200");
		Open(2500);
		Assert.Equal("2500", PlayerPrefs.GetString("ScoreId"));
		Assert.True(Named("UI Root (3D)").activeSelf);
		Assert.False(Named("UI Root").activeSelf);
		Assert.Equal("2500", Text("ScoreText"));
	}

	[Fact]
	public void LowerScoreShowsThePlainResultAndTheSavedName()
	{
		PlayerPrefs.SetString("ScoreId", "3000");
		PlayerPrefs.SetString("NameId", "Ann");
		Open(2500);
		Assert.Equal("3000", PlayerPrefs.GetString("ScoreId"));
		Assert.True(Named("UI Root").activeSelf);
		Assert.False(Named("UI Root (3D)").activeSelf);
		Assert.Equal("2500", Text("ScoreLevel"));
		Assert.Equal("Ann", Text("DefaultNameText"));
		Assert.False(Named("NameSprite").activeSelf);
	}

	[Fact]
	public void CharacterButtonSetsTheCharacterSprite()
	{
		Open(2500);
		Send("character_id", GameObject.Find("character_7"));
		Assert.Equal("character_7", Named("Character").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void EditShowsTheNameField()
	{
		PlayerPrefs.SetString("NameId", "Ann");
		Open(2500);
		Send("editButtonClick");
		Assert.True(Named("NameSprite").activeSelf);
		Assert.False(Named("DefaultNameText").activeSelf);
		Assert.False(Named("EditName").activeSelf);
		Assert.Equal("Ann", Text("NameText"));
	}

	[Theory]
	[InlineData(999, "1")]
	[InlineData(2500, "3")]
	[InlineData(4000, "5")]
	public void SubmitPostsTheScoreWithItsStars(int score, string star)
	{
		using WebApplication server = ScoreServer.Start(proxy, certificate);
		Open(score);
		Send("character_id", GameObject.Find("character_4"));
		Submit("Bob");
		Assert.Equal("Submit Score Successfully!!!", Text("NoticeBoardText"));
		Assert.Contains(Lines(), line => line.StartsWith("score server:") && line.Contains("name=Bob score=" + score + " iconid=4 star=" + star + " "));
		Assert.Equal("Bob", PlayerPrefs.GetString("NameId"));
	}

	[Fact]
	public void SubmitPostsNothingWithoutAName()
	{
		using WebApplication server = ScoreServer.Start(proxy, certificate);
		Open(2500);
		Submit("Enter Name");
		Frames(EngineLoop.FramesPerSecond);
		Assert.False(Named("NoticeBoardText").activeSelf);
		Assert.Equal(0, Count("name="));
	}

	[Fact]
	public void SubmitAsksToTryLaterWhenTheServerCannotBeReached()
	{
		Open(2500);
		Submit("Bob");
		Assert.Equal("Please try after sometime...", Text("NoticeBoardText"));
	}

	[Theory]
	[InlineData("closeButtonClick")]
	[InlineData("okButtonClick")]
	public void CloseAndOkGoBackToTheResult(string button)
	{
		Open(2500);
		Send(button);
		Assert.True(Named("UI Root").activeSelf);
		Assert.False(Named("UI Root (3D)").activeSelf);
	}

}
