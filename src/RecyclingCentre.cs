using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hands out instances of prefabs by name. An instance that was put away (made inactive) is
/// reused before a new one is instantiated.
/// </summary>
public static class RecyclingCentre
{
	static Dictionary<string, List<GameObject>> instances = new Dictionary<string, List<GameObject>>();

	public static GameObject CreateNew(string name, Vector3 position)
	{
		List<GameObject> made;
		if(!instances.TryGetValue(name, out made))
		{
			made = new List<GameObject>();
			instances[name] = made;
		}
		
		GameObject g = made.Find(m => !m.activeSelf);
		if(g != null)
		{
			g.transform.position = position;
			g.SetActive(true);
			return g;
		}
		
		g = Object.Instantiate(Resources.Load(name), position, Quaternion.identity) as GameObject;
		made.Add(g);
		return g;
	}
}
