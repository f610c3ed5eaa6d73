/*
 * Plays a base song with a second layer kept in sync: while the base loops, the second layer
 * restarts at the base's position near each loop start, and its volume eases toward 0 while P or
 * three touches are held, toward 1 otherwise.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Audio), Tooltip("Play a song with two layers.")]
	public class PlaySongMultiLayer : FsmStateAction
	{
		[Tooltip("The base layer for the song in a compressed format.")]
		public AudioSource baseLayer;
		[Tooltip("The second layer in PCM format.")]
		public AudioSource secondLayer;
		[Tooltip("Whether to loop the main song or not.")]
		public bool doLoop = true;
		[Tooltip("How long it takes for the second layer to fade in and out.")]
		public float layerTransitionTime = 1.0f;
		int lastTouchCount;

		public override void OnEnter()
		{
			if(baseLayer == null)
			{
				Debug.Log("You need to assign an Audio Source for the base song");
				return;
			}
			
			baseLayer.loop = doLoop;
			secondLayer.loop = false;
			
			baseLayer.Play();
		}

		public override void OnUpdate()
		{
			if(baseLayer == null)
			{
				return;
			}
			
			// Repeats every frame the base is under 1000 samples and is the only call to
			// secondLayer.Play, so the layer plays only while doLoop is true.
			if(doLoop == true && baseLayer.timeSamples < 1000)
			{
				secondLayer.Stop ();
				secondLayer.timeSamples = baseLayer.timeSamples;
				secondLayer.Play ();
			}
			
			if(Input.GetKey(KeyCode.P) || Input.touchCount == 3)
			{
				if(secondLayer.volume <= 0.0f)
				{
					secondLayer.volume = 0.0f;
				}
				else
				{
					// With the default of 1.0, a full fade takes about one second.
					secondLayer.volume -= (1.0f / layerTransitionTime) * Time.deltaTime;
				}
			}
			else
			{
				if(secondLayer.volume >= 1.0f)
				{
					secondLayer.volume = 1.0f;
				}
				else
				{
					secondLayer.volume += (1.0f / layerTransitionTime) * Time.deltaTime;
				}
			}
			
			// L or a new four-finger touch moves both layers to 200000 samples before the end of the
			// base clip. Only the base is restarted here.
			if(Input.GetKeyDown(KeyCode.L) || (Input.touchCount == 4 && lastTouchCount != 4))
			{
				baseLayer.Stop();
				baseLayer.timeSamples = baseLayer.clip.samples - 200000;
				
				secondLayer.Stop();
				secondLayer.timeSamples = baseLayer.clip.samples - 200000;
				
				baseLayer.Play ();
			}
			// Storing the count makes a held four-finger touch trigger the jump only on the frame
			// it begins.
			lastTouchCount = Input.touchCount;
		}
	}
}
