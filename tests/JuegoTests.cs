/*
 * Drives whole game rounds through the Motor helpers and checks the spawner, scoring, conscience,
 * players, enemies, sound and on-screen text by their visible effects. Most tests start a round
 * with Partida, call Calma to stop the spawner and clear its first pair, place their own enemies
 * with Enemigo, and advance time with Frames, one 0.02 s step per frame. The single ServerManager
 * instance keeps scores and highscores across calls, so several tests clear its puntuaciones list
 * before asserting on it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Motor;

public class JuegoTests
{
	/// <summary>
	/// The single instance whose iniciaPartida Partida calls; scores and the conscience read back
	/// from it reflect every call made earlier in the test.
	/// </summary>
	ServerManager server = ServerManager.getInstance();

	[Fact]
	public void GameManagerShowsTheScoreHidesPlayerTwoAndPacesSpawning()
	{
		Partida();
		SpawnEnemies spawn = Calma();
		// In a one-player round, none of the second player's body, head or hearts objects exists.
		Assert.True(GameObject.Find("Player2") == null && GameObject.Find("CabezaP2") == null && GameObject.Find("CorazonesP2") == null);
		server.mataBueno();
		server.mataBueno();
		Frames(1);
		// Two mataBueno calls leave a shown score of 600, drawn in red, which is the Color string
		// RGBA(1, 0, 0, 1).
		Assert.Contains("600 RGBA(1, 0, 0, 1)", Engine.Shown());
		float espera = Espera(spawn);
		// 250 frames are 5 s; by then the spawn delay has dropped by exactly one.
		Frames(250);
		Assert.Equal(espera - 1, Espera(spawn));
		// Escape during play returns to the menu scene.
		Frames(1, "Escape");
		Assert.Equal("MENU", Application.loadedLevelName);
	}

	[Fact]
	public void ScoreSwingsPastThreeHundredSpeedUpOrSlowDownSpawning()
	{
		Partida();
		SpawnEnemies spawn = Calma();
		GameManager gameManager = Find<GameManager>();
		float espera = Espera(spawn);
		// ajustaDificultadPorPuntuacion is called by hand after each frame: one mataMalo leaves
		// the delay as it was, and a second one lowers it by one.
		server.mataMalo();
		Frames(1);
		gameManager.ajustaDificultadPorPuntuacion();
		Assert.Equal(espera, Espera(spawn));
		server.mataMalo();
		Frames(1);
		gameManager.ajustaDificultadPorPuntuacion();
		Assert.Equal(espera - 1, Espera(spawn));
		// Four mataBueno calls swing the score the other way and put the delay back where it
		// started.
		server.mataBueno();
		server.mataBueno();
		server.mataBueno();
		server.mataBueno();
		Frames(1);
		gameManager.ajustaDificultadPorPuntuacion();
		Assert.Equal(espera, Espera(spawn));
	}

	[Fact]
	public void SpawnerSendsTwoEnemiesEveryThreeSecondsAtNeighbouringPoints()
	{
		Partida();
		// The player is switched off so the first pair is left alone and only the spawner changes
		// the enemy count.
		GameObject.Find("Player").SetActive(false);
		SpawnEnemies spawn = Find<SpawnEnemies>();
		// Ordered by creation, the two enemies stand on spawn points whose indices follow each
		// other modulo three, e.g. 2 then 0.
		GameObject[] enemigos = Enemigos().OrderBy(e => Engine.objects.IndexOf(e)).ToArray();
		int[] puntos = enemigos.Select(e => spawn.spawnPoints.FindIndex(p => p.transform.position == e.transform.position)).ToArray();
		Assert.Equal((puntos[0] + 1) % 3, puntos[1]);
		Assert.All(enemigos, e => Assert.Equal(new Vector3(4, 4, 4), e.transform.localScale));
		// 149 frames (2.98 s) still show only the first pair; three more frames pass 3 s and the
		// second pair appears.
		Frames(149);
		Assert.Equal(2, Enemigos().Length);
		Frames(3);
		Assert.Equal(4, Enemigos().Length);

		float espera = Espera(spawn);
		// reduceTimeForSpawn and dilateTimeForSpawn move the private timeDelay, which Espera reads
		// through reflection, by one in opposite directions.
		spawn.reduceTimeForSpawn();
		Assert.Equal(espera - 1, Espera(spawn));
		spawn.dilateTimeForSpawn();
		Assert.Equal(espera, Espera(spawn));
	}

	[Fact]
	public void PlayerAvatarWalksJumpsFromTheGroundShootsIsHurtAndDies()
	{
		Partida();
		Calma();
		AvatarController jugador = Find<AvatarController>("Player");
		float x = jugador.transform.position.x;
		// Five frames of left input move the player left and turn its Animation to face left.
		Frames(5, "Horizontal=-1");
		Assert.True(jugador.transform.position.x < x && !jugador.GetComponent<Animation>().facingRight);

		// Fifteen idle frames let the player settle, so the jump key then sets an upward speed of
		// 6.
		Frames(15);
		Frames(1, "Vertical=1");
		Assert.Equal(6, jugador.rigidbody.velocity.y);
		Frames(15);
		// After 15 more frames and with its speed zeroed, the jump key gives no upward speed,
		// unlike the jump from the ground above.
		jugador.rigidbody.velocity = Vector3.zero;
		Frames(1, "Vertical=1");
		Assert.Equal(0, jugador.rigidbody.velocity.y);
		Frames(1, "Fire1");
		Assert.Single(Engine.All<Projectile>());

		// Two hits in a row take only one point from the starting 3, and the third heart switches
		// to its empty sprite.
		GameObject enemigo = Enemigo(true, 8).gameObject;
		jugador.TakeDamage(true, enemigo);
		jugador.TakeDamage(true, enemigo);
		Assert.Equal(2, jugador.health);
		Assert.True(!GameObject.Find("hearth_3_vida").renderer.enabled && GameObject.Find("hearth_empty_3_vida").renderer.enabled);
		// After 52 frames the player is set to one point and a final hit kills it: over 100 frames
		// the body rises and fades below alpha 0.2, and 50 frames later the highscores scene is
		// loaded.
		Frames(52);
		jugador.health = 1;
		jugador.TakeDamage(false, enemigo);
		float y = jugador.transform.position.y;
		Frames(100);
		Assert.True(jugador.transform.position.y > y && jugador.GetComponent<SpriteRenderer>().color.a < 0.2f);
		Frames(50);
		Assert.Equal("HIGHSCORES", Application.loadedLevelName);
	}

	[Fact]
	public void ShotDoomsAnEnemyAndCreditsTheShooterOncePerDelay()
	{
		Partida();
		Calma();
		AvatarController enemigo = Enemigo(true, 0);
		// The enemy's behaviour is disabled so it stays at x 0, in the shot's path.
		enemigo.GetComponent<PerverGrannyBehaviour>().enabled = false;
		Transform jugador = GameObject.Find("Player").transform;
		// The gun sits 0.13 to the right of the player, compared to three decimals.
		Assert.Equal(jugador.position.x + 0.13f, Find<Gun>("Pistola").transform.position.x, 3);
		Frames(1, "Fire2");
		Assert.Contains(Engine.sounds, c => c.name == "sonidoDisparoCondena");
		// A second Fire2 on the next frame adds no projectile, as the shot delay is still running.
		Frames(1, "Fire2");
		Assert.Single(Engine.All<Projectile>());
		// Within 20 frames the shot reaches the enemy, which enters deathDoom, credits player one
		// with 300, and leaves no projectile.
		Frames(20);
		Assert.Equal(characterState.deathDoom, enemigo.currentCharacterState);
		Assert.Equal(300, server.calculaPuntuacion(true));
		Assert.Empty(Engine.All<Projectile>());
	}

	[Fact]
	public void SavesAndKillsScoreTheShooterAndTheConscienceFollowsTheTotal()
	{
		Partida();
		Calma();
		// Highscores are cleared so the single entry written by jugadorMuerto can be checked.
		server.puntuaciones.Clear();
		GameObject jugador = GameObject.Find("Player");
		// Saving a non-doom enemy scores 300 and leaves the conscience neutral; killing a doom
		// enemy then makes it good.
		Enemigo(false, 5).TakeDamage(false, jugador);
		Assert.Equal(300, server.calculaPuntuacion(true));
		Assert.Equal(conciencia.NEUTRAL, server.getConciencia());
		Enemigo(true, 7).TakeDamage(true, jugador);
		Assert.Equal(conciencia.BUENO, server.getConciencia());
		// Three more outcomes bring the total to -300, neutral again, and one more kill of a
		// non-doom enemy tips it to bad.
		Enemigo(true, 9).TakeDamage(false, jugador);
		Enemigo(false, 10).TakeDamage(true, jugador);
		Enemigo(false, 6).TakeDamage(true, jugador);
		Assert.Equal(-300, server.calculaPuntuacion(true));
		Assert.Equal(conciencia.NEUTRAL, server.getConciencia());
		Enemigo(false, 4).TakeDamage(true, jugador);
		Assert.Equal(conciencia.MALO, server.getConciencia());

		// A one-player death records one highscore, 600 for Jugador 1, and requests the highscores
		// scene.
		server.jugadorMuerto();
		Assert.Equal(new KeyValuePair<string, int>("Jugador 1", 600), server.puntuaciones.Single());
		Assert.Equal("HIGHSCORES", Application.levelToLoad);
	}

	[Fact]
	public void TwoPlayerGameMovesPlayerTwoByItsKeysCreditsItAndEndsOnceBothHaveDied()
	{
		Partida(true);
		Calma();
		server.puntuaciones.Clear();
		Transform uno = GameObject.Find("Player").transform, dos = GameObject.Find("Player2").transform;
		float x1 = uno.position.x, x2 = dos.position.x;
		// Three frames of HorizontalP2 move only the second player, to the right.
		Frames(3, "HorizontalP2=1");
		Assert.True(uno.position.x == x1 && dos.position.x > x2);
		// A kill by Player2 is credited to player two, read with calculaPuntuacion(false), at
		// -300, while player one stays at 0.
		Enemigo(false, 5).TakeDamage(true, GameObject.Find("Player2"));
		Assert.Equal(0, server.calculaPuntuacion(true));
		Assert.Equal(-300, server.calculaPuntuacion(false));
		server.mataBueno(false);
		server.salvaBueno();
		// The first death changes no scene; the second, once both players have died, records both
		// scores, higher first, and loads the highscores.
		server.jugadorMuerto();
		Assert.Null(Application.levelToLoad);
		server.jugadorMuerto();
		Assert.Equal(new[] { "Jugador 2:600", "Jugador 1:300" }, server.puntuaciones.Select(p => p.Key + ":" + p.Value));
		Assert.Equal("HIGHSCORES", Application.levelToLoad);
	}

	[Fact]
	public void EnemiesWalkHurtPlayersTurnOnBumpsAndAtWalls()
	{
		Partida();
		Calma();
		AvatarController jugador = Find<AvatarController>("Player");
		Rigidbody caminante = Enemigo(false, -1).rigidbody;
		// The walker from x -1 is left, for up to 300 frames, until the player loses a point; two
		// frames later it moves right, having turned.
		for (int i = 0; i < 300 && jugador.health == 3; i++)
		{
			Engine.Frame();
		}
		Frames(2);
		Assert.True(jugador.health == 2 && caminante.velocity.x > 0);
		Object.Destroy(caminante.gameObject);

		// A doom enemy from x 7 walks until its horizontal speed reverses, and by then it is
		// beyond x magnitude 10, at a wall.
		Rigidbody abuela = Enemigo(true, 7).rigidbody;
		float sentido = abuela.velocity.x;
		for (int i = 0; i < 300 && abuela.velocity.x != -sentido; i++)
		{
			Engine.Frame();
		}
		Assert.True(Mathf.Abs(abuela.transform.position.x) > 10);
	}

	[Fact]
	public void OnlyEnemyBehaviorJumpsAtRandom()
	{
		Partida();
		Calma();
		AvatarController saltador = Enemigo(false, 8);
		// One enemy swaps EnemyBehavior2 for EnemyBehavior; within 70 frames it jumps with upward
		// speed 6, while the EnemyBehavior2 walker keeps vertical speed 0.
		saltador.GetComponent<EnemyBehavior2>().enabled = false;
		saltador.gameObject.AddComponent<EnemyBehavior>();
		Rigidbody caminante = Enemigo(false, 9).rigidbody;
		for (int i = 0; i < 70 && saltador.rigidbody.velocity.y == 0; i++)
		{
			Engine.Frame();
		}
		Assert.Equal(6, saltador.rigidbody.velocity.y);
		Assert.Equal(0, caminante.velocity.y);
	}

	[Fact]
	public void ChaserHeadsForTheHealthiestPlayerAndJumpsTowardAHigherOne()
	{
		Partida(true);
		Calma();
		// Player two is healthier (5) and placed at x 11, player one at x -11, both at y 2, above
		// the -3.05 ground; the chaser from x 0 heads right and jumps with speed 6.
		GameObject.Find("Player").transform.position = new Vector3(-11, 2, 0);
		AvatarController objetivo = Find<AvatarController>("Player2");
		objetivo.transform.position = new Vector3(11, 2, 0);
		objetivo.health = 5;
		AvatarController perseguidor = Enemigo(false, 0);
		perseguidor.GetComponent<EnemyBehavior2>().enabled = false;
		perseguidor.gameObject.AddComponent<EnemyBehaviorChaser>();
		for (int i = 0; i < 100 && perseguidor.rigidbody.velocity.y == 0; i++)
		{
			Engine.Frame();
		}
		// One more frame after the jump starts, both speeds are checked together.
		Engine.Frame();
		Assert.True(perseguidor.rigidbody.velocity.y == 6 && perseguidor.rigidbody.velocity.x > 0);
	}

	[Fact]
	public void MusicFollowsTheConscienceAndEffectsPlayOnTheirObject()
	{
		Partida();
		Calma();
		// Two mataMalo calls play sonidoSomosBuenos, and Engine.sounds is empty again one frame
		// later.
		Frames(1);
		server.mataMalo();
		server.mataMalo();
		Frames(1);
		Assert.Equal(new[] { "sonidoSomosBuenos" }, Engine.sounds.Select(c => c.name));
		Frames(1);
		Assert.Empty(Engine.sounds);
		// The FX message sent to the music object plays nothing; sent to ReproductorSonidoFx it
		// plays the jump sound.
		GameObject.Find("Musica").SendMessage("REPRODUCIRSONIDOFX", SoundManager.sonidosDisponibles.SONIDOSALTO);
		Assert.Empty(Engine.sounds);
		GameObject.Find("ReproductorSonidoFx").SendMessage("REPRODUCIRSONIDOFX", SoundManager.sonidosDisponibles.SONIDOSALTO);
		Assert.Equal("sonidoSalto", Engine.sounds.Single().name);
	}

	[Fact]
	public void InfoGuiShowsEachPlayersFirstMetPhrase()
	{
		Partida();
		Calma();
		// The Info text starts with the opening phrase and shows the save phrase after salvaBueno.
		Assert.Equal("¡A por ellos!", Find<GUIText>("Info").text);
		server.salvaBueno();
		Frames(1);
		Assert.Equal("¡Así se hace!", Find<GUIText>("Info").text);

		// In a two-player round, player two's kill of a good enemy changes only Info2, while Info
		// keeps the opening phrase.
		Partida(true);
		server.mataBueno(false);
		Frames(1);
		Assert.Equal("¡A por ellos!", Find<GUIText>("Info").text);
		Assert.Equal("¡Así no!", Find<GUIText>("Info2").text);
	}

	[Fact]
	public void KeyboardBodyIsPushedSidewaysAndJumpsOnceASecond()
	{
		Partida();
		Rigidbody cuerpo = Find<Rigidbody>("Cuerpo");
		float x = cuerpo.transform.position.x;
		// Two frames of right input give the Cuerpo body a sideways speed of 4.
		Frames(2, "Horizontal=1");
		Assert.Equal(4, cuerpo.velocity.x, 3);
		Assert.True(cuerpo.transform.position.x > x);
		// After 60 frames (1.2 s) of held jump the body ends with an upward speed of 8.
		Frames(60, "Vertical=1");
		Assert.Equal(8, cuerpo.velocity.y, 3);
	}

	[Fact]
	public void SpriteLoopCyclesIdleFramesAndFireButtonsResetOrFlip()
	{
		Partida();
		playerAnimation animacion = Find<playerAnimation>("Cuerpo");
		SpriteRenderer sprite = Find<SpriteRenderer>("Cuerpo");
		Assert.Same(animacion.idleAnimationSprites[0], sprite.sprite);
		// Eleven frames move the idle loop to its second sprite; holding Fire1 for 30 frames keeps
		// that sprite, and Fire2 mirrors the body by negating its x scale.
		Frames(11);
		Assert.Same(animacion.idleAnimationSprites[1], sprite.sprite);
		Frames(30, "Fire1");
		Assert.Same(animacion.idleAnimationSprites[1], sprite.sprite);
		float escala = animacion.transform.localScale.x;
		Frames(1, "Fire2");
		Assert.Equal(-escala, animacion.transform.localScale.x);
	}
}
