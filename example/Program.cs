using System;
using System.Linq;
using UnityEngine;

// Plays the first wave of an easy level through the game's own scripts and prints what its texts show.
Engine.Reset();
UnityEngine.SceneManagement.SceneManager.LoadScene("SEF_Level_Map_Easy");
var level = new Level();
level.Run(0.02f);
Show("Level loaded");

level.spawner.StartNextWave(); // the start button
level.Run(2.5f);
Show("Wave started, balloons on the path: " + Balloons().Length);

GameObject dart = Level.Trigger(new GameObject("Dart"), Balloons()[0].transform.position, 0.1f);
Level.Add<Projectile_Basic>(dart, ("projectileHealth", 1));
level.Touch(dart, Balloons()[0].gameObject); // the dart hits the first balloon
level.Run(0.1f);
Show("A dart popped a balloon");

while (Balloons().Length > 0 || level.waves.curWave == 1) level.Run(0.5f);
Show("The rest reached the end");
Console.WriteLine("Start button shown: " + level.startButton.activeSelf);

void Show(string what) =>
    Console.WriteLine($"{what} | {level.roundText.text} | {level.moneyText.text} | {level.livesText.text}");

Bloon_Health_Move[] Balloons() => UnityEngine.Object.FindObjectsOfType<Bloon_Health_Move>();
