// The start: the engine is not here (stubs/UnityEngine.cs stands in for it), so this does its part
// for one short run. It builds a scene as a level would hold it, sends Awake and Start, then runs
// frames: the Train a step along its path, triggers as it reaches or leaves them, Update to all.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Each entry sends its message to g on the frame whose number equals z, since path point f sits at
// z = f; the Collider body is passed as the other object.
var triggers = new List<(int z, GameObject g, string message)>();
// Puts the new object on the track at z and registers an OnTriggerEnter for the frame that reaches
// it.
T Trigger<T>(string name, int z) where T : Component, new()
{
	var c = new GameObject(name) { transform = { position = new Vector3(0, 0, z) } }.AddComponent<T>();
	triggers.Add((z, c.gameObject, "OnTriggerEnter"));
	return c;
}
// Taken out of the scene, so Send, Find and the tag lookups never reach it; only copies made by
// Instantiate become live.
GameObject Prefab(string name, string tag)
{
	var p = new GameObject(name) { tag = tag };
	GameObject.scene.Remove(p);
	return p;
}

var player = new GameObject("Train") { tag = "Player" };
var body = player.AddComponent<Collider>();
var train = player.AddComponent<Train>();
// 800 points one unit apart along z, so path[f] has z = f and frame f puts the Train there.
train.path = Enumerable.Range(0, 800).Select(i => new Vector3(0, 0, i)).ToArray();
new GameObject("Map").AddComponent<MapStation>().currKM = 12;

var anim = new GameObject("anim").AddComponent<TestAnim>();
anim.animator = anim.gameObject.AddComponent<Animator>();
anim.value = 2;
Trigger<circle>("ring", 5);
var zone = Trigger<cupofspeed>("zone", 20);
// The zone is entered a second time at z 50.
triggers.Add((50, zone.gameObject, "OnTriggerEnter"));
zone.engine = new GameObject("sign");
zone.engine.AddComponent<SpriteRenderer>().enabled = false;
zone.limitimage = new Sprite();
zone.speedmax = 60;
zone.time = 6;
var readout = new GameObject("readout");
var text = readout.AddComponent<TextMesh>();
// Starts hidden; the approach trigger at 100 and the stop marker both use it.
readout.SetActive(false);
var approach = Trigger<distance>("approach", 100);
var stop = Trigger<stopdist>("stop", 120);
approach.distanceGUI = stop.distanceGui = stop.distanceGuitxt = readout;
approach.stopobj = stop.gameObject;
// Inactive objects get no Awake, Start or Update from Send, so the stop marker only starts
// receiving Update once the approach trigger shows it.
stop.gameObject.SetActive(false);
var d = Trigger<door>("door", 140);
// The door's motion is read from this frame's localPosition.y.
var frame = d.transform.parent = new GameObject("doorframe").transform;
d.Left = true;
triggers.Add((180, d.gameObject, "OnTriggerExit"));
// Sits 0.3 above the door; the loop sends it to the door as a trigger once the frame rises that
// far.
var end = new GameObject("end") { transform = { position = new Vector3(0, 0.3f, 140) } }.AddComponent<Collider>();
new GameObject("initiate").AddComponent<initiate>().prefab = Prefab("wagon", "Untagged");
var stations = Trigger<respawn>("respawn", 200);
// Three live stations for respawn to replace, and three off-scene prefabs.
stations.prefab = new GameObject[3];
for (int i = 0; i < 3; i++) {
	new GameObject("station") { tag = "Station" };
	stations.prefab[i] = Prefab("newstation", "Station");
}
var trees = new GameObject("trees").AddComponent<treeopt>();
trees.player = player;
trees.dist = 50;
for (int i = 0; i < 30; i++)
	new GameObject("tree") { tag = "TREE", transform = { position = new Vector3(5, 0, i * 10) } };

void Send(string message)
{
	// The snapshot lets handlers add or destroy objects while the messages go out.
	foreach (var g in GameObject.scene.Where(g => g.activeSelf).ToArray()) g.SendMessage(message);
}
Send("Awake");
Send("Start");
// Removes whatever Awake or Start destroyed, such as thinned trees, before the first frame.
GameObject.EndFrame();
// Each frame is half a second, so 230 frames cover 115 seconds.
Time.deltaTime = 0.5f;
var speeds = new List<float> { train.speedmax };
float top = 0;
bool atEnd = false;
for (int f = 1; f <= 230; f++) {
	player.transform.position = train.path[f];
	foreach (var t in triggers.Where(t => t.z == f && t.g.activeSelf)) t.g.SendMessage(t.message, body);
	// The tolerance keeps float drift from missing the 0.3 mark.
	if (!atEnd && frame.localPosition.y >= end.transform.position.y - 0.001f) {
		atEnd = true;
		d.gameObject.SendMessage("OnTriggerEnter", end);
	}
	Send("Update");
	GameObject.EndFrame();
	// Records a value only when it differs from the last one, giving the sequence of limits.
	if (train.speedmax != speeds[^1]) speeds.Add(train.speedmax);
	top = Math.Max(top, frame.localPosition.y);
}

var p = train.path[748];
Console.WriteLine($"TestAnim: switch = {anim.animator.GetInteger("switch")}");
Console.WriteLine($"circle: Train.path[748] = ({p.x}, {p.y}, {p.z})");
Console.WriteLine($"cupofspeed: Train.speedmax over the zone: {string.Join(" -> ", speeds)}");
Console.WriteLine($"stopdist: readout text {text.text}, readout shown {readout.activeSelf}");
Console.WriteLine($"door: opened to {top:0.00}, now at {frame.localPosition.y:0.00}");
Console.WriteLine($"respawn: {string.Join(", ", GameObject.FindGameObjectsWithTag("Station").Select(s => s.name))}");
// Counts trees still in the scene, inactive ones included; the tag lookup counts only active ones.
var left = GameObject.scene.Count(g => g.tag == "TREE");
Console.WriteLine($"treeopt: {left} of 30 trees left, {GameObject.FindGameObjectsWithTag("TREE").Length} active");
