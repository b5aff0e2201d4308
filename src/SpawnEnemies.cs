/*
 * Every three seconds, spawns two enemies scaled up four times, each randomly one of two prefabs,
 * at a random spawn point and at the next point in the list. Other code can shift the countdown by
 * a second either way.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SpawnEnemies : MonoBehaviour {

    private float timeDelay;
    private float timeToSpawn = 3;
    public float probSpawn;
    public GameObject enemy1;
    public GameObject enemy2;
    private GameObject choosenEnemy;
    private System.Random rnd;
    public List<GameObject> spawnPoints;
    private ServerManager server;
	// Use this for initialization
	void Start () {
        timeDelay = 0;
        probSpawn = 50;
        rnd = new System.Random();

    }
	
	// Update is called once per frame
	void Update () {
        if (timeDelay <= 0)
        {
            chooseEnemy();
            // The second enemy goes to the following point, wrapping around: with four points and
            // rand 3 it lands on index 0, and with a single point both enemies share it.
            int rand = rnd.Next(spawnPoints.Count);
            GameObject spawnPosition = spawnPoints[rand];
            // Skipped when the chosen prefab slot is unassigned.
            if (choosenEnemy)
            {
                GameObject newEnemy = (GameObject)Instantiate(choosenEnemy, spawnPosition.transform.position, Quaternion.identity);
                newEnemy.transform.localScale = new Vector3(4,4,4);
            }
            chooseEnemy();
            spawnPosition = spawnPoints[(rand + 1) % spawnPoints.Count];
            if (choosenEnemy)
            {
                GameObject newEnemy = (GameObject)Instantiate(choosenEnemy, spawnPosition.transform.position, Quaternion.identity);
                newEnemy.transform.localScale = new Vector3(4, 4, 4);
            }
            timeDelay = timeToSpawn;
        }
        else
        {
            timeDelay -= Time.deltaTime;
        }        
    }

    private void chooseEnemy()
    {
        // Next(2) returns 0 or 1, so each prefab is picked half the time.
        if (rnd.Next(2) %2 == 0)
        {
            choosenEnemy = enemy1;
        }
        else
            choosenEnemy = enemy2;                       
    }
   
    public void reduceTimeForSpawn()
    {
        // May push the countdown below zero, which only means the spawn happens on the next
        // Update.
        timeDelay--;
    }

    public void dilateTimeForSpawn()
    {
        // Puts the next spawn one second later.
        timeDelay++;
    }

}
