/*
 * Plays a song and sets its pitch each frame from the speed of the player's Shu rigidbody,
 * interpolating linearly between pitchAtZeroVelocity and pitchAtMaxVelocity. The Shu is found
 * lazily by the Player tag, and updates do nothing until it exists; the action never finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Audio), Tooltip("Change the pitch of a song over time.")]
	public class PlaySoundPitchBasedOnShuVelocity : FsmStateAction
	{
		[Tooltip("The song.")]
		public AudioSource song;

		[Tooltip("The pitch when not moving.")]
		public float pitchAtZeroVelocity;

		[Tooltip("The pitch when at max velocity.")]
		public float pitchAtMaxVelocity;

		[Tooltip("No speed values above this one are considered.")]
		public float maxVelocity;
		
		[Tooltip("Whether to loop the main song or not.")]
		public bool doLoop = true;
		
		bool doTransitionUp;
		
		Shu myShu;
		
		public override void OnEnter()
		{
			if(song == null){
				Debug.Log("You need to assign an Audio Source for the song");
				return;
			}
			song.loop = doLoop;
			
			song.Play();

			if(pitchAtZeroVelocity < pitchAtMaxVelocity)
			{
				doTransitionUp = true;
			}
			else
			{
				doTransitionUp = false;	
			}
		}

		public override void OnUpdate()
		{
			if(song == null)
			{
				return;
			}
			
			if(myShu == null)
			{
				FindPlayer();
				return;
			}
			
			if(doTransitionUp == true)
			{
				// Speed is capped at maxVelocity; e.g. pitches 1 and 2 with maxVelocity 10 give
				// 1.5 at speed 5 and 2 at speed 20.
				float speedFactor = myShu.rigidbody.velocity.magnitude / maxVelocity;
				
				if(speedFactor > 1)
				{
					speedFactor = 1;
				}
				
				song.pitch = ((pitchAtMaxVelocity - pitchAtZeroVelocity) * speedFactor) + pitchAtZeroVelocity;
			}
			else
			{
				float speedFactor = myShu.rigidbody.velocity.magnitude / maxVelocity;
				
				if(speedFactor > 1)
				{
					speedFactor = 1;
				}
				
				song.pitch = ((pitchAtMaxVelocity - pitchAtZeroVelocity) * speedFactor) + pitchAtZeroVelocity;	
			}
		}
		
		/// <summary>
		/// Called each frame until a Player-tagged object with a Shu component is found.
		/// </summary>
		void FindPlayer()
		{
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			if(player != null)
			{
				myShu = player.GetComponent<Shu>();
			}
		}
	}
}
