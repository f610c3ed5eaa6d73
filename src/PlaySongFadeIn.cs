/*
 * Starts a song at startVolume and ramps its volume linearly toward targetVolume over fadeTime
 * seconds, finishing once the target is reached; the direction of the ramp is fixed on entry by
 * comparing the two volumes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Audio), Tooltip("Play a song with an optional fade at the beginning.")]
	public class PlaySongFadeIn : FsmStateAction
	{
		[Tooltip("The song, which can be set to loop or not.")]
		public AudioSource song;
		[Tooltip("The volume to begin at.")]
		public float startVolume;
		[Tooltip("The volume to end at.")]
		public float targetVolume;
		[Tooltip("The fade duration in seconds.")]
		public float fadeTime;
		bool doFadeIn;
		
		[Tooltip("Whether to loop the main song or not.")]
		public bool doLoop = true;

		public override void OnEnter()
		{
			if(song == null)
			{
				Debug.Log("You need to assign an Audio Source for the song");
				return;
			}

			if(startVolume < targetVolume)
			{
				doFadeIn = true;
			}
			else
			{
				doFadeIn = false;
			}
			
			song.Stop();
			song.loop = doLoop;
			song.volume = startVolume;
			song.Play();
		}

		public override void OnUpdate()
		{
			if(song == null)
			{
				return;
			}
			
			if(doFadeIn)
			{
				if(song.volume < targetVolume)
				{
					// The step is the whole volume span divided by fadeTime per second; e.g. 0 to
					// 1 over 4 s adds 0.25 per second.
					song.volume += ((targetVolume - startVolume) / fadeTime) * Time.deltaTime;
				}
				else
				{
					// Snapping to the target removes any overshoot from the last step.
					song.volume = targetVolume;
					Finish();
				}
			}
			else
			{
				if(song.volume > targetVolume)
				{
					song.volume -= ((startVolume - targetVolume) / fadeTime) * Time.deltaTime;
				}
				else
				{
					song.volume = targetVolume;
					Finish();
				}
			}
		}
	}
}
