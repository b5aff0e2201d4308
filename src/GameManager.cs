/*
 * Reads both players' scores from ServerManager, draws them as large labels coloured by
 * conciencia, and shortens the enemy spawn interval over time. Start sends the score settings to
 * ServerManager, creates the GUI styles, and hides player-two objects in single-player. Update and
 * OnGUI both call actualizaPuntuacion, which refreshes the score strings and style colours that
 * OnGUI then draws. Difficulty changes go through a SpawnEnemies component that must sit on the
 * same GameObject.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    private string puntuacion;
    private GUIStyle guiStyle;
	private GUIStyle guiStyleP2;
    private string puntuacionP2;
    private int puntP2;
    private float elapsedTime;
    private int punt;
    private int puntAcumulada;
    private int machineState;

    /// <summary>
    /// Points per shot; Start also derives the neutral-shot value from it.
    /// </summary>
    public int puntuacionPorDisparo = 300;
    public int numeroDisparosNeutrales = 1;

    void OnGUI()
    {
        // The styles are created in Start, so OnGUI relies on Start having run first.
        guiStyle.fontSize = 60;
		guiStyleP2.fontSize = 60;

		guiStyleP2.alignment = TextAnchor.MiddleLeft;

        actualizaPuntuacion();

        if (ServerManager.getInstance().isMulti())
        {
			// The P2 label starts 40 px right of centre and is left-aligned, so it grows away from
			// P1.
			GUI.Label(new Rect(Screen.width / 2 + 40, 15, 100, 20), "" + puntuacionP2, guiStyleP2);
        }

        guiStyle.alignment = TextAnchor.MiddleRight;

		// P1's 100 px box runs from width/2 - 130 to width/2 - 30, and right alignment keeps its
		// digits against the centre.
		GUI.Label(new Rect(Screen.width/2 - 130, 15, 100, 20), "" + puntuacion, guiStyle);
    }

    void Start ()
    {

        // Third argument with the defaults is 1 * 2 * 300 = 600.
        ServerManager.getInstance().setPuntuaciones(puntuacionPorDisparo,puntuacionPorDisparo,numeroDisparosNeutrales*2*puntuacionPorDisparo);

        guiStyle = new GUIStyle();
		guiStyleP2 = new GUIStyle();
        elapsedTime = 0;
        puntAcumulada = punt = 0;
        machineState = Random.Range(0, 1);

        // Without multiplayer the second player's head, hearts and body are deactivated; Find
        // returns null when an object is absent, so each result is checked.
        if(!ServerManager.getInstance().isMulti())
        {
            GameObject go;
            go = GameObject.Find("CabezaP2");
            if (go) {
                go.SetActive(false);
            }

            go = GameObject.Find("CorazonesP2");
            if (go)
            {
                go.SetActive(false);
            }

            go = GameObject.Find("Player2");
            if (go)
            {
                go.SetActive(false);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        actualizaPuntuacion();
        elapsedTime += Time.deltaTime;

        // States 0, 1 and 2 all run the time-based adjustment; any other value skips it.
        switch (machineState)
        {
            case 0:
                ajustaDificultadPorTiempo();
                break;
            case 1:
                ajustaDificultadPorTiempo();
                break;
            case 2:
                ajustaDificultadPorTiempo();
                break;
            default:
                break;
        }

        // GetKey stays true while Escape is held, so alMenu is called on each such frame.
        if (Input.GetKey(KeyCode.Escape))
        {
            ServerManager.getInstance().alMenu();
        }
    }

    private void actualizaPuntuacion()
    {

        int puntAnterior;
        puntAnterior = punt;
        punt = ServerManager.getInstance().calculaPuntuacion(true);
        // Adds only the change since the last call, e.g. a score going from 900 to 1200 adds 300.
        puntAcumulada += (punt - puntAnterior);

        if (ServerManager.getInstance().isMulti())
        {
            
        }


        //Colour the letter of 'puntuacion' according to consciousness
        conciencia conc = ServerManager.getInstance().getConciencia();
        switch (conc)
        {
            case conciencia.BUENO:
                guiStyle.normal.textColor = Color.blue;
                break;
            case conciencia.MALO:
                guiStyle.normal.textColor = Color.red;
                break;
            case conciencia.NEUTRAL:
                guiStyle.normal.textColor = Color.white;
                break;
            default:
                break;
        }

        if (ServerManager.getInstance().isMulti())
        {
            puntAnterior = puntP2;
            puntP2 = ServerManager.getInstance().calculaPuntuacion(false);
            puntAcumulada += puntP2 - puntAnterior;

            conc = ServerManager.getInstance().getConciencia();
            switch (conc)
            {
                case conciencia.BUENO:
				guiStyleP2.normal.textColor = Color.blue;
                    break;
                case conciencia.MALO:
				guiStyleP2.normal.textColor = Color.red;
                    break;
                case conciencia.NEUTRAL:
				guiStyleP2.normal.textColor = Color.white;
                    break;
                default:
                    break;
            }
        }

        // Shown as absolute values, so a score of -300 displays as "300".
        puntuacion = Mathf.Abs(punt).ToString();
        puntuacionP2 = Mathf.Abs(puntP2).ToString();
    }


    public void ajustaDificultadPorTiempo()
    {
        // Once more than 5 seconds have built up, spawning speeds up and the timer restarts.
        if (elapsedTime > 5)
        {
            SpawnEnemies se = gameObject.GetComponent<SpawnEnemies>();
            se.reduceTimeForSpawn();
            elapsedTime = 0;
        }
    }

    public void ajustaDificultadPorPuntuacion()
    {
        // Limits are strict: exactly 300 or -300 changes nothing; either adjustment resets the
        // total to zero.
        if (puntAcumulada > 300)
        {
            SpawnEnemies se = gameObject.GetComponent<SpawnEnemies>();
            se.reduceTimeForSpawn();
            puntAcumulada = 0;
        }
        else if (puntAcumulada < -300)
        {
            SpawnEnemies se = gameObject.GetComponent<SpawnEnemies>();
            se.dilateTimeForSpawn();
            puntAcumulada = 0;
        }
    }
}
