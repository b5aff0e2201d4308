/*
 * Turns a menu choice into a scene change: Update checks for Enter, and goToScene maps the
 * nextScene value to the matching ServerManager call, or quits the application for SALIR. Unity
 * skips Update on disabled components, so only the option that MenuRender has enabled reacts.
 */
using UnityEngine;

/// <summary>
/// Sends the player to nextScene when Enter is pressed while this component is enabled; MenuRender
/// enables it only on the highlighted option.
/// </summary>
public class ChangeSceneButton : MonoBehaviour {

    public diferentesScenes nextScene;

    public enum diferentesScenes
    {
        MENU,
        CREDITOS,
        JUEGO,
        MULTI,
        SALIR,
        HIGHSCORES
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            goToScene();
        }
    }


    private void goToScene()
    {
        // JUEGO and MULTI use the same iniciaPartida call, and passing true selects the
        // multiplayer start.
        switch (nextScene)
        {
            case diferentesScenes.JUEGO:
                ServerManager.getInstance().iniciaPartida();
                break;

            case diferentesScenes.MULTI:
                ServerManager.getInstance().iniciaPartida(true);
                break;

            case diferentesScenes.CREDITOS:
                ServerManager.getInstance().irACreditos();
                break;

            case diferentesScenes.HIGHSCORES:
                ServerManager.getInstance().irAScores();
                break;

            case diferentesScenes.MENU:
                ServerManager.getInstance().alMenu();
                break;

            case diferentesScenes.SALIR:
                Application.Quit();
                break;

            // Reached only by an integer cast to the enum that falls outside its six named values.
            default:
                break;
        }
    }

}
