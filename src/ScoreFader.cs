/*
 * Clones the label template once per score, up to maximoRegistros, and stacks the copies in a
 * column at horizontal 0.5.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ScoreFader : MonoBehaviour {
	
	public GUIText etiqueta;
	public int maximoRegistros = 6;
	public float separacionInicial;
	public float ocupacionPantalla = 1;

	private float tiempoTranscurrido;
	private float separacion;
	private List<KeyValuePair<string, int>> puntuaciones;

	// Use this for initialization
	void Start () {
		puntuaciones = ServerManager.getInstance().puntuaciones;
		float ocupacionReal = ocupacionPantalla - separacionInicial;
		// Splits the usable height into two slots per record, so 1, 0.2 and 6 records give 0.8/12
		// ≈ 0.067.
		separacion = ocupacionReal/(maximoRegistros*2);
		float height = ocupacionPantalla - separacion;
		int numMostrar = Mathf.Min(maximoRegistros, puntuaciones.Count);
		for(int i = 0; i < numMostrar; i++)
		{
			GUIText temp = (GUIText)Instantiate(etiqueta);
			temp.text = puntuaciones[i].Key + ":" + puntuaciones[i].Value;
			temp.transform.position = new Vector3(0.5f, height, 0);
			// Rows sit two separations apart, starting one separation below ocupacionPantalla.
			height -= 2*separacion;
		}

	}
}
