/*
 * Copies the owner folk's horizontal control input into stickValue every frame while the state is
 * active; the Folk component is fetched once on entry and the action never finishes.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Character), Tooltip("Gets input from Folk.")]
	public class FolkGetHorizontalAxis : FsmStateAction
	{
		[Tooltip("The folk to apply input on.")]
		public FsmOwnerDefault myFolk;
		
		[UIHint(UIHint.Variable), Tooltip("The value to set our horizontal control to.")]
		public FsmFloat stickValue;
		
		private Folk folk;
		
		public override void OnEnter()
		{
			folk = Fsm.GetOwnerDefaultTarget(myFolk).GetComponent<Folk>();
		}

		public override void OnUpdate()
		{
			base.OnUpdate ();
			stickValue.Value = folk.Control_HorizontalAxis;			
		}
	}
}
