/*
 * Sets on-screen text on each GUI pass: the first label for player true, and the second label for
 * player false only in multiplayer.
 */
using UnityEngine;

public class InfoGui : MonoBehaviour 
{

	public GUIText label;
	public GUIText label2;
	public string[] fraseAmostrar;

	public condicion[] condiciones;

	void OnGUI()
	{
		if(ServerManager.getInstance().isMulti())
		{
			label.text = calculaLabel(true);
			label2.text = calculaLabel(false);
		}
		else
		{
			label.text = calculaLabel(true);
		}

	}
	
	string calculaLabel(bool player)
	{
		// The first matching condition wins, and its index picks the phrase.
		for(int i = 0 ; i < condiciones.Length; i++)
		{
			if(condiciones[i].cumpleCondicion(player))
			{
				return fraseAmostrar[i];
			}		
		}
		return System.String.Empty;

	}

}
