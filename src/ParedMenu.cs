using UnityEngine;

/// <summary>
/// One of the menu's two walls: tells the parade what entered its trigger.
/// </summary>
public class ParedMenu : MonoBehaviour
{
	public AvatarsMenuBehaviur desfile;
	public bool izquierda;

	void OnTriggerEnter(Collider other)
	{
		if (izquierda)
		{
			desfile.paredIzqTocada(other);
		}
		else
		{
			desfile.paredDerTocada(other);
		}
	}
}
