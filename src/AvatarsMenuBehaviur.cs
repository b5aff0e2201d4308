/*
 * Runs a menu backdrop in which one avatar paces between two walls while waves of enemies cross.
 * Start spawns the avatar walking left at speed 3. Each wall-touch callback reverses it, and on
 * alternate touches, tracked by numEscena, it spawns a wave and changes the avatar's speed.
 */
using UnityEngine;

public class AvatarsMenuBehaviur : MonoBehaviour
{
	private GameObject player;
	private AvatarControllerLorvilor playerAvatar;
	private AvatarControllerLorvilor enemy1Avatar;
	private AvatarControllerLorvilor enemy2Avatar;

	public GameObject playerPrefab;
	public GameObject enemy1Prefab;
	public GameObject enemy2Prefab;

	public GameObject spawnPoint1;
	public GameObject spawnPoint2;
	private int numEscena;
	void Start ()
	{
		player = (GameObject) Instantiate (playerPrefab);
		player.gameObject.transform.localScale = new Vector3(3,3,3);
		player.gameObject.transform.localPosition = spawnPoint1.transform.position;
		playerAvatar = player.GetComponent<AvatarControllerLorvilor>();
		playerAvatar.StrafeLeft (true);
		playerAvatar._speed = 3;

		numEscena = 0;
	}
	
	// Update is called once per frame
	void Update() {
	}
	/// <summary>
	/// Enemies are spaced one unit apart in x and started by sending direction as a method name
	/// with true. Each is destroyed after 12 seconds.
	/// </summary>
	private void createEnemies(int num, string direction, GameObject prefab, float speed, GameObject spawnPoint){
		for (int i = 0; i < num; i++){
			GameObject enemy = (GameObject) Instantiate (prefab);
			enemy.gameObject.transform.localScale = new Vector3(3,3,3);
			enemy.gameObject.transform.localPosition = spawnPoint.transform.position + new Vector3(i,0,0);
			AvatarControllerLorvilor enemyAvatar = enemy.GetComponent<AvatarControllerLorvilor>();
			enemyAvatar._speed= speed;
			enemy.SendMessage(direction, true);
			Destroy(enemyAvatar.gameObject, 12);
		}


	}
	/// <summary>
	/// numEscena rises on every call, even when the collider is not the player. Starting at 0, the
	/// left wall spawns on counts 0, 2, 4 and the right wall on counts 1, 3, 5.
	/// </summary>
	public void paredIzqTocada(Collider other){
		switchPlayerDir(other);
			
		
		//añadir va a la izq
		if(numEscena % 2 == 0){
			createEnemies(5, "StrafeRight", enemy2Prefab, 5,spawnPoint2);
			playerAvatar._speed = 5;
		}
		numEscena ++;
	}
	public void paredDerTocada(Collider other){
		switchPlayerDir(other);
		//añadir va a la der

		if(numEscena % 2 == 1){
			createEnemies(3, "StrafeLeft", enemy1Prefab, 3,spawnPoint1);
			playerAvatar._speed = 3;
		}
		numEscena ++;
	}
	private void switchPlayerDir(Collider other){
		if (other.gameObject.tag == "Player")
		{
			
			if (playerAvatar.isLeft())
			{
				playerAvatar.StrafeLeft (false);
				playerAvatar.StrafeRight(true);
			}
			else if (playerAvatar.isRight())
			{
				playerAvatar.StrafeRight (false);
				playerAvatar.StrafeLeft(true);
			}
		}
	}
}
