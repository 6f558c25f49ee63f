// Does the engine's part for level 1 ("SampleScene"): builds the objects its scene holds, sets their
// fields as the inspector would, then plays with scripted input and prints what a player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Each tagged object gets a Collider2D, since Engine.Touch calls no handler unless both objects
// are active and have one.
GameObject Tagged(string name, string tag)
{
    var gameObject = new GameObject(name) { tag = tag };
    gameObject.AddComponent<Collider2D>();
    return gameObject;
}
// Every UI component sits on its own GameObject, so Overlay can read each button's activeSelf
// separately.
T Ui<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

var player = Tagged("Karakter", "Karakter");
var karakter = player.AddComponent<Karakter>();
var pause = player.AddComponent<PauseMenusu>();
karakter.can = Ui<Text>("Can");
karakter.can.text = "3";
karakter.altin = Ui<Text>("Altin");
karakter.altin.text = "0";
karakter.odul = Tagged("Odul", "Odul");
// The tag is spelled "Altınlar" with a dotless ı; CompareTag is plain string equality, so
// "Altinlar" would not match.
var gold = Enumerable.Range(1, 3).Select(i => Tagged("Altin" + i, "Altınlar")).ToList();
foreach (var piece in gold)
    piece.AddComponent<Altin1>().altin = piece;
var obstacle = Tagged("Engel", "Engeller");

pause.arkaPlan = new GameObject("ArkaPlan");
pause.baslikArkaplani = new GameObject("BaslikArkaplani");
pause.pauseBaslik = Ui<Text>("PauseBaslik");
pause.ileriseviye = Ui<Button>("IleriSeviye");
pause.yeniden = Ui<Button>("Yeniden");
pause.anamenu = Ui<Button>("AnaMenu");

// The prefab's Rigidbody2D is copied into every spawned ball, which is how the loop after the
// spawner frames tells balls apart from other objects.
var ball = new GameObject("Top");
ball.AddComponent<Rigidbody2D>();
Engine.objects.Remove(ball);    // a prefab is an asset, not part of the scene
var spawner = new GameObject("TopControl1").AddComponent<TopControl1>();
spawner.topPrefab = ball;
spawner.topSpawnPoint = new GameObject("SpawnPoint").transform;
spawner.topSpawnPoint.position = new Vector2(-5f, 2f);
var menu = new GameObject("Menu").AddComponent<MenuGecisleri>();

void Overlay(string step) => Console.WriteLine(
    $"{step}: overlay {(pause.arkaPlan.activeSelf ? "shown" : "hidden")}, next-level button " +
    $"{(pause.ileriseviye.gameObject.activeSelf ? "shown" : "hidden")}, timeScale {Time.timeScale}");

Engine.Frame(0.02f);
Console.WriteLine($"Start: position {player.transform.position}, lives {karakter.can.text}, gold {karakter.altin.text}, prize {(karakter.odul.activeSelf ? "shown" : "hidden")}");

// The axis holds at 1 until set back. Ten 0.1 s frames give 1 s of input, which at the 2 units per
// 0.5 s the movement test expects comes to about 4 units right.
Engine.Axis("Horizontal", 1f);
for (int i = 0; i < 10; i++)
    Engine.Frame(0.1f);
Engine.Axis("Horizontal", 0f);
Console.WriteLine($"Moved right for 1 s: position {player.transform.position}");

// Touch runs OnTriggerEnter2D on both objects at once, outside any frame. The level-1 test expects
// one life lost and x back near -8.498.
Engine.Touch(player, obstacle);
Console.WriteLine($"Hit the obstacle: lives {karakter.can.text}, position {player.transform.position}");

foreach (var piece in gold)
    Engine.Touch(player, piece);
// This frame lets Update refresh the gold text and the prize, which the gold test also reads only
// after a frame.
Engine.Frame(0.02f);
Console.WriteLine($"Took three gold: gold {karakter.altin.text}, gold left in sight {gold.Count(g => g.activeSelf)}, prize {(karakter.odul.activeSelf ? "shown" : "hidden")}");

// A pressed key reaches GetKeyDown only during the next Frame, and only for that frame.
Engine.Press(KeyCode.Escape);
Engine.Frame(0.02f);
Overlay("ESC");
Engine.Press(KeyCode.Escape);
Engine.Frame(0.02f);
Overlay("ESC again");

// Frame scales its seconds by timeScale, so these frames run the spawner's timer only if the
// second ESC has set timeScale back to 1.
Engine.Frame(spawner.spawnInterval);
Engine.Frame(spawner.spawnInterval);
foreach (var top in Engine.objects.Where(o => o.GetComponent<Rigidbody2D>() != null))
    Console.WriteLine($"Ball spawned at {top.transform.position} with velocity {top.GetComponent<Rigidbody2D>().velocity}");

// Tests expect this touch to freeze time and show the next-level button, and the ESC after it to
// leave the overlay up.
Engine.Touch(player, karakter.odul);
Overlay("Touched the prize");
Engine.Press(KeyCode.Escape);
Engine.Frame(0.02f);
Overlay("ESC at the level end");

// Called directly, as its button would be; the menu test expects scene "Level2" and timeScale 1.
menu.Level2();
Console.WriteLine($"Next level: scene asked {Engine.scene}, timeScale {Time.timeScale}");
