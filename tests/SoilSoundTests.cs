/*
 * Checks the soil sound helpers and RecyclingCentre. Prefabs with a play-on-awake clip are
 * registered through Resources, the helpers are then called at chosen positions, and PlayedAt
 * finds which sound played by scanning for playing AudioSources at each spot. The reuse test puts
 * an instance away by hand and then asks for the same prefab again.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SoilSoundTests : HostTest
{
	static void PutSoilSound(string name)
	{
		GameObject prefab = new GameObject(name);
		AudioSource source = prefab.AddComponent<AudioSource>();
		source.clip = new AudioClip();
		source.playOnAwake = true;
		Resources.Put(prefab);
	}

	// The playing soil sound at the position, by its prefab's name.
	static string PlayedAt(Vector3 position)
	{
		foreach(AudioSource source in Object.FindObjectsOfType(typeof(AudioSource)))
		{
			// A match needs to be within 1e-4 of the position and still playing. Removing
			// "(Clone)" turns the instance name back into its prefab name, and null means nothing
			// played there.
			if((source.transform.position - position).magnitude < 1e-4f && source.isPlaying)
			{
				return source.gameObject.name.Replace("(Clone)", "");
			}
		}
		return null;
	}

	[Fact]
	public void EachCallPlaysAVariantThatDoesNotFollowItselfWithinItsSet()
	{
		for(int i = 1; i <= 4; i++)
		{
			PutSoilSound("RC_SoilSound" + i);
			PutSoilSound("RC_SoilSoundNormal" + i);
		}
		// A fixed seed makes the variant draws repeat from run to run.
		Random.seed = 7;
		List<string> nourish = new List<string>(), normal = new List<string>();
		for(int i = 0; i < 40; i++)
		{
			// Each call gets its own position, so PlayedAt cannot pick up a sound from an earlier
			// call.
			Vector3 a = new Vector3(i, 0f, 0f), b = new Vector3(i, 1f, 0f);
			EnvironmentSoilSounds.PlayNourishSound(a);
			EnvironmentSoilSounds.PlayNormalSound(b);
			nourish.Add(PlayedAt(a));
			normal.Add(PlayedAt(b));
		}
		for(int i = 1; i < 40; i++)
		{
			Assert.NotEqual(nourish[i - 1], nourish[i]);
			Assert.NotEqual(normal[i - 1], normal[i]);
		}
		Assert.Equal(new[] { "RC_SoilSound1", "RC_SoilSound2", "RC_SoilSound3", "RC_SoilSound4" }, new SortedSet<string>(nourish));
		Assert.Equal(new[] { "RC_SoilSoundNormal1", "RC_SoilSoundNormal2", "RC_SoilSoundNormal3", "RC_SoilSoundNormal4" }, new SortedSet<string>(normal));
	}

	[Fact]
	public void RecyclingCentreReusesAPutAwayInstance()
	{
		PutSoilSound("RC_SoilSound1");
		GameObject first = RecyclingCentre.CreateNew("RC_SoilSound1", new Vector3(1f, 0f, 0f));
		// Deactivating and stopping the instance is what counts as putting it away here.
		first.SetActive(false);
		first.audio.Stop();
		GameObject again = RecyclingCentre.CreateNew("RC_SoilSound1", new Vector3(2f, 0f, 0f));
		Assert.Same(first, again);
		Assert.True(again.activeSelf);
		Assert.True(again.audio.isPlaying);
		Assert.Equal(2f, again.transform.position.x);
		// The reused instance is active again, so a third call must make a new object.
		Assert.NotSame(again, RecyclingCentre.CreateNew("RC_SoilSound1", Vector3.up));
	}
}
