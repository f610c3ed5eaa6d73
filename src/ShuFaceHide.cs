/*
 * Calls FaceHide on the owner's ShuBody once, on state entry, then finishes in the same frame with
 * no further per-frame action.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.GUI), Tooltip("Handle Shu's face alignment to the ground.")]
	public class ShuFaceHide : FsmStateAction
	{
		[RequiredField, Tooltip("Game Object to play the animation on."), CheckForComponent(typeof(ShuBody))]
		public FsmOwnerDefault animationObj;
		
		ShuBody body;
		
		public override void OnEnter()
		{
			body = Fsm.GetOwnerDefaultTarget(animationObj).GetComponent<ShuBody>();
			body.FaceHide();
			Finish ();
		}
	}
}
