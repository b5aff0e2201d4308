/*
 * Loads the menu scene through Motor.Cargar and checks keyboard and mouse navigation, the scene
 * each option opens, and the title parade. A key is held for one frame with Frames, and the frames
 * after it let the menu act on it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Motor;

public class MenuTests
{
	[Fact]
	public void MenuMovesWrapsLightsAndRunsTheHighlightedOption()
	{
		Cargar("MENU");
		InitMenu menu = Find<InitMenu>();
		Assert.Equal(new[] { "IniciarPartida", "IniciarPartidaMultijugador", "Creditos", "Highscores", "Salir" }, menu.opcionesMenu.Select(o => o.name));
		Assert.True(Find<MeshRenderer>("Titulo izquierda").enabled && Find<MeshRenderer>("Titulo derecha").enabled);
		Assert.True(Find<MenuRender>("IniciarPartida").objetoIzquierda.enabled);

		// UpArrow from the first option wraps to the last, Salir, moving the right-hand highlight
		// there; DownArrow wraps back to 0.
		Frames(1, "UpArrow");
		Frames(2);
		Assert.Equal(4, menu.posInIndex);
		Assert.False(Find<MenuRender>("IniciarPartida").objetoDerecha.enabled);
		Assert.True(Find<MenuRender>("Salir").objetoDerecha.enabled);
		Frames(1, "DownArrow");
		Frames(2);
		Assert.Equal(0, menu.posInIndex);

		// Choosing option 1 and pressing Return loads MULTI and puts the shared ServerManager into
		// multiplayer.
		menu.ChangeOption(1);
		Frames(1);
		Frames(1, "Return");
		Assert.Equal("MULTI", Application.loadedLevelName);
		Assert.True(ServerManager.getInstance().isMulti());

		Cargar("MENU");
		// Escape on the menu sets Application.quit.
		Frames(1, "Escape");
		Assert.True(Application.quit);
	}

	[Fact]
	public void EnterOnTheHighlightedButtonGoesToItsScene()
	{
		Cargar("MENU");
		Find<InitMenu>().ChangeOption(2);
		Frames(1);
		// Return held three frames opens CREDITOS, and Return there goes back to MENU; option 4
		// quits.
		Frames(3, "Return");
		Assert.Equal("CREDITOS", Application.loadedLevelName);
		Frames(3, "Return");
		Assert.Equal("MENU", Application.loadedLevelName);
		Frames(1);
		Find<InitMenu>().ChangeOption(4);
		Frames(1);
		Frames(1, "Return");
		Assert.True(Application.quit);
	}

	[Fact]
	public void HoldingTheMouseOverAColliderStartsAGame()
	{
		Cargar("MENU");
		// A click away from any collider and a move without clicking both leave the menu as it is;
		// a click at 512,614 starts a single-player game.
		Frames(1, "Mouse0", "mousePosition=100,100");
		Frames(1, "mousePosition=512,614");
		Assert.Equal("MENU", Application.loadedLevelName);
		Frames(1, "Mouse0");
		Assert.Equal("JUEGO", Application.loadedLevelName);
		Assert.False(ServerManager.getInstance().isMulti());
	}

	[Fact]
	public void ParadeTurnsAtEachWallAndTheWallsSendEnemiesInTurn()
	{
		Cargar("MENU");
		// The parade avatar walks left at speed 3; after it turns right it moves at 5, with five
		// enemies sent right at 5.
		AvatarControllerLorvilor avatar = GameObject.FindGameObjectsWithTag("Player")[0].GetComponent<AvatarControllerLorvilor>();
		Assert.True(avatar.isLeft() && avatar._speed == 3);
		for (int i = 0; i < 1000 && avatar.isLeft(); i++)
		{
			Engine.Frame();
		}
		AvatarControllerLorvilor[] enemigos = Engine.All<AvatarControllerLorvilor>().Where(a => a != avatar).ToArray();
		Assert.True(avatar.isRight() && avatar._speed == 5);
		Assert.True(enemigos.Length == 5 && enemigos.All(e => e.isRight() && e._speed == 5));

		for (int i = 0; i < 1000 && avatar.isRight(); i++)
		{
			Engine.Frame();
		}
		enemigos = Engine.All<AvatarControllerLorvilor>().Where(a => a != avatar).ToArray();
		// After the next turn left, three of the enemies also move left at 3, and 620 frames later
		// only the avatar is left.
		Assert.True(avatar.isLeft() && avatar._speed == 3);
		Assert.Equal(3, enemigos.Count(e => e.isLeft() && e._speed == 3));
		Frames(620);
		Assert.Single(Engine.All<AvatarControllerLorvilor>());
	}
}
