/*
 * Writes actionValue into the owner folk's shake control on entry, then either finishes or, when
 * everyFrame is true, keeps rewriting it on each update while the state is active.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Character), Tooltip("Sets input on Folk.")]
	public class FolkShakeInputToValue : FsmStateAction
	{
		[Tooltip("The folk to apply input on.")]
		public FsmOwnerDefault myFolk;
		
		[Tooltip("The value to set our action command to.")]
		public FsmBool actionValue;
		
		[Tooltip("Do it every frame?.")]
		public FsmBool everyFrame;
		
		Folk folk;
		
		public override void OnEnter()
		{
			folk = Fsm.GetOwnerDefaultTarget(myFolk).GetComponent<Folk>();
			
			if(folk != null)
			{
				folk.Control_Shake = actionValue.Value;
			}
			
			if(!everyFrame.Value)
			{
				Finish ();
			}
		}
		
		public override void OnUpdate()
		{
			if(folk != null)
			{
				folk.Control_Shake = actionValue.Value;
			}
		}
	}
}
