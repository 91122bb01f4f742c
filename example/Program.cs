// Plays the Unity host's part: builds the main-menu scene, sends Start, then a frame for each tap
// named on the command line, and runs the level that a tap loads.
using System;
using System.Reflection;
using UnityEngine;

public static class Program {

	public static void Main(string[] args) {
		MainMenu menu = BuildMenu();
		menu.gameObject.SendMessage("Start");
		Console.WriteLine("level " + menu.levelNumber.text + ", music button " + menu.musicButton.texture.name);
		foreach (string tap in args) {
			if (tap == "policy") {
				// As the policy button's click would.
				menu.Policy();
			} else {
				Tap(menu, Button(menu, tap), TouchPhase.Ended);
			}
			Console.WriteLine("level " + menu.levelNumber.text + ", selected " + PlayerPrefs.GetInt("selected") + ", music " + PlayerPrefs.GetInt("music", 1) + ", volume " + menu.musicPlayer.volume);
			if (Application.loadedLevel == 2) {
				RunLevel();
				return;
			}
		}
	}

	// The ads object, then the menu with its click sound first and its elements placed so that no
	// two buttons overlap.
	public static MainMenu BuildMenu() {
		GameObject ads = new GameObject("ads");
		ads.tag = "adsObject";
		ads.AddComponent<AdsObject>();
		GameObject menuObject = new GameObject("MainMenu");
		menuObject.AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
		MainMenu menu = menuObject.AddComponent<MainMenu>();
		// No text is touched, so where the texts lie does not matter here.
		foreach (FieldInfo field in typeof(MainMenu).GetFields()) {
			if (field.FieldType == typeof(GUIText)) {
				field.SetValue(menu, Element<GUIText>(field.Name, 0, 0));
			}
		}
		menu.background = Element<GUITexture>("background", 0, 0);
		menu.resume = Element<GUITexture>("resume", 0.05f, 0.75f);
		menu.back = Element<GUITexture>("back", 0.05f, 0.5f);
		menu.play = Element<GUITexture>("play", 0.4f, 0.5f);
		menu.playSelected = Element<GUITexture>("playSelected", 0.15f, 0.45f);
		menu.forward = Element<GUITexture>("forward", 0.75f, 0.5f);
		menu.moreGames = Element<GUITexture>("moreGames", 0.05f, 0.2f);
		menu.rateButton = Element<GUITexture>("rateButton", 0.55f, 0.2f);
		menu.musicButton = Element<GUITexture>("musicButton", 0.85f, 0.8f);
		menu.musicOn = new Texture { name = "musicOn" };
		menu.musicOff = new Texture { name = "musicOff" };
		menu.music = new AudioClip { name = "menu music" };
		return menu;
	}

	static T Element<T>(string name, float x, float y) where T : Component, new() {
		GameObject element = new GameObject(name);
		element.transform.position = new Vector3(x, y, 0);
		return element.AddComponent<T>();
	}

	static GUITexture Button(MainMenu menu, string tap) {
		switch (tap) {
			case "resume": return menu.resume;
			case "back": return menu.back;
			case "forward": return menu.forward;
			case "play": return menu.play;
			case "moregames": return menu.moreGames;
			case "rate": return menu.rateButton;
			case "music": return menu.musicButton;
		}
		throw new ArgumentException("no button " + tap);
	}

	// One frame with a single touch in the middle of the button.
	public static void Tap(MainMenu menu, GUITexture button, TouchPhase phase) {
		Input.touches = new Touch[] { new Touch { position = Middle(button), phase = phase } };
		menu.gameObject.SendMessage("Update");
	}

	public static Vector2 Middle(GUITexture button) {
		Rect inset = button.pixelInset;
		Vector3 p = button.transform.position;
		return new Vector2(p.x * Screen.width + inset.x + inset.width / 2, p.y * Screen.height + inset.y + inset.height / 2);
	}

	// Level 2: a scrolling texture and the in-game music, whose clip ends between two frames.
	static void RunLevel() {
		GameObject level = new GameObject("level");
		level.AddComponent<Renderer>();
		TextureMovement movement = level.AddComponent<TextureMovement>();
		movement.moveSpeed = 0.01f;
		movement.moveSpeedx = 0.02f;
		MusicPlayer player = level.AddComponent<MusicPlayer>();
		player.music = new AudioClip[] { new AudioClip { name = "song 1" }, new AudioClip { name = "song 2" }, new AudioClip { name = "song 3" } };
		level.SendMessage("Start");
		for (int frame = 0; frame < 4; frame++) {
			if (frame == 2) {
				player.musicPlayer.Stop();
			}
			level.SendMessage("Update");
		}
		Vector2 offset = level.GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
		Console.WriteLine("texture offset " + offset.x + ", " + offset.y);
	}
}
