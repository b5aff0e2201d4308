using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's state kept from scene to scene: the scenes, each player's score and lives, the
/// conscience and the high-score table. One instance, made on first use.
/// </summary>
public class ServerManager
{
	private static ServerManager instance;

	public List<KeyValuePair<string, int>> puntuaciones = new List<KeyValuePair<string, int>>();

	private bool multi;
	private int puntuacionAcierto;
	private int puntuacionFallo;
	private int puntuacionNeutral;
	// Index 0 is player 1, index 1 player 2.
	private int[] puntuacion = new int[2];
	private int[] vidas = new int[2];
	private int muertos;

	public static ServerManager getInstance()
	{
		if (instance == null)
		{
			instance = new ServerManager();
		}
		return instance;
	}

	public void iniciaPartida(bool multijugador = false)
	{
		multi = multijugador;
		puntuacion = new int[2];
		vidas = new int[2];
		muertos = 0;
		Application.LoadLevel(multi ? "MULTI" : "JUEGO");
	}

	public bool isMulti()
	{
		return multi;
	}

	public void irACreditos()
	{
		Application.LoadLevel("CREDITOS");
	}

	public void irAScores()
	{
		Application.LoadLevel("HIGHSCORES");
	}

	public void alMenu()
	{
		Application.LoadLevel("MENU");
	}

	public void setPuntuaciones(int acierto, int fallo, int neutral)
	{
		puntuacionAcierto = acierto;
		puntuacionFallo = fallo;
		puntuacionNeutral = neutral;
	}

	// Sending an enemy where it belongs adds, the other way takes away; true is player 1.
	public void salvaBueno(bool jugador1 = true)
	{
		puntuacion[jugador1 ? 0 : 1] += puntuacionAcierto;
	}

	public void mataMalo(bool jugador1 = true)
	{
		puntuacion[jugador1 ? 0 : 1] += puntuacionAcierto;
	}

	public void mataBueno(bool jugador1 = true)
	{
		puntuacion[jugador1 ? 0 : 1] -= puntuacionFallo;
	}

	public void salvaMalo(bool jugador1 = true)
	{
		puntuacion[jugador1 ? 0 : 1] -= puntuacionFallo;
	}

	public int calculaPuntuacion(bool jugador1)
	{
		return puntuacion[jugador1 ? 0 : 1];
	}

	// Neutral while the players' total stays within half the neutral value of zero.
	public conciencia getConciencia()
	{
		int total = puntuacion[0] + puntuacion[1];
		if (total > puntuacionNeutral / 2)
		{
			return conciencia.BUENO;
		}
		if (total < -puntuacionNeutral / 2)
		{
			return conciencia.MALO;
		}
		return conciencia.NEUTRAL;
	}

	public void setVidas(int n)
	{
		vidas[0] = vidas[1] = n;
	}

	public void quitaVida(bool jugador1)
	{
		vidas[jugador1 ? 0 : 1]--;
	}

	// Once every player of the game has died, the scores go into the table, best first.
	public void jugadorMuerto()
	{
		muertos++;
		int jugadores = multi ? 2 : 1;
		if (muertos < jugadores)
		{
			return;
		}
		for (int i = 0; i < jugadores; i++)
		{
			puntuaciones.Add(new KeyValuePair<string, int>("Jugador " + (i + 1), Mathf.Abs(puntuacion[i])));
		}
		puntuaciones.Sort((a, b) => b.Value.CompareTo(a.Value));
		irAScores();
	}
}
