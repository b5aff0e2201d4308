using System.Linq;
using UnityEngine;
using Xunit;

// The engine's and ServerManager's state is single: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example does: its scenes, frames of 0.02 s with the given keys held.
/// </summary>
static class Motor
{
	public static void Cargar(string escena)
	{
		Engine.buildScene = Escenas.Construir;
		Application.quit = false;
		Application.LoadLevel(escena);
		Engine.Frame();
	}

	public static void Partida(bool multi = false)
	{
		Engine.buildScene = Escenas.Construir;
		ServerManager.getInstance().iniciaPartida(multi);
		Engine.Frame();
	}

	public static void Frames(int n, params string[] teclas)
	{
		Input.Hold(teclas);
		for (int i = 0; i < n; i++)
		{
			Engine.Frame();
		}
		Input.Hold();
	}

	public static T Find<T>(string nombre = null)
	{
		return nombre == null ? Engine.All<T>().First() : GameObject.Find(nombre).GetComponent<T>();
	}

	public static GameObject[] Enemigos()
	{
		return GameObject.FindGameObjectsWithTag("BlessEnemy").Concat(GameObject.FindGameObjectsWithTag("DoomEnemy")).ToArray();
	}

	// Stops the spawner and removes its first pair, so that only a test's own enemies play.
	public static SpawnEnemies Calma()
	{
		SpawnEnemies spawn = Find<SpawnEnemies>();
		spawn.enabled = false;
		foreach (GameObject enemigo in Enemigos())
		{
			Object.Destroy(enemigo);
		}
		return spawn;
	}

	// An enemy from the spawner's prefabs, on the ground at x, started.
	public static AvatarController Enemigo(bool doom, float x)
	{
		SpawnEnemies spawn = Find<SpawnEnemies>();
		GameObject enemigo = (GameObject)Object.Instantiate(doom ? spawn.enemy2 : spawn.enemy1, new Vector3(x, -3.05f, 0), Quaternion.identity);
		Engine.Frame();
		return enemigo.GetComponent<AvatarController>();
	}

	public static float Espera(SpawnEnemies spawn)
	{
		return (float)typeof(SpawnEnemies).GetField("timeDelay", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(spawn);
	}
}
