// The start: in Unity's place it builds the scene, reads the player's commands from standard input and prints after
// each one what the screen shows.
using System;
using UnityEngine;

Scene scene = new Scene ();
string command;
while (!Engine.quit && (command = Console.ReadLine ()) != null) {
	scene.Run (command);
	Console.WriteLine (scene.Screen ());
}
Engine.Quit ();
