/*
 * Drives the level scripts one frame at a time through SendMessage, as the host does, and checks
 * the music player and the texture scroll.
 */
using UnityEngine;
using Xunit;

public class LevelTests {

	[Fact]
	public void MusicPlayerPlaysRandomClipsOneAfterAnother() {
		// PlayerPrefs is static and may hold values read from PlayerPrefs.txt, so it is cleared
		// first; music 0 is then expected to give volume 0.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("music", 0);
		GameObject level = new GameObject("level");
		MusicPlayer player = level.AddComponent<MusicPlayer>();
		player.music = new AudioClip[] { new AudioClip { name = "a" }, new AudioClip { name = "b" } };
		level.SendMessage("Start");
		Assert.Contains(player.musicPlayer.clip, player.music);
		Assert.False(player.musicPlayer.loop);
		Assert.Equal(0, player.musicPlayer.volume);
		Assert.True(player.musicPlayer.isPlaying);
		player.musicPlayer.Stop();
		// With the clip cleared, the last assert shows that Update picked a new clip.
		player.musicPlayer.clip = null;
		level.SendMessage("Update");
		Assert.True(player.musicPlayer.isPlaying);
		Assert.Contains(player.musicPlayer.clip, player.music);
	}

	[Fact]
	public void TextureMovementScrollsEachFrame() {
		GameObject level = new GameObject("level");
		Renderer renderer = level.AddComponent<Renderer>();
		TextureMovement movement = level.AddComponent<TextureMovement>();
		movement.moveSpeedx = 0.5f;
		movement.moveSpeed = 0.25f;
		// Two frames at 0.5 and 0.25 per frame give offsets 1 and 0.5.
		level.SendMessage("Update");
		level.SendMessage("Update");
		Vector2 offset = renderer.material.GetTextureOffset("_MainTex");
		Assert.Equal(1f, offset.x);
		Assert.Equal(0.5f, offset.y);
	}
}
