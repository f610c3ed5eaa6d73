/*
 * Plays a main song, optionally after an intro that entry starts alone; updates then schedule the
 * song to begin where the intro ends and finish once the song is playing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Audio), Tooltip("Play a song with an optional intro.")]
	public class PlaySong : FsmStateAction
	{
		[Tooltip("The intro piece for the song (optional).")]
		public AudioSource songIntro;
		
		[Tooltip("The main song, which can be set to loop or not.")]
		public AudioSource song;
		
		[Tooltip("Whether to loop the main song or not.")]
		public bool doLoop = true;

		public override void OnEnter()
		{
			if(song == null){
				Debug.Log("You need to assign an Audio Source for the main song");
				return;
			}
			
			if(songIntro != null)
			{
				songIntro.Stop();
				song.Stop();
				songIntro.Play();
				songIntro.loop = false;
			}
			else
			{
				song.Stop();
				song.loop = doLoop;
				song.Play();
			}
		}

		public override void OnUpdate()
		{
			if(song == null)
			{
				return;
			}
			
			if(songIntro != null && songIntro.time > songIntro.clip.length - 2)
			{
				// Within 2 s of the intro's end, the start is set to the intro's remaining time
				// from now; e.g. a 30 s intro at 28.5 s schedules the song 1.5 s ahead.
				song.PlayScheduled(AudioSettings.dspTime + songIntro.clip.length - songIntro.time);
				song.loop = doLoop;
			}

			if(song.isPlaying)
			{
				Finish();
			}
		}
	}
}
