/// <summary>
/// One of InfoGui's conditions: compares a player's score with valor; NONE is always met.
/// </summary>
[System.Serializable]
public class condicion
{
	public condiciones tipo;
	public int valor;

	public bool cumpleCondicion(bool player)
	{
		int puntuacion = ServerManager.getInstance().calculaPuntuacion(player);
		switch (tipo)
		{
		case condiciones.EQUALS:
			return puntuacion == valor;
		case condiciones.MINUS:
			return puntuacion < valor;
		case condiciones.MAX:
			return puntuacion > valor;
		case condiciones.MINUSEQUALS:
			return puntuacion <= valor;
		case condiciones.MAXEQUALS:
			return puntuacion >= valor;
		default:
			return true;
		}
	}
}
