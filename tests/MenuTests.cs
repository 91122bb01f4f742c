using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-ins keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scene is built as the example builds it; what the stand-ins log is read back.
public class MenuTests {
	/// <summary>
	/// Debug.Log writes to Console, so every log line of the test lands here.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public MenuTests() {
		// Saved values and the loaded level are statics and would otherwise carry over from
		// earlier tests or from PlayerPrefs.txt.
		PlayerPrefs.DeleteAll();
		Application.loadedLevel = 0;
		Console.SetOut(log);
	}

	static MainMenu StartMenu() {
		MainMenu menu = Program.BuildMenu();
		menu.gameObject.SendMessage("Start");
		return menu;
	}

	static void Tap(MainMenu menu, GUITexture button) {
		Program.Tap(menu, button, TouchPhase.Ended);
	}

	/// <summary>
	/// Matching lines in the order they were written.
	/// </summary>
	string[] Logged(string prefix) {
		return log.ToString().Split('\n').Where(line => line.StartsWith(prefix)).ToArray();
	}

	[Fact]
	public void StartSizesTheMenuToTheScreen() {
		MainMenu menu = StartMenu();
		Assert.Equal(61, menu.resumeText.fontSize);
		foreach (GUITexture button in new GUITexture[] { menu.back, menu.forward, menu.play }) {
			Assert.Equal(new Rect(0, 0, 144, 144), button.pixelInset);
		}
		Assert.Equal(new Rect(0, 0, 720, 1280), menu.background.pixelInset);
	}

	[Fact]
	public void StartShowsTheSavedHighestLevel() {
		PlayerPrefs.SetInt("level", 3);
		MainMenu menu = StartMenu();
		Assert.Equal("3", menu.levelNumber.text);
		Assert.Equal("3", menu.levelNumberShadow.text);
	}

	[Fact]
	public void StartAsksForTheStartupAdOnFirstLaunchOnly() {
		StartMenu();
		// With no lastloadedLevel saved, this counts as the first launch. Clearing the log and
		// saving lastloadedLevel 1 then makes the second Start a later launch.
		Assert.Equal(new string[] { "ad CacheChartboostStartupAd", "ad CacheInterstitialNew", "ad ShowChartboostStartupAd" }, Logged("ad "));
		log.GetStringBuilder().Clear();
		PlayerPrefs.SetInt("lastloadedLevel", 1);
		StartMenu();
		Assert.Equal(new string[] { "ad CacheInterstitialNew", "ad ShowAdsMainMenu" }, Logged("ad "));
	}

	[Fact]
	public void AdCallsWithoutAdsObjectSendNothingThenLookItUpAgain() {
		MainMenu menu = Program.BuildMenu();
		GameObject ads = GameObject.FindGameObjectWithTag("adsObject");
		// GameObject keeps every object ever made in a static list, so objects tagged by earlier
		// tests must be untagged too.
		for (GameObject tagged = ads; tagged != null; tagged = GameObject.FindGameObjectWithTag("adsObject")) {
			tagged.tag = "Untagged";
		}
		menu.gameObject.SendMessage("Start");
		ads.tag = "adsObject";
		// The first call finds no ads object and logs nothing. Once the object is tagged again,
		// the second call is expected to find it.
		menu.ShowMoreGamesAd();
		Assert.Empty(Logged("ad "));
		menu.ShowMoreGamesAd();
		Assert.Equal(new string[] { "ad Show_More_Apps" }, Logged("ad "));
	}

	[Fact]
	public void StartRegistersAndPlaysTheMenuMusicBySavedSetting() {
		MainMenu menu = StartMenu();
		// Start is expected to register a handler named HandleNotification with GameThrive.
		Assert.Equal("HandleNotification", GameThrive.handler.Method.Name);
		Assert.Same(menu.music, menu.musicPlayer.clip);
		Assert.True(menu.musicPlayer.loop);
		Assert.True(menu.musicPlayer.isPlaying);
		Assert.Same(menu.musicOn, menu.musicButton.texture);
		// A saved music 0 makes a fresh menu start muted.
		PlayerPrefs.SetInt("music", 0);
		menu = StartMenu();
		Assert.Same(menu.musicOff, menu.musicButton.texture);
		Assert.Equal(0, menu.musicPlayer.volume);
	}

	[Fact]
	public void BackAndForwardStayBetweenZeroAndTheHighestLevel() {
		PlayerPrefs.SetInt("level", 1);
		MainMenu menu = StartMenu();
		// With level 1 saved, forward stays at 1, and back twice stops at 0.
		Tap(menu, menu.forward);
		Assert.Equal("1", menu.levelNumber.text);
		Tap(menu, menu.back);
		Tap(menu, menu.back);
		Assert.Equal("0", menu.levelNumber.text);
		Assert.Equal("0", menu.levelNumberShadow.text);
		Tap(menu, menu.forward);
		Assert.Equal("1", menu.levelNumberShadow.text);
	}

	[Fact]
	public void PlayAndResumeSaveTheSelectionAndLoadTheLevel() {
		PlayerPrefs.SetInt("level", 2);
		MainMenu menu = StartMenu();
		// Back selects level 1, so play saves 1. Resetting loadedLevel shows that resume loads
		// level 2 again while saving -1.
		Tap(menu, menu.back);
		Tap(menu, menu.play);
		Assert.Equal(1, PlayerPrefs.GetInt("selected"));
		Assert.Equal(2, Application.loadedLevel);
		Application.loadedLevel = 0;
		Tap(menu, menu.resume);
		Assert.Equal(-1, PlayerPrefs.GetInt("selected"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void MoreGamesRateAndPolicy() {
		MainMenu menu = StartMenu();
		Tap(menu, menu.moreGames);
		Assert.Equal("ad Show_More_Apps", Logged("ad ").Last());
		Tap(menu, menu.rateButton);
		menu.Policy();
		string[] opened = Logged("open ");
		// Rate opens its link before policy does, so the links appear in that order.
		Assert.Contains("store/apps/details", opened[0]);
		Assert.Contains("privacy-policy", opened[1]);
	}

	[Fact]
	public void MusicButtonFlipsTextureVolumeAndSetting() {
		MainMenu menu = StartMenu();
		Tap(menu, menu.musicButton);
		Assert.Same(menu.musicOff, menu.musicButton.texture);
		Assert.Equal(0, menu.musicPlayer.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
		Tap(menu, menu.musicButton);
		Assert.Same(menu.musicOn, menu.musicButton.texture);
		Assert.Equal(1, menu.musicPlayer.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("music", 1));
	}

	[Fact]
	public void ButtonsActOnReleaseOfTheFirstTouchWithAClick() {
		MainMenu menu = StartMenu();
		// A Began touch does nothing. Neither does a frame whose first touch lies away from play,
		// even with play under the second touch, and no click sounds. Only a released single touch
		// on play loads level 2 with one click.
		Program.Tap(menu, menu.play, TouchPhase.Began);
		Input.touches = new Touch[] { new Touch { position = new Vector2(0, 0), phase = TouchPhase.Ended }, new Touch { position = Program.Middle(menu.play), phase = TouchPhase.Ended } };
		menu.gameObject.SendMessage("Update");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Empty(Logged("play once"));
		Tap(menu, menu.play);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Single(Logged("play once click"));
	}
}
