/*
 * Makes the ShuBody blink at random intervals between minBlinkInterval and maxBlinkInterval
 * seconds for as long as the state is active.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.GUI), Tooltip("Handle Shu's blinking.")]
	public class ShuBlinkAnimation : FsmStateAction
	{
		[RequiredField, Tooltip("Game Object to play the animation on."), CheckForComponent(typeof(ShuBody))]
		public FsmOwnerDefault gameObject;
		
		public float minBlinkInterval = 0.1f;
		public float maxBlinkInterval = 3f;
		ShuBody body;
		float myRandWaitTime;
		float timer;
		
		public override void OnEnter()
		{
			body = Fsm.GetOwnerDefaultTarget(gameObject).GetComponent<ShuBody>();
		}
		
		public override void OnUpdate()
		{
			// Timer and wait both start at 0, so the first update with Time.time above 0 blinks at
			// once; each blink then draws the next wait.
			if((Time.time - timer) > myRandWaitTime)
			{
				myRandWaitTime = Random.Range(minBlinkInterval, maxBlinkInterval);
				body.Blink();
				timer = Time.time;
			}
		}
		
		public override void Reset()
		{
			minBlinkInterval = 0.1f;
			maxBlinkInterval = 3f;
			myRandWaitTime = 0;
			timer = 0;
		}
	}
}
