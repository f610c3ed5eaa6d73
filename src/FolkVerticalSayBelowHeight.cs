/*
 * Each frame the folk is higher off the world surface than minHeight, sets downward vertical input
 * that grows with its height.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Character), Tooltip("Sets input on Folk.")]
	public class FolkVerticalSayBelowHeight : FsmStateAction
	{
		[Tooltip("The folk to apply input on.")]
		public FsmOwnerDefault myFolk;
		
		[Tooltip("The min height.")]
		public FsmFloat minHeight;  
		public FsmFloat maxHeight;
		
		private Folk myF;
		
		public override void OnEnter()
		{
			myF = Fsm.GetOwnerDefaultTarget(myFolk).GetComponent<Folk>();
			
			if(myF == null)
			{
				Finish();
			}
		}
		
		public override void OnUpdate()
		{
			if(myF.DistanceOffWorldSurface > minHeight.Value)
			{
				// Gives 0 at minHeight and -1 at maxHeight or above; e.g. min 5, max 15, height 10
				// gives -0.5.
				myF.Control_VerticalAxis = -Mathf.InverseLerp(minHeight.Value, maxHeight.Value, myF.DistanceOffWorldSurface);
			}			
		}
	}
}
