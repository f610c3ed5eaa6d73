/*
 * Plays a sound once, on state entry, at a random pitch between minPitch and maxPitch, then
 * finishes.
 */
using UnityEngine;
using System;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Audio), Tooltip("Play a sound with a pitch in a random range")]
	public class PlaySoundRandPitch : FsmStateAction
	{
		[Tooltip("The song to stop.")]
		public AudioSource sound;
		
		[HasFloatSlider(-3f, 3f)]
		public FsmFloat minPitch;
		[HasFloatSlider(-3f, 3f)]
		public FsmFloat maxPitch;

		public override void Reset()
		{
			minPitch = 0.1f;
			maxPitch = 1f;
		}

		// Code that runs on entering the state.
		public override void OnEnter()
		{
			DoPlayRandPitch();
		
			Finish();
		}
		
		void DoPlayRandPitch()
		{
			if(sound == null)
			{
				Debug.Log("You need to assign an Audio Clip.");
				return;	
			}
			
			// Clamping writes back into the variables, keeping both within the slider's -3 to 3
			// range.
			minPitch.Value = Mathf.Clamp(minPitch.Value, -3f, 3f);
			maxPitch.Value = Mathf.Clamp(maxPitch.Value, -3f, 3f);
			// Reseeds Unity's generator from the current time's ticks, truncated to int, before
			// each pick.
			UnityEngine.Random.seed = (int)DateTime.Now.Ticks;
			sound.pitch = UnityEngine.Random.Range(minPitch.Value, maxPitch.Value);
			
			sound.Play();
		}
	}
}
