using System;
using System.IO;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static, like Unity's.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host's part for the tests: each test starts from an empty scene and builds what it
/// needs through the stand-in engine.
/// </summary>
public abstract class HostTest
{
	protected HostTest()
	{
		Engine.NewScene();
	}

	// Puts the actions in one state of an FSM on the owner; they are entered on the next frame.
	protected static void Run(GameObject owner, params FsmStateAction[] actions)
	{
		owner.AddComponent<PlayMakerFSM>().actions = actions;
	}

	protected static FsmOwnerDefault Specify(GameObject go)
	{
		return new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = Variable(go) };
	}

	protected static FsmGameObject Variable(GameObject go)
	{
		return new FsmGameObject { Value = go };
	}

	// What the run printed to the console, where Debug logs.
	protected static string Log(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			run();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static AudioSource Source(float length = 10f, int samples = 441000)
	{
		AudioSource source = new GameObject("Audio").AddComponent<AudioSource>();
		source.clip = new AudioClip { length = length, samples = samples };
		return source;
	}
}
