/*
 * Builds a small scene by hand, attaches the game's scripts with their fields set, then plays a
 * fixed run of key presses, frame steps and trigger or collision messages through the Engine stub.
 * Step and Send both end in Print, which re-reads every watched value and writes only the ones
 * that changed, stamped with the clock. The clock counts only the unscaled seconds passed to Step,
 * so it runs ahead of the scaled time the scripts see once Time.timeScale drops.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

var level = new GameObject("Level").transform;
var character = new GameObject("Character", "Player");
var characterBody = character.AddComponent<Rigidbody2D>();
characterBody.gravityScale = 3;
var youLose = new GameObject("YouLose").transform;
var youWin = new GameObject("YouWin").transform;
var controls = new GameObject("Controls").transform;
// YouLose, YouWin and Controls start hidden at zero scale, so any later change of scale shows up
// in the printout.
youLose.localScale = youWin.localScale = controls.localScale = new Vector3(0, 0, 0);

var guard = new GameObject("Guard", "Guard");
var guardBody = guard.AddComponent<Rigidbody2D>();
var guardRenderer = guard.AddComponent<SpriteRenderer>();
var sprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
// Kept parallel to sprites: the watched guard sprite is printed as the name at its index in
// sprites.
var spriteNames = new[] { "sprite0", "sprite", "sprite1", "sprite2" };
guardRenderer.sprite = sprites[0];
var patrol = guard.AddComponent<BotMove>();
patrol.move = 1;
patrol.sprite = sprites[0];
patrol.endPosition = new Vector3(2, 0, 0);
patrol.startPosition = new Vector3(-2, 0, 0);
var alert = guard.AddComponent<Alert>();
alert.sprite0 = sprites[0]; alert.sprite = sprites[1]; alert.sprite1 = sprites[2]; alert.sprite2 = sprites[3];
var sight = new GameObject("Sight");
sight.AddComponent<Lose>().level = "LevelTwoPrototype";

var gravityDown = new GameObject("GravityDown");
gravityDown.AddComponent<GravityDown>();
var gravityUp = new GameObject("GravityUp");
gravityUp.AddComponent<GravityUp>();
var door = new GameObject("Door");
var doorScript = door.AddComponent<Door>();
doorScript.theTag = "Player";
doorScript.thePositionToMoveTo = new Vector3(0, 3, 0);
doorScript.speed = 3;
doorScript.waitTime = 1;
var box = new GameObject("Box");
var boxBody = box.AddComponent<Rigidbody2D>();
boxBody.mass = 4;
boxBody.gravityScale = 1;
// Parenting the box to Level gives Drag its origin parent, which the watched Box parent name
// reports.
box.transform.parent = level;
var drag = box.AddComponent<Drag>();
drag.@object = box;
drag.player = "Character";
drag.newParent = character.transform;
drag.originParent = level;
drag.charPos = new Vector3(1, 0, 0);
var bomb = new GameObject("Bomb");
var finish = new GameObject("Finish");
finish.AddComponent<BombFin>();
var teleport = new GameObject("Teleport");
var teleportScript = teleport.AddComponent<Teleport>();
teleportScript.theTag = "Player";
teleportScript.thePositionToMoveTo = new Vector3(10, 2, 0);
var laserEnd = new GameObject("LaserEnd");
var endSight = laserEnd.AddComponent<EndSight>();
// A named Laser object lets the watched Laser in scene entry see, through GameObject.Find, when it
// leaves the scene.
endSight.@object = new GameObject("Laser");
endSight.trigger = box;
var exit = new GameObject("Exit");
exit.AddComponent<Level2>().level = "Level3";
var menu = new GameObject("MenuDoor");
menu.AddComponent<Menu>();
var restart = new GameObject("Restart");
restart.AddComponent<Level1>();
var keys = new GameObject("Keys");
keys.AddComponent<ReLevel1>();
keys.AddComponent<ShowControls>();
keys.AddComponent<ToBomb>().level = "Bomb";
keys.AddComponent<ToLevel1>().level = "Level1";

var watched = new List<(string name, Func<object> value)> {
    ("Guard sprite", () => spriteNames[Array.IndexOf(sprites, guardRenderer.sprite)]),
    ("Guard velocity", () => guardBody.velocity),
    ("Guard scale", () => guard.transform.localScale),
    ("Character gravity", () => characterBody.gravityScale),
    ("Door position", () => door.transform.position),
    ("Box parent", () => box.transform.parent.gameObject.name),
    ("Box position", () => box.transform.localPosition),
    ("Box mass", () => boxBody.mass),
    ("Box gravity", () => boxBody.gravityScale),
    ("Teleport position", () => teleport.transform.position),
    ("Laser in scene", () => GameObject.Find("Laser") != null),
    ("Controls scale", () => controls.localScale),
    ("YouWin scale", () => youWin.localScale),
    ("YouLose scale", () => youLose.localScale),
    ("time scale", () => Time.timeScale),
    ("level asked", () => Application.level),
};
// Snapshot taken before any step, so Print writes only what later changes, not the starting state.
var shown = watched.ConvertAll(w => w.value());
float clock = 0;

void Print()
{
    for (int i = 0; i < watched.Count; i++)
    {
        var now = watched[i].value();
        // Equals on the boxed values compares Vector3 record structs and strings by value, so a
        // fresh but equal result prints nothing.
        if (Equals(now, shown[i])) continue;
        shown[i] = now;
        Console.WriteLine($"{clock,5:0.00}s {watched[i].name}: {now}");
    }
}
void Step(float seconds)
{
    // Advanced before the engine step, so a change is stamped with the time at the end of that
    // step.
    clock += seconds;
    Engine.Step(seconds);
    Print();
}
void Send(GameObject target, string message, GameObject other)
{
    // Send leaves the clock alone, so its changes carry the time of the last step.
    Engine.Send(target, message, other);
    Print();
}

Step(0.5f);
// Press marks q both held and down; Engine.Step clears down after one step, so only the next step
// sees it as down.
Input.Press("q");
Step(0.5f);
Input.Release("q");
Step(0.5f);
Send(gravityDown, "OnTriggerEnter2D", character);
Step(0.5f);
Send(gravityUp, "OnTriggerEnter2D", character);
Send(door, "OnTriggerEnter2D", character);
Step(1);
Input.Press("f");
// f is pressed before the contact, so Drag can see the key held when the collision arrives.
Send(box, "OnCollisionEnter2D", character);
Step(0.5f);
Input.Release("f");
Step(0.5f);
Send(teleport, "OnCollisionEnter2D", character);
Send(laserEnd, "OnCollisionEnter2D", box);
Step(0.5f);
Send(guard, "OnTriggerEnter2D", character);
// Four 1.5 second steps, 6 clock seconds, while the character stays inside the guard's trigger.
for (int i = 0; i < 4; i++) Step(1.5f);
Send(guard, "OnTriggerExit2D", character);
Step(0.5f);
Send(exit, "OnTriggerEnter2D", character);
Send(menu, "OnTriggerEnter2D", character);
Input.Press("tab");
Step(0.5f);
// Destroy takes Restart out of the scene at once, so the next steps run Reload2 in its place while
// tab is still held.
MonoBehaviour.Destroy(restart);
new GameObject("Restart").AddComponent<Reload2>();
Step(0.5f);
Input.Release("tab");
Send(finish, "OnTriggerEnter2D", bomb);
Step(2);
Step(3);
// Each round steps 0.3 seconds and then sends a stay from the character; the later steps let timed
// results play out.
for (int i = 0; i < 2; i++) { Step(0.3f); Send(sight, "OnTriggerStay2D", character); }
for (int i = 0; i < 3; i++) Step(0.3f);
