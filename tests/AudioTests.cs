/*
 * Checks the audio scripts inside the simulated engine: each test starts a scene, builds only the
 * components it needs with Scene.Add, steps frames with Engine.Frame and then reads AudioSource
 * and PlayerPrefs state. Control wires a fresh AudioControl for each call, with two sources, two
 * clips in each list and a Music-tagged prefab, so no test shares audio objects with another.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AudioTests
{
	static AudioControl Control()
	{
		return Scene.Add<AudioControl>(a =>
		{
			a.backgroundSource = Scene.Add<AudioSource>();
			a.bikeSource = Scene.Add<AudioSource>();
			a.bgClips = new[] { Scene.Clip(), Scene.Clip() };
			a.bikeClips = new[] { Scene.Clip(), Scene.Clip() };
			a.MusicPrefab = Scene.Obj("Music", true, Scene.Obj("prefabs", false).transform);
			a.MusicPrefab.tag = "Music";
		});
	}

	[Fact]
	public void LevelAudioPlaysTheSceneClipAndTheBikeSoundPausesAndResumes()
	{
		Scene.Start();
		Scene.Add<Init>();
		Scene.Load("Level_02");
		AudioControl audio = Control();
		Engine.Frame();
		// In Level_02 the second entry of bgClips is the one expected on the background source.
		Assert.Same(audio.bgClips[1], audio.backgroundSource.clip);
		Assert.True(audio.backgroundSource.isPlaying);
		audio.bikeSource.PlayOneShot(audio.bikeSource.clip, 1);
		// The first PauseBikeSound call pauses the one-shot; the sound must stay stopped through
		// the following 120 frames, and the second call resumes it.
		audio.PauseBikeSound();
		Engine.Frame(120);
		Assert.False(audio.bikeSource.isPlaying);
		audio.PauseBikeSound();
		Assert.True(audio.bikeSource.isPlaying);
	}

	[Fact]
	public void AllSoundToggleRemovesAndBringsBackTheMusicAndMenuHasNoLevelAudio()
	{
		Scene.Start("Level_00");
		PlayerPrefs.SetInt("BGMusic", 1);
		AudioControl audio = Control();
		Engine.Frame();
		// Level_00 is the menu, where both level sources are expected to be destroyed, which makes
		// their Unity-style bool test false.
		Assert.False(audio.backgroundSource || audio.bikeSource);
		audio.CheckAllSound(true);
		Assert.Equal("Music(Clone)", GameObject.FindWithTag("Music").name);
		// Turning all sound on sets both Music and BGMusic to 1, so their sum is 2; turning it off
		// clears both and removes the clone after a frame.
		Assert.Equal(2, PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("BGMusic"));
		audio.CheckAllSound(false);
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("BGMusic"));
		Assert.Null(GameObject.FindWithTag("Music"));
	}

	[Fact]
	public void PlaylistNeverRepeatsATrackLastsAcrossLevelsAndEndsInTheMenu()
	{
		Scene.Start("Level_01");
		PlayerPrefs.SetString("LevelForLoad", "Level_01");
		PlayerPrefs.SetInt("Music", 1);
		AudioChangeTrack music = Scene.Add<AudioChangeTrack>(m => m.track = new[] { Scene.Clip(0.5f), Scene.Clip(0.5f), Scene.Clip(0.5f) }, Scene.Obj("music"));
		Scene.Add<AudioSource>(null, music.gameObject);
		int last = -1, changes = 0;
		// At 1/60 s per frame, 300 frames are 5 s of play, and 5 s of 0.5 s clips gives about ten
		// track ends, hence the allowed range of 9 to 11 changes of NumTrack.
		for (int i = 0; i < 300; i++)
		{
			Engine.Frame();
			int track = PlayerPrefs.GetInt("NumTrack");
			// The first two frames may pass before the playlist source starts playing.
			Assert.True(music.GetComponent<AudioSource>().isPlaying || i < 2);
			if (track != last) changes++;
			last = track;
		}
		Assert.InRange(changes, 9, 11);
		Scene.Load("Level_02");
		// The music object must survive a level-to-level load and be destroyed once the menu has
		// run a frame.
		Assert.True(music);
		Scene.Load("Level_00");
		Engine.Frame();
		Assert.False(music);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void DeathSoundPlaysOnlyWhileSoundIsOn(int sound)
	{
		Scene.Start("Level_01");
		PlayerPrefs.SetInt("BGMusic", sound);
		AudioDead dead = Scene.Add<AudioDead>(d => { d.source = Scene.Add<AudioSource>(); d.tracks = new[] { Scene.Clip() }; });
		dead.PlayDeadSound();
		// The death sound plays exactly when BGMusic is 1.
		Assert.Equal(sound == 1, dead.source.isPlaying);
	}
}
