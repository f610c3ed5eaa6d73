/*
 * Stops the ParticleSystem on the configured object once, on state entry, and finishes in the same
 * frame without any per-frame work.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.GUI), Tooltip("Stop a particle effect.")]
	public class ParticleEffectStop : FsmStateAction
	{
		[RequiredField, Tooltip("Game Object containing a particle system."), CheckForComponent(typeof(ParticleSystem))]
		public FsmOwnerDefault particleSystemObj;
		
		ParticleSystem p;
		
		public override void OnEnter()
		{
			p = Fsm.GetOwnerDefaultTarget(particleSystemObj).GetComponent<ParticleSystem>();
			p.Stop ();
			Finish ();
		}
	}
}
