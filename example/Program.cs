using System;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

/// <summary>
/// The start. It plays the host's part: builds a small scene in code, a planet and two folk, and
/// runs one FSM state of Folk actions for a few frames, printing what they set each frame.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.NewScene();
		PlanetInstance planet = new GameObject("Planet").AddComponent<PlanetInstance>();
		planet.terrainDescription.groundLevel = 10f;
		planet.terrainDescription.waterLevel = 11f;

		GameObject partner = new GameObject("Partner");
		partner.transform.position = new Vector3(6f, 12f, 0f);
		partner.AddComponent<Folk>();

		GameObject me = new GameObject("Me");
		me.transform.position = new Vector3(0f, 10.2f, 0f);
		Folk folk = me.AddComponent<Folk>();

		FolkGetDistanceVertical distance = new FolkGetDistanceVertical { targetFolk = new FsmGameObject { Value = partner } };
		FolkIsAboveWater water = new FolkIsAboveWater();
		FolkHorizontalInputTowardFolk toward = new FolkHorizontalInputTowardFolk { targetFolk = distance.targetFolk, stickValueMin = 0.2f, stickValueMax = 1f, distanceMin = 2f, distanceMax = 10f };
		FolkVerticalSayAboveWater stayAboveWater = new FolkVerticalSayAboveWater { minHeight = -1f, maxHeight = 1f };
		me.AddComponent<PlayMakerFSM>().actions = new FsmStateAction[] { distance, water, toward, stayAboveWater };

		for(int frame = 1; frame <= 4; frame++)
		{
			Engine.Frame();
			Console.WriteLine("frame {0}: height {1:F1}, partner above by {2:F1}, above water {3}, horizontal input {4:F2}, vertical input {5:F2}",
				frame, folk.DistanceOffWorldSurface, distance.distanceVert.Value, water.isItAboveWater.Value, folk.Control_HorizontalAxis, folk.Control_VerticalAxis);
			// The host lifts the folk a little, as the physics would.
			me.transform.position = me.transform.position + Vector3.up * 0.5f;
		}
	}
}
