/*
 * Turns on both assigned mesh renderers when the scene starts.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	public MeshRenderer objetoIzquierda;
	public MeshRenderer objetoDerecha;
	void Start () {
		objetoIzquierda.enabled = true;
		objetoDerecha.enabled = true;
	}
	
	void Update () {

	}
}
