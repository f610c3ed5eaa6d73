/*
 * Tests for actions on components: an NGUI label's alpha, a particle system and a rigidbody. Each
 * test runs its action for some frames, then checks the plain component values and Finished.
 */
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

public class ComponentActionTests : HostTest
{
	[Fact]
	public void NGUIFadeTextInAndOutFadesInHoldsAndFadesOut()
	{
		Time.deltaTime = 0.5f;
		GameObject go = new GameObject("Label");
		UILabel label = go.AddComponent<UILabel>();
		label.alpha = 0.8f;
		NGUIFadeTextInAndOut action = new NGUIFadeTextInAndOut { fadeInTime = 2f, displayTime = 3f, fadeOutTime = 2f };
		Run(go, action);
		// 0.8 becomes 0.25 on the first frame: one 0.5 s step of the 2 s fade-in, counted up from
		// zero.
		Engine.Frame();
		Assert.Equal(0.25f, label.alpha);

		Engine.Frames(3);
		Assert.Equal(1f, label.alpha);
		Engine.Frames(7);
		Assert.Equal(1f, label.alpha);
		// The fade-out falls 0.25 a frame, and the action finishes only on the frame that alpha
		// reaches 0.
		Engine.Frames(3);
		Assert.Equal(0.25f, label.alpha);
		Assert.False(action.Finished);

		Engine.Frame();
		Assert.Equal(0f, label.alpha);
		Assert.True(action.Finished);

		// Reentering runs OnEnter again, which restarts the fade from zero.
		go.GetComponent<PlayMakerFSM>().ReenterState();
		Engine.Frame();
		Assert.Equal(0.25f, label.alpha);
		Assert.False(action.Finished);
	}

	[Fact]
	public void ParticleEffectPlayStartsTheSystem()
	{
		GameObject go = new GameObject("Sparks");
		ParticleSystem p = go.AddComponent<ParticleSystem>();
		ParticleEffectPlay action = new ParticleEffectPlay();
		Run(go, action);
		Engine.Frame();
		Assert.True(p.isPlaying);
		Assert.True(action.Finished);
	}

	[Fact]
	public void ParticleEffectStopStopsTheSystem()
	{
		GameObject go = new GameObject("Sparks");
		ParticleSystem p = go.AddComponent<ParticleSystem>();
		p.Play();
		// The FSM sits on another object, so the system can be reached only through the specified
		// target.
		ParticleEffectStop action = new ParticleEffectStop { particleSystemObj = Specify(go) };
		Run(new GameObject("Director"), action);
		Engine.Frame();
		Assert.False(p.isPlaying);
		Assert.True(action.Finished);
	}

	[Fact]
	public void RBGetAngularVelocityFollowsTheRigidbody()
	{
		GameObject go = new GameObject("Wheel");
		Rigidbody rb = go.AddComponent<Rigidbody>();
		rb.angularVelocity = new Vector3(1f, 2f, 3f);
		RBGetAngularVelocity action = new RBGetAngularVelocity();
		Run(go, action);
		Engine.Frame();
		Assert.Equal(3f, action.rotationRate.Value.z);

		rb.angularVelocity = new Vector3(0f, 0f, -4f);
		// The action never finishes and rereads the rigidbody each frame.
		Engine.Frame();
		Assert.Equal(-4f, action.rotationRate.Value.z);
		Assert.False(action.Finished);
	}

	[Fact]
	public void RBGetAngularVelocityWithoutRigidbodyWarns()
	{
		Run(new GameObject("Rock"), new RBGetAngularVelocity());
		Assert.Contains("No rigidbody present.", Log(Engine.Frame));
	}
}
