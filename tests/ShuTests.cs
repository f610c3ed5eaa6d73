using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class ShuTests : HostTest
{
	static Rigidbody MakeShu()
	{
		GameObject go = new GameObject("Shu");
		go.tag = "Player";
		go.AddComponent<Shu>();
		return go.AddComponent<Rigidbody>();
	}

	static AudioSource PitchedSong(float pitchAtZero, float pitchAtMax)
	{
		AudioSource song = Source();
		// Every pitched song uses a maxVelocity of 10, which the speeds in the tests below are
		// measured against.
		Run(song.gameObject, new PlaySoundPitchBasedOnShuVelocity { song = song, pitchAtZeroVelocity = pitchAtZero, pitchAtMaxVelocity = pitchAtMax, maxVelocity = 10f });
		return song;
	}

	[Fact]
	public void PlaySoundPitchBasedOnShuVelocityBlendsThePitchWithSpeed()
	{
		// The speed is 5, the length of (3, 4, 0), which is half of maxVelocity 10, so the pitch
		// lands halfway between 1 and 2: 1.5.
		MakeShu().velocity = new Vector3(3f, 4f, 0f);
		AudioSource song = PitchedSong(1f, 2f);
		Engine.Frames(2);
		Assert.True(song.isPlaying);
		Assert.Equal(1.5f, song.pitch, 4);
	}

	[Fact]
	public void ThePitchRunsFromRestToMaxInBothDirectionsCappedAtMaxVelocity()
	{
		Rigidbody shu = MakeShu();
		// The falling song's pitch drops as the speed rises, so it covers the other direction.
		AudioSource falling = PitchedSong(2f, 1f), rising = PitchedSong(1f, 2f);
		Engine.Frames(2);
		Assert.Equal(2f, falling.pitch);
		Assert.Equal(1f, rising.pitch);

		// Speed 20 is over maxVelocity 10, so both pitches stop at their max-velocity ends instead
		// of going past them.
		shu.velocity = new Vector3(0f, -20f, 0f);
		Engine.Frame();
		Assert.Equal(1f, falling.pitch);
		Assert.Equal(2f, rising.pitch);
	}

	[Fact]
	public void WithNoPlayerThePitchIsLeftAlone()
	{
		// No Shu object is made, so the pitch set by hand must survive three frames unchanged.
		AudioSource song = PitchedSong(1f, 2f);
		song.pitch = 0.8f;
		Engine.Frames(3);
		Assert.Equal(0.8f, song.pitch);
	}

	[Fact]
	public void ShuBlinkAnimationBlinksAtOnceThenAfterTheDrawnWait()
	{
		// With 0.25 s frames and a fixed 1 s interval, four frames pass without a blink after the
		// first one, and the next blink comes on the fifth.
		Time.deltaTime = 0.25f;
		GameObject go = new GameObject("ShuBody");
		go.AddComponent<ShuBody>();
		Animation animation = go.AddComponent<Animation>();
		Run(go, new ShuBlinkAnimation { minBlinkInterval = 1f, maxBlinkInterval = 1f });
		Engine.Frame();
		Assert.True(animation.IsPlaying("Blink"));

		animation.Stop();
		Engine.Frames(4);
		Assert.False(animation.IsPlaying("Blink"));
		Engine.Frame();
		Assert.True(animation.IsPlaying("Blink"));
	}

	[Fact]
	public void ShuChangeGameStateSetsTheInputMode()
	{
		ShuChangeGameState action = new ShuChangeGameState { newInputMode = GameState.InputMode.NoInput };
		Run(new GameObject("State"), action);
		Engine.Frame();
		Assert.Equal(GameState.InputMode.NoInput, GameState.inputMode);
		Assert.True(action.Finished);
		// inputMode is static, so it is set back to Normal for the tests that run later.
		GameState.inputMode = GameState.InputMode.Normal;
	}

	[Fact]
	public void ShuFaceHidePlaysFaceHideOnce()
	{
		GameObject go = new GameObject("ShuBody");
		go.AddComponent<ShuBody>();
		Animation animation = go.AddComponent<Animation>();
		ShuFaceHide action = new ShuFaceHide();
		Run(go, action);
		Engine.Frame();
		Assert.True(animation.IsPlaying("FaceHide"));
		Assert.True(action.Finished);
	}
}
