using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Audio), Tooltip("Play a song specifying two loop points")]
	public class PlaySongAdvancedLoop : FsmStateAction
	{
		public GameObject go;
		public bool doLoop;
		public int loopStartSample;
		public int loopEndSample = -1;

		private int safetySamples = 1000;


		public override void OnEnter()
		{
			if(go.audio.clip == null)
			{
				Debug.Log(go + " is missing an audio clip.  Please assign one.");
				return;
			}
			
			if(!doLoop)
			{
				go.audio.loop = false;
				go.audio.Play();
				
				Finish();
			}
			
			if(doLoop)
			{
				go.audio.Play();
			}
		}

		public override void OnUpdate()
		{
			if(go.audio.clip == null)
			{
				return;
			}
			
			// Jumps back to loopStartSample once playback is within safetySamples (1000) of
			// loopEndSample, or of the clip's end while that is -1. Example: an end of 44000 makes the
			// jump at sample 43000.
			if(go.audio.timeSamples >= ((loopEndSample < 0 ? go.audio.clip.samples : loopEndSample) - safetySamples))
			{
				Debug.Log("Sample just before loop: " + go.audio.timeSamples);
				
				go.audio.Stop();
				go.audio.timeSamples = loopStartSample;
				go.audio.Play();
				
				Debug.Log ("Sample just after loop: " + go.audio.timeSamples);
			}
		}
	}
}
