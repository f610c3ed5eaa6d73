/*
 * Tests for the music and sound actions. AudioSource here never plays by itself, so each test sets
 * time, timeSamples, keys or touches by hand between frames. It then checks playback, loop,
 * volume, pitch or position, and whether the action finished. A missing source or clip is checked
 * in the text that Log returns for the frame.
 */
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class AudioTests : HostTest
{
	[Fact]
	public void PlaySongPlaysTheIntroThenSchedulesTheSongNearItsEnd()
	{
		AudioSource intro = Source(10f), song = Source();
		PlaySong action = new PlaySong { songIntro = intro, song = song, doLoop = true };
		Run(new GameObject("Music"), action);
		Engine.Frame();
		// The intro plays once: its loop is cleared even though doLoop is true.
		Assert.True(intro.isPlaying);
		Assert.False(intro.loop);

		intro.time = 7.9f;
		Engine.Frame();
		Assert.False(song.isPlaying);
		Assert.False(action.Finished);

		// The song must start once the intro's time passes a point between 7.9 and 8.1 s, before
		// the intro ends, with loop taken from doLoop; only then does the action finish.
		intro.time = 8.1f;
		Engine.Frame();
		Assert.True(song.isPlaying);
		Assert.True(song.loop);
		Assert.True(action.Finished);
	}

	[Fact]
	public void PlaySongWithoutIntroPlaysAtOnceAndWithoutSongOnlyLogs()
	{
		AudioSource song = Source();
		PlaySong action = new PlaySong { song = song, doLoop = false };
		Run(new GameObject("Music"), action);
		// With no intro the song starts on the first frame, its loop following doLoop false, and
		// the action finishes.
		Engine.Frame();
		Assert.True(song.isPlaying);
		Assert.False(song.loop);
		Assert.True(action.Finished);

		PlaySong missing = new PlaySong { songIntro = Source() };
		Run(new GameObject("Silence"), missing);
		// With no song the message is logged, the intro stays silent and the action stays
		// unfinished.
		Assert.Contains("assign an Audio Source for the main song", Log(Engine.Frame));
		Assert.False(missing.songIntro.isPlaying);
		Assert.False(missing.Finished);
	}

	[Fact]
	public void PlaySongAdvancedLoopJumpsBackNearTheLoopEnd()
	{
		GameObject go = Source().gameObject;
		Run(go, new PlaySongAdvancedLoop { go = go, doLoop = true, loopStartSample = 5000, loopEndSample = 44000 });
		Engine.Frame();
		Assert.True(go.audio.isPlaying);

		// The jump point lies 1000 samples short of loopEndSample 44000: 42999 is left alone,
		// while 43000 goes back to loopStartSample 5000 and keeps playing.
		go.audio.timeSamples = 42999;
		Engine.Frame();
		Assert.Equal(42999, go.audio.timeSamples);

		go.audio.timeSamples = 43000;
		Log(Engine.Frame);
		Assert.Equal(5000, go.audio.timeSamples);
		Assert.True(go.audio.isPlaying);

		GameObject whole = Source().gameObject;
		// Without loopEndSample the jump is expected further on: 100000 stays and 440000 goes back
		// to 5000.
		Run(whole, new PlaySongAdvancedLoop { go = whole, doLoop = true, loopStartSample = 5000 });
		whole.audio.timeSamples = 100000;
		Engine.Frame();
		Assert.Equal(100000, whole.audio.timeSamples);
		whole.audio.timeSamples = 440000;
		Log(Engine.Frame);
		Assert.Equal(5000, whole.audio.timeSamples);
	}

	[Fact]
	public void PlaySongAdvancedLoopWithoutLoopPlaysOnceAndWithoutClipOnlyLogs()
	{
		GameObject go = Source().gameObject;
		go.audio.loop = true;
		PlaySongAdvancedLoop once = new PlaySongAdvancedLoop { go = go, loopEndSample = 44000 };
		Run(go, once);
		Engine.Frame();
		Assert.True(go.audio.isPlaying);
		Assert.False(go.audio.loop);
		Assert.True(once.Finished);

		GameObject empty = new GameObject("Empty");
		empty.AddComponent<AudioSource>();
		// A source without a clip is only logged and never played.
		Run(empty, new PlaySongAdvancedLoop { go = empty, doLoop = true });
		Assert.Contains("is missing an audio clip", Log(Engine.Frame));
		Assert.False(empty.audio.isPlaying);
	}

	[Fact]
	public void PlaySongFadeInRaisesTheVolumeOverTheFadeTime()
	{
		Time.deltaTime = 0.25f;
		AudioSource song = Source();
		PlaySongFadeIn action = new PlaySongFadeIn { song = song, startVolume = 0f, targetVolume = 1f, fadeTime = 1f };
		Run(song.gameObject, action);
		// Two frames of 0.25 s are half of the one-second fade, so the volume is halfway from 0 to
		// 1.
		Engine.Frames(2);
		Assert.True(song.isPlaying);
		Assert.Equal(0.5f, song.volume, 4);
		Assert.False(action.Finished);

		Engine.Frames(3);
		Assert.Equal(1f, song.volume);
		Assert.True(action.Finished);
	}

	[Fact]
	public void PlaySongFadeInFadesDown()
	{
		Time.deltaTime = 0.5f;
		AudioSource song = Source();
		PlaySongFadeIn down = new PlaySongFadeIn { song = song, startVolume = 1f, targetVolume = 0.5f, fadeTime = 1f };
		Run(song.gameObject, down);
		// One frame of 0.5 s is half the fade, halfway from 1 down to 0.5.
		Engine.Frame();
		Assert.Equal(0.75f, song.volume);
		Assert.False(down.Finished);
		Engine.Frames(2);
		Assert.Equal(0.5f, song.volume);
		Assert.True(down.Finished);
	}

	[Fact]
	public void PlaySongMultiLayerFadesTheSecondLayerAndJumpsNearTheEnd()
	{
		Time.deltaTime = 0.25f;
		AudioSource baseLayer = Source(), secondLayer = Source();
		Run(baseLayer.gameObject, new PlaySongMultiLayer { baseLayer = baseLayer, secondLayer = secondLayer, layerTransitionTime = 1f });
		baseLayer.timeSamples = 500;
		Input.heldKeys.Add(KeyCode.P);
		// With P held the second layer is set to the base's sample, 500, and falls from volume 1
		// by 0.25 a frame (0.25 s over a 1 s transition): 0.5 after two frames, 0 after five.
		Engine.Frames(2);
		Assert.True(baseLayer.isPlaying);
		Assert.Equal(500, secondLayer.timeSamples);
		Assert.True(secondLayer.isPlaying);
		Assert.Equal(0.5f, secondLayer.volume, 4);
		Engine.Frames(3);
		Assert.Equal(0f, secondLayer.volume);

		Input.heldKeys.Clear();
		// With three touches and no key held, the layer stays at 0.
		Input.touchCount = 3;
		Engine.Frame();
		Assert.Equal(0f, secondLayer.volume);

		// With neither P nor touches, the layer rises by one 0.25 step.
		Input.touchCount = 0;
		Engine.Frame();
		Assert.Equal(0.25f, secondLayer.volume, 4);

		// L pressed this frame moves both layers to the same sample, 441000 − 200000, and leaves
		// the base playing.
		Input.keysDown.Add(KeyCode.L);
		Engine.Frame();
		Assert.Equal(441000 - 200000, baseLayer.timeSamples);
		Assert.Equal(441000 - 200000, secondLayer.timeSamples);
		Assert.True(baseLayer.isPlaying);
	}

	[Fact]
	public void PlaySoundRandPitchPlaysWithinTheBoundsClampedToThree()
	{
		AudioSource sound = Source();
		PlaySoundRandPitch action = new PlaySoundRandPitch { sound = sound, minPitch = 1.2f, maxPitch = 1.4f };
		Run(sound.gameObject, action);
		Engine.Frame();
		Assert.InRange(sound.pitch, 1.2f, 1.4f);
		Assert.True(sound.isPlaying);
		Assert.True(action.Finished);

		PlaySoundRandPitch wide = new PlaySoundRandPitch { sound = Source(), minPitch = -5f, maxPitch = 7f };
		Run(wide.sound.gameObject, wide);
		Engine.Frame();
		// Bounds outside ±3 are clamped in the action's own fields, and the pitch falls within
		// them.
		Assert.Equal(-3f, wide.minPitch.Value);
		Assert.Equal(3f, wide.maxPitch.Value);
		Assert.InRange(wide.sound.pitch, -3f, 3f);
	}
}
