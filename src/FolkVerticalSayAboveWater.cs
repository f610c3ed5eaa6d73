/*
 * Each frame, sets upward vertical input that grows as the folk nears its nearest world's water
 * level, leaving the input untouched at or above maxHeight.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Character), Tooltip("Sets input on Folk.")]
	public class FolkVerticalSayAboveWater : FsmStateAction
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
			if(myF.LastNearestWorld == null)
			{
				return;
			}
			
			float h = myF.DistanceFromWorldCentre - myF.LastNearestWorld.terrainDescription.waterLevel;
			if(h < maxHeight.Value)
			{
				// h at maxHeight gives 0 and at or below minHeight gives 1; e.g. min 2, max 6, h 4
				// gives 0.5.
				myF.Control_VerticalAxis = Mathf.InverseLerp(maxHeight.Value, minHeight.Value, h);
			}			
		}
	}
}
