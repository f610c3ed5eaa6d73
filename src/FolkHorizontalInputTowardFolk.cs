/*
 * Each frame, sets the owner folk's horizontal control toward a target folk from their separation
 * along the owner's planet tangent; with no target set, entry finishes at once.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Character), Tooltip("Sets input on Folk.")]
	public class FolkHorizontalInputTowardFolk : FsmStateAction
	{
		[Tooltip("The folk to apply input on.")]
		public FsmOwnerDefault myFolk;
		[Tooltip("The target folk."), UIHint(UIHint.Variable)]
		public FsmGameObject targetFolk;
		public FsmFloat stickValueMin;
		public FsmFloat stickValueMax;
		public FsmFloat distanceMin;
		public FsmFloat distanceMax;
		
		private Folk myF;
		private Folk targetF;
		public FsmFloat targetStickAddition;
		
		public override void OnEnter()
		{
			if(targetFolk.Value == null)
			{
				Finish ();
				return;
			}
			myF = Fsm.GetOwnerDefaultTarget(myFolk).GetComponent<Folk>();
			targetF = targetFolk.Value.GetComponent<Folk>();
		}
		
		public override void OnUpdate()
		{
			if(targetF != null && myF != null)
			{
				if(myF.MyTransform != null && targetF.MyTransform != null)
				{
					float dir = Vector3.Dot(targetF.MyTransform.position - myF.MyTransform.position, myF.LastPlanetTangent);
					// Distance maps linearly from distanceMin..distanceMax onto
					// stickValueMin..stickValueMax, signed toward the target, plus
					// targetStickAddition times the target's input, clamped to [-1, 1]; e.g.
					// sticks 0.2..1, distances 2..10, dir -6 with a target input of 0 gives -0.6.
					myF.Control_HorizontalAxis = Mathf.Clamp(Mathf.Lerp(stickValueMin.Value, stickValueMax.Value, Mathf.InverseLerp(distanceMin.Value, distanceMax.Value, Mathf.Abs(dir))) * Mathf.Sign(dir) + (targetStickAddition.Value * targetF.Control_HorizontalAxis), -1f, 1f);
				}
			}
		}
	}
}
