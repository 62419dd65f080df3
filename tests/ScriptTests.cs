/*
 * Checks each script by building a small scene and sending it the engine's messages directly. The
 * constructor clears the static scene and the Stantion flag, then adds a Player-tagged collider on
 * an object named Train that every test uses as the arriving body. The helpers Zone, Door and
 * Trees build shared fixtures. Frames sends Update n times but never calls EndFrame, so destroyed
 * objects leave the scene only where a test calls EndFrame itself.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test builds its own scene and sends the engine's messages, as the engine would.
public class ScriptTests
{
	readonly Collider player;

	public ScriptTests()
	{
		// The scene and Stantion are static, so without this objects and state from earlier tests
		// would remain.
		GameObject.scene.Clear();
		Control.Stantion = false;
		player = Add<Collider>("Train", "Player");
	}

	static T Add<T>(string name = "obj", string tag = "Untagged") where T : Component, new()
		=> new GameObject(name) { tag = tag }.AddComponent<T>();

	static void Send(Component c, string message, object value = null) => c.gameObject.SendMessage(message, value);

	/// <summary>
	/// Sends Update only; Time.deltaTime keeps whatever value was last set.
	/// </summary>
	static void Frames(Component c, int n)
	{
		for (int i = 0; i < n; i++) Send(c, "Update");
	}

	[Fact]
	public void AnimatorSwitchTakesValue()
	{
		var anim = Add<TestAnim>();
		anim.animator = anim.gameObject.AddComponent<Animator>();
		anim.value = 3;
		Send(anim, "Update");
		Assert.Equal(3, anim.animator.GetInteger("switch"));
	}

	[Fact]
	public void RingMovesPathFrom748OntoTriggerForPlayerOnly()
	{
		var train = player.gameObject.AddComponent<Train>();
		// 750 points make 748 and 749 the last two indexes.
		train.path = new Vector3[750];
		var ring = Add<circle>();
		ring.transform.position = new Vector3(1, 2, 3);
		// A collider not tagged Player leaves the path untouched.
		Send(ring, "OnTriggerEnter", Add<Collider>("bot", "bot"));
		Assert.Equal(new Vector3(), train.path[749]);
		Send(ring, "OnTriggerEnter", player);
		Assert.Equal(new Vector3(), train.path[747]);
		Assert.Equal(new Vector3(1, 2, 3), train.path[748]);
		Assert.Equal(new Vector3(1, 2, 3), train.path[749]);
	}

	(cupofspeed, SpriteRenderer, Train) Zone()
	{
		// The Train gets the default cap of 300; with deltaTime 0.5, a time of 6 seconds lasts 12
		// frames.
		var train = player.gameObject.AddComponent<Train>();
		var zone = Add<cupofspeed>();
		zone.engine = new GameObject("engine");
		var sign = zone.engine.AddComponent<SpriteRenderer>();
		sign.enabled = false;
		zone.limitimage = new Sprite();
		zone.speedmax = 60;
		zone.time = 6;
		Send(zone, "Start");
		Send(zone, "OnTriggerEnter", player);
		Time.deltaTime = 0.5f;
		return (zone, sign, train);
	}

	[Fact]
	public void ZoneShowsSignAndLimitsSpeedOnceCountdownEnds()
	{
		var (zone, sign, train) = Zone();
		Assert.True(sign.enabled);
		Assert.Same(zone.limitimage, sign.sprite);
		// 12 frames are exactly 6 seconds and the limit is not yet applied; the 13th frame applies
		// it.
		Frames(zone, 12);
		Assert.Equal(300f, train.speedmax);
		Frames(zone, 1);
		Assert.Equal(60f, train.speedmax);
	}

	[Fact]
	public void ZoneSignBlinksInLastFiveSecondsAndNextEntryLiftsLimit()
	{
		var (zone, sign, train) = Zone();
		// After 3 seconds, with 3 left, the sign is expected to be off, and on again after two
		// more frames.
		Frames(zone, 6);
		Assert.False(sign.enabled);
		Frames(zone, 2);
		Assert.True(sign.enabled);
		Frames(zone, 10);
		// A second entry after the countdown is expected to hide the sign, lift the limit and
		// leave time at 10.
		Send(zone, "OnTriggerEnter", player);
		Assert.False(sign.enabled);
		Assert.Equal(300f, train.speedmax);
		Assert.Equal(10f, zone.time);
		Frames(zone, 30);
		Assert.Equal(300f, train.speedmax);
	}

	[Fact]
	public void ApproachShowsReadoutAndArmsStop()
	{
		var approach = Add<distance>();
		approach.distanceGUI = new GameObject("gui");
		approach.stopobj = new GameObject("stop");
		approach.distanceGUI.SetActive(false);
		approach.stopobj.SetActive(false);
		Send(approach, "OnTriggerEnter", player);
		Assert.True(approach.distanceGUI.activeSelf);
		Assert.True(approach.stopobj.activeSelf);
	}

	[Fact]
	public void StopMarkerShowsWholeMetresAndLogsKilometreOnArrival()
	{
		Add<MapStation>("Map").currKM = 42;
		var stop = Add<stopdist>();
		stop.distanceGui = new GameObject("gui");
		stop.distanceGuitxt = new GameObject("txt");
		var text = stop.distanceGuitxt.AddComponent<TextMesh>();
		// 12.8 from the marker is shown as 12m, with the fraction cut off.
		player.transform.position = new Vector3(0, 0, 12.8f);
		Send(stop, "Update");
		Assert.Equal("12m", text.text);
		var log = new StringWriter();
		// Debug.Log writes to Console, so this captures the logged kilometre.
		Console.SetOut(log);
		Send(stop, "OnTriggerEnter", player);
		Assert.False(stop.distanceGui.activeSelf);
		Assert.False(stop.gameObject.activeSelf);
		Assert.Equal("42", log.ToString().Trim());
	}

	door Door(bool left)
	{
		var d = Add<door>();
		// The door moves its parent, so positions are read from the frame.
		d.transform.parent = new GameObject("doorframe").transform;
		d.Left = left;
		Send(d, "Start");
		return d;
	}

	[Fact]
	public void DoorOpensStopsAtEndAndClosesBack()
	{
		var d = Door(true);
		var frame = d.transform.parent;
		Send(d, "OnTriggerEnter", player);
		Frames(d, 50);
		Assert.Equal(0.5f, frame.localPosition.y, 3);
		// A collider named end is expected to stop the opening.
		Send(d, "OnTriggerEnter", Add<Collider>("end"));
		Frames(d, 5);
		Assert.Equal(0.5f, frame.localPosition.y, 3);
		Send(d, "OnTriggerExit", player);
		Frames(d, 80);
		Assert.Equal(0f, frame.localPosition.y, 3);
	}

	[Fact]
	public void DoorHoldsAtStationAndRightDoorOpensDown()
	{
		var d = Door(false);
		// While Stantion is true the door is expected not to move, even after a trigger.
		Control.Stantion = true;
		Send(d, "OnTriggerEnter", Add<Collider>("bot", "bot"));
		Frames(d, 10);
		Assert.Equal(0f, d.transform.parent.localPosition.y);
		Control.Stantion = false;
		Frames(d, 10);
		// A door that is not Left opens downward.
		Assert.Equal(-0.1f, d.transform.parent.localPosition.y, 3);
	}

	[Fact]
	public void SpawnMakesOneCopyAtLoad()
	{
		var prefab = new GameObject("car");
		// Keeps the prefab out of the scene so that only its copy is counted.
		GameObject.scene.Remove(prefab);
		var spawn = Add<initiate>();
		spawn.prefab = prefab;
		Send(spawn, "Awake");
		Assert.Single(GameObject.scene, g => g.name == "car(Clone)");
	}

	[Fact]
	public void RespawnReplacesStationsWithPrefabs()
	{
		var prefabs = new[] { new GameObject("A") { tag = "Station" }, new GameObject("B") { tag = "Station" } };
		GameObject.scene.RemoveAll(prefabs.Contains);
		new GameObject("a") { tag = "Station" };
		new GameObject("b") { tag = "Station" };
		var r = Add<respawn>();
		r.prefab = prefabs;
		Send(r, "Awake");
		Send(r, "OnTriggerEnter", player);
		GameObject.EndFrame();
		// Each entry is followed by EndFrame, so destroyed stations leave the scene before the
		// next entry.
		Send(r, "OnTriggerEnter", player);
		GameObject.EndFrame();
		Assert.Equal(new[] { "A(Clone)", "B(Clone)" }, GameObject.FindGameObjectsWithTag("Station").Select(s => s.name));
	}

	treeopt Trees(int count)
	{
		for (int i = 0; i < count; i++)
			new GameObject("tree") { tag = "TREE", transform = { position = new Vector3(i % 2 * 100, 0, 0) } };
		var t = Add<treeopt>();
		t.player = player.gameObject;
		t.dist = 10;
		return t;
	}

	[Fact]
	public void TreesThinnedAtLoadAndOnlyNearOnesActive()
	{
		var t = Trees(3000);
		Send(t, "Awake");
		GameObject.EndFrame();
		var left = GameObject.FindGameObjectsWithTag("TREE");
		// About a third of 3000 trees is expected to survive thinning.
		Assert.InRange(left.Length, 850, 1150);
		Send(t, "Start");
		Assert.All(left, g => Assert.Equal(g.transform.position.x < 10, g.activeSelf));
	}

	[Fact]
	public void TreeUpdateChecksElevenAFrameAndWraps()
	{
		var t = Trees(15);
		var trees = GameObject.FindGameObjectsWithTag("TREE");
		// Far away at Start, so every tree begins inactive; then, within reach of all of them,
		// each Update should activate 11.
		player.transform.position = new Vector3(1000, 0, 0);
		Send(t, "Start");
		player.transform.position = new Vector3(50, 0, 0);
		t.dist = 100;
		Frames(t, 1);
		Assert.Equal(11, trees.Count(g => g.activeSelf));
		Frames(t, 1);
		Assert.All(trees, g => Assert.True(g.activeSelf));
		t.dist = 1;
		Frames(t, 1);
		// Checking resumes where the last frame stopped and wraps: the third frame checks 7 to 14
		// and 0 to 2, leaving only 3 to 6 active.
		Assert.Equal(4, trees.Count(g => g.activeSelf));
	}

	[Fact]
	public void TreesCulledInLargeForestComeBackWhenNear()
	{
		var t = Trees(1100);
		Send(t, "Start");
		player.transform.position = new Vector3(100, 0, 0);
		// After the player moves to x 100, only trees at x 100 should remain active.
		Frames(t, 111);
		Assert.All(GameObject.scene.Where(g => g.tag == "TREE"), g => Assert.Equal(g.transform.position.x > 10, g.activeSelf));
	}
}
