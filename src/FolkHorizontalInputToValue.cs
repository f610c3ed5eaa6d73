/*
 * Writes stickValue into the owner folk's horizontal control once on state entry and finishes at
 * once, so the folk keeps that input until something else sets it.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Character), Tooltip("Sets input on Folk.")]
	public class FolkHorizontalInputToValue : FsmStateAction
	{
		[Tooltip("The folk to apply input on.")]
		public FsmOwnerDefault myFolk;
		
		[Tooltip("The value to set our horizontal control to.")]
		public FsmFloat stickValue;
		
		public override void OnEnter()
		{
			Folk folk = Fsm.GetOwnerDefaultTarget(myFolk).GetComponent<Folk>();
			folk.Control_HorizontalAxis = stickValue.Value;
			Finish();
		}
	}
}
