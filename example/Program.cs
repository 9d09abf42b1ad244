// The start: does the engine's part for the race level on the engine stand-in. It builds the level's
// scene, then plays it frame by frame with the player holding the forward key, and sends the contacts.
using System;
using System.Linq;
using UnityEngine;

var water = new GameObject("water");
water.AddComponent<Renderer>();
water.AddComponent<WaterSimpleScript>().offestValue = new Vector2(0.01f, 0);

var ship = new GameObject("ship") { tag = "Player" };
Collider shipCollider = ship.AddComponent<Collider>();
var mesh = new GameObject("mesh");
mesh.transform.parent = ship.transform;
var arrow = new GameObject("arrow");
arrow.transform.parent = ship.transform;
arrow.AddComponent<Look>();
var player = ship.AddComponent<ShipPlayer>();
player.shipMeshTform = mesh.transform;
player.draft = 1;
player.backRoll = 5;
ship.AddComponent<shipcheckpoint>();

var boxes = new GameObject[12];
for (int i = 1; i <= 12; i++)
{
    var box = boxes[i - 1] = new GameObject("box" + i);
    box.transform.position = new Vector3(0, 0, 10 * i);
    box.AddComponent<Collider>();
    box.AddComponent<boxdrop>();
}

var timer = new GameObject("timer").AddComponent<Timesc>();
timer.TimerCount = timer.gameObject.AddComponent<UILabel>();
var score = new GameObject("score").AddComponent<count>();
score.Score = score.gameObject.AddComponent<UILabel>();
new GameObject("menu").AddComponent<NGameMenu>();
var sounds = new GameObject("sounds").AddComponent<SoundPlayer>();
sounds.Clips = new[] { new AudioClip("bonus1"), new AudioClip("win"), new AudioClip("loose") };
AudioSource speaker = sounds.GetComponent<AudioSource>();

Input.axes["Vertical"] = 1;
const float step = 0.02f;
for (int frame = 1; frame <= 6000 && NGameMenu.Instance.State == NGameMenu.NGameMenuState.Playing; frame++)
{
    // The physics' part: a box still standing within reach touches the ship.
    foreach (GameObject box in boxes.Where(b => b))
    {
        if ((box.transform.position - ship.transform.position).magnitude < 1.5f)
        {
            Console.WriteLine($"{Time.time,6:F2}s  ship touches {box.name}");
            box.SendMessage("OnTriggerEnter", shipCollider);
            ship.SendMessage("OnTriggerEnter", box.GetComponent<Collider>());
        }
    }
    Engine.Frame(step);
    if (frame % 50 == 0)
        Console.WriteLine($"{Time.time,6:F2}s  {timer.TimerCount.text,-8}  {score.Score.text,-9}  ship at {ship.transform.position}  last sound: {speaker.clip?.name}");
}
Console.WriteLine($"Outcome: State {NGameMenu.Instance.State}, {score.Score.text}, last sound: {speaker.clip?.name}");
