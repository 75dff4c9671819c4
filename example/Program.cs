// The start: runs the game with Baller, or with Baller_android when the first argument is
// "android", and takes one command a line from standard input (see Scene.Command).
using System;
using UnityEngine;

var scene = new Scene(args.Length > 0 && args[0] == "android");
string line;
while (Application.isPlaying && (line = Console.ReadLine()) != null)
{
	scene.Command(line);
}
