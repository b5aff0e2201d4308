/*
 * Checks the highscores and credits scenes loaded through Motor.Cargar, filling the shared
 * ServerManager's highscore list first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Motor;

public class PantallasTests
{
	[Fact]
	public void HighScoresListAtMostMaximoRegistrosTopDown()
	{
		List<KeyValuePair<string, int>> tabla = ServerManager.getInstance().puntuaciones;
		tabla.Clear();
		// Eight scores from 800 down are added; the scene shows the top six, and the GUIText
		// heights fall from top to bottom.
		for (int i = 8; i > 0; i--)
		{
			tabla.Add(new KeyValuePair<string, int>("J" + i, i * 100));
		}
		Cargar("HIGHSCORES");
		Assert.Equal("J8:800 | J7:700 | J6:600 | J5:500 | J4:400 | J3:300", Engine.Shown());
		float[] alturas = Engine.All<GUIText>().Select(t => t.transform.position.y).ToArray();
		Assert.Equal(alturas.OrderByDescending(y => y), alturas);
	}

	[Fact]
	public void CreditsShowTheScrolledTextAndKeepTheScrollPosition()
	{
		Cargar("CREDITOS");
		Assert.StartsWith("This is a long-ish string\n", Engine.Shown());
		ScrollText creditos = Find<ScrollText>();
		// A scroll position set by hand survives three frames, and the scene holds two
		// FactoriaTextos objects.
		creditos.scrollPosition = new Vector2(0, 40);
		Frames(3);
		Assert.Equal(40, creditos.scrollPosition.y);
		Assert.Equal(2, Engine.objects.Count(go => go.name.StartsWith("FactoriaTextos")));
	}
}
