using UnityEngine;

/// <summary>
/// A character on a planet. The PlayMaker actions set and read its inputs; each frame it measures
/// where it stands against the nearest planet. Moving by its inputs is not done here.
/// </summary>
public class Folk : MonoBehaviour
{
	public float Control_HorizontalAxis;
	public float Control_VerticalAxis;
	public bool Control_Shake;

	public Transform MyTransform { get; private set; }
	public PlanetInstance LastNearestWorld { get; private set; }
	public float DistanceFromWorldCentre { get; private set; }
	public float DistanceOffWorldSurface { get; private set; }
	public Vector3 LastUpVector { get; private set; }
	public Vector3 LastPlanetTangent { get; private set; }

	void Awake()
	{
		MyTransform = transform;
	}

	void Update()
	{
		LastNearestWorld = PlanetInstance.FindNearestPlanetInstance(MyTransform.position);
		if(LastNearestWorld == null)
		{
			return;
		}
		
		Vector3 local = MyTransform.position - LastNearestWorld.MyTransform.position;
		DistanceFromWorldCentre = local.magnitude;
		LastUpVector = local.normalized;
		// A quarter turn clockwise from up in the XY plane: +X at the top of a planet.
		LastPlanetTangent = new Vector3(LastUpVector.y, -LastUpVector.x, 0f).normalized;
		DistanceOffWorldSurface = DistanceFromWorldCentre - LastNearestWorld.SampleSurfacePointLocal(local).magnitude;
	}
}
