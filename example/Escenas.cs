// The engine's part: builds each scene of the game from its classes, with the names, tags and
// links that the scripts look for. Art and sound are blank placeholders.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Escenas
{
	/// <summary>
	/// "JUEGO" and "MULTI" build the same scene, and a name that matches no case builds nothing.
	/// </summary>
	public static void Construir(string escena)
	{
		switch (escena)
		{
		case "MENU":
			Menu();
			break;
		case "JUEGO":
		case "MULTI":
			Juego();
			break;
		case "CREDITOS":
			Con<ScrollText>("Creditos");
			Objeto("FactoriaTextos");
			Volver();
			break;
		case "HIGHSCORES":
			ScoreFader fader = Con<ScoreFader>("Puntuaciones");
			// The fader gets one label as a template; the highscores test expects its rows to come
			// out as GUITexts stacked top down.
			fader.etiqueta = Engine.Prefab(Objeto("Etiqueta")).AddComponent<GUIText>();
			fader.separacionInicial = 0.2f;
			Volver();
			break;
		}
	}

	static GameObject Objeto(string nombre, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(nombre);
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	static T Con<T>(string nombre, float x = 0, float y = 0) where T : Component, new()
	{
		return Objeto(nombre, x, y).AddComponent<T>();
	}

	static void Camara()
	{
		GameObject camara = Objeto("Main Camera");
		// Scripts look the camera up by this tag. It sits at z -10, in front of the plane at z 0
		// where everything else is placed.
		camara.tag = "MainCamera";
		camara.transform.position = new Vector3(0, 0, -10);
		camara.AddComponent<Camera>();
	}

	static void Volver()
	{
		Con<ChangeSceneButton>("Volver").nextScene = ChangeSceneButton.diferentesScenes.MENU;
	}

	static void Animar(GameObject go)
	{
		go.AddComponent<SpriteRenderer>();
		Animation animation = go.AddComponent<Animation>();
		animation.idleAnimationSprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		animation.deathBlessAnimationSprites = new[] { new Sprite(), new Sprite() };
		animation.deathDoomAnimationSprites = new[] { new Sprite(), new Sprite() };
		animation.facingRight = true;
	}

	static void Menu()
	{
		Camara();
		Con<InitMenu>("Menu");
		// The names and destinos are paired by index, so both arrays must keep the same order and
		// length. Row i sits at y = 2 - i, which gives rows from 2 down to -2.
		string[] opciones = { "IniciarPartida", "IniciarPartidaMultijugador", "Creditos", "Highscores", "Salir" };
		ChangeSceneButton.diferentesScenes[] destinos = { ChangeSceneButton.diferentesScenes.JUEGO, ChangeSceneButton.diferentesScenes.MULTI,
			ChangeSceneButton.diferentesScenes.CREDITOS, ChangeSceneButton.diferentesScenes.HIGHSCORES, ChangeSceneButton.diferentesScenes.SALIR };
		for (int i = 0; i < opciones.Length; i++)
		{
			MenuRender opcion = Con<MenuRender>(opciones[i], 0, 2 - i);
			opcion.objetoIzquierda = Con<MeshRenderer>("Marca izquierda", -3, 2 - i);
			opcion.objetoDerecha = Con<MeshRenderer>("Marca derecha", 3, 2 - i);
			opcion.objetoIzquierda.enabled = opcion.objetoDerecha.enabled = false;
			ChangeSceneButton boton = opcion.gameObject.AddComponent<ChangeSceneButton>();
			boton.nextScene = destinos[i];
			// The button starts disabled, like the marks beside it. The menu tests expect Return
			// to go only to the highlighted option's scene.
			boton.enabled = false;
		}
		MenuScript titulo = Con<MenuScript>("Titulo", 0, 4);
		titulo.objetoIzquierda = Con<MeshRenderer>("Titulo izquierda", -4, 4);
		titulo.objetoDerecha = Con<MeshRenderer>("Titulo derecha", 4, 4);
		titulo.objetoIzquierda.enabled = titulo.objetoDerecha.enabled = false;
		// This collider, 4 wide and centred at (0, 3), is what the mouse test clicks to start a
		// game.
		Con<StartButton>("Jugar", 0, 3).gameObject.AddComponent<BoxCollider>().size = new Vector3(4, 1, 1);

		// The parade walks between walls 45 apart, so that the enemies sent left from the first
		// spawn point are removed before they reach the left wall; the second point is lower.
		AvatarsMenuBehaviur desfile = Con<AvatarsMenuBehaviur>("Desfile");
		desfile.playerPrefab = Paseante("Player");
		// Only the player walker has the "Player" tag, so FindGameObjectsWithTag("Player") finds
		// just that one.
		desfile.enemy1Prefab = Paseante("Untagged");
		desfile.enemy2Prefab = Paseante("Untagged");
		desfile.spawnPoint1 = Objeto("SpawnPoint1", 20, 0);
		desfile.spawnPoint2 = Objeto("SpawnPoint2", -15, -5);
		foreach (bool izquierda in new[] { true, false })
		{
			ParedMenu pared = Con<ParedMenu>("Pared", izquierda ? -20 : 25, 0);
			pared.desfile = desfile;
			pared.izquierda = izquierda;
			pared.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		}
	}

	static GameObject Paseante(string tag)
	{
		GameObject go = Engine.Prefab(Objeto("Paseante"));
		go.tag = tag;
		Animar(go);
		go.AddComponent<CharacterController>();
		go.AddComponent<AvatarControllerLorvilor>();
		return go;
	}

	static void Juego()
	{
		Camara();
		// The floor is 40 wide and spans both walls at x = -12 and 12.
		Con<BoxCollider>("Suelo", 0, -4).size = new Vector3(40, 1, 1);
		Con<BoxCollider>("Muro", -12, 0).size = new Vector3(1, 20, 1);
		Con<BoxCollider>("Muro", 12, 0).size = new Vector3(1, 20, 1);
		foreach (string nombre in new[] { "Musica", "ReproductorSonidoFx" })
		{
			SoundManager sonidos = Con<SoundManager>(nombre);
			sonidos.mainSound = nombre == "Musica";
			sonidos.gameObject.AddComponent<AudioSource>();
			// Every public AudioClip field gets a clip named after the field, so tests can check
			// which sound played by its name, for example "sonidoSalto".
			foreach (FieldInfo campo in typeof(SoundManager).GetFields())
			{
				if (campo.FieldType == typeof(AudioClip))
				{
					campo.SetValue(sonidos, new AudioClip { name = campo.Name });
				}
			}
		}

		GameObject proyectil = Engine.Prefab(Objeto("Proyectil"));
		proyectil.AddComponent<Projectile>();
		BoxCollider bala = proyectil.AddComponent<BoxCollider>();
		bala.size = new Vector3(0.2f, 0.2f, 1);
		bala.isTrigger = true;
		// These exist in every game, so single-player runs have something to hide; the tests
		// expect them gone.
		Objeto("CabezaP2");
		Objeto("CorazonesP2");
		for (int id = 0; id < 2; id++)
		{
			// Both players carry the "Player" tag and differ only by name and playerId.
			AvatarController jugador = Avatar(id == 0 ? "Player" : "Player2", "Player", id == 0 ? -3 : 3, -3.05f);
			jugador.playerId = id;
			jugador.health = 3;
			jugador.gameObject.AddComponent<PlayerBehavior>();
			jugador.gun = Con<Gun>("Pistola");
			jugador.gun.owner = jugador.gameObject;
			jugador.gun.projectile = proyectil;
			for (int i = 1; i <= 3; i++)
			{
				// For example, player 1 gets "hearth_2_vida2" and "hearth_empty_2_vida2". The
				// empty hearts start hidden.
				Con<SpriteRenderer>("hearth_" + i + "_vida" + (id == 1 ? "2" : ""));
				Con<SpriteRenderer>("hearth_empty_" + i + "_vida" + (id == 1 ? "2" : "")).enabled = false;
			}
		}

		SpawnEnemies spawn = Con<GameManager>("GameManager").gameObject.AddComponent<SpawnEnemies>();
		spawn.enemy1 = Engine.Prefab(Avatar("BlessEnemy", "BlessEnemy", 0, 0).gameObject);
		spawn.enemy1.AddComponent<EnemyBehavior2>();
		spawn.enemy2 = Engine.Prefab(Avatar("DoomEnemy", "DoomEnemy", 0, 0).gameObject);
		spawn.enemy2.AddComponent<PerverGrannyBehaviour>();
		// There are three points 8 apart at y -1.6. The spawner test expects the two enemies of
		// one wave to appear at neighbouring indices, taken modulo 3.
		spawn.spawnPoints = new List<GameObject> { Objeto("SpawnPoint", -8, -1.6f), Objeto("SpawnPoint", 0, -1.6f), Objeto("SpawnPoint", 8, -1.6f) };

		InfoGui info = Con<InfoGui>("InfoGui");
		info.label = Con<GUIText>("Info");
		info.label2 = Con<GUIText>("Info2");
		info.fraseAmostrar = new[] { "¡Así se hace!", "¡Así no!", "¡A por ellos!" };
		// Conditions and phrases are paired by index, so the two arrays must keep the same length.
		info.condiciones = new[] { new condicion { tipo = condiciones.MAX, valor = 0 }, new condicion { tipo = condiciones.MINUS, valor = 0 }, new condicion() };

		// A body that the keys push, with its sprite loop.
		GameObject cuerpo = Objeto("Cuerpo", 0, 2);
		cuerpo.AddComponent<Rigidbody>();
		cuerpo.AddComponent<player>();
		cuerpo.AddComponent<SpriteRenderer>();
		cuerpo.AddComponent<playerAnimation>().idleAnimationSprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
	}

	// An avatar that stands on its own collider: the ground detector is on the same object.
	static AvatarController Avatar(string nombre, string tag, float x, float y)
	{
		GameObject go = Objeto(nombre, x, y);
		go.tag = tag;
		Animar(go);
		go.AddComponent<Rigidbody>();
		AvatarController avatar = go.AddComponent<AvatarController>();
		// The avatar's ground collider is its own box.
		avatar.groundCollider = go.AddComponent<BoxCollider>();
		go.AddComponent<GroundDetector>();
		return avatar;
	}
}
