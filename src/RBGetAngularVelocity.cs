using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Character), Tooltip("Sets input on Folk.")]
	public class RBGetAngularVelocity : FsmStateAction
	{
		[Tooltip("The folk to apply input on.")]
		public FsmOwnerDefault myRBObject;
		
		[UIHint(UIHint.Variable), Tooltip("The RB rotation rate.")]
		public FsmVector3 rotationRate;
		
		private Rigidbody rb;
		
		public override void OnEnter()
		{
			rb = Fsm.GetOwnerDefaultTarget(myRBObject).GetComponent<Rigidbody>();
			
			if(rb != null)
			{
				rotationRate.Value = rb.angularVelocity;
			}
			else
			{
				Debug.LogWarning("No rigidbody present.");
				Finish();
			}
		}
		
		/// <summary>
		/// Runs every frame and, with a rigidbody, never finishes, so the variable tracks the current
		/// angular velocity while the state is active.
		/// </summary>
		public override void OnUpdate()
		{
			base.OnUpdate ();
			
			rotationRate.Value = rb.angularVelocity;
		}
	}
}
