/*
 * Starts the particle system on the configured object once, on state entry, and finishes
 * immediately, so the effect keeps playing after the state moves on.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.GUI), Tooltip("Trigger a particle effect.")]
	public class ParticleEffectPlay : FsmStateAction
	{
		[RequiredField, Tooltip("Game Object containing a particle system."), CheckForComponent(typeof(ParticleSystem))]
		public FsmOwnerDefault particleSystemObj;
		
		ParticleSystem p;
		
		public override void OnEnter()
		{
			p = Fsm.GetOwnerDefaultTarget(particleSystemObj).GetComponent<ParticleSystem>();
			p.Play ();
			Finish ();
		}
	}
}
