/*
 * Drives the game scripts through the stub engine by hand: tests build objects, send Start and
 * trigger messages, move the clock with Time.Advance, then check tags, flags, the active scene and
 * GameManager's Objectives. xUnit makes a new instance per test, so the constructor's LoadScene
 * empties the static object and coroutine lists first, and AddComponent's Awake call points
 * GameManager.Instance at the fresh manager. That shared static state is why parallel runs are
 * turned off.
 */
using System;
using System.IO;
using LostPolygon.SwiftShadows;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	readonly GameManager game;
	readonly Collider area;

	public JobTests() {
		SceneManager.LoadScene("Level");
		game = Make("GameManager").AddComponent<GameManager>();
		// Layer 18 is the drop area: in the theory, a layer-19 collider cancels where this one
		// completes.
		area = Make("Area", 18).AddComponent<Collider>();
	}

	static GameObject Make(string name, int layer = 0, string tag = "Untagged") {
		return new GameObject(name) { layer = layer, tag = tag };
	}

	/// <summary>
	/// Start is sent after the icon child is parented, so whatever Start looks up under the owner
	/// already exists.
	/// </summary>
	static GameObject MakeWithIcon<T>(string tag, out SpriteRenderer icon) where T : MonoBehaviour, new() {
		var owner = Make("Owner", tag: tag);
		var child = Make("Icon");
		child.transform.parent = owner.transform;
		icon = child.AddComponent<SpriteRenderer>();
		owner.AddComponent<T>();
		owner.SendMessage("Start");
		return owner;
	}

	/// <summary>
	/// Start state for SwitchPlayer: excavator in control, both trucks kinematic and idle, chase
	/// camera off; the tags let tests find the camera and minimap again.
	/// </summary>
	static PlayerSwitcher MakeSwitcher() {
		var player = Make("Player").AddComponent<PlayerSwitcher>();
		player.Trucks = new[] { Make("Truck0").AddComponent<RCC_CarControllerV3>(), Make("Truck1").AddComponent<RCC_CarControllerV3>() };
		foreach (var truck in player.Trucks)
			truck.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		player.Excavator = Make("Excavator").AddComponent<RCC_CarControllerV3>();
		player.Excavator.canControl = true;
		player.ExcavatorControls = Make("ExcavatorControls");
		var camera = Make("Camera", tag: "Camera");
		camera.AddComponent<RCC_Camera>().enabled = false;
		camera.AddComponent<RCC_CameraOrbit>();
		Make("MiniMap", tag: "MiniMap").AddComponent<bl_MiniMap>();
		return player;
	}

	[Fact]
	public void SplashRequestsAdsAndAnalyticsThenLoadsMainMenuAfterSixSeconds() {
		// The service stubs report only through Debug.Log, which writes to the console.
		var log = new StringWriter();
		Console.SetOut(log);
		var splash = Make("Splash");
		splash.AddComponent<Splash>();
		splash.SendMessage("Start");
		foreach (var line in new[] { "gameplay", "levelsel", "loading", "MainMenu", "Analytics started" })
			Assert.Contains(line, log.ToString());
		// At 5 s the wait is not yet due and the constructor's Level scene stays; at 6 s the
		// routine resumes and loads MainMenu.
		Time.Advance(5);
		Assert.Equal("Level", SceneManager.GetActiveScene().name);
		Time.Advance(1);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void SwitchPlayerHandsControlAndCamerasToTheTruck() {
		var player = MakeSwitcher();
		player.SwitchPlayer(1);
		var truck = player.Trucks[1];
		Assert.True(truck.canControl && !truck.GetComponent<Rigidbody>().isKinematic);
		Assert.False(player.Excavator.canControl || player.ExcavatorControls.activeSelf);
		var camera = GameObject.FindGameObjectWithTag("Camera");
		var chase = camera.GetComponent<RCC_Camera>();
		// Chase camera on at distance 7.65 and height 4.5; orbit camera off but aimed at the
		// truck.
		Assert.Equal((truck.gameObject, 7.65f, 4.5f, true), (chase.playerCar, chase.distance, chase.height, chase.enabled));
		var orbit = camera.GetComponent<RCC_CameraOrbit>();
		Assert.Equal((false, truck.transform), (orbit.enabled, orbit.target));
		Assert.Same(truck.gameObject, GameObject.FindGameObjectWithTag("MiniMap").GetComponent<bl_MiniMap>().m_Target);
	}

	[Fact]
	public void StoneInAreaCompletesOnceAfterThreeAndAHalfSeconds() {
		var stone = MakeWithIcon<StoneCollision>("StoneDone", out var icon);
		stone.SendMessage("OnTriggerStay", area);
		Assert.False(icon.enabled);
		// The second stay at 3 s does not restart the count: completion lands at 3.5 s, counted
		// from the first contact.
		Time.Advance(3);
		stone.SendMessage("OnTriggerStay", area);
		Assert.Equal(0, game.Objectives);
		Time.Advance(0.5f);
		Assert.Equal(1, game.Objectives);
		Assert.Null(stone.GetComponent<StoneCollision>());
		// The component is removed, and Destroy drops its coroutines, so nothing counts again.
		Time.Advance(5);
		Assert.Equal(1, game.Objectives);
	}

	/// <summary>
	/// Leaving the area keeps StoneDone but reshows the icon; a layer-19 collider relabels the
	/// stone Stone; a plain Stone hides its icon in the area yet completes nothing.
	/// </summary>
	[Theory]
	[InlineData("StoneDone", "OnTriggerExit", 18, "StoneDone", true)]
	[InlineData("StoneDone", "OnTriggerEnter", 19, "Stone", true)]
	[InlineData("StoneDone", "OnTriggerStay", 19, "Stone", true)]
	[InlineData("Stone", "OnTriggerStay", 18, "Stone", false)]
	public void StoneCompletesNothingWhenCancelledOrNotDone(string tag, string message, int layer, string tagAfter, bool iconShown) {
		var stone = MakeWithIcon<StoneCollision>(tag, out var icon);
		stone.SendMessage("OnTriggerStay", area);
		// Sent before the 3.5 s pass, so it must cancel the pending completion.
		stone.SendMessage(message, Make("Other", layer).AddComponent<Collider>());
		Time.Advance(3.5f);
		Assert.Equal((0, tagAfter, iconShown), (game.Objectives, stone.tag, icon.enabled));
	}

	[Fact]
	public void OnLevelSixStonesLoadTheTruckAndTheSecondObjectiveSwitchesToTruckZero() {
		game.CurrentLevel = 6;
		area.gameObject.AddComponent<TruckInventory>();
		area.gameObject.AddComponent<bl_Hud>();
		area.gameObject.AddComponent<bl_MiniMapItem>();
		var player = MakeSwitcher();
		// Each pass completes one stone after 3.5 s; after the second, the area is inactive and
		// truck 0 has control.
		for (int i = 1; i <= 2; i++) {
			Assert.False(player.Trucks[0].canControl);
			Assert.True(area.gameObject.activeSelf);
			var stone = MakeWithIcon<StoneCollision>("StoneDone", out _);
			stone.GetComponent<StoneCollision>().player = player;
			stone.SendMessage("OnTriggerStay", area);
			Time.Advance(3.5f);
		}
		Assert.False(area.gameObject.activeSelf);
		Assert.True(player.Trucks[0].canControl);
	}

	[Fact]
	public void GenerateStoneReplacesTheRockAndCompletesATask() {
		var rock = Make("Rock");
		rock.transform.position = new Vector3(1, 2, 3);
		rock.transform.rotation = new Quaternion(0, 1, 0, 0);
		var hud = rock.AddComponent<bl_Hud>();
		var item = rock.AddComponent<bl_MiniMapItem>();
		var prefab = Make("StonePrefab");
		prefab.SetActive(false);
		rock.AddComponent<StoneDestroy>().StonePrefab = prefab;
		// Expected: prefab moved to the rock's pose and shown, rock with its HUD and minimap item
		// hidden, one task counted.
		rock.GetComponent<StoneDestroy>().GenerateStone();
		Assert.Equal((rock.transform.position, rock.transform.rotation, true), (prefab.transform.position, prefab.transform.rotation, prefab.activeSelf));
		Assert.False(hud.enabled || item.enabled || rock.activeSelf);
		Assert.Equal(1, game.Objectives);
	}

	[Fact]
	public void TruckLeavesAfterItsSecondItem() {
		var truck = Make("Truck");
		var hud = truck.AddComponent<bl_Hud>();
		var item = truck.AddComponent<bl_MiniMapItem>();
		var inventory = truck.AddComponent<TruckInventory>();
		// The first item changes nothing; the second hides the HUD, the minimap item and the
		// truck.
		inventory.IncreaseCount();
		Assert.True(hud.enabled && item.enabled && truck.activeSelf);
		inventory.IncreaseCount();
		Assert.False(hud.enabled || item.enabled || truck.activeSelf);
	}

	[Fact]
	public void LogInAreaCompletesOnceAndExitRestoresIt() {
		var log = MakeWithIcon<WoodCollision>("Tree", out var icon);
		// Only one task counts: the stay clears the Tree tag and hides the icon, exit restores
		// both, and a later stay adds nothing.
		log.SendMessage("OnTriggerStay", area);
		log.SendMessage("OnTriggerStay", area);
		Assert.Equal(("Untagged", false, 1), (log.tag, icon.enabled, game.Objectives));
		log.SendMessage("OnTriggerExit", area);
		Assert.Equal(("Tree", true), (log.tag, icon.enabled));
		log.SendMessage("OnTriggerStay", area);
		Assert.Equal(1, game.Objectives);
		var claw = Make("Claw", tag: "Claw").AddComponent<Excavator_Claw>();
		claw.TreeLog = log;
		// Exiting a Claw-tagged collider clears that claw's TreeLog.
		log.SendMessage("OnTriggerExit", claw.gameObject.AddComponent<Collider>());
		Assert.Null(claw.TreeLog);
	}

	[Fact]
	public void BoundsCacheKeepsFirstBoundsPerColliderUntilClear() {
		var cache = new ColliderToRendererBoundsCache();
		var renderer = area.gameObject.AddComponent<Renderer>();
		// Trace: (1,0,0) bounds are cached on first lookup and survive the renderer's change until
		// Clear; a collider without a Renderer gives false.
		var first = renderer.bounds = new Bounds(new Vector3(1, 0, 0), new Vector3(1, 1, 1));
		Assert.True(cache.GetRendererBoundsFromCollider(area, out var bounds) && bounds == first);
		var other = Make("Other").AddComponent<Renderer>();
		Assert.True(cache.GetRendererBoundsFromCollider(other.gameObject.AddComponent<Collider>(), out bounds) && bounds == other.bounds);
		renderer.bounds = new Bounds();
		cache.GetRendererBoundsFromCollider(area, out bounds);
		Assert.Equal(first, bounds);
		cache.Clear();
		cache.GetRendererBoundsFromCollider(area, out bounds);
		Assert.Equal(renderer.bounds, bounds);
		Assert.False(cache.GetRendererBoundsFromCollider(Make("None").AddComponent<Collider>(), out bounds));
	}
}
