/*
 * Tests for the Folk actions on one planet, with expected values traced from its ground radius 10
 * and water level 12. MakeFolk adds the Folk before Run is called on its object, and Engine.Frame
 * updates components in the order they were added. So each frame the folk remeasures its height
 * and up before its own actions read them, and a position set between frames counts on the next
 * frame.
 */
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

/// <summary>
/// A planet of ground radius 10 at the origin, its water 12 from the centre, and folk on it.
/// </summary>
public class FolkTests : HostTest
{
	readonly PlanetInstance planet;

	/// <summary>
	/// xUnit builds the class anew for each test, so each test gets its own planet, made before any
	/// folk.
	/// </summary>
	public FolkTests()
	{
		planet = new GameObject("Planet").AddComponent<PlanetInstance>();
		planet.terrainDescription.groundLevel = 10f;
		planet.terrainDescription.waterLevel = 12f;
	}

	static Folk MakeFolk(float x, float y)
	{
		GameObject go = new GameObject("Folk");
		go.transform.position = new Vector3(x, y, 0f);
		return go.AddComponent<Folk>();
	}

	[Fact]
	public void FolkGetDistanceVerticalMeasuresAlongMyUp()
	{
		Folk me = MakeFolk(11f, 0f), target = MakeFolk(14f, 5f);
		FolkGetDistanceVertical action = new FolkGetDistanceVertical { targetFolk = Variable(target.gameObject) };
		Run(me.gameObject, action);
		Engine.Frame();
		// Me at (11, 0) has up (1, 0, 0); the target's offset (3, 5) measured along it gives 3,
		// and the 5 across is ignored.
		Assert.Equal(3f, action.distanceVert.Value, 4);
		Assert.True(action.Finished);
	}

	[Fact]
	public void FolkGetHorizontalAxisFollowsTheInputEveryFrame()
	{
		Folk folk = MakeFolk(0f, 10f);
		FolkGetHorizontalAxis action = new FolkGetHorizontalAxis();
		Run(folk.gameObject, action);
		folk.Control_HorizontalAxis = 0.3f;
		Engine.Frame();
		Assert.Equal(0.3f, action.stickValue.Value);
		folk.Control_HorizontalAxis = -0.7f;
		Engine.Frame();
		Assert.Equal(-0.7f, action.stickValue.Value);
	}

	[Fact]
	public void FolkHorizontalInputToValueSetsItOnce()
	{
		Folk folk = MakeFolk(0f, 10f);
		FolkHorizontalInputToValue action = new FolkHorizontalInputToValue { stickValue = 0.4f };
		Run(folk.gameObject, action);
		Engine.Frame();
		Assert.Equal(0.4f, folk.Control_HorizontalAxis);
		Assert.True(action.Finished);
	}

	[Fact]
	public void FolkVerticalInputToValueSetsItOnce()
	{
		Folk folk = MakeFolk(0f, 10f);
		FolkVerticalInputToValue action = new FolkVerticalInputToValue { stickValue = -0.6f };
		Run(folk.gameObject, action);
		Engine.Frame();
		Assert.Equal(-0.6f, folk.Control_VerticalAxis);
		Assert.True(action.Finished);
	}

	[Fact]
	public void FolkHorizontalInputTowardFolkSteersAlongTheTangent()
	{
		Folk me = MakeFolk(0f, 10f), target = MakeFolk(6f, 10f);
		target.Control_HorizontalAxis = 0.2f;
		Run(me.gameObject, new FolkHorizontalInputTowardFolk { targetFolk = Variable(target.gameObject), stickValueMin = 0.2f, stickValueMax = 1f, distanceMin = 2f, distanceMax = 10f, targetStickAddition = 0.5f });
		Engine.Frame();
		// Tangent (1, 0, 0) puts the target 6 along it, halfway from distanceMin 2 to 10: that is
		// 0.6 of the stick range 0.2 to 1, plus 0.1, the target's 0.2 times targetStickAddition
		// 0.5.
		Assert.Equal(0.7f, me.Control_HorizontalAxis, 4);

		target.gameObject.transform.position = new Vector3(-6f, 10f, 0f);
		Engine.Frame();
		// Mirrored to x = −6, only the 0.6 flips sign: −0.6 + 0.1 = −0.5.
		Assert.Equal(-0.5f, me.Control_HorizontalAxis, 4);
	}

	[Fact]
	public void FolkVerticalInputTowardFolkSteersAlongMyUp()
	{
		Folk me = MakeFolk(0f, 10f), target = MakeFolk(0f, 6f);
		Run(me.gameObject, new FolkVerticalInputTowardFolk { targetFolk = Variable(target.gameObject), stickValueMin = 0f, stickValueMax = 1f, distanceMin = 1f, distanceMax = 5f });
		Engine.Frame();
		// The target is 4 below along my up, three quarters of the way from distanceMin 1 to
		// distanceMax 5, so 0.75 of the stick range, downward.
		Assert.Equal(-0.75f, me.Control_VerticalAxis, 4);
	}

	[Fact]
	public void SteeringTowardNoFolkFinishesAtOnce()
	{
		Folk me = MakeFolk(0f, 10f);
		me.Control_HorizontalAxis = 0.5f;
		me.Control_VerticalAxis = 0.5f;
		FolkHorizontalInputTowardFolk horizontal = new FolkHorizontalInputTowardFolk();
		FolkVerticalInputTowardFolk vertical = new FolkVerticalInputTowardFolk();
		// Neither action gets a target: PlayMakerFSM fills targetFolk with an FsmGameObject whose
		// Value is null, and both actions are expected to finish without touching the inputs.
		Run(me.gameObject, horizontal, vertical);
		Engine.Frame();
		Assert.True(horizontal.Finished);
		Assert.True(vertical.Finished);
		Assert.Equal(0.5f, me.Control_HorizontalAxis);
		Assert.Equal(0.5f, me.Control_VerticalAxis);
	}

	[Fact]
	public void FolkHorizontalInputTowardObjectGivesFullStickTowardIt()
	{
		Folk me = MakeFolk(0f, 10f);
		GameObject tree = new GameObject("Tree");
		tree.transform.position = new Vector3(-3f, 11f, 0f);
		Run(me.gameObject, new FolkHorizontalInputTowardObject { targetObj = Variable(tree), multiplierValue = 0.5f });
		Engine.Frame();
		// The tree lies along −x from me, and full stick, −1, is expected despite multiplierValue
		// 0.5.
		Assert.Equal(-1f, me.Control_HorizontalAxis);
	}

	[Fact]
	public void FolkIsAboveWaterComparesWithTheWaterLevel()
	{
		Folk folk = MakeFolk(0f, 11f);
		FolkIsAboveWater action = new FolkIsAboveWater();
		Run(folk.gameObject, action);
		Engine.Frame();
		// 11 from the centre is under the water level 12; after the move to 13 from the centre,
		// the folk is above it on the next frame.
		Assert.False(action.isItAboveWater.Value);
		folk.transform.position = new Vector3(-13f, 0f, 0f);
		Engine.Frame();
		Assert.True(action.isItAboveWater.Value);
	}

	[Fact]
	public void WithNoNearestWorldTheFrameIsSkipped()
	{
		// FindObjectsOfType skips the inactive planet, so Folk.Update returns early; the preset
		// values are expected to stay, even though 11 from the centre is under water.
		planet.gameObject.SetActive(false);
		Folk folk = MakeFolk(0f, 11f);
		folk.Control_VerticalAxis = 0.3f;
		FolkIsAboveWater water = new FolkIsAboveWater();
		water.isItAboveWater = new HutongGames.PlayMaker.FsmBool { Value = true };
		FolkVerticalSayAboveWater stay = new FolkVerticalSayAboveWater { minHeight = -1f, maxHeight = 2f };
		Run(folk.gameObject, water, stay);
		Engine.Frame();
		Assert.True(water.isItAboveWater.Value);
		Assert.Equal(0.3f, folk.Control_VerticalAxis);
	}

	[Fact]
	public void FolkShakeInputToValueSetsItOnceOrEveryFrame()
	{
		Folk folk = MakeFolk(0f, 10f);
		FolkShakeInputToValue once = new FolkShakeInputToValue { actionValue = new HutongGames.PlayMaker.FsmBool { Value = true } };
		Run(folk.gameObject, once);
		Engine.Frame();
		Assert.True(folk.Control_Shake);
		Assert.True(once.Finished);
		folk.Control_Shake = false;
		Engine.Frame();
		// Once finished after its first frame, the action no longer writes, so the cleared flag
		// stays false.
		Assert.False(folk.Control_Shake);

		Folk shaker = MakeFolk(0f, 10f);
		FolkShakeInputToValue always = new FolkShakeInputToValue { actionValue = once.actionValue, everyFrame = new HutongGames.PlayMaker.FsmBool { Value = true } };
		Run(shaker.gameObject, always);
		Engine.Frame();
		shaker.Control_Shake = false;
		Engine.Frame();
		Assert.True(shaker.Control_Shake);
		Assert.False(always.Finished);
	}

	[Fact]
	public void FolkSpawnObjectRelativeTurnsAroundThePlanet()
	{
		planet.transform.position = new Vector3(0f, 100f, 0f);
		Folk folk = MakeFolk(0f, 110.5f);
		GameObject seed = new GameObject("Seed");
		FolkSpawnObjectRelative action = new FolkSpawnObjectRelative { prefabToSpawn = Variable(seed), angleAroundThePlanet = 90f, displacementAbovePlanet = 2f };
		FolkSpawnObjectRelative right = new FolkSpawnObjectRelative { prefabToSpawn = Variable(seed), angleAroundThePlanet = -90f, displacementAbovePlanet = 2f };
		Run(folk.gameObject, action, right);
		Engine.Frame();
		Transform spawned = action.instance.Value.transform;
		// A 90° turn from the folk's up (0, 1, 0) gives (−1, 0, 0); 10 of ground plus 2 of
		// displacement from the centre at y 100 gives (−12, 100), and the folk's own height plays
		// no part.
		AssertNear(new Vector3(-12f, 100f, 0f), spawned.position);
		AssertNear(new Vector3(-1f, 0f, 0f), spawned.rotation * Vector3.up);
		Assert.True(action.Finished);
		// A negative angle turns the other way, so that instance's up is (1, 0, 0).
		AssertNear(new Vector3(1f, 0f, 0f), right.instance.Value.transform.rotation * Vector3.up);
	}

	[Fact]
	public void FolkVerticalSayAboveWaterRampsBelowMaxHeight()
	{
		Folk folk = MakeFolk(0f, 12.5f);
		Run(folk.gameObject, new FolkVerticalSayAboveWater { minHeight = -1f, maxHeight = 2f });
		Engine.Frame();
		// 12.5 from the centre is 0.5 above the water at 12, halfway from maxHeight 2 down to
		// minHeight −1, so half the upward stick.
		Assert.Equal(0.5f, folk.Control_VerticalAxis, 4);
	}

	[Fact]
	public void FolkVerticalSayBelowHeightRampsAboveMinHeight()
	{
		Folk folk = MakeFolk(0f, 13f);
		Run(folk.gameObject, new FolkVerticalSayBelowHeight { minHeight = 2f, maxHeight = 4f });
		Engine.Frame();
		// A height of 3 over the ground at 10 is halfway from minHeight 2 to maxHeight 4, so half
		// the downward stick.
		Assert.Equal(-0.5f, folk.Control_VerticalAxis, 4);
	}

	[Fact]
	public void FolkVerticalStayAboveTerrainRampsBelowMaxHeight()
	{
		Folk folk = MakeFolk(0f, 12f);
		Run(folk.gameObject, new FolkVerticalStayAboveTerrain { minHeight = 1f, maxHeight = 3f });
		Engine.Frame();
		// A height of 2 is halfway between minHeight 1 and maxHeight 3.
		Assert.Equal(0.5f, folk.Control_VerticalAxis, 4);
	}

	[Fact]
	public void TheVerticalRampsStopAtTheirEnds()
	{
		// Beyond the ramp's far end the input is left alone; past its near end it is full.
		Folk[] folk = { MakeFolk(0f, 15f), MakeFolk(0f, 10.5f), MakeFolk(0f, 11f), MakeFolk(0f, 15f), MakeFolk(0f, 14f), MakeFolk(0f, 10.5f) };
		Run(folk[0].gameObject, new FolkVerticalSayAboveWater { minHeight = -1f, maxHeight = 2f });
		Run(folk[1].gameObject, new FolkVerticalSayAboveWater { minHeight = -1f, maxHeight = 2f });
		Run(folk[2].gameObject, new FolkVerticalSayBelowHeight { minHeight = 2f, maxHeight = 4f });
		Run(folk[3].gameObject, new FolkVerticalSayBelowHeight { minHeight = 2f, maxHeight = 4f });
		Run(folk[4].gameObject, new FolkVerticalStayAboveTerrain { minHeight = 1f, maxHeight = 3f });
		Run(folk[5].gameObject, new FolkVerticalStayAboveTerrain { minHeight = 1f, maxHeight = 3f });
		foreach(Folk f in folk)
		{
			f.Control_VerticalAxis = 0.3f;
		}
		Engine.Frame();
		// In order: 3 above water is past maxHeight 2, and −1.5 is below minHeight −1; height 1 is
		// under minHeight 2, and 5 is past maxHeight 4; height 4 is past maxHeight 3, and 0.5 is
		// below minHeight 1.
		Assert.Equal(new[] { 0.3f, 1f, 0.3f, -1f, 0.3f, 1f }, System.Array.ConvertAll(folk, f => f.Control_VerticalAxis));
	}

	static void AssertNear(Vector3 expected, Vector3 actual)
	{
		// Vectors from rotations carry rounding error, so they are compared by the length of their
		// difference, within 1e-4.
		Assert.InRange((expected - actual).magnitude, 0f, 1e-4f);
	}
}
