using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Character), Tooltip("Spawn an object at a position relative to the given Folk.")]
	public class FolkSpawnObjectRelative : FsmStateAction
	{
		[Tooltip("The given object to search from, presumbed to be a folk.")]
		public FsmOwnerDefault sourceObject;
		[Tooltip("The prefab to spawn.")]
		public FsmGameObject prefabToSpawn;
		[UIHint(UIHint.Variable), Tooltip("The object that was instantiated.")]
		public FsmGameObject instance;
		[Tooltip("The angle around the planet from the given folk.")]
		public FsmFloat angleAroundThePlanet;
		[Tooltip("Displacement above planet.")]
		public FsmFloat displacementAbovePlanet;
		
		public override void OnEnter()
		{
			Transform t = Fsm.GetOwnerDefaultTarget(sourceObject).transform;
			PlanetInstance planet = PlanetInstance.FindNearestPlanetInstance(t.position);
			Vector3 netPosition = t.position - planet.MyTransform.position;
			// Rotates the folk's offset from the planet centre about the Z axis by the given angle
			// in degrees.
			Vector3 spawnPosition = Quaternion.AngleAxis(angleAroundThePlanet.Value, Vector3.forward) * netPosition;
			// Vector3.Angle is unsigned (0 to 180), so it is negated right of up, where the Z
			// rotation turns clockwise. It is taken before the surface sampling.
			float angle = Vector3.Angle(Vector3.up, spawnPosition) * (spawnPosition.x > 0f ? -1f : 1f);
			spawnPosition = planet.SampleSurfacePointLocal(spawnPosition);
			// Pushes the sampled point outward from the planet centre.
			spawnPosition = spawnPosition + (spawnPosition.normalized * displacementAbovePlanet.Value);
			instance.Value = UnityEngine.Object.Instantiate(prefabToSpawn.Value, planet.MyTransform.position + spawnPosition, Quaternion.Euler(0f, 0f, angle)) as GameObject;
			Finish();
		}
	}
}
