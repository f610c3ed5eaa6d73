/*
 * Sets the shared static GameState.inputMode to newInputMode on state entry and finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.GUI), Tooltip("Change the game state for Shu.")]
	public class ShuChangeGameState : FsmStateAction
	{
		public GameState.InputMode newInputMode;
		
		public override void OnEnter()
		{
			GameState.inputMode = newInputMode;
			Finish ();
		}
	}
}
