using UnityEngine;

/// <summary>
/// A small round planet of the scene, its ground and water levels measured from its centre.
/// </summary>
public class PlanetInstance : MonoBehaviour
{
	public TerrainDescription terrainDescription = new TerrainDescription();

	public Transform MyTransform { get; private set; }

	void Awake()
	{
		MyTransform = transform;
	}

	/// <summary>
	/// The live planet whose centre is nearest, or null with none in the scene.
	/// </summary>
	public static PlanetInstance FindNearestPlanetInstance(Vector3 position)
	{
		PlanetInstance nearest = null;
		float nearestDistance = float.MaxValue;
		foreach(PlanetInstance planet in FindObjectsOfType(typeof(PlanetInstance)))
		{
			float distance = (planet.MyTransform.position - position).magnitude;
			if(distance < nearestDistance)
			{
				nearest = planet;
				nearestDistance = distance;
			}
		}
		return nearest;
	}

	/// <summary>
	/// The ground point, relative to the centre, in the direction of the given local point.
	/// </summary>
	public Vector3 SampleSurfacePointLocal(Vector3 local)
	{
		return local.normalized * terrainDescription.groundLevel;
	}
}

[System.Serializable]
public class TerrainDescription
{
	// Distances from the planet's centre.
	public float groundLevel;
	public float waterLevel;
}
