/*
 * Each frame, sets isItAboveWater to whether the folk's distance from its nearest world's centre
 * exceeds that world's water level; while no nearest world is known the previous value stays.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Character), Tooltip("Checks if the folk is under water.")]
	public class FolkIsAboveWater : FsmStateAction
	{
		[Tooltip("The folk.")]
		public FsmOwnerDefault myFolk;
		
		[Tooltip("Set true if underwater, false otherwise.")]
		public FsmBool isItAboveWater;
		
		Folk folk;
		
		public override void OnEnter()
		{
			folk = Fsm.GetOwnerDefaultTarget(myFolk).GetComponent<Folk>();
			
			if(folk == null)
			{
				Finish ();
			}
		}
		
		public override void OnUpdate()
		{
			if(folk.LastNearestWorld != null)
			{
				isItAboveWater.Value = (folk.DistanceFromWorldCentre > folk.LastNearestWorld.terrainDescription.waterLevel);
			}	
		}
	}
}
