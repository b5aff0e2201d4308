/*
 * Drives the main menu from the keyboard. Start collects the five option objects in a fixed order,
 * and Update moves a highlight index with the arrow keys, then runs the option's ServerManager
 * action on Enter or quits on Escape. Highlighting takes two frames: first the old option is
 * switched off and menuStarted is cleared, then the next Update switches on the option at
 * posInIndex through its MenuRender.
 */
using UnityEngine;
using System.Collections.Generic;

public class InitMenu : MonoBehaviour {

	//guarda el serverManager
	private ServerManager m_serverManager;
    /// <summary>
    /// When set, every Update after the first starts a game at once, skipping the menu.
    /// </summary>
    public bool cheto;

	//Menu time variables
	public int posInIndex;
	public List<GameObject> opcionesMenu;
	/// <summary>
	/// False means the option at posInIndex still needs highlighting, and the next Update does that
	/// instead of reading input.
	/// </summary>
	private bool menuStarted;

    float tiempo;
    float selectionDelay;
    /// <summary>
    /// Seconds between moves while an arrow key is held.
    /// </summary>
    float selectionDelayTime = 0.2f;

	// Use this for initialization
	void Start () {
		//initialize ServerManager
		m_serverManager = ServerManager.getInstance();
        menuStarted = false;
		//initialize the menu options
		opcionesMenu = new List<GameObject>();
		// The index checks in Update rely on this order: 0 single player, 1 multiplayer, 2
		// credits, 3 highscores, 4 quit.
		opcionesMenu.Add(GameObject.Find("IniciarPartida"));
        opcionesMenu.Add(GameObject.Find("IniciarPartidaMultijugador"));
        opcionesMenu.Add(GameObject.Find("Creditos"));
        opcionesMenu.Add(GameObject.Find("Highscores"));
        opcionesMenu.Add(GameObject.Find("Salir"));

	}
	
	// Update is called once per frame
	void Update () {

		MenuRender objetoMenuActual = opcionesMenu[posInIndex].GetComponent<MenuRender>();
		// se ejecuta la primera vez
		if (!menuStarted)
		{
			if(objetoMenuActual != null)
				objetoMenuActual.OnMouseOverKey(true);

			menuStarted = true;
		}
		
		
		else
		{
            if (cheto)
            {
                m_serverManager.iniciaPartida();
            }

            // Holding an arrow repeats the move every 0.2 s. The first press moves at once, then
            // the delay counts down by frame time, and releasing both keys zeroes it so the next
            // press moves immediately.
            if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow))
            {
                if (selectionDelay <= 0)
                {
                    if (Input.GetKey(KeyCode.UpArrow))
                    {
                        posInIndex--;
                        // Wraps around: Up from 0 goes to the last option (4), and Down from 4
                        // returns to 0.
                        if (posInIndex < 0)
                        {
                            posInIndex = opcionesMenu.Count - 1;
                        }
                        objetoMenuActual.OnMouseOverKey(false);
                        menuStarted = false;
                        selectionDelay = selectionDelayTime;
                    }
                    else if (Input.GetKey(KeyCode.DownArrow))
                    {
                        posInIndex++;
                        if (posInIndex >= opcionesMenu.Count)
                        {
                            posInIndex = 0;
                        }
                        objetoMenuActual.OnMouseOverKey(false);
                        menuStarted = false;
                        selectionDelay = selectionDelayTime;
                    }
                }
                else
                {
                    selectionDelay -= Time.deltaTime;
                }
            }
            else
            {
                selectionDelay = 0;
            }
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter))
			{
                if (posInIndex == 0)
                {
                    ServerManager.getInstance().iniciaPartida();
                }
                else if (posInIndex == 1)
                {
                    ServerManager.getInstance().iniciaPartida(true);
                }
                else if (posInIndex == 2)
                {
                    ServerManager.getInstance().irACreditos();
                }
                else if (posInIndex == 3)
                {
                    ServerManager.getInstance().irAScores();
                }
                else if (posInIndex == 4)
                {
                    Application.Quit();
                }
			}
			else if(Input.GetKey(KeyCode.Escape))
			{
			 Application.Quit();
			}
		}

	}

	/// <summary>
	/// Lets other code pick an option by index, and the new option is highlighted on the next
	/// Update.
	/// </summary>
	public void ChangeOption(int index)
	{
	
		MenuRender objetoMenuActual = opcionesMenu[posInIndex].GetComponent<MenuRender>();
		objetoMenuActual.OnMouseOverKey(false);
		posInIndex = index;
		// se ejecutara su correspondiente funcion en el update
		menuStarted = false;
        
	}

	private void MataBueno()
	{

        m_serverManager.mataBueno();
	}

	private void MataMalo()
	{


        m_serverManager.mataMalo();
	}

	private void JugadorMuerto()
	{
        m_serverManager.jugadorMuerto();
	}

	private bool touchedOrClick()
	{
		bool enable = false;
		if (Input.GetButton ("Fire1"))
		{
			enable = true;
		}
		
		return enable;
	}

}
