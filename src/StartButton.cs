/*
 * While the left mouse button is held, starts a game if a ray from the main camera through the
 * cursor hits any collider.
 */
using UnityEngine;

public class StartButton : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButton(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			bool tocado = Physics.Raycast(ray, out hit);
			if(tocado)
			{
                 ServerManager.getInstance().iniciaPartida();
			}
		}
	}
}
