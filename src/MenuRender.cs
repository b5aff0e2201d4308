/*
 * Shows or hides an option's two side markers and enables its ChangeSceneButton along with them,
 * so the highlighted option is the one that answers Enter.
 */
using UnityEngine;

public class MenuRender : MonoBehaviour {

	public MeshRenderer objetoIzquierda;
	public MeshRenderer objetoDerecha;
	public int index;
	

	public void OnMouseOverKey(bool enable)
	{
		if (objetoIzquierda != null)
			objetoIzquierda.enabled = enable;
		if (objetoDerecha != null)
			objetoDerecha.enabled = enable;
		gameObject.GetComponent<ChangeSceneButton>().enabled = enable;
	}

	public void OnMouseOver()
	{
	}
	
	public void OnMouseExit()
	{
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
