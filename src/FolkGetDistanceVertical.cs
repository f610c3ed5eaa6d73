/*
 * Stores, once on state entry, the target folk's offset from the owner folk projected onto the
 * owner's LastUpVector, then finishes.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Character), Tooltip("Returns the vertical distance between folk. Can be -ve or +ve.")]
	public class FolkGetDistanceVertical : FsmStateAction
	{
		[Tooltip("The first folk.")]
		public FsmOwnerDefault myFolk;
		[UIHint(UIHint.Variable), Tooltip("The target folk.")]
		public FsmGameObject targetFolk;
		[UIHint(UIHint.Variable)]
		public FsmFloat distanceVert;
		
		public override void OnEnter()
		{
			Folk me = Fsm.GetOwnerDefaultTarget(myFolk).GetComponent<Folk>();
			Folk partner = targetFolk.Value.GetComponent<Folk>();
			// Positive when the partner is on the side the up vector points to, negative below,
			// zero when level.
			distanceVert.Value = Vector3.Dot(partner.MyTransform.position - me.MyTransform.position, me.LastUpVector);
			Finish();
		}
	}
}
