/*
 * Each frame, pushes the owner folk's horizontal control fully toward a target object along the
 * owner's planet tangent, never finishing while the state is active.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Character), Tooltip("Sets input on Folk.")]
	public class FolkHorizontalInputTowardObject : FsmStateAction
	{
		[Tooltip("The folk to apply input on.")]
		public FsmOwnerDefault myFolk;
		[Tooltip("The target folk."), UIHint(UIHint.Variable)]
		public FsmGameObject targetObj;
		[Tooltip("The multiplier value for our horizontal control.")]
		public FsmFloat multiplierValue;
		
		private Folk myF;
		private Transform targetT;
		
		public override void OnEnter()
		{
			myF = Fsm.GetOwnerDefaultTarget(myFolk).GetComponent<Folk>();
			targetT = targetObj.Value.transform;
		}
		
		public override void OnUpdate()
		{
			float x = multiplierValue.Value * Vector3.Dot(targetT.position - myF.MyTransform.position, myF.LastPlanetTangent);
			// Only the sign is kept, giving full -1 or 1 input; a negative multiplierValue
			// reverses the direction, and Mathf.Sign(0) gives 1.
			myF.Control_HorizontalAxis = Mathf.Sign(x);
		}
	}
}
