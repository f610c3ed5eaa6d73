/*
 * Fades an NGUI label in from zero alpha, holds it, fades it out and then finishes; three flags
 * walk the update through these phases in order.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.GUI), Tooltip("Fade NGUI text in and out.")]
	public class NGUIFadeTextInAndOut : FsmStateAction
	{
		[RequiredField, Tooltip("Game Object containing an NGUI label."), CheckForComponent(typeof(UILabel))]
		public FsmOwnerDefault labelObj;
		
		UILabel label;
		bool doDisplay;
		bool doFadeOut;
		float displayTimer;
		
		public float fadeInTime = 2;
		public float displayTime = 3;
		public float fadeOutTime = 2;
		bool doFadeIn = true;
		
		public override void OnEnter()
		{
			label = Fsm.GetOwnerDefaultTarget(labelObj).GetComponent<UILabel>();
			label.alpha = 0f;
			doFadeIn = true;
		}
		
		public override void OnUpdate()
		{
			if(doFadeIn)
			{
				// Alpha rises at 1/fadeInTime per second, so the default of 2 reaches full alpha
				// in about 2 seconds.
				label.alpha += (1f / fadeInTime) * Time.deltaTime;
				if(label.alpha >= 1f)
				{
					doFadeIn = false;
					doDisplay = true; 
					// The hold time is measured from the frame on which alpha reached 1.
					displayTimer = Time.time;
				}
			}
			else if(doDisplay)
			{
				if((Time.time - displayTimer) > displayTime)
				{
					doDisplay = false;
					doFadeOut = true;
				}
			}
			else if(doFadeOut)
			{
				label.alpha -= (1f / fadeOutTime) * Time.deltaTime;
				if(label.alpha <= 0f)
				{
					doFadeOut = false;
					Finish();
				}
			}			
		}
	}
}
