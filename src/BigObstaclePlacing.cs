using System.Collections.Generic;
using UnityEngine;

public class BigObstaclePlacing : MonoBehaviour {
    public List<Transform> spawns;
    public List<GameObject> bigObstacles;

    int randomSpawn;
    int [] spawnPoint = new int[3];
    /// <summary>
    /// Places exactly one inactive obstacle at one spawn per enable, then breaks.
    /// </summary>
    void OnEnable()
    {
        //index for spawns and bigObstacles
        for (int i=0; i<spawns.Count;i++) {
            randomSpawn = Random.Range (0, spawns.Count);
            int randomIndex = Random.Range (0, bigObstacles.Count);
            Debug.Log ("spawnPoint[randomSpawn]0-->>" +spawnPoint [randomSpawn]);
            // i-- repeats the random draw until a free spawn and an inactive obstacle both come
            // up. OnDisable clears the spawnPoint counts, so each enable finds every spawn free.
            if (spawnPoint [randomSpawn] == 0) {
                if (!bigObstacles [randomIndex].activeSelf) {
                    bigObstacles [randomIndex].transform.position = spawns [randomSpawn].position;
                    bigObstacles [randomIndex].transform.localRotation = spawns [randomSpawn].localRotation;
                    bigObstacles [randomIndex].SetActive (true);
                    spawnPoint [randomSpawn] = spawnPoint [randomSpawn] + 1;
                    break;
                } else {
                    i--;
                }
            } else {
                i--;
            }
        }
    }

    /// <summary>
    /// Hides every big obstacle and frees every spawn, so the next enable finds them unused.
    /// </summary>
    void OnDisable()
    {
        spawnPoint = new int[3];
        foreach(GameObject bigOb in bigObstacles){
            bigOb.SetActive (false);
        }
    }
}
