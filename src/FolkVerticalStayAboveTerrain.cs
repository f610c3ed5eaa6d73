/*
 * Each frame the folk is lower off the world surface than maxHeight, sets upward vertical input
 * that grows as it descends.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Character), Tooltip("Sets input on Folk.")]
	public class FolkVerticalStayAboveTerrain : FsmStateAction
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
			if(myF.DistanceOffWorldSurface < maxHeight.Value)
			{
				// Gives 0 at maxHeight and 1 at minHeight or below; e.g. min 2, max 6, height 3
				// gives 0.75.
				myF.Control_VerticalAxis = Mathf.InverseLerp(maxHeight.Value, minHeight.Value, myF.DistanceOffWorldSurface);
			}			
		}
	}
}
