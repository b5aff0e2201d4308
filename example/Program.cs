// Does the engine's part for the game: builds each scene that Application.LoadLevel names, runs
// one frame a line of standard input (N frames when it ends with N) with that line's keys held,
// and prints the scene, the sounds and what the screen shows when they change.
using System;
using UnityEngine;

Engine.buildScene = Escenas.Construir;
Application.LoadLevel("MENU");
string escena = null, pantalla = "", linea;
while (!Application.quit && (linea = Console.ReadLine()) != null)
{
	string[] teclas = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	int frames = 1;
	if (teclas.Length > 0 && int.TryParse(teclas[^1], out frames))
	{
		teclas = teclas[..^1];
	}
	else
	{
		frames = 1;
	}
	Input.Hold(teclas);
	for (int i = 0; i < frames && !Application.quit; i++)
	{
		Engine.Frame();
		if (Application.loadedLevelName != escena)
		{
			Console.WriteLine("== " + (escena = Application.loadedLevelName));
		}
		foreach (AudioClip clip in Engine.sounds)
		{
			Console.WriteLine("♪ " + clip.name);
		}
		if (Engine.Shown() != pantalla)
		{
			Console.WriteLine(pantalla = Engine.Shown());
		}
	}
}
if (Application.quit)
{
	Console.WriteLine("== SALIR");
}
